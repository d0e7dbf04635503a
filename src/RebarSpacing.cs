/*
 * Records one bar choice for a member: its size, diameters, bar area, spacing and resulting steel
 * area, plus four embedment lengths, one for each hook case. SetRebarSpacing fills the bar fields
 * in a single call, while SetEmbedmentLength stores one length per call in the slot chosen by an
 * Indices.Hooks value. The getters read the values back by the matching index. The constructor
 * assigns nothing, so unset numbers read as 0 and the size as null.
 */
namespace RetainMaster
{
    public class RebarSpacing
    {
        private string rebarSize;
        private double nominalDiameter;
        private double actualDiameter;
        private double rebarArea;
        private double rebarSpacing;
        private double areaSteel;
        private double embedmentLength;
        private double embedmentLengthBottom;
        private double embedmentLengthTop;
        private double embedmentLengthHook;

        public RebarSpacing()
        {
        }

        public void SetRebarSpacing(string rebarSize, double nominalDiameter, double actualDiameter, double rebarArea, double rebarSpacing, double areaSteel)
        {
            this.rebarSize = rebarSize;
            this.nominalDiameter = nominalDiameter;
            this.actualDiameter = actualDiameter;
            this.rebarArea = rebarArea;
            this.rebarSpacing = rebarSpacing;
            this.areaSteel = areaSteel;
        }

        /// <summary>
        /// An index outside the four Hooks values is ignored without error, and a repeat call for
        /// the same index overwrites the earlier length.
        /// </summary>
        public void SetEmbedmentLength(double embedmentLength, int index)
        {
            switch (index)
            {
                case (int)Indices.Hooks.None:
                    this.embedmentLength = embedmentLength;
                    break;
                case (int)Indices.Hooks.Bottom:
                    this.embedmentLengthBottom = embedmentLength;
                    break;
                case (int)Indices.Hooks.Top:
                    this.embedmentLengthTop = embedmentLength;
                    break;
                case (int)Indices.Hooks.Hook:
                    this.embedmentLengthHook = embedmentLength;
                    break;
            }
        }

        public string GetRebarSize()
        {
            return this.rebarSize;
        }

        /// <summary>
        /// An unrecognised property value returns 0, the same as an unset field.
        /// </summary>
        public double GetRebarSpacingProperty(int property)
        {
            switch (property)
            {
                case (int)Indices.RebarSpacingProperties.NominalDiameter:
                    return this.nominalDiameter;
                case (int)Indices.RebarSpacingProperties.ActualDiameter:
                    return this.actualDiameter;
                case (int)Indices.RebarSpacingProperties.RebarArea:
                    return this.rebarArea;
                case (int)Indices.RebarSpacingProperties.RebarSpacing:
                    return this.rebarSpacing;
                case (int)Indices.RebarSpacingProperties.AreaSteel:
                    return this.areaSteel;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Takes an Indices.Hooks value despite the parameter name. For example, after
        /// SetEmbedmentLength(12.0, Hooks.Top), GetEmbedmentLength(Hooks.Top) returns 12.0, while
        /// the other three slots keep whatever was last stored in them, or 0.
        /// </summary>
        public double GetEmbedmentLength(int property)
        {
            switch (property)
            {
                case (int)Indices.Hooks.None:
                    return this.embedmentLength;
                case (int)Indices.Hooks.Bottom:
                    return this.embedmentLengthBottom;
                case (int)Indices.Hooks.Top:
                    return this.embedmentLengthTop;
                case (int)Indices.Hooks.Hook:
                    return this.embedmentLengthHook;
                default:
                    return 0;
            }
        }
    }
}
