/*
 * Lets the user edit the soil loads at the toe of a wall. The constructor fills the analysis type
 * list and copies the current values out of the Loads object, converting them from stored default
 * units into the owner's display units. Ticking restrained-from-sliding or picking an analysis
 * type enables only the inputs that apply. OK converts every field back to default units, checks
 * the enabled ones in a fixed order and stops at the first failure, with focus on that field. Only
 * when all checks pass does it record an undo entry, write the values into Loads and set
 * DialogResult to true.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace RetainMaster {
    //  Toe Soil Load dialog class

    public partial class ToeSoilDialog : Window {
        //  Data

        private int units;
        /// <summary>
        /// owner supplies the unit system, the stem height limit and the undo stack; loads is the
        /// object edited in place when OK succeeds.
        /// </summary>
        private MainWindow owner;
        private Loads loads;

        //  Constructor

        public ToeSoilDialog(MainWindow owner, Loads loads, List<SoilAnalysisType> analysisTypeList) {
            InitializeComponent();
            this.Owner = owner;
            this.owner = owner;
            // Units are read once here, so a unit change in the main window while this dialog is
            // open does not reach it.
            this.units = owner.GetUnits();
            this.loads = loads;

            this.SetValues(analysisTypeList);
        }

        /// <summary>
        /// Values are shown with ConvertUnit direction fromDefaultUnit, and OnOK converts them
        /// back with toDefaultUnit. The two must stay paired, or stored values drift.
        /// </summary>
        private void SetValues(List<SoilAnalysisType> analysisTypeList) {
            bool restrainedFromSliding = false;
            double soilHeightAboveFooting = 0;
            double heightToIgnore = 0;
            double density = 0;
            int analysisType = 0;
            double equivalentFluidPressure = 0;
            double phi = 0;
            double wallFriction = 0;

            //  Load the list of available analysis types.

            analysisTypeList.ForEach(item => AnalysisType.Items.Add(item.GetName()));

            // Loads hands out its toe values through ref parameters, all in default units, which
            // the lines below convert for display.
            this.loads.GetToeSoilLoads(ref restrainedFromSliding, ref soilHeightAboveFooting, ref heightToIgnore,
                                       ref density, ref analysisType, ref equivalentFluidPressure, ref phi, ref wallFriction);

            // Unit labels beside each box, chosen by quantity kind and the current unit system.
            this.SoilHeightAboveFootingDim.Text = Utilities.GetUnitString((int)Utilities.Units.Length, this.units, false);
            this.HeightToIgnoreDim.Text = Utilities.GetUnitString((int)Utilities.Units.Length, this.units, false);
            this.DensityDim.Text = Utilities.GetUnitString((int)Utilities.Units.UnitWeight, this.units, false);
            this.EquivalentFluidPressureDim.Text = Utilities.GetUnitString((int)Utilities.Units.UnitWeight1, this.units, false);
            this.PhiDim.Text = Utilities.GetUnitString((int)Utilities.Units.Angle, this.units, false);
            this.WallFrictionDim.Text = Utilities.GetUnitString((int)Utilities.Units.Angle, this.units, false);

            this.RestrainedFromSliding.IsChecked = restrainedFromSliding;
            this.SoilHeightAboveFooting.Text = Utilities.ConvertUnit(soilHeightAboveFooting, (int)Utilities.Units.Length, this.units, Constants.fromDefaultUnit).ToString("N4");
            this.HeightToIgnore.Text = Utilities.ConvertUnit(heightToIgnore, (int)Utilities.Units.Length, this.units, Constants.fromDefaultUnit).ToString("N4");
            this.Density.Text = Utilities.ConvertUnit(density, (int)Utilities.Units.UnitWeight, this.units, Constants.fromDefaultUnit).ToString("N1");
            // The stored analysis type is used directly as a list position, so it has to match the
            // position of that type in analysisTypeList.
            this.AnalysisType.SelectedIndex = analysisType;
            this.EquivalentFluidPressure.Text = (Utilities.ConvertUnit(equivalentFluidPressure, (int)Utilities.Units.UnitWeight1, this.units, Constants.fromDefaultUnit)).ToString("N1");
            this.Phi.Text = Utilities.ConvertUnit(phi, (int)Utilities.Units.Angle, this.units, Constants.fromDefaultUnit).ToString("N4");
            this.WallFriction.Text = Utilities.ConvertUnit(wallFriction, (int)Utilities.Units.Angle, this.units, Constants.fromDefaultUnit).ToString("N4");
        }

        //  Event Handlers

        private void OnAnalysisType(object sender, RoutedEventArgs e) {
            this.SetDisabledItems();
        }

        private void OnRestrainedFromSliding(object sender, RoutedEventArgs e) {
            this.SetDisabledItems();
        }

        /// <summary>
        /// Restrained from sliding switches off height to ignore, the analysis choice and both
        /// parameter groups. Otherwise the equivalent-fluid-pressure id enables only its own group,
        /// and any other type enables the Coulomb/Rankine/at-rest group and phi, with wall friction
        /// only for the Coulomb id. WPF children report IsEnabled false under a disabled parent, so
        /// these switches decide which fields OnOK validates.
        /// </summary>
        private void SetDisabledItems() {
            //  disable item in some cases
            if (this.RestrainedFromSliding.IsChecked == true) {
                this.HeightToIgnore.IsEnabled = false;
                this.AnalysisType.IsEnabled = false;
                this.EquivalentFluidPressureGroup.IsEnabled = false;
                this.CoulombRankineAtRestGroup.IsEnabled = false;
            }
            else {
                this.HeightToIgnore.IsEnabled = true;
                this.AnalysisType.IsEnabled = true;

                if (this.AnalysisType.SelectedIndex == Constants.soilAnalysisTypeEpfId) {
                    this.EquivalentFluidPressureGroup.IsEnabled = true;
                    this.CoulombRankineAtRestGroup.IsEnabled = false;
                }
                else {
                    this.EquivalentFluidPressureGroup.IsEnabled = false;
                    this.CoulombRankineAtRestGroup.IsEnabled = true;
                    this.Phi.IsEnabled = true;

                    if (this.AnalysisType.SelectedIndex == Constants.soilAnalysisTypeCoulombId) {
                        this.WallFriction.IsEnabled = true;
                    }
                    else {
                        this.WallFriction.IsEnabled = false;
                    }
                }
            }
        }

        private void OnOK(object sender, RoutedEventArgs e) {
            bool restrainedFromSliding = (bool)this.RestrainedFromSliding.IsChecked;
            double soilHeightAboveFooting = Utilities.ConvertUnit(Convert.ToDouble(this.SoilHeightAboveFooting.Text), (int)Utilities.Units.Length, this.units, Constants.toDefaultUnit);
            double heightToIgnore = Utilities.ConvertUnit(Convert.ToDouble(this.HeightToIgnore.Text), (int)Utilities.Units.Length, this.units, Constants.toDefaultUnit);
            double density = Utilities.ConvertUnit(Convert.ToDouble(this.Density.Text), (int)Utilities.Units.UnitWeight, this.units, Constants.toDefaultUnit);
            int analysisType = this.AnalysisType.SelectedIndex;
            double equivalentFluidPressure = Utilities.ConvertUnit(Convert.ToDouble(this.EquivalentFluidPressure.Text), (int)Utilities.Units.UnitWeight1, this.units, Constants.toDefaultUnit);
            double phi = Utilities.ConvertUnit(Convert.ToDouble(this.Phi.Text), (int)Utilities.Units.Angle, this.units, Constants.toDefaultUnit);
            double wallFriction = Utilities.ConvertUnit(Convert.ToDouble(this.WallFriction.Text), (int)Utilities.Units.Angle, this.units, Constants.toDefaultUnit);

            // Limits are compared with the converted values, so they are in default units; the
            // upper bound for soil height is the owner's total stem height.
            if (this.SoilHeightAboveFooting.IsEnabled &&
                Utilities.IsDialogError((int)Utilities.Tests.WithinRange, soilHeightAboveFooting, 0, this.owner.GetTotalStemHeight(), (int)Utilities.Units.Length, this.units, "N4")) {
                this.SoilHeightAboveFooting.Focus();
            }
            else
            if (this.HeightToIgnore.IsEnabled &&
                Utilities.IsDialogError((int)Utilities.Tests.WithinRange, heightToIgnore, 0, soilHeightAboveFooting, (int)Utilities.Units.Length, this.units, "N4")) {
                // The upper bound for height to ignore is the soil height just entered; a soil
                // height of 1.5 allows values from 0 to 1.5.
                this.HeightToIgnore.Focus();
            }
            else
            if (this.Density.IsEnabled &&
                Utilities.IsDialogError((int)Utilities.Tests.GreaterThanZero, density, 0, 0, (int)Utilities.Units.None, 0, "")) {
                // Density and equivalent fluid pressure only have to be greater than zero, so no
                // upper bound or unit is passed.
                this.Density.Focus();
            }
            else
            if (this.EquivalentFluidPressure.IsEnabled &&
                Utilities.IsDialogError((int)Utilities.Tests.GreaterThanZero, equivalentFluidPressure, 0, 0, (int)Utilities.Units.None, 0, "")) {
                this.EquivalentFluidPressure.Focus();
            }
            else
            if (this.Phi.IsEnabled &&
                Utilities.IsDialogError((int)Utilities.Tests.WithinRange, phi, 0, 60, (int)Utilities.Units.Angle, this.units, "N4")) {
                // Phi must lie between 0 and 60 in default angle units.
                this.Phi.Focus();
            }
            else
            if (this.WallFriction.IsEnabled && wallFriction > 30 &&
                Utilities.IsDialogError((int)Utilities.Tests.WithinRange, wallFriction, 0, 30, (int)Utilities.Units.Angle, this.units, "N4")) {
                // The wall friction test runs only for values above 30, so it reports only values
                // over the upper bound.
                this.WallFriction.Focus();
            }
            else {
                // The undo entry is added while this.loads still holds the values from before the
                // edit, ahead of SetToeLoads writing the new ones.
                this.owner.GetUndoRedoStack().AddUndoRedo(this.loads, Constants.undoRedoLoadsType, Constants.undoRedoEdit, 0, this.owner, false, true);
                this.loads.SetToeLoads(restrainedFromSliding, soilHeightAboveFooting, heightToIgnore, density, analysisType, equivalentFluidPressure, phi, wallFriction);

                // Setting DialogResult closes a window shown with ShowDialog; the error branches
                // leave it unset, so the dialog stays open for correction.
                this.DialogResult = true;
            }
        }
    }
}
