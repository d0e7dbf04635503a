/*
 * Builds and fills the masonry stem results table: two heading rows (titles, then units), followed
 * by one data row per masonry stem. Columns 2 onward hold the values for each controlling result.
 * InitializeResultsMasonryGrid grows the row count by the number of masonry stems and creates the
 * cells column by column, so child column * numRows + row addresses each cell.
 * DrawResultsMasonryGrid reapplies spans and borders from the current calculation errors, writes
 * the headings, and then has each controlling load combination draw its own row. Both the width
 * routine and the draw step walk the controlling masonry list by position, so its entries must
 * line up with the data rows from row 2 down.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace RetainMaster
{
    public class ResultsMasonryGrid : ResultsViewGrid

    {
        public ResultsMasonryGrid(int numColumns, int numRows) : base(numColumns, numRows)
        {
        }

        public void InitializeResultsMasonryGrid(MainWindow mainWindow)
        {
            double borderTop = 0; double borderBottom = 0; double borderLeft = 0; double borderRight = 0.25;
            FontWeight weight = FontWeights.Normal;
            HorizontalAlignment hAlign = HorizontalAlignment.Right;

            // Each masonry stem adds one row to the count given to the constructor, and numRows
            // keeps the new value for all later index arithmetic. Example: constructed with 2 rows
            // and three masonry stems, the grid gets 5 rows.
            foreach (Stem stem in mainWindow.GetStemList())
            {
                if (stem.GetStemMaterialType() == Constants.materialTypesMasonryId)
                {
                    numRows++;
                }
            }

            grid.RowDefinitions.Clear();
            grid.ColumnDefinitions.Clear();
            grid.Children.Clear();
            grid.FocusVisualStyle = null;

            for (int i = 0; i < numColumns; i++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition());
            }

            for (int j = 0; j < numRows; j++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
            }

            // Every column but the last gets a thin right border.
            for (int i = 0; i < numColumns; i++)
            {

                if (i == numColumns - 1)
                {
                    borderRight = 0;
                }
                else
                {
                    borderRight = 0.25;
                }

                for (int j = 0; j < numRows; j++)
                {
                    // Rows 0 and 1 are centred. Below them, columns 0 and 1 are left-aligned and
                    // the remaining columns right-aligned.
                    if (j < 2)
                    {
                        hAlign = HorizontalAlignment.Center;
                    }
                    else if (i == 0 || i == 1)
                    {
                        hAlign = HorizontalAlignment.Left;
                    }
                    else
                    {
                        hAlign = HorizontalAlignment.Right;
                    }

                    // Bottom rules go under rows 1 to numRows - 2, with none under row 0 or the
                    // last row. Example: with 5 rows, rows 1, 2 and 3 get a bottom rule.
                    if (j > 0 && j < numRows - 1)
                    {
                        borderBottom = 0.25;
                    }
                    else
                    {
                        borderBottom = 0;
                    }

                    CreateResultsViewGridCell(j, i, 1, weight, hAlign, borderLeft, borderTop, borderRight, borderBottom);
                }
            }

            SetResultsMasonryColumnWidths(mainWindow);
        }



        /// <summary>
        /// Besides setting column widths, this sets the span of the column 2 cell in each data row
        /// and the borders of every data cell from the current calculation errors.
        /// DrawResultsMasonryGrid calls it on every draw, so a row whose error clears gets its
        /// normal layout back.
        /// </summary>
        void SetResultsMasonryColumnWidths(MainWindow mainWindow)
        {
            Border border;
            int ii = 0;
            double borderRight = 0.0, borderBottom = 0.0;
            int dataRow;
            // Entry i of this list belongs to data row i; its stem index picks the stem load.
            List<ControllingStemDesignIndex> controllingMasonryStemDesignIndexList = mainWindow.GetCalculateNow().GetControllingMasonryStemDesignIndexList();
            // The loops below touch rows 2 to nStems + 1, so the grid needs at least nStems + 2
            // rows.
            int nStems = controllingMasonryStemDesignIndexList.Count;
            dataRow = -1;
            for (int i = 0; i < nStems; i++)
            {
                dataRow++;
                // When this entry's stem load has a calculation error, its column 2 cell stretches
                // to the end of the row. Otherwise its span goes back to 1. Example: with 5 rows
                // and 15 columns, data row 1 is child 2 * 5 + 2 + 1 = 13, and with an error it
                // spans 13 columns.
                if (mainWindow.GetLoadCombinationsList((int)RetainMaster.Utilities.StemLoadType.Masonry)[controllingMasonryStemDesignIndexList[i].GetLoadCombinationIndex()].GetStemLoadList()[controllingMasonryStemDesignIndexList[i].GetStemIndex()].GetCalculationError() != Constants.noCalculationError)
                {
                    // Child 2 * numRows + 2 + dataRow is column 2, data row dataRow, given that
                    // children are stored column by column.
                    grid.Children[2 * numRows + 2 + dataRow].SetValue(Grid.ColumnSpanProperty, numColumns - 2);
                }
                else
                {
                    grid.Children[2 * numRows + 2 + dataRow].SetValue(Grid.ColumnSpanProperty, 1);
                }
            }

            // Column 1 takes the spare width, and all other columns size to their content.
            for (int i = 0; i < numColumns; i++)
            {
                if (i == 1)
                {
                    grid.ColumnDefinitions[i].Width = new GridLength(1, GridUnitType.Star);
                }
                else
                {
                    grid.ColumnDefinitions[i].Width = GridLength.Auto;
                }

                for (int j = 0; j < nStems; j++)
                {
                    // Child i * numRows + j + 2 is column i, grid row j + 2, which is the data row
                    // of list entry j.
                    ii = i * numRows + j + 2;
                    border = (Border)grid.Children[ii];
                    if (mainWindow.GetLoadCombinationsList((int)RetainMaster.Utilities.StemLoadType.Masonry)[controllingMasonryStemDesignIndexList[j].GetLoadCombinationIndex()].GetStemLoadList()[controllingMasonryStemDesignIndexList[j].GetStemIndex()].GetCalculationError() != Constants.noCalculationError)
                    {
                        // For an error row, columns 2 onward lie under the stretched cell, so
                        // their right borders are cleared. Column 2 keeps a bottom rule except on
                        // the last stem row, and the covered columns get none.
                        if (i > 1 && i < numColumns)
                        {
                            borderRight = 0;
                            if (i == 2 && j < nStems - 1)
                            {
                                borderBottom = 0.25;
                            }
                            else
                            {
                                borderBottom = 0;
                            }
                        }
                        else
                        {
                            // Columns 0 and 1 of an error row keep the usual right border and
                            // whatever bottom border they already have.
                            if (i < numColumns - 1)
                            {
                                borderRight = 0.25;
                            }
                            else
                            {
                                borderRight = 0;
                            }
                            borderBottom = border.BorderThickness.Bottom;
                        }

                        border.BorderThickness = new Thickness(border.BorderThickness.Left, border.BorderThickness.Top, borderRight, borderBottom);
                    }
                    else
                    {
                        // Rows without an error get the standard right borders back, undoing any
                        // change made by an earlier draw in which the row had an error.
                        if (i < numColumns - 1)
                        {
                            borderRight = 0.25;
                        }
                        else
                        {
                            borderRight = 0;
                        }

                        // As the cells were built, only the last stem row has no bottom border.
                        if (j < nStems - 1)
                        {
                            borderBottom = 0.25;
                        }
                        else
                        {
                            borderBottom = 0;
                        }
                        border.BorderThickness = new Thickness(border.BorderThickness.Left, border.BorderThickness.Top, borderRight, borderBottom);
                    }
                }
            }
        }

        /// <summary>
        /// Initialization must already have run. The width routine is called first so that spans
        /// and borders match the current errors before any text is written.
        /// </summary>
        public void DrawResultsMasonryGrid(MainWindow mainWindow)
        {
            ControllingStemDesignIndex controllingStemDesignIndex;

            List<ControllingStemDesignIndex> controllingMasonryStemDesignIndexList = mainWindow.GetCalculateNow().GetControllingMasonryStemDesignIndexList();
            int units = mainWindow.GetUnits();

            SetResultsMasonryColumnWidths(mainWindow);

            // Titles go in row 0 of columns 2 to 14, each numRows children apart, so the grid
            // needs at least 15 columns. Example: with 5 rows, the first title is child 10 and the
            // last is child 70.
            int ii = 2 * numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Properties.Resources.ResultsMasonryDTitle;
            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Properties.Resources.ResultsMasonryAxialTitle;

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Properties.Resources.ResultsMasonryMomentTitle;

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Properties.Resources.ResultsMasonryShearTitle;

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Properties.Resources.ResultsMasonryFaActualTitle;

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Properties.Resources.ResultsMasonryFaAllowableTitle;

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Properties.Resources.ResultsMasonryFbActualTitle;

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Properties.Resources.ResultsMasonryFbAllowableTitle;

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Properties.Resources.ResultsMasonryCsrTitle;

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Properties.Resources.ResultsMasonryFsActualTitle;

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Properties.Resources.ResultsMasonryFsAllowableTitle;

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Properties.Resources.ResultsMasonryFvActualTitle;

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Properties.Resources.ResultsMasonryFvAllowableTitle;



            // Unit strings go in row 1 of the same columns, in the same column order as the
            // titles.
            ii = 2 * numRows + 1;

            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Utilities.GetUnitString((int)RetainMaster.Utilities.UnitsStringType.Length, units);

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Utilities.GetUnitString((int)RetainMaster.Utilities.UnitsStringType.ForcePerLength, units);

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Utilities.GetUnitString((int)RetainMaster.Utilities.UnitsStringType.MomentPerLength, units);

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Utilities.GetUnitString((int)RetainMaster.Utilities.UnitsStringType.ForcePerLength, units);

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Utilities.GetUnitString((int)RetainMaster.Utilities.UnitsStringType.Stress, units);

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Utilities.GetUnitString((int)RetainMaster.Utilities.UnitsStringType.Stress, units);

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Utilities.GetUnitString((int)RetainMaster.Utilities.UnitsStringType.Stress, units);

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Utilities.GetUnitString((int)RetainMaster.Utilities.UnitsStringType.Stress, units);

            ii = ii + numRows;
            // ii advances twice here, so column 10, titled by ResultsMasonryCsrTitle, gets no unit
            // string.
            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Utilities.GetUnitString((int)RetainMaster.Utilities.UnitsStringType.Stress, units);

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Utilities.GetUnitString((int)RetainMaster.Utilities.UnitsStringType.Stress, units);

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Utilities.GetUnitString((int)RetainMaster.Utilities.UnitsStringType.Stress, units);

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Utilities.GetUnitString((int)RetainMaster.Utilities.UnitsStringType.Stress, units);



            // Entry listEntryIndex is drawn by its own masonry load combination into grid row 2 +
            // listEntryIndex. The entry's stem index and calculation values index pick which
            // results fill that row.
            for (int listEntryIndex = 0; listEntryIndex < controllingMasonryStemDesignIndexList.Count; listEntryIndex++)
            {
                controllingStemDesignIndex = controllingMasonryStemDesignIndexList[listEntryIndex];

                mainWindow.GetLoadCombinationsList((int)RetainMaster.Utilities.StemLoadType.Masonry)[controllingStemDesignIndex.GetLoadCombinationIndex()].DrawResultsMasonryGridRow(mainWindow, grid, controllingStemDesignIndex.GetStemIndex(), controllingStemDesignIndex.GetCalculationValuesIndex(), units, numColumns, numRows, 2 + listEntryIndex);
            }
        }



    }
}
