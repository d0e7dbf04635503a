using System.Windows;
using System.Windows.Controls;

namespace RetainMaster
{
    /// <summary>
    /// Page heading: column 0 is left for the title block and the bold labels sit in column 1, with
    /// the last column holding the heading values.
    /// </summary>
    public class ResultsHeadingGrid : ResultsViewGrid
    {
        public ResultsHeadingGrid(int numColumns, int numRows)
            : base(numColumns, numRows)
        {
            return;
        }

        public void InitializeResultsHeadingGrid(MainWindow mainWindow)
        {
            FontWeight w;
            HorizontalAlignment h;
            double l = 0;
            double r = 0;
            double t = 0;
            double b = 0;
            double leftMargin = 0;
            double rightMargin = 0;

            grid.RowDefinitions.Clear();
            grid.ColumnDefinitions.Clear();
            grid.Children.Clear();
            grid.FocusVisualStyle = null;

            for (int ii = 0; ii < numColumns; ii++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition());
            }

            for (int ii = 0; ii < numRows; ii++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
            }

            // Every column except the last holds bold labels; the last holds the plain values.
            for (int ii = 0; ii < numColumns; ii++)
            {
                if (ii == 0)
                {
                    leftMargin = 0;
                }
                else
                {
                    leftMargin = 4.0;
                }
                if (ii != (numColumns - 1))
                {
                    w = FontWeights.Bold;
                    h = HorizontalAlignment.Left;
                    rightMargin = 4;
                }
                else
                {
                    w = FontWeights.Normal;
                    h = HorizontalAlignment.Left;
                    rightMargin = 0;
                }

                for (int jj = 0; jj < numRows; jj++)
                {
                    CreateResultsViewGridCell(jj, ii, 1, w, h, l, r, t, b,
                                              leftMargin, 0.0, rightMargin, 0.0);
                }
            }

            // Labels go in column 1, at children 1 * numRows onward, because cells are stored
            // column by column.
            CreateHeaderTitles(1);
            SetResultsViewHeaderColumnWidths(mainWindow);
            return;
        }

        /// <summary>
        /// Writes the five heading labels down one column; numRows must be at least 5 or the labels
        /// spill into the next column.
        /// </summary>
        private void CreateHeaderTitles(int column)
        {
            int jj = column * numRows;

            ((TextBlock)((Decorator)grid.Children[jj]).Child).Text = RetainMaster.Properties.Resources.HeadingDateTitle;
            ((TextBlock)((Decorator)grid.Children[jj + 1]).Child).Text = RetainMaster.Properties.Resources.HeadingProjectNumberTitle;
            ((TextBlock)((Decorator)grid.Children[jj + 2]).Child).Text = RetainMaster.Properties.Resources.HeadingProjectTitleTitle;
            ((TextBlock)((Decorator)grid.Children[jj + 3]).Child).Text = RetainMaster.Properties.Resources.HeadingCalculationTitleTitle;
            ((TextBlock)((Decorator)grid.Children[jj + 4]).Child).Text = RetainMaster.Properties.Resources.HeadingDesignerTitle;
            return;
        }

        private void SetResultsViewHeaderColumnWidths(MainWindow mainWindow)
        {
            for (int ii = 0; ii < numColumns; ii++)
            {
                if (ii == 0)
                {
                    // Column 0 takes the spare width and the label and value columns size to their
                    // text.
                    grid.ColumnDefinitions[ii].Width = new GridLength(1, GridUnitType.Star);
                }
                else
                {
                    grid.ColumnDefinitions[ii].Width = GridLength.Auto;
                }
            }
            return;
        }

        /// <summary>
        /// The title block and the heading values are drawn by their own objects straight into this
        /// grid.
        /// </summary>
        public void DrawHeaderGrid(App app, MainWindow mainWindow)
        {
            app.preferences.GetTitleBlock().DrawTitleBlock(grid);
            mainWindow.GetHeading().DrawResultsHeading(grid, (int)ResultsPage.ResultsPages.DesignSheet);
            return;
        }
    }
}
