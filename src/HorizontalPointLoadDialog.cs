/*
 * Lets the user edit the horizontal point wind and seismic loads. The two stored values appear in
 * the owner's unit system as a magnitude in a text box plus a direction arrow on a button, and
 * clicking an arrow flips it through GetButtonArrow. OnOK converts the text back to default units
 * and negates any value whose button shows the right arrow. It then records an undo step and
 * writes the pair to the owner without any range check.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RetainMaster
{
    public partial class HorizontalPointLoadDialog : Window
    {
        /// <summary>
        /// Read once from the owner in the constructor and used for all conversions in both
        /// directions.
        /// </summary>
        private int units;

        private Loads loads;

        private MainWindow owner;

        public HorizontalPointLoadDialog(MainWindow owner, Loads loads)
        {
            InitializeComponent();
            this.loads = loads;
            Owner = owner;
            this.owner = owner;
            this.Title = RetainMaster.Properties.Resources.LoadsHorizontalPointLoadsTitle + " - " + RetainMaster.Properties.Resources.LoadsHorizontalPointLoadsShortTitle;
            units = owner.GetUnits();
            SetValues(loads.GetLoads(Constants.hpLoadsType));
        }

        private void SetValues(double[] loads)
        {
            WindDim.Text = Utilities.GetUnitString(Constants.verticalHorizontalPointUnit, units);
            SeismicDim.Text = Utilities.GetUnitString(Constants.verticalHorizontalPointUnit, units);
            // Only the magnitude is shown, rounded to one decimal; the arrow set on the following
            // lines carries the sign.
            WindLoad.Text = Utilities.ConvertUnit(Math.Abs(loads[Constants.hpWind]), Constants.verticalHorizontalPointUnit, units, Constants.fromDefaultUnit).ToString("N1");
            SeismicLoad.Text = Utilities.ConvertUnit(Math.Abs(loads[Constants.hpSeismic]), Constants.verticalHorizontalPointUnit, units, Constants.fromDefaultUnit).ToString("N1");
            // A value of zero or more gets the left arrow, and a negative one gets the right
            // arrow.
            WindButton.Content = GetButtonArrow("WindButton", loads[Constants.hpWind] >= 0.0);
            SeismicButton.Content = GetButtonArrow("SeismicButton", loads[Constants.hpSeismic] >= 0.0);
        }

        private void OnArrowButtonClick(object sender, RoutedEventArgs e)
        {
            string name = ((FrameworkElement)sender).Name;
            ((Button)sender).Content = GetButtonArrow(name, null);
        }

        /// <summary>
        /// true selects the left arrow, false the right, and null toggles based on the button's
        /// current content. The toggle compares that content by reference with the looked-up
        /// resource. Unknown names give null.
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
            // The index order, wind then seismic, must match hpWind and hpSeismic.
            double[] loads = new double[2]
            {
            Utilities.ConvertUnit(Convert.ToDouble(WindLoad.Text), Constants.verticalHorizontalPointUnit, units, Constants.toDefaultUnit),
            Utilities.ConvertUnit(Convert.ToDouble(SeismicLoad.Text), Constants.verticalHorizontalPointUnit, units, Constants.toDefaultUnit)
            };
            // A right arrow means negative. For example, typing 5 with the right arrow stores the
            // converted 5 as a negative value.
            if (WindButton.Content == FindResource("WindArrowRight"))
            {
                loads[Constants.hpWind] *= -1.0;
            }
            if (SeismicButton.Content == FindResource("SeismicArrowRight"))
            {
                loads[Constants.hpSeismic] *= -1.0;
            }
            // The undo entry is recorded before SetLoads changes the loads.
            owner.GetUndoRedoStack().AddUndoRedo(this.loads, Constants.undoRedoLoadsType, Constants.undoRedoEdit, 0, owner);
            owner.SetLoads(loads, Constants.hpLoadsType);
            DialogResult = true;
        }
    }
}
