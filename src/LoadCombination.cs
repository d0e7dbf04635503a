namespace RetainMaster
{
    public partial class LoadCombination
    {
    }
}
