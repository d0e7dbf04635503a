/*
 * Edits the dead, live, snow, wind and seismic moment loads of a Loads object. Each load appears
 * as a magnitude in a text box and a direction button whose content is an arrow resource:
 * counterclockwise for zero or positive values, clockwise for negative ones. Clicking a button
 * flips its arrow through GetButtonArrow. OnOK converts the magnitudes to default units and
 * negates each one whose button shows the clockwise arrow. It then adds an undo entry for loads
 * and hands the array to owner.SetLoads under the moment category.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace RetainMaster
{
    public partial class MomentLoadDialog : Window
    {
        /// <summary>
        /// Unit system read once in the constructor and used for both display and readback.
        /// </summary>
        private int units;
        private Loads loads;
        private MainWindow owner;

        public MomentLoadDialog(MainWindow owner, Loads loads)
        {
            InitializeComponent();

            this.loads = loads;
            this.Owner = owner;
            this.owner = owner;
            // The title is the long and short moment-load resource strings joined by " - ".
            this.Title = Properties.Resources.LoadsMomentLoadsTitle +
                " - " + Properties.Resources.LoadsMomentLoadsShortTitle;
            this.units = owner.GetUnits();

            // The array is indexed by the load-type constants. The same momentLoadsType category is
            // passed back to SetLoads in OnOK.
            SetValues(loads.GetLoads(Constants.momentLoadsType));
        }

        private void SetValues(double[] loads)
        {
            DeadDim.Text = Utilities.GetUnitString(Constants.Moment, units, false);
            LiveDim.Text = Utilities.GetUnitString(Constants.Moment, units, false);
            SnowDim.Text = Utilities.GetUnitString(Constants.Moment, units, false);
            WindDim.Text = Utilities.GetUnitString(Constants.Moment, units, false);
            SeismicDim.Text = Utilities.GetUnitString(Constants.Moment, units, false);

            // Only the magnitude is shown, and the sign moves to the arrow button. For example, a
            // stored -12.5 shows as the converted value of 12.5 with a clockwise arrow.
            DeadLoad.Text = Utilities.ConvertUnit(Math.Abs(loads[Constants.momentDead]), Constants.Moment, units, Constants.fromDefaultUnit).ToString("N1");
            LiveLoad.Text = Utilities.ConvertUnit(Math.Abs(loads[Constants.momentLive]), Constants.Moment, units, Constants.fromDefaultUnit).ToString("N1");
            SnowLoad.Text = Utilities.ConvertUnit(Math.Abs(loads[Constants.momentSnow]), Constants.Moment, units, Constants.fromDefaultUnit).ToString("N1");
            WindLoad.Text = Utilities.ConvertUnit(Math.Abs(loads[Constants.momentWind]), Constants.Moment, units, Constants.fromDefaultUnit).ToString("N1");
            SeismicLoad.Text = Utilities.ConvertUnit(Math.Abs(loads[Constants.momentSeismic]), Constants.Moment, units, Constants.fromDefaultUnit).ToString("N1");

            // Because of >= 0, a zero load shows the counterclockwise arrow.
            DeadButton.Content = GetButtonArrow("DeadButton", loads[Constants.momentDead] >= 0);
            LiveButton.Content = GetButtonArrow("LiveButton", loads[Constants.momentLive] >= 0);
            SnowButton.Content = GetButtonArrow("SnowButton", loads[Constants.momentSnow] >= 0);
            WindButton.Content = GetButtonArrow("WindButton", loads[Constants.momentWind] >= 0);
            SeismicButton.Content = GetButtonArrow("SeismicButton", loads[Constants.momentSeismic] >= 0);

        }

        /// <summary>
        /// The clicked button's Name picks its case in GetButtonArrow, and null asks for a toggle.
        /// A button whose Name matches no case gets null content.
        /// </summary>
        private void OnArrowButtonClick(object sender, RoutedEventArgs e)
        {
            string name = ((FrameworkElement)sender).Name;

            ((Button)sender).Content = GetButtonArrow(name, null);
        }

        /// <summary>
        /// Returns the arrow resource for the named button: true gives the counterclockwise arrow,
        /// false the clockwise one, and null the opposite of what the button shows now. The toggle
        /// compares Content with the resource by reference, so it depends on FindResource returning
        /// the same instance on every call.
        /// </summary>
        private object GetButtonArrow(string name, bool? isPositive)
        {
            object retVal = null;

            switch (name)
            {
                case "DeadButton":
                    if (isPositive == true)
                    {
                        retVal = this.FindResource("DeadArrowCcw");
                    }
                    else
                    {
                        // With null, a button showing DeadArrowCcw switches to DeadArrowCw, and
                        // any other content, including DeadArrowCw, switches to DeadArrowCcw. The
                        // four cases below follow the same pattern.
                        retVal = isPositive == false ? this.FindResource("DeadArrowCw") :
                            DeadButton.Content == this.FindResource("DeadArrowCcw") ? this.FindResource("DeadArrowCw") :
                            this.FindResource("DeadArrowCcw");
                    }
                    break;
                case "LiveButton":
                    if (isPositive == true)
                    {
                        retVal = this.FindResource("LiveArrowCcw");
                    }
                    else
                    {
                        retVal = isPositive == false ? this.FindResource("LiveArrowCw") :
                            LiveButton.Content == this.FindResource("LiveArrowCcw") ? this.FindResource("LiveArrowCw") :
                            this.FindResource("LiveArrowCcw");
                    }
                    break;
                case "SnowButton":
                    if (isPositive == true)
                    {
                        retVal = this.FindResource("SnowArrowCcw");
                    }
                    else
                    {
                        retVal = isPositive == false ? this.FindResource("SnowArrowCw") :
                            SnowButton.Content == this.FindResource("SnowArrowCcw") ? this.FindResource("SnowArrowCw") :
                            this.FindResource("SnowArrowCcw");
                    }
                    break;
                case "WindButton":
                    if (isPositive == true)
                    {
                        retVal = this.FindResource("WindArrowCcw");
                    }
                    else
                    {
                        retVal = isPositive == false ? this.FindResource("WindArrowCw") :
                            WindButton.Content == this.FindResource("WindArrowCcw") ? this.FindResource("WindArrowCw") :
                            this.FindResource("WindArrowCcw");
                    }
                    break;
                case "SeismicButton":
                    if (isPositive == true)
                    {
                        retVal = this.FindResource("SeismicArrowCcw");
                    }
                    else
                    {
                        retVal = isPositive == false ? this.FindResource("SeismicArrowCw") :
                            SeismicButton.Content == this.FindResource("SeismicArrowCcw") ? this.FindResource("SeismicArrowCw") :
                            this.FindResource("SeismicArrowCcw");
                    }
                    break;
            }

            return retVal;
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // Five slots, filled through the moment index constants, which must lie between 0 and
            // 4.
            double[] moment = new double[5];

            // Magnitudes are converted first and the sign is applied after. For example, 10
            // entered with a clockwise Dead arrow is stored as minus the converted 10.
            moment[Constants.momentDead] = Utilities.ConvertUnit(Convert.ToDouble(DeadLoad.Text), Constants.Moment, units, Constants.toDefaultUnit);
            moment[Constants.momentLive] = Utilities.ConvertUnit(Convert.ToDouble(LiveLoad.Text), Constants.Moment, units, Constants.toDefaultUnit);
            moment[Constants.momentSnow] = Utilities.ConvertUnit(Convert.ToDouble(SnowLoad.Text), Constants.Moment, units, Constants.toDefaultUnit);
            moment[Constants.momentWind] = Utilities.ConvertUnit(Convert.ToDouble(WindLoad.Text), Constants.Moment, units, Constants.toDefaultUnit);
            moment[Constants.momentSeismic] = Utilities.ConvertUnit(Convert.ToDouble(SeismicLoad.Text), Constants.Moment, units, Constants.toDefaultUnit);

            // Reference comparison with the resource, as in GetButtonArrow; any content other than
            // the clockwise arrow leaves the value positive.
            if (DeadButton.Content == this.FindResource("DeadArrowCw"))
            {
                moment[Constants.momentDead] *= -1;
            }
            if (LiveButton.Content == this.FindResource("LiveArrowCw"))
            {
                moment[Constants.momentLive] *= -1;
            }
            if (SnowButton.Content == this.FindResource("SnowArrowCw"))
            {
                moment[Constants.momentSnow] *= -1;
            }
            if (WindButton.Content == this.FindResource("WindArrowCw"))
            {
                moment[Constants.momentWind] *= -1;
            }
            if (SeismicButton.Content == this.FindResource("SeismicArrowCw"))
            {
                moment[Constants.momentSeismic] *= -1;
            }

            // The undo entry is added while loads still holds the old values. The new values are
            // written through owner.SetLoads rather than on loads directly.
            owner.GetUndoRedoStack().AddUndoRedo(loads, Constants.undoRedoLoadsType, Constants.undoRedoEdit, 0, owner, false, true);
            owner.SetLoads(moment, Constants.momentLoadsType);
            
            // Closes the dialog with a true result.
            this.DialogResult = true;
        }
    }
}
