/*
 * Runs a WPF dialog that adds or changes one stem. The constructor fills the combo boxes from the
 * lists it is given. SetValues then loads the stem's stored values, converted into display units,
 * and sets which controls are enabled. The event handlers keep the concrete or masonry group, the
 * rebar spacing box and the masonry cover text in step with what the user picks. OnOK parses the
 * entries back into default units and validates them. It fills the fields of the material not
 * chosen with defaults, records an undo entry on the owner and writes everything to the stem
 * through SetStem.
 */
using System.Windows;
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace RetainMaster
{
    /// <summary>
    /// Interaction logic for StemDialog.xaml
    /// </summary>
    public partial class StemDialog : Window
    {
        /// <summary>
        /// Unit system read from the owner once at construction; every unit label and ConvertUnit
        /// call in the dialog uses it.
        /// </summary>
        private int units;
        /// <summary>
        /// The stem shown in the dialog; it is changed only by SetStem in OnOK, and it is passed to
        /// the owner for delete and undo.
        /// </summary>
        private Stem stem;
        private WallRestraint wallRestraint;
        /// <summary>
        /// Thickness limits checked in OnOK; a value equal to int.MaxValue skips the check.
        /// </summary>
        private double minTopThickness;
        private double maxBaseThickness;
        /// <summary>
        /// Kept for SetMasonryRebarClOther and OnOK, which read it both by position and by matching
        /// GetId; the two lookups pick the same entry only when each item's id equals its index.
        /// </summary>
        private List<MasonryDimensions> masonryThicknessList;
        /// <summary>
        /// Selects whether OnOK records an edit or an add on the undo stack.
        /// </summary>
        private bool isEdit;
        /// <summary>
        /// Typed reference to the owner, separate from Window.Owner, so GetUnits, DoDeleteStem and
        /// the undo stack can be reached.
        /// </summary>
        private MainWindow owner;

        public StemDialog(MainWindow owner, Stem stem, bool isChange, bool allowDelete,
            List<MaterialType> materialTypeList, List<MasonryDimensions> masonryThicknessList,
            List<Rebar> rebarList, List<MasonryRebarCl> masonryRebarClList, List<MasonryRebarSpacing> masonryRebarSpacingList,
            WallRestraint wallRestraint, double minTopThickness, double maxBaseThickness)
        {
            // Must run first, since it creates the named controls used by every later line.
            InitializeComponent();

            if (isChange) { Title = Properties.Resources.DialogChangeStemTitle; }
            else { Title = Properties.Resources.DialogAddStemTitle; }

            this.Owner = owner;
            this.owner = owner;
            // Must be set before SetValues, which builds the unit labels and conversions from it.
            units = owner.GetUnits();
            this.stem = stem;
            this.wallRestraint = wallRestraint;
            this.minTopThickness = minTopThickness;
            this.maxBaseThickness = maxBaseThickness;
            this.masonryThicknessList = masonryThicknessList;
            isEdit = isChange;

            // The combo indexes stored in the stem are positions in these lists, so the same lists
            // must be passed in each time.
            SetValues(materialTypeList, masonryThicknessList, rebarList, masonryRebarClList, masonryRebarSpacingList);

            if (!allowDelete)
            {
                // Hidden keeps the button's layout space, unlike Collapsed.
                Delete.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// The items are added before any SelectedIndex is assigned, so each index refers to an
        /// item that exists. Both rebar size combos are filled from the same rebarList.
        /// </summary>
        private void SetValues(List<MaterialType> materialTypeList, List<MasonryDimensions> masonryThicknessList,
            List<Rebar> rebarList, List<MasonryRebarCl> masonryRebarClList, List<MasonryRebarSpacing> masonryRebarSpacingList)
        {
            // These defaults exist only because ref arguments must be definitely assigned before
            // GetStem fills them.
            int materialType = 0;
            double stemHeight = 0.0;
            double topThickness = 0.0;
            double baseThickness = 0.0;
            double rebarCl = 0.0;
            int concreteRebarSize = 0;
            bool useConcreteRebarSpacing = false;
            double concreteRebarSpacing = 0.0;
            int masonryThickness = 0;
            bool masonryGroutSolid = false;
            double rebarOtherCl = 0.0;
            int masonryRebarSize = 0;
            int masonryRebarSpacingIndex = 0;
            int masonryRebarClIndex = 0;

            materialTypeList.ForEach(item => Material.Items.Add(item.GetName()));
            rebarList.ForEach(item => ConcreteRebarSize.Items.Add(item.GetRebarName()));
            masonryThicknessList.ForEach(item => MasonryThickness.Items.Add(item.GetNominalThickness(units)));
            masonryRebarClList.ForEach(item => MasonryRebarCl.Items.Add(item.GetName()));
            rebarList.ForEach(item => MasonryRebarSize.Items.Add(item.GetRebarName()));
            masonryRebarSpacingList.ForEach(item => MasonryRebarSpacing.Items.Add(item.GetSpacing(units)));

            // The argument order must match GetStem's signature. It differs from the order of the
            // locals above: cover index comes before the other cover, and grout solid comes last.
            stem.GetStem(ref materialType, ref stemHeight, ref topThickness, ref baseThickness, ref rebarCl,
                ref concreteRebarSize, ref useConcreteRebarSpacing, ref concreteRebarSpacing,
                ref masonryThickness, ref masonryRebarClIndex, ref rebarOtherCl, ref masonryRebarSize,
                ref masonryRebarSpacingIndex, ref masonryGroutSolid);

            // Labels show the unit for the current system; height and thickness use different unit
            // kinds, matching the conversions below.
            StemHeightDim.Text = Utilities.GetUnitString(Constants.heightDecimalUnit, units, false);
            TopConcreteThicknessDim.Text = Utilities.GetUnitString(Constants.thicknessDecimalUnit, units, false);
            BaseConcreteThicknessDim.Text = Utilities.GetUnitString(Constants.thicknessDecimalUnit, units, false);
            ConcreteRebarClDim.Text = Utilities.GetUnitString(Constants.thicknessDecimalUnit, units, false);
            ConcreteRebarSpacingDim.Text = Utilities.GetUnitString(Constants.thicknessDecimalUnit, units, false);
            MasonryThicknessDim.Text = Utilities.GetUnitString(Constants.thicknessDecimalUnit, units, false);
            MasonryRebarOtherClDim.Text = Utilities.GetUnitString(Constants.thicknessDecimalUnit, units, false);
            MasonryRebarSpacingDim.Text = Utilities.GetUnitString(Constants.thicknessDecimalUnit, units, false);

            Material.SelectedIndex = materialType;
            // Shown rounded to four decimals with group separators. OnOK parses this text, so
            // pressing OK without edits stores the rounded value. Conversions here use fromDefaultUnit
            // and those in OnOK toDefaultUnit, so keep each pair matched.
            StemHeight.Text = (Utilities.ConvertUnit(stemHeight, Constants.heightDecimalUnit, units, Constants.fromDefaultUnit)).ToString("N4");
            TopConcreteThickness.Text = (Utilities.ConvertUnit(topThickness, Constants.thicknessDecimalUnit, units, Constants.fromDefaultUnit)).ToString("N4");
            BaseConcreteThickness.Text = (Utilities.ConvertUnit(baseThickness, Constants.thicknessDecimalUnit, units, Constants.fromDefaultUnit)).ToString("N4");
            ConcreteRebarCl.Text = (Utilities.ConvertUnit(rebarCl, Constants.thicknessDecimalUnit, units, Constants.fromDefaultUnit)).ToString("N4");
            ConcreteRebarSize.SelectedIndex = concreteRebarSize;
            UseConcreteRebarSpacing.IsChecked = useConcreteRebarSpacing;
            ConcreteRebarSpacing.Text = (Utilities.ConvertUnit(concreteRebarSpacing, Constants.thicknessDecimalUnit, units, Constants.fromDefaultUnit)).ToString("N4");
            MasonryThickness.SelectedIndex = masonryThickness;
            MasonryRebarCl.SelectedIndex = masonryRebarClIndex;
            MasonryRebarOtherCl.Text = (Utilities.ConvertUnit(rebarOtherCl, Constants.thicknessDecimalUnit, units, Constants.fromDefaultUnit)).ToString("N4");
            MasonryRebarSize.SelectedIndex = masonryRebarSize;
            MasonryRebarSpacing.SelectedIndex = masonryRebarSpacingIndex;
            MasonryGroutSolid.IsChecked = masonryGroutSolid;

            // Run after every value is loaded, so the enabled state matches the loaded selections.
            // The MasonryRebarCl call also replaces the loaded other-cover text with the table
            // value when center or edge is selected.
            SetDisabledItems(Material);
            SetDisabledItems(UseConcreteRebarSpacing);
            SetDisabledItems(MasonryRebarCl);
        }

        /// <summary>
        /// Re-enables the concrete or masonry group when the material selection changes.
        /// </summary>
        private void OnMaterial(object sender, RoutedEventArgs e)
        {
            SetDisabledItems(Material);
        }

        /// <summary>
        /// A different masonry thickness changes the table cover for center and edge, so the text
        /// is refreshed.
        /// </summary>
        private void OnMasonryThickness(object sender, RoutedEventArgs e)
        {
            SetMasonryRebarClOther();
        }

        private void OnUseConcreteRebarSpacing(object sender, RoutedEventArgs e)
        {
            SetDisabledItems(UseConcreteRebarSpacing);
        }

        /// <summary>
        /// Besides toggling the other-cover box, this refreshes the cover text for the new choice.
        /// </summary>
        private void OnMasonryRebarCl(object sender, RoutedEventArgs e)
        {
            SetDisabledItems(MasonryRebarCl);
        }

        /*
         * Setting of disabled items - to facilitate user entry
         */
        private void SetDisabledItems(ComboBox comboBox)
        {
            // Any material index other than the concrete id is treated as masonry.
            int selectedIndex = comboBox.SelectedIndex;

            if (comboBox == Material)
            {
                if (selectedIndex == Constants.materialTypesConcreteId)
                {
                    ConcreteGroup.IsEnabled = true;
                    MasonryGroup.IsEnabled = false;
                }
                else
                {
                    ConcreteGroup.IsEnabled = false;
                    MasonryGroup.IsEnabled = true;
                }
            }
            else if (comboBox == MasonryRebarCl)
            {
                // Only the "other" choice lets the user type a cover; center and edge take it from
                // the thickness table.
                if (selectedIndex == Constants.masonryRebarClIdOther)
                { MasonryRebarOtherCl.IsEnabled = true; }
                else
                { MasonryRebarOtherCl.IsEnabled = false; }

                SetMasonryRebarClOther();
            }
        }

        private void SetDisabledItems(CheckBox checkBox)
        {
            if (checkBox == UseConcreteRebarSpacing)
            {
                if (UseConcreteRebarSpacing.IsChecked.Value)
                    { ConcreteRebarSpacing.IsEnabled = true; }
                else
                    { ConcreteRebarSpacing.IsEnabled = false; }
            }
        }

        /// <summary>
        /// For center or edge, shows the cover of the thickness entry whose id equals the selected
        /// thickness index, converted to display units. For any other choice, the typed text is
        /// left as it is.
        /// </summary>
        private void SetMasonryRebarClOther()
        {
            int rebarClIndex = MasonryRebarCl.SelectedIndex;

            if (rebarClIndex == Constants.masonryRebarClIdCenter || rebarClIndex == Constants.masonryRebarClIdEdge)
            {
                MasonryRebarOtherCl.Text = (Utilities.ConvertUnit(masonryThicknessList.Find(x =>
                    x.GetId() == MasonryThickness.SelectedIndex).GetRebarCl(rebarClIndex),
                    Constants.thicknessDecimalUnit, units, Constants.fromDefaultUnit)).ToString("N4");
            }
        }

        /// <summary>
        /// The dialog closes only if the owner reports the stem was deleted; otherwise it stays
        /// open.
        /// </summary>
        private void OnDelete(object sender, RoutedEventArgs e)
        {
            if (owner.DoDeleteStem(stem))
            {
                DialogResult = true;
            }
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            int materialType = Material.SelectedIndex;
            double stemHeight = Utilities.ConvertUnit(Convert.ToDouble(StemHeight.Text), Constants.heightDecimalUnit, units, Constants.toDefaultUnit);
            double topThickness = Utilities.ConvertUnit(Convert.ToDouble(TopConcreteThickness.Text), Constants.thicknessDecimalUnit, units, Constants.toDefaultUnit);
            double baseThickness = Utilities.ConvertUnit(Convert.ToDouble(BaseConcreteThickness.Text), Constants.thicknessDecimalUnit, units, Constants.toDefaultUnit);
            double rebarCl = Utilities.ConvertUnit(Convert.ToDouble(ConcreteRebarCl.Text), Constants.thicknessDecimalUnit, units, Constants.toDefaultUnit);
            int concreteRebarSize = ConcreteRebarSize.SelectedIndex;
            bool useConcreteRebarSpacing = UseConcreteRebarSpacing.IsChecked.Value;
            double concreteRebarSpacing = Utilities.ConvertUnit(Convert.ToDouble(ConcreteRebarSpacing.Text), Constants.thicknessDecimalUnit, units, Constants.toDefaultUnit);

            int masonryThickness = MasonryThickness.SelectedIndex;
            // Read by list position here, while the defaults below use Find on GetId.
            double thickness = masonryThicknessList[masonryThickness].GetThickness();
            int rebarClIndex = MasonryRebarCl.SelectedIndex;
            double rebarOtherCl = Utilities.ConvertUnit(Convert.ToDouble(MasonryRebarOtherCl.Text), Constants.thicknessDecimalUnit, units, Constants.toDefaultUnit);
            int rebarSize = MasonryRebarSize.SelectedIndex;
            int rebarSpacingIndex = MasonryRebarSpacing.SelectedIndex;
            bool groutSolid = MasonryGroutSolid.IsChecked.Value;

            /* validate dialog entries */
            if (Utilities.IsDialogError(Constants.errorLTEZero, stemHeight, 0.0, 0.0, Constants.heightDecimalUnit, units, "N4"))
            { StemHeight.Focus(); return; }

            // The group enabled by SetDisabledItems decides which material is validated and saved.
            if (ConcreteGroup.IsEnabled)
            {
                // Passing topThickness as the minimum rejects a base thinner than the top, so a
                // taper can only narrow upward.
                if (Utilities.IsDialogError(Constants.errorLTMin, baseThickness, topThickness, 0.0,
                    Constants.thicknessDecimalUnit, units, "N4"))
                { BaseConcreteThickness.Focus(); return; }
                if (minTopThickness != int.MaxValue && Utilities.IsDialogError(Constants.errorLTMin, topThickness, minTopThickness, 0.0,
                    Constants.thicknessDecimalUnit, units, "N4"))
                { TopConcreteThickness.Focus(); return; }
                if (maxBaseThickness != int.MaxValue && Utilities.IsDialogError(Constants.errorGTMax, baseThickness, 0.0, maxBaseThickness,
                    Constants.thicknessDecimalUnit, units, "N4"))
                { BaseConcreteThickness.Focus(); return; }

                // The cover must lie between zero and the top thickness; all values here are
                // already in default units.
                if (Utilities.IsDialogError(Constants.errorLTEMinGTEMax, rebarCl, 0.0, topThickness,
                     Constants.thicknessDecimalUnit, units, "N4"))
                { ConcreteRebarCl.Focus(); return; }
                // Checked only when spacing is in use. The limits are compared against the
                // converted default-unit value.
                if (ConcreteRebarSpacing.IsEnabled && Utilities.IsDialogError(Constants.errorLTEMinGTMax, concreteRebarSpacing, 1.0, 18.0, 
                    Constants.thicknessDecimalUnit, units, "N4"))
                { ConcreteRebarSpacing.Focus(); return; }

                // allow masonry defaults
                masonryThickness = Constants.stemMasonryThicknessDefault;
                // A concrete stem still stores valid masonry fields. The cover for the default
                // index is looked up from the default thickness entry.
                rebarClIndex = Constants.stemMasonryRebarClDefault;
                rebarOtherCl = masonryThicknessList.Find(x =>
                    x.GetId() == masonryThickness).GetRebarCl(rebarClIndex);
                rebarSize = Constants.stemMasonryRebarSizeDefault;
                rebarSpacingIndex = Constants.stemMasonryRebarSpacingDefault;
                groutSolid = Constants.stemMasonryGroutSolidDefault;
            }
            else
            {
                // The thickness of the chosen masonry unit is checked against the same top and
                // base limits used for concrete.
                if (minTopThickness != int.MaxValue && Utilities.IsDialogError(Constants.errorLTMin, thickness, minTopThickness, 0.0,
                    Constants.thicknessDecimalUnit, units, "N4"))
                { MasonryThickness.Focus(); return; }
                if (maxBaseThickness != int.MaxValue && Utilities.IsDialogError(Constants.errorGTMax, thickness, 0.0, maxBaseThickness,
                    Constants.thicknessDecimalUnit, units, "N4"))
                { MasonryThickness.Focus(); return; }

                // Range-checked only for the "other" choice, since center and edge come from the
                // table itself.
                if (MasonryRebarOtherCl.IsEnabled && Utilities.IsDialogError(Constants.errorLTMinGTMax, rebarOtherCl, 
                    masonryThicknessList[masonryThickness].GetMinimumRebarCl(), masonryThicknessList[masonryThickness].GetMaximumRebarCl(),
                    Constants.thicknessDecimalUnit, units, "N4"))
                { MasonryRebarOtherCl.Focus(); return; }

                // allow concrete defaults
                baseThickness = topThickness = masonryThicknessList.Find(x =>
                    x.GetId() == masonryThickness).GetThickness();
                // Top and base have both just been set to the masonry unit thickness, so a masonry
                // stem is stored as uniform.
                rebarCl = Constants.stemConcreteRebarClDefault;
                useConcreteRebarSpacing = Constants.stemUseRebarSpacingDefault;
                concreteRebarSpacing = Constants.stemConcreteRebarSpacingDefault;
            }

            // The undo entry is added before SetStem, so it records the stem before the change. An
            // add records null with index -1.
            if (isEdit)
            {
                owner.GetUndoRedoStack().AddUndoRedo(stem, Constants.undoRedoStemType, Constants.undoRedoEdit, owner.GetStemListIndex(stem), owner, false, true);
            }
            else
            {
                owner.GetUndoRedoStack().AddUndoRedo(null, Constants.undoRedoStemType, Constants.undoRedoAdd, -1, owner, false, true);
            }

            // The argument order must match SetStem, mirroring the GetStem call in SetValues.
            stem.SetStem(materialType, stemHeight, topThickness, baseThickness, rebarCl, 
                concreteRebarSize, useConcreteRebarSpacing, concreteRebarSpacing,
                masonryThickness, rebarClIndex, rebarOtherCl, rebarSize, rebarSpacingIndex, groutSolid);

            // Setting DialogResult closes the dialog and reports the change to the caller.
            DialogResult = true;
        }
    }
}
