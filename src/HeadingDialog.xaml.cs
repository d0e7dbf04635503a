/*
 * Edits a Heading. The dialog copies its five strings into text boxes when it opens, and on OK it
 * records an undo entry and writes all five boxes back unchanged, with no validation.
 */
using System.Windows;

namespace RetainMaster
{
    /// <summary>
    /// 'HeadingDialog' Interaction logic
    /// </summary>
    public partial class HeadingDialog : Window
    {
        private MainWindow owner;
        private Heading heading;

        public HeadingDialog(MainWindow owner, Heading heading)
        {
            this.InitializeComponent();
            this.Owner = owner;
            this.owner = owner;
            this.heading = heading;
            this.SetValues();
        }

        private void SetValues()
        {
            string date = "";
            string projectNumber = "";
            string projectTitle = "";
            string calculationTitle = "";
            string designer = "";

            this.heading.GetHeading(ref date, ref projectNumber, ref projectTitle, ref calculationTitle, ref designer);

            this.HeadingDate.Text = date;
            this.ProjectNumber.Text = projectNumber;
            this.ProjectTitle.Text = projectTitle;
            this.CalculationTitle.Text = calculationTitle;
            this.Designer.Text = designer;
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // The undo entry is added before SetHeading, while the heading still holds its old
            // text. Setting DialogResult afterwards closes the dialog.
            this.owner.GetUndoRedoStack().AddUndoRedo(this.heading, Constants.undoRedoHeadingType, Constants.undoRedoEdit, 0, this.owner, false, true);
            this.heading.SetHeading(this.HeadingDate.Text, this.ProjectNumber.Text, this.ProjectTitle.Text, this.CalculationTitle.Text, this.Designer.Text);
            this.DialogResult = true;
        }
    }
}
