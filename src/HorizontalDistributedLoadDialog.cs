/*
 * Lets the user edit the horizontal distributed wind and seismic loads and the top and base
 * heights they act between. The constructor reads the four stored values, and SetValues shows each
 * one in the owner's unit system: the magnitude goes in a text box and the sign is shown as an
 * arrow on a button. Clicking an arrow flips it through GetButtonArrow. OnOK rebuilds the array in
 * default units, applies the arrow signs and checks the heights. Only when the heights pass does
 * it record an undo step and write the loads back to the owner.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RetainMaster
{
    public partial class HorizontalDistributedLoadDialog : Window
    {
        /// <summary>
        /// Unit system read from the owner once in the constructor and used for every conversion,
        /// both to and from default units.
        /// </summary>
        private int units;

        private Loads loads;

        private MainWindow owner;

        public HorizontalDistributedLoadDialog(MainWindow owner, Loads loads)
        {
            InitializeComponent();
            this.loads = loads;
            Owner = owner;
            this.owner = owner;
            this.Title = RetainMaster.Properties.Resources.LoadsHorizontalDistributedLoadsTitle + " - " + RetainMaster.Properties.Resources.LoadsHorizontalDistributedLoadsShortTitle;
            units = owner.GetUnits();
            SetValues(loads.GetLoads(Constants.hdLoadsType));
        }

        private void SetValues(double[] loads)
        {
            WindDim.Text = Utilities.GetUnitString(Constants.horizontalDistributedUnit, units);
            SeismicDim.Text = Utilities.GetUnitString(Constants.horizontalDistributedUnit, units);
            TopLocationDim.Text = Utilities.GetUnitString(Constants.heightDecimalUnit, units);
            BaseLocationDim.Text = Utilities.GetUnitString(Constants.heightDecimalUnit, units);
            // Text boxes hold only magnitudes, and the sign lives on the arrow buttons. Loads show
            // one decimal and heights four, so a value read back on OK is rounded to what was
            // displayed.
            WindLoad.Text = Utilities.ConvertUnit(Math.Abs(loads[Constants.hdWind]), Constants.horizontalDistributedUnit, units, Constants.fromDefaultUnit).ToString("N1");
            SeismicLoad.Text = Utilities.ConvertUnit(Math.Abs(loads[Constants.hdSeismic]), Constants.horizontalDistributedUnit, units, Constants.fromDefaultUnit).ToString("N1");
            TopLocation.Text = Utilities.ConvertUnit(Math.Abs(loads[Constants.hdTop]), Constants.heightDecimalUnit, units, Constants.fromDefaultUnit).ToString("N4");
            BaseLocation.Text = Utilities.ConvertUnit(Math.Abs(loads[Constants.hdBase]), Constants.heightDecimalUnit, units, Constants.fromDefaultUnit).ToString("N4");
            // Zero counts as positive and gets the left arrow. For example, a stored wind of -3
            // shows its converted magnitude with the right arrow.
            WindButton.Content = GetButtonArrow("WindButton", loads[Constants.hdWind] >= 0.0);
            SeismicButton.Content = GetButtonArrow("SeismicButton", loads[Constants.hdSeismic] >= 0.0);
        }

        private void OnArrowButtonClick(object sender, RoutedEventArgs e)
        {
            string name = ((FrameworkElement)sender).Name;
            ((Button)sender).Content = GetButtonArrow(name, null);
        }

        /// <summary>
        /// Returns the arrow resource for the named button: true gives the left arrow, false the
        /// right, and null toggles from the button's current content. The toggle compares by
        /// reference, so it depends on FindResource returning the same object that was assigned.
        /// Any other name yields null.
        /// </summary>
        private object GetButtonArrow(string name, bool? isPositive)
        {
            object result = null;
            switch (name)
            {
                case "WindButton":
                    if (isPositive == true)
                    {
                        result = FindResource("WindArrowLeft");
                    }
                    else if (isPositive == false)
                    {
                        result = FindResource("WindArrowRight");
                    }
                    else if (WindButton.Content == FindResource("WindArrowLeft"))
                    {
                        result = FindResource("WindArrowRight");
                    }
                    else
                    {
                        result = FindResource("WindArrowLeft");
                    }
                    break;
                case "SeismicButton":
                    if (isPositive == true)
                    {
                        result = FindResource("SeismicArrowLeft");
                    }
                    else if (isPositive == false)
                    {
                        result = FindResource("SeismicArrowRight");
                    }
                    else if (SeismicButton.Content == FindResource("SeismicArrowLeft"))
                    {
                        result = FindResource("SeismicArrowRight");
                    }
                    else
                    {
                        result = FindResource("SeismicArrowLeft");
                    }
                    break;
            }
            return result;
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // The literal is laid out as wind, seismic, top, base, and this order must match the
            // hd index constants used for signing and validation.
            double[] loads = new double[4]
            {
            Utilities.ConvertUnit(Convert.ToDouble(WindLoad.Text), Constants.horizontalDistributedUnit, units, Constants.toDefaultUnit),
            Utilities.ConvertUnit(Convert.ToDouble(SeismicLoad.Text), Constants.horizontalDistributedUnit, units, Constants.toDefaultUnit),
            Utilities.ConvertUnit(Convert.ToDouble(TopLocation.Text), Constants.heightDecimalUnit, units, Constants.toDefaultUnit),
            Utilities.ConvertUnit(Convert.ToDouble(BaseLocation.Text), Constants.heightDecimalUnit, units, Constants.toDefaultUnit)
            };
            // A right arrow means a negative load, the reverse of the rule in SetValues, so signs
            // survive the round trip.
            if (WindButton.Content == FindResource("WindArrowRight"))
            {
                loads[Constants.hdWind] *= -1.0;
            }
            if (SeismicButton.Content == FindResource("SeismicArrowRight"))
            {
                loads[Constants.hdSeismic] *= -1.0;
            }
            // The top height is checked first, against 0 and the total stem height. The base is
            // checked only after the top passes, against 0 and that top. On an error the offending
            // box gets focus and the dialog stays open.
            if (Utilities.IsDialogError(Constants.errorLTEMinGTMax, loads[Constants.hdTop], 0.0, owner.GetTotalStemHeight(), Constants.heightDecimalUnit, units, "N4"))
            {
                TopLocation.Focus();
            }
            else if (Utilities.IsDialogError(Constants.errorGTMax, loads[Constants.hdBase], 0.0, loads[Constants.hdTop], Constants.heightDecimalUnit, units, "N4"))
            {
                BaseLocation.Focus();
            }
            else
            {
                // The undo entry is recorded before SetLoads replaces the values.
                owner.GetUndoRedoStack().AddUndoRedo(this.loads, Constants.undoRedoLoadsType, Constants.undoRedoEdit, 0, owner);
                owner.SetLoads(loads, Constants.hdLoadsType);
                DialogResult = true;
            }
        }
    }
}
