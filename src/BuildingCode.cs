namespace RetainMaster
{
    /// <summary>
    /// Pairs an id with the display name of a building code.
    /// </summary>
    public class BuildingCode
    {
        private int id;
        private string name;

        public BuildingCode(int id, string name)
        {
            this.id = id;
            this.name = name;
        }

        public string GetBuildingCode()
        {
            return name;
        }
    }
}
