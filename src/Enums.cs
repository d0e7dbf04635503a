namespace RetainMaster
{
    /// <summary>
    /// Undo object types; each takes its number from the matching Constants.undoRedo*Type.
    /// </summary>
    public enum ObjectType
    {
        Preferences = Constants.undoRedoPreferencesType,
        Heading = Constants.undoRedoHeadingType,
        AllStem = Constants.undoRedoUnitsType,
        MaterialProperties = Constants.undoRedoMaterialPropertiesType,
        DesignCriteria = Constants.undoRedoDesignCriteriaType,
        Loads = Constants.undoRedoLoadsType,
        Footing = Constants.undoRedoFootingType,
        Stem = Constants.undoRedoStemType,
        WallRestraint = Constants.undoRedoWallRestraintType,
        LoadCombinationStability = Constants.undoRedoStabilityLoadCombinationsType,
        LoadCombinationMasonry = Constants.undoRedoMasonryLoadCombinationsType,
        LoadCombinationConcrete = Constants.undoRedoConcreteLoadCombinationsType
    }

    /// <summary>
    /// Load combination list indexes, as MainWindow.GetLoadCombinationsList takes them.
    /// </summary>
    public enum LoadCombinationsList
    {
        Stability = Constants.stabilityLoadCombinationsListType,
        Masonry = Constants.masonryLoadCombinationsListType,
        Concrete = Constants.concreteLoadCombinationsListType
    }

    /// <summary>
    /// Footing parts of the concrete and embedment results: the footing element codes.
    /// </summary>
    public enum ConcreteCalculationTypes
    {
        Toe = Constants.footingToeElement,
        Heel = Constants.footingHeelElement,
        Key = Constants.footingKeyElement
    }

    /// <summary>
    /// Controlling load combination index types that CalculateNow.GetControllingLoadCombinationIndex
    /// takes for the footing toe, heel and key.
    /// </summary>
    public enum ControllingLoadTypes
    {
        FtgToeGov = Constants.controllingConcreteToeLoadCombinationIndexType,
        FtgHeelGov = Constants.controllingConcreteHeelLoadCombinationIndexType,
        FtgKeyGov = Constants.controllingConcreteKeyLoadCombinationIndexType
    }

    /// <summary>
    /// A stem state whose results row still shows numbers. It follows the calculation error codes
    /// 1 to 6 (Constants.calculation*Error), so it is none of them.
    /// </summary>
    public enum StemErrors { ReinforcingRequired = Constants.calculationStemTensionError + 1 }

    /// <summary>
    /// Unit types of the concrete results grid unit row.
    /// </summary>
    public enum UnitsString
    {
        Length = Constants.thicknessDecimalUnit,
        Moment = Constants.momentUnit,
        Force = Constants.shearAxialUnit,
        Stress = Constants.stressUnit,
        ReinforcingArea = Constants.asSpacingUnit
    }

    /// <summary>
    /// Error checks of the footing dialog: greater than the minimum, at least the minimum, and
    /// within a range that excludes or includes the minimum (the maximum is allowed in both).
    /// </summary>
    public enum DialogErrorCheckTypes
    {
        GREATER_THAN = Constants.errorLTEMin,
        GREATER_THAN_EQUAL_TO = Constants.errorLTMin,
        IN_RANGE = Constants.errorLTEMinGTMax,
        IN_RANGE_EQUAL_TO = Constants.errorLTMinGTMax
    }

    /// <summary>
    /// Unit types of the footing dialog: inches for thicknesses, covers and spacings, feet for
    /// widths, key depth and key location.
    /// </summary>
    public enum UnitTypes { THICKNESS = Constants.thicknessDecimalUnit, DISTANCE = Constants.heightDecimalUnit }

    /// <summary>
    /// Slots of a surcharge load array; Length is the array size.
    /// </summary>
    public enum SurchargeLoad
    {
        Dead = Constants.surchargeDead,
        Live = Constants.surchargeLive,
        Snow = Constants.surchargeSnow,
        Length
    }

    /// <summary>
    /// Unit type of the surcharge load dialog.
    /// </summary>
    public enum UnitsName { LoadPerArea = Constants.surchargeUnit }
}
