namespace RetainMaster
{
    /// <summary>
    /// Pairs a numeric id with a display name; both are fixed at construction.
    /// </summary>
    public class MaterialType
    {
        public const int Concrete = Constants.materialTypesConcreteId;

        private int id;
        private string materialType;

        public MaterialType(int id, string materialType)
        {
            this.id = id;
            this.materialType = materialType;
        }

        public int GetId()
        {
            return id;
        }

        public string GetName()
        {
            return materialType;
        }
    }
}
