using System.Windows;

namespace RetainMaster
{
    /// <summary>
    /// Asks for an activation key. Activate stores a key only when ActivationEncryption accepts
    /// it; the demo button (or closing the window) goes on in demo mode.
    /// </summary>
    public partial class ActivationDialog : Window
    {
        private MainWindow owner;
        private string applicationName;

        public ActivationDialog(MainWindow owner, string applicationName)
        {
            InitializeComponent();
            this.Owner = owner;
            this.owner = owner;
            this.applicationName = applicationName;
        }

        private void OnActivate(object sender, RoutedEventArgs e)
        {
            string key = ActivationKey.Text;
            if (key == "")
            {
                MessageBox.Show(Properties.Resources.ActivationKeyBlankError, applicationName);
                ActivationKey.Focus();
                return;
            }
            if (!ActivationEncryption.ValidatePassword(key))
            {
                MessageBox.Show(Properties.Resources.ActivationKeyInvalidError, applicationName);
                ActivationKey.Focus();
                return;
            }

            // MainWindow.GetActivation validates the stored key again on every start.
            Properties.Settings.Default.AK = key;
            Properties.Settings.Default.Save();
            owner.SetActivation(true);
            this.DialogResult = true;
        }
    }
}
