/*
 * Pairs a units id with its display name; both are fixed at construction and only read afterwards.
 */
namespace RetainMaster
{
    public class Units
    {
        private int id;
        private string name;

        public Units(int id, string name)
        {
            this.id = id;
            this.name = name;
        }

        public int GetId()
        {
            return this.id;
        }

        public string GetName()
        {
            return this.name;
        }
    }
}
