/*
 * Holds the concrete results for one stem section or footing element. SetActualValues stores the
 * shear, moment and d, SetConcreteCalculationValues stores the design results and an error code,
 * and callers read them back through two getters keyed by the enum values cast to Int32. The two
 * rebar lists are created empty in the constructor and handed out by reference for callers to
 * fill.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace RetainMaster
{
    /// <summary>
    /// Concrete Stem/Footing controlling values.
    /// </summary>
    public class ConcreteCalculationValues
    {
        // Internal Data.
        private Double shear;
        private Double moment;
        private Double d;
        private Double vu;
        private Double vc;
        /// <summary>
        /// CalculateNow treats a value above 1.0 as overstressed in shear.
        /// </summary>
        private Double shearCsr;
        private Double ru;
        private Double asRequired;
        private Double asMaximum;
        /// <summary>
        /// Compared by callers with Stem.CalculationError values, where None means no error.
        /// </summary>
        private Int32 calculationError;
        /// <summary>
        /// Both lists are created in the constructor, so they are not null unless reassigned.
        /// </summary>
        private List<RebarSpacing> rebarSpacingList;
        private List<RebarSpacing> rebarTsCountList;

        // Enums
        public enum ConcreteProperty
        {
            /// <summary>
            /// This enum starts at 1, so a key of 0 falls to the default and returns -1.0.
            /// </summary>
            Shear = 1,
            Moment = 2,
            d = 3
        }
        public enum CalculatedProperty
        {
            /// <summary>
            /// This enum starts at 0, unlike ConcreteProperty.
            /// </summary>
            Ru = 0,                     /*!< Ru */
            ShearCsr = 1,               /*!< Shear CSR */
            AsRequired = 2,             /*!< As Required */
            AsMax = 3,                  /*!< As Maximum */
            Vu = 4,                     /*!< Shear Stress - Vu */
            PhiVc = 5                   /*!< 0.75 * Vc */
        }

        public ConcreteCalculationValues()
        {
            rebarSpacingList = new List<RebarSpacing>();
            rebarTsCountList = new List<RebarSpacing>();
        }

        //
        // Set Values.
        //
        public void SetActualValues(Double shear, Double moment, Double d)
        {
            // The parameters shadow the fields, so this. is needed to assign the fields.
            this.shear = shear;
            this.moment = moment;
            this.d = d;
        }

        public void SetConcreteCalculationValues(Double vu, Double vc, Double shearCsr, Double ru,
                                                Double asRequired, Double asMaximum, Int32 calculationError)
        {
            // All seven values are replaced together, including the error code.
            this.vu = vu;
            this.vc = vc;
            this.shearCsr = shearCsr;
            this.ru = ru;
            this.asRequired = asRequired;
            this.asMaximum = asMaximum;
            this.calculationError = calculationError;
        }

        //
        // Get Values.
        //

        // Calculation error.
        public Int32 GetCalculationError()
        {
            return calculationError;
        }

        // Concrete Properties
        public Double GetConcreteCalculationProperty(Int32 concreteCalculationProperty)
        {
            Double valueToReturn;

            // Unknown keys return -1.0.
            switch (concreteCalculationProperty)
            {
                case (Int32)ConcreteProperty.Shear:
                    valueToReturn = shear;
                    break;
                case (Int32)ConcreteProperty.Moment:
                    valueToReturn = moment;
                    break;
                case (Int32)ConcreteProperty.d:
                    valueToReturn = d;
                    break;
                default:
                    valueToReturn = -1.0;
                    break;
            }

            return valueToReturn;
        }

        // Calculated Properties
        public Double GetConcreteCalculationCalculatedProperty(Int32 calculatedProperty)
        {
            Double valueToReturn;

            switch (calculatedProperty)
            {
                case (Int32)CalculatedProperty.Ru:
                    valueToReturn = ru;
                    break;
                case (Int32)CalculatedProperty.ShearCsr:
                    valueToReturn = shearCsr;
                    break;
                case (Int32)CalculatedProperty.AsRequired:
                    valueToReturn = asRequired;
                    break;
                case (Int32)CalculatedProperty.AsMax:
                    valueToReturn = asMaximum;
                    break;
                case (Int32)CalculatedProperty.Vu:
                    valueToReturn = vu;
                    break;
                // Returns the vc field as stored; no factor is applied here, so PhiVc gives back
                // whatever the setter received.
                case (Int32)CalculatedProperty.PhiVc:
                    valueToReturn = vc;
                    break;
                default:
                    // Unknown keys return 0.0 here, not -1.0 as in the getter above.
                    valueToReturn = 0.0;
                    break;
            }

            return valueToReturn;
        }

        // Get the RebarSpacingList
        public List<RebarSpacing> GetRebarSpacingList()
        {
            // Returns the list itself, so entries a caller adds become part of this object.
            return rebarSpacingList;
        }

        public List<RebarSpacing> GetRebarTsCountList()
        {
            // Also returned by reference.
            return rebarTsCountList;
        }
    }
}
