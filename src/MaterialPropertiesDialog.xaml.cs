/*
 * Edits a MaterialProperties object in a modal window owned by MainWindow. The constructor fills
 * the masonry block weight list and the fields through SetValues, converting stored values into
 * the owner's current unit system. OnOK reads the fields back and converts them to default units.
 * It stops at the first strength, weight or bearing value that Utilities.IsDialogError rejects,
 * focusing that field and leaving the object untouched. Otherwise it adds an undo entry, writes
 * the values and closes with DialogResult true.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace RetainMaster
{
    /// <summary>
    /// Interaction logic for MaterialPropertiesDialog.xaml
    /// </summary>
    public partial class MaterialPropertiesDialog : Window
    {
        /// <summary>
        /// Unit system read once in the constructor; SetValues and OnOK both convert with it, so
        /// display and readback use the same units.
        /// </summary>
        private int units;
        private MaterialProperties materialProperties;
        private MainWindow owner;
        /// <summary>
        /// Passed unchanged to SetMaterialProperties; the dialog itself does not read it.
        /// </summary>
        private bool isActivated;

        public MaterialPropertiesDialog(MainWindow owner, MaterialProperties materialProperties, List<MasonryBlockWeight> masonryBlockWeightList,
            bool isActivated)
        {
            
            InitializeComponent();
            this.Owner = owner;
            // Owner sets window ownership, while this typed copy gives access to GetUnits and
            // GetUndoRedoStack.
            this.owner = owner;
            this.isActivated = isActivated;
            this.units = owner.GetUnits();
            this.materialProperties = materialProperties;
            // Must follow InitializeComponent, which creates the named controls, and the units
            // assignment above, which the conversions use.
            this.SetValues(masonryBlockWeightList);
        }

        private void SetValues(List<MasonryBlockWeight> masonryBlockWeightList)
        {
            // Zero-initialised because ref arguments must be definitely assigned before the call.
            double fc = 0, concreteWeight = 0, fm = 0, fy = 0, fs = 0, allowableSoilBearing = 0, coefficientFriction = 0;
            int masonryBlockWeightIndex = 0;

            // Items are added in list order, so the stored index set as SelectedIndex below and
            // the SelectedIndex saved in OnOK both refer to positions in this list.
            masonryBlockWeightList.ForEach(item => MasonryBlockWeight.Items.Add(item.GetWeight()));

            materialProperties.GetMaterialProperties(ref fc, ref concreteWeight, ref fm, ref masonryBlockWeightIndex, 
                ref fy, ref fs, ref allowableSoilBearing, ref coefficientFriction);

            FcDim.Text = Utilities.GetUnitString(Constants.MaterialStrength, units, false);
            ConcreteWeightDim.Text = Utilities.GetUnitString(Constants.MaterialUnitWeight, units, false);
            FmDim.Text = Utilities.GetUnitString(Constants.MaterialStrength, units, false);
            FyDim.Text = Utilities.GetUnitString(Constants.MaterialStrength, units, false);
            FsDim.Text = Utilities.GetUnitString(Constants.MaterialStrength, units, false);
            AllowableSoilBearingDim.Text = Utilities.GetUnitString(Constants.MaterialSoilBearing, units, false);

            // Shown with fromDefaultUnit here, read back with toDefaultUnit in OnOK. The "N1" format can
            // add group separators, which the DoubleTextBox.Text setter strips: 4000 shows as
            // "4000.0". The value is rounded to one decimal, so an untouched field is still saved
            // in rounded form.
            Fc.Text = Utilities.ConvertUnit(fc, Constants.MaterialStrength, units, Constants.fromDefaultUnit).ToString("N1");
            ConcreteWeight.Text = Utilities.ConvertUnit(concreteWeight, Constants.MaterialUnitWeight, units, Constants.fromDefaultUnit).ToString("N1");
            Fm.Text = Utilities.ConvertUnit(fm, Constants.MaterialStrength, units, Constants.fromDefaultUnit).ToString("N1");
            MasonryBlockWeight.SelectedIndex = masonryBlockWeightIndex;
            Fy.Text = Utilities.ConvertUnit(fy, Constants.MaterialStrength, units, Constants.fromDefaultUnit).ToString("N1");
            Fs.Text = Utilities.ConvertUnit(fs, Constants.MaterialStrength, units, Constants.fromDefaultUnit).ToString("N1");
            AllowableSoilBearing.Text = Utilities.ConvertUnit(allowableSoilBearing, Constants.MaterialSoilBearing, units, Constants.fromDefaultUnit).ToString("N1");
            // The friction coefficient is unitless: it is shown with two decimals and read back in
            // OnOK without conversion or range check.
            CoefficientFriction.Text = coefficientFriction.ToString("N2");
        }

        private void OnOK(object sender, RoutedEventArgs e)
        {
            double fc, concreteWeight, fm, fy, fs, allowableSoilBearing, coefficientFriction;

            // Each entry is converted with toDefaultUnit before validation, so the range checks see the
            // same units that are stored.
            fc = Utilities.ConvertUnit(Convert.ToDouble(Fc.Text), Constants.MaterialStrength, units, Constants.toDefaultUnit);
            concreteWeight = Utilities.ConvertUnit(Convert.ToDouble(ConcreteWeight.Text), Constants.MaterialUnitWeight, units, Constants.toDefaultUnit);
            fm = Utilities.ConvertUnit(Convert.ToDouble(Fm.Text), Constants.MaterialStrength, units, Constants.toDefaultUnit);
            fy = Utilities.ConvertUnit(Convert.ToDouble(Fy.Text), Constants.MaterialStrength, units, Constants.toDefaultUnit);
            fs = Utilities.ConvertUnit(Convert.ToDouble(Fs.Text), Constants.MaterialStrength, units, Constants.toDefaultUnit);
            allowableSoilBearing = Utilities.ConvertUnit(Convert.ToDouble(AllowableSoilBearing.Text), Constants.MaterialSoilBearing, units, Constants.toDefaultUnit);
            coefficientFriction = Convert.ToDouble(CoefficientFriction.Text);

            // Check for errors
            if (Utilities.IsDialogError(Constants.errorLTEZero, fc))
            {
                Fc.Focus();
                return;
            }

            if (Utilities.IsDialogError(Constants.errorLTEZero, concreteWeight))
            {
                ConcreteWeight.Focus();
                return;
            }

            if (Utilities.IsDialogError(Constants.errorLTEZero, fm))
            {
                Fm.Focus();
                return;
            }

            if (Utilities.IsDialogError(Constants.errorLTEZero, fy))
            {
                Fy.Focus();
                return;
            }

            if (Utilities.IsDialogError(Constants.errorLTEZero, fs))
            {
                Fs.Focus();
                return;
            }

            if (Utilities.IsDialogError(Constants.errorLTEZero, allowableSoilBearing))
            {
                AllowableSoilBearing.Focus();
                return;
            }

            // The undo entry is added while materialProperties still holds the old values, before
            // SetMaterialProperties overwrites them.
            owner.GetUndoRedoStack().AddUndoRedo(materialProperties, Constants.undoRedoMaterialPropertiesType, Constants.undoRedoEdit, 0, owner, false, true);
            // The block weight is stored as the combo box index, not as the weight shown.
            materialProperties.SetMaterialProperties(fc, concreteWeight, fm, MasonryBlockWeight.SelectedIndex, fy, fs,
                allowableSoilBearing, coefficientFriction, isActivated);

            // Setting DialogResult closes the window when it was opened with ShowDialog.
            this.DialogResult = true;
        }
    }
}
