/*
 * The constructor fills four combo boxes from the lists it is given and fills the text boxes from
 * the DesignCriteria it edits in place. On OK it parses the texts, checks the four safety factors,
 * records an undo entry and writes every value back into that same object. The building code and
 * the three method choices are stored as list positions, so each list passed in must be in the
 * order that DesignCriteria's indexes expect. When any of those four choices changes, OK asks the
 * owner to reload its load combination lists, and GetLoadCLc reports this after the dialog closes.
 * Only OnOK writes, so closing the window without it leaves the object untouched.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace RetainMaster
{
    /// <summary>
    /// Edits the design criteria of the open design, as the Design Criteria tab of
    /// PreferencesDialog does for the preferences.
    /// </summary>
    public partial class DesignCriteriaDialog : Window
    {
        /// <summary>
        /// Used only in OnOK, for the undo stack and the load combination reload.
        /// </summary>
        private MainWindow owner;
        /// <summary>
        /// This is the caller's own object, not a copy, so OnOK's changes reach the caller without
        /// being read back from the dialog.
        /// </summary>
        private DesignCriteria designCriteria;
        /// <summary>
        /// Starts false, and only OnOK sets it to true, just before the dialog closes.
        /// </summary>
        private bool isLoadLc = false;

        public DesignCriteriaDialog(MainWindow owner, DesignCriteria designCriteria, List<BuildingCode> buildingCodeList, List<LoadCombinationType> stabilityLoadCombinationsList, List<LoadCombinationType> masonryLoadCombinationsList, List<LoadCombinationType> concreteLoadCombinationsList)
        {
            InitializeComponent();
            this.Owner = owner;
            this.owner = owner;
            this.designCriteria = designCriteria;
            // The combo boxes must hold their items before SetValues sets a SelectedIndex; the
            // index is the list position.
            buildingCodeList.ForEach(item => this.BuildingCode.Items.Add(item.GetBuildingCode()));
            stabilityLoadCombinationsList.ForEach(item => StabilityLoadCombination.Items.Add(item.GetLoadCombination()));
            masonryLoadCombinationsList.ForEach(item => MasonryLoadCombination.Items.Add(item.GetLoadCombination()));
            concreteLoadCombinationsList.ForEach(item => ConcreteLoadCombination.Items.Add(item.GetLoadCombination()));
            // SetValues reads designCriteria, so it must run after that field is assigned.
            SetValues();
        }

        /// <summary>
        /// True when OK changed the building code or a combination method, so the owner's load
        /// combination lists were reloaded.
        /// </summary>
        public bool GetLoadLc()
        {
            return isLoadLc;
        }

        private void SetValues()
        {
            this.BuildingCode.SelectedIndex = designCriteria.GetBuildingCode();
            // The WallType values are the load combination type codes: FullRetaining reads the
            // stability method, ShortStemCantilever the masonry method and TallStemCantilever the
            // concrete method.
            StabilityLoadCombination.SelectedIndex = designCriteria.GetLoadCombinations((int)Indices.WallType.FullRetaining);
            MasonryLoadCombination.SelectedIndex = designCriteria.GetLoadCombinations((int)Indices.WallType.ShortStemCantilever);
            ConcreteLoadCombination.SelectedIndex = designCriteria.GetLoadCombinations((int)Indices.WallType.TallStemCantilever);
            NeglectHeelBearing.IsChecked = designCriteria.GetNeglectHeelBearing();
            // Safety factors and steel ratios are dimensionless, so they are not converted. Steel
            // ratios keep four decimals so small ratios survive the round trip.
            OverturningSafetyFactor.Text = designCriteria.GetDesignCriteriaProperty(Constants.safetyFactorOverturningType).ToString("N1");
            // With N1, a factor such as 1.67 is shown as "1.7", and pressing OK saves 1.7.
            OverturningSeismicSafetyFactor.Text = designCriteria.GetDesignCriteriaProperty(Constants.safetyFactorOverturningSeismicType).ToString("N1");
            SlidingSafetyFactor.Text = designCriteria.GetDesignCriteriaProperty(Constants.safetyFactorSlidingType).ToString("N1");
            SlidingSeismicSafetyFactor.Text = designCriteria.GetDesignCriteriaProperty(Constants.safetyFactorSlidingSeismicType).ToString("N1");
            FootingFlexuralSteel.Text = designCriteria.GetDesignCriteriaProperty(Constants.minSteelFootingType).ToString("N4");
            ConcreteWallFlexuralSteel.Text = designCriteria.GetDesignCriteriaProperty(Constants.minSteelConcreteWallType).ToString("N4");
            MasonryWallFlexuralSteel.Text = designCriteria.GetDesignCriteriaProperty(Constants.minSteelMasonryWallType).ToString("N4");
            FootingTsSteel.Text = designCriteria.GetDesignCriteriaProperty(Constants.minTsSteelFootingType).ToString("N4");
            ConcreteWallTsSteel.Text = designCriteria.GetDesignCriteriaProperty(Constants.minTsSteelConcreteWallType).ToString("N4");
            MasonryWallTsSteel.Text = designCriteria.GetDesignCriteriaProperty(Constants.minTsSteelMasonryWallType).ToString("N4");
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            // IsChecked is a bool?, so this cast expects the check box never to be in its
            // indeterminate state.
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

            // Checks run in on-screen order and stop at the first failure, with the dialog still
            // open and nothing recorded.
            if (Utilities.IsDialogError((int)Indices.ErrorCheckType.Greater, overTurning, 0.0, 0.0, 0, 0, ""))
            {
                // Only the four safety factors go through IsDialogError. The six steel ratios are
                // kept as typed.
                OverturningSafetyFactor.Focus();
                return;
            }
            else if (Utilities.IsDialogError((int)Indices.ErrorCheckType.Greater, overTurningSeismic, 0.0, 0.0, 0, 0, ""))
            {
                OverturningSeismicSafetyFactor.Focus();
                return;
            }
            else if (Utilities.IsDialogError((int)Indices.ErrorCheckType.Greater, sliding, 0.0, 0.0, 0, 0, ""))
            {
                SlidingSafetyFactor.Focus();
                return;
            }
            else if (Utilities.IsDialogError((int)Indices.ErrorCheckType.Greater, slidingSeismic, 0.0, 0.0, 0, 0, ""))
            {
                SlidingSeismicSafetyFactor.Focus();
                return;
            }

            // The undo entry is made before anything changes; it holds the criteria and the three
            // load combination lists.
            owner.GetUndoRedoStack().AddUndoRedo(designCriteria, Constants.undoRedoDesignCriteriaType, Constants.undoRedoEdit, 0, owner, false, true);

            // This comparison must come before SetDesignCriteria; afterwards the values would
            // always match.
            if (designCriteria.GetBuildingCode() != this.BuildingCode.SelectedIndex || designCriteria.GetLoadCombinations((int)Indices.WallType.FullRetaining) != StabilityLoadCombination.SelectedIndex || designCriteria.GetLoadCombinations((int)Indices.WallType.ShortStemCantilever) != MasonryLoadCombination.SelectedIndex ||
                designCriteria.GetLoadCombinations((int)Indices.WallType.TallStemCantilever) != ConcreteLoadCombination.SelectedIndex)
            {
                // Example: changing the building code from position 0 to 1 while the three methods
                // stay the same still sets this flag.
                isLoadLc = true;
            }

            // The shared object is changed in place, so every holder of this reference sees the
            // new values immediately.
            designCriteria.SetDesignCriteria(this.BuildingCode.SelectedIndex, StabilityLoadCombination.SelectedIndex, MasonryLoadCombination.SelectedIndex,
                ConcreteLoadCombination.SelectedIndex, neglectHeelBearing, overTurning, overTurningSeismic, sliding, slidingSeismic, footingFlexuralSteel, concreteWallFlexuralSteel,
                masonryWallFlexuralSteel, footingTsSteel, concreteWallTsSteel, masonryWallTsSteel);

            if (isLoadLc)
            {
                // This runs only after SetDesignCriteria, so the edited object already holds the
                // new choices when the owner reloads.
                owner.LoadLoadCombinationsLists();
            }

            // Setting DialogResult closes the dialog and makes ShowDialog return true. Every
            // earlier return leaves the dialog open.
            this.DialogResult = true;
        }
    }
}
