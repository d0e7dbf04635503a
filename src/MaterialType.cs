/*
 * Holds a numeric id and a display name for a material, both set once by the constructor; Concrete
 * exposes the id constant from Constants.
 */
namespace RetainMaster
{
    public class MaterialType
    {
        public const int Concrete = Constants.materialTypesConcreteId;

        private int id;
        private string name;

        public MaterialType(int id, string name)
        {
            this.id = id;
            this.name = name;
        }

        public int GetId()
        {
            return id;
        }

        public string GetName()
        {
            return name;
        }
    }
}
