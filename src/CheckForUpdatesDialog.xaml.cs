using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;
using System.Windows.Threading;
using System.Diagnostics;

namespace RetainMaster
{
    public partial class CheckForUpdatesDialog : Window
    {
        /// <summary>
        /// Index of the first of three consecutive grid rows (2, 3 and 4 in the XAML: critical,
        /// go to update and website) that the constructor collapses. Keep it in step with the row layout.
        /// </summary>
        private int criticalGridRow = 2;

        public CheckForUpdatesDialog(MainWindow owner, Boolean isUpdateAvailable, 
                                     Boolean isCritical, int majorVersion)
        {
            // InitializeComponent must run first, because every named element used below is null
            // until it does.
            InitializeComponent();
            Owner = owner;

            // Update Go To Update Text and Update Website Text for new major version.

             // Fills the {0} placeholder in the resource text with the major version. Extra
             // placeholders in the resource would make String.Format throw.
             GoToUpdateText.Text = String.Format(Properties.Resources.DialogGoToUpdateTitle, majorVersion.ToString());
             // Built from three resource strings. They must join into an absolute URI, or the Uri
             // constructor throws UriFormatException; with no website resource the link stays unset.
             if (!String.IsNullOrEmpty(Properties.Resources.CompanyWebsite))
                 UpdateWebsite.NavigateUri = new Uri(Properties.Resources.CompanyWebsiteProtocol
                                        + Properties.Resources.CompanyWebsite
                                        + Properties.Resources.CompanyWebsiteUpdateUrl);
             // The shown link text leaves out the protocol, so it differs from NavigateUri.
             UpdateWebsiteText.Text = Properties.Resources.CompanyWebsite
                                    + Properties.Resources.CompanyWebsiteUpdateUrl;
            
            // If update is not available, hide update status row, critical update row and update website row.
            if (!isUpdateAvailable)
            { 
                // Runs before the row collapsing below, which sets heights only and leaves element
                // content alone.
                UpdateStatusText.Text = Properties.Resources.DialogUpdateNotAvailableTitle;
                GoToUpdateText.Text = "";
                UpdateWebsiteText.Text = "";
                // A height of zero hides a row but keeps the row count, so the Grid.Row indices in
                // the XAML stay valid.
                CheckForUpdatesGrid.RowDefinitions[criticalGridRow].Height = new GridLength(0.0);
                CheckForUpdatesGrid.RowDefinitions[criticalGridRow+1].Height = new GridLength(0.0);
                CheckForUpdatesGrid.RowDefinitions[criticalGridRow+2].Height = new GridLength(0.0);
            }

            // If update is not critical, hide critical update row.
            if (!isCritical)
            {
                CriticalUpdateText.Text = "";
                // Can run after the block above. Setting a zero height twice does no harm.
                CheckForUpdatesGrid.RowDefinitions[criticalGridRow].Height = new GridLength(0.0);
            }
        }

        //***** On Click Event Handler for Hyperlink *****

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens the URI with the shell's default handler, normally the browser.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            // Marks the event handled so it goes no further up the element tree.
            e.Handled = true;
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a dialog shown with ShowDialog.
            this.DialogResult = true;
        }
    }
}
