using System.Windows;

namespace RetainMaster
{
    /// <summary>
    /// Shows the program name, version and copyright that MainWindow.OnAbout passes in.
    /// </summary>
    public partial class AboutBox : Window
    {
        public AboutBox(MainWindow owner, string applicationName, string applicationVersion, string applicationCopyright)
        {
            InitializeComponent();
            this.Owner = owner;
            // ApplicationVersionString is the major version, so the first line reads e.g. "RetainMaster 2".
            ApplicationName.Text = applicationName + " " + Properties.Resources.ApplicationVersionString;
            ApplicationVersion.Text = Properties.Resources.VersionTitle + " " + applicationVersion;
            ApplicationCopyright.Text = applicationCopyright;
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a dialog shown with ShowDialog.
            this.DialogResult = true;
        }
    }
}
