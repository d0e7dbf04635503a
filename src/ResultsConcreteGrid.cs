/*
 * Builds and fills the concrete results table, with two header rows above one row each for toe,
 * heel and key and one row per concrete stem. InitializeResultsConcreteGrid sizes the grid from
 * the stem list and creates every cell. SetResultsConcreteColumnWidths then merges the value cells
 * of failed rows and redraws their borders from the governing load combinations.
 * DrawResultsConcreteGrid reruns that step, writes column titles and units, and has each governing
 * load combination fill its own row. Cells are reached in grid.Children as column * numRows + row,
 * which follows the column-by-column creation order, so Initialize must run before the other two.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace RetainMaster
{
    /// <summary>
    /// Keeps the footing and first stem row positions so the layout pass and the draw pass address
    /// the same rows.
    /// </summary>
    public class ResultsConcreteGrid : ResultsViewGrid
    {
        /// <summary>
        /// Row positions given to InitializeResultsConcreteGrid. The loops treat toe through key as
        /// one consecutive block, and stem rows run on from the first stem row.
        /// </summary>
        private int resultsConcreteToeRow;
        private int resultsConcreteHeelRow;
        private int resultsConcreteKeyRow;
        private int resultsConcreteFirstStemRow;

        public ResultsConcreteGrid(int numColumns, int numRows)
            : base(numColumns, numRows)
        {
        }

        /// <summary>
        /// Rebuilds the grid from scratch. It clears rows, columns and children, adds one row per
        /// concrete stem to numRows, then creates one cell for every column and row.
        /// </summary>
        public void InitializeResultsConcreteGrid(MainWindow mainWindow,
                                                  int resultsConcreteToeRow,
                                                  int resultsConcreteHeelRow,
                                                  int resultsConcreteKeyRow,
                                                  int resultsConcreteFirstStemRow)
        {
            double borderLeft = 0;
            double borderTop = 0;
            double borderRight = .25;
            double borderBottom = 0;
            FontWeight fontWeight = FontWeights.Normal;
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Right;

            this.resultsConcreteToeRow = resultsConcreteToeRow;
            this.resultsConcreteHeelRow = resultsConcreteHeelRow;
            this.resultsConcreteKeyRow = resultsConcreteKeyRow;
            this.resultsConcreteFirstStemRow = resultsConcreteFirstStemRow;

            // Only concrete stems get a row in this table; masonry stems are skipped. Example:
            // numRows 10 with two concrete stems and one masonry stem becomes 12.
            foreach (Stem stem in mainWindow.GetStemList())
            {
                if (stem.GetStemMaterialType() == MaterialType.Concrete)
                {
                    numRows = numRows + 1;
                }
            }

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

            // Every column but the last gets a right rule, so the table has no outer right edge.
            for (int ii = 0; ii < numColumns; ii++)
            {
                if (ii == (numColumns - 1))
                {
                    borderRight = 0;
                }
                else
                {
                    borderRight = .25;
                }

                for (int jj = 0; jj < numRows; jj++)
                {
                    // Rows 0 and 1 hold the titles and units written in DrawResultsConcreteGrid,
                    // so they are centred. Below them, columns 0 and 1 are left-aligned and the
                    // value columns are right-aligned.
                    if (jj < 2)
                    {
                        horizontalAlignment = HorizontalAlignment.Center;
                    }
                    else if ((ii == 0) || (ii == 1))
                    {
                        horizontalAlignment = HorizontalAlignment.Left;
                    }
                    else
                    {
                        horizontalAlignment = HorizontalAlignment.Right;
                    }

                    // Bottom rules run from row 1 to the second-to-last row, and the last row
                    // closes the table without one. Example: with 12 rows, rows 1 to 10 get a
                    // rule.
                    if ((jj > 0) && (jj < numRows - 1))
                    {
                        borderBottom = .25;
                    }
                    else
                    {
                        borderBottom = 0;
                    }
                    CreateResultsViewGridCell(jj, ii, 1, fontWeight, horizontalAlignment, borderLeft, borderTop, borderRight, borderBottom,
                                              4.0, 0.0, 4.0, 0.0);
                }
            }
            // Applies spans and border fixes at once, so a freshly built grid already matches the
            // current results.
            SetResultsConcreteColumnWidths(mainWindow);
        }

        /// <summary>
        /// Merges the column-2 cell of a failed row across numColumns - 2 columns, from column 2 to
        /// the last. It then resets borders so merged cells show no inner rules while other rows
        /// get back the rules they were built with. It runs at build time and before each draw, so
        /// a span returns to 1 once its error clears.
        /// </summary>
        private void SetResultsConcreteColumnWidths(MainWindow mainWindow)
        {
            int jj;
            int cellIndex = 0;
            double borderBottom;
            double borderRight;
            int footingCalculationError = 0;
            int stemError = 0;
            Border cell;
            List<ControllingStemDesignIndex> concreteStemDesignIndexList =
                                             mainWindow.GetCalculateNow().GetControllingConcreteStemDesignIndexList();
            int concreteStemCount = concreteStemDesignIndexList.Count;
            bool footingUseKey = mainWindow.GetFooting().GetFootingUseKey();

            // jj is reused here as a load combination index and later as a column counter.
            jj = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex(
                                               (int)ControllingLoadTypes.FtgToeGov);
            // footingCalculationError holds a footing-level error from the toe's governing
            // combination, or else from the heel's.
            footingCalculationError = mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[jj].GetFootingCalculationError();
            if (footingCalculationError == 0)
            {
                jj = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)ControllingLoadTypes.FtgHeelGov);
                footingCalculationError = mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[jj].GetFootingCalculationError();
            }

            /* If there is an error in the load calculation, indicate that here */
            if (footingCalculationError != 0)
            {
                // Child 2 * numRows + r is row r of column 2. The single footing error value
                // merges all three footing rows together.
                grid.Children[2 * numRows + resultsConcreteToeRow].SetValue(Grid.ColumnSpanProperty,
                                                                         numColumns - 2);
                grid.Children[2 * numRows + resultsConcreteHeelRow].SetValue(Grid.ColumnSpanProperty,
                                                                          numColumns - 2);
                grid.Children[2 * numRows + resultsConcreteKeyRow].SetValue(Grid.ColumnSpanProperty,
                                                                          numColumns - 2);
            }
            else
            {
                grid.Children[2 * numRows + resultsConcreteToeRow].SetValue(Grid.ColumnSpanProperty,
                                                                            1);
                grid.Children[2 * numRows + resultsConcreteHeelRow].SetValue(Grid.ColumnSpanProperty,
                                                                            1);
                grid.Children[2 * numRows + resultsConcreteKeyRow].SetValue(Grid.ColumnSpanProperty,
                                                                          1);
            }

            for (int ii = 0; ii < concreteStemCount; ii++)
            {
                // The stem load is found by the entry's stem index, as the row drawing does.
                stemError = mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[concreteStemDesignIndexList[ii].GetLoadCombinationIndex()].GetStemLoadList()[concreteStemDesignIndexList[ii].GetStemIndex()].GetCalculationError();
                // ReinforcingRequired is handled like no error, so such a stem keeps separate
                // value cells; any other nonzero code merges the row.
                if ((stemError == 0) || (stemError == (int)StemErrors.ReinforcingRequired))
                {
                    grid.Children[2 * numRows + resultsConcreteFirstStemRow + ii].SetValue(Grid.ColumnSpanProperty,
                                                                                           1);
                }
                else
                {
                    grid.Children[2 * numRows + resultsConcreteFirstStemRow + ii].SetValue(Grid.ColumnSpanProperty,
                                                                                           numColumns - 2);
                }
            }

            // Column 1 takes the leftover width as a star column, and every other column sizes to
            // its content.
            for (jj = 0; jj < numColumns; jj++)
            {
                if (jj == 1)
                {
                    grid.ColumnDefinitions[jj].Width = new GridLength(1, GridUnitType.Star);
                }
                else
                {
                    grid.ColumnDefinitions[jj].Width = GridLength.Auto;
                }

                // Walks toe through key as one block, so these rows must be consecutive, with toe
                // first and key last.
                for (int ii = resultsConcreteToeRow; ii <= resultsConcreteKeyRow; ii++)
                {
                    cellIndex = jj * numRows + ii;
                    cell = (Border)grid.Children[cellIndex];
                    // On a merged footing row, columns from 2 on lose their right rules so no
                    // lines show inside the merged cell. Only column 2, the cell that spans, keeps
                    // a bottom rule.
                    if ((footingCalculationError != 0) && (jj > 1) && (jj < numColumns))
                    {
                        borderRight = 0;
                        if (jj == 2)
                        {
                            borderBottom = .25;
                        }
                        else
                        {
                            borderBottom = 0;
                        }
                    }
                    else
                    {
                        if (jj < (numColumns - 1))
                        {
                            borderRight = .25;
                        }
                        else
                        {
                            borderRight = 0;
                        }
                        // With a key, the rule is dropped only on the grid's last row; without
                        // one, it is also dropped on the row before. Example: with 12 rows and no
                        // key, rows up to 9 keep it.
                        if ((footingUseKey && (ii < numRows - 1)) ||
                            (!footingUseKey && (ii < numRows - 2)))
                        {
                            // The bottom rule the cells were built with, also after an error
                            // cleared it.
                            borderBottom = .25;
                        }
                        else
                        {
                            borderBottom = 0;
                        }
                    }
                    cell.BorderThickness = new Thickness(cell.BorderThickness.Left,
                                                         cell.BorderThickness.Top,
                                                         borderRight,
                                                         borderBottom);
                }

                // Entry ii of the controlling list owns row resultsConcreteFirstStemRow + ii, the
                // same row DrawResultsConcreteGrid fills for it. The list needs no more entries
                // than the stem rows added at build time.
                for (int ii = 0; ii < concreteStemCount; ii++)
                {
                    cellIndex = jj * numRows + ii + resultsConcreteFirstStemRow;
                    cell = (Border)grid.Children[cellIndex];

                    // The error is read per column from the same entry as in the span loop, so
                    // spans and borders agree.
                    stemError = mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[concreteStemDesignIndexList[ii].GetLoadCombinationIndex()].GetStemLoadList()[concreteStemDesignIndexList[ii].GetStemIndex()].GetCalculationError();
                    if ((stemError != 0) && (stemError != (int)StemErrors.ReinforcingRequired) &&
                        (jj > 1) && (jj < numColumns))
                    {
                        borderRight = 0;
                        // On a merged stem row, only the spanning column-2 cell keeps a bottom
                        // rule, and not on the last stem row, which closes the table.
                        if ((jj == 2) && (ii < concreteStemCount - 1))
                        {
                            borderBottom = .25;
                        }
                        else
                        {
                            borderBottom = 0;
                        }
                    }
                    else
                    {
                        if (jj < (numColumns - 1))
                        {
                            borderRight = .25;
                        }
                        else
                        {
                            borderRight = 0;
                        }
                        // As the cells were built, only the last stem row has no bottom rule.
                        if (ii < concreteStemCount - 1)
                        {
                            borderBottom = .25;
                        }
                        else
                        {
                            borderBottom = 0;
                        }
                    }
                    // Left and top thickness are kept as built; only right and bottom change.
                    cell.BorderThickness = new Thickness(cell.BorderThickness.Left,
                                                         cell.BorderThickness.Top,
                                                         borderRight,
                                                         borderBottom);
                }
            }
        }

        /// <summary>
        /// Fills the table from the current calculation, so the layout must already exist from
        /// InitializeResultsConcreteGrid. It refreshes spans and borders, writes titles and unit
        /// labels, then lets each governing load combination draw its row.
        /// </summary>
        public void DrawResultsConcreteGrid(MainWindow mainWindow)
        {
            int loadCombinationIndex = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex(
                                                 (int)ControllingLoadTypes.FtgToeGov);
            List<ControllingStemDesignIndex> concreteStemDesignIndexList =
                                             mainWindow.GetCalculateNow().GetControllingConcreteStemDesignIndexList();
            int units = mainWindow.GetUnits();
            bool footingUseKey = mainWindow.GetFooting().GetFootingUseKey();
            int cellIndex;

            // Runs before any text is written, so spans and borders match the results being drawn.
            SetResultsConcreteColumnWidths(mainWindow);
            /* Create Labels for rows */
            cellIndex = 2 * numRows;
            ((TextBlock)((Decorator)grid.Children[cellIndex]).Child).Text = RetainMaster.Properties.Resources.ResultsConcreteDTitle;

            // Each step of numRows moves one column right along row 0, so the eight titles fill
            // columns 2 through 9.
            cellIndex = cellIndex + numRows;
            ((TextBlock)((Decorator)grid.Children[cellIndex]).Child).Text = RetainMaster.Properties.Resources.ResultsConcreteMuTitle;

            cellIndex = cellIndex + numRows;
            ((TextBlock)((Decorator)grid.Children[cellIndex]).Child).Text = RetainMaster.Properties.Resources.ResultsConcreteVuTitle;

            cellIndex = cellIndex + numRows;
            ((TextBlock)((Decorator)grid.Children[cellIndex]).Child).Text = RetainMaster.Properties.Resources.ResultsConcreteRuTitle;

            cellIndex = cellIndex + numRows;
            ((TextBlock)((Decorator)grid.Children[cellIndex]).Child).Text = RetainMaster.Properties.Resources.ResultsConcreteAsRequiredTitle;

            cellIndex = cellIndex + numRows;
            ((TextBlock)((Decorator)grid.Children[cellIndex]).Child).Text = RetainMaster.Properties.Resources.ResultsConcreteAsMaximumTitle;

            cellIndex = cellIndex + numRows;
            ((TextBlock)((Decorator)grid.Children[cellIndex]).Child).Text = RetainMaster.Properties.Resources.ResultsConcreteVuStressTitle;

            cellIndex = cellIndex + numRows;
            ((TextBlock)((Decorator)grid.Children[cellIndex]).Child).Text = RetainMaster.Properties.Resources.ResultsConcreteVcStressTitle;

            /* Create 2nd column units labels */
            cellIndex = 2 * numRows + 1;
            ((TextBlock)((Decorator)grid.Children[cellIndex]).Child).Text = Utilities.GetUnitString((int)UnitsString.Length, units, true);

            // Units go in row 1 under each title, starting at column 2. The two reinforcing area
            // columns share one unit, as do the three stress columns.
            cellIndex = cellIndex + numRows;
            ((TextBlock)((Decorator)grid.Children[cellIndex]).Child).Text = Utilities.GetUnitString((int)UnitsString.Moment, units, true);

            cellIndex = cellIndex + numRows;
            ((TextBlock)((Decorator)grid.Children[cellIndex]).Child).Text = Utilities.GetUnitString((int)UnitsString.Force, units, true);

            cellIndex = cellIndex + numRows;
            ((TextBlock)((Decorator)grid.Children[cellIndex]).Child).Text = Utilities.GetUnitString((int)UnitsString.Stress, units, true);

            cellIndex = cellIndex + numRows;
            ((TextBlock)((Decorator)grid.Children[cellIndex]).Child).Text = Utilities.GetUnitString((int)UnitsString.ReinforcingArea, units, true);

            cellIndex = cellIndex + numRows;
            ((TextBlock)((Decorator)grid.Children[cellIndex]).Child).Text = Utilities.GetUnitString((int)UnitsString.ReinforcingArea, units, true);

            cellIndex = cellIndex + numRows;
            ((TextBlock)((Decorator)grid.Children[cellIndex]).Child).Text = Utilities.GetUnitString((int)UnitsString.Stress, units, true);

            cellIndex = cellIndex + numRows;
            ((TextBlock)((Decorator)grid.Children[cellIndex]).Child).Text = Utilities.GetUnitString((int)UnitsString.Stress, units, true);

            // The heel row sizes to its content; the toe row's height is left as it is.
            grid.RowDefinitions[resultsConcreteHeelRow].Height = GridLength.Auto;
            loadCombinationIndex = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)ControllingLoadTypes.FtgToeGov);
            // Toe, heel and key each come from their own governing load combination, so rows may
            // show different combinations. The two zeros sit where stem rows pass a stem index and
            // a calculation values index.
            mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[loadCombinationIndex].DrawResultsConcreteGridRow(mainWindow, grid, (int)ConcreteCalculationTypes.Toe,
                                                                                 0, 0, units, numColumns, numRows,
                                                                                 resultsConcreteToeRow);

            loadCombinationIndex = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)ControllingLoadTypes.FtgHeelGov);
            mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[loadCombinationIndex].DrawResultsConcreteGridRow(mainWindow, grid, (int)ConcreteCalculationTypes.Heel,
                                                                                 0, 0, units, numColumns, numRows,
                                                                                 resultsConcreteHeelRow);

            // Without a key, the key row is collapsed to zero height rather than removed, so later
            // row numbers stay the same.
            if (!footingUseKey)
            {
                grid.RowDefinitions[resultsConcreteKeyRow].Height = new GridLength(0);
            }
            else
            {
                grid.RowDefinitions[resultsConcreteKeyRow].Height = GridLength.Auto;
                loadCombinationIndex = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)ControllingLoadTypes.FtgKeyGov);
                mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[loadCombinationIndex].DrawResultsConcreteGridRow(mainWindow, grid, (int)ConcreteCalculationTypes.Key,
                                                                                     0, 0, units, numColumns, numRows,
                                                                                     resultsConcreteKeyRow);
            }

            // Each controlling entry names its load combination, stem and calculation values. It
            // fills the stem row matching its position in the list.
            for (int ii = 0; ii < concreteStemDesignIndexList.Count; ii++)
            {
                mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[concreteStemDesignIndexList[ii].GetLoadCombinationIndex()].DrawResultsConcreteGridRow(mainWindow, grid, Constants.stemElement,
                                                                             concreteStemDesignIndexList[ii].GetStemIndex(),
                                                                             concreteStemDesignIndexList[ii].GetCalculationValuesIndex(),
                                                                             units, numColumns, numRows,
                                                                             resultsConcreteFirstStemRow + ii);
            }
        }
    }
}
