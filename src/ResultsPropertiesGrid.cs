/*
 * Lays out a text grid for design criteria and material properties and has those objects fill it.
 * InitializeResultsPropertiesGrid creates the cells column by column, with the first and last rows
 * spanning the full width. DrawResultsPagePropertiesGrid then writes the building code into row 0,
 * draws the material properties with the row count, and puts the neglect heel bearing entry in the
 * last row.
 */
using System.Windows;
using System.Windows.Controls;

namespace RetainMaster
{
    public class ResultsPropertiesGrid : ResultsViewGrid

    {
        public ResultsPropertiesGrid(int numColumns, int numRows) : base(numColumns, numRows)
        {
        }

        public void InitializeResultsPropertiesGrid()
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

                // Columns 0 and 2 are left-aligned and all other columns right-aligned, for every
                // row in that column.
                switch (i)
                {
                    case 0:
                    {
                        hAlign = HorizontalAlignment.Left; weight = FontWeights.Normal;
                        break;
                    }
                    case 2:
                    {
                        hAlign = HorizontalAlignment.Left; weight = FontWeights.Normal;
                        break;
                    }
                    default: hAlign = HorizontalAlignment.Right; weight = FontWeights.Normal;
                        break;
                }

                for (int j = 0; j < numRows; j++)
                {
                    // Rows 0 and numRows - 1 span all columns. Example: with 8 rows, rows 0 and 7
                    // span the width and rows 1 to 6 use single cells.
                    if(j==0)
                    {
                        colSpan = numColumns; weight = FontWeights.Normal;
                    }
                    else
                    {
                        colSpan = 1; weight = FontWeights.Normal;
                    }

                    if(j== numRows - 1)
                    {
                        colSpan = numColumns; weight = FontWeights.Normal;
                    }

                    CreateResultsViewGridCell(j, i, colSpan, weight, hAlign, borderLeft, borderTop, borderRight, borderBottom);
                }
            }

            SetResultsPropertiesColumnWidths();
        }

        /// <summary>
        /// Column 0 takes the spare width, and the other columns size to their content.
        /// </summary>
        public void SetResultsPropertiesColumnWidths()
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

        public void DrawResultsPagePropertiesGrid(App app, DesignCriteria designCriteria, MaterialProperties materialProperties, int units)
        {
            // Row 0 and row numRows - 1 are the two full-width rows created at initialization.
            designCriteria.DrawResultsPageBuildingCode(app, grid, 0);
            materialProperties.DrawResultsPageMaterialProperties(app, grid, units, numRows);
            designCriteria.DrawResultsPageNeglectHeelBearing(grid, numRows - 1);
        }

    }
}
