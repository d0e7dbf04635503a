/*
 * Edits the three surcharge pressures (dead, live and snow) for either the toe or the heel. The
 * constructor picks the title from loadType, reads the owner's current units and fills the fields
 * from loads.GetLoads(loadType), converting each value from the default unit for display. On OK
 * the text is converted back to the default unit and an undo snapshot of the existing Loads is
 * pushed. Only after that are the new values handed to the owner.
 */
namespace RetainMaster
{
	using RetainMaster.Properties;
	using System;
	using System.Windows;

    /// <summary>
    /// Interaction logic for SurchargeLoadDialog.xaml
    /// </summary>
    public partial class SurchargeLoadDialog : Window
    {
        private int units;
        private int loadType;
        private Loads loads;
        private MainWindow owner;

        public SurchargeLoadDialog(MainWindow owner, Loads loads, int loadType)
        {
            this.InitializeComponent();

            this.loads = loads;

            this.Owner = owner;
            this.owner = owner;
            this.loadType = loadType;

            // Any loadType other than the toe type is titled as heel.
            if (loadType == Constants.tsLoadsType)
            {
                this.Title = Properties.Resources.LoadsToeSurchargeLoadsTitle + " - " +
                        Properties.Resources.LoadsToeSurchargeLoadsShortTitle;
            }
            else
            {
                this.Title = Properties.Resources.LoadsHeelSurchargeLoadsTitle + " - " +
                        Properties.Resources.LoadsHeelSurchargeLoadsShortTitle;
            }

            this.units = owner.GetUnits();

            this.SetValues(loads.GetLoads(loadType));
        }

        private void SetValues(double[] loads)
        {
            this.DeadDim.Text = Utilities.GetUnitString((int)UnitsName.LoadPerArea,
                    this.units, false);
            this.LiveDim.Text = Utilities.GetUnitString((int)UnitsName.LoadPerArea,
                    this.units, false);
            this.SnowDim.Text = Utilities.GetUnitString((int)UnitsName.LoadPerArea,
                    this.units, false);

            // Stored values are shown as magnitudes with one decimal, so a stored -2.5 appears as
            // 2.5.
            this.DeadLoad.Text = Utilities.ConvertUnit(Math.Abs(loads[(int)SurchargeLoad.Dead]),
                    (int)UnitsName.LoadPerArea, this.units, Constants.fromDefaultUnit).ToString("N1");
            this.LiveLoad.Text = Utilities.ConvertUnit(Math.Abs(loads[(int)SurchargeLoad.Live]),
                    (int)UnitsName.LoadPerArea, this.units, Constants.fromDefaultUnit).ToString("N1");
            this.SnowLoad.Text = Utilities.ConvertUnit(Math.Abs(loads[(int)SurchargeLoad.Snow]),
                    (int)UnitsName.LoadPerArea, this.units, Constants.fromDefaultUnit).ToString("N1");
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            double[] loads = new double[(int)SurchargeLoad.Length];

            loads[(int)SurchargeLoad.Dead] = Utilities.ConvertUnit(Convert.ToDouble(this.DeadLoad.Text),
                    (int)UnitsName.LoadPerArea, this.units, Constants.toDefaultUnit);
            loads[(int)SurchargeLoad.Live] = Utilities.ConvertUnit(Convert.ToDouble(this.LiveLoad.Text),
                    (int)UnitsName.LoadPerArea, this.units, Constants.toDefaultUnit);
            loads[(int)SurchargeLoad.Snow] = Utilities.ConvertUnit(Convert.ToDouble(this.SnowLoad.Text),
                    (int)UnitsName.LoadPerArea, this.units, Constants.toDefaultUnit);

            // This is recorded before SetLoads so the snapshot holds the old values. AddUndoRedo
            // takes addEditDelete before listIndex, so this is an edit at index 0.
            this.owner.GetUndoRedoStack().AddUndoRedo(this.loads, (int)ObjectType.Loads,
                    Constants.undoRedoEdit, 0, owner, false, true);

            this.owner.SetLoads(loads, this.loadType);

            this.DialogResult = true;
        }
    }
}
