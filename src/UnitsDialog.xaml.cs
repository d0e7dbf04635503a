/*
 * Lets the user choose the units system from a list. On OK it records an undo step and applies the
 * choice, but only if the choice differs from the current units.
 */
namespace RetainMaster
{
	using System.Collections.Generic;
	using System.Windows;

    /// <summary>
    /// Interaction logic for UnitsDialog.xaml
    /// </summary>
    public partial class UnitsDialog : Window
    {
        private int units;
        private MainWindow owner;

        public UnitsDialog(MainWindow owner, List<Units> unitsList)
        {
            this.InitializeComponent();

            this.Owner = owner;
            this.owner = owner;

            this.units = owner.GetUnits();

            this.SetValues(unitsList);
        }

        private void SetValues(List<Units> unitsList)
        {
            unitsList.ForEach(delegate(Units item)
            {
                this.Units.Items.Add(item.GetName());
            });
            
            // The current units value is used directly as the list position, so the list order
            // must match the units ids.
            this.Units.SelectedIndex = this.units;
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            int units = this.Units.SelectedIndex;

            if (units != this.units)
            {
                // An AllStem step does not use the passed index; it snapshots the units, footing
                // and stems before SetUnits changes them.
                this.owner.GetUndoRedoStack().AddUndoRedo(this.Units.SelectedIndex,
                        (int)ObjectType.AllStem, Constants.undoRedoEdit, 0, this.owner, false, true);

                this.owner.SetUnits(units);
            }

            this.DialogResult = true;
        }
    }
}
