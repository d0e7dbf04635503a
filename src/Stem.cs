/*
 * Holds one retaining-wall stem's shape and reinforcement settings, for either concrete or
 * masonry. Most getters pick concrete or masonry fields by materialType, and masonry values are
 * looked up in App lists keyed by masonryThickness and a grout spacing id. WriteToStream and
 * ReadFromStream persist the inputs in a fixed field order. CalculateRm caches load, arm and
 * moment in fields that GetStemCalculatedValue returns, so it must run before those reads.
 * DrawGeometryView draws the stem, its rebar, dimensions and labels on a WPF Canvas and records
 * the corner points that GetStemShapePoint reads, so it must run before any point lookup.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using RetainMaster.Properties;

namespace RetainMaster
{
    /// <summary>
    /// Inputs for one stem plus two kinds of derived state: the Rm values from CalculateRm and the
    /// drawn corner points. The attribute allows field-level serialization, separate from the
    /// manual binary format in WriteToStream and ReadFromStream.
    /// </summary>
    [Serializable()]
    public class Stem
    {
        /// <summary>
        /// Stem calculation error codes. StemMasonry follows the codes 1 to 6
        /// (Constants.calculation*Error) and StemErrors.ReinforcingRequired (7).
        /// </summary>
        public enum CalculationError { None = Constants.noCalculationError, StemMasonry = 8 }

        /// <summary>
        /// Compared only against enumStemMaterialType.CONCRETE in the getters, so any other value
        /// takes the masonry branch there; the label drawing also checks MASONRY explicitly for the
        /// grout line.
        /// </summary>
        private int materialType;
        private int concreteRebarSize;
        private bool useConcreteRebarSpacing;
        private double concreteRebarSpacing;
        /// <summary>
        /// rmLoad, rmArm and rm are set only by CalculateRm and never written to the stream, so
        /// they stay zero on a freshly built or freshly read stem until CalculateRm runs; Copy
        /// carries their current values over.
        /// </summary>
        private double rmLoad;
        private double rmArm;
        private double rm;
        private int masonryRebarCl;
        private int masonryRebarSize;
        /// <summary>
        /// Also used as the spacing id in the masonry property lookups whenever the grout is not
        /// solid.
        /// </summary>
        private int masonryRebarSpacing;
        private bool masonryGroutSolid;
        private string stemName = "";
        /// <summary>
        /// Height is in feet: CalculateRm uses it directly as feet and the drawing multiplies it by
        /// Constants.inchesInAFoot.
        /// </summary>
        private double height = Constants.stemHeightDefault;
        /// <summary>
        /// Concrete thicknesses are in inches; CalculateRm divides them by 12 to get feet.
        /// </summary>
        private double baseConcreteThickness = Constants.stemConcreteThicknessDefault;
        private double topConcreteThickness = Constants.stemConcreteThicknessDefault;
        private double concreteRebarCl = Constants.stemConcreteRebarClDefault;
        /// <summary>
        /// Masonry size id, matched against GetId() of the masonry dimensions list and
        /// GetMasonryId() of the masonry properties list.
        /// </summary>
        private int masonryThickness = Constants.stemMasonryThicknessDefault;
        private double masonryRebarOtherCl = Constants.stemMasonryRebarOtherClDefault;
        /// <summary>
        /// Filled by DrawGeometryView in the order bottom-toe-side, top-toe-side, top-back,
        /// bottom-back; it stays empty until the first draw.
        /// </summary>
        private List<Point> stemPointsList = new List<Point>();

        /// <summary>
        /// Only the name is set here; every other field keeps its initializer or default until
        /// SetStem is called.
        /// </summary>
        public Stem( string stemName )
        {
            this.SetStemName( stemName );
        }

        public Stem Copy()
        {
            // MemberwiseClone copies every field; apart from the point list they are value types
            // or strings, so nothing else is left shared.
            Stem stemCopy = (Stem)this.MemberwiseClone();
            // Gives the copy its own point list, so a later draw of either stem cannot change the
            // other's shape points.
            stemCopy.stemPointsList = new List<Point>( this.stemPointsList );
            return stemCopy;
        }

        public void SetStemName( string stemName )
        {
            this.stemName = stemName;
        }

        public string GetStemName()
        {
            return this.stemName;
        }

        public bool GetStemMasonryGroutSolid()
        {
            return this.masonryGroutSolid;
        }

        /// <summary>
        /// Writes the inputs in a fixed order that ReadFromStream must read back in exactly the
        /// same order and with the same types; the Rm results and the point list are not written.
        /// </summary>
        public static void WriteToStream( Stem stem, BinaryWriter writer )
        {
            writer.Write( stem.stemName );
            writer.Write( stem.materialType );
            writer.Write( stem.height );
            writer.Write( stem.baseConcreteThickness );
            writer.Write( stem.topConcreteThickness );
            writer.Write( stem.concreteRebarCl );
            writer.Write( stem.concreteRebarSize );
            writer.Write( stem.useConcreteRebarSpacing );
            writer.Write( stem.concreteRebarSpacing );
            writer.Write( stem.masonryThickness );
            writer.Write( stem.masonryRebarCl );
            writer.Write( stem.masonryRebarOtherCl );
            writer.Write( stem.masonryRebarSize );
            writer.Write( stem.masonryRebarSpacing );
            writer.Write( stem.masonryGroutSolid );
        }

        /// <summary>
        /// Reads the fields in the order WriteToStream writes them; a stream that ends early makes
        /// BinaryReader throw EndOfStreamException before any Stem is built.
        /// </summary>
        public static Stem ReadFromStream( BinaryReader reader )
        {
            string newStemName = reader.ReadString();
            int newMaterialType = reader.ReadInt32();
            double newHeight = reader.ReadDouble();
            double newBaseConcreteThickness = reader.ReadDouble();
            double newTopConcreteThickness = reader.ReadDouble();
            double newConcreteRebarCl = reader.ReadDouble();
            int newConcreteRebarSize = reader.ReadInt32();
            bool newUseConcreteRebarSpacing = reader.ReadBoolean();
            double newConcreteRebarSpacing = reader.ReadDouble();
            int newMasonryThickness = reader.ReadInt32();
            int newMasonryRebarCl = reader.ReadInt32();
            double newMasonryRebarOtherCl = reader.ReadDouble();
            int newMasonryRebarSize = reader.ReadInt32();
            int newMasonryRebarSpacing = reader.ReadInt32();
            bool newMasonryGroutSolid = reader.ReadBoolean();
            Stem newStem = new Stem(newStemName);
            // SetStem takes the top thickness before the base thickness, which is the reverse of
            // the stream order, so the two values are swapped here into their parameter slots.
            newStem.SetStem( newMaterialType, newHeight, newTopConcreteThickness, newBaseConcreteThickness, newConcreteRebarCl, newConcreteRebarSize, 
                newUseConcreteRebarSpacing, newConcreteRebarSpacing, newMasonryThickness, newMasonryRebarCl, newMasonryRebarOtherCl, newMasonryRebarSize, newMasonryRebarSpacing, 
                newMasonryGroutSolid );
            return newStem;
        }

        /// <summary>
        /// Copies every input field out through ref parameters; the parameter order matches
        /// SetStem, not the stream layout.
        /// </summary>
        public void GetStem( ref int materialType, ref double height, ref double topConcreteThickness, ref double baseConcreteThickness, ref double concreteRebarCl, ref int concreteRebarSize,
            ref bool useConcreteRebarSpacing, ref double concreteRebarSpacing, ref int masonryThickness, ref int masonryRebarCl, ref double masonryRebarOtherCl, ref int masonryRebarSize, ref int masonryRebarSpacing,
            ref bool masonryGroutSolid )
        {
            materialType = this.materialType;
            height = this.height;
            topConcreteThickness = this.topConcreteThickness;
            baseConcreteThickness = this.baseConcreteThickness;
            concreteRebarCl = this.concreteRebarCl;
            concreteRebarSize = this.concreteRebarSize;
            useConcreteRebarSpacing = this.useConcreteRebarSpacing;
            concreteRebarSpacing = this.concreteRebarSpacing;
            masonryThickness = this.masonryThickness;
            masonryRebarCl = this.masonryRebarCl;
            masonryRebarOtherCl = this.masonryRebarOtherCl;
            masonryRebarSize = this.masonryRebarSize;
            masonryRebarSpacing = this.masonryRebarSpacing;
            masonryGroutSolid = this.masonryGroutSolid;
        }

        /// <summary>
        /// Overwrites every input field without checking any values and without recomputing the
        /// cached Rm results.
        /// </summary>
        public void SetStem( int materialType, double height, double topConcreteThickness, double baseConcreteThickness, double concreteRebarCl, int concreteRebarSize,
            bool useConcreteRebarSpacing, double concreteRebarSpacing, int masonryThickness, int masonryRebarCl, double masonryRebarOtherCl, int masonryRebarSize, int masonryRebarSpacing,
            bool masonryGroutSolid )
        {
            this.materialType = materialType;
            this.height = height;
            this.topConcreteThickness = topConcreteThickness;
            this.baseConcreteThickness = baseConcreteThickness;
            this.concreteRebarCl = concreteRebarCl;
            this.concreteRebarSize = concreteRebarSize;
            this.useConcreteRebarSpacing = useConcreteRebarSpacing;
            this.concreteRebarSpacing = concreteRebarSpacing;
            this.masonryThickness = masonryThickness;
            this.masonryRebarCl = masonryRebarCl;
            this.masonryRebarOtherCl = masonryRebarOtherCl;
            this.masonryRebarSize = masonryRebarSize;
            this.masonryRebarSpacing = masonryRebarSpacing;
            this.masonryGroutSolid = masonryGroutSolid;
        }

        /// <summary>
        /// Changes only the size field for the current material, so the other material's size is
        /// kept and comes back if the material is switched.
        /// </summary>
        public void SetStemRebar( int rebarSize )
        {
            if( materialType == (int)Constants.enumStemMaterialType.CONCRETE )
            {
                concreteRebarSize = rebarSize;
            }
            else
            {
                masonryRebarSize = rebarSize;
            }
        }

        public int GetStemMaterialType()
        {
            return this.materialType;
        }

        public double GetStemHeight()
        {
            return this.height;
        }

        /// <summary>
        /// For concrete this returns the stored base or top thickness in inches; for masonry the
        /// flag is ignored and the thickness comes from the dimensions entry whose id equals
        /// masonryThickness, so a masonry stem has the same top and base thickness.
        /// </summary>
        public double GetStemThickness( bool isBaseThickness, App app )
        {
            if( materialType == (int)Constants.enumStemMaterialType.CONCRETE )
            {
                if( isBaseThickness )
                {
                    return baseConcreteThickness;
                }
                else
                {
                    return topConcreteThickness;
                }
            }
            else
            {
                return app.GetMasonryDimensionsList().Find( x => x.GetId() == masonryThickness ).GetThickness();
            }
        }

        /// <summary>
        /// Masonry returns masonryRebarOtherCl; masonryRebarCl is not read here.
        /// </summary>
        public double GetStemRebarCl()
        {
            if( materialType == (int)Constants.enumStemMaterialType.CONCRETE )
            {
                return concreteRebarCl;
            }
            else
            {
                return masonryRebarOtherCl;
            }
        }

        public int GetStemRebarSize()
        {
            if( materialType == (int)Constants.enumStemMaterialType.CONCRETE )
            {
                return concreteRebarSize;
            }
            else
            {
                return masonryRebarSize;
            }
        }

        public bool GetStemUseConcreteRebarSpacing()
        {
            return useConcreteRebarSpacing;
        }

        public double GetStemConcreteRebarSpacing()
        {
            return concreteRebarSpacing;
        }

        public int GetStemMasonryRebarSpacing()
        {
            return masonryRebarSpacing;
        }

        /// <summary>
        /// CalculateRm multiplies the concrete result by a cross-section area and the masonry
        /// result by a height, so the first acts as a weight per volume and the second as a weight
        /// per unit of wall face.
        /// </summary>
        public double GetMaterialWeight( App app, MainWindow mainWindow )
        {
            if( materialType == (int)Constants.enumStemMaterialType.CONCRETE )
            {
                return mainWindow.GetMaterialProperties().GetMaterialPropertiesProperty( Constants.concreteWeightType );
            }
            else
            {
                int blockWeight = mainWindow.GetMaterialProperties().GetMasonryBlockWeight();
                int spacingId = -1;
                // Solid grout selects the SOLID spacing row in place of the rebar spacing row;
                // GetEquivalentThickness and GetR choose the id the same way, so the three must
                // change together.
                if( masonryGroutSolid )
                {
                    spacingId = (int)( Constants.enumMasonryGroutSpacing.SOLID );
                }
                else
                {
                    spacingId = masonryRebarSpacing;
                }
                // Finds the properties row that matches both the thickness id and the spacing id,
                // then passes it the block weight chosen in the material properties.
                return app.GetMasonryPropertiesList().Find( x =>
                    x.GetMasonryId() == masonryThickness &&
                    x.GetMasonrySpacingId() == spacingId ).GetMasonryBlockWeight( blockWeight );
            }
        }

        /// <summary>
        /// Uses the same thickness-and-spacing lookup as GetMaterialWeight and returns that row's
        /// equivalent thickness.
        /// </summary>
        public double GetEquivalentThickness( App app )
        {
            int spacingId = -1;
            if( masonryGroutSolid )
            {
                spacingId = (int)( Constants.enumMasonryGroutSpacing.SOLID );
            }
            else
            {
                spacingId = masonryRebarSpacing;
            }
            return app.GetMasonryPropertiesList().Find( x => x.GetMasonryId() == masonryThickness &&
                x.GetMasonrySpacingId() == spacingId ).GetEquivalentThickness();
        }

        /// <summary>
        /// Uses the same thickness-and-spacing lookup as GetMaterialWeight and returns that row's R
        /// value.
        /// </summary>
        public double GetR ( App app )
        {
            int spacingId = -1;
            if( masonryGroutSolid )
            {
                spacingId = (int)( Constants.enumMasonryGroutSpacing.SOLID );
            }
            else
            {
                spacingId = masonryRebarSpacing;
            }
            return app.GetMasonryPropertiesList().Find( x => x.GetMasonryId() == masonryThickness &&
                x.GetMasonrySpacingId() == spacingId ).GetR();
        }

        /// <summary>
        /// Computes the stem's resisting load and its lever arm, measured from the toe end
        /// (toeWidth is added to each arm), and stores both along with their product. Masonry
        /// example: height 6 ft, weight 80 and thickness 7.625 in give rmLoad 480, an arm of 3 +
        /// 7.625 / 12 / 2 ≈ 3.318 ft with a 3 ft toe, and rm ≈ 1592.5.
        /// </summary>
        public void CalculateRm( App app, MainWindow mainWindow, double baseHeight, double toeWidth )
        {
            double materialWeight = GetMaterialWeight( app, mainWindow );
            if( materialType == (int)Constants.enumStemMaterialType.CONCRETE )
            {
                double topThicknessFeet = topConcreteThickness / 12.0;
                double baseThicknessFeet = baseConcreteThickness / 12.0;
                // height in feet
                rmLoad = materialWeight * Utilities.TrapezoidArea( topThicknessFeet, baseThicknessFeet, height );
                // TrapezoidCx gets the base thickness first and the top thickness second with a
                // zero third argument, while TrapezoidArea gets top, base, height; its result is
                // an offset from the stem's toe-side face, to which the toe width is added.
                rmArm = toeWidth + Utilities.TrapezoidCx( baseThicknessFeet, topThicknessFeet, 0 );
            }
            else
            {
                // height in feet
                rmLoad = height * materialWeight;
                // A masonry stem is uniform, so the arm sits at half its thickness, converted from
                // inches to feet.
                rmArm = toeWidth + GetStemThickness( true, app ) / 12.0 / 2;
            }
            rm = rmLoad * rmArm;
        }

        /// <summary>
        /// Returns whichever cached value the type constant selects; an unknown type returns 0, as
        /// does any value read before CalculateRm runs.
        /// </summary>
        public double GetStemCalculatedValue( int stemCalculatedValueType )
        {
            switch( stemCalculatedValueType )
            {
                case Constants.stemRmLoadType:
                {
                    return rmLoad;
                }
                case Constants.stemRmArmType:
                {
                    return rmArm;
                }
                case Constants.stemRmType:
                {
                    return rm;
                }
            }
            return 0;
        }

        /// <summary>
        /// Measures the clear-cover label and the rebar label that DrawGeometryView prints under
        /// the thickness line and returns the wider of the two widths.
        /// </summary>
        public double GetMaxTextLineLength( MainWindow mainWindow, App app, int canvasId )
        {
            string rebarClText = "";
            string rebarText = "";
            double length = 0.0;
            CanvasTextBlock canvasTextBlock = new CanvasTextBlock( false, canvasId );
            
            rebarClText = CreateRebarClString( mainWindow.GetUnits() );
            rebarText = CreateRebarString( mainWindow, app );

            canvasTextBlock.Text = rebarClText;
            length = Math.Max( length, canvasTextBlock.MeasureText().Width );
            canvasTextBlock.Text = rebarText;
            return Math.Max( length, canvasTextBlock.MeasureText().Width );
        }

        /// <summary>
        /// Measures the height dimension text using the same LENGTH and "N2" formatting that
        /// DrawGeometryView uses when it prints that dimension.
        /// </summary>
        public double GetMaxDimensionLineLength( int units, int canvasId )
        {
            CanvasTextBlock canvasTextBlock = new CanvasTextBlock( false, canvasId );
            canvasTextBlock.Text = Utilities.CreateValueString( height, (int)Constants.enumUnitTypes.LENGTH, units, "N2", false, true, true ); 
            return canvasTextBlock.MeasureText().Width;
        }

        /// <summary>
        /// Valid positions are 0 to 3, and only after DrawGeometryView has run; on an empty list
        /// the indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public Point GetStemShapePoint( int position )
        {
            return stemPointsList[position];
        }

        /// <summary>
        /// Thickness change in inches per inch of height. Example: base 12 in, top 8 in and height
        /// 6 ft, with 12 inches in a foot, give 4 / 72 ≈ 0.056; a masonry stem always gives 0.
        /// </summary>
        public double GetStemSlope( MainWindow mainWindow, App app )
        {
            return ( GetStemThickness( true, app ) - GetStemThickness( false, app ) ) / ( height * Constants.inchesInAFoot );
        }

        /// <summary>
        /// Combines the clear-cover title with the material's clear cover, formatted as a small
        /// length to two decimals.
        /// </summary>
        private string CreateRebarClString( int units )
        {
            return Resources.RebarClTitle + Utilities.CreateValueString( GetStemRebarCl(), (int)Constants.enumUnitTypes.SMALLLENGTH,
                units, "N2", false, true, true );
        }

        /// <summary>
        /// Both spacing values and the spacing flag go to Utilities in either case; the third
        /// argument is true only for concrete, and the size comes from the current material.
        /// </summary>
        private string CreateRebarString( MainWindow mainWindow, App app )
        {
            string text = "";
            if( materialType == (int)Constants.enumStemMaterialType.CONCRETE )
            {
                text = Utilities.CreateRebarString( concreteRebarSize, 0, true, concreteRebarSpacing,
                    useConcreteRebarSpacing, masonryRebarSpacing, mainWindow, app );
            }
            else
            {
                text = Utilities.CreateRebarString( masonryRebarSize, 0, false, concreteRebarSpacing,
                    useConcreteRebarSpacing, masonryRebarSpacing, mainWindow, app );
            }
            return text;
        }

        /// <summary>
        /// Adds the stem polygon to the canvas, then, on the geometry canvas or the full-geometry
        /// results canvas, adds rebar lines, a height dimension, labels and a clickable label area.
        /// The event handlers are attached only when the canvas is a geometry view. Each call
        /// rebuilds stemPointsList.
        /// </summary>
        public void DrawGeometryView( Canvas geometryView, double baseHeight, double baseThickness, Footing footing, bool isRestrained, MainWindow mainWindow, App app )
        {
            double textHeight = 0.0;
            double oneCharHeight = 0.0;
            double rebarClInchesScaled = 0.0;
            double toeWidthInchesScaled = 0.0;
            double mainHeightInchesScaled = 0.0;
            double baseHeightInchesScaled = 0.0;
            double baseThicknessInchesScaled = 0.0;
            double topThicknessInchesScaled = 0.0;
            double dimLineOffset = 0.0;
            double dimLineHorizLength = 0.0;
            double lapLengthScaled = 0.0;
            double topCoverScaled = 0.0;
            Brush fillBrush = null;
            ContextMenu contextMenu = ( ContextMenu )mainWindow.Resources["StemContextMenu"];
            // The canvas name decides the text measuring context and whether the editing handlers
            // are attached.
            int canvasId = Utilities.GetCanvasId( geometryView.Name );
            bool isGeometryView = Utilities.IsGeometryViewCanvas( geometryView.Name );

            // The height of a sample "12" serves as the line spacing for the stacked labels below.
            textHeight = new CanvasTextBlock( false, canvasId ) { Text = "12" }.MeasureText().Height;
            oneCharHeight = new CanvasTextBlock( true, canvasId ) { Text = "12" }.MeasureText().Height;
            int units = mainWindow.GetUnits();
            double scale = mainWindow.GetScale();
            double maxTextLineLength = mainWindow.GetMaxTextLineLength();
            double maxDimLineLength = mainWindow.GetMaxDimensionLineLength();
            Point startPoint = mainWindow.GetStartPoint();
            dimLineOffset = Constants.dimLineOffset * scale;
            dimLineHorizLength = Constants.horizontalDimLineLength * scale;

            // The lap length is one foot and the top cover is 3 inches, both scaled to canvas
            // units.
            lapLengthScaled = Constants.inchesInAFoot * scale;
            topCoverScaled = 3.0 * scale;
            rebarClInchesScaled = GetStemRebarCl() * scale;
            // Toe width and heights are stored in feet, so they are converted to inches before
            // scaling; the thicknesses are already in inches.
            toeWidthInchesScaled = footing.GetFootingProperty( Constants.toeWidthType ) * Constants.inchesInAFoot * scale;
            mainHeightInchesScaled = height * Constants.inchesInAFoot * scale;
            baseHeightInchesScaled = baseHeight * Constants.inchesInAFoot * scale;
            baseThicknessInchesScaled = GetStemThickness( true, app ) * scale;
            topThicknessInchesScaled = GetStemThickness( false, app ) * scale;

            // determine which colored brush to use
            if( materialType == (int)Constants.enumStemMaterialType.CONCRETE )
            {
                // FromArgb takes alpha, red, green and blue in that order, so the constant arrays
                // hold four bytes in that order.
                fillBrush = new SolidColorBrush( Color.FromArgb( Constants.concreteColor[0], Constants.concreteColor[1], Constants.concreteColor[2], Constants.concreteColor[3] ) );
            }
            else
            {
                fillBrush = new SolidColorBrush( Color.FromArgb( Constants.masonryColor[0], Constants.masonryColor[1], Constants.masonryColor[2], Constants.masonryColor[3] ) );
            }

            Polygon stemPolygon = new Polygon();

            // WPF y grows downward, so heights are subtracted from startPoint.Y. The toe-side face
            // (p1 to p2) is vertical, and the back face runs from the base thickness at p4 to the
            // top thickness at p3.
            Point p1 = new Point( startPoint.X + toeWidthInchesScaled, startPoint.Y - baseHeightInchesScaled );
            Point p2 = new Point( startPoint.X + toeWidthInchesScaled, startPoint.Y - baseHeightInchesScaled - mainHeightInchesScaled );
            Point p3 = new Point( startPoint.X + toeWidthInchesScaled + topThicknessInchesScaled, startPoint.Y - baseHeightInchesScaled - mainHeightInchesScaled );
            Point p4 = new Point( startPoint.X + toeWidthInchesScaled + baseThicknessInchesScaled, startPoint.Y - baseHeightInchesScaled );
            // Clearing first stops repeated draws from adding more points and keeps indexes 0 to 3
            // pointing at this draw's corners.
            stemPointsList.Clear();
            stemPointsList.Add( p1 );
            stemPointsList.Add( p2 );
            stemPointsList.Add( p3 );
            stemPointsList.Add( p4 );

            PointCollection polyPointCollection = new PointCollection();
            polyPointCollection.Add( p1 );
            polyPointCollection.Add( p2 );
            polyPointCollection.Add( p3 );
            polyPointCollection.Add( p4 );

            stemPolygon.Stroke = new SolidColorBrush( Color.FromArgb( Constants.edgeColor[0], Constants.edgeColor[1], Constants.edgeColor[2], Constants.edgeColor[3] ) );
            stemPolygon.Fill = fillBrush;
            stemPolygon.StrokeThickness = Constants.edgeThickness;
            stemPolygon.Points = polyPointCollection;
            // The polygon, the rebar lines and the label area all take the stem's name, so each
            // carries the same name to the shared handlers.
            stemPolygon.Name = stemName;

            // editing is only available in the geometry view
            if( isGeometryView )
            {
                stemPolygon.ToolTip = Resources.ToolTipStem;
                stemPolygon.MouseEnter += new System.Windows.Input.MouseEventHandler( mainWindow.SetCursorToHand );
                stemPolygon.MouseLeave += new System.Windows.Input.MouseEventHandler( mainWindow.SetCursorToArrow );
                stemPolygon.MouseDown += new MouseButtonEventHandler( mainWindow.CanvasView_EditStem );
                stemPolygon.ContextMenu = contextMenu;
            }
            geometryView.Children.Add( stemPolygon );

            // rebar
            double t1x = 0.0;
            double t1y = 0.0;
            double t2x = 0.0;
            double t2y = 0.0;
            // dx/dy of the back face. Example at scale 1 with top 8 in, base 12 in and height 6
            // ft: (-4) / (-72) ≈ 0.056; it is 0 when the two thicknesses are equal.
            double m = ( p3.X - p4.X ) / ( p3.Y - p4.Y ); // slope of stem face
            Stem stemAbove = mainWindow.GetStemAbove( this );
            double t3y = 0.0;
            double t4y = 0.0;
            double mAbove = 0.0;
            double stemAboveThicknessInchesScaled = 0.0;
            double stemAboveRebarClInchesScaled = 0.0;
            double stemAboveRebarT1x = 0.0;
            double stemAboveRebarT2x = 0.0;
            Line rebarLine1 = null;
            Line rebarLine2 = null;
            
            // Rebar and its lap bar are drawn only on the geometry canvas and the full-geometry
            // results canvas.
            if( ( isGeometryView ) || ( geometryView.Name == Resources.TabResultsFullGeometryCanvasName ) )
            {
                // An unrestrained stem gets its bar inset by the clear cover from the back face,
                // and a restrained stem from the toe-side face.
                if( !isRestrained )
                {
                    t1x = startPoint.X + toeWidthInchesScaled + baseThicknessInchesScaled - rebarClInchesScaled;
                    // The bar's top ends topCoverScaled below the top, where the sloped back face
                    // lies m × topCover further out. With m ≈ 0.056 and a 3 in cover at scale 1,
                    // that is about 0.17 in.
                    t2x = startPoint.X + toeWidthInchesScaled + topThicknessInchesScaled - rebarClInchesScaled + m * topCoverScaled;

                    if( stemAbove != null )
                    {
                        // Same slope formula as GetStemSlope, applied to the stem above.
                        mAbove = ( stemAbove.GetStemThickness( true, app ) - stemAbove.GetStemThickness( false, app ) ) / ( stemAbove.GetStemHeight() * Constants.inchesInAFoot );
                        stemAboveThicknessInchesScaled = stemAbove.GetStemThickness( true, app ) * scale;
                        stemAboveRebarClInchesScaled = stemAbove.GetStemRebarCl() * scale;

                        stemAboveRebarT1x = startPoint.X + toeWidthInchesScaled + stemAboveThicknessInchesScaled - stemAboveRebarClInchesScaled;
                        // The upper stem's bar runs one lap length down into this stem and follows
                        // the upper stem's back-face slope over that distance.
                        stemAboveRebarT2x = stemAboveRebarT1x + mAbove * lapLengthScaled;
                    }
                }
                else
                {
                    // The toe-side face is vertical, so the restrained bar is vertical and both of
                    // its ends share one x.
                    t1x = startPoint.X + toeWidthInchesScaled + rebarClInchesScaled;
                    t2x = t1x;

                    if( stemAbove != null )
                    {
                        stemAboveRebarClInchesScaled = stemAbove.GetStemRebarCl() * scale;

                        stemAboveRebarT1x = startPoint.X + toeWidthInchesScaled + stemAboveRebarClInchesScaled;
                        stemAboveRebarT2x = stemAboveRebarT1x;
                    }
                }

                if( baseHeight == 0 )
                {
                    t1y = startPoint.Y;
                }
                else
                {
                    t1y = p1.Y;
                }
                // The bar stops the top cover below the top of this stem.
                t2y = p2.Y + topCoverScaled;

                rebarLine1 = Utilities.DrawCanvasLine( t1x, t1y, t2x, t2y, (int)Constants.enumLineWidths.THICK, geometryView, mainWindow );

                if( stemAbove != null )
                {
                    // The lap bar starts at this stem's top, which is the bottom of the stem
                    // above, and extends one lap length downward.
                    t3y = p2.Y;
                    t4y = t3y + lapLengthScaled;
                    rebarLine2 = Utilities.DrawCanvasLine( stemAboveRebarT1x, t3y, stemAboveRebarT2x, t4y, (int)Constants.enumLineWidths.THICK, geometryView, mainWindow );
                }
            

                // re bar
                if( isGeometryView )
                {
                    // Gives the bars the same name, tooltip, cursor and edit handlers as the
                    // polygon, so clicking a bar acts like clicking the stem.
                    rebarLine1.Name = stemName;
                    rebarLine1.ToolTip = Resources.ToolTipStem;
                    rebarLine1.MouseEnter += new System.Windows.Input.MouseEventHandler( mainWindow.SetCursorToHand );
                    rebarLine1.MouseLeave += new System.Windows.Input.MouseEventHandler( mainWindow.SetCursorToArrow );
                    rebarLine1.MouseDown += new MouseButtonEventHandler( mainWindow.CanvasView_EditStem );
                    rebarLine1.ContextMenu = contextMenu;

                    if( stemAbove != null )
                    {
                        rebarLine2.Name = stemName;
                        rebarLine2.ToolTip = Resources.ToolTipStem;
                        rebarLine2.MouseEnter += new System.Windows.Input.MouseEventHandler( mainWindow.SetCursorToHand );
                        rebarLine2.MouseLeave += new System.Windows.Input.MouseEventHandler( mainWindow.SetCursorToArrow );
                        rebarLine2.MouseDown += new MouseButtonEventHandler( mainWindow.CanvasView_EditStem );
                        rebarLine2.ContextMenu = contextMenu;
                    }
                }
            }

            // draw dimensions
            double dimlineEndx = 0.0;
            double dimlineEndy = 0.0;
            double dimlineStartx = 0.0;
            double dimlineStarty = 0.0;
            double X = 0.0;
            double x1 = 0.0;
            double y1 = 0.0;
            double x2 = 0.0;
            double y2 = 0.0;
            double x12 = 0.0;
            double y12 = 0.0;
            double x13 = 0.0;
            double y13 = 0.0;
            double footingWidthPlusInches = 0.0;

            if( ( isGeometryView ) || ( geometryView.Name == Resources.TabResultsFullGeometryCanvasName ) )
            {
                // height dimension
                X = maxDimLineLength + 8;
                // A horizontal tick at the stem top, a dot where the vertical dimension line
                // starts, and a vertical line down to the stem bottom, with the height text
                // centred along it.
                dimlineStarty = p3.Y;
                dimlineEndx = X + dimLineHorizLength;
                dimlineEndy = dimlineStarty;
                dimlineStartx = X + dimLineOffset;
                x12 = dimlineStartx;
                y12 = dimlineStarty;
                x13 = dimlineStartx;
                y13 = p4.Y;

                Utilities.DrawCanvasLine( X, dimlineStarty, dimlineEndx, dimlineEndy, (int)Constants.enumLineWidths.THIN, geometryView, mainWindow );
                Utilities.DrawCanvasDimensionEllipse( dimlineStartx, dimlineStarty, geometryView );
                Utilities.DrawCanvasLine( x12, y12, x13, y13, (int)Constants.enumLineWidths.THIN, geometryView, mainWindow );
                Utilities.DrawCanvasTextBlock( height, units, (int)Constants.enumUnitTypes.LENGTH, "N2", "", dimlineStartx - dimLineOffset, ( y12 + y13 ) / 2, Constants.alignmentRight, Constants.alignmentMiddle, false, geometryView );

                // The label column sits to the right of the footing. Example: a 3 ft toe gives
                // max(36 + 12, 48) = 48 in, and a 5 ft toe gives 72 in, both then scaled.
                footingWidthPlusInches = Math.Max( footing.GetFootingProperty( Constants.toeWidthType ) * Constants.inchesInAFoot + 12, 48 ) * scale;
                // stem thicknesses dimension
                x1 = startPoint.X + toeWidthInchesScaled + baseThickness * scale + footingWidthPlusInches + 6.0 * scale;
                y1 = p3.Y;
                x2 = x1 + maxTextLineLength;
                y2 = y1;
                Utilities.DrawCanvasLine( x1, y1, x2, y2, (int)Constants.enumLineWidths.THIN, geometryView, mainWindow );

                if( materialType == (int)Constants.enumStemMaterialType.CONCRETE )
                {
                    // A tapered concrete stem prints separate top and base thickness lines, while
                    // a uniform one prints a single thickness line.
                    if( topConcreteThickness != baseConcreteThickness )
                    {
                        Utilities.DrawCanvasTextBlock( topConcreteThickness, units, (int)Constants.enumUnitTypes.SMALLLENGTH, "N2", Resources.TopThicknessTitle, x1, y1, Constants.alignmentLeft, Constants.alignmentTop, false, geometryView );
                        y1 += textHeight;
                        Utilities.DrawCanvasTextBlock( baseConcreteThickness, units, (int)Constants.enumUnitTypes.SMALLLENGTH, "N2", Resources.BaseThicknessTitle, x1, y1, Constants.alignmentLeft, Constants.alignmentTop, false, geometryView );
                    }
                    else
                    {
                        Utilities.DrawCanvasTextBlock( baseConcreteThickness, units, (int)Constants.enumUnitTypes.SMALLLENGTH, "N2", Resources.ThicknessTitle, x1, y1, Constants.alignmentLeft, Constants.alignmentTop, false, geometryView );
                    }
                }
                else // masonry
                {
                    // English units pass the nominal thickness as a number with unit formatting;
                    // other units build the label text from the nominal thickness and the unit
                    // string.
                    if( units == Constants.englishUnits )
                    {
                        Utilities.DrawCanvasTextBlock( app.GetMasonryDimensionsList().Find( x => x.GetId() == masonryThickness ).GetNominalThickness( units ),
                            units, (int)Constants.enumUnitTypes.SMALLLENGTH, "N2", Resources.ThicknessTitle, x1, y1, Constants.alignmentLeft, Constants.alignmentTop, false, geometryView );
                    }
                    else // mm
                    {
                        string text = Resources.ThicknessTitle + app.GetMasonryDimensionsList().Find( x => x.GetId() == masonryThickness ).GetNominalThickness(
                            units ) + " " + Utilities.GetUnitString( (int)Constants.enumUnitTypes.SMALLLENGTH, units, false );
                        Utilities.DrawCanvasTextBlock( text, x1, y1, Constants.alignmentLeft, Constants.alignmentTop, geometryView );
                    }
                }

                // re bar clear cover
                y1 += textHeight;

                Utilities.DrawCanvasTextBlock( CreateRebarClString( units ), x1, y1, Constants.alignmentLeft, Constants.alignmentTop, geometryView ); 

                // re bar
                y1 += textHeight;

                Utilities.DrawCanvasTextBlock( CreateRebarString( mainWindow, app ), x1, y1, Constants.alignmentLeft, Constants.alignmentTop, geometryView );

                // The grout line appears only for a masonry stem with solid grout, and it pushes
                // y1 down one more line.
                if( ( materialType == (int)Constants.enumStemMaterialType.MASONRY ) && ( masonryGroutSolid ) )
                {
                    y1 += textHeight;
                    Utilities.DrawCanvasTextBlock( Resources.GroutSolidTitle, x1, y1, Constants.alignmentLeft, Constants.alignmentTop, geometryView );
                }

                // create mouse-over rectangle
                if( isGeometryView )
                {
                    // A transparent polygon covering the labels, from the label underline to the
                    // bottom of the last text line and as wide as maxTextLineLength, so clicking
                    // the labels opens the stem editor.
                    Polygon tempPolygon = new Polygon();

                    Point tp1 = new Point( x1, dimlineEndy );
                    Point tp2 = new Point( x2, tp1.Y );
                    // Adding one more textHeight to y1 makes the area include the last text line,
                    // since y1 is that line's top.
                    Point tp3 = new Point( tp2.X, y1 + textHeight );
                    Point tp4 = new Point( tp1.X, tp3.Y );

                    PointCollection tpPointCollection = new PointCollection();
                    tpPointCollection.Add( tp1 );
                    tpPointCollection.Add( tp2 );
                    tpPointCollection.Add( tp3 );
                    tpPointCollection.Add( tp4 );

                    tempPolygon.Fill = new SolidColorBrush( System.Windows.Media.Colors.Transparent );
                    tempPolygon.Points = tpPointCollection;
                    tempPolygon.Name = stemName;
                    tempPolygon.ToolTip = Resources.ToolTipStem;
                    tempPolygon.MouseEnter += new System.Windows.Input.MouseEventHandler( mainWindow.SetCursorToHand );
                    tempPolygon.MouseLeave += new System.Windows.Input.MouseEventHandler( mainWindow.SetCursorToArrow );
                    tempPolygon.MouseDown += new MouseButtonEventHandler( mainWindow.CanvasView_EditStem );
                    tempPolygon.ContextMenu = contextMenu;
                    geometryView.Children.Add( tempPolygon );
                }
            }
        }
    }
}
