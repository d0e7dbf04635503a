/*
 * Builds a grid of text cells for the heel soil results and hands the drawing to the loads object.
 * InitializeResultsHeelSoilGrid must run first. It clears the grid, creates one cell per column
 * and row, column by column, and records the two start rows. DrawResultsPageHeelSoilGrid later
 * passes those start rows on with the grid. Column 0 takes the spare width, while the other
 * columns size to their content.
 */
using System.Windows;
using System.Windows.Controls;
using WpfClipboardDataObject = System.Windows.DataObject;
using WinFormsClipboardDataObject = System.Windows.Forms.DataObject;
using System.Resources;

namespace RetainMaster
{
    class ResultsHeelSoilGrid : ResultsViewGrid

    {
        /// <summary>
        /// Start row passed unchanged to DrawResultsPageHeelSoil. The layout in this class does not
        /// use it.
        /// </summary>
        int resultsPageHeelSoilCoulombRankineStartRow;
        /// <summary>
        /// Start row used twice: the layout gives every row from this one on cells that span the
        /// full width, and the drawing call receives it too.
        /// </summary>
        int resultsPageHeelSoilUseVerticalComponentStartRow;

        public ResultsHeelSoilGrid(int numColumns, int numRows) : base(numColumns, numRows)
        {
        }

        public void InitializeResultsHeelSoilGrid(int resultsPageHeelSoilCoulombRankineStartRow, int resultsPageHeelSoilUseVerticalComponentStartRow)
        {
            double borderTop = 0; double borderLeft = 0; double borderRight = 0; double borderBottom = 0;
            FontWeight weight = FontWeights.Normal;
            HorizontalAlignment hAlign = HorizontalAlignment.Left;
            int colSpan = 1;

            // Both values are kept on the instance because DrawResultsPageHeelSoilGrid, called
            // later, has no parameters for them.
            this.resultsPageHeelSoilCoulombRankineStartRow = resultsPageHeelSoilCoulombRankineStartRow;
            this.resultsPageHeelSoilUseVerticalComponentStartRow = resultsPageHeelSoilUseVerticalComponentStartRow;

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

                // Columns 0 and 2 are left-aligned and all other columns right-aligned. The weight
                // is normal in every case.
                switch (i)
                {
                    case 0:
                        hAlign = HorizontalAlignment.Left;
                        weight = FontWeights.Normal;
                        break;

                    case 2:
                        hAlign = HorizontalAlignment.Left;
                        weight = FontWeights.Normal;
                        break;

                    default:
                        hAlign = HorizontalAlignment.Right;
                        weight = FontWeights.Normal;
                        break;
                }

                for (int j = 0; j < numRows; j++)
                {
                    // Example: with 4 columns, 7 rows and a start row of 5, rows 5 and 6 get a
                    // span of 4. Cells are still created in columns 1 to 3 of those rows, so the
                    // child count stays numColumns * numRows.
                    if(j >= resultsPageHeelSoilUseVerticalComponentStartRow)
                    {
                        colSpan = numColumns;
                    }
                    else
                    {
                        colSpan = 1;
                    }

                    CreateResultsViewGridCell(j, i, colSpan, weight, hAlign, borderLeft, borderTop, borderRight, borderBottom);
                }
            }

            SetResultsHeelSoilGridColumnWidths();
        }

        public void SetResultsHeelSoilGridColumnWidths()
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

        /// <summary>
        /// Depends on InitializeResultsHeelSoilGrid having run, so that the cells exist and the
        /// stored start rows are set.
        /// </summary>
        public void DrawResultsPageHeelSoilGrid(App app, Loads loads, int units)
        {
            loads.DrawResultsPageHeelSoil(app, grid, units, numRows, resultsPageHeelSoilCoulombRankineStartRow, resultsPageHeelSoilUseVerticalComponentStartRow);
        }

    }
}
