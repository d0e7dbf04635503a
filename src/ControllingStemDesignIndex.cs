namespace RetainMaster
{
    public partial class ControllingStemDesignIndex
    {
    }
}
