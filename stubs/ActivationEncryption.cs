// STAND-IN. The first commit calls ActivationEncryption.ValidatePassword (MainWindow.xaml.cs:136,
// and ActivationDialog) but does not hold the class, so the real activation key check is not in
// this repository. This stand-in refuses every key: the program always runs in demo mode. Replace
// this file with the real check; nothing else may be changed to pass it.
namespace RetainMaster
{
    public static class ActivationEncryption
    {
        /// <summary>
        /// Always false: no key, setting or date passes this stand-in.
        /// </summary>
        public static bool ValidatePassword(string password)
        {
            return false;
        }
    }
}
