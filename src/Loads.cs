/*
 * Holds a retaining wall's load and soil inputs, turns them into earth-pressure coefficients,
 * resisting and overturning forces with their lever arms, and draws them on WPF canvases and
 * result grids. Inputs enter through the Set methods or ReadFromStream and leave through
 * WriteToStream in one fixed field order. CalculateSoilLoads should run before CalculateRm and
 * CalculateOtm, since both read the pressures, angles and ka it stores; otherwise they use
 * whatever those fields last held. Results are read back through Get lookups keyed on Constants
 * type ids. The Draw methods share leftSoilPoint, rightSoilPoint and the moment title corner, so
 * DrawGeometryView calls them in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.IO;

namespace RetainMaster
{
    /// <summary>
    /// The Serializable attribute covers every field, while WriteToStream and ReadFromStream carry
    /// only the input fields. The many result fields below are recomputed rather than stored, so an
    /// instance built by ReadFromStream has them all at zero until the Calculate methods run.
    /// </summary>
    [Serializable()]
    public class Loads
    {
        //------------------------------------------------------------------------------------------------------------//
		//-------------------------------------Vertical and Horizontal Loads------------------------------------------//
		//------------------------------------------------------------------------------------------------------------//
		double[] verticalPointLoads = new double[6];
        /// <summary>
        /// Resisting moments for verticalPointLoads, filled by CalculateRm with one shared arm for
        /// all six entries. In verticalPointLoads the last entry acts as an offset in inches:
        /// CalculateRm subtracts it from the arm, and the load view shows it with a thickness unit.
        /// </summary>
        double[] verticalPointLoadsRm = new double[6];
		/// <summary>
		/// Five moment inputs. GetLoadCalculatedValue hands this same array back for the moment
		/// overturning type, since there is no separate result array for moments.
		/// </summary>
		double[] momentLoads = new double[5];
		/// <summary>
		/// Two horizontal point loads, both applied at the top of the stem: CalculateOtm takes
		/// their arms from the total stem height.
		/// </summary>
		double[] horizontalPointLoads = new double[2];
        /// <summary>
        /// Moment of each horizontal point load about the footing bottom; its arm is the stem-base
        /// arm plus the footing thickness in feet.
        /// </summary>
        double[] horizontalPointLoadsOtm = new double[2];
        /// <summary>
        /// Moment of each horizontal point load about the stem base, with the total stem height as
        /// arm.
        /// </summary>
        double[] horizontalPointLoadsBaseOtm = new double[2];
        /// <summary>
        /// Entries 0 and 1 are distributed load values; entries 2 and 3 are heights, which the load
        /// view shows in height units. The loops in CalculateOtm run over Count() - 2 entries, so
        /// the heights are never multiplied as loads.
        /// </summary>
        double[] horizontalDistributedLoads = { 0, 0, 10, 2 };
        /// <summary>
        /// Resultant of each distributed load: the value times the height span between the top and
        /// base heights.
        /// </summary>
        double[] horizontalDistributedLoadsOtmLoad = new double[2];
        double[] horizontalDistributedLoadsOtm = new double[2];
        double[] horizontalDistributedLoadsBaseOtm = new double[2];
        /// <summary>
        /// Three toe surcharge inputs. CalculateRm spreads each one over the toe width.
        /// </summary>
        double[] toeSurchargeLoads = new double[3];
        double[] toeSurchargeLoadsRmLoad = new double[3];
        double[] toeSurchargeLoadsRm = new double[3];
		/// <summary>
		/// Three heel surcharge inputs. CalculateRm uses them as a weight on the heel, and
		/// CalculateOtm uses them as a lateral pressure through ka.
		/// </summary>
		double[] heelSurchargeLoads = new double[3];
        double[] heelSurchargeLoadsRmLoad = new double[3];
        double[] heelSurchargeLoadsRm = new double[3];
        double[] heelSurchargeLoadsOtmLoad = new double[3];
        double[] heelSurchargeLoadsOtm = new double[3];
        double[] heelSurchargeLoadsBaseOtmLoad = new double[3];
        double[] heelSurchargeLoadsBaseOtm = new double[3];
        /// <summary>
        /// Surcharge pressure on the stem for each entry: heel surcharge times ka, with no height
        /// applied. CalculateOtm then multiplies it by soilHeight to get the stem-base overturning
        /// load.
        /// </summary>
        double[] heelSurchargeLoadsStemDesign = new double[3];
        double[] toeSurchargeLoadsSlidingLoad = new double[3];

        //------------------------------------------------------------------------------------------------------------//
		//--------------------------------------Heel Soil Loads-------------------------------------------------------//
		//------------------------------------------------------------------------------------------------------------//
		double soilHeight = 10;
		/// <summary>
		/// Backfill slope in degrees; every use converts it with Constants.degreeToRadian.
		/// </summary>
		double soilSlope = 0;
		double soilDensity = 110;
        /// <summary>
        /// Selects the heel earth-pressure method in CalculateSoilLoads: EFP, Coulomb, Rankine or
        /// at rest. The drawing and results code compare it against the same ids.
        /// </summary>
        int soilAnalysisType = 0;
        /// <summary>
        /// Water height above the stem base, in feet. The saturated branches in the calculations
        /// and labels run only when it is above zero.
        /// </summary>
        double waterHeight = 0;
        /// <summary>
        /// When true, the toe is treated as restrained by a slab. CalculateSoilLoads then zeroes
        /// the passive results, and the labels show the restrained text instead of the toe soil
        /// parameters.
        /// </summary>
        bool useSlab = false;
        double toeIgnoreSoilHeight = 0;

		/// <summary>
		/// Saturated density. The calculations subtract Constants.waterDensity from it to get the
		/// submerged unit weight.
		/// </summary>
		double saturatedSoilDensity = 110;
		/// <summary>
		/// Equivalent fluid pressure, used directly as soilPressure in the EFP branch.
		/// </summary>
		double soilEfp = 30;
		double soilPhi = 30;
        double soilPhiSaturated = 30;
        double soilWallFriction = 25;
        /// <summary>
        /// Three switches read by callers through GetSoilUseVerticalLoadProperty and by the results
        /// page to show or hide rows. CalculateRm and CalculateOtm do not read them.
        /// </summary>
        bool soilUseVerticalComponentToResistOverturning = true;
        bool soilUseVerticalComponentToResistSliding = true;
        bool soilUseVerticalComponentForBearing = true;

        /// <summary>
        /// Soil surface end points left by the last soil drawing call. DrawHeelSoilLoad sets them
        /// on the heel soil and DrawToeSoilLoad overwrites them with the toe soil; the surcharge
        /// and distributed load drawings read whatever is current.
        /// </summary>
        Point leftSoilPoint = new Point(0, 0);
        Point rightSoilPoint = new Point(0, 0);
        /// <summary>
        /// Bottom-right corner of the moment title text. DrawLoadArrowTextBlock sets it, and
        /// DrawHeelSurchargeLoad reads it to move its left arrow clear of the title.
        /// </summary>
        Point momentTitleRightBottomPoint = new Point(0, 0);

        //------------------------------------------------------------------------------------------------------------//
        //-------------------------------------------Toe Soil Loads---------------------------------------------------//
        //------------------------------------------------------------------------------------------------------------//
        double toeSoilHeight = 2;
        /// <summary>
        /// Toe soil density, used for the toe passive pressure and for the toe soil weight in
        /// CalculateRm.
        /// </summary>
        double toeSoilDensity = 110;
        int toeSoilAnalysisType = 0;

        /// <summary>
        /// Toe EFP, used directly as passivePressure in the toe EFP branch.
        /// </summary>
        double toeSoilEfp = 300;
        double toeSoilPhi = 30;
        double toeSoilWallFriction = 25;

        /// <summary>
        /// Top-left corner of the toe soil info text, recorded by DrawToeSoilLoad so that its click
        /// box starts at the same place.
        /// </summary>
        Point toeSoilInfoLinePoint = new Point(0, 0);

        //------------------------------------------------------------------------------------------------------------//
        //--------------------------------------Soil Analysis Results-------------------------------------------------//
        //------------------------------------------------------------------------------------------------------------//
        double alpha;
        /// <summary>
        /// The results below are written only by CalculateSoilLoads, CalculateRm and CalculateOtm,
        /// and read through GetSoilLoadCalculatedValue. Each Load/Arm/Moment triple follows moment
        /// = load × arm; where loads are summed, the arm is recovered as moment / load.
        /// </summary>
        double soilPressure;
        double ka;
        double soilAngle;
        double soilDensityEff;
        /// <summary>
        /// The saturated ka, pressure and angle are set only when waterHeight is above zero;
        /// otherwise they keep whatever the last run left.
        /// </summary>
        double kaSaturated;
        double saturatedSoilAngle;
        double saturatedSoilPressure;
        double toeAlpha;
        /// <summary>
        /// Passive coefficient of the toe soil. It is zero in the EFP branch and when a slab
        /// restrains the toe.
        /// </summary>
        double kp;
        double passivePressure;
        double toeSoilAngle;
        /// <summary>
        /// Vertical component of the active thrust on the heel, taken with footingWidth as its arm.
        /// CalculateRm sets it only for Coulomb and Rankine with a positive soilAngle.
        /// </summary>
        double verticalActivePressureRmLoad;
        double verticalActivePressureRmArm;
        double verticalActivePressureRm;
        double verticalSaturatedActivePressureRmLoad;
        double verticalSaturatedActivePressureRmArm;
        double verticalSaturatedActivePressureRm;
        /// <summary>
        /// Horizontal pressure at the bottom of the moist soil height, set by CalculateOtm. The
        /// moist soil thrust is this value times half that height.
        /// </summary>
        double horizontalLoadPsf;
        double soilRmLoad;
        double soilRmArm;
        double soilRm;
        double soilOtmLoad;
        double soilOtmArm;
        double soilOtm;
        double soilWallBaseOtmLoad;
        double soilWallBaseOtmArm;
        double soilWallBaseOtm;
        double saturatedSoilRmLoad;
        double saturatedSoilRmArm;
        double saturatedSoilRm;
        double saturatedSoilOtmLoad;
        double saturatedSoilOtmArm;
        double saturatedSoilOtm;
        double saturatedSoilBaseOtmLoad;
        double saturatedSoilBaseOtmArm;
        double saturatedSoilBaseOtm;
        double waterOtmLoad;
        double waterOtmArm;
        double waterOtm;
        double waterWallBaseOtmLoad;
        double waterWallBaseOtmArm;
        double waterWallBaseOtm;
        double soilSlopeRmLoad;
        double soilSlopeRmArm;
        double soilSlopeRm;
        /// <summary>
        /// Slope wedge pressures at two points along the heel, set by CalculateRm. The start values
        /// use the heel length at the soil surface minus heelWidth; the end values use the full
        /// heel length.
        /// </summary>
        double vuSoilSlopeStartLoad;
        double vuSoilSlopeEndLoad;
        double muSoilSlopeStartLoad;
        double muSoilSlopeEndLoad;
        double toeSoilRmLoad;
        double toeSoilRmArm;
        double toeSoilRm;
        /// <summary>
        /// Arms shared by all entries of the matching input arrays, since every entry of one load
        /// type acts at the same place.
        /// </summary>
        double verticalPointLoadsRmArm;
        double horizontalPointLoadsOtmArm;
        double horizontalPointLoadsBaseOtmArm;
        double horizontalDistributedLoadsOtmArm;
        double horizontalDistributedLoadsBaseOtmArm;
        double toeSurchargeLoadsRmArm;
        double heelSurchargeLoadsRmArm;
        double heelSurchargeLoadsOtmArm;
        double heelSurchargeLoadsBaseOtmArm;

		/// <summary>
		/// Creates an instance with the field initializers as defaults: 10 ft soil height,
		/// densities of 110, EFP and phi of 30, wall friction of 25, a 2 ft toe soil height and a
		/// toe EFP of 300.
		/// </summary>
		public Loads()
		{
		}

        /// <summary>
        /// Returns an independent copy. MemberwiseClone copies the numbers, flags and Point
        /// structs, and each array is then cloned, so edits to one instance's loads or results do
        /// not show up in the other.
        /// </summary>
        public Loads Copy()
        {
            Loads copy = (Loads)MemberwiseClone();
            // Without these clones both instances would share one array, because MemberwiseClone
            // copies array references only.
            copy.verticalPointLoads = (double[])verticalPointLoads.Clone();
            copy.verticalPointLoadsRm = (double[])verticalPointLoadsRm.Clone();
            copy.momentLoads = (double[])momentLoads.Clone();
            copy.horizontalPointLoads = (double[])horizontalPointLoads.Clone();
            copy.horizontalPointLoadsOtm = (double[])horizontalPointLoadsOtm.Clone();
            copy.horizontalPointLoadsBaseOtm = (double[])horizontalPointLoadsBaseOtm.Clone();
            copy.horizontalDistributedLoads = (double[])horizontalDistributedLoads.Clone();
            copy.horizontalDistributedLoadsOtmLoad = (double[])horizontalDistributedLoadsOtmLoad.Clone();
            copy.horizontalDistributedLoadsOtm = (double[])horizontalDistributedLoadsOtm.Clone();
            copy.horizontalDistributedLoadsBaseOtm = (double[])horizontalDistributedLoadsBaseOtm.Clone();
            copy.toeSurchargeLoads = (double[])toeSurchargeLoads.Clone();
            copy.toeSurchargeLoadsRmLoad = (double[])toeSurchargeLoadsRmLoad.Clone();
            copy.toeSurchargeLoadsRm = (double[])toeSurchargeLoadsRm.Clone();
            copy.heelSurchargeLoads = (double[])heelSurchargeLoads.Clone();
            copy.heelSurchargeLoadsRmLoad = (double[])heelSurchargeLoadsRmLoad.Clone();
            copy.heelSurchargeLoadsRm = (double[])heelSurchargeLoadsRm.Clone();
            copy.heelSurchargeLoadsOtmLoad = (double[])heelSurchargeLoadsOtmLoad.Clone();
            copy.heelSurchargeLoadsOtm = (double[])heelSurchargeLoadsOtm.Clone();
            copy.heelSurchargeLoadsBaseOtmLoad = (double[])heelSurchargeLoadsBaseOtmLoad.Clone();
            copy.heelSurchargeLoadsBaseOtm = (double[])heelSurchargeLoadsBaseOtm.Clone();
            copy.heelSurchargeLoadsStemDesign = (double[])heelSurchargeLoadsStemDesign.Clone();
            copy.toeSurchargeLoadsSlidingLoad = (double[])toeSurchargeLoadsSlidingLoad.Clone();
            return copy;
        }

        /// <summary>
        /// Measures each info-text line the geometry view can show and returns the widest, so the
        /// caller can size the text column; any other canvas id returns 0. Lines that depend on the
        /// analysis type, water or slab are measured in their current state, so the width follows
        /// the current inputs.
        /// </summary>
        public double GetCanvasMaxTextLineLength(int units, int canvasId)
        {
            double maxWidth = 0;
            // One non-bold text block is reused for every measurement by swapping its Text.
            CanvasTextBlock tb = new CanvasTextBlock(false, canvasId);
            if (canvasId == Constants.geometryViewCanvasId)
            {
                string text = CreateSoilHeightString(units);
                tb.Text = text;
                Size textSize = tb.MeasureText();
                maxWidth = Math.Max(maxWidth, textSize.Width);
                text = CreateSoilSlopeString(units);
                tb.Text = text;
                textSize = tb.MeasureText();
                maxWidth = Math.Max(maxWidth, textSize.Width);
                text = CreateSoilDensityString(units);
                tb.Text = text;
                textSize = tb.MeasureText();
                maxWidth = Math.Max(maxWidth, textSize.Width);
                text = CreateSoilAnalysisTypeString(units);
                tb.Text = text;
                textSize = tb.MeasureText();
                maxWidth = Math.Max(maxWidth, textSize.Width);
                text = CreateWallFrictionString(units);
                tb.Text = text;
                textSize = tb.MeasureText();
                maxWidth = Math.Max(maxWidth, textSize.Width);
                text = CreateWaterHeightString(units);
                tb.Text = text;
                textSize = tb.MeasureText();
                maxWidth = Math.Max(maxWidth, textSize.Width);
                text = CreateDensitySaturatedString(units);
                tb.Text = text;
                textSize = tb.MeasureText();
                maxWidth = Math.Max(maxWidth, textSize.Width);
                text = CreatePhiSaturatedString(units);
                tb.Text = text;
                textSize = tb.MeasureText();
                maxWidth = Math.Max(maxWidth, textSize.Width);
                text = CreateToeSoilHeightString(units);
                tb.Text = text;
                textSize = tb.MeasureText();
                maxWidth = Math.Max(maxWidth, textSize.Width);
                text = CreateToeIgnoreSoilHeightString(units);
                tb.Text = text;
                textSize = tb.MeasureText();
                maxWidth = Math.Max(maxWidth, textSize.Width);
                text = CreateToeSoilDensityString(units);
                tb.Text = text;
                textSize = tb.MeasureText();
                maxWidth = Math.Max(maxWidth, textSize.Width);
                text = CreateUseSlabString();
                tb.Text = text;
                textSize = tb.MeasureText();
                maxWidth = Math.Max(maxWidth, textSize.Width);
                text = CreateToeSoilAnalysisTypeString(units);
                tb.Text = text;
                textSize = tb.MeasureText();
                maxWidth = Math.Max(maxWidth, textSize.Width);
                text = CreateToeWallFrictionString(units);
                tb.Text = text;
                textSize = tb.MeasureText();
                maxWidth = Math.Max(maxWidth, textSize.Width);
            }
            return maxWidth;
        }

        /// <summary>
        /// Writes the input fields in a fixed order: the six load arrays, then the heel soil
        /// values, then the toe soil values. ReadFromStream reads them in exactly this order and
        /// with the same types, so any change here must be mirrored there. Calculated results are
        /// not written.
        /// </summary>
        public static void WriteToStream(
            Loads loads,
            BinaryWriter writer)
        {
            // Arrays go out with a length prefix through WriteArray, so their sizes travel with
            // the data.
            WriteArray(loads.verticalPointLoads, writer);
            WriteArray(loads.momentLoads, writer);
            WriteArray(loads.horizontalPointLoads, writer);
            WriteArray(loads.horizontalDistributedLoads, writer);
            WriteArray(loads.toeSurchargeLoads, writer);
            WriteArray(loads.heelSurchargeLoads, writer);
            writer.Write(loads.soilHeight);
            writer.Write(loads.soilSlope);
            writer.Write(loads.soilDensity);
            // The analysis type is written as a four-byte int, while the other numbers here are
            // eight-byte doubles.
            writer.Write(loads.soilAnalysisType);
            writer.Write(loads.waterHeight);
            writer.Write(loads.saturatedSoilDensity);
            writer.Write(loads.soilEfp);
            writer.Write(loads.soilPhi);
            writer.Write(loads.soilPhiSaturated);
            writer.Write(loads.soilWallFriction);
            // Flags are written as single-byte booleans. useSlab is written alongside the heel
            // flags even though it belongs to the toe group, and ReadFromStream reads it from the
            // same position.
            writer.Write(loads.soilUseVerticalComponentToResistOverturning);
            writer.Write(loads.soilUseVerticalComponentToResistSliding);
            writer.Write(loads.soilUseVerticalComponentForBearing);
            writer.Write(loads.useSlab);
            writer.Write(loads.toeSoilHeight);
            writer.Write(loads.toeIgnoreSoilHeight);
            writer.Write(loads.toeSoilDensity);
            writer.Write(loads.toeSoilAnalysisType);
            writer.Write(loads.toeSoilEfp);
            writer.Write(loads.toeSoilPhi);
            writer.Write(loads.toeSoilWallFriction);
        }
        /// <summary>
        /// Writes the element count as an int, then each element as a double. The foreach casts
        /// each element to double, so the Array passed must hold doubles.
        /// </summary>
        static void WriteArray(
            Array array,
            BinaryWriter writer)
        {
            writer.Write(array.Length);
            foreach (double item in array)
            {
                writer.Write(item);
            }
        }

        /// <summary>
        /// Rebuilds an instance from the layout WriteToStream produces. Values are first read into
        /// locals in stream order, then pushed through SetLoads, SetHeelSoilLoads and SetToeLoads,
        /// so only the input fields are restored and every result field starts at zero.
        /// </summary>
        public static Loads ReadFromStream(BinaryReader reader)
        {
            double[] verticalPointLoads = ReadArray(reader);
            double[] momentLoads = ReadArray(reader);
            double[] horizontalPointLoads = ReadArray(reader);
            double[] horizontalDistributedLoads = ReadArray(reader);
            double[] toeSurchargeLoads = ReadArray(reader);
            double[] heelSurchargeLoads = ReadArray(reader);
            double soilHeight = reader.ReadDouble();
            double soilSlope = reader.ReadDouble();
            double soilDensity = reader.ReadDouble();
            int soilAnalysisType = reader.ReadInt32();
            double waterHeight = reader.ReadDouble();
            double saturatedSoilDensity = reader.ReadDouble();
            double soilEfp = reader.ReadDouble();
            double soilPhi = reader.ReadDouble();
            double soilPhiSaturated = reader.ReadDouble();
            double soilWallFriction = reader.ReadDouble();
            bool soilUseVerticalComponentToResistOverturning = reader.ReadBoolean();
            bool soilUseVerticalComponentToResistSliding = reader.ReadBoolean();
            bool soilUseVerticalComponentForBearing = reader.ReadBoolean();
            bool useSlab = reader.ReadBoolean();
            double toeSoilHeight = reader.ReadDouble();
            double toeIgnoreSoilHeight = reader.ReadDouble();
            double toeSoilDensity = reader.ReadDouble();
            int toeSoilAnalysisType = reader.ReadInt32();
            double toeSoilEfp = reader.ReadDouble();
            double toeSoilPhi = reader.ReadDouble();
            double toeSoilWallFriction = reader.ReadDouble();
            // The new instance's arrays already have their fixed sizes; SetLoads copies into them
            // rather than replacing them.
            Loads loads = new Loads();
            // SetLoads copies a fixed index range for each type, so every array read from the
            // stream must have at least that many entries; any extra entries are dropped.
            loads.SetLoads(verticalPointLoads, Constants.vpLoadsType);
            loads.SetLoads(momentLoads, Constants.momentLoadsType);
            loads.SetLoads(horizontalPointLoads, Constants.hpLoadsType);
            loads.SetLoads(horizontalDistributedLoads, Constants.hdLoadsType);
            loads.SetLoads(toeSurchargeLoads, Constants.tsLoadsType);
            loads.SetLoads(heelSurchargeLoads, Constants.hsLoadsType);
            loads.SetHeelSoilLoads(
                soilHeight,
                soilSlope,
                soilDensity,
                soilAnalysisType,
                waterHeight,
                saturatedSoilDensity,
                soilEfp,
                soilPhi,
                soilPhiSaturated,
                soilWallFriction,
                soilUseVerticalComponentToResistOverturning,
                soilUseVerticalComponentToResistSliding,
                soilUseVerticalComponentForBearing);
            loads.SetToeLoads(
                useSlab,
                toeSoilHeight,
                toeIgnoreSoilHeight,
                toeSoilDensity,
                toeSoilAnalysisType,
                toeSoilEfp,
                toeSoilPhi,
                toeSoilWallFriction);
            return loads;
        }
        /// <summary>
        /// Reads an int count followed by that many doubles. A count of zero yields an empty array.
        /// </summary>
        static double[] ReadArray(
            BinaryReader reader)
        {
            int i = 0;
            int numValues = reader.ReadInt32();
            double[] array = new double[numValues];
            for (i = 0; i < numValues; i++)
            {
                array[i] = reader.ReadDouble();
            }
            return array;
        }

        /// <summary>
        /// Returns the live input array for a load type, not a copy, so a caller writing into it
        /// changes this instance directly. Unknown types return null.
        /// </summary>
        public double[] GetLoads(int loadType)
		{
			switch (loadType)
			{
				case Constants.vpLoadsType:
					return verticalPointLoads;
				case Constants.momentLoadsType:
					return momentLoads;
				case Constants.hpLoadsType:
					return horizontalPointLoads;
				case Constants.hdLoadsType:
					return horizontalDistributedLoads;
				case Constants.hsLoadsType:
					return heelSurchargeLoads;
				case Constants.tsLoadsType:
					return toeSurchargeLoads;
                default:
					return null;
			}
		}

		/// <summary>
		/// Returns one scalar soil input by type id; unknown ids return -1.
		/// </summary>
		public double GetSoilLoadProperty(int loadType)
		{
            switch (loadType)
			{
				case Constants.soilHeightType:
					return soilHeight;
				case Constants.soilSlopeType:
					return soilSlope;
				case Constants.soilDensityType:
					return soilDensity;
                case Constants.waterHeightType:
                    return waterHeight;
                case Constants.saturatedSoilDensityType:
                    return saturatedSoilDensity;
				case Constants.soilEfpType:
					return soilEfp;
				case Constants.soilPhiType:
					return soilPhi;
				case Constants.soilPhiSaturatedType:
					return soilPhiSaturated;
                case Constants.soilWallFrictionType:
                    return soilWallFriction;
                case Constants.toeSoilHeightType:
					return toeSoilHeight;
                case Constants.toeIgnoreSoilHeightType:
                    return toeIgnoreSoilHeight;
                case Constants.toeSoilDensityType:
					return toeSoilDensity;
                case Constants.toeSoilEfpType:
					return toeSoilEfp;
				case Constants.toeSoilPhiType:
					return toeSoilPhi;
                case Constants.toeSoilWallFrictionType:
                    return toeSoilWallFriction;
                default:
					return -1;
			}
		}

		/// <summary>
		/// Returns one of the three vertical-component switches; any other id returns true.
		/// </summary>
		public bool GetSoilUseVerticalLoadProperty(int verticalProperty)
		{
			switch (verticalProperty)
			{
				case Constants.soilUseVerticalComponentToResistOverturningType:
					return soilUseVerticalComponentToResistOverturning;
                case Constants.soilUseVerticalComponentToResistSlidingType:
					return soilUseVerticalComponentToResistSliding;
                case Constants.soilUseVerticalComponentForBearingType:
					return soilUseVerticalComponentForBearing;
                default:
					return true;
			}
		}

		/// <summary>
		/// Returns one scalar result by type id, as last written by the Calculate methods. Unknown
		/// ids return -1, and values not yet calculated read as 0.
		/// </summary>
		public double GetSoilLoadCalculatedValue(int soilLoadCalculatedValueType)
		{
			switch (soilLoadCalculatedValueType)
			{
				case Constants.soilPressureType:
					return soilPressure;
				case Constants.saturatedSoilPressureType:
					return saturatedSoilPressure;
				case Constants.soilAngleType:
					return soilAngle;
				case Constants.horizontalLoadPsfType:
					return horizontalLoadPsf;
				case Constants.soilRmLoadType:
					return soilRmLoad;
				case Constants.soilRmArmType:
					return soilRmArm;
                case Constants.soilRmType:
					return soilRm;
				case Constants.soilOtmLoadType:
					return soilOtmLoad;
				case Constants.soilOtmArmType:
					return soilOtmArm;
				case Constants.soilOtmType:
					return soilOtm;
                case Constants.soilWallBaseOtmLoadType:
					return soilWallBaseOtmLoad;
				case Constants.soilWallBaseOtmArmType:
					return soilWallBaseOtmArm;
				case Constants.soilWallBaseOtmType:
					return soilWallBaseOtm;
                case Constants.saturatedSoilRmLoadType:
					return saturatedSoilRmLoad;
				case Constants.saturatedSoilRmArmType:
					return saturatedSoilRmArm;
				case Constants.saturatedSoilRmType:
					return saturatedSoilRm;
                case Constants.saturatedSoilOtmLoadType:
					return saturatedSoilOtmLoad;
				case Constants.saturatedSoilOtmArmType:
					return saturatedSoilOtmArm;
				case Constants.saturatedSoilOtmType:
					return saturatedSoilOtm;
                case Constants.saturatedSoilBaseOtmLoadType:
					return saturatedSoilBaseOtmLoad;
				case Constants.saturatedSoilBaseOtmArmType:
					return saturatedSoilBaseOtmArm;
				case Constants.saturatedSoilBaseOtmType:
					return saturatedSoilBaseOtm;
                case Constants.waterOtmLoadType:
					return waterOtmLoad;
				case Constants.waterOtmArmType:
					return waterOtmArm;
                case Constants.waterOtmType:
					return waterOtm;
                case Constants.waterWallBaseOtmLoadType:
					return waterWallBaseOtmLoad;
				case Constants.waterWallBaseOtmArmType:
					return waterWallBaseOtmArm;
				case Constants.waterWallBaseOtmType:
					return waterWallBaseOtm;
                case Constants.soilSlopeRmLoadType:
					return soilSlopeRmLoad;
				case Constants.soilSlopeRmArmType:
					return soilSlopeRmArm;
                case Constants.soilSlopeRmType:
					return soilSlopeRm;
                case Constants.toeSoilRmLoadType:
					return toeSoilRmLoad;
				case Constants.toeSoilRmArmType:
					return toeSoilRmArm;
				case Constants.toeSoilRmType:
					return toeSoilRm;
				case Constants.vpLoadsRmArmType:
					return verticalPointLoadsRmArm;
                case Constants.hpLoadsOtmArmType:
					return horizontalPointLoadsOtmArm;
				case Constants.hpLoadsBaseOtmArmType:
					return horizontalPointLoadsBaseOtmArm;
				case Constants.hdLoadsOtmArmType:
					return horizontalDistributedLoadsOtmArm;
				case Constants.hdLoadsBaseOtmArmType:
					return horizontalDistributedLoadsBaseOtmArm;
                case Constants.hsLoadsRmArmType:
					return heelSurchargeLoadsRmArm;
				case Constants.hsLoadsOtmArmType:
					return heelSurchargeLoadsOtmArm;
				case Constants.hsLoadsBaseOtmArmType:
					return heelSurchargeLoadsBaseOtmArm;
				case Constants.tsLoadsRmArmType:
					return toeSurchargeLoadsRmArm;
                case Constants.verticalActivePressureRmLoadType:
					return verticalActivePressureRmLoad;
				case Constants.verticalActivePressureRmArmType:
					return verticalActivePressureRmArm;
				case Constants.verticalActivePressureRmType:
					return verticalActivePressureRm;
                case Constants.verticalSaturatedActivePressureRmLoadType:
					return verticalSaturatedActivePressureRmLoad;
				case Constants.verticalSaturatedActivePressureRmArmType:
					return verticalSaturatedActivePressureRmArm;
				case Constants.verticalSaturatedActivePressureRmType:
					return verticalSaturatedActivePressureRm;
                case Constants.passivePressureType:
					return passivePressure;
				case Constants.vuSoilSlopeStartLoadType:
					return vuSoilSlopeStartLoad;
				case Constants.vuSoilSlopeEndLoadType:
					return vuSoilSlopeEndLoad;
				case Constants.muSoilSlopeStartLoadType:
					return muSoilSlopeStartLoad;
				case Constants.muSoilSlopeEndLoadType:
					return muSoilSlopeEndLoad;
				default:
					return -1;
			}
		}

		/// <summary>
		/// Returns the live per-entry result array for a type id, or null for an unknown id.
		/// </summary>
		public double[] GetLoadCalculatedValue(int loadType)
		{
			switch (loadType)
			{
				case Constants.vpLoadsRmType:
					return verticalPointLoadsRm;
				// The moment type maps to the input array itself, so callers get the moment inputs
				// unchanged.
				case Constants.momentLoadsOtmType:
					return momentLoads;
				case Constants.hpLoadsOtmType:
					return horizontalPointLoadsOtm;
				case Constants.hpLoadsBaseOtmType:
					return horizontalPointLoadsBaseOtm;
				case Constants.hdLoadsOtmLoadType:
					return horizontalDistributedLoadsOtmLoad;
				case Constants.hdLoadsOtmType:
					return horizontalDistributedLoadsOtm;
				case Constants.hdLoadsBaseOtmType:
					return horizontalDistributedLoadsBaseOtm;
                case Constants.hsLoadsRmLoadType:
					return heelSurchargeLoadsRmLoad;
                case Constants.hsLoadsRmType:
					return heelSurchargeLoadsRm;
                case Constants.hsLoadsOtmLoadType:
					return heelSurchargeLoadsOtmLoad;
                case Constants.hsLoadsOtmType:
					return heelSurchargeLoadsOtm;
                case Constants.hsLoadsBaseOtmLoadType:
					return heelSurchargeLoadsBaseOtmLoad;
                case Constants.hsLoadsBaseOtmType:
					return heelSurchargeLoadsBaseOtm;
                case Constants.hsLoadsStemDesignType:
					return heelSurchargeLoadsStemDesign;
                case Constants.tsLoadsRmLoadType:
					return toeSurchargeLoadsRmLoad;
                case Constants.tsLoadsRmType:
					return toeSurchargeLoadsRm;
                default:
					return null;
			}
		}

		/// <summary>
		/// Copies the entries of loads into the stored array for loadType over a fixed inclusive
		/// range: 0–5 for vertical point loads, 0–4 for moments, 0–1 for horizontal point loads,
		/// 0–3 for distributed loads and 0–2 for each surcharge. The stored array keeps its
		/// identity. Callers must pass one of these six types: any other leaves currentValues null
		/// and the copy fails with a null reference.
		/// </summary>
		public void SetLoads(double[] loads, int loadType)
		{
			int firstIndex = 0;
			int lastIndex = 0;
			int i = 0;
			double[] currentValues = null;
			switch (loadType)
			{
				case Constants.vpLoadsType:
					firstIndex = 0;
					lastIndex = 5;
					currentValues = verticalPointLoads;
					break;
				case Constants.momentLoadsType:
					firstIndex = 0;
					lastIndex = 4;
					currentValues = momentLoads;
					break;
				case Constants.hpLoadsType:
					firstIndex = 0;
					lastIndex = 1;
					currentValues = horizontalPointLoads;
					break;
				case Constants.hdLoadsType:
					firstIndex = 0;
					lastIndex = 3;
					currentValues = horizontalDistributedLoads;
					break;
				case Constants.tsLoadsType:
					firstIndex = 0;
					lastIndex = 2;
					currentValues = toeSurchargeLoads;
					break;
				case Constants.hsLoadsType:
					firstIndex = 0;
					lastIndex = 2;
					currentValues = heelSurchargeLoads;
					break;
			}
			// The loop indexes loads directly, so a shorter input array throws, and extra entries
			// in a longer one are ignored.
			for (i = firstIndex; i <= lastIndex; i++)
			{
				currentValues[i] = loads[i];
			}
		}

		/// <summary>
		/// Returns the heel method when isHeel is true and the toe method otherwise.
		/// </summary>
		public int GetSoilAnalysisType(bool isHeel)
		{
			if (isHeel)
			{
				return soilAnalysisType;
			}
			else
			{
				return toeSoilAnalysisType;
			}
		}

		/// <summary>
		/// Sets only the heel soil height. Results stay as computed until the Calculate methods run
		/// again.
		/// </summary>
		public void SetSoilHeight(double soilHeight)
		{
			this.soilHeight = soilHeight;
		}

        public void SetWaterHeight(double waterHeight)
        {
            this.waterHeight = waterHeight;
        }

		public void SetToeSoilHeight(double toeSoilHeight)
		{
			this.toeSoilHeight = toeSoilHeight;
		}

        /// <summary>
        /// Copies all thirteen heel soil inputs out through ref parameters, in the same order
        /// SetHeelSoilLoads takes them.
        /// </summary>
        public void GetHeelSoilLoads(
            ref double height,
            ref double slope,
            ref double density,
            ref int analysisType,
            ref double waterHeight,
            ref double saturatedSoilDensity,
            ref double efp,
            ref double phi,
            ref double phiSaturated,
            ref double wallFriction,
            ref bool useVerticalComponentToResistOverturning,
            ref bool useVerticalComponentToResistSliding,
            ref bool useVerticalComponentForBearing)
        {
            height = soilHeight;
            slope = soilSlope;
            density = soilDensity;
            analysisType = soilAnalysisType;
            waterHeight = this.waterHeight;
            saturatedSoilDensity = this.saturatedSoilDensity;
            efp = soilEfp;
            phi = soilPhi;
            phiSaturated = soilPhiSaturated;
            wallFriction = soilWallFriction;
            useVerticalComponentToResistOverturning = soilUseVerticalComponentToResistOverturning;
            useVerticalComponentToResistSliding = soilUseVerticalComponentToResistSliding;
            useVerticalComponentForBearing = soilUseVerticalComponentForBearing;
        }

        /// <summary>
        /// Replaces all heel soil inputs at once. No range is checked here; CalculateSoilLoads is
        /// where the values meet the trigonometric formulas.
        /// </summary>
        public void SetHeelSoilLoads(
            double height,
            double slope,
            double density,
            int analysisType,
            double waterHeight,
            double saturatedSoilDensity,
            double efp,
            double phi,
            double phiSaturated,
            double wallFriction,
            bool useVerticalComponentToResistOverturning,
            bool useVerticalComponentToResistSliding,
            bool useVerticalComponentForBearing)
        {
            soilHeight = height;
            soilSlope = slope;
            soilDensity = density;
            soilAnalysisType = analysisType;
            this.waterHeight = waterHeight;
            this.saturatedSoilDensity = saturatedSoilDensity;
            soilEfp = efp;
            soilPhi = phi;
            soilPhiSaturated = phiSaturated;
            soilWallFriction = wallFriction;
            soilUseVerticalComponentToResistOverturning = useVerticalComponentToResistOverturning;
            soilUseVerticalComponentToResistSliding = useVerticalComponentToResistSliding;
            soilUseVerticalComponentForBearing = useVerticalComponentForBearing;
        }

        public bool GetUseSlab()
        {
            return useSlab;
        }

        /// <summary>
        /// Copies the toe inputs out. restrainedFromSliding receives useSlab, the same flag
        /// CalculateSoilLoads uses to clear the passive results.
        /// </summary>
        public void GetToeSoilLoads(
		    ref bool restrainedFromSliding,
		    ref double height,
            ref double heightToIgnore,
            ref double density,
		    ref int analysisType,
		    ref double efp,
		    ref double phi,
		    ref double wallFriction)
		{
            restrainedFromSliding = useSlab;
			height = toeSoilHeight;
            heightToIgnore = toeIgnoreSoilHeight;
            density = toeSoilDensity;
			analysisType = toeSoilAnalysisType;
			efp = toeSoilEfp;
			phi = toeSoilPhi;
            wallFriction = toeSoilWallFriction;
        }

        /// <summary>
        /// Replaces all toe inputs; restrainedFromSliding is stored as useSlab.
        /// </summary>
        public void SetToeLoads(
            bool restrainedFromSliding,
		    double height,
            double heightToIgnore,
            double density,
		    int analysisType,
		    double efp,
		    double phi,
		    double wallFriction)
        {
            useSlab = restrainedFromSliding;
            toeSoilHeight = height;
            toeIgnoreSoilHeight = heightToIgnore;
            toeSoilDensity = density;
            toeSoilAnalysisType = analysisType;
            toeSoilEfp = efp;
            toeSoilPhi = phi;
            toeSoilWallFriction = wallFriction;
        }

		/// <summary>
		/// Computes the heel active coefficient ka and pressure, and the toe passive coefficient kp
		/// and pressure, for the chosen methods. Results are stored in fields for CalculateRm,
		/// CalculateOtm and the Get lookups. Each pressure is coefficient times density, so ka =
		/// 0.30 at density 110 gives a soilPressure of 33. The stem passed in sets the back-face
		/// batter used by Coulomb.
		/// </summary>
		public void CalculateSoilLoads(App app, Stem stem)
		{
			double soilSlopeRads = 0;
			double phiRads = 0;
            double phiSaturatedRads = 0;
			double wallFrictionRads = 0;
			double sinOfSoilSlope = 0;
			double cosOfSoilSlope = 0;
			double cosOfPhi = 0;
            double inner = 0;

            // Face batter angle, from the thickness difference over the stem height in inches.
            // With 12 in at both the bottom and the top, stemSlope is 0; with 18 in at the bottom
            // and 12 in at the top over a 10 ft stem, it is atan(6/120) ≈ 2.86°.
            double stemSlope = Math.Atan((stem.GetStemThickness(true, app) - stem.GetStemThickness(false, app)) / (stem.GetStemHeight() * Constants.inchesInAFoot));
            // alpha is the back-face angle from horizontal: 90° for a vertical face, reduced by
            // the batter. Only the Coulomb branch uses it, and it is reset below for the toe.
            alpha = Math.PI / 2 - stemSlope; 
            switch (soilAnalysisType)
			{
				// EFP: soilPressure is the EFP itself and ka is backed out as EFP / density, so an
				// EFP of 30 at density 110 gives ka ≈ 0.273. A soilAngle of 0 means the thrust has
				// no vertical component.
				case App.analysisTypeEfp:  // KA = EFP / Density
                    soilPressure = soilEfp; 
                    ka = soilPressure / soilDensity; 
                    soilAngle = 0; 
                    if (waterHeight > 0)
                    {
                        // Submerged unit weight: saturated density less water density.
                        soilDensityEff = saturatedSoilDensity - Constants.waterDensity;
                        kaSaturated = ka;
                        saturatedSoilAngle = 0;
                        // The same ka applies below the water, so the saturated pressure is ka
                        // times the submerged weight.
                        saturatedSoilPressure = kaSaturated * soilDensityEff;
                    }
    				break;
				case App.analysisTypeCoulomb:  // KA = f( Phi, Wall Friction, Soil Slope  )
					soilSlopeRads = soilSlope * Constants.degreeToRadian;
					phiRads = soilPhi * Constants.degreeToRadian;
                    wallFrictionRads = soilWallFriction * Constants.degreeToRadian;
                    // Coulomb active coefficient. For a vertical face (alpha 90°), phi 30, wall
                    // friction 25 and level backfill: the numerator sin²120 is 0.75, the root term
                    // sqrt(sin55 × sin30 / sin65) ≈ 0.672, and the denominator sin65 × 1.672² ≈
                    // 2.535. So ka ≈ 0.296 and soilPressure ≈ 32.6 at density 110. A slope above
                    // phi puts a negative product under the root and makes ka NaN.
                    ka = Math.Pow(Math.Sin(alpha + phiRads), 2) / (Math.Pow(Math.Sin(alpha), 2) * Math.Sin(alpha - wallFrictionRads) * Math.Pow(1 + Math.Sqrt(Math.Sin(phiRads + wallFrictionRads) * Math.Sin(phiRads - soilSlopeRads) / (Math.Sin(alpha - wallFrictionRads) * Math.Sin(alpha + soilSlopeRads))), 2));
                    // Thrust angle in degrees from horizontal: wall friction plus the face batter.
                    // CalculateRm and CalculateOtm take its sine and cosine.
                    soilAngle = soilWallFriction + stemSlope * 180 / Math.PI; 
                    soilPressure = ka * soilDensity;
                    if (waterHeight > 0)
                    {
                        phiSaturatedRads = soilPhiSaturated * Constants.degreeToRadian;
                        // The same Coulomb formula with the saturated phi; slope, wall friction
                        // and alpha are unchanged.
                        kaSaturated = Math.Pow(Math.Sin(alpha + phiSaturatedRads), 2) / (Math.Pow(Math.Sin(alpha), 2) * Math.Sin(alpha - wallFrictionRads) * Math.Pow(1 + Math.Sqrt(Math.Sin(phiSaturatedRads + wallFrictionRads) * Math.Sin(phiSaturatedRads - soilSlopeRads) / (Math.Sin(alpha - wallFrictionRads) * Math.Sin(alpha + soilSlopeRads))), 2)); 
                        saturatedSoilAngle = soilAngle;
                        soilDensityEff = saturatedSoilDensity - Constants.waterDensity;
                        saturatedSoilPressure = kaSaturated * soilDensityEff;
                    }
                    break;
				case Constants.soilAnalysisTypeRankineId:  // KA = f( Phi, Soil Slope)
					soilSlopeRads = soilSlope * Constants.degreeToRadian;
					phiRads = soilPhi * Constants.degreeToRadian;
					cosOfSoilSlope = Math.Cos(soilSlopeRads);
					cosOfPhi = Math.Cos(phiRads);
					// Rankine active coefficient for a sloping backfill. If the slope is greater than
					// phi, cos^2 of the slope is less than cos^2 of phi and inner becomes NaN.
					inner = Math.Sqrt(Math.Pow(cosOfSoilSlope, 2) - Math.Pow(cosOfPhi, 2));
					// With level backfill and phi 30: cos of the slope is 1, inner is sqrt(1 −
					// 0.75) = 0.5, and ka = 1 × 0.5 / 1.5 ≈ 0.333.
					ka = cosOfSoilSlope * (cosOfSoilSlope - inner) / (cosOfSoilSlope + inner);
					// The Rankine thrust is parallel to the slope, so the angle is the slope
					// itself; level backfill gives 0 and no vertical component.
					soilAngle = soilSlope;
					soilPressure = ka * soilDensity;
                    if (waterHeight > 0)
                    {
                        phiSaturatedRads = soilPhiSaturated * Constants.degreeToRadian;
                        // Only phi changes for the saturated case; cosOfSoilSlope is reused from
                        // above.
                        cosOfPhi = Math.Cos(phiSaturatedRads);
                        inner = Math.Sqrt(Math.Pow(cosOfSoilSlope, 2) - Math.Pow(cosOfPhi, 2));
                        kaSaturated = cosOfSoilSlope * (cosOfSoilSlope - inner) / (cosOfSoilSlope + inner);
                        saturatedSoilAngle = soilAngle;
                        soilDensityEff = saturatedSoilDensity - Constants.waterDensity;
                        saturatedSoilPressure = kaSaturated * soilDensityEff;
                    }
                    break;
				case App.analysisTypeAtRest:  // KA = f( Phi, Soil Slope, CTV )
					soilSlopeRads = soilSlope * Constants.degreeToRadian;
					phiRads = soilPhi * Constants.degreeToRadian;
					// At rest: (1 − sin phi) divided by (1 + sin slope). Phi 30 with level
					// backfill gives 0.5, so soilPressure is 55 at density 110; a 10° slope makes
					// ka 0.5 / 1.174 ≈ 0.426.
					ka = (1 - Math.Sin(phiRads)) / (1 + Math.Sin(soilSlopeRads));
                    // The at-rest thrust is taken as horizontal.
                    soilAngle = 0; 
                    soilPressure = ka * soilDensity;
                    if (waterHeight > 0)
                    {
                        phiSaturatedRads = soilPhiSaturated * Constants.degreeToRadian;
                        kaSaturated = (1 - Math.Sin(phiSaturatedRads)) / (1 + Math.Sin(soilSlopeRads));
                        saturatedSoilAngle = 0; 
                        soilDensityEff = saturatedSoilDensity - Constants.waterDensity;
                        saturatedSoilPressure = kaSaturated * soilDensityEff;
                    }
                    break;
			}

            // The toe passive formulas take the toe face as vertical, so alpha is reset to 90°
            // regardless of the stem batter.
            alpha = Math.PI / 2;

            // Passive toe resistance is computed only when no slab restrains the toe; otherwise
            // the else branch clears it.
            if (!useSlab)
			{
				// toeAlpha starts at 90° in radians and is converted to degrees after the switch.
				toeAlpha = Math.PI / 2;
				switch (toeSoilAnalysisType)
				{
					// Unlike the heel EFP branch, which derives ka, this branch does not back out
					// kp; passivePressure carries the value.
					case App.analysisTypeEfp:  // Passive pressure from EFP, need Kp = 0
						passivePressure = toeSoilEfp;
						kp = 0;
                        toeSoilAngle = 0;
                        break;
					case App.analysisTypeCoulomb:  // KP = f( Phi, Wall Friction )
						phiRads = toeSoilPhi * Constants.degreeToRadian;
						wallFrictionRads = toeSoilWallFriction * Constants.degreeToRadian;
						// Coulomb passive coefficient with alpha at 90°. For phi 30 and wall
						// friction 25: the numerator sin²60 is 0.75, the root term ≈ 0.672, (1 −
						// 0.672)² ≈ 0.107, and the denominator sin115 × 0.107 ≈ 0.097. So kp ≈ 7.7
						// and passivePressure ≈ 850 at density 110.
						kp = Math.Pow(Math.Sin(alpha - phiRads), 2) / (Math.Pow(Math.Sin(alpha), 2) * Math.Sin(alpha + wallFrictionRads) * Math.Pow(1 - Math.Sqrt(Math.Sin(phiRads + wallFrictionRads) * Math.Sin(phiRads) / (Math.Sin(alpha + wallFrictionRads) * Math.Sin(alpha))), 2));
						toeSoilAngle = toeSoilWallFriction; 
                        passivePressure = kp * toeSoilDensity;
                        break;
					case Constants.soilAnalysisTypeRankineId:  // KP = f( Phi )
						phiRads = toeSoilPhi * Constants.degreeToRadian;
						// Level toe soil: with the "slope" term 1 this is the Rankine passive form.
						// With a phi of 30, inner is 0.5 and kp = 1 x 1.5 / 0.5 = 3.
						sinOfSoilSlope = 1;
						cosOfPhi = Math.Cos(phiRads);
						inner = Math.Sqrt(Math.Pow(sinOfSoilSlope, 2) - Math.Pow(cosOfPhi, 2));
						kp = sinOfSoilSlope * (sinOfSoilSlope + inner) / (sinOfSoilSlope - inner);
						toeSoilAngle = 0;
						passivePressure = kp * toeSoilDensity;
                        break;
					case App.analysisTypeAtRest:  // KP = f( Phi, CTV )
						phiRads = toeSoilPhi * Constants.degreeToRadian;
						// At rest on the toe: 1 − sin phi, which is 0.5 for phi 30.
						kp = 1 - Math.Sin(phiRads);
						toeSoilAngle = 0;
						passivePressure = kp * toeSoilDensity;
                        break;
				}
				// toeAlpha is kept in degrees, so any run without a slab leaves it at 90.
				toeAlpha =  toeAlpha * 180 / Math.PI;
            }
			else
			{
				// Slab case: every passive result is cleared, so passive values read as zero.
				toeAlpha =  0;
				kp = 0;
				toeSoilAngle =  0;
				passivePressure =  0;
            }
		}

		/// <summary>
		/// Sums resisting weights and moments, with arms measured from the toe end of the footing.
		/// The terms are heel soil over each stem segment, submerged soil below the water, the
		/// slope wedge, the vertical thrust component, toe soil, and the point and surcharge loads.
		/// Lengths are in feet, and stem thicknesses are converted from inches. It reads
		/// soilPressure, soilAngle and the saturated pressures left by CalculateSoilLoads.
		/// </summary>
		public void CalculateRm(
            App app,
            MainWindow mainWindow,
            List<Stem> stemList,
            WallRestraint wallRestraint,
            double footingWidth,
            double toeWidth,
            double heelWidth,
            double footingThickness,
            double heelRebarCl)
		{
			// Reset first, so a run that skips a term (for example, no water or no slope) does not
			// keep the previous run's value.
			verticalActivePressureRmLoad = 0;
			verticalActivePressureRmArm = 0;
			verticalActivePressureRm = 0;
			verticalSaturatedActivePressureRmLoad = 0;
			verticalSaturatedActivePressureRmArm = 0;
			verticalSaturatedActivePressureRm = 0;
			soilRmLoad = 0;
			soilRmArm = 0;
			soilRm = 0;
			saturatedSoilRmLoad = 0;
			saturatedSoilRmArm = 0;
			saturatedSoilRm = 0;
			soilSlopeRmLoad = 0;
			soilSlopeRmArm = 0;
            soilSlopeRm = 0;
            toeSoilRmLoad = 0;
            toeSoilRmArm = 0;
            toeSoilRm = 0;

            double stemStart = 0;
            double stemHeight = 0;
            double heelLengthAtWaterLine = 0;
            double topThicknessFeet = 0;
            double bottomThicknessFeet = 0;
            double heelLengthAtSegmentBase = 0;
            double trapezoidHeight = 0;
            double trapezoidTopLength = 0;
            double trapezoidBottomLength = 0;
            double heelLengthAtSoilSurface = 0;
            double vuSoilSlopeRightHeight = 0;
            double load = 0;

            Stem currentStem;
            double stemEnd = 0;
            // Walks the stems from the wall base upward. stemStart and stemEnd are the heights of
            // each segment's base and top above the wall base, accumulated from the stem heights.
            foreach (var stem in stemList)
            {
                stemStart = stemEnd;
                stemHeight = stem.GetStemHeight();
                trapezoidHeight = stemHeight;
                stemEnd += stemHeight;
                topThicknessFeet = stem.GetStemThickness(false, app) / Constants.inchesInAFoot;
                bottomThicknessFeet = stem.GetStemThickness(true, app) / Constants.inchesInAFoot;

                // Segments that start above the soil surface carry no soil.
                if (stemStart <= soilHeight)
                {
                    // The whole segment is above the water: one moist soil trapezoid over the
                    // heel.
                    if (waterHeight <= stemStart)
                    {
                        // Heel widths beside the segment: footing width less toe width and stem
                        // thickness, computed once with each end thickness. With an 8 ft footing,
                        // a 3 ft toe and a 12 in stem, both are 4 ft.
                        trapezoidBottomLength = footingWidth - (toeWidth + topThicknessFeet);
                        trapezoidTopLength = footingWidth - (toeWidth + bottomThicknessFeet);
                        // The height is clipped to the soil surface when the soil ends inside this
                        // segment; otherwise the full segment height set above is used.
                        if (soilHeight < stemEnd)
                        {
                            trapezoidHeight = soilHeight - stemStart;
                        }
                        // Area times density gives the soil weight. In the example, a block 10 ft
                        // high and 4 ft wide at density 110 gives 4400.
                        load = Utilities.TrapezoidArea(trapezoidBottomLength, trapezoidTopLength, trapezoidHeight) * soilDensity;
                        soilRmLoad += load;
                        // Arm from the toe end: toe width plus top stem thickness plus the
                        // trapezoid centroid from Utilities.TrapezoidCx.
                        soilRm += load * (toeWidth + topThicknessFeet + Utilities.TrapezoidCx(trapezoidTopLength, trapezoidBottomLength, trapezoidBottomLength - trapezoidTopLength));
                    }
                    else
                    {
                        // Heel width at the water line, found by interpolating the stem thickness
                        // between bottom and top at the water height within the segment.
                        trapezoidTopLength = footingWidth - (toeWidth + bottomThicknessFeet - ((bottomThicknessFeet - topThicknessFeet) / stemHeight) * (waterHeight - stemStart));
                        // Moist soil above the water lies in this segment only when the water line
                        // is below the segment top.
                        if (waterHeight < stemEnd)
                        {
                            trapezoidBottomLength = footingWidth - (toeWidth + topThicknessFeet);
                            if (soilHeight < stemEnd)
                            {
                                trapezoidHeight = soilHeight - waterHeight;
                            }
                            else
                            {
                                trapezoidHeight = stemEnd - waterHeight;
                            }
                            load = Utilities.TrapezoidArea(trapezoidBottomLength, trapezoidTopLength, trapezoidHeight) * soilDensity;
                            soilRmLoad += load;
                            soilRm += load * (toeWidth + topThicknessFeet + Utilities.TrapezoidCx(trapezoidTopLength, trapezoidBottomLength, trapezoidBottomLength - trapezoidTopLength));
                        }
                        // Saturated part: from the segment base up to the water line, or the whole
                        // segment when the water rises past its top.
                        heelLengthAtWaterLine = trapezoidTopLength;
                        heelLengthAtSegmentBase = footingWidth - (toeWidth + bottomThicknessFeet);
                        if (waterHeight < stemEnd)
                        {
                            trapezoidHeight = waterHeight - stemStart;
                        }
                        else
                        {
                            trapezoidHeight = stemHeight;
                        }
                        // The submerged soil weight uses saturated density less water density.
                        load = Utilities.TrapezoidArea(heelLengthAtWaterLine, heelLengthAtSegmentBase, trapezoidHeight) * (saturatedSoilDensity - Constants.waterDensity);
                        saturatedSoilRmLoad += load;
                        // Arm from the toe end: the offset is taken back from the heel end through
                        // heelWidth and the water-line width, plus the trapezoid centroid.
                        saturatedSoilRm += load * (toeWidth + (heelWidth + bottomThicknessFeet - heelLengthAtWaterLine) + Utilities.TrapezoidCx(heelLengthAtSegmentBase, heelLengthAtWaterLine, heelLengthAtWaterLine - heelLengthAtSegmentBase));
                    }
                }
            }
            // Arms are recovered as total moment over total load. A zero load leaves the arm at
            // its cleared 0 instead of dividing by zero.
            if (soilRmLoad != 0)
            {
                soilRmArm = soilRm / soilRmLoad;
            }
            if ((waterHeight > 0) && (saturatedSoilRmLoad != 0))
            {
                saturatedSoilRmArm = saturatedSoilRm / saturatedSoilRmLoad;
            }

            heelLengthAtSoilSurface = 0;
            vuSoilSlopeRightHeight = 0;
            // The stem that contains the soil surface sets the heel length at the surface, which
            // the slope wedge and the heel surcharge use.
            currentStem = mainWindow.GetStemAtHeight(soilHeight);
            topThicknessFeet = currentStem.GetStemThickness(false, app) / Constants.inchesInAFoot;
            bottomThicknessFeet = currentStem.GetStemThickness(true, app) / Constants.inchesInAFoot;
            trapezoidHeight = currentStem.GetStemHeight();
            // Thickness change per foot of stem height; multiplied by the distance from the soil
            // surface up to that stem's top, it gives the extra thickness at the surface. Example:
            // 8 ft footing, 3 ft toe, 12 in top and 18 in bottom over 10 ft, stem base at 0 and
            // soil at 6 ft. Then 0.05 × 4 = 0.2, and the heel length at the surface is 8 − (3 + 1
            // + 0.2) = 3.8 ft.
            double trapezoidPortionOfSlope = (bottomThicknessFeet - topThicknessFeet) / trapezoidHeight;
            double trapezoidPortionOfSlopeHeight = (trapezoidHeight + mainWindow.GetStemBaseHeight(currentStem) - soilHeight) * trapezoidPortionOfSlope;
            heelLengthAtSoilSurface = footingWidth - (toeWidth + topThicknessFeet + trapezoidPortionOfSlopeHeight);
            // Only an upward slope adds a wedge; zero or negative slopes clear the wedge results.
            if (soilSlope > 0)
            {
                double distance = 0;
                distance = toeWidth + topThicknessFeet + trapezoidPortionOfSlopeHeight + (2 * heelLengthAtSoilSurface / 3);
                // The wedge over the heel is a triangle with base L and height L tan β, weighted
                // by density, with its centroid two thirds of L from the stem face. For L = 3.8
                // and β = 10° (tan ≈ 0.176), the load is 3.8² × 0.176 / 2 × 110 ≈ 140.
                soilSlopeRmLoad = heelLengthAtSoilSurface * heelLengthAtSoilSurface * Math.Tan(soilSlope * Constants.degreeToRadian) / 2 * soilDensity;
                soilSlopeRmArm = distance;
                soilSlopeRm = soilSlopeRmLoad * distance;
                // Wedge pressure at the start and end of the heel: the wedge height at each point
                // times density.
                vuSoilSlopeStartLoad = (heelLengthAtSoilSurface - heelWidth) * Math.Tan(soilSlope * Constants.degreeToRadian) * soilDensity;
                vuSoilSlopeEndLoad = heelLengthAtSoilSurface * Math.Tan(soilSlope * Constants.degreeToRadian) * soilDensity;
                muSoilSlopeStartLoad = (heelLengthAtSoilSurface - heelWidth) * Math.Tan(soilSlope * Constants.degreeToRadian) * soilDensity;
                muSoilSlopeEndLoad = vuSoilSlopeEndLoad;
            }
            else
            {
                soilSlopeRmLoad = 0;
                soilSlopeRmArm = 0;
                soilSlopeRm = 0;
                vuSoilSlopeStartLoad = 0;
                vuSoilSlopeEndLoad = 0;
                muSoilSlopeStartLoad = 0;
                muSoilSlopeEndLoad = 0;
            }

            double slopedSoilHeight = 0;

            // The vertical thrust component applies only when the thrust is inclined and the
            // method is Coulomb or Rankine. EFP and at rest set soilAngle to 0 and skip it.
            if (soilAngle > 0)
            {
                if ((soilAnalysisType == App.analysisTypeCoulomb) || (soilAnalysisType == Constants.soilAnalysisTypeRankineId))
                {
                    // Height over which the moist thrust acts: from the soil surface plus the rise
                    // at the heel end, down to the water line when there is water, otherwise down
                    // to the footing bottom by adding the footing thickness in feet.
                    slopedSoilHeight = Math.Tan(soilSlope * Constants.degreeToRadian) * heelLengthAtSoilSurface;
                    if (waterHeight > 0)
                    {
                        vuSoilSlopeRightHeight = soilHeight + slopedSoilHeight - waterHeight;
                    }
                    else
                    {
                        vuSoilSlopeRightHeight = soilHeight + slopedSoilHeight + (footingThickness / Constants.inchesInAFoot);
                    }
                    // Vertical part of a triangular pressure: pressure × sin(angle) × h² / 2,
                    // applied at the heel end with footingWidth as arm. With soilPressure 33, a
                    // 15° angle and h = 11, this is 33 × 0.259 × 60.5 ≈ 517.
                    verticalActivePressureRmLoad = soilPressure * Math.Sin(soilAngle * Constants.degreeToRadian) * vuSoilSlopeRightHeight * vuSoilSlopeRightHeight / 2;
                    verticalActivePressureRmArm = footingWidth;
                    verticalActivePressureRm = verticalActivePressureRmLoad * verticalActivePressureRmArm;
                }
            }
            if ((waterHeight > 0) && (soilAngle > 0))
            {
                if ((soilAnalysisType == App.analysisTypeCoulomb) || (soilAnalysisType == Constants.soilAnalysisTypeRankineId))
                {
                    // As for the moist soil above, this is the saturated soil pressure times
                    // sin(angle) over the water height.
                    verticalSaturatedActivePressureRmLoad = saturatedSoilPressure * Math.Sin(saturatedSoilAngle * Constants.degreeToRadian) * waterHeight * waterHeight / 2;
                    verticalSaturatedActivePressureRmArm = footingWidth;
                    verticalSaturatedActivePressureRm = verticalSaturatedActivePressureRmLoad * verticalSaturatedActivePressureRmArm;
                }
            }
            // If toeSoilHeight is 0 or less, the toe soil results stay cleared.
            if (toeSoilHeight > 0)
            {
                // Toe soil weight is a rectangle over the full toe, acting at its centroid. A
                // height of 2 ft, density 110 and a 3 ft toe give 660 at 1.5 ft, a moment of 990.
                toeSoilRmLoad = toeSoilHeight * toeSoilDensity * toeWidth;
                toeSoilRmArm = toeWidth / 2;
                toeSoilRm = toeSoilRmLoad * toeSoilRmArm;
            }
            // One arm for all vertical point loads: toe width plus half the top stem thickness,
            // less the last array entry read as an offset in inches. A 3 ft toe, a 12 in top stem
            // and a 2 in offset give 3 + 0.5 − 0.167 ≈ 3.33 ft.
            verticalPointLoadsRmArm = toeWidth
                + stemList[stemList.Count() - 1].GetStemThickness(false, app) / Constants.inchesInAFoot / 2
                - verticalPointLoads[verticalPointLoads.Count() - 1] / Constants.inchesInAFoot;
            // Each of the six entries is multiplied by the one arm.
            for (int i = 0; i < verticalPointLoads.Count(); i++)
            {
                verticalPointLoadsRm[i] = verticalPointLoads[i] * verticalPointLoadsRmArm;
            }
            // The toe surcharge acts over the full toe, so its load is pressure times toe width,
            // acting at mid-toe.
            toeSurchargeLoadsRmArm = toeWidth / 2;
            for (int i = 0; i < toeSurchargeLoads.Count(); i++)
            {
                toeSurchargeLoadsRmLoad[i] = toeSurchargeLoads[i] * toeWidth;
                toeSurchargeLoadsRm[i] = toeSurchargeLoadsRmLoad[i] * toeSurchargeLoadsRmArm;
            }
            // The heel surcharge acts over the heel width at the soil surface, centred on it, so
            // its arm is measured back from the heel end.
            heelSurchargeLoadsRmArm = footingWidth - heelLengthAtSoilSurface / 2;
            for (int i = 0; i < heelSurchargeLoads.Count(); i++)
            {
                heelSurchargeLoadsRmLoad[i] = heelSurchargeLoads[i] * heelLengthAtSoilSurface;
                heelSurchargeLoadsRm[i] = heelSurchargeLoadsRmLoad[i] * heelSurchargeLoadsRmArm;
            }
		}

		/// <summary>
		/// Sums overturning thrusts and moments from moist soil, saturated soil, water, heel
		/// surcharge and the horizontal loads. Each thrust is taken twice: about the footing bottom
		/// (Otm) and about the stem base (WallBaseOtm or BaseOtm), with the heights differing by
		/// the footing thickness. It reads soilPressure, soilAngle, ka and the saturated values
		/// left by CalculateSoilLoads.
		/// </summary>
		public void CalculateOtm(
            App app,
            MainWindow mainWindow,
            List<Stem> stemList,
            double footingWidth,
		    double toeWidth,
		    double heelWidth,
            double footingThickness)
		{
			// The footing thickness arrives in inches and is converted to feet once here; every
			// later use in this method expects feet.
			footingThickness = footingThickness / Constants.inchesInAFoot;
			soilOtmLoad = 0;
			soilOtmArm = 0;
			soilOtm = 0;
			soilWallBaseOtmLoad = 0;
			soilWallBaseOtmArm = 0;
			soilWallBaseOtm = 0;
			saturatedSoilOtmLoad = 0;
			saturatedSoilOtmArm = 0;
			saturatedSoilOtm = 0;
			saturatedSoilBaseOtmLoad = 0;
			saturatedSoilBaseOtmArm = 0;
			saturatedSoilBaseOtm = 0;
			waterOtmLoad = 0;
			waterOtmArm = 0;
			waterOtm = 0;
			waterWallBaseOtmLoad = 0;
			waterWallBaseOtmArm = 0;
			waterWallBaseOtm = 0;

			double topThicknessFeet = 0;
			double bottomThicknessFeet = 0;
            double trapezoidHeight = 0;
            double trapezoidPortionOfSlopeHeight = 0;
			double heelLengthAtSoilSurface = 0;
			double soilSlopeRads = 0;
			double slopedSoilHeight = 0;
			double moistSoilHeight = 0;
			double currentBaseLoad = 0;
			double currentTotalLoad = 0;
			double currentTotalArea = 0;
			double currentCy = 0;
			double currentdist1 = 0;
			double currentdist2 = 0;

            Stem currentStem;
            // The same heel length at the soil surface as in CalculateRm, so the surcharge and
            // moist heights include the slope rise over that length.
            currentStem = mainWindow.GetStemAtHeight(soilHeight);

            topThicknessFeet = currentStem.GetStemThickness(false, app) / Constants.inchesInAFoot;
            bottomThicknessFeet = currentStem.GetStemThickness(true, app) / Constants.inchesInAFoot;
            trapezoidHeight = currentStem.GetStemHeight();
            double trapezoidPortionOfSlope = (bottomThicknessFeet - topThicknessFeet) / trapezoidHeight;
            trapezoidPortionOfSlopeHeight = (trapezoidHeight + mainWindow.GetStemBaseHeight(currentStem) - soilHeight) * trapezoidPortionOfSlope;
            heelLengthAtSoilSurface = footingWidth - (toeWidth + topThicknessFeet + trapezoidPortionOfSlopeHeight);
			soilSlopeRads = soilSlope * Constants.degreeToRadian;
			slopedSoilHeight = Math.Tan(soilSlopeRads) * heelLengthAtSoilSurface;
            // With water, the moist soil runs from the sloped surface down to the water line, and
            // currentdist2 is the submerged depth down to the footing bottom. Without water, the
            // moist soil runs to the footing bottom and there is no submerged part. For soil at 10
            // ft, water at 4 ft, a 1 ft footing and level backfill: moist height 6, currentdist2
            // 5, currentdist1 6.
            if (waterHeight > 0)
            {
                moistSoilHeight = soilHeight + slopedSoilHeight - waterHeight;
                currentdist2 = waterHeight + footingThickness; 
                currentdist1 = soilHeight - waterHeight; 
            }
            else
            {
                moistSoilHeight = soilHeight + slopedSoilHeight + footingThickness;
                currentdist2 = 0; 
                currentdist1 = soilHeight;
            }
            horizontalLoadPsf = 0;
			// A surface that ends at or below the water line leaves moistSoilHeight at 0 or less and
			// skips the moist soil thrust.
			if (moistSoilHeight > 0)
			{
                // The resultant of a triangular pressure sits at a third of its height, here
                // lifted by the submerged depth below it: 6 / 3 + 5 = 7 ft in the example.
                soilOtmArm = (moistSoilHeight / 3) + currentdist2;
                // Horizontal part of the pressure at the bottom of the moist height. With no
                // water, EFP 30, soil at 10 ft and a 1 ft footing: 30 × 11 = 330, giving a thrust
                // of 330 × 11 / 2 = 1815 at 11 / 3 ≈ 3.67 ft.
                horizontalLoadPsf = soilPressure * Math.Cos(soilAngle * Constants.degreeToRadian) * moistSoilHeight;
				soilOtmLoad = horizontalLoadPsf * moistSoilHeight / 2;
				soilOtm = soilOtmLoad * soilOtmArm;
                // About the stem base, the height is measured from the soil surface level only,
                // without the slope rise or the footing: 30 × 10² / 2 = 1500 at 10 / 3 ≈ 3.33 ft
                // in the dry example.
                soilWallBaseOtmLoad = soilPressure * currentdist1 * currentdist1 / 2;
                if (waterHeight > 0)
                {
                    soilWallBaseOtmArm = (currentdist1 / 3) + waterHeight;
                }
                else
                {
                    soilWallBaseOtmArm = currentdist1 / 3;
                }
				soilWallBaseOtm = soilWallBaseOtmLoad * soilWallBaseOtmArm;
			}
            // Only when there is water: the saturated soil and water pressures below the water
            // line.
            if (currentdist2 > 0)
            {
                // Pressure trapezoid over the submerged depth: the moist pressure at the water
                // line on top, plus saturated pressure times depth at the bottom.
                // Utilities.TrapezoidCy and TrapezoidArea give its centroid height and resultant.
                currentTotalLoad = soilPressure * moistSoilHeight;
                currentBaseLoad = currentTotalLoad + saturatedSoilPressure * currentdist2;
                currentCy = Utilities.TrapezoidCy(currentTotalLoad, currentBaseLoad, currentdist2);
                currentTotalArea = Utilities.TrapezoidArea(currentTotalLoad, currentBaseLoad, currentdist2);
                // The footing-bottom saturated thrust takes its horizontal part through the cosine
                // of the saturated angle.
                saturatedSoilOtmLoad = currentTotalArea * Math.Cos(saturatedSoilAngle * Constants.degreeToRadian);
                saturatedSoilOtmArm = currentCy;
                saturatedSoilOtm = saturatedSoilOtmLoad * saturatedSoilOtmArm;
                // Stem-base version: the submerged depth less the footing thickness, which is the
                // water height; 5 − 1 = 4 ft in the example.
                currentdist1 = currentdist2 - footingThickness;
                currentTotalLoad = soilPressure * (soilHeight - currentdist1);
                currentBaseLoad = currentTotalLoad + saturatedSoilPressure * currentdist1;
                currentCy = Utilities.TrapezoidCy(currentTotalLoad, currentBaseLoad, currentdist1);
                currentTotalArea = Utilities.TrapezoidArea(currentTotalLoad, currentBaseLoad, currentdist1);
                saturatedSoilBaseOtmLoad = currentTotalArea;
                saturatedSoilBaseOtmArm = currentCy;
                saturatedSoilBaseOtm = saturatedSoilBaseOtmLoad * saturatedSoilBaseOtmArm;
                // Water is a plain triangle acting at one third of its depth, with
                // Constants.waterDensity as the pressure per foot. For a depth of 5, the load is
                // waterDensity × 25 / 2 at 5 / 3 ft.
                currentCy = currentdist2 / 3;
                waterOtmLoad = Constants.waterDensity * currentdist2 * currentdist2 / 2;
                waterOtmArm = currentCy;
                waterOtm = waterOtmLoad * waterOtmArm;
                waterWallBaseOtmLoad = Constants.waterDensity * currentdist1 * currentdist1 / 2;
                waterWallBaseOtmArm = currentdist1 / 3;
                waterWallBaseOtm = waterWallBaseOtmLoad * waterWallBaseOtmArm;
            }
            // The surcharge acts whether or not the water line reaches the soil surface.
            currentdist1 = soilHeight + slopedSoilHeight + footingThickness;
            // A uniform surcharge gives a rectangle of lateral pressure q × ka over the full
            // height to the footing bottom, acting at mid-height. For q = 100, ka = 0.333 and a
            // height of 11: q × ka = 33.3, times 11 ≈ 367, at 5.5 ft.
            heelSurchargeLoadsOtmArm = currentdist1 / 2;
            for (int i = 0; i < heelSurchargeLoads.Count(); i++)
            {
                heelSurchargeLoadsOtmLoad[i] = heelSurchargeLoads[i] * ka * currentdist1;
                heelSurchargeLoadsOtm[i] = heelSurchargeLoadsOtmLoad[i] * heelSurchargeLoadsOtmArm;
            }

            currentdist1 = soilHeight;
            heelSurchargeLoadsBaseOtmArm = currentdist1 / 2;
            for (int i = 0; i < heelSurchargeLoads.Count(); i++)
            {
                // Stem-base version over soilHeight only. The pressure q × ka is also kept on its
                // own in heelSurchargeLoadsStemDesign.
                heelSurchargeLoadsStemDesign[i] = heelSurchargeLoads[i] * ka;
                heelSurchargeLoadsBaseOtmLoad[i] = heelSurchargeLoadsStemDesign[i] * currentdist1;
                heelSurchargeLoadsBaseOtm[i] = heelSurchargeLoadsBaseOtmLoad[i] * heelSurchargeLoadsBaseOtmArm;
            }
            // Horizontal point loads act at the top of the stem: the arm is the total stem height
            // about the stem base, and that plus the footing thickness about the footing bottom.
            horizontalPointLoadsBaseOtmArm = mainWindow.GetTotalStemHeight();
            horizontalPointLoadsOtmArm = horizontalPointLoadsBaseOtmArm + footingThickness;
            for (int i = 0; i < horizontalPointLoads.Count(); i++)
            {
                horizontalPointLoadsBaseOtm[i] = horizontalPointLoads[i] * horizontalPointLoadsBaseOtmArm;
                horizontalPointLoadsOtm[i] = horizontalPointLoads[i] * horizontalPointLoadsOtmArm;
            }
            // The distributed load arm is the midpoint of its top and base heights, and its
            // resultant is the value times their span. A top height of 10 and a base height of 2
            // give an arm of 6 ft (7 ft with a 1 ft footing), and a value of 50 gives 50 × 8 =
            // 400.
            horizontalDistributedLoadsBaseOtmArm = (horizontalDistributedLoads[Constants.hdTop] + horizontalDistributedLoads[Constants.hdBase]) / 2;
            horizontalDistributedLoadsOtmArm = horizontalDistributedLoadsBaseOtmArm + footingThickness;
            // Count() − 2 stops before the two height entries.
            for (int i = 0; i < horizontalDistributedLoads.Count() - 2; i++)
            {
                horizontalDistributedLoadsOtmLoad[i] = horizontalDistributedLoads[i] * (horizontalDistributedLoads[Constants.hdTop] - horizontalDistributedLoads[Constants.hdBase]);
                horizontalDistributedLoadsBaseOtm[i] = horizontalDistributedLoadsOtmLoad[i] * horizontalDistributedLoadsBaseOtmArm;
                horizontalDistributedLoadsOtm[i] = horizontalDistributedLoadsOtmLoad[i] * horizontalDistributedLoadsOtmArm;
            }
		}

        /// <summary>
        /// Width in inches of the soil block drawn beside the footing: the toe or heel width in
        /// inches plus 12, with 48 as the minimum. A 3 ft toe gives max(48, 48) = 48; a 5 ft heel
        /// gives 72. Other element ids get 48.
        /// </summary>
        public double GetSoilBaseWidth(int element, Footing footing)
        {
            double soilBaseWidth = 48;
            if (element == Constants.footingToeElement)
            {
                soilBaseWidth = Math.Max((footing.GetFootingProperty(Constants.toeWidthType) * Constants.inchesInAFoot) + 12, soilBaseWidth);
            }
            else if (element == Constants.footingHeelElement)
            {
                soilBaseWidth = Math.Max((footing.GetFootingProperty(Constants.heelWidthType) * Constants.inchesInAFoot) + 12, soilBaseWidth);
            }
            return soilBaseWidth;
        }

        /// <summary>
        /// Each info-line builder combines a resource title with Utilities.CreateValueString.
        /// GetCanvasMaxTextLineLength measures these strings and the Draw methods print them, so
        /// both follow any change made here.
        /// </summary>
        private string CreateSoilHeightString(int units)
        {
            return Utilities.CreateValueString(soilHeight, Constants.heightUnit, units, "N2", false, true, true)
                + RetainMaster.Properties.Resources.LoadsTofTitle;
        }
        private string CreateSoilSlopeString(int units)
        {
            return RetainMaster.Properties.Resources.LoadsSoilSlopeTitle
                + Utilities.CreateValueString(soilSlope, Constants.slopeSymbolUnit, units, "N2", false, true, true);
        }
        private string CreateSoilDensityString(int units)
        {
            return RetainMaster.Properties.Resources.LoadsDensityTitle
                + Utilities.CreateValueString(soilDensity, Constants.densityUnit, units, "N1", false, true, true);
        }
        /// <summary>
        /// Heel method label: EFP shows the EFP value; every other method shows phi.
        /// </summary>
        private string CreateSoilAnalysisTypeString(int units)
        {
            if (soilAnalysisType == App.analysisTypeEfp)
            {
                return RetainMaster.Properties.Resources.LoadsEfpTitle
                    + Utilities.CreateValueString(soilEfp, Constants.efpUnit, units, "N1", false, true, true);
            }
            else
            {
                return RetainMaster.Properties.Resources.LoadsPhiTitle
                    + Utilities.CreateValueString(soilPhi, Constants.slopeSymbolUnit, units, "N1", false, true, true);
            }
        }

        /// <summary>
        /// Wall friction is shown only for Coulomb, the only method that uses it; other methods
        /// return an empty line.
        /// </summary>
        private string CreateWallFrictionString(int units)
        {
            if (soilAnalysisType == App.analysisTypeCoulomb)
            {
                return RetainMaster.Properties.Resources.LoadsWallFrictionTitle
                    + Utilities.CreateValueString(soilWallFriction, Constants.slopeSymbolUnit, units, "N2", false, true, true);
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// The water and saturated density lines exist only when waterHeight is above zero.
        /// </summary>
        private string CreateWaterHeightString(int units)
        {
            if (waterHeight > 0)
            {
                return Utilities.CreateValueString(waterHeight, Constants.heightUnit, units, "N2", false, true, true)
                    + RetainMaster.Properties.Resources.LoadsTofTitle;
            }
            else
            {
                return "";
            }
        }
        private string CreateDensitySaturatedString(int units)
        {
            if (waterHeight > 0)
            {
                return RetainMaster.Properties.Resources.LoadsDensitySaturatedTitle
                    + Utilities.CreateValueString(saturatedSoilDensity, Constants.densityUnit, units, "N1", false, true, true);
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Saturated phi is shown only when there is water and the method uses phi; EFP uses no
        /// phi.
        /// </summary>
        private string CreatePhiSaturatedString(int units)
        {
            if ((waterHeight > 0) && (soilAnalysisType != App.analysisTypeEfp))
            {
                return RetainMaster.Properties.Resources.LoadsPhiSaturatedTitle
                    + Utilities.CreateValueString(soilPhiSaturated, Constants.slopeSymbolUnit, units, "N2", false, true, true);
            }
            else
            {
                return "";
            }
        }
        private string CreateToeSoilHeightString(int units)
        {
            return Utilities.CreateValueString(toeSoilHeight, Constants.heightUnit, units, "N2", false, true, true)
                + RetainMaster.Properties.Resources.LoadsTofTitle;
        }
        /// <summary>
        /// The ignore height is formatted into a resource pattern and shown only when it is
        /// positive and the toe is not slab-restrained.
        /// </summary>
        private string CreateToeIgnoreSoilHeightString(int units)
        {
            if ((toeIgnoreSoilHeight > 0) && (!useSlab))
            {
                return String.Format(RetainMaster.Properties.Resources.LoadsToeIgnoreSoilHeightTitle,
                    Utilities.CreateValueString(toeIgnoreSoilHeight, Constants.heightUnit, units, "N2", false, true, true));
            }
            else
            {
                return "";
            }
        }

        private string CreateToeSoilDensityString(int units)
        {
            return RetainMaster.Properties.Resources.LoadsDensityTitle
                    + Utilities.CreateValueString(toeSoilDensity, Constants.densityUnit, units, "N1", false, true, true);
        }
        /// <summary>
        /// The slab text replaces the toe method lines when useSlab is set.
        /// </summary>
        private string CreateUseSlabString()
        {
            if (useSlab)
            {
                return RetainMaster.Properties.Resources.LoadsUseSlabTitle;
            }
            else
            {
                return "";
            }
        }
        private string CreateToeSoilAnalysisTypeString(int units)
        {
            if (toeSoilAnalysisType == App.analysisTypeEfp)
            {
                return RetainMaster.Properties.Resources.LoadsEfpTitle
                    + Utilities.CreateValueString(toeSoilEfp, Constants.efpUnit, units, "N1", false, true, true);
            }
            else
            {
                return RetainMaster.Properties.Resources.LoadsPhiTitle
                    + Utilities.CreateValueString(toeSoilPhi, Constants.slopeSymbolUnit, units, "N1", false, true, true);
            }
        }
        private string CreateToeWallFrictionString(int units)
        {
            if (toeSoilAnalysisType == App.analysisTypeCoulomb)
            {
                return RetainMaster.Properties.Resources.LoadsWallFrictionTitle
                    + Utilities.CreateValueString(toeSoilWallFriction, Constants.slopeSymbolUnit, units, "N2", false, true, true);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Fills a load summary grid whose children sit at fixed indices: each load has a text cell
        /// and, for most loads, an arrow image cell right after it. The index i steps through 0–33,
        /// and the ranges 1–6, 9–13, 16–17, 20–23, 26–28 and 31–33 map to the six load arrays;
        /// other values of i select nothing.
        /// </summary>
        public void DrawLoadView(Grid loadViewGrid, int units)
        {
            TextBlock tb;
            Image image;

            for (int i = 0; i <= 33; i++)
            {
                if ((i >= 1) && (i <= 6))
                {
                    // Vertical point loads: i = 1 uses children 2 and 3, and i = 6 uses children
                    // 17 and 18.
                    tb = (TextBlock)loadViewGrid.Children[(3 * i) - 1];
                    image = (Image)loadViewGrid.Children[3 * i];
                    if (i < 6)
                    {
                        DrawLoadViewValues(tb, image, verticalPointLoads[i - 1], Constants.verticalHorizontalPointUnit, units, "N1", Constants.down);
                    }
                    else
                    {
                        // The sixth vertical entry is the offset, shown with a thickness unit and
                        // a left/right arrow.
                        DrawLoadViewValues(tb, image, verticalPointLoads[i - 1], Constants.thicknessUnit, units, "N1", Constants.left);
                    }
                }
                else if ((i >= 9) && (i <= 13))
                {
                    // Moments: i = 9 gives j = 23, so the text is at 22 and the arrow at 23, up to
                    // i = 13 at 34 and 35.
                    int j = (3 * i) - 4;
                    tb = (TextBlock)loadViewGrid.Children[j - 1];
                    image = (Image)loadViewGrid.Children[j];
                    DrawLoadViewValues(tb, image, momentLoads[i - 9], Constants.momentUnit, units, "N1", Constants.ccw);
                }
                else if ((i >= 16) && (i <= 17))
                {
                    // Horizontal point loads: i = 16 uses children 39 and 40, and i = 17 uses 42
                    // and 43.
                    int j = (3 * i) - 8;
                    tb = (TextBlock)loadViewGrid.Children[j - 1];
                    image = (Image)loadViewGrid.Children[j];
                    DrawLoadViewValues(tb, image, horizontalPointLoads[i - 16], Constants.verticalHorizontalPointUnit, units, "N1", Constants.left);
                }
                else if ((i >= 20) && (i <= 23))
                {
                    // Distributed loads: i = 20 and 21 are the values, with arrows at 48 and 51; i
                    // = 22 and 23 are the two heights, text only, in height units.
                    int j = (3 * i) - 12;
                    tb = (TextBlock)loadViewGrid.Children[j - 1];
                    if (i < 22)
                    {
                        image = (Image)loadViewGrid.Children[j];
                        DrawLoadViewValues(tb, image, horizontalDistributedLoads[i - 20], Constants.horizontalDistributedUnit, units, "N1", Constants.left);
                    }
                    else
                    {
                        DrawLoadViewValues(tb, null, horizontalDistributedLoads[i - 20], Constants.heightUnit, units, "N1", Constants.left);
                    }
                }
                else if ((i >= 26) && (i <= 28))
                {
                    // Surcharges show text only: heel at children 61, 64 and 67, toe at 72, 75 and
                    // 78.
                    int j = (3 * i) - 16;
                    tb = (TextBlock)loadViewGrid.Children[j - 1];
                    DrawLoadViewValues(tb, null, heelSurchargeLoads[i - 26], Constants.surchargeUnit, units, "N1", Constants.down);
                }
                else if ((i >= 31) && (i <= 33))
                {
                    int j = (3 * i) - 20;
                    tb = (TextBlock)loadViewGrid.Children[j - 1];
                    DrawLoadViewValues(tb, null, toeSurchargeLoads[i - 31], Constants.surchargeUnit, units, "N1", Constants.down);
                }
            }
        }
        /// <summary>
        /// Writes the magnitude of a value into its cell and, when an arrow cell is given, points
        /// the arrow by the value's sign. positiveDirection names the arrow shown for a positive
        /// value. For down, left and ccw, a zero shows the positive arrow; for up, right and cw, a
        /// zero shows the opposite one.
        /// </summary>
        void DrawLoadViewValues(
            TextBlock loadCell,
            Image arrowCell,
            double value,
            int unitType,
            int units,
            string digits,
            int positiveDirection)
        {
            string imageName = "";
            // The arrow carries the sign, so the text shows Math.Abs(value).
            loadCell.Text = Utilities.CreateValueString(Math.Abs(value), unitType, units, digits, false, true, true);
            if (arrowCell != null)
            {
                switch (positiveDirection)
                {
                    case Constants.down:
                        if (value >= 0)
                        {
                            imageName = RetainMaster.Properties.Resources.ImageLoadArrowDown;
                        }
                        else
                        {
                            imageName = RetainMaster.Properties.Resources.ImageLoadArrowUp;
                        }
                        break;
                    case Constants.up:
                        if (value <= 0)
                        {
                            imageName = RetainMaster.Properties.Resources.ImageLoadArrowDown;
                        }
                        else
                        {
                            imageName = RetainMaster.Properties.Resources.ImageLoadArrowUp;
                        }
                        break;
                    case Constants.left:
                        if (value >= 0)
                        {
                            imageName = RetainMaster.Properties.Resources.ImageLoadArrowLeft;
                        }
                        else
                        {
                            imageName = RetainMaster.Properties.Resources.ImageLoadArrowRight;
                        }
                        break;
                    case Constants.right:
                        if (value <= 0)
                        {
                            imageName = RetainMaster.Properties.Resources.ImageLoadArrowLeft;
                        }
                        else
                        {
                            imageName = RetainMaster.Properties.Resources.ImageLoadArrowRight;
                        }
                        break;
                    case Constants.ccw:
                        if (value >= 0)
                        {
                            imageName = RetainMaster.Properties.Resources.ImageMomentArrowCcw;
                        }
                        else
                        {
                            imageName = RetainMaster.Properties.Resources.ImageMomentArrowCw;
                        }
                        break;
                    case Constants.cw:
                        if (value <= 0)
                        {
                            imageName = RetainMaster.Properties.Resources.ImageMomentArrowCcw;
                        }
                        else
                        {
                            imageName = RetainMaster.Properties.Resources.ImageMomentArrowCw;
                        }
                        break;
                }
                // The resource image name is appended to the application pack URI prefix, so the
                // image loads from the app's resources.
                arrowCell.Source = new BitmapImage(new Uri("pack://application:,,," + imageName));
            }
        }

        /// <summary>
        /// Draws every load on a geometry or results canvas in the order the shared fields require.
        /// The moment arrow comes first: its returned top Y positions the vertical arrow, and its
        /// title corner steers the heel surcharge arrows. Heel soil is drawn before the heel
        /// surcharge, and toe soil before the toe surcharge and distributed loads, because each
        /// soil drawing leaves leftSoilPoint and rightSoilPoint for the next call. With a load
        /// combination, values replace the titles and the results diagram is drawn last.
        /// </summary>
        public void DrawGeometryView(
            Canvas geometryView,
            MainWindow mainWindow,
            App app,
            List<Stem> stemList,
            Stem baseStem,
            Footing footing,
            WallRestraint wallRestraint,
            LoadCombination loadCombination = null,
            bool isStemCanvas = false)
        {
            double scale = mainWindow.GetScale();
            Stem topStem = stemList.Last();
            Point topStemLeftTop = topStem.GetStemShapePoint(Constants.stemLeftTop);
            bool useWallRestraint = wallRestraint.UseWallRestraint();
            double loadArrowOffset = 2 * scale;
            double restraintOffset = 8 * scale;
            double topStemWidth = topStem.GetStemThickness(false, app) * scale;
            double topStemHeight = topStemLeftTop.Y;
            double topStemLeft = topStemLeftTop.X;

            double arrowStartX = 0;
            double arrowStartY = 0;

            arrowStartY = DrawMomentLoad(geometryView, topStemHeight, topStemLeft, topStemWidth, scale, mainWindow, loadCombination);
            // The vertical load sits at the stem centre, shifted left by the offset entry (in
            // inches) times scale.
            arrowStartX = topStemLeft + (topStemWidth / 2) - (verticalPointLoads[Constants.vpEcc] * scale);
            arrowStartY = arrowStartY - loadArrowOffset;
            DrawVerticalPointLoad(geometryView, arrowStartX, arrowStartY, loadArrowOffset, scale, mainWindow, loadCombination);
            // The horizontal point load starts just left of the stem top; with a wall restraint it
            // moves further left to clear the restraint marker.
            arrowStartX = topStemLeft - loadArrowOffset;
            if (useWallRestraint)
            {
                arrowStartX = arrowStartX - restraintOffset;
            }
            arrowStartY = topStemHeight;

            DrawHorizontalPointLoad(geometryView, arrowStartX, arrowStartY, loadArrowOffset, scale, mainWindow, loadCombination);
            DrawHeelSoilLoad(geometryView, baseStem, footing, mainWindow, app);
            DrawHeelSurchargeLoad(geometryView, loadArrowOffset, mainWindow, loadCombination);
            DrawToeSoilLoad(geometryView, baseStem, footing, mainWindow);
            DrawToeSurchargeLoad(geometryView, loadArrowOffset, mainWindow, wallRestraint, loadCombination);
            // This is drawn after DrawToeSoilLoad, so leftSoilPoint here is the far end of the toe
            // soil.
            DrawHorizontalDistributedLoad(geometryView, loadArrowOffset, mainWindow, loadCombination);
            if (loadCombination != null)
            {
                loadCombination.DrawResultsDiagram(geometryView, footing, baseStem, wallRestraint, this, isStemCanvas, app, mainWindow);
            }
        }

        /// <summary>
        /// Draws the moment arc above the stem top, with a two-line arrow head and a label, and
        /// returns the Y from which the next load above it should start. On the geometry canvas the
        /// label is the short title; with a load combination it is the total moment value, and a
        /// zero total skips drawing and returns the stem top Y. Canvas Y grows downward, so
        /// subtracting moves up.
        /// </summary>
        double DrawMomentLoad(
            Canvas view,
            double topStemHeight,
            double topStemLeft,
            double topStemWidth,
            double scale,
            MainWindow mainWindow,
            LoadCombination loadCombination)
        {
            int arrowDirection = Constants.ccw;
            double rotateRadius = 2 * scale;
            double arcRadiusX = 6 * scale;
            double arcRadiusY = 3 * scale;
            double arrowLength = 4 * scale;
            double offset = arrowLength;
            // The arc end points sit one arc radius either side of the stem centre, rotateRadius
            // above its top; despite the names, maxArrowX is the left end and minArrowX the right.
            double maxArrowX = topStemLeft + (topStemWidth / 2) - arcRadiusX;
            double maxArrowY = topStemHeight - rotateRadius;
            double minArrowX = maxArrowX + (arcRadiusX * 2);
            double minArrowY = maxArrowY;
            // With the arrow drawn, the returned top is one arrow length above the arc ends.
            double baseY = maxArrowY - offset;
            double cwStartX = 0;
            double cwStartY = 0;
            double cwEndX = 0;
            double cwEndY = 0;
            double ccwStartX = 0;
            double ccwStartY = 0;
            double textCwEndX = 0;
            double textCwEndY = 0;
            int lineStyle = Constants.typeLoadArrowLine;
            int horizontalAlignment = Constants.alignmentLeft;
            double lineWidth = 2;
            int canvasId = Utilities.GetCanvasId(view.Name);
            // Results diagram canvases are recognised by a name fragment. On them the lines are
            // thinner and use the diagram line style, and the label moves to the left of the stem.
            bool drawCwTextLine = view.Name.Contains(RetainMaster.Properties.Resources.TabResultsDiagramsGeometryName);
            string text;
            text = RetainMaster.Properties.Resources.LoadsMomentLoadsShortTitle;
            double momentLoad = 0;
            double shearLoad = 0;
            bool isGeometryLoad = true;
            if (loadCombination != null)
            {
                isGeometryLoad = false;
                momentLoad = loadCombination.GetCalculatedSoilValue(Constants.momentLoadsTotalType);
                shearLoad = loadCombination.GetCalculatedSoilValue(Constants.horizontalPointLoadsTotalType);
                if (momentLoad == 0)
                {
                    text = "";
                    baseY = topStemHeight;
                }
                else
                {
                    // A negative moment moves the head to the clockwise end; the label shows the
                    // magnitude.
                    if (momentLoad < 0)
                    {
                        arrowDirection = Constants.cw;
                    }
                    text = Utilities.CreateValueString(
                            Math.Abs(momentLoad),
                            Constants.momentLoadUnit,
                            mainWindow.GetUnits(),
                            "N1",
                            false,
                            true,
                            true);
                }
            }
            if (text != "")
            {
                if (drawCwTextLine)
                {
                    lineStyle = Constants.typeDiagramLoadArrowLine;
                    lineWidth = 1;
                }
                // An open arc from the left end to the right end, drawn clockwise in screen
                // coordinates, neither filled nor closed.
                StreamGeometry geometry = new StreamGeometry();
                using (StreamGeometryContext ctx = geometry.Open())
                {
                    ctx.BeginFigure(new Point(maxArrowX, maxArrowY), false, false);
                    ctx.ArcTo(new Point(minArrowX, minArrowY), new Size(arcRadiusX, arcRadiusY), 0, false, SweepDirection.Clockwise, true, false);
                }
                System.Windows.Shapes.Path path = new System.Windows.Shapes.Path
                {
                    Stroke = new SolidColorBrush(Color.FromArgb(Constants.loadArrowColor[0], Constants.loadArrowColor[1], Constants.loadArrowColor[2], Constants.loadArrowColor[3])),
                    StrokeThickness = lineWidth,
                    Data = geometry
                };
                view.Children.Add(path);
                // The head is two short lines from one arc end: one horizontal toward the arc and
                // one straight up.
                if (arrowDirection == Constants.cw)
                {
                    cwStartX = minArrowX;
                    cwStartY = minArrowY;
                    cwEndX = minArrowX - arrowLength;
                    cwEndY = minArrowY;
                    ccwStartX = minArrowX;
                    ccwStartY = minArrowY - arrowLength;
                }
                else
                {
                    cwStartX = maxArrowX;
                    cwStartY = maxArrowY;
                    cwEndX = maxArrowX + arrowLength;
                    cwEndY = maxArrowY;
                    ccwStartX = maxArrowX;
                    ccwStartY = maxArrowY - arrowLength;
                }
                Utilities.DrawCanvasLine(cwStartX, cwStartY, cwEndX, cwEndY, lineStyle, view, mainWindow);
                Utilities.DrawCanvasLine(cwStartX, cwStartY, ccwStartX, ccwStartY, lineStyle, view, mainWindow);
                // Clickable area over the arc; on canvases other than the geometry tab this adds
                // nothing.
                DrawCanvasDoubleClickRectangle(
                    arcRadiusX * 2,
                    offset,
                    maxArrowX,
                    baseY,
                    RetainMaster.Properties.Resources.LoadsMomentLoadsShortTitle,
                    view,
                    mainWindow);
                // Default label position: right of the arc, aligned to its left edge, at the stem
                // top.
                textCwEndX = topStemLeft + (topStemWidth / 2) + arcRadiusX + rotateRadius;
                textCwEndY = topStemHeight;
                horizontalAlignment = Constants.alignmentLeft;
                if (drawCwTextLine)
                {
                    textCwEndX = topStemLeft - rotateRadius;
                    horizontalAlignment = Constants.alignmentRight;
                }
                var tb = new CanvasTextBlock(true, canvasId);
                tb.Text = RetainMaster.Properties.Resources.LoadsMomentLoadsShortTitle;
                // Y of the soil surface one title width beyond the face, raised by the slope. If
                // that point is at or above the stem top and this is not a results diagram, the
                // label's bottom is set to it.
                var belowSoilY = mainWindow.GetStartPoint().Y - ((soilHeight * Constants.inchesInAFoot) * scale) - (tb.MeasureText().Width * Math.Tan(soilSlope * Constants.degreeToRadian));
                if ((belowSoilY <= topStemHeight) && (!drawCwTextLine))
                {
                    textCwEndY = belowSoilY;
                }
                // On results diagrams, the label moves up to the head's top when the wall is
                // restrained or the horizontal point total is positive.
                if (drawCwTextLine)
                {
                    if (mainWindow.GetWallRestraint().GetUseWallRestraint() ||
                        (shearLoad > 0))
                    {
                        textCwEndY = ccwStartY;
                    }
                }
                DrawLoadArrowTextBlock(text, isGeometryLoad, textCwEndX, textCwEndY, horizontalAlignment, Constants.alignmentBottom, view, mainWindow);
            }
            return baseY;
        }
        /// <summary>
        /// Draws the vertical point load arrow with its tip on loadArrowStartY (pointing up for a
        /// negative combination total), along with its click box and its label above the shaft. A
        /// zero combination total draws nothing.
        /// </summary>
        void DrawVerticalPointLoad(
            Canvas view,
            double loadArrowStartX,
            double loadArrowStartY,
            double loadArrowOffset,
            double scale,
            MainWindow mainWindow,
            LoadCombination loadCombination)
        {
            double width = 3 * scale;
            double arrowEndY = 0;
            string text;
            text = RetainMaster.Properties.Resources.LoadsVerticalPointLoadsShortTitle;
            double load = 0;
            bool isGeometryLoad = true;
            if (loadCombination != null)
            {
                isGeometryLoad = false;
                load = loadCombination.GetCalculatedSoilValue(Constants.verticalPointLoadsTotalType);
                if (load == 0)
                {
                    text = "";
                }
                else
                {
                    text = Utilities.CreateValueString(
                            Math.Abs(load),
                            Constants.verticalHorizontalPointUnit,
                            mainWindow.GetUnits(),
                            "N1",
                            false,
                            true,
                            true);
                }
            }
            if (text != "")
            {
                // DrawVerticalLoadArrow returns the shaft's top Y, which positions both the click
                // box and the label.
                arrowEndY = DrawVerticalLoadArrow(view, loadArrowStartX, loadArrowStartY, mainWindow, (load >= 0));
                DrawCanvasDoubleClickRectangle(
                    width * 2,
                    loadArrowStartY - arrowEndY,
                    loadArrowStartX - width,
                    arrowEndY,
                    text,
                    view,
                    mainWindow);
                DrawLoadArrowTextBlock(
                    text,
                    isGeometryLoad,
                    loadArrowStartX,
                    arrowEndY,
                    Constants.alignmentCenter,
                    Constants.alignmentBottom,
                    view,
                    mainWindow);
            }
        }
        /// <summary>
        /// Draws the horizontal point load arrow ending at loadArrowStartX, pointing left for a
        /// geometry load or a non-negative total, with its label right-aligned to the left of the
        /// shaft.
        /// </summary>
        void DrawHorizontalPointLoad(
            Canvas view,
            double loadArrowStartX,
            double loadArrowStartY,
            double loadArrowOffset,
            double scale,
            MainWindow mainWindow,
            LoadCombination loadCombination)
        {
            double width = 3 * scale;
            double arrowEndX = 0;
            string text;
            text = RetainMaster.Properties.Resources.LoadsHorizontalPointLoadsShortTitle;
            double load = 0;
            bool isGeometryLoad = true;
            if (loadCombination != null)
            {
                isGeometryLoad = false;
                load = loadCombination.GetCalculatedSoilValue(Constants.horizontalPointLoadsTotalType);
                if (load == 0)
                {
                    text = "";
                }
                else
                {
                    text = Utilities.CreateValueString(
                            Math.Abs(load),
                            Constants.verticalHorizontalPointUnit,
                            mainWindow.GetUnits(),
                            "N1",
                            false,
                            true,
                            true);
                }
            }
            if (text != "")
            {
                // The returned left X of the shaft sizes the click box from there to the start
                // point.
                arrowEndX = DrawHorizontalLoadArrow(view, loadArrowStartX, loadArrowStartY, mainWindow, (load >= 0));
                DrawCanvasDoubleClickRectangle(
                    loadArrowStartX - arrowEndX,
                    width * 2,
                    arrowEndX,
                    loadArrowStartY - width,
                    text,
                    view,
                    mainWindow);
                DrawLoadArrowTextBlock(
                    text,
                    isGeometryLoad,
                    arrowEndX - loadArrowOffset,
                    loadArrowStartY,
                    Constants.alignmentRight,
                    Constants.alignmentMiddle,
                    view,
                    mainWindow);
            }
        }
        /// <summary>
        /// Draws the heel soil as a filled triangle against the stem face at the soil surface, the
        /// water line when there is water, and, on the geometry tab, the info text to the right
        /// with transparent click boxes. It records the soil surface end points for the heel
        /// surcharge drawing.
        /// </summary>
        void DrawHeelSoilLoad(
            Canvas view,
            Stem baseStem,
            Footing footing,
            MainWindow mainWindow,
            App app)
        {
            bool isGeometryView = Utilities.IsGeometryViewCanvas(view.Name);

            double lineHeight = 0;
            int canvasId = Utilities.GetCanvasId(view.Name);
            CanvasTextBlock tb = new CanvasTextBlock(false, canvasId);
            tb.Text = "12";
            // The line height comes from a sample string in the non-bold style used for the info
            // text.
            lineHeight = tb.MeasureText().Height;
            tb = new CanvasTextBlock(true, canvasId);
            tb.Text = "12";
            tb.MeasureText();

            double scale = mainWindow.GetScale();
            int units = mainWindow.GetUnits();
            double maxTextLineLength = mainWindow.GetMaxTextLineLength();
            double maxDimLineLength = mainWindow.GetMaxDimensionLineLength();
            // The soil surface is placed on the stem that contains it; baseHeight is that stem's
            // base height above the wall base, in inches.
            Stem currentStem = mainWindow.GetStemAtHeight(soilHeight);
            Point p2 = currentStem.GetStemShapePoint(Constants.stemRightBottom);
            Point p0 = baseStem.GetStemShapePoint(Constants.stemRightBottom);
            double baseHeight = mainWindow.GetStemBaseHeight(currentStem) * Constants.inchesInAFoot;
            double soilBaseWidth = GetSoilBaseWidth(Constants.footingHeelElement, footing) * scale;
            // Canvas distance from that stem's bottom right corner up to the soil surface.
            double bottomHeight = ((soilHeight * Constants.inchesInAFoot) - baseHeight) * scale;
            double stemSlope = currentStem.GetStemSlope(mainWindow, app);
            // The face batter moves the surface point left of the stem's bottom corner by slope ×
            // height.
            double distanceFromRight = stemSlope * bottomHeight;
            double p1x = p2.X - distanceFromRight;
            double p1y = p2.Y - bottomHeight;
            double p2x = p0.X + soilBaseWidth;
            // The far end rises by the slope over the soil width plus the face offset at the soil
            // surface from the base.
            double p2y = p1y - (Math.Tan(soilSlope * Constants.degreeToRadian) * (soilBaseWidth + (mainWindow.GetStemOffsetAtHeelSoilFromBase() * scale)));
            double p3x = p1x + (12 * stemSlope);
            // The third point runs 12 canvas units down the face, clipped so that it never goes
            // below the base stem corner.
            double p3y = p1y + Math.Min(12, p0.Y - p1y);
            Brush soilBrush = null;
            soilBrush = new SolidColorBrush(Color.FromArgb(Constants.soilColor[0], Constants.soilColor[1], Constants.soilColor[2], Constants.soilColor[3]));
            Polygon vline = new Polygon();
            Point p1a = new Point(p1x, p1y);
            Point p2a = new Point(p2x, p2y);
            Point p3a = new Point(p3x, p3y);
            PointCollection heelSoilPoints = new PointCollection();
            heelSoilPoints.Add(p1a);
            heelSoilPoints.Add(p2a);
            heelSoilPoints.Add(p3a);
            vline.Stroke = new SolidColorBrush(Color.FromArgb(Constants.edgeColor[0], Constants.edgeColor[1], Constants.edgeColor[2], Constants.edgeColor[3]));
            vline.Fill = soilBrush;
            vline.StrokeThickness = 0.5;
            vline.Points = heelSoilPoints;
            // Only the geometry canvas makes the soil clickable to open the heel soil editor.
            if (isGeometryView)
            {
                vline.ToolTip = RetainMaster.Properties.Resources.ToolTipHeelSoil;
                vline.MouseEnter += mainWindow.SetCursorToHand;
                vline.MouseLeave += mainWindow.SetCursorToArrow;
                vline.MouseDown += mainWindow.CanvasView_EditHeelSoil;
            }
            view.Children.Add(vline);

            // The left and right soil points now describe the heel surface; DrawToeSoilLoad
            // overwrites them later in DrawGeometryView.
            leftSoilPoint = p1a;
            rightSoilPoint = p2a;
            double waterHeadX1 = 0;
            double waterHeadY1 = 0;
            double waterHeadX2 = 0;
            double waterHeadY2 = 0;
            Line waterLine = null;
            if (waterHeight > 0)
            {
                // The water line is drawn across the soil width only on the geometry and full
                // results canvases.
                if ((canvasId == Constants.geometryViewCanvasId) || (canvasId == Constants.resultsFullViewCanvasId))
                {
                    waterHeadX1 = p0.X;
                    waterHeadY1 = p0.Y - ((waterHeight * Constants.inchesInAFoot) * scale);
                    waterHeadX2 = p0.X + soilBaseWidth;
                    waterHeadY2 = waterHeadY1;
                    waterLine = Utilities.DrawCanvasLine(
                        waterHeadX1,
                        waterHeadY1,
                        waterHeadX2,
                        waterHeadY2,
                        Constants.typeWaterLine,
                        view,
                        mainWindow);
                }
            }

            if (isGeometryView)
            {
                // The info text starts just right of the footing's info line, top-aligned with the
                // soil surface, under a dimension line as long as the widest measured text.
                double textX = footing.GetInfoLineRightX() + (6 * scale);
                double textY = p1a.Y;
                double line1X = textX + maxTextLineLength;
                double line1Y = textY;
                Utilities.DrawCanvasLine(
                    textX,
                    textY,
                    line1X,
                    line1Y,
                    Constants.typeDimensionLine,
                    view,
                    mainWindow);
                Utilities.DrawCanvasTextBlock(
                    CreateSoilHeightString(units), textX, textY, Constants.alignmentLeft, Constants.alignmentTop, view);
                textY += lineHeight;
                Utilities.DrawCanvasTextBlock(
                    CreateSoilSlopeString(units), textX, textY, Constants.alignmentLeft, Constants.alignmentTop, view);
                textY += lineHeight;
                Utilities.DrawCanvasTextBlock(
                    CreateSoilDensityString(units), textX, textY, Constants.alignmentLeft, Constants.alignmentTop, view);
                textY += lineHeight;
                Utilities.DrawCanvasTextBlock(
                    CreateSoilAnalysisTypeString(units), textX, textY, Constants.alignmentLeft, Constants.alignmentTop, view);
                // Wall friction gets its own line only for Coulomb, matching
                // CreateWallFrictionString.
                if (soilAnalysisType == App.analysisTypeCoulomb)
                {
                    textY += lineHeight;
                    Utilities.DrawCanvasTextBlock(
                        CreateWallFrictionString(units), textX, textY, Constants.alignmentLeft, Constants.alignmentTop, view);
                }
                // A transparent box over the info lines acts as a click target; its bottom is one
                // line below the top of the last line.
                Polygon vbox = new Polygon();
                Point p1b = new Point(textX, p1a.Y);
                Point p2b = new Point(line1X, p1b.Y);
                Point p3b = new Point(p2b.X, textY + lineHeight);
                Point p4b = new Point(p1b.X, p3b.Y);
                PointCollection infoBoxPoints = new PointCollection();
                infoBoxPoints.Add(p1b);
                infoBoxPoints.Add(p2b);
                infoBoxPoints.Add(p3b);
                infoBoxPoints.Add(p4b);
                vbox.Fill = new SolidColorBrush(Colors.Transparent);
                vbox.Points = infoBoxPoints;
                vbox.ToolTip = RetainMaster.Properties.Resources.ToolTipHeelSoil;
                vbox.MouseEnter += mainWindow.SetCursorToHand;
                vbox.MouseLeave += mainWindow.SetCursorToArrow;
                vbox.MouseDown += mainWindow.CanvasView_EditHeelSoil;
                view.Children.Add(vbox);
                if (waterHeight > 0)
                {
                    waterLine.ToolTip = RetainMaster.Properties.Resources.ToolTipHeelSoil;
                    waterLine.MouseEnter += mainWindow.SetCursorToHand;
                    waterLine.MouseLeave += mainWindow.SetCursorToArrow;
                    waterLine.MouseDown += mainWindow.CanvasView_EditHeelSoil;
                    // The water info block starts at the water line when that is below the heel
                    // info; otherwise it starts two lines under the heel info, so the two blocks
                    // do not overlap.
                    if (waterHeadY1 > textY)
                    {
                        textY = waterHeadY1;
                        line1Y = textY;
                    }
                    else
                    {
                        textY += 2 * lineHeight;
                        line1Y = textY;
                    }
                    Utilities.DrawCanvasLine(textX, textY, line1X, line1Y, Constants.typeDimensionLine, view, mainWindow);
                    Utilities.DrawCanvasTextBlock(
                        CreateWaterHeightString(units), textX, textY, Constants.alignmentLeft, Constants.alignmentTop, view);
                    textY += lineHeight;
                    Utilities.DrawCanvasTextBlock(
                        CreateDensitySaturatedString(units), textX, textY, Constants.alignmentLeft, Constants.alignmentTop, view);
                    textY += lineHeight;
                    Utilities.DrawCanvasTextBlock(
                        CreatePhiSaturatedString(units), textX, textY, Constants.alignmentLeft, Constants.alignmentTop, view);
                    Polygon vbox1 = new Polygon();
                    Point p1c = new Point(textX, line1Y);
                    Point p2c = new Point(line1X, p1c.Y);
                    Point p3c = new Point(p2c.X, textY + lineHeight);
                    Point p4c = new Point(p1c.X, p3c.Y);
                    PointCollection waterInfoBoxPoints = new PointCollection();
                    waterInfoBoxPoints.Add(p1c);
                    waterInfoBoxPoints.Add(p2c);
                    waterInfoBoxPoints.Add(p3c);
                    waterInfoBoxPoints.Add(p4c);
                    vbox1.Fill = new SolidColorBrush(Colors.Transparent);
                    vbox1.Points = waterInfoBoxPoints;
                    vbox1.ToolTip = RetainMaster.Properties.Resources.ToolTipHeelSoil;
                    vbox1.MouseEnter += mainWindow.SetCursorToHand;
                    vbox1.MouseLeave += mainWindow.SetCursorToArrow;
                    vbox1.MouseDown += mainWindow.CanvasView_EditHeelSoil;
                    view.Children.Add(vbox1);
                }
            }
        }
        /// <summary>
        /// Draws the toe soil as a filled triangle left of the base stem at the toe soil height
        /// and, on the geometry tab, its info text to the left with a click box. It leaves
        /// leftSoilPoint and rightSoilPoint on the toe surface for the toe surcharge and
        /// distributed load drawings.
        /// </summary>
        void DrawToeSoilLoad(
            Canvas view,
            Stem baseStem,
            Footing footing,
            MainWindow mainWindow)
        {
            bool isGeometryView = Utilities.IsGeometryViewCanvas(view.Name);

            double lineHeight = 0;
            int canvasId = Utilities.GetCanvasId(view.Name);
            CanvasTextBlock tb = new CanvasTextBlock(false, canvasId);
            tb.Text = "12";
            lineHeight = tb.MeasureText().Height;
            tb = new CanvasTextBlock(true, canvasId);
            tb.Text = "12";
            tb.MeasureText();

            double scale = mainWindow.GetScale();
            int units = mainWindow.GetUnits();
            double maxTextLineLength = mainWindow.GetMaxTextLineLength();
            double maxDimLineLength = mainWindow.GetMaxDimensionLineLength();

            Point p1 = baseStem.GetStemShapePoint(Constants.stemLeftBottom);
            double soilBaseWidth = GetSoilBaseWidth(Constants.footingToeElement, footing) * scale;
            double p1x = p1.X;
            // The toe soil top is toeSoilHeight above the base stem's bottom left corner; the
            // ignore height does not change the drawing.
            double p1y = p1.Y - (toeSoilHeight * Constants.inchesInAFoot * scale);
            double p2x = p1.X - soilBaseWidth;
            double p2y = p1y;
            double p3x = p1x;
            double p3y = p1y + Math.Min(12, p1.Y - p1y);
            Brush soilBrush = null;
            soilBrush = new SolidColorBrush(Color.FromArgb(Constants.soilColor[0], Constants.soilColor[1], Constants.soilColor[2], Constants.soilColor[3]));
            Polygon vline = new Polygon();
            Point faceTopPoint = new Point(p1x, p1y);
            Point soilEndPoint = new Point(p2x, p2y);
            Point faceBottomPoint = new Point(p3x, p3y);
            PointCollection toeSoilPoints = new PointCollection();
            toeSoilPoints.Add(faceTopPoint);
            toeSoilPoints.Add(soilEndPoint);
            toeSoilPoints.Add(faceBottomPoint);
            vline.Stroke = new SolidColorBrush(Color.FromArgb(Constants.edgeColor[0], Constants.edgeColor[1], Constants.edgeColor[2], Constants.edgeColor[3]));
            vline.Fill = soilBrush;
            vline.StrokeThickness = 0.5;
            vline.Points = toeSoilPoints;
            if (isGeometryView)
            {
                vline.ToolTip = RetainMaster.Properties.Resources.ToolTipToeSoil;
                vline.MouseEnter += mainWindow.SetCursorToHand;
                vline.MouseLeave += mainWindow.SetCursorToArrow;
                vline.MouseDown += mainWindow.CanvasView_EditToeSoil;
            }
            view.Children.Add(vline);
            // Overwrites the heel points set by DrawHeelSoilLoad: left is now the far end of the
            // toe soil and right is the stem face.
            leftSoilPoint = soilEndPoint;
            rightSoilPoint = faceTopPoint;
            // The info text is placed only on the canvas named as the geometry tab.
            if (view.Name == RetainMaster.Properties.Resources.TabGeometryCanvasName)
            {
                double lineWidth = 12 * scale;
                double textX = 0;
                double textY = 0;
                double line1X = 0;
                double line1Y = 0;
                // The text column ends a 12-unit line plus 8 units left of the soil's far end,
                // each times scale.
                textX = leftSoilPoint.X - lineWidth - (8 * scale) - maxTextLineLength;
                textY = faceTopPoint.Y;
                line1X = textX + maxTextLineLength;
                line1Y = textY;
                toeSoilInfoLinePoint.X = textX;
                toeSoilInfoLinePoint.Y = textY;
                Utilities.DrawCanvasLine(
                    textX,
                    textY,
                    line1X,
                    line1Y,
                    Constants.typeDimensionLine,
                    view,
                    mainWindow);
                Utilities.DrawCanvasTextBlock(
                    CreateToeSoilHeightString(units),
                    textX,
                    textY,
                    Constants.alignmentLeft,
                    Constants.alignmentTop,
                    view);
                textY += lineHeight;
                if (toeIgnoreSoilHeight > 0 && (!useSlab))
                {
                    Utilities.DrawCanvasTextBlock(
                        CreateToeIgnoreSoilHeightString(units),
                        textX,
                        textY,
                        Constants.alignmentLeft,
                        Constants.alignmentTop,
                        view);
                    textY += lineHeight;
                }
                Utilities.DrawCanvasTextBlock(
                    CreateToeSoilDensityString(units),
                    textX,
                    textY,
                    Constants.alignmentLeft,
                    Constants.alignmentTop,
                    view);
                textY += lineHeight;
                // With a slab, the method and friction lines are replaced by the slab text.
                if (!useSlab)
                {
                    Utilities.DrawCanvasTextBlock(
                        CreateToeSoilAnalysisTypeString(units),
                        textX,
                        textY,
                        Constants.alignmentLeft,
                        Constants.alignmentTop,
                        view);
                    if (toeSoilAnalysisType == App.analysisTypeCoulomb)
                    {
                        textY += lineHeight;
                        Utilities.DrawCanvasTextBlock(
                            CreateToeWallFrictionString(units),
                            textX,
                            textY,
                            Constants.alignmentLeft,
                            Constants.alignmentTop,
                            view);
                    }
                }
                else
                {
                    Utilities.DrawCanvasTextBlock(
                        CreateUseSlabString(),
                        textX,
                        textY,
                        Constants.alignmentLeft,
                        Constants.alignmentTop,
                        view);
                }
                // Click box from the recorded info start down to one line below the top of the
                // last line.
                Polygon vbox = new Polygon();
                Point p4 = new Point(textX, toeSoilInfoLinePoint.Y);
                Point p5 = new Point(line1X, p4.Y);
                Point p6 = new Point(p5.X, textY + lineHeight);
                Point p7 = new Point(p4.X, p6.Y);
                PointCollection infoBoxPoints = new PointCollection();
                infoBoxPoints.Add(p4);
                infoBoxPoints.Add(p5);
                infoBoxPoints.Add(p6);
                infoBoxPoints.Add(p7);
                vbox.Fill = new SolidColorBrush(Colors.Transparent);
                vbox.Points = infoBoxPoints;
                vbox.ToolTip = RetainMaster.Properties.Resources.ToolTipToeSoil;
                vbox.MouseEnter += mainWindow.SetCursorToHand;
                vbox.MouseLeave += mainWindow.SetCursorToArrow;
                vbox.MouseDown += mainWindow.CanvasView_EditToeSoil;
                view.Children.Add(vbox);
            }
        }
        /// <summary>
        /// Draws the heel surcharge as two downward arrows at the ends of the heel soil surface,
        /// joined by a line, plus a transparent hit polygon and a label. The arrow Ys follow the
        /// slope so the arrows sit on the surface. A zero combination total draws nothing.
        /// </summary>
        void DrawHeelSurchargeLoad(Canvas view, double loadArrowOffset, MainWindow mainWindow, LoadCombination loadCombination)
        {
            bool isResults = view.Name.Contains(RetainMaster.Properties.Resources.TabResultsDiagramsGeometryName);
            double scale = mainWindow.GetScale();
            int units = mainWindow.GetUnits();
            double topStemHeight = mainWindow.GetTotalStemHeight();
            double soilSlopeTan = Math.Tan(soilSlope * Constants.degreeToRadian);
            double offset = 3 * scale;
            double arrowHeight = 12 * scale;
            double arrow1X = leftSoilPoint.X + offset;
            // The arrows sit offset inward from each surface end, with their tips raised by
            // loadArrowOffset and adjusted by the slope over their horizontal distance from the
            // soil points.
            double arrow1Y = leftSoilPoint.Y - ((offset + loadArrowOffset) * soilSlopeTan) - loadArrowOffset;
            double arrow2X = rightSoilPoint.X - offset;
            double arrow2Y = rightSoilPoint.Y + ((offset - loadArrowOffset) * soilSlopeTan) - loadArrowOffset;
            int lineType = Constants.typeLoadArrowLine;
            double line1Y = 0;
            double line2Y = 0;

            string text;
            text = RetainMaster.Properties.Resources.LoadsHeelSurchargeLoadsShortTitle;
            double surcharge = 0;
            bool isGeometryLoad = true;
            if (loadCombination != null)
            {
                isGeometryLoad = false;
                surcharge = loadCombination.GetCalculatedSoilValue(Constants.heelSurchargeLoadsTotalType);
                if (surcharge == 0)
                {
                    text = "";
                }
                else
                {
                    text = Utilities.CreateValueString(
                            surcharge,
                            Constants.surchargeUnit,
                            mainWindow.GetUnits(),
                            "N1",
                            false,
                            true,
                            true);
                }
            }

            if (text != "")
            {
                if (isResults)
                {
                    lineType = Constants.typeDiagramLoadArrowLine;
                }
                // Outside results views, if the left arrow's top would reach above the moment
                // title's bottom, the arrow moves right of the title and its Y is recomputed along
                // the slope.
                if ((!isResults) && (arrow1Y - arrowHeight < momentTitleRightBottomPoint.Y))
                {
                    arrow1X = momentTitleRightBottomPoint.X + offset + loadArrowOffset;
                    arrow1Y = leftSoilPoint.Y - ((arrow1X - leftSoilPoint.X) * soilSlopeTan) - (loadArrowOffset * soilSlopeTan) - loadArrowOffset;
                }
                // The shaft tops returned here anchor the connecting line and the hit polygon.
                line1Y = DrawVerticalLoadArrow(view, arrow1X, arrow1Y, mainWindow, true);
                line2Y = DrawVerticalLoadArrow(view, arrow2X, arrow2Y, mainWindow, true);
                Utilities.DrawCanvasLine(arrow1X, line1Y, arrow2X, line2Y, lineType, view, mainWindow);
                Polygon vline = new Polygon();
                Point point1 = new Point(arrow1X - offset, line1Y);
                Point point2 = new Point(arrow1X - offset, arrow1Y + (offset * soilSlopeTan));
                Point point3 = new Point(arrow2X + offset, arrow2Y);
                Point point4 = new Point(arrow2X + offset, line2Y);
                PointCollection points = new PointCollection();
                points.Add(point1);
                points.Add(point2);
                points.Add(point3);
                points.Add(point4);
                vline.Fill = new SolidColorBrush(Colors.Transparent);
                vline.StrokeThickness = 0.5;
                vline.Points = points;
                // The hit polygon's handlers are wired only on the geometry tab canvas.
                if (view.Name == RetainMaster.Properties.Resources.TabGeometryCanvasName)
                {
                    vline.ToolTip = RetainMaster.Properties.Resources.ToolTipHeelSurchargeLoads;
                    vline.MouseEnter += mainWindow.SetCursorToHand;
                    vline.MouseLeave += mainWindow.SetCursorToArrow;
                    vline.MouseDown += mainWindow.LoadsView_EditHeelSurchargeLoads;
                }
                view.Children.Add(vline);
                // The label is centred over the connecting line and raised by the slope over
                // loadArrowOffset.
                DrawLoadArrowTextBlock(
                    text,
                    isGeometryLoad,
                    (point1.X + point4.X) / 2,
                    ((point1.Y + point4.Y) / 2) - (loadArrowOffset * soilSlopeTan),
                    Constants.alignmentCenter,
                    Constants.alignmentBottom,
                    view,
                    mainWindow);
            }
        }
        /// <summary>
        /// Draws the toe surcharge as two downward arrows across the toe soil surface, joined by a
        /// line, plus a click box and a label. A zero combination total draws nothing.
        /// </summary>
        void DrawToeSurchargeLoad(Canvas view, double loadArrowOffset, MainWindow mainWindow, WallRestraint wallRestraint, LoadCombination loadCombination)
        {
            double scale = mainWindow.GetScale();
            int units = mainWindow.GetUnits();
            double offset = 3 * scale;
            double arrowHeight = 12 * scale;
            double arrow1X = leftSoilPoint.X + offset;
            double arrow1Y = leftSoilPoint.Y - loadArrowOffset;
            double arrow2X = rightSoilPoint.X - offset;
            double arrow2Y = arrow1Y;
            int lineType = Constants.typeLoadArrowLine;
            double line1Y = 0;
            double line2Y = 0;
            double restraintTopY = 0;
            double restraintBottomY = 0;

            string text;
            text = RetainMaster.Properties.Resources.LoadsToeSurchargeLoadsShortTitle;
            double surcharge = 0;
            bool isGeometryLoad = true;
            if (loadCombination != null)
            {
                isGeometryLoad = false;
                surcharge = loadCombination.GetCalculatedSoilValue(Constants.toeSurchargeLoadsTotalType);
                if (surcharge == 0)
                {
                    text = "";
                }
                else
                {
                    text = Utilities.CreateValueString(
                            surcharge,
                            Constants.surchargeUnit,
                            mainWindow.GetUnits(),
                            "N1",
                            false,
                            true,
                            true);
                }
            }

            if (text != "")
            {
                if (view.Name.Contains(RetainMaster.Properties.Resources.TabResultsDiagramsGeometryName))
                {
                    lineType = Constants.typeDiagramLoadArrowLine;
                }
                // With a wall restraint, the right arrow moves left by the marker height plus
                // loadArrowOffset when the marker's vertical span overlaps that arrow's shaft.
                if (wallRestraint.UseWallRestraint())
                {
                    Point startPoint = mainWindow.GetStartPoint();
                    double wallRestraintDistance = wallRestraint.GetDistance() * Constants.inchesInAFoot * scale;
                    double totalStemHeight = mainWindow.GetTotalStemHeight() * Constants.inchesInAFoot * scale;
                    double restraintHeight = 8 * scale;
                    // The marker centre is the restraint distance below the stem top, measured
                    // from the start point in canvas units; the marker is 8 units times scale
                    // tall.
                    restraintTopY = startPoint.Y - totalStemHeight + wallRestraintDistance - restraintHeight / 2;
                    restraintBottomY = restraintTopY + restraintHeight;
                    line2Y = arrow2Y - arrowHeight;
                    if ((restraintBottomY >= line2Y) && (restraintTopY <= arrow2Y))
                    {
                        arrow2X = arrow2X - restraintHeight - loadArrowOffset;
                    }
                }
                line1Y = DrawVerticalLoadArrow(view, arrow1X, arrow1Y, mainWindow, true);
                line2Y = DrawVerticalLoadArrow(view, arrow2X, arrow2Y, mainWindow, true);
                Utilities.DrawCanvasLine(arrow1X, line1Y, arrow2X, line2Y, lineType, view, mainWindow);
                DrawCanvasDoubleClickRectangle(
                    (arrow2X + offset) - (arrow1X - offset),
                    arrowHeight,
                    arrow1X - offset,
                    line1Y,
                    RetainMaster.Properties.Resources.LoadsToeSurchargeLoadsShortTitle,
                    view,
                    mainWindow);
                DrawLoadArrowTextBlock(
                    text,
                    isGeometryLoad,
                    (arrow1X + arrow2X) / 2,
                    line1Y,
                    Constants.alignmentCenter,
                    Constants.alignmentBottom,
                    view,
                    mainWindow);
            }
        }
        /// <summary>
        /// Draws the horizontal distributed load as arrows at its top and base heights left of the
        /// toe soil, a line joining the arrow tails, a click box and a label. Heights are in feet
        /// above the start point, converted with inchesInAFoot and scale.
        /// </summary>
        void DrawHorizontalDistributedLoad(Canvas view, double loadArrowOffset, MainWindow mainWindow, LoadCombination loadCombination)
        {
            double scale = mainWindow.GetScale();
            int units = mainWindow.GetUnits();
            Point startPoint = mainWindow.GetStartPoint();
            double offset = 3 * scale;
            double arrowHeight = 12 * scale;
            double arrow1X = leftSoilPoint.X - loadArrowOffset;
            // The top and base heights are the last two array entries, indexed through
            // Constants.hdTop and hdBase.
            double arrow1Y = startPoint.Y - (horizontalDistributedLoads[Constants.hdTop] * Constants.inchesInAFoot * scale);
            double arrow2X = arrow1X;
            double arrow2Y = startPoint.Y - (horizontalDistributedLoads[Constants.hdBase] * Constants.inchesInAFoot * scale);
            int lineType = Constants.typeLoadArrowLine;
            double arrowX = 0;
            double line1X = arrow1X;
            double line1Y = arrow1Y;
            double line2X = arrow2X;
            double line2Y = arrow2Y;

            string text;
            text = RetainMaster.Properties.Resources.LoadsHorizontalDistributedLoadsShortTitle;
            double load = 0;
            bool isGeometryLoad = true;
            if (loadCombination != null)
            {
                isGeometryLoad = false;
                load = loadCombination.GetCalculatedSoilValue(Constants.horizontalDistributedLoadsTotalType);
                if (load == 0)
                {
                    text = "";
                }
                else
                {
                    text = Utilities.CreateValueString(
                            Math.Abs(load),
                            Constants.horizontalDistributedUnit,
                            mainWindow.GetUnits(),
                            "N1",
                            false,
                            true,
                            true);
                }
            }

            if (text != "")
            {
                if (view.Name.Contains(RetainMaster.Properties.Resources.TabResultsDiagramsGeometryName))
                {
                    lineType = Constants.typeDiagramLoadArrowLine;
                    // On results diagrams, a negative load turns the heads to point right at the
                    // start; the joining line moves to the shafts' left ends so it still meets the
                    // tails.
                    if (load < 0)
                    {
                        line1X = arrow1X - arrowHeight;
                        line2X = line1X;
                    }
                }
                arrowX = DrawHorizontalLoadArrow(view, arrow1X, arrow1Y, mainWindow, (load >= 0));
                DrawHorizontalLoadArrow(view, arrow2X, arrow2Y, mainWindow, (load >= 0));
                Utilities.DrawCanvasLine(line1X, line1Y, line2X, line2Y, lineType, view, mainWindow);
                // The click box starts at the shaft's left end, is one arrow length wide, and
                // spans the two heights with offset margins.
                DrawCanvasDoubleClickRectangle(
                    arrowHeight,
                    (arrow2Y - arrow1Y) + 2 * offset,
                    arrowX,
                    line1Y - offset,
                    RetainMaster.Properties.Resources.LoadsHorizontalDistributedLoadsShortTitle,
                    view,
                    mainWindow);
                DrawLoadArrowTextBlock(
                    text,
                    isGeometryLoad,
                    arrow1X - loadArrowOffset,
                    (line1Y + line2Y) / 2,
                    Constants.alignmentRight,
                    Constants.alignmentMiddle,
                    view,
                    mainWindow);
            }
        }
        /// <summary>
        /// Draws a vertical arrow: a shaft from loadArrowStartY up by 12 canvas units × scale, with
        /// a two-line head at the lower end when pointDown and at the upper end otherwise. Returns
        /// the shaft's top Y so the caller can place labels and lines.
        /// </summary>
        public double DrawVerticalLoadArrow(
            Canvas view,
            double loadArrowStartX,
            double loadArrowStartY,
            MainWindow mainWindow,
            bool pointDown)
        {
            double scale = mainWindow.GetScale();
            double loadArrowHeight = 12 * scale;
            double arrowTipWidth = 3 * scale;
            double point1X = loadArrowStartX;
            double point1Y = loadArrowStartY - loadArrowHeight;
            double point2X = loadArrowStartX;
            double point2Y = loadArrowStartY;
            double point3X = point2X - arrowTipWidth;
            double point3Y = point2Y - arrowTipWidth;
            double point4X = point2X + arrowTipWidth;
            double point4Y = point3Y;
            // Pointing up, the head moves to the top and its barbs open downward.
            if (!pointDown)
            {
                point2X = loadArrowStartX;
                point2Y = point1Y;
                point3Y = point2Y + arrowTipWidth;
                point4Y = point3Y;
            }
            int lineType = Constants.typeLoadArrowLine;
            if (view.Name.Contains(RetainMaster.Properties.Resources.TabResultsDiagramsGeometryName))
            {
                lineType = Constants.typeDiagramLoadArrowLine;
            }
            Utilities.DrawCanvasLine(loadArrowStartX, loadArrowStartY, point1X, point1Y, lineType, view, mainWindow);
            Utilities.DrawCanvasLine(point2X, point2Y, point3X, point3Y, lineType, view, mainWindow);
            Utilities.DrawCanvasLine(point2X, point2Y, point4X, point4Y, lineType, view, mainWindow);
            return (loadArrowStartY - loadArrowHeight);
        }
        /// <summary>
        /// Draws a horizontal arrow: a shaft from loadArrowStartX left by 12 units × scale, with
        /// the head at the left end when pointLeft and at the start otherwise. Returns the shaft's
        /// left X.
        /// </summary>
        public double DrawHorizontalLoadArrow(
            Canvas view,
            double loadArrowStartX,
            double loadArrowStartY,
            MainWindow mainWindow,
            bool pointLeft)
        {
            double scale = mainWindow.GetScale();
            double loadArrowHeight = 12 * scale;
            double arrowTipWidth = 3 * scale;
            double point1X = loadArrowStartX - loadArrowHeight;
            double point1Y = loadArrowStartY;
            double point2X = point1X;
            double point2Y = point1Y;
            double point3X = point2X + arrowTipWidth;
            double point3Y = point2Y - arrowTipWidth;
            double point4X = point3X;
            double point4Y = point2Y + arrowTipWidth;
            // Pointing right, the head moves to the start and its barbs open leftward.
            if (!pointLeft)
            {
                point2X = loadArrowStartX;
                point2Y = loadArrowStartY;
                point3X = point2X - arrowTipWidth;
                point4X = point3X;
            }
            int lineType = Constants.typeLoadArrowLine;
            if (view.Name.Contains(RetainMaster.Properties.Resources.TabResultsDiagramsGeometryName))
            {
                lineType = Constants.typeDiagramLoadArrowLine;
            }
            Utilities.DrawCanvasLine(loadArrowStartX, loadArrowStartY, point1X, loadArrowStartY, lineType, view, mainWindow);
            Utilities.DrawCanvasLine(point2X, point2Y, point3X, point3Y, lineType, view, mainWindow);
            Utilities.DrawCanvasLine(point2X, point2Y, point4X, point4Y, lineType, view, mainWindow);
            return point1X;
        }

        /// <summary>
        /// Adds a transparent hit rectangle that opens the matching load editor, but only on the
        /// geometry tab canvas; elsewhere it adds nothing. loadType is matched against the short
        /// titles.
        /// </summary>
        void DrawCanvasDoubleClickRectangle(
            double width,
            double height,
            double left,
            double top,
            string loadType,
            Canvas view,
            MainWindow mainWindow)
        {
            if (view.Name == RetainMaster.Properties.Resources.TabGeometryCanvasName)
            {
                Rectangle rectangle = new Rectangle();
                rectangle.Width = width;
                rectangle.Height = height;
                rectangle.Fill = new SolidColorBrush(Colors.Transparent);
                Canvas.SetLeft(rectangle, left);
                Canvas.SetTop(rectangle, top);
                rectangle.MouseEnter += mainWindow.SetCursorToHand;
                rectangle.MouseLeave += mainWindow.SetCursorToArrow;
                SetLoadMouseDownRoutine(rectangle, null, loadType, mainWindow);
                SetLoadToolTip(rectangle, null, loadType);
                view.Children.Add(rectangle);
            }
        }
        /// <summary>
        /// Places a load label against an anchor point by measuring it and shifting by its width
        /// and height: centre alignment moves it left by half the width, right alignment by the
        /// whole width, and bottom alignment up by the height. A label 40 wide and 12 high, centred
        /// on x 100 and bottom-aligned on y 50, lands at 80, 38. On the geometry tab it also
        /// becomes clickable.
        /// </summary>
        void DrawLoadArrowTextBlock(
            string text,
            bool isBold,
            double left,
            double top,
            int horizontalAlignment,
            int verticalAlignment,
            Canvas view,
            MainWindow mainWindow)
        {
            double x = left;
            double y = top;
            int canvasId = Utilities.GetCanvasId(view.Name);
            CanvasTextBlock tb = new CanvasTextBlock(isBold, canvasId);
            tb.Text = text;
            double width = tb.MeasureText().Width;
            double height = tb.MeasureText().Height;
            switch (horizontalAlignment)
            {
                case Constants.alignmentCenter:
                    x = left - width / 2;
                    break;
                case Constants.alignmentRight:
                    x = left - width;
                    break;
                case Constants.alignmentLeft:
                    break;
            }
            switch (verticalAlignment)
            {
                case Constants.alignmentMiddle:
                    y = top - height / 2;
                    break;
                case Constants.alignmentBottom:
                    y = top - height;
                    break;
                case Constants.alignmentTop:
                    break;
            }
            Canvas.SetLeft(tb, x);
            Canvas.SetTop(tb, y);
            if (view.Name == RetainMaster.Properties.Resources.TabGeometryCanvasName)
            {
                tb.MouseEnter += mainWindow.SetCursorToHand;
                tb.MouseLeave += mainWindow.SetCursorToArrow;
                SetLoadMouseDownRoutine(null, tb, text, mainWindow);
                SetLoadToolTip(null, tb, text);
            }
            // Only a label whose text is the moment short title records its corner; value labels
            // on results canvases leave momentTitleRightBottomPoint as it was.
            if (text == RetainMaster.Properties.Resources.LoadsMomentLoadsShortTitle)
            {
                momentTitleRightBottomPoint.X = x + width;
                momentTitleRightBottomPoint.Y = y + height;
            }
            view.Children.Add(tb);
        }
        /// <summary>
        /// Wires the editor for a load type to whichever of rectangle or textBlock is given; each
        /// call in this class passes one and null for the other. Only text equal to one of the six
        /// short titles gets a handler; any other string, such as a formatted value, gets none.
        /// </summary>
        void SetLoadMouseDownRoutine(
            Rectangle rectangle,
            CanvasTextBlock textBlock,
            string loadType,
            MainWindow mainWindow)
        {
            if (loadType == RetainMaster.Properties.Resources.LoadsMomentLoadsShortTitle)
            {
                if (rectangle != null)
                {
                    rectangle.MouseDown += mainWindow.LoadsView_EditMomentLoads;
                }
                else
                {
                    textBlock.MouseDown += mainWindow.LoadsView_EditMomentLoads;
                }
            }
            else if (loadType == RetainMaster.Properties.Resources.LoadsVerticalPointLoadsShortTitle)
            {
                if (rectangle != null)
                {
                    rectangle.MouseDown += mainWindow.LoadsView_EditVerticalPointLoads;
                }
                else
                {
                    textBlock.MouseDown += mainWindow.LoadsView_EditVerticalPointLoads;
                }
            }
            else if (loadType == RetainMaster.Properties.Resources.LoadsHorizontalPointLoadsShortTitle)
            {
                if (rectangle != null)
                {
                    rectangle.MouseDown += mainWindow.LoadsView_EditHorizontalPointLoads;
                }
                else
                {
                    textBlock.MouseDown += mainWindow.LoadsView_EditHorizontalPointLoads;
                }
            }
            else if (loadType == RetainMaster.Properties.Resources.LoadsHorizontalDistributedLoadsShortTitle)
            {
                if (rectangle != null)
                {
                    rectangle.MouseDown += mainWindow.LoadsView_EditHorizontalDistributedLoads;
                }
                else
                {
                    textBlock.MouseDown += mainWindow.LoadsView_EditHorizontalDistributedLoads;
                }
            }
            else if (loadType == RetainMaster.Properties.Resources.LoadsHeelSurchargeLoadsShortTitle)
            {
                if (rectangle != null)
                {
                    rectangle.MouseDown += mainWindow.LoadsView_EditHeelSurchargeLoads;
                }
                else
                {
                    textBlock.MouseDown += mainWindow.LoadsView_EditHeelSurchargeLoads;
                }
            }
            else if (loadType == RetainMaster.Properties.Resources.LoadsToeSurchargeLoadsShortTitle)
            {
                if (rectangle != null)
                {
                    rectangle.MouseDown += mainWindow.LoadsView_EditToeSurchargeLoads;
                }
                else
                {
                    textBlock.MouseDown += mainWindow.LoadsView_EditToeSurchargeLoads;
                }
            }
        }
        /// <summary>
        /// Uses the same matching as SetLoadMouseDownRoutine, but sets the tooltip instead of a
        /// handler.
        /// </summary>
        void SetLoadToolTip(
            Rectangle rectangle,
            CanvasTextBlock textBlock,
            string loadType)
        {
            if (loadType == RetainMaster.Properties.Resources.LoadsMomentLoadsShortTitle)
            {
                if (rectangle != null)
                {
                    rectangle.ToolTip = RetainMaster.Properties.Resources.ToolTipMomentLoads;
                }
                else
                {
                    textBlock.ToolTip = RetainMaster.Properties.Resources.ToolTipMomentLoads;
                }
            }
            else if (loadType == RetainMaster.Properties.Resources.LoadsVerticalPointLoadsShortTitle)
            {
                if (rectangle != null)
                {
                    rectangle.ToolTip = RetainMaster.Properties.Resources.ToolTipVerticalPointLoads;
                }
                else
                {
                    textBlock.ToolTip = RetainMaster.Properties.Resources.ToolTipVerticalPointLoads;
                }
            }
            else if (loadType == RetainMaster.Properties.Resources.LoadsHorizontalPointLoadsShortTitle)
            {
                if (rectangle != null)
                {
                    rectangle.ToolTip = RetainMaster.Properties.Resources.ToolTipHorizontalPointLoads;
                }
                else
                {
                    textBlock.ToolTip = RetainMaster.Properties.Resources.ToolTipHorizontalPointLoads;
                }
            }
            else if (loadType == RetainMaster.Properties.Resources.LoadsHorizontalDistributedLoadsShortTitle)
            {
                if (rectangle != null)
                {
                    rectangle.ToolTip = RetainMaster.Properties.Resources.ToolTipHorizontalDistributedLoads;
                }
                else
                {
                    textBlock.ToolTip = RetainMaster.Properties.Resources.ToolTipHorizontalDistributedLoads;
                }
            }
            else if (loadType == RetainMaster.Properties.Resources.LoadsHeelSurchargeLoadsShortTitle)
            {
                if (rectangle != null)
                {
                    rectangle.ToolTip = RetainMaster.Properties.Resources.ToolTipHeelSurchargeLoads;
                }
                else
                {
                    textBlock.ToolTip = RetainMaster.Properties.Resources.ToolTipHeelSurchargeLoads;
                }
            }
            else if (loadType == RetainMaster.Properties.Resources.LoadsToeSurchargeLoadsShortTitle)
            {
                if (rectangle != null)
                {
                    rectangle.ToolTip = RetainMaster.Properties.Resources.ToolTipToeSurchargeLoads;
                }
                else
                {
                    textBlock.ToolTip = RetainMaster.Properties.Resources.ToolTipToeSurchargeLoads;
                }
            }
        }

        /// <summary>
        /// Fills the heel soil results grid and hides the rows that do not apply. The children form
        /// three runs of numRows cells: titles from 0, input values from numRows, and units from 2
        /// × numRows. All rows are shown first, then collapsed to height 0 according to the
        /// analysis type and the vertical-component switches.
        /// </summary>
        public void DrawResultsPageHeelSoil(
            App app,
            Grid grid,
            int units,
            int numRows,
            int resultsPageHeelSoilCoulombRankineStartRow,
            int resultsPageHeelSoilUseVerticalComponentStartRow)
        {
            TextBlock tb;
            int tbRow = 0;
            bool isEnglish = true;
            if (units == Constants.englishUnits)
            {
                isEnglish = true;
            }
            else
            {
                isEnglish = false;
            }

            // show all rows
            for (int i = 0; i < numRows; i++)
            {
                grid.RowDefinitions[i].Height = GridLength.Auto;
            }
            int r = 0;
            // r is the first Coulomb/Rankine-specific row. The title cells below put EFP at 6, phi
            // at 7, saturated phi at 8 and wall friction at 9, so with r = 7, r − 1 is the EFP row
            // and r + 2 the wall friction row.
            r = resultsPageHeelSoilCoulombRankineStartRow;
            // hide coulomb/rankine type specific analysis results
            if (soilAnalysisType == App.analysisTypeEfp)
            {
                // EFP has no phi or friction, so every row from r down is collapsed.
                for (int i = r; i < numRows; i++)
                {
                    grid.RowDefinitions[i].Height = new GridLength(0);
                }
            }
            else
            {
                // The phi methods hide the EFP row just above r.
                grid.RowDefinitions[r - 1].Height = new GridLength(0);
                switch (soilAnalysisType)
                {
                    case Constants.soilAnalysisTypeRankineId:
                        // Rankine has no wall friction row.
                        grid.RowDefinitions[r + 2].Height = new GridLength(0);
                        break;
                    case App.analysisTypeAtRest:
                        // At rest collapses every row from r + 2 on, which also hides the
                        // vertical-component rows, so the block below skips at rest.
                        for (int i = r + 2; i < numRows; i++)
                        {
                            grid.RowDefinitions[i].Height = new GridLength(0);
                        }
                        break;
                }
                // Each vertical-component row shows only when its switch is on.
                if (soilAnalysisType != App.analysisTypeAtRest)
                {
                    if (soilUseVerticalComponentToResistOverturning)
                    {
                        grid.RowDefinitions[resultsPageHeelSoilUseVerticalComponentStartRow].Height = GridLength.Auto;
                    }
                    else
                    {
                        grid.RowDefinitions[resultsPageHeelSoilUseVerticalComponentStartRow].Height = new GridLength(0);
                    }
                    if (soilUseVerticalComponentToResistSliding)
                    {
                        grid.RowDefinitions[resultsPageHeelSoilUseVerticalComponentStartRow + 1].Height = GridLength.Auto;
                    }
                    else
                    {
                        grid.RowDefinitions[resultsPageHeelSoilUseVerticalComponentStartRow + 1].Height = new GridLength(0);
                    }
                    if (soilUseVerticalComponentForBearing)
                    {
                        grid.RowDefinitions[resultsPageHeelSoilUseVerticalComponentStartRow + 2].Height = GridLength.Auto;
                    }
                    else
                    {
                        grid.RowDefinitions[resultsPageHeelSoilUseVerticalComponentStartRow + 2].Height = new GridLength(0);
                    }
                }
            }

            // titles
            tbRow = 0;
            // Each grid child is a Decorator around a TextBlock, so cells are reached through
            // Child.
            tb = (TextBlock)((Decorator)grid.Children[tbRow]).Child;
            tb.Text = RetainMaster.Properties.Resources.ResultsHeelSoilTitle;
            tb = (TextBlock)((Decorator)grid.Children[tbRow + 1]).Child;
            tb.Text = RetainMaster.Properties.Resources.ResultsSoilHeightTitle;
            tb = (TextBlock)((Decorator)grid.Children[tbRow + 2]).Child;
            tb.Text = RetainMaster.Properties.Resources.ResultsSoilSlopeTitle;
            tb = (TextBlock)((Decorator)grid.Children[tbRow + 3]).Child;
            tb.Text = RetainMaster.Properties.Resources.ResultsSoilDensityTitle;
            tb = (TextBlock)((Decorator)grid.Children[tbRow + 4]).Child;
            tb.Text = RetainMaster.Properties.Resources.ResultsWaterHeightTitle;
            tb = (TextBlock)((Decorator)grid.Children[tbRow + 5]).Child;
            tb.Text = RetainMaster.Properties.Resources.ResultsSaturatedSoilDensityTitle;
            // Cells that do not apply are set to empty text in addition to having their rows
            // collapsed.
            if (soilAnalysisType == App.analysisTypeEfp)
            {
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 6]).Child;
                tb.Text = RetainMaster.Properties.Resources.ResultsEquivalentFluidPressureTitle;
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 7]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 8]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 9]).Child;
                tb.Text = "";
            }
            else
            {
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 6]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 7]).Child;
                tb.Text = RetainMaster.Properties.Resources.ResultsPhiTitle;
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 8]).Child;
                tb.Text = RetainMaster.Properties.Resources.ResultsPhiSaturatedTitle;
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 9]).Child;
                if (soilAnalysisType == App.analysisTypeCoulomb)
                {
                    tb.Text = RetainMaster.Properties.Resources.ResultsWallFrictionTitle;
                }
                else
                {
                    tb.Text = "";
                }
            }
            // The vertical-component titles show only for Coulomb and Rankine, each only when its
            // switch is on.
            if ((soilAnalysisType == App.analysisTypeCoulomb) || (soilAnalysisType == Constants.soilAnalysisTypeRankineId))
            {
                tb = (TextBlock)((Decorator)grid.Children[resultsPageHeelSoilUseVerticalComponentStartRow]).Child;
                if (soilUseVerticalComponentToResistOverturning)
                {
                    tb.Text = RetainMaster.Properties.Resources.ResultsUseVerticalComponentToResistOverturningTitle;
                }
                else
                {
                    tb.Text = "";
                }
                tb = (TextBlock)((Decorator)grid.Children[resultsPageHeelSoilUseVerticalComponentStartRow + 1]).Child;
                if (soilUseVerticalComponentToResistSliding)
                {
                    tb.Text = RetainMaster.Properties.Resources.ResultsUseVerticalComponentToResistSlidingTitle;
                }
                else
                {
                    tb.Text = "";
                }
                tb = (TextBlock)((Decorator)grid.Children[resultsPageHeelSoilUseVerticalComponentStartRow + 2]).Child;
                if (soilUseVerticalComponentForBearing)
                {
                    tb.Text = RetainMaster.Properties.Resources.ResultsUseVerticalComponentForBearingTitle;
                }
                else
                {
                    tb.Text = "";
                }
            }
            else
            {
                tb = (TextBlock)((Decorator)grid.Children[resultsPageHeelSoilUseVerticalComponentStartRow]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[resultsPageHeelSoilUseVerticalComponentStartRow + 1]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[resultsPageHeelSoilUseVerticalComponentStartRow + 2]).Child;
                tb.Text = "";
            }

            // input values
            tbRow += numRows;
            tb = (TextBlock)((Decorator)grid.Children[tbRow]).Child;
            // The value column's first cell names the method, looked up with soilAnalysisType as
            // an index into the app's list.
            tb.Text = app.soilAnalysisTypesList[soilAnalysisType].GetName();
            tb = (TextBlock)((Decorator)grid.Children[tbRow + 1]).Child;
            tb.Text = Utilities.CreateValueString(soilHeight, Constants.heightUnit, units, "N2", false, false, true);
            tb = (TextBlock)((Decorator)grid.Children[tbRow + 2]).Child;
            tb.Text = Utilities.CreateValueString(soilSlope, Constants.slopeSymbolUnit, units, "N2", false, isEnglish, true);
            tb = (TextBlock)((Decorator)grid.Children[tbRow + 3]).Child;
            // Densities show as converted numbers only; the unit goes in the units column.
            tb.Text = Utilities.ConvertUnit(soilDensity, Constants.densityUnit, units, 2).ToString("N1");
            tb = (TextBlock)((Decorator)grid.Children[tbRow + 4]).Child;
            tb.Text = Utilities.CreateValueString(waterHeight, Constants.heightUnit, units, "N2", false, false, true);
            tb = (TextBlock)((Decorator)grid.Children[tbRow + 5]).Child;
            tb.Text = Utilities.ConvertUnit(saturatedSoilDensity, Constants.densityUnit, units, 2).ToString("N1");
            if (soilAnalysisType == App.analysisTypeEfp)
            {
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 6]).Child;
                tb.Text = Utilities.ConvertUnit(soilEfp, Constants.efpUnit, units, 2).ToString("N1");
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 7]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 8]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 9]).Child;
                tb.Text = "";
            }
            else
            {
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 6]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 7]).Child;
                tb.Text = Utilities.CreateValueString(soilPhi, Constants.slopeSymbolUnit, units, "N2", false, isEnglish, true);
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 8]).Child;
                tb.Text = Utilities.CreateValueString(soilPhiSaturated, Constants.slopeSymbolUnit, units, "N2", false, isEnglish, true);
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 9]).Child;
                if (soilAnalysisType == App.analysisTypeCoulomb)
                {
                    tb.Text = Utilities.CreateValueString(soilWallFriction, Constants.slopeSymbolUnit, units, "N2", false, isEnglish, true);
                }
                else
                {
                    tb.Text = "";
                }
            }

            // units
            tbRow += numRows;
            // Height and slope units get their own column only in SI; in English units those cells
            // are blank.
            if (units == Constants.siUnits)
            {
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 1]).Child;
                tb.Text = Utilities.GetUnitString(Constants.heightDecimalUnit, units, false);
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 2]).Child;
                tb.Text = Utilities.GetUnitString(Constants.slopeSymbolUnit, units, false);
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 4]).Child;
                tb.Text = Utilities.GetUnitString(Constants.heightDecimalUnit, units, false);
            }
            else
            {
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 1]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 2]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 4]).Child;
                tb.Text = "";
            }
            tb = (TextBlock)((Decorator)grid.Children[tbRow + 3]).Child;
            tb.Text = Utilities.GetUnitString(Constants.densityUnit, units, false);
            tb = (TextBlock)((Decorator)grid.Children[tbRow + 5]).Child;
            tb.Text = Utilities.GetUnitString(Constants.densityUnit, units, false);
            // The units column follows the same EFP/phi split as the titles and values.
            if (soilAnalysisType == App.analysisTypeEfp)
            {
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 6]).Child;
                tb.Text = Utilities.GetUnitString(Constants.efpUnit, units, false);
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 7]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 8]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 9]).Child;
                tb.Text = "";
            }
            else
            {
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 6]).Child;
                tb.Text = "";
                if (units == Constants.siUnits)
                {
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 7]).Child;
                    tb.Text = Utilities.GetUnitString(Constants.slopeSymbolUnit, units, false);
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 8]).Child;
                    tb.Text = Utilities.GetUnitString(Constants.slopeSymbolUnit, units, false);
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 9]).Child;
                    if (soilAnalysisType == App.analysisTypeCoulomb)
                    {
                        tb.Text = Utilities.GetUnitString(Constants.slopeSymbolUnit, units, false);
                    }
                    else
                    {
                        tb.Text = "";
                    }
                }
                else
                {
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 7]).Child;
                    tb.Text = "";
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 8]).Child;
                    tb.Text = "";
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 9]).Child;
                    tb.Text = "";
                }
            }
        }
        /// <summary>
        /// Fills the toe soil results grid in the same three-run layout as the heel page. Without a
        /// slab, it hides the restrained row (the last row) and the rows the toe method does not
        /// use. With a slab, it hides the ignore-height row and the method rows and shows the
        /// restrained text.
        /// </summary>
        public void DrawResultsPageToeSoil(
            App app,
            Grid grid,
            int units,
            int numRows,
            int resultsPageToeIgnoreSoilRow,
            int resultsPageToeSoilCoulombRankineStartRow)
        {
            TextBlock tb;
            int tbRow = 0;
            bool isEnglish = true;
            if (units == Constants.englishUnits)
            {
                isEnglish = true;
            }
            else
            {
                isEnglish = false;
            }

            // show all rows
            for (int i = 0; i < numRows; i++)
            {
                grid.RowDefinitions[i].Height = GridLength.Auto;
            }
            // hide rows in certain cases
            int r = 0;
            r = resultsPageToeSoilCoulombRankineStartRow;
            if (!useSlab)
            {
                // The last row holds the restrained-from-sliding title, which is needed only with
                // a slab.
                grid.RowDefinitions[numRows - 1].Height = new GridLength(0);
                if (toeSoilAnalysisType == App.analysisTypeEfp)
                {
                    for (int i = r; i < numRows; i++)
                    {
                        grid.RowDefinitions[i].Height = new GridLength(0);
                    }
                }
                else
                {
                    // The phi methods hide the EFP row; Rankine also hides row r + 1, and at rest
                    // hides every row from r + 1 on.
                    grid.RowDefinitions[r - 1].Height = new GridLength(0);
                    if (toeSoilAnalysisType == Constants.soilAnalysisTypeRankineId)
                    {
                        grid.RowDefinitions[r + 1].Height = new GridLength(0);
                    }
                    else if (toeSoilAnalysisType == App.analysisTypeAtRest)
                    {
                        for (int i = r + 1; i < numRows; i++)
                        {
                            grid.RowDefinitions[i].Height = new GridLength(0);
                        }
                    }
                }
            }
            else
            {
                // Slab: collapse the ignore-height row and the rows from r − 2 up to the one
                // before last, keeping the restrained row.
                grid.RowDefinitions[resultsPageToeIgnoreSoilRow].Height = new GridLength(0);
                for (int i = r - 2; i < numRows - 1; i++)
                {
                    grid.RowDefinitions[i].Height = new GridLength(0);
                }
            }

            // titles
            tbRow = 0;
            tb = (TextBlock)((Decorator)grid.Children[tbRow]).Child;
            tb.Text = RetainMaster.Properties.Resources.ResultsToeSoilTitle;
            tb = (TextBlock)((Decorator)grid.Children[tbRow + 1]).Child;
            tb.Text = RetainMaster.Properties.Resources.ResultsSoilHeightTitle;
            // Titles 2–7 depend on the slab flag: ignore height, density, EFP, phi, wall friction
            // and restrained.
            if (!useSlab)
            {
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 2]).Child;
                tb.Text = RetainMaster.Properties.Resources.ResultsToeSoilHeightToIgnoreTitle;
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 3]).Child;
                tb.Text = RetainMaster.Properties.Resources.ResultsSoilDensityTitle;
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 7]).Child;
                tb.Text = "";
                if (toeSoilAnalysisType == App.analysisTypeEfp)
                {
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 4]).Child;
                    tb.Text = RetainMaster.Properties.Resources.ResultsEquivalentFluidPressureTitle;
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 5]).Child;
                    tb.Text = "";
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 6]).Child;
                    tb.Text = "";
                }
                else
                {
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 4]).Child;
                    tb.Text = "";
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 5]).Child;
                    tb.Text = RetainMaster.Properties.Resources.ResultsPhiTitle;
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 6]).Child;
                    if (toeSoilAnalysisType == App.analysisTypeCoulomb)
                    {
                        tb.Text = RetainMaster.Properties.Resources.ResultsWallFrictionTitle;
                    }
                    else
                    {
                        tb.Text = "";
                    }
                }
                // The value column's first cell names the toe method, or is blank with a slab.
                tb = (TextBlock)((Decorator)grid.Children[tbRow + numRows]).Child;
                tb.Text = app.soilAnalysisTypesList[toeSoilAnalysisType].GetName();
            }
            else
            {
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 2]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 4]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 5]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 6]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 7]).Child;
                tb.Text = RetainMaster.Properties.Resources.ResultsRestrainedFromSlidingTitle;
                tb = (TextBlock)((Decorator)grid.Children[tbRow + numRows]).Child;
                tb.Text = "";
            }

            // input values
            tbRow += numRows;
            // The toe height shows in both cases; the other values show only without a slab.
            tb = (TextBlock)((Decorator)grid.Children[tbRow + 1]).Child;
            tb.Text = Utilities.CreateValueString(toeSoilHeight, Constants.heightUnit, units, "N2", false, false, true);
            if (!useSlab)
            {
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 2]).Child;
                tb.Text = Utilities.CreateValueString(toeIgnoreSoilHeight, Constants.heightUnit, units, "N2", false, false, true);
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 3]).Child;
                tb.Text = Utilities.ConvertUnit(toeSoilDensity, Constants.densityUnit, units, 2).ToString("N1");
                if (toeSoilAnalysisType == App.analysisTypeEfp)
                {
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 4]).Child;
                    tb.Text = Utilities.ConvertUnit(toeSoilEfp, Constants.efpUnit, units, 2).ToString("N1");
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 5]).Child;
                    tb.Text = "";
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 6]).Child;
                    tb.Text = "";
                }
                else
                {
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 4]).Child;
                    tb.Text = "";
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 5]).Child;
                    tb.Text = Utilities.CreateValueString(toeSoilPhi, Constants.slopeSymbolUnit, units, "N2", false, isEnglish, true);
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 6]).Child;
                    if (toeSoilAnalysisType == App.analysisTypeCoulomb)
                    {
                        tb.Text = Utilities.CreateValueString(toeSoilWallFriction, Constants.slopeSymbolUnit, units, "N2", false, isEnglish, true);
                    }
                    else
                    {
                        tb.Text = "";
                    }
                }
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 7]).Child;
                tb.Text = "";
            }
            else
            {
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 2]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 4]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 5]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 6]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 7]).Child;
                tb.Text = "";
            }

            // units
            tbRow += numRows;
            // Height units get their own column only in SI, as on the heel page.
            if (units == Constants.siUnits)
            {
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 1]).Child;
                tb.Text = Utilities.GetUnitString(Constants.heightDecimalUnit, units, false);
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 2]).Child;
                tb.Text = Utilities.GetUnitString(Constants.heightDecimalUnit, units, false);
            }
            else
            {
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 1]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 2]).Child;
                tb.Text = "";
            }
            tb = (TextBlock)((Decorator)grid.Children[tbRow + 3]).Child;
            tb.Text = Utilities.GetUnitString(Constants.densityUnit, units, false);
            // The units follow the toe method whether or not a slab is set.
            if (toeSoilAnalysisType == App.analysisTypeEfp)
            {
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 4]).Child;
                tb.Text = Utilities.GetUnitString(Constants.efpUnit, units, false);
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 5]).Child;
                tb.Text = "";
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 6]).Child;
                tb.Text = "";
            }
            else
            {
                tb = (TextBlock)((Decorator)grid.Children[tbRow + 4]).Child;
                tb.Text = "";
                if (units == Constants.siUnits)
                {
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 5]).Child;
                    tb.Text = Utilities.GetUnitString(Constants.slopeSymbolUnit, units, false);
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 6]).Child;
                    if (toeSoilAnalysisType == App.analysisTypeCoulomb)
                    {
                        tb.Text = Utilities.GetUnitString(Constants.slopeSymbolUnit, units, false);
                    }
                    else
                    {
                        tb.Text = "";
                    }
                }
                else
                {
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 5]).Child;
                    tb.Text = "";
                    tb = (TextBlock)((Decorator)grid.Children[tbRow + 6]).Child;
                    tb.Text = "";
                }
            }
        }
    }
}
