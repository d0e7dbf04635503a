/*
 * Lays out and fills a table of the selected load combination names: plain combinations in column
 * 0, seismic in column 1 and masonry in column 2. InitializeResultsLoadCombinationsGrid sizes the
 * grid from the current selections. It also records whether any stem is masonry, a flag the width
 * and draw steps both read. DrawResultsLoadCombinationsGrid then writes a heading into row 0 of
 * each of those columns and the names below it. It relies on the row count and flag set at
 * initialization, so the selections and stems should not change between the two calls.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WpfClipboardDataObject = System.Windows.DataObject;
using WinFormsClipboardDataObject = System.Windows.Forms.DataObject;
using System.Resources;

namespace RetainMaster

{
    public class ResultsLoadCombinationsGrid : ResultsViewGrid

    {
        /// <summary>
        /// True when any stem has the masonry material type. When false, column 2 gets zero width
        /// and no masonry names are written.
        /// </summary>
        bool hasMasonryStem;

        public ResultsLoadCombinationsGrid(int numColumns, int numRows) : base(numColumns, numRows)
        {
        }

        public void InitializeResultsLoadCombinationsGrid(MainWindow mainWindow)
        {
            double borderTop = 0; double borderBottom = 0; double borderLeft = 0; double borderRight = 0.25;
            int selectedCount = 0; int maximumSelectedCount = 0;
            FontWeight weight = FontWeights.Normal;
            HorizontalAlignment hAlign = HorizontalAlignment.Right;

            // Cleared before the scan so that a grid rebuilt after the stems change does not keep
            // an earlier true value. The loop stops at the first masonry stem found.
            hasMasonryStem = false;
            foreach (Stem stem in mainWindow.GetStemList())
            {
                if (stem.GetStemMaterialType() == Constants.materialTypesMasonryId)
                {
                    hasMasonryStem = true;
                    break;
                }
            }

            maximumSelectedCount = 0;
            selectedCount = 0;

            // Each list fills its own column from row 1 down. The rows needed below the heading
            // therefore equal the largest selected count across the lists, not their sum.
            foreach (LoadCombination loadCombination in mainWindow.GetLoadCombinationsList((int)RetainMaster.Utilities.StemLoadType.Plain))
            {
                if (loadCombination.GetIsSelected())
                {
                    selectedCount++;
                }
            }

            maximumSelectedCount = Math.Max(maximumSelectedCount, selectedCount);
            selectedCount = 0;

            foreach (LoadCombination loadCombination in mainWindow.GetLoadCombinationsList((int)RetainMaster.Utilities.StemLoadType.Seismic))
            {
                if (loadCombination.GetIsSelected())
                {
                    selectedCount++;
                }
            }

            maximumSelectedCount = Math.Max(maximumSelectedCount, selectedCount);
            selectedCount = 0;

            // The masonry list counts only when a masonry stem exists, which matches the column
            // being hidden otherwise.
            if (hasMasonryStem)
            {
                foreach (LoadCombination loadCombination in mainWindow.GetLoadCombinationsList((int)RetainMaster.Utilities.StemLoadType.Masonry))
                {
                    if (loadCombination.GetIsSelected())
                    {
                        selectedCount++;
                    }
                }

                maximumSelectedCount = Math.Max(maximumSelectedCount, selectedCount);
            }

            // numRows is changed on the instance, and the draw method's column offsets (numRows, 2
            // * numRows) depend on the new value. Example: starting from 1 row, with 3 plain and 2
            // seismic selections, the grid gets 1 + 3 = 4 rows.
            numRows = numRows + maximumSelectedCount;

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

            // Every column but the last gets a thin right border to separate the lists.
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

                hAlign = System.Windows.HorizontalAlignment.Left;

                for (int j = 0; j < numRows; j++)
                {
                    // Only row 0, the heading row, gets a bottom rule.
                    if (j == 0)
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

            SetResultsLoadCombinationsColumnWidths(mainWindow);
        }

        void SetResultsLoadCombinationsColumnWidths(MainWindow mainWindow)
        {
            for (int i = 0; i < numColumns; i++)
            {
                // Without a masonry stem, column 2 collapses to zero width. The other columns
                // share the width equally as star columns.
                if (!hasMasonryStem && i == 2)
                {
                    grid.ColumnDefinitions[i].Width = new GridLength(0);
                }
                else
                {
                    grid.ColumnDefinitions[i].Width = new GridLength(1, GridUnitType.Star);
                }
            }
        }

        public void DrawResultsLoadCombinationsGrid(MainWindow mainWindow)
        {
            // Cells were added column by column, one child per cell, so child column * numRows +
            // row is read here as a Border wrapping a TextBlock. Headings go at children 0,
            // numRows and 2 * numRows, which is row 0 of columns 0, 1 and 2.
            int ii = 0;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Properties.Resources.ResultsLoadCombinationsStabilityTitle;

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Properties.Resources.ResultsLoadCombinationsConcreteTitle;

            ii = ii + numRows;
            ((TextBlock)((Border)grid.Children[ii]).Child).Text = RetainMaster.Properties.Resources.ResultsLoadCombinationsMasonryTitle;

            // Plain names start at child 1, row 1 of column 0. The index advances only for
            // selected combinations, so the names pack together without gaps.
            ii = 1;
            foreach (LoadCombination loadCombination in mainWindow.GetLoadCombinationsList((int)RetainMaster.Utilities.StemLoadType.Plain))
            {
                if (loadCombination.GetIsSelected())
                {
                    ((TextBlock)((Border)grid.Children[ii]).Child).Text = loadCombination.GetName();
                    ii++;
                }
            }

            // numRows + 1 is row 1 of column 1. Example: with 4 rows this is child 5.
            ii = numRows + 1;
            foreach (LoadCombination loadCombination in mainWindow.GetLoadCombinationsList((int)RetainMaster.Utilities.StemLoadType.Seismic))
            {
                if (loadCombination.GetIsSelected())
                {
                    ((TextBlock)((Border)grid.Children[ii]).Child).Text = loadCombination.GetName();
                    ii++;
                }
            }

            if (hasMasonryStem)
            {
                // 2 * numRows + 1 is row 1 of column 2. Example: with 4 rows this is child 9.
                ii = 2 * numRows + 1;
                foreach (LoadCombination loadCombination in mainWindow.GetLoadCombinationsList((int)RetainMaster.Utilities.StemLoadType.Masonry))
                {
                    if (loadCombination.GetIsSelected())
                    {
                        ((TextBlock)((Border)grid.Children[ii]).Child).Text = loadCombination.GetName();
                        ii++;
                    }
                }
            }
        }
    }
}
