namespace RetainMaster
{
    /// <summary>
    /// Codes used by the preferences dialog and the rebar classes. Each takes its number from the
    /// Constants code it stands for.
    /// </summary>
    public static class Indices
    {
        /// <summary>
        /// Us is the English units index; Si and Metric are the ConvertUnit directions from SI
        /// (typed values) and to SI (shown values).
        /// </summary>
        public enum Units { Us = Constants.englishUnits, Si = Constants.toDefaultUnit, Metric = Constants.fromDefaultUnit }

        public enum UnitTypes { ConcreteStrength = Constants.stressUnit, ConcreteWeight = Constants.densityUnit, SoilBearingPressure = Constants.bearingUnit }

        /// <summary>
        /// The reset values of the block weight, building code and load combination boxes are the
        /// defaults Constants declares, as the settings are.
        /// </summary>
        public enum MasonryBlockWeight { Ungrouted8InchCmu = Constants.masonryBlockWeightDefault }

        public enum BuildingCode { Asce705 = Constants.buildingCodeDefault }

        public enum LoadCombinationType { Asd = 0 }

        public enum ErrorCheckType { Greater = Constants.errorLTEZero }

        public enum FileType { Preferences = Constants.undoRedoPreferencesType }

        public enum UndoRedoType { EditPreferences = Constants.undoRedoEdit }

        /// <summary>
        /// Load combination kinds of DesignCriteria.GetLoadCombinations: stability, masonry and
        /// concrete.
        /// </summary>
        public enum WallType
        {
            FullRetaining = Constants.stabilityLoadCombinationsType,
            ShortStemCantilever = Constants.masonryLoadCombinationsType,
            TallStemCantilever = Constants.concreteLoadCombinationsType
        }

        public enum RebarProperty
        {
            NominalDiameter = Constants.rebarNominalDiameterType,
            ActualDiameter = Constants.rebarActualDiameterType,
            Area = Constants.rebarAreaType
        }

        public enum Hooks
        {
            None = Constants.embedmentLengthType,
            Bottom = Constants.embedmentLengthBottomType,
            Top = Constants.embedmentLengthTopType,
            Hook = Constants.embedmentLengthHookType
        }

        public enum RebarSpacingProperties
        {
            NominalDiameter = Constants.rebarSpacingNominalDiameterType,
            ActualDiameter = Constants.rebarSpacingActualDiameterType,
            RebarArea = Constants.rebarSpacingRebarAreaType,
            RebarSpacing = Constants.rebarSpacingRebarSpacingType,
            AreaSteel = Constants.rebarSpacingAreaSteelType
        }
    }
}
