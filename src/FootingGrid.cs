namespace RetainMaster
{
    /// <summary>
    /// Footing codes CalculateNow passes to Footing.GetFootingProperty and to
    /// LoadCombination.GetFootingConcreteCalculationValues. Toe and heel mean the same number in
    /// both (toe width 1 = toe element 1, heel width 2 = heel element 2). FOOTING_TOP is the heel
    /// rebar cover (the top cover) that CalculateRm takes as heelRebarCl, and FOOTING_HEIGHT is the
    /// footing thickness in inches.
    /// </summary>
    public static class FootingGrid
    {
        public const int FOOTING_HEIGHT = Constants.footingThicknessType;
        public const int FOOTING_TOE = Constants.toeWidthType;
        public const int FOOTING_HEEL = Constants.heelWidthType;
        public const int FOOTING_TOP = Constants.heelRebarClType;
        public const int FOOTING_KEY = Constants.footingKeyElement;
    }
}
