/*
 * Builds the WPF results tables of a retaining wall view. Each table class derives from
 * ResultsViewGrid, which owns one Grid and its column and row counts, and adds one bordered
 * TextBlock cell per call. Each Initialize method clears the grid, creates its column and row
 * definitions and adds cells column by column, so a cell's position in grid.Children is column *
 * numRows + row, and every later index calculation depends on that. The Set…ColumnWidths methods
 * size columns and adjust spans and borders. The Draw methods refresh that layout and then fill
 * the cells, directly or by handing the grid to a load combination or Loads object. Initialize
 * must run before any Set or Draw call, because it creates the children those calls index and, for
 * the rebar spacing table, sets the row count and row positions they use.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace RetainMaster
{
    /// <summary>
    /// Table of rebar spacing results with a row each for the toe, heel and key and one row per
    /// stem, under three title columns. Its row count grows with the stem list. When there are more
    /// stems than maximumStemCount, a first-page grid hides the extra stem rows and a continued
    /// grid shows only the header rows and those extra rows. A row without results is shown as one
    /// cell in column 1 that spans the result columns.
    /// </summary>
    public class ResultsRebarSpacingGrid : ResultsViewGrid
    {
        /// <summary>
        /// True for a continued grid. It decides which rows DrawResultsRebarSpacingGrid hides and
        /// which row counts as the last one when bottom rules are set.
        /// </summary>
        private bool isContinuedGrid;
        /// <summary>
        /// Number of stem rows a first-page grid shows. minimumRows + maximumStemCount is that
        /// grid's visible row count.
        /// </summary>
        private int maximumStemCount;
        /// <summary>
        /// Row count without stem rows, as given to the constructor. Initialization restores
        /// numRows from it before adding stems, so repeated calls do not keep growing the grid.
        /// </summary>
        private int minimumRows;
        /// <summary>
        /// Row index of the toe results. The border loop walks every row from this row up to the
        /// key row inclusive, so a key row above the toe row leaves those borders unset.
        /// </summary>
        private int resultsRebarSpacingToeRow;
        /// <summary>
        /// Row index of the heel results. It is drawn from the heel's controlling load combination.
        /// </summary>
        private int resultsRebarSpacingHeelRow;
        /// <summary>
        /// Row index of the key results. The row is only drawn and shown when the footing uses a
        /// key and the grid is not continued.
        /// </summary>
        private int resultsRebarSpacingKeyRow;
        /// <summary>
        /// Row of the first stem. Stem i in the stem list always sits at this row plus i.
        /// </summary>
        private int resultsRebarSpacingFirstStemRow;

        /// <summary>
        /// No cells exist after construction. InitializeResultsRebarSpacingGrid must run before the
        /// set or draw methods.
        /// </summary>
        public ResultsRebarSpacingGrid(int numColumns, int numRows) : base(numColumns, numRows)
        {
            // The parent class keeps the counts; the row count before stems are added is kept here
            minimumRows = numRows;
        }

        /// <summary>
        /// Rebuilds the whole grid for the current stem list. For example, 6 base rows and 4 stems
        /// give 10 rows and 10 * numColumns cells. It ends by applying result-dependent spans and
        /// borders, so the calculation results and controlling indices must already exist when it
        /// is called.
        /// </summary>
        public void InitializeResultsRebarSpacingGrid(MainWindow mainWindow,
            int maximumStemCount,
            bool isContinuedGrid, 
            int resultsRebarSpacingToeRow,
            int resultsRebarSpacingHeelRow,
            int resultsRebarSpacingKeyRow,
            int resultsRebarSpacingFirstStemRow)
        {
            // Initialize the local (non-static) variables
            double borderLeft = 0;
            double borderTop = 0;
            double borderRight = 0.25;
            double borderBottom = 0;

            this.isContinuedGrid = isContinuedGrid;
            this.maximumStemCount = maximumStemCount;
            // numRows starts from the base size each call, since after the increase below it
            // includes the stem rows.
            numRows = minimumRows;
            // These row positions are kept for SetResultsRebarSpacingColumnWidths and
            // DrawResultsRebarSpacingGrid, which index cells with them after this method returns.
            this.resultsRebarSpacingToeRow = resultsRebarSpacingToeRow;
            this.resultsRebarSpacingHeelRow = resultsRebarSpacingHeelRow;
            this.resultsRebarSpacingKeyRow = resultsRebarSpacingKeyRow;
            this.resultsRebarSpacingFirstStemRow = resultsRebarSpacingFirstStemRow;

            FontWeight fontWeight = FontWeights.Normal;
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Right;

            // Add in the needed extra rows
            numRows += mainWindow.GetStemList().Count;

            // Clear the grid
            grid.RowDefinitions.Clear();
            grid.ColumnDefinitions.Clear();
            // Removing the old cells restarts child indices at 0, which keeps the column * numRows
            // + row mapping valid after a rebuild.
            grid.Children.Clear();
            grid.FocusVisualStyle = null;

            // Create the grid columns
            for (int column = 0; column < numColumns; column++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition());
            }

            // Create the grid rows
            for (int row = 0; row < numRows; row++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
            }

            // Create the cells
            for (int column = 0; column < numColumns; column++)
            {
                // Set the column grid's right border
                if (column == (numColumns - 1))
                {
                    borderRight = 0;
                }
                else
                {
                    borderRight = 0.25;
                }
                // Rows are the inner loop, so the cell for a row and column lands at child index
                // column * numRows + row. With 10 rows, column 1 row 3 is child 13.
                for (int row = 0; row < numRows; row++)
                {
                    // Set the horizontal alignment for the row cells
                    if ((row == 0) || (row == 1))
                    {
                        // Rows 0 and 1 are centred header rows. The titles and the units are
                        // written into them during drawing.
                        horizontalAlignment = HorizontalAlignment.Center;
                    }
                    else
                    {
                        horizontalAlignment = HorizontalAlignment.Left;
                    }
                    // Set the row grid's bottom border
                    if ((row > 0) && (row < numRows - 1))
                    {
                        // The first and last rows get no bottom rule. The toe-to-key rows and stem
                        // rows get their bottom rules recomputed afterwards from the results.
                        borderBottom = 0.25;
                    }
                    else
                    {
                        borderBottom = 0;
                    }
                    // Every cell starts with a span of 1. Spans that merge a row with no results
                    // are set afterwards from the calculation results.
                    CreateResultsViewGridCell(row, column, 1, fontWeight, horizontalAlignment, borderLeft, borderTop, borderRight, borderBottom, 4.0, 0, 4.0, 0);
                }
            }
            // Spans and borders depend on results read through mainWindow, so this must follow the
            // cell creation above.
            SetResultsRebarSpacingColumnWidths(mainWindow);
        }

        /// <summary>
        /// Decides from the controlling results whether each toe, heel, key and stem row keeps
        /// single cells or lets its column 1 cell span numColumns - 1 columns. A row spans when it
        /// has an error or no spacing entries. The method then sets column widths and, for every
        /// column, the matching right and bottom rules of those rows. It runs at the end of
        /// initialization and again at the start of each draw, so layout follows the latest
        /// calculation.
        /// </summary>
        private void SetResultsRebarSpacingColumnWidths(MainWindow mainWindow)
        {
            int index = 0;
            int loadCombinationIndex = 0;
            int footingCalculationError = 0;
            int toeCalculationError = 0;
            int heelCalculationError = 0;
            int keyCalculationError = 0;
            int stemCalculationError = 0;
            double borderRight = 0;
            double borderBottom = 0;
            // Copies of the controlling stem design lists. Here entries are consumed in order, one
            // per stem of that material, as the stem list is walked.
            List<ControllingStemDesignIndex> concreteStemControllingDesignIndexList = new List<ControllingStemDesignIndex>(mainWindow.GetCalculateNow().GetControllingConcreteStemDesignIndexList());
            List<ControllingStemDesignIndex> masonryStemControllingDesignIndexList = new List<ControllingStemDesignIndex>(mainWindow.GetCalculateNow().GetControllingMasonryStemDesignIndexList());
            List<Stem> stemList = mainWindow.GetStemList();
            int stemListCount = stemList.Count;
            // Counters start at -1 and are incremented before use, so the first concrete stem
            // reads entry 0 of the concrete list and the first masonry stem reads entry 0 of the
            // masonry list.
            int masonryStemIndex = -1;
            int concreteStemIndex = -1;
            StemLoad stemLoad = null;
            int numberOfRebarSpacingAreaDefined = 0;
            int numberOfRows = 0;
            int toeNumberRebarSpacingAreaDefined = 0;
            int heelNumberRebarSpacingAreaDefined = 0;
            int keyNumberRebarSpacingAreaDefined = 0;

            // Visible row count of a first-page grid. For example, 6 base rows and a maximum of 3
            // stems give 9, so row 8 is its last visible row even when numRows is larger.
            numberOfRows = minimumRows + maximumStemCount;

            // Search for the controlling footing load combination
            loadCombinationIndex = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)ControllingLoadTypes.FtgToeGov);
            // The toe's controlling combination is taken from the concrete combination list at the
            // index returned for the toe case.
            LoadCombination loadCombination = mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[loadCombinationIndex];
            footingCalculationError = loadCombination.GetFootingCalculationError();
            
            // Without a footing calculation error, the heel's controlling load combination is checked as well
            if (footingCalculationError == 0)
            {
                loadCombinationIndex = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)ControllingLoadTypes.FtgHeelGov);
                loadCombination = mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[loadCombinationIndex];
                footingCalculationError = loadCombination.GetFootingCalculationError();
            }

            // With a footing error from either combination, the column 1 cells of the toe, heel
            // and key rows (child numRows + row) span every column but the first.
            if (footingCalculationError != 0)
            {
                grid.Children[numRows + resultsRebarSpacingToeRow].SetValue(Grid.ColumnSpanProperty, numColumns - 1);
                grid.Children[numRows + resultsRebarSpacingHeelRow].SetValue(Grid.ColumnSpanProperty, numColumns - 1);
                grid.Children[numRows + resultsRebarSpacingKeyRow].SetValue(Grid.ColumnSpanProperty, numColumns - 1);
            }
            else
            {
                // These values are read only when the footing calculation succeeded, each from the
                // controlling load combination its row is drawn from. Otherwise the counts stay at
                // 0, and the checks below keep the toe, heel and key rows spanned.
                ConcreteCalculationValues toeConcreteCalculationValues = mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)ControllingLoadTypes.FtgToeGov)].GetFootingConcreteCalculationValues((int)ConcreteCalculationTypes.Toe);
                // Here loadCombination holds the heel's controlling combination, because this
                // branch only runs when the heel check above also ran and found no error.
                ConcreteCalculationValues heelConcreteCalculationValues = loadCombination.GetFootingConcreteCalculationValues((int)ConcreteCalculationTypes.Heel);
                ConcreteCalculationValues keyConcreteCalculationValues = mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)ControllingLoadTypes.FtgKeyGov)].GetFootingConcreteCalculationValues((int)ConcreteCalculationTypes.Key);
                // The length of each rebar spacing list decides whether a row has results. An
                // empty list is treated like an error when spans and borders are chosen.
                toeCalculationError = toeConcreteCalculationValues.GetCalculationError();
                toeNumberRebarSpacingAreaDefined = toeConcreteCalculationValues.GetRebarSpacingList().Count;
                heelCalculationError = heelConcreteCalculationValues.GetCalculationError();
                heelNumberRebarSpacingAreaDefined = heelConcreteCalculationValues.GetRebarSpacingList().Count;
                keyCalculationError = keyConcreteCalculationValues.GetCalculationError();
                keyNumberRebarSpacingAreaDefined = keyConcreteCalculationValues.GetRebarSpacingList().Count;
            }

            // Each footing row is set one way or the other on every call, so a span left by an
            // earlier call is undone once results exist.
            if ((toeCalculationError != 0) || (toeNumberRebarSpacingAreaDefined == 0))
            {
                grid.Children[numRows + resultsRebarSpacingToeRow].SetValue(Grid.ColumnSpanProperty, numColumns - 1);
            }
            else
            {
                grid.Children[numRows + resultsRebarSpacingToeRow].SetValue(Grid.ColumnSpanProperty, 1);
            }
            
            if ((heelCalculationError != 0) || (heelNumberRebarSpacingAreaDefined == 0))
            {
                grid.Children[numRows + resultsRebarSpacingHeelRow].SetValue(Grid.ColumnSpanProperty, numColumns - 1);
            }
            else
            {
                grid.Children[numRows + resultsRebarSpacingHeelRow].SetValue(Grid.ColumnSpanProperty, 1);
            }
            
            if ((keyCalculationError != 0) || (keyNumberRebarSpacingAreaDefined == 0))
            {
                grid.Children[numRows + resultsRebarSpacingKeyRow].SetValue(Grid.ColumnSpanProperty, numColumns - 1);
            }
            else
            {
                grid.Children[numRows + resultsRebarSpacingKeyRow].SetValue(Grid.ColumnSpanProperty, 1);
            }

            // Search for the controlling design load combination and results index for each stem
            masonryStemIndex = -1;
            concreteStemIndex = -1;
            // Stems are walked in stem-list order, which is also the order of their rows.
            for (int stemListIndex = 0; stemListIndex < stemListCount; stemListIndex++)
            {
                // Stem is concrete
                if (stemList[stemListIndex].GetStemMaterialType() == Constants.materialTypesConcreteId)
                {
                    concreteStemIndex++;
                    // The stem's combination comes from the concrete list. The stem's own StemLoad
                    // is then picked from that combination by the stem's position in the stem
                    // list.
                    loadCombination = mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[concreteStemControllingDesignIndexList[concreteStemIndex].GetLoadCombinationIndex()];
                    stemLoad = loadCombination.GetStemLoadList()[stemListIndex];
                    // Calculation values are chosen by the controlling entry's calculation-values
                    // index. Only the count of their rebar spacing list is used here.
                    numberOfRebarSpacingAreaDefined = stemLoad.GetStemConcreteCalculationValuesList()[concreteStemControllingDesignIndexList[concreteStemIndex].GetCalculationValuesIndex()].GetRebarSpacingList().Count;
                }
                // Stem is masonry
                else
                {
                    masonryStemIndex++;
                    // Same lookup for a masonry stem, using the masonry combination list and the
                    // masonry controlling list.
                    loadCombination = mainWindow.GetLoadCombinationsList(Constants.masonryLoadCombinationsListType)[masonryStemControllingDesignIndexList[masonryStemIndex].GetLoadCombinationIndex()];
                    stemLoad = loadCombination.GetStemLoadList()[stemListIndex];
                    numberOfRebarSpacingAreaDefined = stemLoad.GetStemMasonryCalculationValuesList()[masonryStemControllingDesignIndexList[masonryStemIndex].GetCalculationValuesIndex()].GetRebarSpacingList().Count;
                }

                // The stem's error flag is read from its StemLoad, not from the chosen calculation
                // values.
                stemCalculationError = stemLoad.GetCalculationError();

                // For stem i the row is resultsRebarSpacingFirstStemRow + i, and its column 1 cell
                // is child numRows plus that row.
                if ((stemCalculationError != 0) || (numberOfRebarSpacingAreaDefined == 0))
                {
                    grid.Children[numRows + resultsRebarSpacingFirstStemRow + stemListIndex].SetValue(Grid.ColumnSpanProperty, numColumns - 1);
                }
                else
                {
                    // Reset to 1 as for the toe, heel and key rows.
                    grid.Children[numRows + resultsRebarSpacingFirstStemRow + stemListIndex].SetValue(Grid.ColumnSpanProperty, 1);
                }
            }

            // Set the grid column widths and grid column borders
            for (int column = 0; column < numColumns; column++)
            {
                // Set the grid column widths
                if (column == 0)
                {
                    // Column 0 takes the remaining width with a star weight of 4. Every other
                    // column sizes to its content.
                    grid.ColumnDefinitions[column].Width = new GridLength(4.0, GridUnitType.Star);
                }
                else
                {
                    grid.ColumnDefinitions[column].Width = GridLength.Auto;
                }

                // Set the column grid borders
                for (int rebarSpacingRow = resultsRebarSpacingToeRow; rebarSpacingRow <= resultsRebarSpacingKeyRow; rebarSpacingRow++)
                {
                    // Column-major index of this column's cell in the row. For example, column 2
                    // with numRows 10 and row 4 gives child 24.
                    index = (column * numRows) + rebarSpacingRow;
                    Border cell = (Border)grid.Children[index];

                    // A row without rebar spacing results holds one cell spanning the remaining columns
                    bool isSpannedRow = (footingCalculationError != 0)
                        || ((rebarSpacingRow == resultsRebarSpacingToeRow) && ((toeCalculationError != 0) || (toeNumberRebarSpacingAreaDefined == 0)))
                        || ((rebarSpacingRow == resultsRebarSpacingHeelRow) && ((heelCalculationError != 0) || (heelNumberRebarSpacingAreaDefined == 0)))
                        || ((rebarSpacingRow == resultsRebarSpacingKeyRow) && ((keyCalculationError != 0) || (keyNumberRebarSpacingAreaDefined == 0)));

                    // In a spanned row, cells right of column 0 lose their right rule. Only column
                    // 1, which holds the spanning cell, keeps a bottom rule, and only when the row
                    // is not the last visible row.
                    if (isSpannedRow && (column > 0) && (column < numColumns))
                    {
                        borderRight = 0;
                        // The last row depends on the grid type: numRows - 1 on a continued grid,
                        // numberOfRows - 1 on a first page. With numRows 11 and numberOfRows 9,
                        // row 8 gets no bottom rule on a first page but does get one on a
                        // continued grid.
                        if ((isContinuedGrid && (column == 1) && (rebarSpacingRow < (numRows - 1))) || (!isContinuedGrid && (column == 1) && (rebarSpacingRow < (numberOfRows - 1))))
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
                        // Unspanned cells, and column 0 of a spanned row, keep a right rule except
                        // in the last column.
                        if (column < (numColumns - 1))
                        {
                            borderRight = 0.25;
                        }
                        else
                        {
                            borderRight = 0;
                        }
                        // The same last-row rule as for spanned rows decides the bottom rule, now
                        // for every column.
                        if ((isContinuedGrid && (rebarSpacingRow < (numRows - 1))) || (!isContinuedGrid && (rebarSpacingRow < (numberOfRows - 1))))
                        {
                            borderBottom = 0.25;
                        }
                        else
                        {
                            borderBottom = 0;
                        }
                    }

                    // Update the grid cell
                    cell.BorderThickness = new Thickness(cell.BorderThickness.Left, cell.BorderThickness.Top, borderRight, borderBottom);
                }              

                // Set the grid borders for each stem
                masonryStemIndex = -1;
                // The counters restart for each column, so every column maps stems to the same
                // controlling entries as the span loop above.
                concreteStemIndex = -1;
                for (int stemListIndex = 0; stemListIndex < stemListCount; stemListIndex++)
                {
                    // Stem cell index for this column. For example, column 3 with numRows 11,
                    // first stem row 6 and stem 2 gives 3 * 11 + 6 + 2 = 41.
                    index = (column * numRows) + stemListIndex + resultsRebarSpacingFirstStemRow;
                    Border cell = (Border)grid.Children[index];
                    if (stemList[stemListIndex].GetStemMaterialType() == Constants.materialTypesConcreteId)
                    {
                        concreteStemIndex++;
                        // The StemLoad and spacing count are looked up again for each column, by
                        // the same path as in the span loop.
                        stemLoad = mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[concreteStemControllingDesignIndexList[concreteStemIndex].GetLoadCombinationIndex()].GetStemLoadList()[stemListIndex];
                        numberOfRebarSpacingAreaDefined = stemLoad.GetStemConcreteCalculationValuesList()[concreteStemControllingDesignIndexList[concreteStemIndex].GetCalculationValuesIndex()].GetRebarSpacingList().Count;
                    }
                    else
                    {
                        masonryStemIndex++;
                        stemLoad = mainWindow.GetLoadCombinationsList(Constants.masonryLoadCombinationsListType)[masonryStemControllingDesignIndexList[masonryStemIndex].GetLoadCombinationIndex()].GetStemLoadList()[stemListIndex];
                        numberOfRebarSpacingAreaDefined = stemLoad.GetStemMasonryCalculationValuesList()[masonryStemControllingDesignIndexList[masonryStemIndex].GetCalculationValuesIndex()].GetRebarSpacingList().Count;
                    }

                    stemCalculationError = stemLoad.GetCalculationError();

                    // A stem row without results loses its right rules in columns past 0, matching
                    // its spanned cell. Unlike a spanned footing row, its bottom rule is set in
                    // every column.
                    if (((stemCalculationError != 0) || ((stemCalculationError == 0) && (numberOfRebarSpacingAreaDefined == 0))) && (column > 0) && (column < numColumns))
                    {
                        borderRight = 0;
                    }
                    else
                    {
                        if (column < (numColumns - 1))
                        {
                            borderRight = 0.25;
                        }
                        else
                        {
                            borderRight = 0;
                        }
                    }

                    // The last stem row, or on a first page the last row shown, has no bottom rule,
                    // so the table ends without a closing line.
                    if ((stemListIndex == (stemListCount - 1)) ||
                        (!isContinuedGrid && ((resultsRebarSpacingFirstStemRow + stemListIndex) == (numberOfRows - 1))))
                    {
                        borderBottom = 0;
                    }
                    else
                    {
                        borderBottom = 0.25;
                    }

                    // Update the grid cell
                    cell.BorderThickness = new Thickness(cell.BorderThickness.Left, cell.BorderThickness.Top, borderRight, borderBottom);
                }
            }
        }

        /// <summary>
        /// Refreshes spans and borders, writes the column titles and units, and hides the rows this
        /// page does not show. It then has each controlling load combination fill its row. The two
        /// TextBlocks are made visible when any row call returns true and are collapsed otherwise.
        /// numRows and the row fields come from the last initialization.
        /// </summary>
        public void DrawResultsRebarSpacingGrid(MainWindow mainWindow, TextBlock asInputError, TextBlock asInputError2)
        {
            bool asError = false;
            // The key row is only drawn when this is true and the grid is not continued.
            bool useKey = mainWindow.GetFooting().GetFootingUseKey();
            int loadCombinationIndex = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)ControllingLoadTypes.FtgToeGov);
            List<ControllingStemDesignIndex> concreteStemDesignIndexList = new List<ControllingStemDesignIndex>(mainWindow.GetCalculateNow().GetControllingConcreteStemDesignIndexList());
            List<ControllingStemDesignIndex> masonryStemDesignIndexList = new List<ControllingStemDesignIndex>(mainWindow.GetCalculateNow().GetControllingMasonryStemDesignIndexList());
            List<Stem> stemList = mainWindow.GetStemList();
            int units = mainWindow.GetUnits();
            int concreteListPosition = 0;
            int masonryListPosition = 0;
            int stemListCount = stemList.Count;
            int numberOfRows = 0;
            int cellIndex = 0;

            // Layout is recomputed before any text is written, so the row drawers fill cells whose
            // spans match the current results.
            SetResultsRebarSpacingColumnWidths(mainWindow);

            // Column 1 row 0 is child numRows, and each further numRows steps one column right
            // along row 0, so the titles go to columns 1, 2 and 3.
            cellIndex = numRows;
            (((grid.Children[cellIndex] as Decorator).Child) as TextBlock).Text = Properties.Resources.ResultsSuggestedRebarTitle;
            cellIndex += numRows;
            (((grid.Children[cellIndex] as Decorator).Child) as TextBlock).Text = Properties.Resources.ResultsSuggestedAsTitle;
            cellIndex += numRows;
            (((grid.Children[cellIndex] as Decorator).Child) as TextBlock).Text = Properties.Resources.ResultsSuggestedTSRebarTitle;

            // Units row
            cellIndex = 2 * numRows + 1;
            (((grid.Children[cellIndex] as Decorator).Child) as TextBlock).Text = Utilities.GetUnitString(Constants.asSpacingUnit, units, true);

            // Toe rows
            cellIndex = 3 * numRows + 1;

            // When stems exceed the per-page maximum, a first page shows minimumRows +
            // maximumStemCount rows; otherwise all numRows fit. For example, minimumRows 6,
            // maximum 3 and 5 stems give numRows 11 and numberOfRows 9.
            if (stemListCount > maximumStemCount)
            {
                numberOfRows = minimumRows + maximumStemCount;
            }
            else
            {
                numberOfRows = numRows;
            }

            if (!isContinuedGrid)
            {
                // A first-page grid hides rows numberOfRows through numRows - 1 with zero height:
                // rows 9 and 10 in the example. When every stem fits, this loop runs zero times.
                for (int rowIndex = numberOfRows; rowIndex < numRows; rowIndex++)
                {
                    grid.RowDefinitions[rowIndex].Height = new GridLength(0, GridUnitType.Pixel);
                }
            }
            else
            {
                // A continued grid hides every row from the toe row up to numberOfRows - 1,
                // keeping the header rows above the toe row and the overflow stem rows. In the
                // example with toe row 2, rows 0, 1, 9 and 10 remain. When every stem fits, all
                // rows from the toe row on are hidden.
                for (int rowIndex = resultsRebarSpacingToeRow; rowIndex < numberOfRows; rowIndex++)
                {
                    grid.RowDefinitions[rowIndex].Height = new GridLength(0, GridUnitType.Pixel);
                }
            }
           
            if (!isContinuedGrid)
            {
                // A first-page grid sets the heel row to automatic height. A continued grid leaves
                // the height the loop above gave it.
                grid.RowDefinitions[resultsRebarSpacingHeelRow].Height = GridLength.Auto;
            }

            // Find the controlling footing toe design
            loadCombinationIndex = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)ControllingLoadTypes.FtgToeGov);
            // Each DrawResultsRebarSpacingGridRow call fills one row of the grid. asError is only
            // ever set to true, never cleared, so one true result from any row shows both labels.
            if (mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[loadCombinationIndex].DrawResultsRebarSpacingGridRow(mainWindow, grid, (int)ConcreteCalculationTypes.Toe, 0, 0, units, numColumns, numRows, resultsRebarSpacingToeRow))
            {
                asError = true;
            }

            // Find the controlling footing heel design
            loadCombinationIndex = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)ControllingLoadTypes.FtgHeelGov);
            // The heel row is drawn from the heel's controlling combination, which can differ from
            // the toe's.
            if (mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[loadCombinationIndex].DrawResultsRebarSpacingGridRow(mainWindow, grid, (int)ConcreteCalculationTypes.Heel, 0, 0, units, numColumns, numRows, resultsRebarSpacingHeelRow))
            {
                asError = true;
            }

            // Find the controlling footing key design
            if (!useKey || isContinuedGrid)
            {
                // The key row is hidden by zero height and not drawn. This also covers a first
                // page whose footing has no key.
                grid.RowDefinitions[resultsRebarSpacingKeyRow].Height = new GridLength(0, GridUnitType.Pixel);
            }
            else
            {
                // Automatic height is restored here, so a key row hidden by an earlier draw shows
                // again.
                grid.RowDefinitions[resultsRebarSpacingKeyRow].Height = GridLength.Auto;
                loadCombinationIndex = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex((int)ControllingLoadTypes.FtgKeyGov);
                if (mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[loadCombinationIndex].DrawResultsRebarSpacingGridRow(mainWindow, grid, (int)ConcreteCalculationTypes.Key, 0, 0, units, numColumns, numRows, resultsRebarSpacingKeyRow))
                {
                    asError = true;
                }
            }
            
            // Find the controlling stem designs for the bending moment cases
            for (int stemIndex = 0; stemIndex < stemList.Count; stemIndex++)
            {
                // Unlike SetResultsRebarSpacingColumnWidths, the controlling entry is found by
                // matching its stem index to this stem's position, not by counting stems of the
                // same material.
                if (stemList[stemIndex].GetStemMaterialType() == Constants.materialTypesConcreteId)
                {
                    var jLoop = 0;
                    concreteListPosition = 0;
                    // Linear search of the concrete list. If no entry matches,
                    // concreteListPosition stays 0 and the first entry is used.
                    for (jLoop = 0; jLoop < concreteStemDesignIndexList.Count; jLoop++)
                    {
                        if (stemIndex == concreteStemDesignIndexList[jLoop].GetStemIndex())
                        {
                            concreteListPosition = jLoop;
                            break;
                        }
                    }
                    // The stem is drawn into row resultsRebarSpacingFirstStemRow + stemIndex. Rows
                    // beyond a first page's capacity are still filled, though that grid keeps them
                    // at zero height.
                    if (mainWindow.GetLoadCombinationsList(Constants.concreteLoadCombinationsListType)[concreteStemDesignIndexList[concreteListPosition].GetLoadCombinationIndex()].DrawResultsRebarSpacingGridRow(mainWindow, grid, Constants.stemElement, concreteStemDesignIndexList[concreteListPosition].GetStemIndex(), concreteStemDesignIndexList[concreteListPosition].GetCalculationValuesIndex(), units, numColumns, numRows, resultsRebarSpacingFirstStemRow + stemIndex))
                    {
                        asError = true;
                    }
                }
                else
                {
                    var jLoop = 0;
                    masonryListPosition = 0;
                    // Same search in the masonry list, again falling back to entry 0 when no stem
                    // index matches.
                    for (jLoop = 0; jLoop < masonryStemDesignIndexList.Count; jLoop++)
                    {
                        if (stemIndex == masonryStemDesignIndexList[jLoop].GetStemIndex())
                        {
                            masonryListPosition = jLoop;
                            break;
                        }
                    }
                    if (mainWindow.GetLoadCombinationsList(Constants.masonryLoadCombinationsListType)[masonryStemDesignIndexList[masonryListPosition].GetLoadCombinationIndex()].DrawResultsRebarSpacingGridRow(mainWindow, grid, Constants.stemElement, masonryStemDesignIndexList[masonryListPosition].GetStemIndex(), masonryStemDesignIndexList[masonryListPosition].GetCalculationValuesIndex(), units, numColumns, numRows, resultsRebarSpacingFirstStemRow + stemIndex))
                    {
                        asError = true;
                    }
                }
            }

            // Display the input error
            if (asError)
            {
                // Both labels are always switched together. Collapsed also removes them from
                // layout, not just from view.
                asInputError.Visibility = System.Windows.Visibility.Visible;
                asInputError2.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                asInputError.Visibility = System.Windows.Visibility.Collapsed;
                asInputError2.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
    }

    /// <summary>
    /// Table with a bold title row and two centred header rows above the data rows. It draws no
    /// cell rules, and its values come from the controlling stability load combination.
    /// </summary>
    public class ResultsRmGrid : ResultsViewGrid
    {
        /// <summary>
        /// No cells exist after construction. InitializeResultsRmGrid must run before drawing.
        /// </summary>
        public ResultsRmGrid(int numColumns, int numRows) : base(numColumns, numRows)
        {
            // Constructor does nothing because there already is a constructor in the parent class from which this class inherits
        }

        /// <summary>
        /// Rebuilds the grid and adds cells column by column, so each column, not only the first,
        /// adds a row-0 cell with a span of numColumns.
        /// </summary>
        public void InitializeResultsRmGrid()
        {
            // Initialize the local (non-static) variables
            double borderLeft = 0;
            double borderTop = 0;
            double borderRight = 0;
            double borderBottom = 0;

            int columnSpan = 1;
            FontWeight fontWeight = FontWeights.Normal;
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left;

            // Clear the grid
            grid.RowDefinitions.Clear();
            grid.ColumnDefinitions.Clear();
            grid.Children.Clear();
            grid.VerticalAlignment = VerticalAlignment.Top;
            grid.FocusVisualStyle = null;

            // Create the grid columns
            for (int column = 0; column < numColumns; column++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition());
            }

            // Create the grid rows
            for (int row = 0; row < numRows; row++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
            }

            // Create the cells
            for (int column = 0; column < numColumns; column++)
            {
                fontWeight = FontWeights.Normal;
                for (int row = 0; row < numRows; row++)
                {
                    // Row 0 is a bold title spanning the columns and rows 1 and 2 are centred
                    // headers. In data rows, column 0 is left-aligned and the other columns are
                    // right-aligned.
                    switch (row)
                    {
                        case 0:
                            columnSpan = numColumns;
                            horizontalAlignment = HorizontalAlignment.Left;
                            fontWeight = FontWeights.Bold;
                            break;
                        case 1:
                        case 2:
                            columnSpan = 1;
                            fontWeight = FontWeights.Normal;
                            horizontalAlignment = HorizontalAlignment.Center;
                            break;
                        default:
                            columnSpan = 1;
                            if ((column == 0))
                            {
                                horizontalAlignment = HorizontalAlignment.Left;
                            }
                            else
                            {
                                horizontalAlignment = HorizontalAlignment.Right;
                            }
                            fontWeight = FontWeights.Normal;
                            break;
                    }                    

                    // All four border widths are 0, so this table has no rules.
                    CreateResultsViewGridCell(row, column, columnSpan, fontWeight, horizontalAlignment, borderLeft, borderTop, borderRight, borderBottom, 4.0, 0, 4.0, 0);
                }
            }
            SetResultsRmColumnWidths();
        }

        /// <summary>
        /// Column 0 takes the remaining width and every other column sizes to its content.
        /// </summary>
        public void SetResultsRmColumnWidths()
        {
            // Set the grid column widths
            for (int column = 0; column < numColumns; column++)
            {
                if (column == 0)
                {
                    grid.ColumnDefinitions[column].Width = new GridLength(1.0, GridUnitType.Star);
                }
                else
                {
                    grid.ColumnDefinitions[column].Width = GridLength.Auto;
                }
            }
        }

        /// <summary>
        /// Takes the controlling stability combination from the stability combination list and lets
        /// it write its results into this grid, passing numRows so it can address cells by the
        /// column-major index.
        /// </summary>
        public void DrawResultsPageRmGrid(MainWindow mainWindow)
        {
            // Initialize the local (non-static) variables
            int loadCombinationIndex = 0;

            loadCombinationIndex = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex(Constants.controllingStabilityLoadCombinationIndexType);
            LoadCombination loadCombination = mainWindow.GetLoadCombinationsList(Constants.stabilityLoadCombinationsListType)[loadCombinationIndex];
            int units = mainWindow.GetUnits();
            loadCombination.DrawResultsReportRmGrid(grid, units, numRows);
        }
    }

    /// <summary>
    /// Table with a bold title row and aligned columns, followed from resultsSfVerticalComponentRow
    /// onward by full-width single-cell rows. Its values come from the controlling stability load
    /// combination.
    /// </summary>
    public class ResultsSfGrid : ResultsViewGrid
    {
        /// <summary>
        /// Row positions stored at initialization and passed to the stability combination when
        /// drawing. Rows at or below the vertical component row are created spanning all columns.
        /// </summary>
        private int resultsSfVerticalComponentRow;
        private int resultsSfSlidingRow;

        public ResultsSfGrid(int numColumns, int numRows) : base(numColumns, numRows)
        {
            // Constructor does nothing because there already is a constructor in the parent class from which this class inherits
        }

        /// <summary>
        /// Stores the row positions and rebuilds the grid. Each cell's layout depends only on its
        /// row and column.
        /// </summary>
        public void InitializeResultsSfGrid(int resultsSfVerticalComponentRow, int resultsSfSlidingRow)
        {
            // Initialize the local (non-static) variables
            double borderLeft = 0;
            double borderTop = 0;
            double borderRight = 0;
            double borderBottom = 0;

            int columnSpan = 1;
            FontWeight fontWeight = FontWeights.Normal;
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left;

            this.resultsSfVerticalComponentRow = resultsSfVerticalComponentRow;
            this.resultsSfSlidingRow = resultsSfSlidingRow;

            // Clear the grid
            grid.RowDefinitions.Clear();
            grid.ColumnDefinitions.Clear();
            grid.Children.Clear();
            grid.VerticalAlignment = VerticalAlignment.Top;
            grid.FocusVisualStyle = null;

            // Create the grid columns
            for (int column = 0; column < numColumns; column++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition());
            }

            // Create the grid rows
            for (int row = 0; row < numRows; row++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
            }

            // Create the cells
            for (int column = 0; column < numColumns; column++)
            {
                fontWeight = FontWeights.Normal;
                for (int row = 0; row < numRows; row++)
                {
                    // This test comes before the row 0 test, so a vertical component row of 0
                    // would make the title row normal weight rather than bold.
                    if (row >= resultsSfVerticalComponentRow)
                    {
                        columnSpan = numColumns;
                        horizontalAlignment = HorizontalAlignment.Left;
                        fontWeight = FontWeights.Normal;
                    }
                    else
                    { 
                        if (row == 0)
                        {
                            columnSpan = numColumns;
                            horizontalAlignment = HorizontalAlignment.Left;
                            fontWeight = FontWeights.Bold;
                        }
                        else
                        {
                            columnSpan = 1;
                            // In the rows between, the first and last columns are left-aligned and
                            // the columns between them are right-aligned.
                            if ((column == 0) || (column == (numColumns - 1)))
                            {
                                horizontalAlignment = HorizontalAlignment.Left;
                            }
                            else
                            {
                                horizontalAlignment = HorizontalAlignment.Right;
                            }
                            fontWeight = FontWeights.Normal;
                        }
                    }
                    
                    CreateResultsViewGridCell(row, column, columnSpan, fontWeight, horizontalAlignment, borderLeft, borderTop, borderRight, borderBottom, 4.0, 0, 4.0, 0);
                }
            }
            SetResultsSfColumnWidths();
        }      

        /// <summary>
        /// Column 0 takes the remaining width and every other column sizes to its content.
        /// </summary>
        public void SetResultsSfColumnWidths()
        {
            // Set the grid column widths
            for (int column = 0; column < numColumns; column++)
            {
                if (column == 0)
                {
                    grid.ColumnDefinitions[column].Width = new GridLength(1.0, GridUnitType.Star);
                }
                else
                {
                    grid.ColumnDefinitions[column].Width = GridLength.Auto;
                }
            }          
        }

        /// <summary>
        /// The controlling stability combination fills the grid, using both stored row positions to
        /// place the sliding and vertical component text.
        /// </summary>
        public void DrawResultsPageSfGrid(MainWindow mainWindow)
        {
            // Initialize the local (non-static) variables
            int loadCombinationIndex = 0;
            
            loadCombinationIndex = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex(Constants.controllingStabilityLoadCombinationIndexType);
            LoadCombination loadCombination = mainWindow.GetLoadCombinationsList(Constants.stabilityLoadCombinationsListType)[loadCombinationIndex];
            int units = mainWindow.GetUnits();
            loadCombination.DrawResultsReportSfGrid(mainWindow, grid, units, numRows, resultsSfSlidingRow, resultsSfVerticalComponentRow);
        }
    }

    /// <summary>
    /// Summary table of stability results with centred header rows 0 and 1, a rule under row 1 and
    /// vertical rules between columns. When wall restraint is used, columns 1 and 2 are collapsed
    /// to zero width. A footing error in the controlling stability combination merges part of row
    /// 2.
    /// </summary>
    public class ResultsSummaryStabilityGrid : ResultsViewGrid
    {
        public ResultsSummaryStabilityGrid(int numColumns, int numRows) : base(numColumns, numRows)
        {
            // Constructor does nothing because there already is a constructor in the parent class from which this class inherits
        }

        /// <summary>
        /// Rebuilds the grid with every cell at span 1, then applies the width and error-dependent
        /// layout.
        /// </summary>
        public void InitializeResultsSummaryStabilityGrid(MainWindow mainWindow)
        {
            // Initialize the local (non-static) variables
            double borderLeft = 0;
            double borderTop = 0;
            double borderRight = 0.25;
            double borderBottom = 0;

            FontWeight fontWeight = FontWeights.Normal;
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Right;

            // Clear the grid
            grid.RowDefinitions.Clear();
            grid.ColumnDefinitions.Clear();
            grid.Children.Clear();
            grid.FocusVisualStyle = null;

            // Create the grid columns
            for (int column = 0; column < numColumns; column++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition());
            }

            // Create the grid rows
            for (int row = 0; row < numRows; row++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
            }

            // Create the cells
            for (int column = 0; column < numColumns; column++)
            {
                for (int row = 0; row < numRows; row++)
                {
                    // Set the grid column's right border
                    if (column == (numColumns - 1))
                    {
                        borderRight = 0;
                    }
                    else
                    {
                        borderRight = 0.25;
                    }
                    // Only row 1 gets a bottom rule, which separates the headers from the data
                    // rows.
                    if ((row == 0) || (row == 1))
                    {
                        horizontalAlignment = HorizontalAlignment.Center;
                        if (row == 1)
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
                        borderBottom = 0;
                        if (column == 0)
                        {
                            horizontalAlignment = HorizontalAlignment.Left;
                        }
                        else
                        {
                            horizontalAlignment = HorizontalAlignment.Right;
                        }
                    }
                    CreateResultsViewGridCell(row, column, 1, fontWeight, horizontalAlignment, borderLeft, borderTop, borderRight, borderBottom, 4.0, 0, 4.0, 0);
                }
            }
            SetResultsSummaryStabilityColumnWidths(mainWindow);
        }

        /// <summary>
        /// Runs during initialization and again before each draw, so hidden columns, row-2 rules
        /// and the merged cell follow the current wall restraint setting and footing error.
        /// </summary>
        private void SetResultsSummaryStabilityColumnWidths(MainWindow mainWindow)
        {
            // Initialize the local (non-static) variables
            bool useWallRestraint = mainWindow.GetWallRestraint().GetUseWallRestraint();
            int loadCombinationIndex = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex(Constants.controllingStabilityLoadCombinationIndexType);
            LoadCombination loadCombination = mainWindow.GetLoadCombinationsList(Constants.stabilityLoadCombinationsListType)[loadCombinationIndex];
            int index = 0;

            for (int column = 0; column < numColumns; column++)
            {
                // Set the Notes column width
                if (column == 0)
                {
                    grid.ColumnDefinitions[column].Width = new GridLength(1.0, GridUnitType.Star);
                }
                else
                {
                    // With wall restraint, columns 1 and 2 get zero pixel width. Their cells stay
                    // in place, so child indices do not change.
                    if (useWallRestraint)
                    {
                        if ((column == 1) || (column == 2))
                        {
                            grid.ColumnDefinitions[column].Width = new GridLength(0, GridUnitType.Pixel);
                        }
                        else
                        {
                            grid.ColumnDefinitions[column].Width = GridLength.Auto;
                        }
                    }
                    else
                    {
                        grid.ColumnDefinitions[column].Width = GridLength.Auto;
                    }
                }

                // Set the right border of the third row cell for the inner columns
                if ((column > 0) && (column < (numColumns - 2)))
                {
                    // Row 2 cell of this column; for example, numRows 3 and column 1 give child 5.
                    // The loop covers columns 1 to numColumns - 3, so the last two columns keep
                    // their right rules.
                    index = (column * numRows) + 2;
                    Border cell = (Border)grid.Children[index];
                    // A footing error removes the right rules between these row-2 cells; otherwise
                    // they are restored to 0.25.
                    if (loadCombination.GetFootingCalculationError() != 0)
                    {
                        cell.BorderThickness = new Thickness(cell.BorderThickness.Left, cell.BorderThickness.Top, 0, cell.BorderThickness.Bottom);
                    }
                    else
                    {
                        cell.BorderThickness = new Thickness(cell.BorderThickness.Left, cell.BorderThickness.Top, 0.25, cell.BorderThickness.Bottom);
                    }
                }
            }
            // By the column-major order, child 5 is row 5 % numRows of column 5 / numRows; with
            // numRows 3 that is column 1, row 2. It spans numColumns - 2 columns on a footing
            // error, and its span goes back to 1 otherwise.
            if (loadCombination.GetFootingCalculationError() != 0)
            {
                grid.Children[5].SetValue(Grid.ColumnSpanProperty, numColumns - 2);
            }
            else
            {
                grid.Children[5].SetValue(Grid.ColumnSpanProperty, 1);
            }
        }

        public void DrawResultsSummaryStabilityGrid(MainWindow mainWindow)
        {
            // Initialize the local (non-static) variables
            int loadCombinationIndex = mainWindow.GetCalculateNow().GetControllingLoadCombinationIndex(Constants.controllingStabilityLoadCombinationIndexType);
            LoadCombination loadCombination = mainWindow.GetLoadCombinationsList(Constants.stabilityLoadCombinationsListType)[loadCombinationIndex];
            int units = mainWindow.GetUnits();
            // Spans and widths are refreshed before the combination writes the cell text.
            SetResultsSummaryStabilityColumnWidths(mainWindow);
            loadCombination.DrawResultsSummaryStabilityGrid(mainWindow, grid, units, numColumns, numRows);
        }
    }

    /// <summary>
    /// Table of toe soil results whose last row is a single full-width line. Columns 0 and 2 are
    /// left-aligned and the other columns right-aligned.
    /// </summary>
    public class ResultsToeSoilGrid : ResultsViewGrid
    {
        /// <summary>
        /// Row positions stored at initialization and handed to the Loads object when drawing.
        /// </summary>
        private int resultsPageToeSoilCoulombRankineStartRow;
        private int resultsPageToeIgnoreSoilRow;

        public ResultsToeSoilGrid(int numColumns, int numRows) : base(numColumns, numRows)
        {
            // Constructor does nothing because there already is a constructor in the parent class from which this class inherits
        }

        public void InitializeResultsToeSoilGrid(int resultsPageToeSoilCoulombRankineStartRow, int resultsPageToeIgnoreSoilRow)
        {
            // Initialize the local (non-static) variables
            double borderLeft = 0;
            double borderTop = 0;
            double borderRight = 0;
            double borderBottom = 0;

            int columnSpan = 1;
            FontWeight fontWeight = FontWeights.Normal;
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left;

            this.resultsPageToeIgnoreSoilRow = resultsPageToeIgnoreSoilRow;
            this.resultsPageToeSoilCoulombRankineStartRow = resultsPageToeSoilCoulombRankineStartRow;

            // Clear the grid
            grid.RowDefinitions.Clear();
            grid.ColumnDefinitions.Clear();
            grid.Children.Clear();
            grid.VerticalAlignment = VerticalAlignment.Top;
            grid.FocusVisualStyle = null;

            // Create the grid columns
            for (int column = 0; column < numColumns; column++)
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition());
            }

            // Create the grid rows
            for (int row = 0; row < numRows; row++)
            {
                grid.RowDefinitions.Add(new RowDefinition());
            }

            // Create the cells
            for (int column = 0; column < numColumns; column++)
            {
                // Alignment depends only on the column, so it is chosen once per column before
                // that column's rows are created.
                switch (column)
                {
                    case 0:
                        horizontalAlignment = HorizontalAlignment.Left;
                        fontWeight = FontWeights.Normal;
                        break;
                    case 2:
                        horizontalAlignment = HorizontalAlignment.Left;
                        fontWeight = FontWeights.Normal;
                        break;
                    default:
                        horizontalAlignment = HorizontalAlignment.Right;
                        fontWeight = FontWeights.Normal;
                        break;
                }
                for (int row = 0; row < numRows; row++)
                {
                    // Only the last row spans all columns, though every column still adds its own
                    // cell for that row.
                    if (row == (numRows - 1))
                    {
                        columnSpan = numColumns;
                    }
                    else
                    {
                        columnSpan = 1;
                    }
                    CreateResultsViewGridCell(row, column, columnSpan, fontWeight, horizontalAlignment, borderLeft, borderTop, borderRight, borderBottom, 4.0, 0, 4.0, 0);
                }
            }
            SetResultsToeSoilGridColumnWidths();
        }

        /// <summary>
        /// Column 0 takes the remaining width and every other column sizes to its content.
        /// </summary>
        public void SetResultsToeSoilGridColumnWidths()
        {
            // Set the grid column widths
            for (int column = 0; column < numColumns; column++)
            {
                if (column == 0)
                {
                    grid.ColumnDefinitions[column].Width = new GridLength(1.0, GridUnitType.Star);
                }
                else
                {
                    grid.ColumnDefinitions[column].Width = GridLength.Auto;
                } 
            }
        }

        /// <summary>
        /// Unlike the other draw methods, the data comes from the Loads argument rather than a
        /// controlling load combination, and the caller supplies the units.
        /// </summary>
        public void DrawResultsPageToeSoilGrid(App app, Loads loads, int units)
        {
            loads.DrawResultsPageToeSoil(app, grid, units, numRows, resultsPageToeIgnoreSoilRow, resultsPageToeSoilCoulombRankineStartRow);
        }
    }

    /// <summary>
    /// Base for the results tables. It holds one Grid created in the constructor, the column and
    /// row counts that subclasses use for child index arithmetic, and the font used for every cell.
    /// </summary>
    public class ResultsViewGrid
    {
        protected Grid grid;
        protected int numColumns;
        protected int numRows;
        /// <summary>
        /// Font size and family applied to every TextBlock that CreateResultsViewGridCell makes.
        /// </summary>
        protected double fontSize = 14.0;
        protected string fontFamily = "Calibri";
        
        /// <summary>
        /// Creates an empty Grid. Rows, columns and cells only exist once a subclass's Initialize
        /// method runs.
        /// </summary>
        public ResultsViewGrid(int numColumns, int numRows)
        {
            this.numColumns = numColumns;
            this.numRows = numRows;
            grid = new Grid();
        }

        /// <summary>
        /// Appends one Border holding an empty TextBlock to grid.Children, so a cell's child index
        /// is the order of its creation. Drawing code later reaches the text through the Border's
        /// Child. Padding defaults to 4 on the left and right and 0 on the top and bottom.
        /// </summary>
        public void CreateResultsViewGridCell(int row, int column, int columnSpan, FontWeight fontWeight, HorizontalAlignment horizontalAlignment, double borderLeft, double borderTop, double borderRight, double borderBottom, double borderPaddingLeft = 4.0, double borderPaddingTop = 0, double borderPaddingRight = 4.0, double borderPaddingBottom = 0)
        {
            TextBlock textBlock = new TextBlock();
            Border border = new Border();
            textBlock.FontFamily = new FontFamily(fontFamily);
            textBlock.FontSize = fontSize;
            textBlock.FontWeight = fontWeight;
            textBlock.HorizontalAlignment = horizontalAlignment;
            border.BorderThickness = new Thickness(borderLeft, borderTop, borderRight, borderBottom);
            border.BorderBrush = Brushes.Black;
            border.Padding = new Thickness(borderPaddingLeft, borderPaddingTop, borderPaddingRight, borderPaddingBottom);
            border.Child = textBlock;
            // A negative row or column, or a span of 0 or less, leaves the Grid defaults of row 0,
            // column 0 and span 1.
            if (row >= 0)
            {
                border.SetValue(Grid.RowProperty, row);
            }
            if (column >= 0)
            {
                border.SetValue(Grid.ColumnProperty, column);
            }
            
            if (columnSpan > 0)
            {
                border.SetValue(Grid.ColumnSpanProperty, columnSpan);
            }
            grid.Children.Add(border);
        }

        /// <summary>
        /// Returns the same Grid instance every time. Later Initialize calls clear and refill this
        /// instance rather than replacing it, so a caller that hosts it sees the rebuilt table.
        /// </summary>
        public Grid GetGrid()
        {
            return grid;
        }
    }

    /// <summary>
    /// Pairs an integer id with a name. Both are set in the constructor and exposed only through
    /// getters.
    /// </summary>
    public class SoilAnalysisType
    {
        private int id;
        private string name;

        public SoilAnalysisType(int id, string name)
        {
            this.id = id;
            this.name = name;
        }

        public int GetId()
        {
            return id;
        }

        public string GetName()
        {
            return name;
        }
    }
}
