namespace RetainMaster
{
    public partial class DesignCriteria
    {
    }
}
