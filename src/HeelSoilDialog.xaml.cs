/*
 * Edits the heel-side soil load settings held by a Loads object in a WPF dialog. The constructor
 * reads the owner's unit system, then SetValues fills the analysis-type combo, reads the current
 * values out of loads through ref parameters and shows them converted from default units into
 * display units, each with its unit label. Changing the analysis type runs SetDisabledItems, which
 * enables or disables input groups to match. OnOK parses every box back into default units and
 * validates them in a fixed order, focusing the first bad box and returning. Only when every check
 * passes does it add an undo entry, write the values into loads and close with a true result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace RetainMaster
{
    /// <summary>
    /// Interaction logic for HeelSoilDialog.xaml
    /// </summary>
    public partial class HeelSoilDialog : Window
    {
        /// <summary>
        /// Unit-system code read once at construction and used by every conversion and label in
        /// both directions.
        /// </summary>
        int units;
        /// <summary>
        /// Typed reference kept alongside the WPF Owner property so GetUnits, GetTotalStemHeight
        /// and GetUndoRedoStack can be called on it.
        /// </summary>
        MainWindow owner;
        /// <summary>
        /// The object both read by SetValues and written by OnOK; it is not touched unless OK
        /// passes validation.
        /// </summary>
        Loads loads;

        public HeelSoilDialog(MainWindow owner, Loads loads, List<SoilAnalysisType> analysisTypeList)
        {
            InitializeComponent();
            Owner = owner;
            this.owner = owner;
            // Must run before SetValues, which uses units for every label and conversion.
            units = owner.GetUnits();
            this.loads = loads;
            SetValues(analysisTypeList);
        }

        void SetValues(List<SoilAnalysisType> analysisTypeList)
        {
            // These zero and true defaults are only initial values, needed because ref arguments
            // must be definitely assigned; GetHeelSoilLoads supplies the values actually shown.
            double soilHeightAboveFooting = 0;
            double soilSlope = 0;
            double density = 0;
            int analysisType = 0;
            double waterHeightAboveFooting = 0;
            double saturatedSoilDensity = 0;

            double equivalentFluidPressure = 0;
            double phi = 0;
            double phiSaturated = 0;
            double wallFriction = 0;
            bool useVerticalOverturning = true;
            bool useVerticalSliding = true;
            bool useVerticalForBearing = true;

            // Fill up the combo box
            analysisTypeList.ForEach(delegate (SoilAnalysisType item)
            {
                // Items are added in list order, so a combo index equals a list index; the stored
                // analysisType and the Constants ids compared in SetDisabledItems are all
                // positions in this list.
                AnalysisType.Items.Add(item.GetName());
            });

            // Set other values
            loads.GetHeelSoilLoads(ref soilHeightAboveFooting, ref soilSlope, ref density, ref analysisType, ref waterHeightAboveFooting,
                                   ref saturatedSoilDensity, ref equivalentFluidPressure, ref phi, ref phiSaturated, ref wallFriction,
                                   ref useVerticalOverturning, ref useVerticalSliding, ref useVerticalForBearing);

            // Set the Dims
            SoilHeightAboveFootingDim.Text = Utilities.GetUnitString((int)DoubleTextBox.DoubleType.Length, units, false);
            SoilSlopeDim.Text = Utilities.GetUnitString((int)DoubleTextBox.DoubleType.Angle, units, false);
            DensityDim.Text = Utilities.GetUnitString((int)DoubleTextBox.DoubleType.Density, units, false);
            WaterHeightAboveFootingDim.Text = Utilities.GetUnitString((int)DoubleTextBox.DoubleType.Length, units, false);
            SaturatedSoilDensityDim.Text = Utilities.GetUnitString((int)DoubleTextBox.DoubleType.Density, units, false);
            // Equivalent fluid pressure is labelled and converted with the Weight unit type, not
            // Density.
            EquivalentFluidPressureDim.Text = Utilities.GetUnitString((int)DoubleTextBox.DoubleType.Weight, units, false);
            PhiDim.Text = Utilities.GetUnitString((int)DoubleTextBox.DoubleType.Angle, units, false);
            PhiSaturatedDim.Text = Utilities.GetUnitString((int)DoubleTextBox.DoubleType.Angle, units, false);
            WallFrictionDim.Text = Utilities.GetUnitString((int)DoubleTextBox.DoubleType.Angle, units, false);

            // Set the values
            SoilHeightAboveFooting.Text = Utilities.ConvertUnit(soilHeightAboveFooting, (int)DoubleTextBox.DoubleType.Length, units, Constants.fromDefaultUnit).ToString("N4");
            SoilSlope.Text = Utilities.ConvertUnit(soilSlope, (int)DoubleTextBox.DoubleType.Angle, units, Constants.fromDefaultUnit).ToString("N4");
            Density.Text = Utilities.ConvertUnit(density, (int)DoubleTextBox.DoubleType.Density, units, Constants.fromDefaultUnit).ToString("N1");
            // The stored analysis type is used directly as the combo position.
            AnalysisType.SelectedIndex = analysisType;
            WaterHeightAboveFooting.Text = Utilities.ConvertUnit(waterHeightAboveFooting, (int)DoubleTextBox.DoubleType.Length, units, Constants.fromDefaultUnit).ToString("N4");
            SaturatedSoilDensity.Text = Utilities.ConvertUnit(saturatedSoilDensity, (int)DoubleTextBox.DoubleType.Density, units, Constants.fromDefaultUnit).ToString("N1");
            EquivalentFluidPressure.Text = Utilities.ConvertUnit(equivalentFluidPressure, (int)DoubleTextBox.DoubleType.Weight, units, Constants.fromDefaultUnit).ToString("N1");
            Phi.Text = Utilities.ConvertUnit(phi, (int)DoubleTextBox.DoubleType.Angle, units, Constants.fromDefaultUnit).ToString("N4");
            PhiSaturated.Text = Utilities.ConvertUnit(phiSaturated, (int)DoubleTextBox.DoubleType.Angle, units, Constants.fromDefaultUnit).ToString("N4");
            WallFriction.Text = Utilities.ConvertUnit(wallFriction, (int)DoubleTextBox.DoubleType.Angle, units, Constants.fromDefaultUnit).ToString("N4");
            UseVerticalComponentToResistOverturning.IsChecked = useVerticalOverturning;
            UseVerticalComponentToResistSliding.IsChecked = useVerticalSliding;
            UseVerticalComponentForBearing.IsChecked = useVerticalForBearing;
        }

        private void OnAnalysisType(object sender, RoutedEventArgs e)
        {
            // Recomputes which inputs are editable whenever the analysis type changes.
            SetDisabledItems();
        }

        void SetDisabledItems()
        {
            // Equivalent fluid pressure uses only its own group; every other type uses the
            // Coulomb/Rankine/at-rest group instead, so exactly one of the two groups is enabled.
            if (AnalysisType.SelectedIndex == Constants.soilAnalysisTypeEpfId)    // Equivalent fluid pressure
            {
                EquivalentFluidPressureGroup.IsEnabled = true;
                CoulombRankineAtRestGroup.IsEnabled = false;
            }
            else
            {
                EquivalentFluidPressureGroup.IsEnabled = false;
                CoulombRankineAtRestGroup.IsEnabled = true;
                // Wall friction is editable only for Coulomb; for any other type in this branch it
                // is disabled, and OnOK then skips its check.
                if (AnalysisType.SelectedIndex == Constants.soilAnalysisTypeCoulombId)    // Coulomb
                    WallFriction.IsEnabled = true;
                else
                    WallFriction.IsEnabled = false;

                // For at-rest the three vertical-component checkboxes are disabled, though OnOK
                // still reads and stores their checked state.
                if (AnalysisType.SelectedIndex != Constants.soilAnalysisTypeAtRestId)    // At-rest
                {
                    UseVerticalComponentToResistOverturning.IsEnabled = true;
                    UseVerticalComponentToResistSliding.IsEnabled = true;
                    UseVerticalComponentForBearing.IsEnabled = true;
                }
                else
                {
                    UseVerticalComponentToResistOverturning.IsEnabled = false;
                    UseVerticalComponentToResistSliding.IsEnabled = false;
                    UseVerticalComponentForBearing.IsEnabled = false;
                }
            }
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // Get the data
            double soilHeightAboveFooting = Utilities.ConvertUnit(Convert.ToDouble(SoilHeightAboveFooting.Text), (int)DoubleTextBox.DoubleType.Length, units, Constants.toDefaultUnit);
            // Every box is parsed and converted to default units before any validation, so the
            // range checks below compare default-unit values.
            double soilSlope = Utilities.ConvertUnit(Convert.ToDouble(SoilSlope.Text), (int)DoubleTextBox.DoubleType.Angle, units, Constants.toDefaultUnit);
            double density = Utilities.ConvertUnit(Convert.ToDouble(Density.Text), (int)DoubleTextBox.DoubleType.Density, units, Constants.toDefaultUnit);
            int analysisType = AnalysisType.SelectedIndex;
            double waterHeightAboveFooting = Utilities.ConvertUnit(Convert.ToDouble(WaterHeightAboveFooting.Text), (int)DoubleTextBox.DoubleType.Length, units, Constants.toDefaultUnit);
            double saturatedSoilDensity = Utilities.ConvertUnit(Convert.ToDouble(SaturatedSoilDensity.Text), (int)DoubleTextBox.DoubleType.Density, units, Constants.toDefaultUnit);
            double equivalentFluidPressure = Utilities.ConvertUnit(Convert.ToDouble(EquivalentFluidPressure.Text), (int)DoubleTextBox.DoubleType.Weight, units, Constants.toDefaultUnit);
            double phi = Utilities.ConvertUnit(Convert.ToDouble(Phi.Text), (int)DoubleTextBox.DoubleType.Angle, units, Constants.toDefaultUnit);
            double phiSaturated = Utilities.ConvertUnit(Convert.ToDouble(PhiSaturated.Text), (int)DoubleTextBox.DoubleType.Angle, units, Constants.toDefaultUnit);
            double wallFriction = Utilities.ConvertUnit(Convert.ToDouble(WallFriction.Text), (int)DoubleTextBox.DoubleType.Angle, units, Constants.toDefaultUnit);
            // Checkbox states are read whatever their enabled state.
            bool useVerticalOverturning = (bool)UseVerticalComponentToResistOverturning.IsChecked;
            bool useVerticalSliding = (bool)UseVerticalComponentToResistSliding.IsChecked;
            bool useVerticalForBearing = (bool)UseVerticalComponentForBearing.IsChecked;

            // Validate input
            if (Utilities.IsDialogError((int)Utilities.ErrorType.MinError, soilHeightAboveFooting, 0, 0, (int)DoubleTextBox.DoubleType.Length, units, "N4"))
            {
                SoilHeightAboveFooting.Focus();
                return;
            }
            if (Utilities.IsDialogError((int)Utilities.ErrorType.MinMaxError, soilHeightAboveFooting, 0, owner.GetTotalStemHeight(), (int)DoubleTextBox.DoubleType.Length,
                                         units, "N4"))
            {
                SoilHeightAboveFooting.Focus();
                return;
            }
            if (Utilities.IsDialogError((int)Utilities.ErrorType.MinMaxError, soilSlope, 0, 60, (int)DoubleTextBox.DoubleType.Angle, units, "N4"))
            {
                SoilSlope.Focus();
                return;
            }
            if (Utilities.IsDialogError((int)Utilities.ErrorType.MinError, density, 0, 0, 0, 0, ""))
            {
                Density.Focus();
                return;
            }
            // The upper bound is the soil height just entered, so water can never be set higher
            // than the soil on the heel; e.g. a 6 soil height with 7 water height fails here.
            if (Utilities.IsDialogError((int)Utilities.ErrorType.MinMaxError, waterHeightAboveFooting, 0, soilHeightAboveFooting, (int)DoubleTextBox.DoubleType.Length,
                                         units, "N4"))
            {
                WaterHeightAboveFooting.Focus();
                return;
            }
            if (Utilities.IsDialogError((int)Utilities.ErrorType.MinError, saturatedSoilDensity, 0, 0, 0, 0, ""))
            {
                SaturatedSoilDensity.Focus();
                return;
            }
            // A control's IsEnabled turns false in WPF when its containing group is disabled, so
            // these checks skip inputs belonging to the inactive analysis group.
            if (EquivalentFluidPressure.IsEnabled)
            {
                if (Utilities.IsDialogError((int)Utilities.ErrorType.MinError, equivalentFluidPressure, 0, 0, 0, 0, ""))
                {
                    EquivalentFluidPressure.Focus();
                    return;
                }
            }
            if (Phi.IsEnabled)
            {
                if (Utilities.IsDialogError((int)Utilities.ErrorType.MinMaxError, phi, 0, 60, (int)DoubleTextBox.DoubleType.Angle, units, "N4"))
                {
                    Phi.Focus();
                    return;
                }
            }
            if (PhiSaturated.IsEnabled)
            {
                if (Utilities.IsDialogError((int)Utilities.ErrorType.MinMaxError, phiSaturated, 0, 60, (int)DoubleTextBox.DoubleType.Angle, units, "N4"))
                {
                    PhiSaturated.Focus();
                    return;
                }
            }
            if (WallFriction.IsEnabled)
            {
                // The range check runs only when the value exceeds 30, e.g. 35 is tested against 0
                // to 30, while anything at or below 30 passes without a call.
                if (wallFriction > 30)   // Issue warning if it's above 30 degrees
                {
                    if (Utilities.IsDialogError((int)Utilities.ErrorType.MinMaxError, wallFriction, 0, 30, (int)DoubleTextBox.DoubleType.Angle, units, "N4"))
                    {
                        WallFriction.Focus();
                        return;
                    }
                }
            }

            // The undo entry is added only after validation passes and before SetHeelSoilLoads
            // changes loads, so a rejected OK leaves the undo stack untouched.
            owner.GetUndoRedoStack().AddUndoRedo(loads, Constants.undoRedoLoadsType, Constants.undoRedoEdit, 0, owner, false, true);
            loads.SetHeelSoilLoads(soilHeightAboveFooting, soilSlope, density, analysisType, waterHeightAboveFooting, saturatedSoilDensity, equivalentFluidPressure,
                                   phi, phiSaturated, wallFriction, useVerticalOverturning, useVerticalSliding, useVerticalForBearing);

            // Setting DialogResult closes the modal window and returns true to the ShowDialog
            // caller.
            DialogResult = true;

        }
    }
}
