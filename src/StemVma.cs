/*
 * Holds one set of stem values at a single location, filled by two setters and read back one at a
 * time through an integer key, so callers can pick a value by constant rather than by property.
 */
namespace RetainMaster
{
    public class StemVma
    {
        private double location;
        private double thickness;
        private double d;
        private double axial;
        private double shear;
        private double moment;

        public StemVma()
        {
        }

        /// <summary>
        /// Location is set apart from the other values, so an object can carry a location while the
        /// rest are still 0.
        /// </summary>
        public void SetLocation(double location)
        {
            this.location = location;
        }

        /// <summary>
        /// Overwrites all five values together; none of them are checked or derived.
        /// </summary>
        public void SetVma(double thickness, double d, double axial, double shear, double moment)
        {
            this.thickness = thickness;
            this.d = d;
            this.axial = axial;
            this.shear = shear;
            this.moment = moment;
        }

        /// <summary>
        /// Keys are the Constants.stemVma*Type values. An unknown key returns 0 rather than
        /// throwing, so a bad key reads as a zero value.
        /// </summary>
        public double GetStemVmaProperty(int stemVmaPropertyType)
        {
            switch (stemVmaPropertyType)
            {
                case Constants.stemVmaLocationType:
                    return this.location;
                case Constants.stemVmaThicknessType:
                    return this.thickness;
                case Constants.stemVmaDType:
                    return this.d;
                case Constants.stemVmaAxialType:
                    return this.axial;
                case Constants.stemVmaShearType:
                    return this.shear;
                case Constants.stemVmaMomentType:
                    return this.moment;
                default:
                    return 0;
            }
        }
    }
}
