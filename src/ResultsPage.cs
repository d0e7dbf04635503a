namespace RetainMaster
{
    /// <summary>
    /// Results page kinds. DesignSheet is passed to Heading.DrawResultsHeading as the heading grid
    /// column that holds the heading values, the last of its three columns.
    /// </summary>
    public class ResultsPage
    {
        public enum ResultsPages { DesignSheet = Constants.numResultsHeaderColumns - 1 }
    }
}
