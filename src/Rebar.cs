/*
 * Holds one reinforcing bar size's id, name, diameters, area and equivalent size number, all set
 * in the constructor and then only read through getters, so an instance does not change after
 * construction.
 */
namespace RetainMaster
{
    public class Rebar
    {
        private int id;
        private string name;
        private double nominalDiameter;
        private double actualDiameter;
        private double area;
        private int equivalentUsSiRebarSize;

        public Rebar(int id, string name, double nominalDiameter, double actualDiameter, double area, int equivalentUsSiRebarSize)
        {
            this.id = id;
            this.name = name;
            this.nominalDiameter = nominalDiameter;
            this.actualDiameter = actualDiameter;
            this.area = area;
            this.equivalentUsSiRebarSize = equivalentUsSiRebarSize;
        }

        public int GetRebarId()
        {
            return this.id;
        }

        public string GetRebarName()
        {
            return this.name;
        }

        public int GetEquivalentUsSiRebarSize()
        {
            return this.equivalentUsSiRebarSize;
        }

        /// <summary>
        /// Picks the numeric property named by an Indices.RebarProperty value. Any other value
        /// returns 0.0 rather than throwing, so a caller cannot tell it from a real zero.
        /// </summary>
        public double GetRebarProperty(int propertyType)
        {
            switch (propertyType)
            {
                case (int)Indices.RebarProperty.NominalDiameter:
                    return this.nominalDiameter;
                case (int)Indices.RebarProperty.ActualDiameter:
                    return this.actualDiameter;
                case (int)Indices.RebarProperty.Area:
                    return this.area;
                default:
                    return 0.0;
            }
        }
    }
}
