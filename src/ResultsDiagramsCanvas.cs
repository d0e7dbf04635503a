/*
 * Wraps a WPF Canvas supplied by the caller, giving it the passed name and the margins from
 * Constants, and keeps an integer type alongside it. GetCanvas returns that same Canvas reference,
 * so changes made through it affect the caller's object.
 */
using System.Windows.Controls;

namespace RetainMaster {
    public class ResultsDiagramsCanvas {
        //  Data

        private Canvas canvas;
        private int type;

        //  Constructor

        public ResultsDiagramsCanvas(Canvas canvas, string canvasName, int type) {
            this.canvas = canvas;
            this.canvas.Name = canvasName;
            this.type = type;

            //  Set the canvas margins
            this.canvas.Margin = new System.Windows.Thickness(Constants.resultsDiagramsCanvasMarginLeft, Constants.resultsDiagramsCanvasMarginTop, Constants.resultsDiagramsCanvasMarginRight, Constants.resultsDiagramsCanvasMarginBottom);
        }

        //  Public Methods

        public Canvas GetCanvas() {
            return this.canvas;
        }
    }
}
