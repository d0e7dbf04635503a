/*
 * Holds the on/off state and depth of a wall restraint, copies it, saves and loads it as a bool
 * followed by a double, and draws it. DrawGeometryView draws nothing when the restraint is off.
 * Otherwise it places a filled triangle at the top stem's left top point, lowered by the scaled
 * depth, and makes it clickable on the geometry view canvas. On views other than the results
 * diagrams, it also adds a dimension line with the depth text.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Input;

namespace RetainMaster
{
  /// <summary>
  /// Whether a restraint is used, and its depth below the top stem's front top corner. The
  /// distance is kept even while the restraint is off.
  /// </summary>
  [Serializable]
  public class WallRestraint
  {
    Boolean useWallRestraint;
    Double distance;

    public WallRestraint() { }

    public WallRestraint Copy()
    {
      WallRestraint wallRestraint = new WallRestraint();
      // Goes through SetWallRestraint, so the copy holds the same two values as a separate object.
      wallRestraint.SetWallRestraint( useWallRestraint, distance );
      return wallRestraint;
    }

    /// <summary>
    /// Writes the flag, then the distance; ReadFromStream reads them in that same order, so both
    /// methods must change together for saved files to stay readable.
    /// </summary>
    static public void WriteToStream( WallRestraint wallRestraint, BinaryWriter writer )
    {
      writer.Write( wallRestraint.useWallRestraint );
      writer.Write( wallRestraint.distance );
    }

    static public WallRestraint ReadFromStream( BinaryReader reader )
    {
      Boolean useWallRestraint = reader.ReadBoolean();
      Double distance = reader.ReadDouble();
      WallRestraint wallRestraint = new WallRestraint();
      wallRestraint.SetWallRestraint( useWallRestraint, distance );
      return wallRestraint;
    }

    /// <summary>
    /// Returns both values through ref parameters, which callers must initialise first, as
    /// WallRestraintDialog.SetValues does.
    /// </summary>
    public void GetWallRestraint( ref Boolean useWallRestraint, ref Double distance )
    {
      useWallRestraint = this.useWallRestraint;
      distance = this.distance;
    }

    public Boolean GetUseWallRestraint()
    {
      return useWallRestraint;
    }

    public Double GetWallRestraintDistance()
    {
      return distance;
    }

    public void SetWallRestraint( Boolean useWallRestraint, Double distance )
    {
      this.useWallRestraint = useWallRestraint;
      this.distance = distance;
    }

    /// <summary>
    /// Returns the same field as GetWallRestraintDistance.
    /// </summary>
    public Double GetDistance()
    {
      return distance;
    }

    /// <summary>
    /// Text for the dimension label; it is empty when the restraint is off, though DrawGeometryView
    /// only calls it after returning early for that case.
    /// </summary>
    String CreateDistanceString( Int32 units )
    {
      if ( useWallRestraint )
        return Utilities.CreateValueString( distance, 0, units,
          "N2", false, true, true );
      return "";
    }

    public Boolean UseWallRestraint()
    {
      return this.useWallRestraint;
    }

    public void DrawGeometryView( Canvas view, MainWindow mainWindow, Stem topStem )
    {
      if ( !useWallRestraint )
        return;

      // Only the geometry view canvas gets the tooltip and mouse handlers; other canvases draw the
      // same shapes without interaction.
      Boolean drawGraphics = Utilities.IsGeometryViewCanvas( view.Name );
      Double scale = mainWindow.GetScale();
      Int32 units = mainWindow.GetUnits();

      Point stemShapePoint = topStem.GetStemShapePoint( Constants.stemLeftTop );
      // xOffset serves as both the triangle's width and the full height of its base.
      Double xOffset = Constants.wallRestraintWidth * scale;
      Double startX = stemShapePoint.X - xOffset;

      // Canvas Y grows downward, so a larger distance draws lower. The distance is in feet, so with
      // a scale of 2 a distance of 2 lands 2 * 12 * 2 = 48 px below the stem point.
      Double startY = stemShapePoint.Y + ( distance * Constants.footToInch * scale );

      Polygon polygon = new Polygon();
      // The triangle's tip touches the stem at the restraint depth and its base lies xOffset to
      // the left, spanning xOffset/2 above and below. With an xOffset of 20, the base corners sit
      // 10 above and 10 below startY.
      Point first = new Point( stemShapePoint.X, startY );
      Point second = new Point( startX, startY + ( xOffset / 2 ) );
      Point third = new Point( startX, startY - ( xOffset / 2 ) );
      PointCollection pointCollection = new PointCollection();
      pointCollection.Add( first );
      pointCollection.Add( second );
      pointCollection.Add( third );
      polygon.Fill = new SolidColorBrush( Color.FromArgb(
        Constants.restraintColor[0],
        Constants.restraintColor[1],
        Constants.restraintColor[2],
        Constants.restraintColor[3] ) );
      polygon.Points = pointCollection;
      if ( drawGraphics )
      {
        polygon.ToolTip = Properties.Resources.ToolTipWallRestraint;
        polygon.MouseEnter += new MouseEventHandler( mainWindow.SetCursorToHand );
        polygon.MouseLeave += new MouseEventHandler( mainWindow.SetCursorToArrow );
        polygon.MouseDown += new MouseButtonEventHandler( mainWindow.CanvasView_EditWallRestraint );
      }
      view.Children.Add( polygon );

      // A restraint at or under the minimum distance, or one on the results diagrams canvas, gets
      // no dimension.
      if ( ( distance > Constants.wallRestraintDistanceMinimum ) && ( Utilities.GetCanvasId( view.Name ) !=
        Constants.resultsDiagramsViewCanvasId ) )
      {
        Double dimLineLength = Constants.horizontalDDimLineLength * scale;
        Double dimLineOffset = Constants.dimLineOffset * scale;
        // Placed from the stem's longest dimension line plus a fixed scaled offset, the horizontal
        // dimension line runs dimLineLength leftward at the restraint depth.
        Double startDimensionX = ( Constants.horizontalDimLineLength * scale ) + 
          topStem.GetMaxDimensionLineLength( units, Utilities.GetCanvasId( view.Name ) );
        Double startDimensionY = startY;
        Double endDimensionX = startDimensionX - dimLineLength;
        Double endDimensionY = startDimensionY;
        Double middleDimensionX = endDimensionX + dimLineOffset;
        Double middleDimensionY = stemShapePoint.Y;
        Double extraDimensionX = middleDimensionX;
        Double extraDimensionY = endDimensionY;
        Utilities.DrawCanvasLine( startDimensionX, startDimensionY, endDimensionX, endDimensionY,
            Constants.typeDimensionLine, view, mainWindow );
        // The vertical leg runs from the stem's top level down to the restraint depth,
        // dimLineOffset right of the horizontal line's end, with a dot at each end; the text sits
        // above the top level.
        Utilities.DrawCanvasLine( middleDimensionX, middleDimensionY, extraDimensionX, extraDimensionY,
          Constants.typeDimensionLine, view, mainWindow );
        Utilities.DrawCanvasDimensionEllipse( middleDimensionX, middleDimensionY, view );
        Utilities.DrawCanvasDimensionEllipse( extraDimensionX, extraDimensionY, view );
        Utilities.DrawCanvasTextBlock( CreateDistanceString( units ), endDimensionX,
          stemShapePoint.Y - dimLineOffset, Constants.alignmentLeft, Constants.alignmentBottom, view );
      }
    }
  }
}
