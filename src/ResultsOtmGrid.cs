/*
 * Lays out a text grid for overturning results and lets the controlling plain load combination
 * fill it. InitializeResultsOtmGrid clears the grid and builds one cell per column and row, column
 * by column. DrawResultsPageOtmGrid looks up the controlling plain combination from the current
 * calculation and hands it the grid, the units and the row count. The first row is a bold,
 * full-width line. Rows 1 and 2 centre their value cells, and later rows right-align them, with
 * column 0 always left-aligned.
 */
using System.Windows;
using System.Windows.Controls;

namespace RetainMaster
{
    public class ResultsOtmGrid : ResultsViewGrid

    {
        public ResultsOtmGrid(int numColumns, int numRows) : base(numColumns, numRows)
        {
        }

        public void InitializeResultsOtmGrid()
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
                    // Row 0 spans all columns in bold. Its cells in columns 1 onward are still
                    // created, so each column holds numRows children.
                    switch (j)
                    {
                        case 0:
                        colSpan = numColumns; hAlign = HorizontalAlignment.Left; weight = FontWeights.Bold;
                        break;

                       // Rows 1 and 2 centre every column but the first.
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

                        // Rows from 3 on right-align every column but the first.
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

            SetResultsOtmColumnWidths();
        }

        /// <summary>
        /// Column 0 stretches to fill the spare width, and the others fit their content.
        /// </summary>
        public void SetResultsOtmColumnWidths()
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

        public void DrawResultsPageOtmGrid(MainWindow mainWindow)
        {
            // The controlling index is applied straight to the plain list, so that list has to be
            // the one the calculation used.
            int loadCombinationIndex = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)(RetainMaster.Utilities.StemLoadType.Plain));
            LoadCombination loadCombination = mainWindow.GetLoadCombinationsList((int)RetainMaster.Utilities.StemLoadType.Plain)[loadCombinationIndex];
            int units = mainWindow.GetUnits();
            // The row count passed here is the one the layout was built with.
            loadCombination.DrawResultsReportOtmGrid(grid, units, numRows);
        }

    }
}
