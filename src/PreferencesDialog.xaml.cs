/*
 * Edits program-wide preferences in a dialog: title block lines, units, material properties and
 * design criteria. The constructor fills the combo boxes from the supplied lists, then SetValues
 * loads every field from stored application settings. Reset reloads the fields from built-in
 * defaults, and a units change refills the material fields from stored settings in the chosen
 * units. OnOK parses and range-checks the entries, asks whether to apply them to the open design,
 * records an undo entry and hands the values to Preferences.SetPreferences. On Yes it also writes
 * them into the shared MaterialProperties and DesignCriteria and recalculates through the owner
 * window.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace RetainMaster
{
    public partial class PreferencesDialog : Window
    {
        private App app;
        private MainWindow owner;
        /// <summary>
        /// Passed unchanged to MaterialProperties.SetMaterialProperties when changes are applied to
        /// the open design.
        /// </summary>
        private bool isActivated;
        /// <summary>
        /// These three objects belong to the caller; OnOK writes into them through these
        /// references, so changes are seen outside the dialog.
        /// </summary>
        private Preferences preferences;
        private MaterialProperties materialProperties;
        private DesignCriteria designCriteria;
        /// <summary>
        /// Zero-based positions in PreferencesTabControl, so these are the third and fourth tabs;
        /// they must match the tab order in the XAML or validation will show the wrong tab.
        /// </summary>
        private int materialPropertiesTab = 2;
        private int designCriteriaTab = 3;

        public PreferencesDialog(App app, MainWindow owner, Preferences preferences, MaterialProperties materialProperties, DesignCriteria designCriteria, List<Units> unitsList, List<MasonryBlockWeight> masonryBlockWeightList, List<BuildingCode> buildingCodeList, List<LoadCombinationType> stabilityLoadCombinationsList, List<LoadCombinationType> masonryLoadCombinationsList, List<LoadCombinationType> concreteLoadCombinationsList, bool isActivated)
        {
            InitializeComponent();
            this.app = app;
            this.Owner = owner;
            this.owner = owner;
            this.isActivated = isActivated;
            this.preferences = preferences;
            this.materialProperties = materialProperties;
            this.designCriteria = designCriteria;
            // SetLists must run before SetValues, because the SelectedIndex values that SetValues
            // assigns point at combo items, which only exist once the lists are loaded.
            SetLists(unitsList, masonryBlockWeightList, buildingCodeList, stabilityLoadCombinationsList, masonryLoadCombinationsList, concreteLoadCombinationsList);
            SetValues(false);
        }

        /// <summary>
        /// Adds one display entry per list element, in list order, so a combo box index equals the
        /// element's position in its list. The stored settings, the Indices constants and OnOK all
        /// rely on that match. It is called once, from the constructor; a second call would append
        /// duplicate entries.
        /// </summary>
        private void SetLists(List<Units> unitsList, List<MasonryBlockWeight> masonryBlockWeightList, List<BuildingCode> buildingCodesList, List<LoadCombinationType> stabilityLoadCombinationsList, List<LoadCombinationType> masonryLoadCombinationsList, List<LoadCombinationType> concreteLoadCombinationsList)
        {
            unitsList.ForEach(item => Units.Items.Add(item.GetName()));
            masonryBlockWeightList.ForEach(item => MasonryBlockWeight.Items.Add(item.GetWeight()));
            buildingCodesList.ForEach(item => BuildingCode.Items.Add(item.GetBuildingCode()));
            stabilityLoadCombinationsList.ForEach(item => StabilityLoadCombination.Items.Add(item.GetLoadCombination()));
            masonryLoadCombinationsList.ForEach(item => MasonryLoadCombination.Items.Add(item.GetLoadCombination()));
            concreteLoadCombinationsList.ForEach(item => ConcreteLoadCombination.Items.Add(item.GetLoadCombination()));
        }

        /// <summary>
        /// With isReset true, fills every field from the Constants defaults in US units and clears
        /// the title block; otherwise fills the fields from Properties.Settings.Default. Nothing is
        /// saved here, and values reach Preferences only when OnOK runs.
        /// </summary>
        private void SetValues(bool isReset)
        {
            if (isReset)
            {
                TitleBlock1.Text = "";
                TitleBlock2.Text = "";
                TitleBlock3.Text = "";
                TitleBlock4.Text = "";
                TitleBlock5.Text = "";
                // If this index change raises Units_SelectionChanged, ConvertUnits refills the
                // material fields from stored settings. The defaults assigned below then overwrite
                // them, so this line must stay before them.
                this.Units.SelectedIndex = (int)Indices.Units.Us;
                // The unit labels are set directly because the default values below are in US
                // units, whatever ConvertUnits may have written.
                FcDim.Text = Utilities.GetUnitString((int)Indices.UnitTypes.ConcreteStrength, (int)Indices.Units.Us, false);
                ConcreteWeightDim.Text = Utilities.GetUnitString((int)Indices.UnitTypes.ConcreteWeight, (int)Indices.Units.Us, false);
                FmDim.Text = Utilities.GetUnitString((int)Indices.UnitTypes.ConcreteStrength, (int)Indices.Units.Us, false);
                FyDim.Text = Utilities.GetUnitString((int)Indices.UnitTypes.ConcreteStrength, (int)Indices.Units.Us, false);
                FsDim.Text = Utilities.GetUnitString((int)Indices.UnitTypes.ConcreteStrength, (int)Indices.Units.Us, false);
                AllowableSoilBearingDim.Text = Utilities.GetUnitString((int)Indices.UnitTypes.SoilBearingPressure, (int)Indices.Units.Us, false);
                Fc.Text = Constants.fcDefault.ToString("N1");
                ConcreteWeight.Text = Constants.concreteWeightDefault.ToString("N1");
                Fm.Text = Constants.fmDefault.ToString("N1");
                this.MasonryBlockWeight.SelectedIndex = (int)Indices.MasonryBlockWeight.Ungrouted8InchCmu;
                Fy.Text = Constants.fyDefault.ToString("N1");
                Fs.Text = Constants.fsDefault.ToString("N1");
                AllowableSoilBearing.Text = Constants.allowableSoilBearingDefault.ToString("N1");
                CoefficientFriction.Text = Constants.coefficientFrictionDefault.ToString("N2");
                this.BuildingCode.SelectedIndex = (int)Indices.BuildingCode.Asce705;
                StabilityLoadCombination.SelectedIndex = (int)Indices.LoadCombinationType.Asd;
                MasonryLoadCombination.SelectedIndex = (int)Indices.LoadCombinationType.Asd;
                ConcreteLoadCombination.SelectedIndex = (int)Indices.LoadCombinationType.Asd;
                NeglectHeelBearing.IsChecked = Constants.neglectHeelBearingDefault;
                OverturningSafetyFactor.Text = Constants.safetyFactorOverTurningDefault.ToString("N1");
                OverturningSeismicSafetyFactor.Text = Constants.safetyFactorOverTurningSeismicDefault.ToString("N1");
                SlidingSafetyFactor.Text = Constants.safetyFactorSlidingDefault.ToString("N1");
                SlidingSeismicSafetyFactor.Text = Constants.safetyFactorSlidingSeismicDefault.ToString("N1");
                // Steel values keep four decimals, so a value such as 0.0018 survives; N1 would
                // show it as 0.0 and OnOK would then read back zero.
                FootingFlexuralSteel.Text = Constants.minSteelFootingDefault.ToString("N4");
                ConcreteWallFlexuralSteel.Text = Constants.minSteelConcreteWallDefault.ToString("N4");
                MasonryWallFlexuralSteel.Text = Constants.minSteelMasonryWallDefault.ToString("N4");
                FootingTsSteel.Text = Constants.minTsSteelFootingDefault.ToString("N4");
                ConcreteWallTsSteel.Text = Constants.minTsSteelConcreteWallDefault.ToString("N4");
                MasonryWallTsSteel.Text = Constants.minTsSteelMasonryWallDefault.ToString("N4");
                // Returns so the stored-settings block below does not overwrite the defaults.
                return;
            }

            TitleBlock1.Text = Properties.Settings.Default.TitleBlock1;
            TitleBlock2.Text = Properties.Settings.Default.TitleBlock2;
            TitleBlock3.Text = Properties.Settings.Default.TitleBlock3;
            TitleBlock4.Text = Properties.Settings.Default.TitleBlock4;
            TitleBlock5.Text = Properties.Settings.Default.TitleBlock5;
            this.Units.SelectedIndex = Properties.Settings.Default.Units;
            // Called directly because setting SelectedIndex to the value it already has raises no
            // selection change. It also fills the material fields, which this branch does not set
            // itself.
            ConvertUnits(this.Units.SelectedIndex);
            this.BuildingCode.SelectedIndex = Properties.Settings.Default.BuildingCode;
            StabilityLoadCombination.SelectedIndex = Properties.Settings.Default.StabilityLoadCombinations;
            MasonryLoadCombination.SelectedIndex = Properties.Settings.Default.MasonryLoadCombinations;
            ConcreteLoadCombination.SelectedIndex = Properties.Settings.Default.ConcreteLoadCombinations;
            NeglectHeelBearing.IsChecked = Properties.Settings.Default.NeglectHeelBearing;
            OverturningSafetyFactor.Text = Properties.Settings.Default.SafetyFactorOverTurning.ToString("N1");
            OverturningSeismicSafetyFactor.Text = Properties.Settings.Default.SafetyFactorOverTurningSeismic.ToString("N1");
            SlidingSafetyFactor.Text = Properties.Settings.Default.SafetyFactorSliding.ToString("N1");
            SlidingSeismicSafetyFactor.Text = Properties.Settings.Default.SafetyFactorSlidingSeismic.ToString("N1");
            FootingFlexuralSteel.Text = Properties.Settings.Default.MinSteelFooting.ToString("N4");
            ConcreteWallFlexuralSteel.Text = Properties.Settings.Default.MinSteelConcreteWall.ToString("N4");
            MasonryWallFlexuralSteel.Text = Properties.Settings.Default.MinSteelMasonryWall.ToString("N4");
            FootingTsSteel.Text = Properties.Settings.Default.MinTsSteelFooting.ToString("N4");
            ConcreteWallTsSteel.Text = Properties.Settings.Default.MinTsSteelConcreteWall.ToString("N4");
            MasonryWallTsSteel.Text = Properties.Settings.Default.MinTsSteelMasonryWall.ToString("N4");
        }

        /// <summary>
        /// Refills the unit labels and the material fields from stored settings, each converted by
        /// Utilities.ConvertUnit for the given units index. The text boxes' current contents are
        /// not read, so switching units discards unsaved material edits and also restores the block
        /// weight selection from settings.
        /// </summary>
        private void ConvertUnits(int units)
        {
            FcDim.Text = Utilities.GetUnitString((int)Indices.UnitTypes.ConcreteStrength, units, false);
            ConcreteWeightDim.Text = Utilities.GetUnitString((int)Indices.UnitTypes.ConcreteWeight, units, false);
            // Fm, Fy and Fs use the ConcreteStrength unit type, so they get the same stress unit
            // label as Fc.
            FmDim.Text = Utilities.GetUnitString((int)Indices.UnitTypes.ConcreteStrength, units, false);
            FyDim.Text = Utilities.GetUnitString((int)Indices.UnitTypes.ConcreteStrength, units, false);
            FsDim.Text = Utilities.GetUnitString((int)Indices.UnitTypes.ConcreteStrength, units, false);
            AllowableSoilBearingDim.Text = Utilities.GetUnitString((int)Indices.UnitTypes.SoilBearingPressure, units, false);
            Fc.Text = Utilities.ConvertUnit(Properties.Settings.Default.Fc, (int)Indices.UnitTypes.ConcreteStrength, units, (int)Indices.Units.Metric).ToString("N1");
            ConcreteWeight.Text = Utilities.ConvertUnit(Properties.Settings.Default.ConcreteWeight, (int)Indices.UnitTypes.ConcreteWeight, units, (int)Indices.Units.Metric).ToString("N1");
            Fm.Text = Utilities.ConvertUnit(Properties.Settings.Default.Fm, (int)Indices.UnitTypes.ConcreteStrength, units, (int)Indices.Units.Metric).ToString("N1");
            this.MasonryBlockWeight.SelectedIndex = Properties.Settings.Default.MasonryBlockWeight;
            Fy.Text = Utilities.ConvertUnit(Properties.Settings.Default.Fy, (int)Indices.UnitTypes.ConcreteStrength, units, (int)Indices.Units.Metric).ToString("N1");
            Fs.Text = Utilities.ConvertUnit(Properties.Settings.Default.Fs, (int)Indices.UnitTypes.ConcreteStrength, units, (int)Indices.Units.Metric).ToString("N1");
            AllowableSoilBearing.Text = Utilities.ConvertUnit(Properties.Settings.Default.AllowableSoilBearing, (int)Indices.UnitTypes.SoilBearingPressure, units, (int)Indices.Units.Metric).ToString("N1");
            // The friction coefficient has no unit, so it is shown as stored, with two decimals.
            CoefficientFriction.Text = Properties.Settings.Default.CoefficientFriction.ToString("N2");
        }

        /// <summary>
        /// Runs for programmatic index changes as well as user picks, including the ones SetValues
        /// makes.
        /// </summary>
        private void Units_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ConvertUnits(this.Units.SelectedIndex);
        }

        /// <summary>
        /// Restores the built-in defaults in the fields only; stored settings and the open design
        /// stay unchanged until OK.
        /// </summary>
        private void OnReset(object sender, RoutedEventArgs e)
        {
            SetValues(true);
        }

        /// <summary>
        /// The steps run in order: parse, validate, confirm, record undo, store preferences, and
        /// only then apply to the open design. Any early return leaves the dialog open with nothing
        /// changed.
        /// </summary>
        private void OnOK(object sender, RoutedEventArgs e)
        {
            bool loadCombinationListsChanged = false;
            bool applyToOpenDesign = false;
            int units = this.Units.SelectedIndex;
            // Each material entry is passed through Utilities.ConvertUnit with the selected units
            // and Indices.Units.Si before it is validated and stored.
            double fc = (Utilities.ConvertUnit(Convert.ToDouble(Fc.Text), (int)Indices.UnitTypes.ConcreteStrength, units, (int)Indices.Units.Si));
            double concreteWeight = (Utilities.ConvertUnit(Convert.ToDouble(ConcreteWeight.Text), (int)Indices.UnitTypes.ConcreteWeight, units, (int)Indices.Units.Si));
            double fm = (Utilities.ConvertUnit(Convert.ToDouble(Fm.Text), (int)Indices.UnitTypes.ConcreteStrength, units, (int)Indices.Units.Si));
            double fy = (Utilities.ConvertUnit(Convert.ToDouble(Fy.Text), (int)Indices.UnitTypes.ConcreteStrength, units, (int)Indices.Units.Si));
            double fs = (Utilities.ConvertUnit(Convert.ToDouble(Fs.Text), (int)Indices.UnitTypes.ConcreteStrength, units, (int)Indices.Units.Si));
            double soilBearing = (Utilities.ConvertUnit(Convert.ToDouble(AllowableSoilBearing.Text), (int)Indices.UnitTypes.SoilBearingPressure, units, (int)Indices.Units.Si));
            // The friction coefficient, safety factors and steel values have no unit and are used
            // as typed.
            double coefficientFriction = Convert.ToDouble(CoefficientFriction.Text);
            bool neglectHeelBearing = (bool)NeglectHeelBearing.IsChecked;

            double overTurning = Convert.ToDouble(OverturningSafetyFactor.Text);
            double overTurningSeismic = Convert.ToDouble(OverturningSeismicSafetyFactor.Text);
            double sliding = Convert.ToDouble(SlidingSafetyFactor.Text);
            double slidingSeismic = Convert.ToDouble(SlidingSeismicSafetyFactor.Text);

            double footingFlexuralSteel = Convert.ToDouble(FootingFlexuralSteel.Text);
            double concreteWallFlexuralSteel = Convert.ToDouble(ConcreteWallFlexuralSteel.Text);
            double masonryWallFlexuralSteel = Convert.ToDouble(MasonryWallFlexuralSteel.Text);
            double footingTsSteel = Convert.ToDouble(FootingTsSteel.Text);
            double concreteWallTsSteel = Convert.ToDouble(ConcreteWallTsSteel.Text);
            double masonryWallTsSteel = Convert.ToDouble(MasonryWallTsSteel.Text);

            // Each check passes the value with ErrorCheckType.Greater against 0.0. The checks run
            // in field order and only the first failing field is reported. The friction
            // coefficient and the six steel values are not range-checked here.
            if (Utilities.IsDialogError((int)Indices.ErrorCheckType.Greater, fc, 0.0, 0.0, 0, 0, ""))
            {
                // Switches to the tab holding the field so that the field can receive focus.
                PreferencesTabControl.SelectedIndex = materialPropertiesTab;
                // Focus is queued at Background priority so it runs after the tab switch has been
                // processed and the field is shown. Focusing at once could target a control on a
                // tab not yet displayed.
                Fc.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(delegate ()
                {
                    Fc.Focus();
                }));
                // Returns without setting DialogResult, so the dialog stays open for correction.
                return;
            }
            else if (Utilities.IsDialogError((int)Indices.ErrorCheckType.Greater, concreteWeight, 0.0, 0.0, 0, 0, ""))
            {
                PreferencesTabControl.SelectedIndex = materialPropertiesTab;
                ConcreteWeight.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(delegate ()
                {
                    ConcreteWeight.Focus();
                }));
                return;
            }
            else if (Utilities.IsDialogError((int)Indices.ErrorCheckType.Greater, fm, 0.0, 0.0, 0, 0, ""))
            {
                PreferencesTabControl.SelectedIndex = materialPropertiesTab;
                Fm.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(delegate ()
                {
                    Fm.Focus();
                }));
                return;
            }
            else if (Utilities.IsDialogError((int)Indices.ErrorCheckType.Greater, fy, 0.0, 0.0, 0, 0, ""))
            {
                PreferencesTabControl.SelectedIndex = materialPropertiesTab;
                Fy.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(delegate ()
                {
                    Fy.Focus();
                }));
                return;
            }
            else if (Utilities.IsDialogError((int)Indices.ErrorCheckType.Greater, fs, 0.0, 0.0, 0, 0, ""))
            {
                PreferencesTabControl.SelectedIndex = materialPropertiesTab;
                Fs.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(delegate ()
                {
                    Fs.Focus();
                }));
                return;
            }
            else if (Utilities.IsDialogError((int)Indices.ErrorCheckType.Greater, soilBearing, 0.0, 0.0, 0, 0, ""))
            {
                PreferencesTabControl.SelectedIndex = materialPropertiesTab;
                AllowableSoilBearing.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(delegate ()
                {
                    AllowableSoilBearing.Focus();
                }));
                return;
            }

            else if (Utilities.IsDialogError((int)Indices.ErrorCheckType.Greater, overTurning, 0.0, 0.0, 0, 0, ""))
            {
                // The safety factors sit on the design criteria tab, so these checks select
                // designCriteriaTab instead.
                PreferencesTabControl.SelectedIndex = designCriteriaTab;
                OverturningSafetyFactor.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(delegate ()
                {
                    OverturningSafetyFactor.Focus();
                }));
                return;
            }
            else if (Utilities.IsDialogError((int)Indices.ErrorCheckType.Greater, overTurningSeismic, 0.0, 0.0, 0, 0, ""))
            {
                PreferencesTabControl.SelectedIndex = designCriteriaTab;
                OverturningSeismicSafetyFactor.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(delegate ()
                {
                    OverturningSeismicSafetyFactor.Focus();
                }));
                return;
            }
            else if (Utilities.IsDialogError((int)Indices.ErrorCheckType.Greater, sliding, 0.0, 0.0, 0, 0, ""))
            {
                PreferencesTabControl.SelectedIndex = designCriteriaTab;
                SlidingSafetyFactor.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(delegate ()
                {
                    SlidingSafetyFactor.Focus();
                }));
                return;
            }
            else if (Utilities.IsDialogError((int)Indices.ErrorCheckType.Greater, slidingSeismic, 0.0, 0.0, 0, 0, ""))
            {
                PreferencesTabControl.SelectedIndex = designCriteriaTab;
                SlidingSeismicSafetyFactor.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(delegate ()
                {
                    SlidingSeismicSafetyFactor.Focus();
                }));
                return;
            }

            // Yes applies the changes to the open design as well, No stores the preferences only,
            // and Cancel changes nothing and keeps the dialog open.
            MessageBoxResult result = System.Windows.MessageBox.Show(Properties.Resources.PreferencesChangeAlert, this.app.applicationName, System.Windows.MessageBoxButton.YesNoCancel);
            if (result == System.Windows.MessageBoxResult.Cancel)
            {
                return;
            }
            else if (result == System.Windows.MessageBoxResult.Yes)
            {
                applyToOpenDesign = true;
            }

            // This runs before SetPreferences, so the undo entry is made while preferences still
            // hold the previous values. applyToOpenDesign is true only when the changes also
            // go to the open design.
            owner.GetUndoRedoStack().AddUndoRedo(preferences, (int)Indices.FileType.Preferences, (int)Indices.UndoRedoType.EditPreferences, 0, owner, applyToOpenDesign, true);

            // Runs for both Yes and No. Material values arrive already passed through ConvertUnit,
            // while the unit, code, combination and block weight choices are stored as raw combo
            // positions.
            preferences.SetPreferences(TitleBlock1.Text, TitleBlock2.Text, TitleBlock3.Text, TitleBlock4.Text, TitleBlock5.Text, units, this.BuildingCode.SelectedIndex,
                    StabilityLoadCombination.SelectedIndex, MasonryLoadCombination.SelectedIndex, ConcreteLoadCombination.SelectedIndex, neglectHeelBearing,
                    overTurning, overTurningSeismic, sliding, slidingSeismic, footingFlexuralSteel, concreteWallFlexuralSteel, masonryWallFlexuralSteel,
                    footingTsSteel, concreteWallTsSteel, masonryWallTsSteel,
                    fc, concreteWeight, fm, this.MasonryBlockWeight.SelectedIndex, fy, fs, soilBearing, coefficientFriction);

            if (result == System.Windows.MessageBoxResult.Yes)
            {
                // Runs only for Yes. The open design takes the units first, then the material
                // values.
                owner.SetUnits(units);
                materialProperties.SetMaterialProperties(fc, concreteWeight, fm, this.MasonryBlockWeight.SelectedIndex, fy, fs, soilBearing, coefficientFriction, this.isActivated);

                // This is compared against designCriteria before SetDesignCriteria overwrites it;
                // after that call the two would always match. Stability, masonry and concrete
                // combinations are read from the FullRetaining, ShortStemCantilever and
                // TallStemCantilever slots. For example, a stored building code index of 0 and a
                // selection of 1 sets the flag.
                if (designCriteria.GetBuildingCode() != this.BuildingCode.SelectedIndex || designCriteria.GetLoadCombinations((int)Indices.WallType.FullRetaining) != StabilityLoadCombination.SelectedIndex || designCriteria.GetLoadCombinations((int)Indices.WallType.ShortStemCantilever) != MasonryLoadCombination.SelectedIndex || 
                    designCriteria.GetLoadCombinations((int)Indices.WallType.TallStemCantilever) != ConcreteLoadCombination.SelectedIndex)
                {
                    loadCombinationListsChanged = true;
                }

                designCriteria.SetDesignCriteria(this.BuildingCode.SelectedIndex, StabilityLoadCombination.SelectedIndex, MasonryLoadCombination.SelectedIndex, 
                    ConcreteLoadCombination.SelectedIndex, neglectHeelBearing, overTurning, overTurningSeismic, sliding, slidingSeismic, footingFlexuralSteel, concreteWallFlexuralSteel,
                    masonryWallFlexuralSteel, footingTsSteel, concreteWallTsSteel, masonryWallTsSteel);

                if (loadCombinationListsChanged)
                {
                    // Reloads the owner's load combination lists only when the code or a
                    // combination changed.
                    owner.LoadLoadCombinationsLists();
                }

                // Marks the design as changed and recalculates it with the new values.
                owner.SetIsDirty(true);
                owner.GetCalculateNow().DoCalculateNow(this.app, owner);
            }

            // Setting DialogResult closes a dialog shown with ShowDialog and reports acceptance to
            // the caller, after both Yes and No.
            this.DialogResult = true;
        }
    }
}
