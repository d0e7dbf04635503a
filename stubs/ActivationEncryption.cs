// STAND-IN for the activation key check: it refuses every key, so the program stays in demo mode.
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
