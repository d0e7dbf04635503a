/*
 * Every new instance first takes its fifteen values from Properties.Settings.Default, and
 * SetDesignCriteria or ReadFromStream then overwrites all of them. WriteToStream and
 * ReadFromStream share one fixed binary layout, so both must change together. The getters map
 * Constants codes to fields and return -1 for codes they do not know. DesignCriteriaDialog uses
 * the building code and the three method values as combo box positions. The report methods write
 * into grid cells, and the building code is looked up by position in the App's building code list.
 */
using System;
using System.IO;
using System.Windows.Controls;

namespace RetainMaster
{
    /// <summary>
    /// Building code, the three load combination methods, neglect heel bearing, safety factors and
    /// minimum steel ratios of one design. A new design starts from the saved preferences.
    /// </summary>
    [Serializable]
    public class DesignCriteria
    {
        /// <summary>
        /// These initializers run on every construction, including the one inside ReadFromStream,
        /// so the saved settings are always read first and may then be replaced.
        /// </summary>
        private int buildingCode = Properties.Settings.Default.BuildingCode;
        private int stabilityLoadCombinations = Properties.Settings.Default.StabilityLoadCombinations;
        private int masonryLoadCombinations = Properties.Settings.Default.MasonryLoadCombinations;
        private int concreteLoadCombinations = Properties.Settings.Default.ConcreteLoadCombinations;
        private bool neglectHeelBearing = Properties.Settings.Default.NeglectHeelBearing;
        private double safetyFactorOverTurning = Properties.Settings.Default.SafetyFactorOverTurning;
        private double safetyFactorOverTurningSeismic = Properties.Settings.Default.SafetyFactorOverTurningSeismic;
        private double safetyFactorSliding = Properties.Settings.Default.SafetyFactorSliding;
        private double safetyFactorSlidingSeismic = Properties.Settings.Default.SafetyFactorSlidingSeismic;
        private double minSteelFooting = Properties.Settings.Default.MinSteelFooting;
        private double minSteelConcreteWall = Properties.Settings.Default.MinSteelConcreteWall;
        private double minSteelMasonryWall = Properties.Settings.Default.MinSteelMasonryWall;
        private double minTsSteelFooting = Properties.Settings.Default.MinTsSteelFooting;
        private double minTsSteelConcreteWall = Properties.Settings.Default.MinTsSteelConcreteWall;
        private double minTsSteelMasonryWall = Properties.Settings.Default.MinTsSteelMasonryWall;

        public DesignCriteria()
        {
        }

        /// <summary>
        /// Every field is an int, a bool or a double, so the memberwise clone shares nothing with
        /// the source. Changing the copy leaves the original as it was.
        /// </summary>
        public DesignCriteria Copy()
        {
            return (DesignCriteria)MemberwiseClone();
        }

        /// <summary>
        /// With BinaryWriter's sizes the record is 97 bytes: four 4-byte ints (16), one 1-byte bool
        /// and ten 8-byte doubles (80). Adding a field changes that size, and a stream in the old
        /// layout will then be read with its values shifted.
        /// </summary>
        public static void WriteToStream(DesignCriteria designCriteria, BinaryWriter writer)
        {
            // Four ints, one bool and ten doubles in SetDesignCriteria order. ReadFromStream must
            // read them back in this same order.
            writer.Write(designCriteria.buildingCode);
            writer.Write(designCriteria.stabilityLoadCombinations);
            writer.Write(designCriteria.masonryLoadCombinations);
            writer.Write(designCriteria.concreteLoadCombinations);
            // The single bool sits between the ints and the doubles, so the doubles start at byte
            // 17 of the record.
            writer.Write(designCriteria.neglectHeelBearing);
            writer.Write(designCriteria.safetyFactorOverTurning);
            writer.Write(designCriteria.safetyFactorOverTurningSeismic);
            writer.Write(designCriteria.safetyFactorSliding);
            writer.Write(designCriteria.safetyFactorSlidingSeismic);
            writer.Write(designCriteria.minSteelFooting);
            writer.Write(designCriteria.minSteelConcreteWall);
            writer.Write(designCriteria.minSteelMasonryWall);
            writer.Write(designCriteria.minTsSteelFooting);
            writer.Write(designCriteria.minTsSteelConcreteWall);
            writer.Write(designCriteria.minTsSteelMasonryWall);
        }

        /// <summary>
        /// Reads the 97-byte record that WriteToStream makes. A stream that ends early makes
        /// BinaryReader throw EndOfStreamException, and nothing is returned. Values are not range
        /// checked, so a building code or method index outside its list passes through as stored.
        /// </summary>
        public static DesignCriteria ReadFromStream(BinaryReader reader)
        {
            // Locals are read in the exact write order. Swapping any two reads shifts every later
            // value, because the record holds no field names.
            int buildingCode = reader.ReadInt32();
            int stabilityLoadCombinations = reader.ReadInt32();
            int masonryLoadCombinations = reader.ReadInt32();
            int concreteLoadCombinations = reader.ReadInt32();
            bool neglectHeelBearing = reader.ReadBoolean();
            double safetyFactorOverTurning = reader.ReadDouble();
            double safetyFactorOverTurningSeismic = reader.ReadDouble();
            double safetyFactorSliding = reader.ReadDouble();
            double safetyFactorSlidingSeismic = reader.ReadDouble();
            double minSteelFooting = reader.ReadDouble();
            double minSteelConcreteWall = reader.ReadDouble();
            double minSteelMasonryWall = reader.ReadDouble();
            double minTsSteelFooting = reader.ReadDouble();
            double minTsSteelConcreteWall = reader.ReadDouble();
            double minTsSteelMasonryWall = reader.ReadDouble();

            // The constructor first loads the settings values, and SetDesignCriteria then replaces
            // every one of them, so no preference value survives into a design read from a stream.
            DesignCriteria designCriteria = new DesignCriteria();
            designCriteria.SetDesignCriteria(buildingCode, stabilityLoadCombinations, masonryLoadCombinations, concreteLoadCombinations,
                neglectHeelBearing, safetyFactorOverTurning, safetyFactorOverTurningSeismic, safetyFactorSliding, safetyFactorSlidingSeismic,
                minSteelFooting, minSteelConcreteWall, minSteelMasonryWall, minTsSteelFooting, minTsSteelConcreteWall, minTsSteelMasonryWall);
            return designCriteria;
        }

        /// <summary>
        /// Replaces all fifteen values at once, without checks. The argument order matches the
        /// stream layout and the call in DesignCriteriaDialog.OnOK.
        /// </summary>
        public void SetDesignCriteria(int buildingCode, int stabilityLoadCombinations, int masonryLoadCombinations, int concreteLoadCombinations,
            bool neglectHeelBearing, double safetyFactorOverTurning, double safetyFactorOverTurningSeismic, double safetyFactorSliding,
            double safetyFactorSlidingSeismic, double minSteelFooting, double minSteelConcreteWall, double minSteelMasonryWall,
            double minTsSteelFooting, double minTsSteelConcreteWall, double minTsSteelMasonryWall)
        {
            this.buildingCode = buildingCode;
            this.stabilityLoadCombinations = stabilityLoadCombinations;
            this.masonryLoadCombinations = masonryLoadCombinations;
            this.concreteLoadCombinations = concreteLoadCombinations;
            this.neglectHeelBearing = neglectHeelBearing;
            this.safetyFactorOverTurning = safetyFactorOverTurning;
            this.safetyFactorOverTurningSeismic = safetyFactorOverTurningSeismic;
            this.safetyFactorSliding = safetyFactorSliding;
            this.safetyFactorSlidingSeismic = safetyFactorSlidingSeismic;
            this.minSteelFooting = minSteelFooting;
            this.minSteelConcreteWall = minSteelConcreteWall;
            this.minSteelMasonryWall = minSteelMasonryWall;
            this.minTsSteelFooting = minTsSteelFooting;
            this.minTsSteelConcreteWall = minTsSteelConcreteWall;
            this.minTsSteelMasonryWall = minTsSteelMasonryWall;
        }

        /// <summary>
        /// This is a position, not an identifier: DrawResultsPageBuildingCode indexes
        /// app.buildingCodeList with it, and the dialog uses it as a SelectedIndex.
        /// </summary>
        public int GetBuildingCode()
        {
            return buildingCode;
        }

        /// <summary>
        /// The stability, masonry or concrete method. Unknown codes return -1.
        /// </summary>
        public int GetLoadCombinations(int loadCombinationsType)
        {
            // Each case returns the method's position in its list, which DesignCriteriaDialog
            // assigns directly as a combo box SelectedIndex. In WPF, the -1 returned for an
            // unknown type means no selection.
            switch (loadCombinationsType)
            {
                case Constants.stabilityLoadCombinationsType:
                    return stabilityLoadCombinations;
                case Constants.masonryLoadCombinationsType:
                    return masonryLoadCombinations;
                case Constants.concreteLoadCombinationsType:
                    return concreteLoadCombinations;
                default:
                    return -1;
            }
        }

        public bool GetNeglectHeelBearing()
        {
            return neglectHeelBearing;
        }

        /// <summary>
        /// Safety factors and minimum steel ratios by their Constants codes 0 to 9. Unknown codes
        /// return -1.
        /// </summary>
        public double GetDesignCriteriaProperty(int designCriteriaType)
        {
            // Callers must pass one of these ten codes. Anything else returns -1 instead of
            // throwing, for example a load combination type code passed here by mistake.
            switch (designCriteriaType)
            {
                case Constants.safetyFactorOverturningType:
                    return safetyFactorOverTurning;
                case Constants.safetyFactorOverturningSeismicType:
                    return safetyFactorOverTurningSeismic;
                case Constants.safetyFactorSlidingType:
                    return safetyFactorSliding;
                case Constants.safetyFactorSlidingSeismicType:
                    return safetyFactorSlidingSeismic;
                case Constants.minSteelFootingType:
                    return minSteelFooting;
                case Constants.minSteelConcreteWallType:
                    return minSteelConcreteWall;
                case Constants.minSteelMasonryWallType:
                    return minSteelMasonryWall;
                case Constants.minTsSteelFootingType:
                    return minTsSteelFooting;
                case Constants.minTsSteelConcreteWallType:
                    return minTsSteelConcreteWall;
                case Constants.minTsSteelMasonryWallType:
                    return minTsSteelMasonryWall;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Cells are added column by column, so child row is the column-0 cell of that row, which
        /// spans the whole grid.
        /// </summary>
        public void DrawResultsPageBuildingCode(App app, Grid grid, int row)
        {
            ((TextBlock)((Decorator)grid.Children[row]).Child).Text =
                Properties.Resources.DialogBuildingCodeTitle + ": " + app.buildingCodeList[buildingCode].GetBuildingCode();
        }

        /// <summary>
        /// Like the other yes/no lines of the report, the title shows only when the setting is on.
        /// </summary>
        public void DrawResultsPageNeglectHeelBearing(Grid grid, int row)
        {
            ((TextBlock)((Decorator)grid.Children[row]).Child).Text =
                neglectHeelBearing ? Properties.Resources.ResultsNeglectHeelBearingTitle : "";
        }
    }
}
