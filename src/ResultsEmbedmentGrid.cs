/*
 * Builds and fills the embedment results table for either a first page or a continued page, chosen
 * by isContinuedGrid. Every instance holds a row for each stem, and rows that belong to the other
 * page are collapsed to zero height when drawn. With more than maximumStemCount stems, the first
 * page hides rows past minimumRows + maximumStemCount, and the continued page hides the toe row up
 * to that point. InitializeResultsEmbedmentGrid rebuilds the cells.
 * SetResultsEmbedmentColumnWidths merges value cells of rows that failed or found no rebar spacing
 * and redraws borders. DrawResultsEmbedmentGrid reruns that step, then writes titles and has the
 * governing load combinations fill rows through cells addressed as column * numRows + row.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace RetainMaster
{
    /// <summary>
    /// Holds the page flag, the first-page stem limit, the pre-stem row count and the row
    /// positions, which the layout pass and draw pass share.
    /// </summary>
    public class ResultsEmbedmentGrid : ResultsViewGrid
    {
        /// <summary>
        /// True when this grid shows the continued page. It decides which rows are hidden and which
        /// row counts as the table's last for bottom rules.
        /// </summary>
        private bool isContinuedGrid;
        /// <summary>
        /// Most stems the first page shows; together with minimumRows it gives the first page's row
        /// count.
        /// </summary>
        private int maximumStemCount;
        /// <summary>
        /// Row count before stems. It is kept from the constructor because Initialize overwrites
        /// numRows.
        /// </summary>
        private int minimumRows;
        private int resultsEmbedmentToeRow;
        private int resultsEmbedmentHeelRow;
        private int resultsEmbedmentKeyRow;
        private int resultsEmbedmentFirstStemRow;

        /// <summary>
        /// Forwards the base column and row counts and keeps the row count before stems are added;
        /// the layout is built by InitializeResultsEmbedmentGrid.
        /// </summary>
        public ResultsEmbedmentGrid(int numColumns, int numRows)
            : base(numColumns, numRows)
        {
            minimumRows = numRows;
        }

        /// <summary>
        /// Rebuilds the grid with one row per stem on top of minimumRows and one cell per column
        /// and row. It then applies spans and borders for the current results. Example: minimumRows
        /// 5 with three stems gives 8 rows.
        /// </summary>
        public void InitializeResultsEmbedmentGrid(MainWindow mainWindow,
                                                   int maximumStemCount,
                                                   bool isContinuedGrid,
                                                   int resultsEmbedmentToeRow,
                                                   int resultsEmbedmentHeelRow,
                                                   int resultsEmbedmentKeyRow,
                                                   int resultsEmbedmentFirstStemRow)
        {
            double borderLeft = 0;
            double borderTop = 0;
            double borderRight = .25;
            double borderBottom = 0;
            FontWeight fontWeight = FontWeights.Normal;
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Right;

            this.isContinuedGrid = isContinuedGrid;
            this.maximumStemCount = maximumStemCount;
            // Starts from the row count before stems are added, which also lets later code work
            // out where the page ends (minimumRows + maximumStemCount).
            numRows = minimumRows;
            this.resultsEmbedmentToeRow = resultsEmbedmentToeRow;
            this.resultsEmbedmentHeelRow = resultsEmbedmentHeelRow;
            this.resultsEmbedmentKeyRow = resultsEmbedmentKeyRow;
            this.resultsEmbedmentFirstStemRow = resultsEmbedmentFirstStemRow;

            // Concrete and masonry stems are both counted; each stem gets a row whichever page
            // shows it.
            numRows += mainWindow.GetStemList().Count;

            grid.RowDefinitions.Clear();
            grid.ColumnDefinitions.Clear();
            grid.Children.Clear();
            grid.FocusVisualStyle = null;

            for (int jj = 0; jj < numColumns; jj++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition());
            }

            for (int ii = 0; ii < numRows; ii++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
            }

            for (int jj = 0; jj < numColumns; jj++)
            {
                if (jj == (numColumns - 1))
                {
                    borderRight = 0;
                }
                else
                {
                    borderRight = .25;
                }

                for (int ii = 0; ii < numRows; ii++)
                {
                    // Only row 0, the title row, is centred; all other cells, numbers included,
                    // are left-aligned.
                    if (ii == 0)
                    {
                        horizontalAlignment = HorizontalAlignment.Center;
                    }
                    else
                    {
                        horizontalAlignment = HorizontalAlignment.Left;
                    }

                    // Every row but the last gets a bottom rule here; the later border pass moves
                    // the table's end to the last row of the page shown.
                    if (ii < numRows - 1)
                    {
                        borderBottom = .25;
                    }
                    else
                    {
                        borderBottom = 0;
                    }
                    CreateResultsViewGridCell(ii, jj, 1, fontWeight, horizontalAlignment, borderLeft, borderTop, borderRight, borderBottom,
                                              4.0, 0.0, 4.0, 0.0);
                }
            }
            SetResultsEmbedmentColumnWidths(mainWindow);
        }

        /// <summary>
        /// Sets the column-1 cell of a toe, heel, key or stem row to span numColumns - 1 columns,
        /// through the last, when its calculation reported an error or produced no rebar spacings.
        /// Otherwise that cell spans one column. Borders are rewritten so merged cells have no
        /// inner rules and the last row of the page shown has no bottom rule.
        /// </summary>
        private void SetResultsEmbedmentColumnWidths(MainWindow mainWindow)
        {
            int jj;
            int cellIndex = 0;
            int footingError = 0;
            int toeError = 0;
            int heelError = 0;
            int stemError = 0;
            int keyError = 0;
            int keySpacingCount = 0;
            double borderBottom;
            double borderRight;
            Border cell;
            LoadCombination loadCombination;
            List<ControllingStemDesignIndex> concreteIndexList;
            List<ControllingStemDesignIndex> masonryIndexList;
            List<Stem> stemList;
            int stemCount;
            int concreteStemDesignIndex = -1;
            int masonryStemDesignIndex = -1;
            StemLoad stemLoad = null;
            int spacingCount = 0;
            int toeSpacingCount = 0;
            int heelSpacingCount = 0;
            int totalRowCount;

            // Row count of the first page. Example: minimumRows 5 and maximumStemCount 4 give 9,
            // so row 8 closes the first page.
            totalRowCount = minimumRows + maximumStemCount;

            concreteIndexList = mainWindow.GetCalculateNow().GetControllingConcreteStemDesignIndexList();
            masonryIndexList = mainWindow.GetCalculateNow().GetControllingMasonryStemDesignIndexList();
            stemList = mainWindow.GetStemList();
            stemCount = stemList.Count;

            // The footing error comes from the toe's governing combination, or from the heel's
            // when the toe has none. In that case loadCombination is left holding the heel's
            // combination.
            jj = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)ControllingLoadTypes.FtgToeGov);
            loadCombination = mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[jj];
            footingError = loadCombination.GetFootingCalculationError();
            if (footingError == 0)
            {
                jj = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)ControllingLoadTypes.FtgHeelGov);
                loadCombination = mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[jj];
                footingError = loadCombination.GetFootingCalculationError();
            }
            // Toe, heel and key values are read only without a footing error, each from its own
            // governing combination, as their rows are drawn; otherwise their error and spacing
            // counts stay 0 and the footing error alone decides the layout.
            if (footingError == 0)
            {
                jj = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)ControllingLoadTypes.FtgToeGov);
                ConcreteCalculationValues values = mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[jj].GetFootingConcreteCalculationValues(
                                                            (int)ConcreteCalculationTypes.Toe);
                toeError = values.GetCalculationError();
                toeSpacingCount = values.GetRebarSpacingList().Count;
            }
            if (footingError == 0)
            {
                // loadCombination is the heel's governing combination here. This branch runs only
                // when the footing check also read the heel's combination.
                ConcreteCalculationValues values = loadCombination.GetFootingConcreteCalculationValues(
                                                            (int)ConcreteCalculationTypes.Heel);
                heelError = values.GetCalculationError();
                heelSpacingCount = values.GetRebarSpacingList().Count;
            }
            if (footingError == 0)
            {
                jj = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)ControllingLoadTypes.FtgKeyGov);
                ConcreteCalculationValues values = mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[jj].GetFootingConcreteCalculationValues(
                                                            (int)ConcreteCalculationTypes.Key);
                keyError = values.GetCalculationError();
                keySpacingCount = values.GetRebarSpacingList().Count;
            }

            /* If there is an error in the load calculation, indicate that here */
            if (footingError != 0)
            {
                // Child numRows + r is row r of column 1; one footing error value merges the toe,
                // heel and key rows alike.
                grid.Children[numRows + resultsEmbedmentToeRow].SetValue(Grid.ColumnSpanProperty,
                                                                          numColumns - 1);
                grid.Children[numRows + resultsEmbedmentHeelRow].SetValue(Grid.ColumnSpanProperty,
                                                                          numColumns - 1);
                grid.Children[numRows + resultsEmbedmentKeyRow].SetValue(Grid.ColumnSpanProperty,
                                                                          numColumns - 1);
            }
            else
            {
                // A row with no rebar spacings is merged just like one with an error.
                if ((toeError != 0) || (toeSpacingCount == 0))
                {
                    grid.Children[numRows + resultsEmbedmentToeRow].SetValue(Grid.ColumnSpanProperty,
                                                                             numColumns - 1);
                }
                else
                {
                    grid.Children[numRows + resultsEmbedmentToeRow].SetValue(Grid.ColumnSpanProperty,
                                                                             1);
                }
                if ((heelError != 0) || (heelSpacingCount == 0))
                {
                    grid.Children[numRows + resultsEmbedmentHeelRow].SetValue(Grid.ColumnSpanProperty,
                                                                              numColumns - 1);
                }
                else
                {
                    grid.Children[numRows + resultsEmbedmentHeelRow].SetValue(Grid.ColumnSpanProperty,
                                                                              1);
                }
                if ((keyError != 0) || (keySpacingCount == 0))
                {
                    grid.Children[numRows + resultsEmbedmentKeyRow].SetValue(Grid.ColumnSpanProperty,
                                                                              numColumns - 1);
                }
                else
                {
                    grid.Children[numRows + resultsEmbedmentKeyRow].SetValue(Grid.ColumnSpanProperty,
                                                                              1);
                }
            }

            // Two counters walk the concrete and masonry controlling lists in step with the stem
            // list. The nth concrete stem uses the nth concrete entry and the nth masonry stem the
            // nth masonry entry, so each list needs an entry for every stem of its material.
            concreteStemDesignIndex = -1;
            masonryStemDesignIndex = -1;
            for (int ii = 0; ii < stemCount; ii++)
            {
                if (stemList[ii].GetStemMaterialType() == MaterialType.Concrete)
                {
                    concreteStemDesignIndex = concreteStemDesignIndex + 1;
                    jj = concreteIndexList[concreteStemDesignIndex].GetLoadCombinationIndex();
                    loadCombination = mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[jj];
                    // The stem load is picked by the stem's position ii in the combination's list,
                    // and its values by the entry's calculation values index.
                    stemLoad = loadCombination.GetStemLoadList()[ii];
                    spacingCount = stemLoad.GetStemConcreteCalculationValuesList()[concreteIndexList[concreteStemDesignIndex].GetCalculationValuesIndex()].GetRebarSpacingList().Count;
                }
                else
                {
                    masonryStemDesignIndex = masonryStemDesignIndex + 1;
                    jj = masonryIndexList[masonryStemDesignIndex].GetLoadCombinationIndex();
                    loadCombination = mainWindow.GetLoadCombinationsList(Constants.masonryLoadCombinationsListType)[jj];
                    stemLoad = loadCombination.GetStemLoadList()[ii];
                    spacingCount = stemLoad.GetStemMasonryCalculationValuesList()[masonryIndexList[masonryStemDesignIndex].GetCalculationValuesIndex()].GetRebarSpacingList().Count;
                }

                // Any nonzero stem error merges the row here, ReinforcingRequired included.
                if ((stemLoad.GetCalculationError() != 0) || (spacingCount == 0))
                {
                    grid.Children[numRows + resultsEmbedmentFirstStemRow + ii].SetValue(Grid.ColumnSpanProperty,
                                                                                      numColumns - 1);
                }
                else
                {
                    // Set back to 1 as for the footing rows.
                    grid.Children[numRows + resultsEmbedmentFirstStemRow + ii].SetValue(Grid.ColumnSpanProperty,
                                                                                      1);
                }
            }

            // Column 0 holds the labels and takes the leftover width; value columns size to their
            // content.
            for (jj = 0; jj < numColumns; jj++)
            {
                if (jj == 0)
                {
                    grid.ColumnDefinitions[jj].Width = new GridLength(1, GridUnitType.Star);
                }
                else
                {
                    grid.ColumnDefinitions[jj].Width = GridLength.Auto;
                }

                for (int ii = resultsEmbedmentToeRow; ii <= resultsEmbedmentKeyRow; ii++)
                {
                    cellIndex = jj * numRows + ii;
                    cell = (Border)grid.Children[cellIndex];
                    // A row counts as merged on a footing error, its own error or no spacings, the
                    // same tests as the span step above.
                    if ((footingError != 0) || ((ii == resultsEmbedmentToeRow) && ((toeError != 0) || ((toeSpacingCount == 0) && (toeError == 0)))) ||
                            ((ii == resultsEmbedmentHeelRow) && ((heelError != 0) || ((heelSpacingCount == 0) && (heelError == 0)))) ||
                            ((ii == resultsEmbedmentKeyRow) && ((keyError != 0) || ((keySpacingCount == 0) && (keyError == 0)))))
                    {
                        // Column 0 falls through to the ordinary rules below, as the label cell is
                        // outside the merged area.
                        if ((jj > 0) && (jj < numColumns))
                        {
                            borderRight = 0;
                            // Only the spanning column-1 cell keeps a bottom rule, and not on the
                            // page's last row. That row is numRows - 1 on a continued page and
                            // totalRowCount - 1 on a first page.
                            if ((isContinuedGrid && (jj == 1) && (ii < (numRows - 1))) ||
                                (!isContinuedGrid && (jj == 1) && (ii < (totalRowCount - 1))))
                            {
                                borderBottom = .25;
                            }
                            else
                            {
                                borderBottom = 0;
                            }
                            cell.BorderThickness = new Thickness(cell.BorderThickness.Left,
                                                                 cell.BorderThickness.Top,
                                                                 borderRight,
                                                                 borderBottom);
                            // Skips the ordinary rules below, which would put the inner rules
                            // back.
                            continue;
                        }
                    }
                    if (jj < (numColumns - 1))
                    {
                        borderRight = .25;
                    }
                    else
                    {
                        borderRight = 0;
                    }
                    // The last row of the page gets no bottom rule. Example: on a first page with
                    // totalRowCount 9, rows up to 7 keep it and row 8 loses it.
                    if ((isContinuedGrid && (ii < (numRows - 1))) ||
                        (!isContinuedGrid && (ii < (totalRowCount - 1))))
                    {
                        borderBottom = .25;
                    }
                    else
                    {
                        borderBottom = 0;
                    }
                    cell.BorderThickness = new Thickness(cell.BorderThickness.Left,
                                                         cell.BorderThickness.Top,
                                                         borderRight,
                                                         borderBottom);
                }

                // Counters restart for each column so every column pairs stems with the same
                // entries as the span loop.
                concreteStemDesignIndex = -1;
                masonryStemDesignIndex = -1;
                for (int ii = 0; ii < stemCount; ii++)
                {
                    cellIndex = (jj * numRows + ii) + resultsEmbedmentFirstStemRow;
                    cell = (Border)grid.Children[cellIndex];
                    if (stemList[ii].GetStemMaterialType() == MaterialType.Concrete)
                    {
                        concreteStemDesignIndex = concreteStemDesignIndex + 1;
                        stemLoad = mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[concreteIndexList[concreteStemDesignIndex].GetLoadCombinationIndex()].GetStemLoadList()[ii];
                        spacingCount = stemLoad.GetStemConcreteCalculationValuesList()[concreteIndexList[concreteStemDesignIndex].GetCalculationValuesIndex()].GetRebarSpacingList().Count;
                    }
                    else
                    {
                        masonryStemDesignIndex = masonryStemDesignIndex + 1;
                        stemLoad = mainWindow.GetLoadCombinationsList(Constants.masonryLoadCombinationsListType)[masonryIndexList[masonryStemDesignIndex].GetLoadCombinationIndex()].GetStemLoadList()[ii];
                        spacingCount = stemLoad.GetStemMasonryCalculationValuesList()[masonryIndexList[masonryStemDesignIndex].GetCalculationValuesIndex()].GetRebarSpacingList().Count;
                    }

                    stemError = stemLoad.GetCalculationError();
                    // Merged stem rows lose their right rules from column 1 on but keep bottom
                    // rules, which depend only on row position.
                    if (((stemError != 0) ||
                        ((stemError == 0) && (spacingCount == 0))) &&
                        (jj > 0) && (jj < numColumns))
                    {
                        borderRight = 0;
                    }
                    else if (jj < (numColumns - 1))
                    {
                        borderRight = .25;
                    }
                    else
                    {
                        borderRight = 0;
                    }
                    // The last stem, or on a first page the last row shown, ends the table, so it
                    // has no bottom rule.
                    if ((ii == (stemCount - 1)) ||
                        (!isContinuedGrid && ((resultsEmbedmentFirstStemRow + ii) == (totalRowCount - 1))))
                    {
                        borderBottom = 0;
                    }
                    else
                    {
                        borderBottom = .25;
                    }
                    cell.BorderThickness = new Thickness(cell.BorderThickness.Left,
                                                         cell.BorderThickness.Top,
                                                         borderRight,
                                                         borderBottom);
                }
            }
        }

        /// <summary>
        /// Fills the table for the page this grid shows. It refreshes spans and borders, writes the
        /// three column titles and collapses the other page's rows. It then has the governing load
        /// combinations draw the footing rows and every stem row. Zero-height rows are still drawn
        /// but take no space.
        /// </summary>
        public void DrawResultsEmbedmentGrid(MainWindow mainWindow)
        {
            bool footingUseKey;
            int loadCombinationIndex = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex(
                                                        (int)ControllingLoadTypes.FtgToeGov);
            List<ControllingStemDesignIndex> concreteStemDesignIndexList;
            List<ControllingStemDesignIndex> masonryStemDesignIndexList;
            List<Stem> stemList;
            int units;
            int stemDesignIndex = 0;
            int firstPageRowCount = 0;
            int stemCount;
            int cellIndex;

            footingUseKey = mainWindow.GetFooting().GetFootingUseKey();
            concreteStemDesignIndexList = mainWindow.GetCalculateNow().GetControllingConcreteStemDesignIndexList();
            masonryStemDesignIndexList = mainWindow.GetCalculateNow().GetControllingMasonryStemDesignIndexList();
            stemList = mainWindow.GetStemList();
            units = mainWindow.GetUnits();
            stemCount = stemList.Count;

            SetResultsEmbedmentColumnWidths(mainWindow);

            // Titles go in row 0 of columns 1 to 3; the second and third each join two resource
            // strings onto two lines.
            cellIndex = numRows;
            ((TextBlock)((Decorator)grid.Children[cellIndex]).Child).Text = RetainMaster.Properties.Resources.ResultsEmbedmentTitle;

            cellIndex += numRows;
            ((TextBlock)((Decorator)grid.Children[cellIndex]).Child).Text = RetainMaster.Properties.Resources.ResultsEmbedmentIntoTitle + "\n" +
                RetainMaster.Properties.Resources.ResultsElementAboveTitle;

            cellIndex += numRows;
            ((TextBlock)((Decorator)grid.Children[cellIndex]).Child).Text = RetainMaster.Properties.Resources.ResultsEmbedmentIntoTitle + "\n" +
                RetainMaster.Properties.Resources.ResultsElementBelowTitle;

            cellIndex = 2 * numRows + 1;
            // With more stems than the first page holds, the first page ends after minimumRows +
            // maximumStemCount rows; otherwise it holds every row. Example: minimumRows 5,
            // maximumStemCount 4 and 6 stems give numRows 11 and firstPageRowCount 9.
            if (stemCount > maximumStemCount)
            {
                firstPageRowCount = minimumRows + maximumStemCount;
            }
            else
            {
                firstPageRowCount = numRows;
            }

            // A first page hides rows from firstPageRowCount on. A continued page hides the toe
            // row through firstPageRowCount - 1, so rows above the toe row show on both. In the
            // example, the first page hides rows 9 and 10. When all stems fit, a continued page
            // hides every row from the toe row on.
            if (!isContinuedGrid)
            {
                for (int ii = firstPageRowCount; ii < numRows; ii++)
                {
                    grid.RowDefinitions[ii].Height = new GridLength(0);
                }
            }
            else
            {
                for (int ii = resultsEmbedmentToeRow; ii < firstPageRowCount; ii++)
                {
                    grid.RowDefinitions[ii].Height = new GridLength(0);
                }
            }
            // Only the first page sets the heel row back to automatic height; a continued page
            // leaves the height the loop above gave it.
            if (!isContinuedGrid)
            {
                grid.RowDefinitions[resultsEmbedmentHeelRow].Height = GridLength.Auto;
            }
            loadCombinationIndex = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)ControllingLoadTypes.FtgToeGov);
            // Toe and heel rows are drawn on both pages; on a continued page their zero height
            // hides them.
            mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[loadCombinationIndex].DrawResultsEmbedmentGridRow(mainWindow, grid, (int)ConcreteCalculationTypes.Toe,
                                                                                  0, 0, units, numColumns, numRows,
                                                                                  resultsEmbedmentToeRow);

            loadCombinationIndex = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)ControllingLoadTypes.FtgHeelGov);
            mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[loadCombinationIndex].DrawResultsEmbedmentGridRow(mainWindow, grid, (int)ConcreteCalculationTypes.Heel,
                                                                                  0, 0, units, numColumns, numRows,
                                                                                  resultsEmbedmentHeelRow);

            // The key row shows only on a first page whose footing uses a key.
            if (!footingUseKey || isContinuedGrid)
            {
                grid.RowDefinitions[resultsEmbedmentKeyRow].Height = new GridLength(0);
            }
            else
            {
                grid.RowDefinitions[resultsEmbedmentKeyRow].Height = GridLength.Auto;
                loadCombinationIndex = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)ControllingLoadTypes.FtgKeyGov);
                mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[loadCombinationIndex].DrawResultsEmbedmentGridRow(mainWindow, grid, (int)ConcreteCalculationTypes.Key,
                                                                                      0, 0, units, numColumns, numRows,
                                                                                      resultsEmbedmentKeyRow);
            }

            // Each stem's entry is found by stem index in its material's list rather than by
            // counting. Row resultsEmbedmentFirstStemRow + ii is filled for every stem, whichever
            // page shows it.
            for (int ii = 0; ii < stemList.Count; ii++)
            {
                if (stemList[ii].GetStemMaterialType() == MaterialType.Concrete)
                {
                    stemDesignIndex = GetControllingStemDesignIndex(concreteStemDesignIndexList, ii);
                    mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[concreteStemDesignIndexList[stemDesignIndex].GetLoadCombinationIndex()].DrawResultsEmbedmentGridRow(mainWindow, grid, Constants.stemElement,
                                                                                 concreteStemDesignIndexList[stemDesignIndex].GetStemIndex(),
                                                                                 concreteStemDesignIndexList[stemDesignIndex].GetCalculationValuesIndex(),
                                                                                 units, numColumns, numRows,
                                                                                 resultsEmbedmentFirstStemRow + ii);
                }
                else
                {
                    stemDesignIndex = GetControllingStemDesignIndex(masonryStemDesignIndexList, ii);
                    mainWindow.GetLoadCombinationsList(Constants.masonryLoadCombinationsListType)[masonryStemDesignIndexList[stemDesignIndex].GetLoadCombinationIndex()].DrawResultsEmbedmentGridRow(mainWindow, grid, Constants.stemElement,
                                                                                 masonryStemDesignIndexList[stemDesignIndex].GetStemIndex(),
                                                                                 masonryStemDesignIndexList[stemDesignIndex].GetCalculationValuesIndex(),
                                                                                 units, numColumns, numRows,
                                                                                 resultsEmbedmentFirstStemRow + ii);
                }
            }
        }

        /// <summary>
        /// Returns the position in the list whose stem index equals stemIndex. If there is no match it
        /// returns 0, so an unmatched stem takes the first entry's values.
        /// </summary>
        private int GetControllingStemDesignIndex(List<ControllingStemDesignIndex> controllingStemDesignIndexList, int stemIndex)
        {
            // The first match wins, so a repeated stem index resolves to the earliest position.
            int listPosition = 0;
            for (int mm = 0; mm < controllingStemDesignIndexList.Count; mm++)
            {
                if (stemIndex == controllingStemDesignIndexList[mm].GetStemIndex())
                {
                    listPosition = mm;
                    break;
                }
            }
            return listPosition;
        }
    }
}
