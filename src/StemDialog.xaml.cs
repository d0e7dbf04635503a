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
        private int units;
        private Stem stem;
        private WallRestraint wallRestraint;
        private double minTopThickness;
        private double maxBaseThickness;
        private List<MasonryDimensions> masonryThicknessList;
        private bool isEdit;
        private MainWindow owner;

        public StemDialog(MainWindow owner, Stem stem, bool isChange, bool allowDelete,
            List<MaterialType> materialTypeList, List<MasonryDimensions> masonryThicknessList,
            List<Rebar> rebarList, List<MasonryRebarCl> masonryRebarClList, List<MasonryRebarSpacing> masonryRebarSpacingList,
            WallRestraint wallRestraint, double minTopThickness, double maxBaseThickness)
        {
            InitializeComponent();

            if (isChange) { Title = Properties.Resources.DialogChangeStemTitle; }
            else { Title = Properties.Resources.DialogAddStemTitle; }

            this.Owner = owner;
            this.owner = owner;
            // Read before SetValues, which converts every length and builds every unit label with
            // it.
            units = owner.GetUnits();
            this.stem = stem;
            this.wallRestraint = wallRestraint;
            this.minTopThickness = minTopThickness;
            this.maxBaseThickness = maxBaseThickness;
            this.masonryThicknessList = masonryThicknessList;
            isEdit = isChange;

            // Runs after all fields are set, because selection handlers raised while loading read
            // units and masonryThicknessList.
            SetValues(materialTypeList, masonryThicknessList, rebarList, masonryRebarClList, masonryRebarSpacingList);

            if (!allowDelete)
            {
                // Hidden rather than Collapsed keeps the space, so the OK button stays in place.
                Delete.Visibility = Visibility.Hidden;
            }
        }

        private void SetValues(List<MaterialType> materialTypeList, List<MasonryDimensions> masonryThicknessList,
            List<Rebar> rebarList, List<MasonryRebarCl> masonryRebarClList, List<MasonryRebarSpacing> masonryRebarSpacingList)
        {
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

            // Items are added in list order, so each SelectedIndex below is also the position in
            // the matching list.
            materialTypeList.ForEach(item => Material.Items.Add(item.GetName()));
            rebarList.ForEach(item => ConcreteRebarSize.Items.Add(item.GetRebarName()));
            masonryThicknessList.ForEach(item => MasonryThickness.Items.Add(item.GetNominalThickness(units)));
            masonryRebarClList.ForEach(item => MasonryRebarCl.Items.Add(item.GetName()));
            rebarList.ForEach(item => MasonryRebarSize.Items.Add(item.GetRebarName()));
            masonryRebarSpacingList.ForEach(item => MasonryRebarSpacing.Items.Add(item.GetSpacing(units)));

            stem.GetStem(ref materialType, ref stemHeight, ref topThickness, ref baseThickness, ref rebarCl,
                ref concreteRebarSize, ref useConcreteRebarSpacing, ref concreteRebarSpacing,
                ref masonryThickness, ref masonryRebarClIndex, ref rebarOtherCl, ref masonryRebarSize,
                ref masonryRebarSpacingIndex, ref masonryGroutSolid);

            // Height uses unit code 1 and every thickness, cover and spacing uses code 3. OnOK
            // converts back with the same codes.
            StemHeightDim.Text = Utilities.GetUnitString(1, units, false);
            TopConcreteThicknessDim.Text = Utilities.GetUnitString(3, units, false);
            BaseConcreteThicknessDim.Text = Utilities.GetUnitString(3, units, false);
            ConcreteRebarClDim.Text = Utilities.GetUnitString(3, units, false);
            ConcreteRebarSpacingDim.Text = Utilities.GetUnitString(3, units, false);
            MasonryThicknessDim.Text = Utilities.GetUnitString(3, units, false);
            MasonryRebarOtherClDim.Text = Utilities.GetUnitString(3, units, false);
            MasonryRebarSpacingDim.Text = Utilities.GetUnitString(3, units, false);

            Material.SelectedIndex = materialType;
            // Shown rounded to four decimals with group separators. OnOK parses this text, so
            // pressing OK without edits stores the rounded value. Conversions here end in 2 and
            // those in OnOK end in 1, so keep each pair matched.
            StemHeight.Text = (Utilities.ConvertUnit(stemHeight, 1, units, 2)).ToString("N4");
            TopConcreteThickness.Text = (Utilities.ConvertUnit(topThickness, 3, units, 2)).ToString("N4");
            BaseConcreteThickness.Text = (Utilities.ConvertUnit(baseThickness, 3, units, 2)).ToString("N4");
            ConcreteRebarCl.Text = (Utilities.ConvertUnit(rebarCl, 3, units, 2)).ToString("N4");
            ConcreteRebarSize.SelectedIndex = concreteRebarSize;
            UseConcreteRebarSpacing.IsChecked = useConcreteRebarSpacing;
            ConcreteRebarSpacing.Text = (Utilities.ConvertUnit(concreteRebarSpacing, 3, units, 2)).ToString("N4");
            // Setting the index raises OnMasonryThickness, which does nothing yet because
            // MasonryRebarCl still has no selection.
            MasonryThickness.SelectedIndex = masonryThickness;
            // This raises OnMasonryRebarCl, which for indexes 0 and 1 fills the other cover from
            // the thickness table. The next line then puts back the stored value.
            MasonryRebarCl.SelectedIndex = masonryRebarClIndex;
            MasonryRebarOtherCl.Text = (Utilities.ConvertUnit(rebarOtherCl, 3, units, 2)).ToString("N4");
            MasonryRebarSize.SelectedIndex = masonryRebarSize;
            MasonryRebarSpacing.SelectedIndex = masonryRebarSpacingIndex;
            MasonryGroutSolid.IsChecked = masonryGroutSolid;

            // Called directly as well: IsChecked set in code raises no Click, and a selection
            // event fires only when the index changes.
            SetDisabledItems(Material);
            SetDisabledItems(UseConcreteRebarSpacing);
            SetDisabledItems(MasonryRebarCl);
        }

        private void OnMaterial(object sender, RoutedEventArgs e)
        {
            SetDisabledItems(Material);
        }

        private void OnMasonryThickness(object sender, RoutedEventArgs e)
        {
            SetMasonryRebarClOther();
        }

        private void OnUseConcreteRebarSpacing(object sender, RoutedEventArgs e)
        {
            SetDisabledItems(UseConcreteRebarSpacing);
        }

        private void OnMasonryRebarCl(object sender, RoutedEventArgs e)
        {
            SetDisabledItems(MasonryRebarCl);
        }

        /*
         * Setting of disabled items - to facilitate user entry
         */
        private void SetDisabledItems(ComboBox comboBox)
        {
            int selectedIndex = comboBox.SelectedIndex;

            if (comboBox == Material)
            {
                // Index 0 is concrete. Any other index, including -1, enables the masonry group
                // instead.
                if (selectedIndex == 0)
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
                // Only index 2 lets the user type the other cover; 0 and 1 take it from the
                // thickness table.
                if (selectedIndex == 2)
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

        private void SetMasonryRebarClOther()
        {
            int rebarClIndex = MasonryRebarCl.SelectedIndex;

            // For indexes 0 and 1 the cover is replaced from the entry whose GetId equals the
            // selected thickness index. Find returns null if none matches, so every selectable
            // thickness needs such an entry. Other indexes, including -1, keep the typed text.
            if (rebarClIndex == 0 || rebarClIndex == 1)
            {
                MasonryRebarOtherCl.Text = (Utilities.ConvertUnit(masonryThicknessList.Find(x =>
                    x.GetId() == MasonryThickness.SelectedIndex).GetRebarCl(rebarClIndex),
                    3, units, 2)).ToString("N4");
            }
        }

        private void OnDelete(object sender, RoutedEventArgs e)
        {
            // The dialog closes only when the owner reports the stem deleted; otherwise it stays
            // open.
            if (owner.DoDeleteStem(stem))
            {
                DialogResult = true;
            }
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            int materialType = Material.SelectedIndex;
            double stemHeight = Utilities.ConvertUnit(Convert.ToDouble(StemHeight.Text), 1, units, 1);
            double topThickness = Utilities.ConvertUnit(Convert.ToDouble(TopConcreteThickness.Text), 3, units, 1);
            double baseThickness = Utilities.ConvertUnit(Convert.ToDouble(BaseConcreteThickness.Text), 3, units, 1);
            double rebarCl = Utilities.ConvertUnit(Convert.ToDouble(ConcreteRebarCl.Text), 3, units, 1);
            int concreteRebarSize = ConcreteRebarSize.SelectedIndex;
            bool useConcreteRebarSpacing = UseConcreteRebarSpacing.IsChecked.Value;
            double concreteRebarSpacing = Utilities.ConvertUnit(Convert.ToDouble(ConcreteRebarSpacing.Text), 3, units, 1);

            int masonryThickness = MasonryThickness.SelectedIndex;
            // Indexes the list by position, while SetMasonryRebarClOther and the defaults below
            // match GetId. Both reach the same entry only while ids equal positions.
            double thickness = masonryThicknessList[masonryThickness].GetThickness();
            int rebarClIndex = MasonryRebarCl.SelectedIndex;
            double rebarOtherCl = Utilities.ConvertUnit(Convert.ToDouble(MasonryRebarOtherCl.Text), 3, units, 1);
            int rebarSize = MasonryRebarSize.SelectedIndex;
            int rebarSpacingIndex = MasonryRebarSpacing.SelectedIndex;
            bool groutSolid = MasonryGroutSolid.IsChecked.Value;

            /* validate dialog entries */
            if (Utilities.IsDialogError(0, stemHeight, 0.0, 0.0, 1, units, "N4"))
            { StemHeight.Focus(); return; }

            // Checks run in order. The first failure focuses its field and returns before the undo
            // entry or the stem changes. Values are checked after conversion, so the bounds passed
            // here are in stored units, not the units shown.
            if (ConcreteGroup.IsEnabled)
            {
                // Base thickness is checked against top thickness before either is checked against
                // the supplied limits.
                if (Utilities.IsDialogError(1, baseThickness, topThickness, 0.0,
                    3, units, "N4"))
                { BaseConcreteThickness.Focus(); return; }
                // int.MaxValue means no limit was supplied, so the check is skipped.
                if (minTopThickness != int.MaxValue && Utilities.IsDialogError(1, topThickness, minTopThickness, 0.0,
                    3, units, "N4"))
                { TopConcreteThickness.Focus(); return; }
                if (maxBaseThickness != int.MaxValue && Utilities.IsDialogError(3, baseThickness, 0.0, maxBaseThickness,
                    3, units, "N4"))
                { BaseConcreteThickness.Focus(); return; }

                // Cover is bounded above by the top thickness.
                if (Utilities.IsDialogError(5, rebarCl, 0.0, topThickness,
                     3, units, "N4"))
                { ConcreteRebarCl.Focus(); return; }
                // Spacing is checked only while the check box enables its box. The bounds 1.0 and
                // 18.0 apply to the converted value.
                if (ConcreteRebarSpacing.IsEnabled && Utilities.IsDialogError(6, concreteRebarSpacing, 1.0, 18.0, 
                    3, units, "N4"))
                { ConcreteRebarSpacing.Focus(); return; }

                // allow masonry defaults
                masonryThickness = 3;
                // Masonry fields get fixed values while concrete is chosen. The cover comes from
                // the entry with GetId 3, which must exist.
                rebarClIndex = 0;
                rebarOtherCl = masonryThicknessList.Find(x =>
                    x.GetId() == masonryThickness).GetRebarCl(rebarClIndex);
                rebarSize = 0;
                rebarSpacingIndex = 0;
                groutSolid = false;
            }
            else
            {
                // The single masonry thickness is held to both limits, standing for top and base
                // alike.
                if (minTopThickness != int.MaxValue && Utilities.IsDialogError(1, thickness, minTopThickness, 0.0,
                    3, units, "N4"))
                { MasonryThickness.Focus(); return; }
                if (maxBaseThickness != int.MaxValue && Utilities.IsDialogError(3, thickness, 0.0, maxBaseThickness,
                    3, units, "N4"))
                { MasonryThickness.Focus(); return; }

                // The typed cover is checked only for the location that enables it. Table covers
                // for indexes 0 and 1 are not checked.
                if (MasonryRebarOtherCl.IsEnabled && Utilities.IsDialogError(7, rebarOtherCl, 
                    masonryThicknessList[masonryThickness].GetMinimumRebarCl(), masonryThicknessList[masonryThickness].GetMaximumRebarCl(),
                    3, units, "N4"))
                { MasonryRebarOtherCl.Focus(); return; }

                // allow concrete defaults
                baseThickness = topThickness = masonryThicknessList.Find(x =>
                    x.GetId() == masonryThickness).GetThickness();
                // Top and base above both take the masonry thickness, so the concrete fields read
                // as a uniform wall.
                rebarCl = 3.5;
                useConcreteRebarSpacing = false;
                concreteRebarSpacing = 0.0;
            }

            // Recorded only after all checks pass and before SetStem changes the stem. Change mode
            // passes the stem and its list index; add mode passes null and -1.
            if (isEdit)
            {
                owner.GetUndoRedoStack().AddUndoRedo(stem, 8, 2, owner.GetStemListIndex(stem), owner, false, true);
            }
            else
            {
                owner.GetUndoRedoStack().AddUndoRedo(null, 8, 1, -1, owner, false, true);
            }

            stem.SetStem(materialType, stemHeight, topThickness, baseThickness, rebarCl, 
                concreteRebarSize, useConcreteRebarSpacing, concreteRebarSpacing,
                masonryThickness, rebarClIndex, rebarOtherCl, rebarSize, rebarSpacingIndex, groutSolid);

            DialogResult = true;
        }
    }
}
