using System.Windows;
using System.Windows.Media;

namespace RetainMaster
{
    /// <summary>
    /// A TextBlock in the font of the canvas it is drawn on: canvas 0 (geometry view), 1 (full
    /// results view), 2 (results text) or 3 (results diagrams). Any other id gets the geometry
    /// view size.
    /// </summary>
    public class CanvasTextBlock : System.Windows.Controls.TextBlock
    {
        public CanvasTextBlock(bool isBold, int canvasId)
        {
            FontFamily = new FontFamily(Constants.fontFamily);
            FontWeight = isBold ? FontWeights.Bold : FontWeights.Normal;
            switch (canvasId)
            {
                case Constants.resultsFullViewCanvasId:
                    FontSize = Constants.resultsViewCanvasFontSize;
                    break;
                case Constants.resultsViewTextId:
                    FontSize = Constants.resultsViewTextFontSize;
                    break;
                case Constants.resultsDiagramsViewCanvasId:
                    FontSize = Constants.resultsDiagramsViewCanvasFontSize;
                    break;
                default:
                    FontSize = Constants.geometryViewCanvasFontSize;
                    break;
            }
        }

        /// <summary>
        /// Size of the current text. Measuring with no size limit works before the block is added
        /// to a canvas, so callers can place it by its width and height first.
        /// </summary>
        public Size MeasureText()
        {
            Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return DesiredSize;
        }
    }
}
