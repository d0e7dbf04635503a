using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace RetainMaster
{
    /// <summary>
    /// Represents the footing and the key.
    /// </summary>
    [Serializable]

    public class Footing
    {
        // Footing geometry

        /// <summary>
        /// The footing thickness.
        /// </summary>
        private double thickness = Constants.footingThicknessDefault;

        /// <summary>
        /// The width of the toe.
        /// </summary>
        private double toeWidth = Constants.toeWidthDefault;

        /// <summary>
        /// The width of the heel.
        /// </summary>
        private double heelWidth = Constants.heelWidthDefault;

        // Footing Rebar

        /// <summary>
        /// The toe rebar cover.
        /// </summary>
        private double toeRebarCl = Constants.footingRebarClDefault;

        /// <summary>
        /// The heel rebar cover.
        /// </summary>
        private double heelRebarCl = Constants.footingRebarClDefault;

        /// <summary>
        /// The toe rebar size.
        /// </summary>
        private int toeRebarSize;

        /// <summary>
        /// The heel rebar size.
        /// </summary>
        private int heelRebarSize;

        /// <summary>
        /// Whether to use rebar spacing for the toe.
        /// </summary>
        private bool useToeRebarSpacing;

        /// <summary>
        /// Whether to use rebar spacing for the heel.
        /// </summary>
        private bool useHeelRebarSpacing;

        /// <summary>
        /// The rebar spacing for the toe.
        /// </summary>
        private double toeRebarSpacing;

        /// <summary>
        /// The rebar spacing for the heel.
        /// </summary>
        private double heelRebarSpacing;

        // Key geometry

        /// <summary>
        /// Whether to use a key.
        /// </summary>
        private bool useKey = Constants.useKeyDefault;

        /// <summary>
        /// The key depth.
        /// </summary>
        private double keyDepth = Constants.keyDepthDefault;

        /// <summary>
        /// The key width.
        /// </summary>
        private double keyWidth = Constants.keyWidthDefault;

        /// <summary>
        /// The key location.
        /// </summary>
        private double keyLocation = Constants.keyLocationDefault;

        /// <summary>
        /// The key rebar cover.
        /// </summary>
        private double keyRebarCl = Constants.footingRebarClDefault;

        /// <summary>
        /// The key rebar size.
        /// </summary>
        private int keyRebarSize;

        /// <summary>
        /// Whether to use rebar spacing for the key.
        /// </summary>
        private bool useKeyRebarSpacing;

        /// <summary>
        /// The rebar spacing for the key.
        /// </summary>
        private double keyRebarSpacing;

        // Properties derived during geometry drawing

        /// <summary>
        /// The X coordinate of the right-hand end of the info lines in the footing geometry view.
        /// </summary>
        private double infoLineRightX;

        /// <summary>
        /// The footing dead load. Computed in analysis.
        /// </summary>
        private double footingRmLoad;

        /// <summary>
        /// The footing load moment arm, feet. Computed in analysis.
        /// </summary>
        private double footingRmArm;

        /// <summary>
        /// The footing load moment. Computed in analysis.
        /// </summary>
        private double footingRm;

        /// <summary>
        /// The key dead load. Computed in analysis.
        /// </summary>
        private double keyRmLoad;

        /// <summary>
        /// The key load moment arm, feet. Computed in analysis.
        /// </summary>
        private double keyRmArm;

        /// <summary>
        /// The key load moment. Computed in analysis.
        /// </summary>
        private double keyRm;

        /// <summary>
        /// The bottom left point of the key in the footing geometry view.
        /// </summary>
        private Point keyBottomLeftPoint;

        /// <summary>
        /// Creates a new Footing.
        /// </summary>
        public Footing()
        {
            
        }

        /// <summary>
        /// Create a new copy of a Footing object.
        /// </summary>
        /// <returns>The copy.</returns>
        public Footing Copy()
        {
            // All members are value types, so a memberwise copy is a full copy
            return (Footing)MemberwiseClone();
        }

        /// <summary>
        /// Writes the properties of the specified Footing object to a BinaryWriter.
        /// </summary>
        /// <param name="footing">The Footing object to write.</param>
        /// <param name="writer">The BinaryWriter to write to.</param>
        public static void WriteToStream(Footing footing, BinaryWriter writer)
        {
            // The write order is the file format. ReadFromStream reads the fields back in exactly
            // this order and with these types, so adding, removing or reordering a field here must
            // be matched there, or every field after it is misread.
            writer.Write(footing.thickness);
            writer.Write(footing.toeWidth);
            writer.Write(footing.heelWidth);
            writer.Write(footing.toeRebarCl);
            writer.Write(footing.heelRebarCl);
            writer.Write(footing.toeRebarSize);
            writer.Write(footing.heelRebarSize);
            writer.Write(footing.useToeRebarSpacing);
            writer.Write(footing.useHeelRebarSpacing);
            writer.Write(footing.toeRebarSpacing);
            writer.Write(footing.heelRebarSpacing);
            writer.Write(footing.useKey);
            writer.Write(footing.keyDepth);
            writer.Write(footing.keyWidth);
            writer.Write(footing.keyLocation);
            writer.Write(footing.keyRebarCl);
            writer.Write(footing.keyRebarSize);
            writer.Write(footing.useKeyRebarSpacing);
            writer.Write(footing.keyRebarSpacing);
        }

        /// <summary>
        /// Reads the properties of a Footing from a BinaryReader.
        /// </summary>
        /// <param name="reader">The BinaryReader to read from.</param>
        /// <returns>The Footing object that was read.</returns>
        public static Footing ReadFromStream(BinaryReader reader)
        {
            // Reads must keep the same order and types as WriteToStream. Each double takes 8
            // bytes, each int 4 and each bool 1, so one misplaced read shifts all later values. A
            // stream that ends early throws EndOfStreamException from the BinaryReader.
            double thickness = reader.ReadDouble();
            double toeWidth = reader.ReadDouble();
            double heelWidth = reader.ReadDouble();
            double toeRebarCl = reader.ReadDouble();
            double heelRebarCl = reader.ReadDouble();
            int toeRebarSize = reader.ReadInt32();
            int heelRebarSize = reader.ReadInt32();
            bool useToeRebarSpacing = reader.ReadBoolean();
            bool useHeelRebarSpacing = reader.ReadBoolean();
            double toeRebarSpacing = reader.ReadDouble();
            double heelRebarSpacing = reader.ReadDouble();
            bool useKey = reader.ReadBoolean();
            double keyDepth = reader.ReadDouble();
            double keyWidth = reader.ReadDouble();
            double keyLocation = reader.ReadDouble();
            double keyRebarCl = reader.ReadDouble();
            int keyRebarSize = reader.ReadInt32();
            bool useKeyRebarSpacing = reader.ReadBoolean();
            double keyRebarSpacing = reader.ReadDouble();
            // Derived analysis values and drawing points are not stored. They stay at their
            // defaults until CalculateRm and DrawGeometryView run on the new object.
            Footing footing = new Footing();
            footing.SetFooting(thickness, toeWidth, heelWidth, toeRebarCl, heelRebarCl,
                toeRebarSize, heelRebarSize, useToeRebarSpacing, useHeelRebarSpacing, toeRebarSpacing, heelRebarSpacing,
                useKey, keyDepth, keyWidth, keyLocation, keyRebarCl, keyRebarSize, useKeyRebarSpacing, keyRebarSpacing);
            return footing;
        }

        /// <summary>
        /// Gets specified footing rebar size.
        /// </summary>
        /// <param name="element">The rebar element.</param>
        /// <returns>The rebar size.</returns>
        public int GetFootingRebarSize(int element)
        {
            // An element that is not toe, heel or key returns -1, so callers can tell it apart
            // from a real size.
            int rebarSize = -1;
            switch (element)
            {
                case Constants.ElemFootingToe:
                    rebarSize = toeRebarSize;
                    break;
                case Constants.ElemFootingHeel:
                    rebarSize = heelRebarSize;
                    break;
                case Constants.ElemFootingKey:
                    rebarSize = keyRebarSize;
                    break;
            }
            return rebarSize;
        }

        /// <summary>
        /// Gets specified "use rebar spacing" flag.
        /// </summary>
        /// <param name="element">The rebar element.</param>
        /// <returns>The "use rebar spacing" flag.</returns>
        public bool GetFootingUseRebarSpacing(int element)
        {
            // An element that is not toe, heel or key returns false.
            bool useRebarSpacing = false;
            switch (element)
            {
                case Constants.ElemFootingToe:
                    useRebarSpacing = useToeRebarSpacing;
                    break;
                case Constants.ElemFootingHeel:
                    useRebarSpacing = useHeelRebarSpacing;
                    break;
                case Constants.ElemFootingKey:
                    useRebarSpacing = useKeyRebarSpacing;
                    break;
            }
            return useRebarSpacing;
        }

        /// <summary>
        /// Returns specified footing property.
        /// </summary>
        /// <param name="footingType">Which footing property to get.</param>
        /// <returns>The footing property.</returns>
        public double GetFootingProperty(int footingType)
        {
            // Toe, heel and key widths and locations are in feet (the drawing code multiplies them
            // by 12). Thickness, key width and the covers are in inches.
            switch (footingType)
            {
                case Constants.footingThicknessType:
                    return thickness;
                case Constants.toeWidthType:
                    return toeWidth;
                case Constants.heelWidthType:
                    return heelWidth;
                case Constants.toeRebarClType:
                    return toeRebarCl;
                case Constants.heelRebarClType:
                    return heelRebarCl;
                case Constants.toeRebarSpacingType:
                    return toeRebarSpacing;
                case Constants.heelRebarSpacingType:
                    return heelRebarSpacing;
                // When the key is turned off, every key property reads as 0.0, even if stored key
                // values remain. Code that uses this getter sees no key dimensions. Key rebar size
                // and the key spacing flag are not masked here.
                case Constants.keyDepthType:
                    if (useKey)
                    {
                        return keyDepth;
                    }
                    else
                    {
                        return 0.0;
                    }
                case Constants.keyWidthType:
                    if (useKey)
                    {
                        return keyWidth;
                    }
                    else
                    {
                        return 0.0;
                    }
                case Constants.keyLocationType:
                    if (useKey)
                    {
                        return keyLocation;
                    }
                    else
                    {
                        return 0.0;
                    }
                case Constants.keyRebarClType:
                    if (useKey)
                    {
                        return keyRebarCl;
                    }
                    else
                    {
                        return 0.0;
                    }
                case Constants.keyRebarSpacingType:
                    if (useKey)
                    {
                        return keyRebarSpacing;
                    }
                    else
                    {
                        return 0.0;
                    }
                // An unknown property id returns -1, which is never a valid dimension.
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Returns specified footing calculated value.
        /// </summary>
        /// <param name="footingCalculatedValueType">Which footing calculated value to get.</param>
        /// <returns>The footing calculated value.</returns>
        public double GetFootingCalculatedValue(int footingCalculatedValueType)
        {
            // These values stay 0.0 until CalculateRm has run. An unknown id also returns 0.0.
            switch (footingCalculatedValueType)
            {
                case Constants.footingRmLoadType:
                    return footingRmLoad;
                case Constants.footingRmArmType:
                    return footingRmArm;
                case Constants.footingRmType:
                    return footingRm;
                case Constants.keyRmLoadType:
                    return keyRmLoad;
                case Constants.keyRmArmType:
                    return keyRmArm;
                case Constants.keyRmType:
                    return keyRm;
                default:
                    return 0.0;
            }
        }

        /// <summary>
        /// Gets the "use key" flag.
        /// </summary>
        /// <returns>The "use key" flag.</returns>
        public bool GetFootingUseKey()
        {
            return useKey;
        }

        /// <summary>
        /// Copies the footing members to a set of variables.
        /// </summary>
        /// <param name="thickness">The footing thickness.</param>
        /// <param name="toeWidth">The width of the toe.</param>
        /// <param name="heelWidth">The width of the heel.</param>
        /// <param name="toeRebarCl">The toe rebar cover.</param>
        /// <param name="heelRebarCl">The heel rebar cover.</param>
        /// <param name="toeRebarSize">The toe rebar size.</param>
        /// <param name="heelRebarSize">The heel rebar size.</param>
        /// <param name="useToeRebarSpacing">Whether to use rebar spacing for the toe.</param>
        /// <param name="useHeelRebarSpacing">Whether to use rebar spacing for the heel.</param>
        /// <param name="toeRebarSpacing">The rebar spacing for the toe.</param>
        /// <param name="heelRebarSpacing">The rebar spacing for the heel.</param>
        /// <param name="useKey">Whether to use a key.</param>
        /// <param name="keyDepth">The key depth.</param>
        /// <param name="keyWidth">The key width.</param>
        /// <param name="keyLocation">The key location.</param>
        /// <param name="keyRebarCl">The key rebar cover.</param>
        /// <param name="keyRebarSize">The key rebar size.</param>
        /// <param name="useKeyRebarSpacing">Whether to use rebar spacing for the key.</param>
        /// <param name="keyRebarSpacing">The rebar spacing for the key.</param>
        public void GetFooting(ref double thickness, ref double toeWidth, ref double heelWidth,
            ref double toeRebarCl, ref double heelRebarCl, ref int toeRebarSize, ref int heelRebarSize,
            ref bool useToeRebarSpacing, ref bool useHeelRebarSpacing, ref double toeRebarSpacing, ref double heelRebarSpacing,
            ref bool useKey, ref double keyDepth, ref double keyWidth, ref double keyLocation, ref double keyRebarCl,
            ref int keyRebarSize, ref bool useKeyRebarSpacing, ref double keyRebarSpacing)
        {
            thickness = this.thickness;
            toeWidth = this.toeWidth;
            heelWidth = this.heelWidth;
            toeRebarCl = this.toeRebarCl;
            heelRebarCl = this.heelRebarCl;
            toeRebarSize = this.toeRebarSize;
            heelRebarSize = this.heelRebarSize;
            useToeRebarSpacing = this.useToeRebarSpacing;
            useHeelRebarSpacing = this.useHeelRebarSpacing;
            toeRebarSpacing = this.toeRebarSpacing;
            heelRebarSpacing = this.heelRebarSpacing;
            useKey = this.useKey;
            keyDepth = this.keyDepth;
            keyWidth = this.keyWidth;
            keyLocation = this.keyLocation;
            keyRebarCl = this.keyRebarCl;
            keyRebarSize = this.keyRebarSize;
            useKeyRebarSpacing = this.useKeyRebarSpacing;
            keyRebarSpacing = this.keyRebarSpacing;
        }

        /// <summary>
        /// Sets the footing members from a set of variables.
        /// </summary>
        /// <param name="thickness">The footing thickness.</param>
        /// <param name="toeWidth">The width of the toe.</param>
        /// <param name="heelWidth">The width of the heel.</param>
        /// <param name="toeRebarCl">The toe rebar cover.</param>
        /// <param name="heelRebarCl">The heel rebar cover.</param>
        /// <param name="toeRebarSize">The toe rebar size.</param>
        /// <param name="heelRebarSize">The heel rebar size.</param>
        /// <param name="useToeRebarSpacing">Whether to use rebar spacing for the toe.</param>
        /// <param name="useHeelRebarSpacing">Whether to use rebar spacing for the heel.</param>
        /// <param name="toeRebarSpacing">The rebar spacing for the toe.</param>
        /// <param name="heelRebarSpacing">The rebar spacing for the heel.</param>
        /// <param name="useKey">Whether to use a key.</param>
        /// <param name="keyDepth">The key depth.</param>
        /// <param name="keyWidth">The key width.</param>
        /// <param name="keyLocation">The key location.</param>
        /// <param name="keyRebarCl">The key rebar cover.</param>
        /// <param name="keyRebarSize">The key rebar size.</param>
        /// <param name="useKeyRebarSpacing">Whether to use rebar spacing for the key.</param>
        /// <param name="keyRebarSpacing">The rebar spacing for the key.</param>
        public void SetFooting(double thickness, double toeWidth, double heelWidth,
            double toeRebarCl, double heelRebarCl, int toeRebarSize, int heelRebarSize,
            bool useToeRebarSpacing, bool useHeelRebarSpacing, double toeRebarSpacing, double heelRebarSpacing,
            bool useKey, double keyDepth, double keyWidth, double keyLocation, double keyRebarCl,
            int keyRebarSize, bool useKeyRebarSpacing, double keyRebarSpacing)
        {
            this.thickness = thickness;
            this.toeWidth = toeWidth;
            this.heelWidth = heelWidth;
            this.toeRebarCl = toeRebarCl;
            this.heelRebarCl = heelRebarCl;
            this.toeRebarSize = toeRebarSize;
            this.heelRebarSize = heelRebarSize;
            this.useToeRebarSpacing = useToeRebarSpacing;
            this.useHeelRebarSpacing = useHeelRebarSpacing;
            this.toeRebarSpacing = toeRebarSpacing;
            this.heelRebarSpacing = heelRebarSpacing;
            this.useKey = useKey;
            this.keyDepth = keyDepth;
            this.keyWidth = keyWidth;
            this.keyLocation = keyLocation;
            this.keyRebarCl = keyRebarCl;
            this.keyRebarSize = keyRebarSize;
            this.useKeyRebarSpacing = useKeyRebarSpacing;
            this.keyRebarSpacing = keyRebarSpacing;
        }

        /// <summary>
        /// Sets specified footing rebar size.
        /// </summary>
        /// <param name="element">The rebar element.</param>
        /// <param name="rebarSize">The rebar size.</param>
        public void SetFootingRebar(int element, int rebarSize)
        {
            switch (element)
            {
                case Constants.ElemFootingToe:
                    toeRebarSize = rebarSize;
                    break;
                case Constants.ElemFootingHeel:
                    heelRebarSize = rebarSize;
                    break;
                case Constants.ElemFootingKey:
                    keyRebarSize = rebarSize;
                    break;
            }
        }

        /// <summary>
        /// Calculates the moments due to footing dead loads.
        /// </summary>
        /// <param name="mainWindow">The Main Window object.</param>
        /// <param name="stemThickness">The thickness of the stem.</param>
        public void CalculateRm(MainWindow mainWindow, double stemThickness)
        {
            // The lengths below are in feet, so this weight must be per unit volume in feet for
            // the products to be consistent.
            double concreteWeight = mainWindow.GetMaterialProperties().GetMaterialPropertiesProperty(Constants.concreteWeightType);

            // Footing moments due to dead load
            double length = toeWidth + stemThickness / 12.0 + heelWidth;
            // Thickness is in inches. With the defaults of 7 ft length and 12 in thickness, the
            // load is 7 × 1 × weight = 7 × weight.
            footingRmLoad = length * thickness / 12.0 * concreteWeight;
            // The arm is measured from the toe end of the footing to the centroid of the
            // rectangular section. For a 7 ft length it is 3.5 ft.
            footingRmArm = length / 2.0;
            footingRm = footingRmLoad * footingRmArm;

            // Key Rm = 0 if the key does not exist
            if (useKey)
            {
                // Key depth is in feet and key width is in inches. With the defaults of 1 ft depth
                // and 12 in width, the load is 1 × 1 × weight.
                keyRmLoad = keyDepth * keyWidth / 12.0 * concreteWeight;
                // The arm runs from the toe end to the key's centre: key location (ft) plus half
                // the key width converted to feet. With the defaults, 3 + 0.5 = 3.5 ft.
                keyRmArm = keyLocation + keyWidth / 12.0 / 2.0;
                keyRm = keyRmLoad * keyRmArm;
            }
            else
            {
                // The values are zeroed explicitly so that results from an earlier run with a key
                // do not remain after the key is removed.
                keyRmLoad = 0.0;
                keyRmArm = 0.0;
                keyRm = 0.0;
            }
        }

        /// <summary>
        /// Gets the length of the longest text block in the info line area for a footing.
        /// </summary>
        /// <param name="isRestrained">Whether the wall is restrained at the top.</param>
        /// <param name="mainWindow">The main window object.</param>
        /// <param name="app">The app object.</param>
        /// <param name="canvasId">The specific geometry view canvas to get data for.</param>
        /// <returns>The length, in points.</returns>
        public double GetMaxTextLineLength(bool isRestrained, MainWindow mainWindow, App app, int canvasId)
        {
            int units = mainWindow.GetUnits();

            // The maximum starts at zero, so the measured widths alone decide the result.
            double maxTwoLineDimensions = 0.0;// In points
            CanvasTextBlock testText = new CanvasTextBlock(false, canvasId);

            // An element that does not exist yields an empty string. An empty string measures as
            // narrow, so it cannot raise the maximum.
            testText.Text = GetRebarString(Constants.ElemFootingHeel, mainWindow, app);
            double maxDimensions = Math.Max(maxTwoLineDimensions, testText.MeasureText().Width);

            testText.Text = GetRebarString(Constants.ElemFootingToe, mainWindow, app);
            maxDimensions = Math.Max(maxDimensions, testText.MeasureText().Width);

            testText.Text = GetRebarString(Constants.ElemFootingKey, mainWindow, app);

            // The key string is compared last. Its width is only kept if it is wider than both the
            // heel and toe strings.
            return Math.Max(maxDimensions, testText.MeasureText().Width);
        }

        /// <summary>
        /// Gets the length of the longest dimension line in the geometry for a footing. Assumes the units conversion factor is correct.
        /// </summary>
        /// <param name="units">The units.</param>
        /// <param name="canvasId">The specific geometry view canvas to get data for.</param>
        /// <returns>The length, in points.</returns>
        public double GetMaxDimensionLineLength(int units, int canvasId)
        {
            double maxLength = 0.0;
            CanvasTextBlock testText = new CanvasTextBlock(false, canvasId);

            // Thickness and covers are converted from inches. Key depth is passed with heightUnit
            // because it is stored in feet, the same way the drawing labels it.
            testText.Text = Utilities.CreateValueString(thickness, Constants.UnitsInches, units, "N2", false, true, true);
            maxLength = Math.Max(maxLength, testText.MeasureText().Width);

            // The key depth is measured only while the key is used, as only then is it drawn.
            if (useKey && keyDepth > 0)
            {
                testText.Text = Utilities.CreateValueString(keyDepth, Constants.heightUnit, units, "N2", false, true, true);
                maxLength = Math.Max(maxLength, testText.MeasureText().Width);
            }

            testText.Text = Utilities.CreateValueString(toeRebarCl, Constants.UnitsInches, units, "N2", false, true, true);
            maxLength = Math.Max(maxLength, testText.MeasureText().Width);

            testText.Text = Utilities.CreateValueString(heelRebarCl, Constants.UnitsInches, units, "N2", false, true, true);
            maxLength = Math.Max(maxLength, testText.MeasureText().Width);

            return maxLength;
        }

        /// <summary>
        /// Gets the amount by which the toe and heel rebar clearances' dimension lines extend beyond the standard horizontal dim line length.
        /// </summary>
        /// <param name="units">The units.</param>
        /// <param name="canvasId">The canvas Id.</param>
        /// <returns>Delta X, in points.</returns>
        public double GetRebarClDelta(int units, int canvasId)
        {
            CanvasTextBlock testText = new CanvasTextBlock(false, canvasId);
            testText.Text = Utilities.CreateValueString(toeRebarCl, Constants.UnitsInches, units, "N2", false, true, true);
            // This returns only the excess over the standard short dimension line length. A label
            // that fits returns 0, never a negative value.
            return Math.Max(0.0, testText.MeasureText().Width - Constants.horizontalDDimLineLength);
        }

        /// <summary>
        /// Gets the x-coordinate for the right-hand end of the info lines in the footing geometry view.
        /// </summary>
        /// <returns>The X-coordinate, in points.</returns>
        public double GetInfoLineRightX()
        {
            // This value is only set by DrawGeometryView and stays 0 until the footing has been
            // drawn in a view with info lines.
            return infoLineRightX;
        }

        /// <summary>
        /// Gets the coordinates for the bottom left point of the key in the footing geometry view.
        /// </summary>
        /// <returns>The point, in points.</returns>
        public Point GetKeyBottomLeftPoint()
        {
            // This value is the point from the most recent DrawGeometryView call. Without a key it
            // is the footing's bottom-left corner.
            return keyBottomLeftPoint;
        }

        /// <summary>
        /// Creates the rebar size and spacing string for one element of a footing.
        /// </summary>
        /// <param name="mainWindow">The MainWindow object.</param>
        /// <param name="app">The App object.</param>
        /// <param name="element">The rebar element.</param>
        /// <returns>The rebar string, empty if the element does not exist.</returns>
        private string GetRebarString(int element, MainWindow mainWindow, App app)
        {
            int units = mainWindow.GetUnits();
            string rebarString = "";
            switch (element)
            {
                case Constants.ElemFootingHeel:
                    // A zero-width heel or toe has no bars, so the string stays empty. The
                    // info-line code relies on that empty string to skip the row.
                    if (heelWidth > 0.0)
                    {
                        rebarString = Utilities.CreateRebarString(heelRebarSize, Constants.ElemFootingHeel, true,
                            heelRebarSpacing, useHeelRebarSpacing, Constants.UnitsInFoot, mainWindow, app);
                    }
                    break;
                case Constants.ElemFootingToe:
                    if (toeWidth > 0.0)
                    {
                        rebarString = Utilities.CreateRebarString(toeRebarSize, element, true,
                            toeRebarSpacing, useToeRebarSpacing, Constants.UnitsInFoot, mainWindow, app);
                    }
                    break;
                case Constants.ElemFootingKey:
                    if (useKey)
                    {
                        rebarString = Utilities.CreateRebarString(keyRebarSize, Constants.ElemFootingKey, true,
                            keyRebarSpacing, useKeyRebarSpacing, Constants.UnitsInFoot, mainWindow, app);
                    }
                    break;
            }

            return rebarString;
        }

        /// <summary>
        /// Draws the footing in the Geometry View.
        /// </summary>
        /// <param name="geometryView">The geometry view canvas.</param>
        /// <param name="stemThicknessBase">The thickness of the stem without clearances, inches.</param>
        /// <param name="stemWallSlope">The wall slope.</param>
        /// <param name="stemRebarCl">The rebar clearance of the stem at the front face.</param>
        /// <param name="isRestrained">Whether the wall is restrained at the top.</param>
        /// <param name="mainWindow">The MainWindow object.</param>
        /// <param name="app">The App object.</param>
        public void DrawGeometryView(Canvas geometryView, double stemThicknessBase, double stemWallSlope,
            double stemRebarCl, bool isRestrained, MainWindow mainWindow, App app)
        {
            // Scale converts inches to canvas points. Every feet value is therefore multiplied by
            // 12 before scaling.
            int units = mainWindow.GetUnits();
            double maxTextLineLength = mainWindow.GetMaxTextLineLength();
            double maxDim = mainWindow.GetMaxDimensionLineLength();
            double scale = mainWindow.GetScale();
            Point startPoint = mainWindow.GetStartPoint();
            double dimLineOffset = Constants.dimLineOffset * scale;
            double horizontalDimLineLength = Constants.horizontalDimLineLength * scale;
            double verticalDimLineLength = Constants.verticalDimLineLength * scale;
            double horizontalDDimLineLength = Constants.horizontalDDimLineLength * scale;
            double verticalDDimLineLength = Constants.verticalDDimLineLength * scale;
            // Toe and heel widths are in feet. For example, 3 ft at a scale of 2 gives 3 × 12 × 2
            // = 72 points.
            double toeWidthScaled = toeWidth * 12.0 * scale;
            double heelWidthScaled = heelWidth * 12.0 * scale;
            // Thickness is already in inches, so it is only scaled.
            double thicknessScaled = thickness * scale;
            // The stem base thickness is in inches. The total width is toe + stem + heel in
            // points.
            double totalWidthScaled = toeWidthScaled + heelWidthScaled + stemThicknessBase * scale;
            double keyDepthScaled = 0.0;
            double keyWidthScaled = 0.0;
            double keyLocationScaled = 0.0;
            double keyRebarClScaled = 0.0;
            int canvasId = Utilities.GetCanvasId(geometryView.Name);
            bool isGeometryViewCanvas = Utilities.IsGeometryViewCanvas(geometryView.Name);

            double textHeight = 0.0;
            // The height of a single line of normal text is used to space the stacked info lines
            // and the second row of horizontal dimensions.
            textHeight = new CanvasTextBlock(false, canvasId) { Text = "12" }.MeasureText().Height;

            // The key values stay 0 without a key. All four key corners then fall on the footing
            // bottom, the polygon becomes a plain rectangle, and the dimensions hang from the
            // footing bottom.
            if (useKey)
            {
                keyDepthScaled = keyDepth * 12.0 * scale;
                keyWidthScaled = keyWidth * scale;
                keyLocationScaled = keyLocation * 12.0 * scale;
                keyRebarClScaled = keyRebarCl * scale;
            }

            // Create footing polygon
            Polygon newPolygon = new Polygon();
            // The points are listed clockwise from the top-left corner. The key is notched into
            // the bottom edge between the two bottom corners, so the key points must stay between
            // them in the collection.
            Point ftngTopLeftPoint = new Point(startPoint.X, startPoint.Y);
            Point ftngBottomLeftPoint = new Point(startPoint.X, startPoint.Y + thicknessScaled);
            Point keyTopLeftPoint = new Point(startPoint.X + keyLocationScaled, startPoint.Y + thicknessScaled);
            Point keyBottomLeftPoint = new Point(startPoint.X + keyLocationScaled, startPoint.Y + thicknessScaled + keyDepthScaled);
            Point keyBottomRightPoint = new Point(startPoint.X + keyLocationScaled + keyWidthScaled, startPoint.Y + thicknessScaled + keyDepthScaled);
            Point keyTopRightPoint = new Point(startPoint.X + keyLocationScaled + keyWidthScaled, startPoint.Y + thicknessScaled);
            Point ftngBottomRightPoint = new Point(startPoint.X + totalWidthScaled, startPoint.Y + thicknessScaled);
            Point ftngTopRightPoint = new Point(startPoint.X + totalWidthScaled, startPoint.Y);
            // The key corner is stored for other views, which position items relative to it.
            this.keyBottomLeftPoint = keyBottomLeftPoint;

            // Add points to polygon
            PointCollection myPointCollection = new PointCollection();
            myPointCollection.Add(ftngTopLeftPoint);
            myPointCollection.Add(ftngBottomLeftPoint);
            myPointCollection.Add(keyTopLeftPoint);
            myPointCollection.Add(keyBottomLeftPoint);
            myPointCollection.Add(keyBottomRightPoint);
            myPointCollection.Add(keyTopRightPoint);
            myPointCollection.Add(ftngBottomRightPoint);
            myPointCollection.Add(ftngTopRightPoint);
            newPolygon.Stroke = new SolidColorBrush(Color.FromArgb(Constants.edgeColor[0], Constants.edgeColor[1], Constants.edgeColor[2], Constants.edgeColor[3]));
            newPolygon.Fill = new SolidColorBrush(Color.FromArgb(Constants.concreteColor[0], Constants.concreteColor[1], Constants.concreteColor[2], Constants.concreteColor[3]));
            newPolygon.StrokeThickness = Constants.edgeThickness;
            newPolygon.Points = myPointCollection;

            if (isGeometryViewCanvas)
            {
                newPolygon.ToolTip = Properties.Resources.ToolTipFooting;
                newPolygon.MouseEnter += mainWindow.SetCursorToHand;
                newPolygon.MouseLeave += mainWindow.SetCursorToArrow;
                newPolygon.MouseDown += mainWindow.CanvasView_EditFooting;
            }
            geometryView.Children.Add(newPolygon);

            // Create footing rebar
            double cover = 3.0 * scale;
            double rebarCl = 0.0;
            double x1 = 0.0;
            double y1 = 0.0;
            double x2 = 0.0;
            double y2 = 0.0;
            // The stem bar leans with the wall slope across the depth it runs inside the footing,
            // measured from the top down to the toe bar level. For example, a slope of 0.02 over
            // 12 − 3.5 = 8.5 in gives a horizontal shift of 0.17 in before scaling.
            double stemWallRebarDelta = stemWallSlope * (thickness - toeRebarCl) * scale;
            if (isGeometryViewCanvas || geometryView.Name == Properties.Resources.TabResultsFullGeometryCanvasName)
            {
                // A restrained wall draws a straight stem bar.
                if (isRestrained)
                {
                    stemWallRebarDelta = 0.0;
                }

                // Draw toe rebar
                rebarCl = toeRebarCl * scale;
                Line newLine;
                // Canvas Y grows downward, so the bottom bar sits above the bottom edge by
                // subtracting the cover.
                double y = ftngBottomLeftPoint.Y - rebarCl;// Rebar bottom left point y-coord
                y2 = y;// Rebar bottom right point y-coord
                if (toeWidth > 0.0)
                {
                    double toeX1 = startPoint.X + cover;
                    // The toe bar runs 12 in past the toe into the stem region. It is clamped to
                    // stop 3 in short of the footing's right end when the heel is narrow.
                    x2 = Math.Min(startPoint.X + toeWidthScaled + 12.0 * scale, ftngTopRightPoint.X - cover);
                    newLine = Utilities.DrawCanvasLine(toeX1, y, x2, y2, Constants.typeRebarLine, geometryView, mainWindow);
                    if (isGeometryViewCanvas)
                    {
                        newLine.ToolTip = Properties.Resources.ToolTipFooting;
                        newLine.MouseEnter += mainWindow.SetCursorToHand;
                        newLine.MouseLeave += mainWindow.SetCursorToArrow;
                        newLine.MouseDown += mainWindow.CanvasView_EditFooting;
                    }
                }

                // Draw stem rebar
                x1 = 0.0;
                y1 = startPoint.Y;
                x2 = 0.0;
                // The stem bar runs from the footing top down to the toe bar level.
                y2 = y;
                // On a cantilevered wall the stem bar is near the back face of the stem. On a
                // restrained wall it is near the front face, at the stem cover from the toe side.
                if (!isRestrained)
                {
                    x1 = startPoint.X + toeWidthScaled + (stemThicknessBase - stemRebarCl) * scale;
                }
                else
                {
                    x1 = startPoint.X + toeWidthScaled + stemRebarCl * scale;
                }
                x2 = x1 + stemWallRebarDelta;
                newLine = Utilities.DrawCanvasLine(x1, y1, x2, y2, Constants.typeRebarLine, geometryView, mainWindow);
                if (isGeometryViewCanvas)
                {
                    newLine.ToolTip = Properties.Resources.ToolTipFooting;
                    newLine.MouseEnter += mainWindow.SetCursorToHand;
                    newLine.MouseLeave += mainWindow.SetCursorToArrow;
                    newLine.MouseDown += mainWindow.CanvasView_EditFooting;
                }

                // Draw heel rebar
                if (heelWidth > 0.0)
                {
                    rebarCl = heelRebarCl * scale;
                    double ftngX1 = ftngTopRightPoint.X - cover;
                    // The heel bar is a top bar, placed at the heel cover below the footing top.
                    y = startPoint.Y + rebarCl;
                    y2 = y;
                    // The heel bar extends 12 in past the heel toward the toe. It is clamped to
                    // stay 3 in inside the left end.
                    x2 = Math.Max(ftngTopRightPoint.X - heelWidthScaled - 12.0 * scale, startPoint.X + cover);
                    newLine = Utilities.DrawCanvasLine(ftngX1, y, x2, y2, Constants.typeRebarLine, geometryView, mainWindow);
                    if (isGeometryViewCanvas)
                    {
                        newLine.ToolTip = Properties.Resources.ToolTipFooting;
                        newLine.MouseEnter += mainWindow.SetCursorToHand;
                        newLine.MouseLeave += mainWindow.SetCursorToArrow;
                        newLine.MouseDown += mainWindow.CanvasView_EditFooting;
                    }
                }

                // Draw key rebar
                if (useKey)
                {
                    rebarCl = keyRebarClScaled;
                    double keyX1 = keyTopLeftPoint.X + rebarCl;
                    // The key bar starts at the heel bar level and runs down to 3 in above the key
                    // bottom.
                    y = startPoint.Y + heelRebarCl * scale;
                    y2 = keyBottomLeftPoint.Y - cover;
                    x2 = keyX1;
                    newLine = Utilities.DrawCanvasLine(keyX1, y, x2, y2, Constants.typeRebarLine, geometryView, mainWindow);
                    if (isGeometryViewCanvas)
                    {
                        newLine.ToolTip = Properties.Resources.ToolTipFooting;
                        newLine.MouseEnter += mainWindow.SetCursorToHand;
                        newLine.MouseLeave += mainWindow.SetCursorToArrow;
                        newLine.MouseDown += mainWindow.CanvasView_EditFooting;
                    }
                }
            }

            // Draw dimensions and info lines in the geometry view and the full geometry results view
            if (isGeometryViewCanvas || geometryView.Name == Properties.Resources.TabResultsFullGeometryCanvasName)
            {
                double x1Dim = 0.0;
                double y1Dim = 0.0;
                double x2Dim = 0.0;
                double y2Dim = 0.0;
                double x1Ext = 0.0;
                double y1Ext = 0.0;
                double x2Ext = 0.0;
                double y2Ext = 0.0;
                double x1Line = 0.0;
                double y1Line = 0.0;
                double x2Line = 0.0;
                double y2Line = 0.0;
                CanvasTextBlock testText = new CanvasTextBlock(false, canvasId); // Temporary text block used to compute dimensions of the element.
                double xText = 0.0; // X-coordinate for text block for horizontal dimensions.
                int horizontalAlignment = Constants.alignmentLeft; // Horizontal alignment of text block.

                // Create toe dimension and extensions
                if (toeWidth > 0.0)
                {
                    x1Dim = startPoint.X;
                    // Horizontal dimensions hang below the lowest concrete, which is the key
                    // bottom or the footing bottom when there is no key.
                    y1Dim = keyBottomLeftPoint.Y + dimLineOffset;
                    x2Dim = x1Dim;
                    y2Dim = y1Dim + verticalDimLineLength;
                    x1Ext = startPoint.X + toeWidthScaled;
                    y1Ext = y1Dim;
                    x2Ext = x1Ext;
                    y2Ext = y1Ext + verticalDimLineLength;
                    x1Line = x1Dim;
                    y1Line = y2Dim - dimLineOffset;
                    x2Line = x1Ext;
                    y2Line = y1Line;
                    testText.Text = Utilities.CreateValueString(toeWidth, Constants.heightUnit, units, "N2", false, true, true);
                    // If the label is wider than the span, it is moved to the span's right end
                    // instead of being centred, so it does not crowd the left edge.
                    if (testText.MeasureText().Width > x2Line - x1Line)
                    {
                        xText = x2Line;
                        horizontalAlignment = Constants.alignmentRight;
                    }
                    else
                    {
                        xText = (x1Line + x2Line) / 2.0;
                        horizontalAlignment = Constants.alignmentCenter;
                    }
                    Utilities.DrawCanvasLine(x1Dim, y1Dim, x2Dim, y2Dim, Constants.typeDimensionLine, geometryView, mainWindow);
                    Utilities.DrawCanvasDimensionEllipse(x1Line, y1Line, geometryView);
                    Utilities.DrawCanvasLine(x1Ext, y1Ext, x2Ext, y2Ext, Constants.typeDimensionLine, geometryView, mainWindow);
                    Utilities.DrawCanvasLine(x1Line, y1Line, x2Line, y2Line, Constants.typeDimensionLine, geometryView, mainWindow);
                    Utilities.DrawCanvasDimensionEllipse(x2Line, y2Line, geometryView);
                    Utilities.DrawCanvasTextBlock(toeWidth, units, Constants.heightUnit,
                        "N2", "", xText, y2Line + dimLineOffset, horizontalAlignment, Constants.alignmentTop, false, geometryView);
                }

                // Create heel dimension and extension
                if (heelWidth > 0.0)
                {
                    x1Dim = ftngTopRightPoint.X - heelWidthScaled;
                    y1Dim = keyBottomLeftPoint.Y + dimLineOffset;
                    x2Dim = x1Dim;
                    y2Dim = y1Dim + verticalDimLineLength;
                    x1Ext = startPoint.X + totalWidthScaled;
                    y1Ext = y1Dim;
                    x2Ext = x1Ext;
                    y2Ext = y1Ext + verticalDimLineLength;
                    x1Line = x1Dim;
                    y1Line = y2Dim - dimLineOffset;
                    x2Line = x1Ext;
                    y2Line = y1Line;
                    testText.Text = Utilities.CreateValueString(heelWidth, Constants.heightUnit, units, "N2", false, true, true);
                    // For the heel the overflow goes toward the left end of the span, away from
                    // the footing's right edge.
                    if (testText.MeasureText().Width > x2Line - x1Line)
                    {
                        xText = x1Line;
                        horizontalAlignment = Constants.alignmentLeft;
                    }
                    else
                    {
                        xText = (x1Line + x2Line) / 2.0;
                        horizontalAlignment = Constants.alignmentCenter;
                    }
                    Utilities.DrawCanvasLine(x1Dim, y1Dim, x2Dim, y2Dim, Constants.typeDimensionLine, geometryView, mainWindow);
                    Utilities.DrawCanvasDimensionEllipse(x1Line, y1Line, geometryView);
                    Utilities.DrawCanvasLine(x1Ext, y1Ext, x2Ext, y2Ext, Constants.typeDimensionLine, geometryView, mainWindow);
                    Utilities.DrawCanvasLine(x1Line, y1Line, x2Line, y2Line, Constants.typeDimensionLine, geometryView, mainWindow);
                    Utilities.DrawCanvasDimensionEllipse(x2Line, y2Line, geometryView);
                    Utilities.DrawCanvasTextBlock(heelWidth, units, Constants.heightUnit,
                        "N2", "", xText, y2Line + dimLineOffset, horizontalAlignment, Constants.alignmentTop, false, geometryView);
                }

                // Create key horizontal dimensions and extensions
                if (useKey)
                {
                    // Horizontal dimension to left edge of key
                    if (keyLocation > 0.0)
                    {
                        x1Dim = startPoint.X;
                        // The key dimensions form a second row below the toe and heel row. That
                        // row is offset by one extension length, one text height and two gaps, so
                        // the labels do not overlap.
                        y1Dim = keyBottomLeftPoint.Y + verticalDimLineLength + textHeight + 2.0 * dimLineOffset;
                        x2Dim = x1Dim;
                        y2Dim = y1Dim + verticalDimLineLength;
                        x1Ext = keyBottomLeftPoint.X;
                        y1Ext = y1Dim;
                        x2Ext = x1Ext;
                        y2Ext = y2Dim;
                        x1Line = x1Dim;
                        y1Line = y2Dim - dimLineOffset;
                        x2Line = x1Ext;
                        y2Line = y1Line;
                        testText.Text = Utilities.CreateValueString(keyLocation, Constants.heightUnit, units, "N2", false, true, true);
                        if (testText.MeasureText().Width > x2Line - x1Line)
                        {
                            xText = x2Line;
                            horizontalAlignment = Constants.alignmentRight;
                        }
                        else
                        {
                            xText = (x1Line + x2Line) / 2.0;
                            horizontalAlignment = Constants.alignmentCenter;
                        }
                        Utilities.DrawCanvasLine(x1Dim, y1Dim, x2Dim, y2Dim, Constants.typeDimensionLine, geometryView, mainWindow);
                        Utilities.DrawCanvasDimensionEllipse(x1Line, y1Line, geometryView);
                        Utilities.DrawCanvasLine(x1Ext, y1Ext, x2Ext, y2Ext, Constants.typeDimensionLine, geometryView, mainWindow);
                        Utilities.DrawCanvasLine(x1Line, y1Line, x2Line, y2Line, Constants.typeDimensionLine, geometryView, mainWindow);
                        Utilities.DrawCanvasDimensionEllipse(x2Line, y2Line, geometryView);
                        Utilities.DrawCanvasTextBlock(keyLocation, units, Constants.heightUnit,
                            "N2", "", xText, y2Line + dimLineOffset, horizontalAlignment, Constants.alignmentTop, false, geometryView);
                    }

                    // Horizontal dimension from left edge of key to right edge of key
                    x1Dim = keyBottomLeftPoint.X;
                    y1Dim = keyBottomLeftPoint.Y + verticalDimLineLength + textHeight + 2.0 * dimLineOffset;
                    x2Dim = x1Dim;
                    y2Dim = y1Dim + verticalDimLineLength;
                    x1Ext = keyBottomRightPoint.X;
                    y1Ext = y1Dim;
                    x2Ext = x1Ext;
                    y2Ext = y2Dim;
                    x1Line = x1Dim;
                    y1Line = y2Dim - dimLineOffset;
                    x2Line = x1Ext;
                    y2Line = y1Line;
                    testText.Text = Utilities.CreateValueString(keyWidth, Constants.UnitsInches, units, "N2", false, true, true);
                    if (testText.MeasureText().Width > x2Line - x1Line)
                    {
                        xText = x1Line;
                        horizontalAlignment = Constants.alignmentLeft;
                    }
                    else
                    {
                        xText = (x1Line + x2Line) / 2.0;
                        horizontalAlignment = Constants.alignmentCenter;
                    }
                    // When a location dimension exists, its right extension line already marks the
                    // key's left edge. The left extension is drawn only when there is no location
                    // dimension.
                    if (keyLocation <= 0.0)
                    {
                        Utilities.DrawCanvasLine(x1Dim, y1Dim, x2Dim, y2Dim, Constants.typeDimensionLine, geometryView, mainWindow);
                        Utilities.DrawCanvasDimensionEllipse(x1Line, y1Line, geometryView);
                    }
                    Utilities.DrawCanvasLine(x1Ext, y1Ext, x2Ext, y2Ext, Constants.typeDimensionLine, geometryView, mainWindow);
                    Utilities.DrawCanvasLine(x1Line, y1Line, x2Line, y2Line, Constants.typeDimensionLine, geometryView, mainWindow);
                    Utilities.DrawCanvasDimensionEllipse(x2Line, y2Line, geometryView);
                    Utilities.DrawCanvasTextBlock(keyWidth, units, Constants.UnitsInches,
                        "N2", "", xText, y2Line + dimLineOffset, horizontalAlignment, Constants.alignmentTop, false, geometryView);

                    // Horizontal dimension to key rebar centerline
                    x1Ext = x1Dim + keyRebarClScaled;
                    y1Ext = y1Dim;
                    x2Ext = x1Ext;
                    y2Ext = y1Ext + verticalDDimLineLength;
                    x1Line = x1Dim;
                    y1Line = y2Ext - dimLineOffset;
                    x2Line = x2Ext;
                    y2Line = y1Line;
                    Utilities.DrawCanvasLine(x1Ext, y1Ext, x2Ext, y2Ext, Constants.typeDimensionLine, geometryView, mainWindow);
                    Utilities.DrawCanvasLine(x1Line, y1Line, x2Line, y2Line, Constants.typeDimensionLine, geometryView, mainWindow);
                    Utilities.DrawCanvasDimensionEllipse(x1Line, y1Line, geometryView);
                    Utilities.DrawCanvasDimensionEllipse(x2Line, y2Line, geometryView);
                    Utilities.DrawCanvasTextBlock(keyRebarCl, units, Constants.UnitsInches,
                        "N2", "", x1Dim - dimLineOffset, y1Line, Constants.alignmentRight,
                        Constants.alignmentMiddle, false, geometryView);
                }

                // Create vertical dimensions and extensions
                double x1Top = 0.0;
                double y1Top = 0.0;
                double x2Top = 0.0;
                double y2Top = 0.0;
                double x1Bottom = 0.0;
                double y1Bottom = 0.0;
                double x2Bottom = 0.0;
                double y2Bottom = 0.0;
                double x1Vert = 0.0;
                double y1Vert = 0.0;
                double x2Vert = 0.0;
                double y2Vert = 0.0;

                // Thickness dimension and extensions
                x1Top = maxDim + 8.0;
                y1Top = startPoint.Y;
                x2Top = x1Top + horizontalDimLineLength;
                y2Top = y1Top;
                x1Bottom = x1Top;
                y1Bottom = ftngBottomLeftPoint.Y;
                x2Bottom = x2Top;
                y2Bottom = y1Bottom;
                x1Vert = x1Top + dimLineOffset;
                y1Vert = y1Top;
                x2Vert = x1Vert;
                y2Vert = y2Bottom;

                Utilities.DrawCanvasLine(x1Top, y1Top, x2Top, y2Top, Constants.typeDimensionLine, geometryView, mainWindow);
                Utilities.DrawCanvasDimensionEllipse(x1Vert, y1Vert, geometryView);
                Utilities.DrawCanvasLine(x1Bottom, y1Bottom, x2Bottom, y2Bottom, Constants.typeDimensionLine, geometryView, mainWindow);
                Utilities.DrawCanvasLine(x1Vert, y1Vert, x2Vert, y2Vert, Constants.typeDimensionLine, geometryView, mainWindow);
                Utilities.DrawCanvasDimensionEllipse(x2Vert, y2Vert, geometryView);
                Utilities.DrawCanvasTextBlock(thickness, units, Constants.UnitsInches,
                    "N2", "", x1Vert - dimLineOffset, (y1Vert + y2Vert) / 2.0, Constants.alignmentRight,
                    Constants.alignmentMiddle, false, geometryView);

                // Key depth dimension
                if (useKey)
                {
                    // The key depth dimension reuses the thickness dimension's bottom extension as
                    // its top. This chains the two dimensions, so this step must follow the
                    // thickness dimension.
                    x1Top = x1Bottom;
                    y1Top = y1Bottom;
                    x2Top = x2Bottom;
                    y2Top = y2Bottom;
                    x1Bottom = x1Top;
                    y1Bottom = keyBottomLeftPoint.Y;
                    x2Bottom = x2Top;
                    y2Bottom = y1Bottom;
                    x1Vert = x1Top + dimLineOffset;
                    y1Vert = y1Top;
                    x2Vert = x1Vert;
                    y2Vert = y2Bottom;
                    Utilities.DrawCanvasLine(x1Bottom, y1Bottom, x2Bottom, y2Bottom, Constants.typeDimensionLine, geometryView, mainWindow);
                    Utilities.DrawCanvasLine(x1Vert, y1Vert, x2Vert, y2Vert, Constants.typeDimensionLine, geometryView, mainWindow);
                    Utilities.DrawCanvasDimensionEllipse(x2Vert, y2Vert, geometryView);
                    // Key depth is in feet and is labelled with heightUnit, unlike the inch
                    // dimensions.
                    Utilities.DrawCanvasTextBlock(keyDepth, units, Constants.heightUnit,
                        "N2", "", x1Vert - dimLineOffset, (y1Vert + y2Vert) / 2.0, Constants.alignmentRight,
                        Constants.alignmentMiddle, false, geometryView);
                }

                // Toe rebar clearance dimension
                if (toeWidth > 0.0)
                {
                    rebarCl = toeRebarCl * scale;
                    // The cover dimensions use the shorter secondary extension, aligned to the
                    // right end of the main extension lines.
                    x1Top = maxDim + horizontalDimLineLength - horizontalDDimLineLength + 8.0;
                    y1Top = ftngBottomLeftPoint.Y - rebarCl;
                    x2Top = maxDim + horizontalDimLineLength + 8.0;
                    y2Top = y1Top;
                    x1Bottom = x1Top;
                    y1Bottom = ftngBottomLeftPoint.Y;
                    x2Bottom = x2Top;
                    y2Bottom = y1Bottom;
                    x1Vert = x1Top + dimLineOffset;
                    y1Vert = y1Top;
                    x2Vert = x1Vert;
                    y2Vert = y2Bottom;
                    Utilities.DrawCanvasLine(x1Top, y1Top, x2Top, y2Top, Constants.typeDimensionLine, geometryView, mainWindow);
                    Utilities.DrawCanvasLine(x1Vert, y1Vert, x2Vert, y2Vert, Constants.typeDimensionLine, geometryView, mainWindow);
                    Utilities.DrawCanvasDimensionEllipse(x1Vert, y1Vert, geometryView);
                    Utilities.DrawCanvasDimensionEllipse(x2Vert, y2Vert, geometryView);
                    Utilities.DrawCanvasTextBlock(toeRebarCl, units, Constants.UnitsInches,
                        "N2", "", x1Bottom, y1Bottom + dimLineOffset, Constants.alignmentLeft,
                        Constants.alignmentTop, false, geometryView);
                }

                // Heel rebar clearance dimension
                if (heelWidth > 0.0)
                {
                    rebarCl = heelRebarCl * scale;
                    x1Top = maxDim + horizontalDimLineLength - horizontalDDimLineLength + 8.0;
                    y1Top = startPoint.Y;
                    x2Top = maxDim + horizontalDimLineLength + 8.0;
                    y2Top = y1Top;
                    x1Bottom = x1Top;
                    y1Bottom = y1Top + rebarCl;
                    x2Bottom = x2Top;
                    y2Bottom = y1Bottom;
                    x1Vert = x1Top + dimLineOffset;
                    y1Vert = y1Top;
                    x2Vert = x1Vert;
                    y2Vert = y2Bottom;
                    Utilities.DrawCanvasLine(x1Bottom, y1Bottom, x2Bottom, y2Bottom, Constants.typeDimensionLine, geometryView, mainWindow);
                    Utilities.DrawCanvasLine(x1Vert, y1Vert, x2Vert, y2Vert, Constants.typeDimensionLine, geometryView, mainWindow);
                    Utilities.DrawCanvasDimensionEllipse(x1Vert, y1Vert, geometryView);
                    Utilities.DrawCanvasDimensionEllipse(x2Vert, y2Vert, geometryView);
                    Utilities.DrawCanvasTextBlock(heelRebarCl, units, Constants.UnitsInches,
                        "N2", "", x1Top, y1Top - dimLineOffset, Constants.alignmentLeft,
                        Constants.alignmentBottom, false, geometryView);
                }

                // Draw rebar info lines
                double x = Math.Max(heelWidth * 12.0 + 12.0, 48.0) * scale;
                x1 = 0.0;
                y1 = 0.0;
                x2 = 0.0;
                y2 = 0.0;
                x1 = startPoint.X + toeWidthScaled + stemThicknessBase * scale + x + 6.0 * scale;
                y1 = startPoint.Y;
                // The line length is the widest rebar string supplied by the main window, so all
                // rows fit above it.
                x2 = x1 + maxTextLineLength;
                y2 = y1;
                Utilities.DrawCanvasLine(x1, y1, x2, y2, Constants.typeDimensionLine, geometryView, mainWindow);

                // Set point to enable the rebar description to be selected
                infoLineRightX = x2;

                // Place rebar info lines
                string rebarString = GetRebarString(Constants.ElemFootingHeel, mainWindow, app);
                // Rows for elements that do not exist are skipped, and the remaining rows close up
                // without gaps. The fixed order is heel, toe, key.
                if (rebarString.Length > 0)
                {
                    Utilities.DrawCanvasTextBlock(rebarString, x1, y1, Constants.alignmentLeft, Constants.alignmentTop, geometryView);
                    y1 += textHeight;
                }
                rebarString = GetRebarString(Constants.ElemFootingToe, mainWindow, app);
                if (rebarString.Length > 0)
                {
                    Utilities.DrawCanvasTextBlock(rebarString, x1, y1, Constants.alignmentLeft, Constants.alignmentTop, geometryView);
                    y1 += textHeight;
                }
                rebarString = GetRebarString(Constants.ElemFootingKey, mainWindow, app);
                if (rebarString.Length > 0)
                {
                    Utilities.DrawCanvasTextBlock(rebarString, x1, y1, Constants.alignmentLeft, Constants.alignmentTop, geometryView);
                    y1 += textHeight;
                }

                // Make the info line area tooltipable in the geometry view
                if (isGeometryViewCanvas)
                {
                    Polygon infoLinePolygon = new Polygon();
                    Point infoP1 = new Point(x1, startPoint.Y);
                    Point infoP2 = new Point(x2, infoP1.Y);
                    // After the rows above, y1 is already at the bottom of the last string.
                    Point infoP3 = new Point(infoP2.X, y1);
                    Point infoP4 = new Point(infoP1.X, infoP3.Y);
                    PointCollection infoPoints = new PointCollection();
                    infoPoints.Add(infoP1);
                    infoPoints.Add(infoP2);
                    infoPoints.Add(infoP3);
                    infoPoints.Add(infoP4);
                    // The fill is transparent rather than null, so the polygon still receives
                    // mouse events across its whole area.
                    infoLinePolygon.Fill = new SolidColorBrush(Colors.Transparent);
                    infoLinePolygon.Points = infoPoints;
                    infoLinePolygon.ToolTip = Properties.Resources.ToolTipFooting;
                    infoLinePolygon.MouseEnter += mainWindow.SetCursorToHand;
                    infoLinePolygon.MouseLeave += mainWindow.SetCursorToArrow;
                    infoLinePolygon.MouseDown += mainWindow.CanvasView_EditFooting;
                    geometryView.Children.Add(infoLinePolygon);
                }
            }
        }
    }
}
