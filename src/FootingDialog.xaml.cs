/*
 * Shows a footing's stored dimensions, rebar cover, rebar size and spacing, and shear-key settings
 * in editable boxes, converted from the default unit into the owner's current units. It validates
 * the edits and writes them back. SetValues runs once from the constructor to fill the controls.
 * The checkbox handlers and SetDisabledItems then keep the dependent boxes enabled or disabled.
 * OnOK converts every box back to the default unit and runs the range checks in a fixed order,
 * stopping at the first failure. Only when all checks pass does it record an undo entry, call
 * SetFooting and close the dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace RetainMaster
{
    /// <summary>
    /// 'FootingDialog' Interaction logic
    /// </summary>
    public partial class FootingDialog : Window
    {
        /// <summary>
        /// Unit setting read from the owner once, in the constructor. Every conversion in SetValues
        /// and OnOK uses this copy, so the display and the parse always agree on units.
        /// </summary>
        private int units;
        /// <summary>
        /// Edited in place, but only by the SetFooting call at the end of OnOK. Cancelling or
        /// failing validation leaves it untouched.
        /// </summary>
        private Footing footing;
        private WallRestraint wallRestraint;
        /// <summary>
        /// Only used in OnOK, where it is divided by 12 and added to the toe and heel widths to get
        /// the total footing width.
        /// </summary>
        private double stemBaseThickness;
        private MainWindow owner;

        /// <summary>
        /// InitializeComponent must run first so the named controls exist. The fields must be
        /// assigned before SetValues, because it reads footing, wallRestraint and units.
        /// </summary>
        public FootingDialog(MainWindow owner, Footing footing, List<Rebar> rebarList, WallRestraint wallRestraint, double stemBaseThickness)
        {
            this.InitializeComponent();
            this.Owner = owner;
            this.owner = owner;
            this.units = owner.GetUnits();
            this.footing = footing;
            this.wallRestraint = wallRestraint;
            this.stemBaseThickness = stemBaseThickness;
            this.SetValues(rebarList);
        }

        /// <summary>
        /// The locals are initialised only because C# requires ref arguments to be assigned;
        /// GetFooting overwrites all of them.
        /// </summary>
        private void SetValues(List<Rebar> rebarList)
        {
            double thickness = 0;
            double toeWidth = 0;
            double heelWidth = 0;
            double toeRebarCl = 0;
            double heelRebarCl = 0;
            int toeRebarSize = 0;
            int heelRebarSize = 0;
            bool useToeRebarSpacing = false;
            bool useHeelRebarSpacing = false;
            double toeRebarSpacing = 0;
            double heelRebarSpacing = 0;
            bool useKey = false;
            double keyDepth = 0;
            double keyWidth = 0;
            double keyLocation = 0;
            double keyRebarCl = 0;
            int keyRebarSize = 0;
            bool useKeyRebarSpacing = false;
            double keyRebarSpacing = 0;

            // All three combo boxes are filled from rebarList in the same order, so a stored size
            // index i names rebarList[i] in each. The filling must happen before the SelectedIndex
            // assignments below so that the index refers to an existing item.
            foreach (Rebar item in rebarList)
                this.ToeRebarSize.Items.Add(item.GetRebarName());
            foreach (Rebar item in rebarList)
                this.HeelRebarSize.Items.Add(item.GetRebarName());
            foreach (Rebar item in rebarList)
                this.KeyRebarSize.Items.Add(item.GetRebarName());

            this.footing.GetFooting(ref thickness, ref toeWidth, ref heelWidth, ref toeRebarCl, ref heelRebarCl, ref toeRebarSize, ref heelRebarSize, ref useToeRebarSpacing, ref useHeelRebarSpacing, ref toeRebarSpacing, ref heelRebarSpacing, ref useKey, ref keyDepth, ref keyWidth, ref keyLocation, ref keyRebarCl, ref keyRebarSize, ref useKeyRebarSpacing, ref keyRebarSpacing);

            // Each unit label uses the same unit type as the conversion of its value box. Covers,
            // spacings and key width use THICKNESS; toe width, heel width, key depth and key
            // location use DISTANCE.
            this.ThicknessDim.Text = Utilities.GetUnitString((int)UnitTypes.THICKNESS, units, false);
            this.ToeWidthDim.Text = Utilities.GetUnitString((int)UnitTypes.DISTANCE, units, false);
            this.HeelWidthDim.Text = Utilities.GetUnitString((int)UnitTypes.DISTANCE, units, false);
            this.ToeRebarClDim.Text = Utilities.GetUnitString((int)UnitTypes.THICKNESS, units, false);
            this.HeelRebarClDim.Text = Utilities.GetUnitString((int)UnitTypes.THICKNESS, units, false);
            this.ToeRebarSpacingDim.Text = Utilities.GetUnitString((int)UnitTypes.THICKNESS, units, false);
            this.HeelRebarSpacingDim.Text = Utilities.GetUnitString((int)UnitTypes.THICKNESS, units, false);
            this.KeyDepthDim.Text = Utilities.GetUnitString((int)UnitTypes.DISTANCE, units, false);
            this.KeyWidthDim.Text = Utilities.GetUnitString((int)UnitTypes.THICKNESS, units, false);
            this.KeyLocationDim.Text = Utilities.GetUnitString((int)UnitTypes.DISTANCE, units, false);
            this.KeyRebarClDim.Text = Utilities.GetUnitString((int)UnitTypes.THICKNESS, units, false);
            this.KeyRebarSpacingDim.Text = Utilities.GetUnitString((int)UnitTypes.THICKNESS, units, false);

            this.Thickness.Text = Utilities.ConvertUnit(thickness, (int)UnitTypes.THICKNESS, units, Constants.fromDefaultUnit).ToString("N4");
            this.ToeWidth.Text = Utilities.ConvertUnit(toeWidth, (int)UnitTypes.DISTANCE, units, Constants.fromDefaultUnit).ToString("N4");
            this.HeelWidth.Text = Utilities.ConvertUnit(heelWidth, (int)UnitTypes.DISTANCE, units, Constants.fromDefaultUnit).ToString("N4");
            this.ToeRebarCl.Text = Utilities.ConvertUnit(toeRebarCl, (int)UnitTypes.THICKNESS, units, Constants.fromDefaultUnit).ToString("N4");
            this.HeelRebarCl.Text = Utilities.ConvertUnit(heelRebarCl, (int)UnitTypes.THICKNESS, units, Constants.fromDefaultUnit).ToString("N4");
            this.ToeRebarSize.SelectedIndex = toeRebarSize;
            this.HeelRebarSize.SelectedIndex = heelRebarSize;
            this.UseToeRebarSpacing.IsChecked = useToeRebarSpacing;
            this.UseHeelRebarSpacing.IsChecked = useHeelRebarSpacing;
            this.ToeRebarSpacing.Text = Utilities.ConvertUnit(toeRebarSpacing, (int)UnitTypes.THICKNESS, units, Constants.fromDefaultUnit).ToString("N4");
            this.HeelRebarSpacing.Text = Utilities.ConvertUnit(heelRebarSpacing, (int)UnitTypes.THICKNESS, units, Constants.fromDefaultUnit).ToString("N4");
            this.UseKey.IsChecked = useKey;
            this.KeyDepth.Text = Utilities.ConvertUnit(keyDepth, (int)UnitTypes.DISTANCE, units, Constants.fromDefaultUnit).ToString("N4");
            this.KeyWidth.Text = Utilities.ConvertUnit(keyWidth, (int)UnitTypes.THICKNESS, units, Constants.fromDefaultUnit).ToString("N4");
            this.KeyLocation.Text = Utilities.ConvertUnit(keyLocation, (int)UnitTypes.DISTANCE, units, Constants.fromDefaultUnit).ToString("N4");
            this.KeyRebarCl.Text = Utilities.ConvertUnit(keyRebarCl, (int)UnitTypes.THICKNESS, units, Constants.fromDefaultUnit).ToString("N4");
            this.KeyRebarSize.SelectedIndex = keyRebarSize;
            this.UseKeyRebarSpacing.IsChecked = useKeyRebarSpacing;
            this.KeyRebarSpacing.Text = Utilities.ConvertUnit(keyRebarSpacing, (int)UnitTypes.THICKNESS, units, Constants.fromDefaultUnit).ToString("N4");

            // Applies the enable rules to the loaded checkbox states, since the handlers only
            // react to later clicks. UseKey and UseKeyRebarSpacing both settle KeyRebarSpacing to
            // the same result, so their order does not change the outcome.
            this.SetDisabledItems(this.UseToeRebarSpacing);
            this.SetDisabledItems(this.UseHeelRebarSpacing);
            this.SetDisabledItems(this.UseKey);
            this.SetDisabledItems(this.UseKeyRebarSpacing);

            // With wall restraint only one rebar group is shown: the heel group is collapsed and
            // the toe group is relabelled with the general footing titles. OnOK skips the heel
            // checks in this case, but still reads and saves the heel boxes.
            if (this.wallRestraint.UseWallRestraint())
            {
                this.HeelRebarGroup.Visibility = Visibility.Collapsed;
                this.ToeRebarGroup.Header = Properties.Resources.DialogFootingRebarGroupTitle;
                this.ToeRebarClLabel.Content = Properties.Resources.DialogFootingRebarClTitle;
                this.ToeRebarSizeLabel.Content = Properties.Resources.DialogFootingRebarSizeTitle;
                this.UseToeRebarSpacing.Content = Properties.Resources.DialogInputFootingRebarSpacingTitle;
                this.ToeRebarSpacingLabel.Content = Properties.Resources.DialogFootingRebarSpacingTitle;
            }
        }

        /// <summary>
        /// Each handler re-applies the enable rule for its own checkbox whenever it fires.
        /// </summary>
        private void OnUseToeRebarSpacing(object sender, RoutedEventArgs e)
        {
            this.SetDisabledItems(this.UseToeRebarSpacing);
        }

        private void OnUseHeelRebarSpacing(object sender, RoutedEventArgs e)
        {
            this.SetDisabledItems(this.UseHeelRebarSpacing);
        }

        private void OnUseKey(object sender, RoutedEventArgs e)
        {
            this.SetDisabledItems(this.UseKey);
        }

        private void OnUseKeyRebarSpacing(object sender, RoutedEventArgs e)
        {
            this.SetDisabledItems(this.UseKeyRebarSpacing);
        }

        /// <summary>
        /// Matches the checkbox by reference and enables or disables only the boxes that depend on
        /// it. IsChecked is a nullable bool, so the comparison with true treats both unchecked and
        /// indeterminate as off.
        /// </summary>
        private void SetDisabledItems(CheckBox checkBox)
        {
            if (checkBox == this.UseToeRebarSpacing)
            {
                if (this.UseToeRebarSpacing.IsChecked == true)
                    this.ToeRebarSpacing.IsEnabled = true;
                else
                    this.ToeRebarSpacing.IsEnabled = false;
            }
            else if (checkBox == this.UseHeelRebarSpacing)
            {
                if (this.UseHeelRebarSpacing.IsChecked == true)
                    this.HeelRebarSpacing.IsEnabled = true;
                else
                    this.HeelRebarSpacing.IsEnabled = false;
            }
            else if (checkBox == this.UseKey)
            {
                if (this.UseKey.IsChecked == true)
                {
                    // Turning the key on re-enables its fields, but the key spacing box still
                    // follows its own checkbox rather than being enabled outright.
                    this.KeyDepth.IsEnabled = true;
                    this.KeyWidth.IsEnabled = true;
                    this.KeyLocation.IsEnabled = true;
                    this.KeyRebarCl.IsEnabled = true;
                    this.KeyRebarSize.IsEnabled = true;
                    this.UseKeyRebarSpacing.IsEnabled = true;
                    if (this.UseKeyRebarSpacing.IsChecked == true)
                        this.KeyRebarSpacing.IsEnabled = true;
                    else
                        this.KeyRebarSpacing.IsEnabled = false;
                }
                else
                {
                    this.KeyDepth.IsEnabled = false;
                    this.KeyWidth.IsEnabled = false;
                    this.KeyLocation.IsEnabled = false;
                    this.KeyRebarCl.IsEnabled = false;
                    this.KeyRebarSize.IsEnabled = false;
                    this.UseKeyRebarSpacing.IsEnabled = false;
                    this.KeyRebarSpacing.IsEnabled = false;
                }
            }
            else if (checkBox == this.UseKeyRebarSpacing)
            {
                // The key spacing box is enabled only when both UseKey and UseKeyRebarSpacing are
                // checked. Unchecking UseKey disables it whatever its own checkbox shows.
                if (this.UseKey.IsChecked == true)
                {
                    if (this.UseKeyRebarSpacing.IsChecked == true)
                        this.KeyRebarSpacing.IsEnabled = true;
                    else
                        this.KeyRebarSpacing.IsEnabled = false;
                }
                else
                    this.KeyRebarSpacing.IsEnabled = false;
            }
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            double thickness = Utilities.ConvertUnit(Convert.ToDouble(this.Thickness.Text), (int)UnitTypes.THICKNESS, this.units, Constants.toDefaultUnit);
            double toeWidth = Utilities.ConvertUnit(Convert.ToDouble(this.ToeWidth.Text), (int)UnitTypes.DISTANCE, this.units, Constants.toDefaultUnit);
            double heelWidth = Utilities.ConvertUnit(Convert.ToDouble(this.HeelWidth.Text), (int)UnitTypes.DISTANCE, this.units, Constants.toDefaultUnit);
            double toeRebarCl = Utilities.ConvertUnit(Convert.ToDouble(this.ToeRebarCl.Text), (int)UnitTypes.THICKNESS, this.units, Constants.toDefaultUnit);
            double heelRebarCl = Utilities.ConvertUnit(Convert.ToDouble(this.HeelRebarCl.Text), (int)UnitTypes.THICKNESS, this.units, Constants.toDefaultUnit);
            int toeRebarSize = this.ToeRebarSize.SelectedIndex;
            int heelRebarSize = this.HeelRebarSize.SelectedIndex;
            bool useToeRebarSpacing = this.UseToeRebarSpacing.IsChecked == true;
            bool useHeelRebarSpacing = this.UseHeelRebarSpacing.IsChecked == true;
            double toeRebarSpacing = Utilities.ConvertUnit(Convert.ToDouble(this.ToeRebarSpacing.Text), (int)UnitTypes.THICKNESS, this.units, Constants.toDefaultUnit);
            double heelRebarSpacing = Utilities.ConvertUnit(Convert.ToDouble(this.HeelRebarSpacing.Text), (int)UnitTypes.THICKNESS, this.units, Constants.toDefaultUnit);
            bool useKey = this.UseKey.IsChecked == true;
            double keyDepth = Utilities.ConvertUnit(Convert.ToDouble(this.KeyDepth.Text), (int)UnitTypes.DISTANCE, this.units, Constants.toDefaultUnit);
            double keyWidth = Utilities.ConvertUnit(Convert.ToDouble(this.KeyWidth.Text), (int)UnitTypes.THICKNESS, this.units, Constants.toDefaultUnit);
            double keyLocation = Utilities.ConvertUnit(Convert.ToDouble(this.KeyLocation.Text), (int)UnitTypes.DISTANCE, this.units, Constants.toDefaultUnit);
            double keyRebarCl = Utilities.ConvertUnit(Convert.ToDouble(this.KeyRebarCl.Text), (int)UnitTypes.THICKNESS, this.units, Constants.toDefaultUnit);
            int keyRebarSize = this.KeyRebarSize.SelectedIndex;
            bool useKeyRebarSpacing = this.UseKeyRebarSpacing.IsChecked == true;
            double keyRebarSpacing = Utilities.ConvertUnit(Convert.ToDouble(this.KeyRebarSpacing.Text), (int)UnitTypes.THICKNESS, this.units, Constants.toDefaultUnit);

            // Worked numbers: toeWidth 3, stemBaseThickness 12 and heelWidth 5 give footingWidth 9
            // and footingWidthIn 108. A keyWidth of 12 then gives keyLocationMax 8, the upper
            // bound for keyLocation.
            double footingWidth = toeWidth + (stemBaseThickness / 12) + heelWidth;
            // footingWidthIn is the bound for key width. keyLocationMax is computed from keyWidth
            // before keyWidth itself has been validated.
            double footingWidthIn = footingWidth * 12;
            double keyLocationMax = footingWidth - (keyWidth / 12);

            //Thickness
            if (Utilities.IsDialogError((int)DialogErrorCheckTypes.GREATER_THAN, thickness, 6.5, 0, (int)UnitTypes.THICKNESS, this.units, "N4"))
            {
                // Every check follows this pattern: a true result from IsDialogError focuses the
                // offending box and returns without saving. Later fields are not checked until the
                // earlier ones pass. Here thickness is checked with GREATER_THAN and the arguments
                // 6.5 and 0.
                this.Thickness.Focus();
                return;
            }
            //Toe Rebar Cl
            if (Utilities.IsDialogError((int)DialogErrorCheckTypes.IN_RANGE, toeRebarCl, 0, thickness / 2, (int)UnitTypes.THICKNESS, this.units, "N4"))
            {
                // Toe cover must lie in range from 0 to half the already checked thickness. For
                // example, a thickness of 2 allows a toe cover of up to 1.
                this.ToeRebarCl.Focus();
                return;
            }
            //Toe Rebar Spacing
            if (this.ToeRebarSpacing.IsEnabled)
            {
                // Spacing is checked against 1 and 18 only while its box is enabled. A disabled
                // spacing box is still parsed and saved without a range check.
                if (Utilities.IsDialogError((int)DialogErrorCheckTypes.IN_RANGE, toeRebarSpacing, 1, 18, (int)UnitTypes.THICKNESS, this.units, "N4"))
                {
                    this.ToeRebarSpacing.Focus();
                    return;
                }
            }

            // Heel cover and heel spacing are checked only when the wall has no restraint, which
            // matches the heel group being hidden in SetValues.
            if (!this.wallRestraint.UseWallRestraint())
            {
                //Heel Rebar Cl
                if (Utilities.IsDialogError((int)DialogErrorCheckTypes.IN_RANGE, heelRebarCl, 0, thickness / 2, (int)UnitTypes.THICKNESS, this.units, "N4"))
                {
                    this.HeelRebarCl.Focus();
                    return;
                }
                //Heel Rebar Spacing
                if (this.HeelRebarSpacing.IsEnabled)
                {
                    if (Utilities.IsDialogError((int)DialogErrorCheckTypes.IN_RANGE, heelRebarSpacing, 1, 18, (int)UnitTypes.THICKNESS, this.units, "N4"))
                    {
                        this.HeelRebarSpacing.Focus();
                        return;
                    }
                }
            }

            // Key fields are checked only when the key is on. With the key off, their parsed
            // values are still saved unchecked.
            if (useKey)
            {
                //Key Depth
                if (Utilities.IsDialogError((int)DialogErrorCheckTypes.GREATER_THAN_EQUAL_TO, keyDepth, 0, 0, (int)UnitTypes.DISTANCE, this.units, "N4"))
                {
                    // Key depth is checked with GREATER_THAN_EQUAL_TO and a bound of 0.
                    this.KeyDepth.Focus();
                    return;
                }
                if (Utilities.IsDialogError((int)DialogErrorCheckTypes.GREATER_THAN_EQUAL_TO, keyDepth, 0, 0, (int)UnitTypes.DISTANCE, this.units, "N4"))
                {
                    this.KeyDepth.Focus();
                    return;
                }
                //Key Width
                if (Utilities.IsDialogError((int)DialogErrorCheckTypes.IN_RANGE, keyWidth, 0, footingWidthIn, (int)UnitTypes.THICKNESS, this.units, "N4"))
                {
                    // Key width is bounded by footingWidthIn, the sum computed above scaled by 12.
                    this.KeyWidth.Focus();
                    return;
                }
                //Key Location
                if (Utilities.IsDialogError((int)DialogErrorCheckTypes.IN_RANGE_EQUAL_TO, keyLocation, 0, keyLocationMax, (int)UnitTypes.DISTANCE, this.units, "N4"))
                {
                    // Unlike the other range checks, key location uses IN_RANGE_EQUAL_TO, with 0
                    // and keyLocationMax as the limits.
                    this.KeyLocation.Focus();
                    return;
                }
                //Key Rebar Cl
                if (Utilities.IsDialogError((int)DialogErrorCheckTypes.IN_RANGE, keyRebarCl, 0, keyWidth / 2, (int)UnitTypes.THICKNESS, this.units, "N4"))
                {
                    // Key cover is bounded by half the key width. For example, a key width of 12
                    // allows a key cover of up to 6.
                    this.KeyRebarCl.Focus();
                    return;
                }
                //Key Rebar Spacing
                if (this.KeyRebarSpacing.IsEnabled)
                {
                    if (Utilities.IsDialogError((int)DialogErrorCheckTypes.IN_RANGE, keyRebarSpacing, 1, 18, (int)UnitTypes.THICKNESS, this.units, "N4"))
                    {
                        this.KeyRebarSpacing.Focus();
                        return;
                    }
                }
            }

            // Reached only after every check has passed. The undo entry is added while the footing
            // still holds its old values, before SetFooting overwrites them.
            this.owner.GetUndoRedoStack().AddUndoRedo(this.footing, Constants.undoRedoFootingType, Constants.undoRedoEdit, 0, this.owner, false, true);
            this.footing.SetFooting(thickness, toeWidth, heelWidth, toeRebarCl, heelRebarCl, toeRebarSize, heelRebarSize, useToeRebarSpacing, useHeelRebarSpacing, toeRebarSpacing, heelRebarSpacing, useKey, keyDepth, keyWidth, keyLocation, keyRebarCl, keyRebarSize, useKeyRebarSpacing, keyRebarSpacing);
            // Setting DialogResult to true closes the modal window and reports success to the
            // caller of ShowDialog.
            this.DialogResult = true;
        }
    }
}
