namespace RetainMaster
{
    /// <summary>
    /// For one stem: the load combination (index into the concrete or masonry design list), the
    /// entry of that stem's calculation-values list, and the stem index that control its design.
    /// </summary>
    public class ControllingStemDesignIndex
    {
        private int loadCombinationIndex;
        private int calculationValuesIndex;
        private int stemIndex;

        public ControllingStemDesignIndex()
        {
        }

        public void SetStemDesignIndex(int loadCombinationIndex, int calculationValuesIndex, int stemIndex)
        {
            this.loadCombinationIndex = loadCombinationIndex;
            this.calculationValuesIndex = calculationValuesIndex;
            this.stemIndex = stemIndex;
        }

        public int GetLoadCombinationIndex()
        {
            return loadCombinationIndex;
        }

        public int GetCalculationValuesIndex()
        {
            return calculationValuesIndex;
        }

        public int GetStemIndex()
        {
            return stemIndex;
        }
    }
}
