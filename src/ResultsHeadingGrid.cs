/*
 * Sets up a borderless heading grid with cells created column by column and writes five captions
 * into column 1. It leaves the remaining content to the preferences' title block and the main
 * window's heading, which both draw into the same grid. InitializeResultsHeadingGrid must run
 * before DrawHeaderGrid.
 */
using System.Windows;
using System.Windows.Controls;

namespace RetainMaster
{
    public class ResultsHeadingGrid : ResultsViewGrid
    {
        public ResultsHeadingGrid(int numColumns, int numRows)
            : base(numColumns, numRows)
        {
        }

        /// <summary>
        /// Every column but the last is bold with a right margin of 4. Every column but the first
        /// has a left margin of 4.
        /// </summary>
        public void InitializeResultsHeadingGrid(MainWindow mainWindow)
        {
            FontWeight fontWeight;
            HorizontalAlignment horizontalAlignment;
            double borderLeft = 0;
            double borderTop = 0;
            double borderRight = 0;
            double borderBottom = 0;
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
                    fontWeight = FontWeights.Bold;
                    horizontalAlignment = HorizontalAlignment.Left;
                    rightMargin = 4;
                }
                else
                {
                    fontWeight = FontWeights.Normal;
                    horizontalAlignment = HorizontalAlignment.Left;
                    rightMargin = 0;
                }

                for (int jj = 0; jj < numRows; jj++)
                {
                    CreateResultsViewGridCell(jj, ii, 1, fontWeight, horizontalAlignment, borderLeft, borderTop, borderRight, borderBottom,
                                              leftMargin, 0.0, rightMargin, 0.0);
                }
            }

            // Captions go in column 1, at child indexes numRows to numRows + 4, so the grid needs
            // at least five rows.
            CreateHeaderTitles(1);
            SetResultsViewHeaderColumnWidths(mainWindow);
        }

        private void CreateHeaderTitles(int column)
        {
            // Cells are addressed as column * numRows + row, matching the creation order.
            int firstCellIndex = column * numRows;

            ((TextBlock)((Decorator)grid.Children[firstCellIndex]).Child).Text = RetainMaster.Properties.Resources.HeadingDateTitle;
            ((TextBlock)((Decorator)grid.Children[firstCellIndex + 1]).Child).Text = RetainMaster.Properties.Resources.HeadingProjectNumberTitle;
            ((TextBlock)((Decorator)grid.Children[firstCellIndex + 2]).Child).Text = RetainMaster.Properties.Resources.HeadingProjectTitleTitle;
            ((TextBlock)((Decorator)grid.Children[firstCellIndex + 3]).Child).Text = RetainMaster.Properties.Resources.HeadingCalculationTitleTitle;
            ((TextBlock)((Decorator)grid.Children[firstCellIndex + 4]).Child).Text = RetainMaster.Properties.Resources.HeadingDesignerTitle;
        }

        /// <summary>
        /// Column 0 takes the leftover width, and the rest size to their content.
        /// </summary>
        private void SetResultsViewHeaderColumnWidths(MainWindow mainWindow)
        {
            for (int ii = 0; ii < numColumns; ii++)
            {
                if (ii == 0)
                {
                    grid.ColumnDefinitions[ii].Width = new GridLength(1, GridUnitType.Star);
                }
                else
                {
                    grid.ColumnDefinitions[ii].Width = GridLength.Auto;
                }
            }
        }

        /// <summary>
        /// The title block draws into the grid first, then the heading for the design sheet page.
        /// </summary>
        public void DrawHeaderGrid(App app, MainWindow mainWindow)
        {
            app.preferences.GetTitleBlock().DrawTitleBlock(grid);
            mainWindow.GetHeading().DrawResultsHeading(grid, (int)ResultsPage.ResultsPages.DesignSheet);
        }
    }
}
