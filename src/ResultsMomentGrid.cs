/*
 * Lays out a text grid for moment results and lets the controlling plain load combination fill it.
 * InitializeResultsMomentGrid clears the grid and creates one cell per column and row, column by
 * column. DrawResultsPageMomentGrid then looks up the controlling plain combination from the
 * current calculation and passes it the grid, the units and the row count. Row 0 is bold and spans
 * the full width. Rows 1 and 2 are centred, and later rows are right-aligned in every column but
 * the first.
 */
using System.Windows;
using System.Windows.Controls;

namespace RetainMaster
{
    public class ResultsMomentGrid : ResultsViewGrid

    {
        public ResultsMomentGrid(int numColumns, int numRows) : base(numColumns, numRows)
        {
        }

        public void InitializeResultsMomentGrid()
        {
            double borderTop = 0; double borderLeft = 0; double borderRight = 0; double borderBottom = 0;
            FontWeight weight = FontWeights.Normal;
            HorizontalAlignment hAlign = HorizontalAlignment.Left;
            int colSpan = 1;

            grid.RowDefinitions.Clear();
            grid.ColumnDefinitions.Clear();
            grid.Children.Clear();

            grid.VerticalAlignment = VerticalAlignment.Top;
            grid.FocusVisualStyle = null;

            for (int i = 0; i < numColumns; i++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition());
            }

            for (int j = 0; j < numRows; j++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
            }

            for (int i = 0; i < numColumns; i++)
            {
                weight = FontWeights.Normal;

                for (int j = 0; j < numRows; j++)
                {
                    // Row 0 spans all columns in bold. Cells for columns 1 onward in that row are
                    // still created, so the child count stays numColumns * numRows.
                    switch (j)
                    {
                        case 0:
                        colSpan = numColumns; hAlign = HorizontalAlignment.Left; weight = FontWeights.Bold;
                        break;

                       // Rows 1 and 2 centre their value cells, while column 0 stays left-aligned.
                       case 1:
                       case 2:
                        colSpan = 1;
                        if(i== 0)
                        {
                                hAlign = HorizontalAlignment.Left;
                        }
                        else
                        {
                            hAlign = HorizontalAlignment.Center;
                        }
                        
                        weight = FontWeights.Normal;
                        break;

                        // From row 3 on, value cells are right-aligned.
                        default:
                        colSpan = 1;
                        if (i == 0)
                        {
                            hAlign = HorizontalAlignment.Left;
                        }
                        else
                        {
                            hAlign = HorizontalAlignment.Right;
                        }

                        weight = FontWeights.Normal;
                        break;
                    }

                    CreateResultsViewGridCell(j, i, colSpan, weight, hAlign, borderLeft, borderTop, borderRight, borderBottom);
                }
            }

            SetResultsMomentColumnWidths();
        }

        /// <summary>
        /// Column 0 takes the spare width, and the value columns size to their content.
        /// </summary>
        public void SetResultsMomentColumnWidths()
        {
            for (int i = 0; i < numColumns; i++)
            {
                if (i == 0)
                {
                    grid.ColumnDefinitions[i].Width = new GridLength(1, GridUnitType.Star);
                }
                else
                {
                    grid.ColumnDefinitions[i].Width = GridLength.Auto;
                }
            }
        }

        public void DrawResultsPageMomentGrid(MainWindow mainWindow)
        {
            // The index comes from the current calculation and is used directly on the plain load
            // combination list. That list must therefore be the one the calculation ran on, or the
            // lookup picks a different entry or goes out of range.
            int loadCombinationIndex = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)(RetainMaster.Utilities.StemLoadType.Plain));
            LoadCombination loadCombination = mainWindow.GetLoadCombinationsList((int)(RetainMaster.Utilities.StemLoadType.Plain))[loadCombinationIndex];
            int units = mainWindow.GetUnits();
            // numRows is passed so the combination can fill the grid laid out at initialization.
            loadCombination.DrawResultsReportMomentGrid(grid, units, numRows);
        }

    }
}
