namespace RetainMaster {
    /// <summary>
    /// Builders of the results grids, with their borders and titles, on the summary and report pages.
    /// </summary>
    public partial class MainWindow : System.Windows.Window {
        
        /// <summary>
        /// Initializes the ResultsReportPropertiesGrid control and properties.
        /// </summary>
        private void InitializeResultsReportPropertiesGrid() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsReportPropertiesGrid != null) {
                this.resultsReportPropertiesGrid = null;
            }

            // Create the ResultsReportPropertiesGrid with 3 columns and 10 rows
            this.resultsReportPropertiesGrid = new ResultsPropertiesGrid(Constants.numResultsPropertiesColumns, Constants.numResultsPropertiesRows);

            // Call the InitializeResultsPropertiesGrid() method of ResultsReportPropertiesGrid
            this.resultsReportPropertiesGrid.InitializeResultsPropertiesGrid();
        }
        
        /// <summary>
        /// Initializes the ResultsReportHeelSoilGridBorder.
        /// </summary>
        private void InitializeResultsReportHeelSoilGridBorder() {
            // Attempt to clean up the border in case it was first initialized before
            if (this.resultsReportHeelSoilGridBorder != null) {
                this.resultsReportHeelSoilGridBorder = null;
            }

            // Create the border
            this.resultsReportHeelSoilGridBorder = this.CreateBorder(System.Windows.Media.Brushes.Black, 0, 0, 0.25, 0, 0, 0, 0, 0);
        }
        
        /// <summary>
        /// Initializes the ResultsReportHeelSoilGrid control and properties.
        /// </summary>
        private void InitializeResultsReportHeelSoilGrid() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsReportHeelSoilGrid != null) {
                this.resultsReportHeelSoilGrid = null;
            }

            // Create the ResultsReportHeelSoilGrid with 3 columns and 13 rows
            this.resultsReportHeelSoilGrid = new ResultsHeelSoilGrid(Constants.numResultsHeelSoilColumns, Constants.numResultsHeelSoilRows);
            
            // Call the InitializeResultsHeelSoilGrid() method of ResultsReportHeelSoilGrid
            this.resultsReportHeelSoilGrid.InitializeResultsHeelSoilGrid( Constants.resultsPageHeelSoilCoulombRankineStartRow, Constants.resultsPageHeelSoilUseVerticalComponentStartRow);
        }
        
        /// <summary>
        /// Initializes the ResultsReportToeSoilGridBorder.
        /// </summary>
        private void InitializeResultsReportToeSoilGridBorder() {
            // Attempt to clean up the border in case it was first initialized before
            if (this.resultsReportToeSoilGridBorder != null) {
                this.resultsReportToeSoilGridBorder = null;
            }

            // Create the border
            this.resultsReportToeSoilGridBorder = this.CreateBorder(System.Windows.Media.Brushes.Black, 0, 0, 0, 0, 0, 0, 0, 0);
        }
        
        /// <summary>
        /// Initializes the ResultsReportToeSoilGrid control and properties.
        /// </summary>
        private void InitializeResultsReportToeSoilGrid() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsReportToeSoilGrid != null) {
                this.resultsReportToeSoilGrid = null;
            }

            // Create the ResultsReportToeSoilGrid with 3 columns and 8 rows
            this.resultsReportToeSoilGrid = new ResultsToeSoilGrid(Constants.numResultsToeSoilColumns, Constants.numResultsToeSoilRows);
            
            // Call the InitializeResultsToeSoilGrid() method of ResultsReportToeSoilGrid
            this.resultsReportToeSoilGrid.InitializeResultsToeSoilGrid( Constants.resultsPageToeSoilCoulombRankineStartRow, Constants.resultsPageToeIgnoreSoilRow);
        }
        
        /// <summary>
        /// Initializes the ResultsReportStabilityGridBorder.
        /// </summary>
        private void InitializeResultsReportStabilityGridBorder() {
            // Attempt to clean up the border in case it was first initialized before
            if (this.resultsReportStabilityGridBorder != null) {
                this.resultsReportStabilityGridBorder = null;
            }

            // Create the border
            this.resultsReportStabilityGridBorder = this.CreateBorder(System.Windows.Media.Brushes.Black, Constants.resultsPageStandardGridBorderLeft, Constants.resultsPageStandardGridBorderTop, Constants.resultsPageStandardGridBorderRight, Constants.resultsPageStandardGridBorderBottom, Constants.resultsPageStandardGridBorderMarginLeft, Constants.resultsPageStandardGridBorderMarginTop, Constants.resultsPageStandardGridBorderMarginRight, Constants.resultsPageStandardGridBorderMarginBottom);
        }
        
        /// <summary>
        /// Initializes the ResultsReportOtmGridBorder.
        /// </summary>
        private void InitializeResultsReportOtmGridBorder() {
            // Attempt to clean up the border in case it was first initialized before
            if (this.resultsReportOtmGridBorder != null) {
                this.resultsReportOtmGridBorder = null;
            }

            // Create the border
            this.resultsReportOtmGridBorder = this.CreateBorder(System.Windows.Media.Brushes.Black, 0, 0, 0.25, 0, 0, 0, 0, 0);
        }

        /// <summary>
        /// Initializes the ResultsReportOtmGrid control and properties.
        /// </summary>
        private void InitializeResultsReportOtmGrid() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsReportOtmGrid != null) {
                this.resultsReportOtmGrid = null;
            }

            // Create the ResultsReportOtmGrid
            this.resultsReportOtmGrid = new ResultsOtmGrid(Constants.numResultsOtmColumns, Constants.numResultsOtmRows);

            // Call the InitializeResultsOtmGrid() method of ResultsReportOtmGrid
            this.resultsReportOtmGrid.InitializeResultsOtmGrid();
        }
        
        /// <summary>
        /// Initializes the ResultsReportRmGridBorder.
        /// </summary>
        private void InitializeResultsReportRmGridBorder() {
            // Attempt to clean up the border in case it was first initialized before
            if (this.resultsReportRmGridBorder != null) {
                this.resultsReportRmGridBorder = null;
            }

            // Create the border
            this.resultsReportRmGridBorder = this.CreateBorder(System.Windows.Media.Brushes.Black, 0, 0, 0.25, 0, 0, 0, 0, 0);
        }

        /// <summary>
        /// Initializes the ResultsReportRmGrid control and properties.
        /// </summary>
        private void InitializeResultsReportRmGrid() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsReportRmGrid != null) {
                this.resultsReportRmGrid = null;
            }

            // Create the ResultsReportRmGrid
            this.resultsReportRmGrid = new ResultsRmGrid(Constants.numResultsRmColumns, Constants.numResultsRmRows);

            // Call the InitializeResultsRmGrid() method of ResultsReportRmGrid
            this.resultsReportRmGrid.InitializeResultsRmGrid();
        }
        
        /// <summary>
        /// Initializes the ResultsReportMomentGridBorder.
        /// </summary>
        private void InitializeResultsReportMomentGridBorder() {
            // Attempt to clean up the border in case it was first initialized before
            if (this.resultsReportMomentGridBorder != null) {
                this.resultsReportMomentGridBorder = null;
            }

            // Create the border
            this.resultsReportMomentGridBorder = this.CreateBorder(System.Windows.Media.Brushes.Black, 0, 0, 0.25, 0, 0, 0, 0, 0);
        }

        /// <summary>
        /// Initializes the ResultsReportMomentGrid control and properties.
        /// </summary>
        private void InitializeResultsReportMomentGrid() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsReportMomentGrid != null) {
                this.resultsReportMomentGrid = null;
            }

            // Create the ResultsReportMomentGrid
            this.resultsReportMomentGrid = new ResultsMomentGrid(Constants.numResultsMomentColumns, Constants.numResultsMomentRows);

            // Call the InitializeResultsMomentGrid() method of ResultsReportMomentGrid
            this.resultsReportMomentGrid.InitializeResultsMomentGrid();
        }
        
        /// <summary>
        /// Initializes the ResultsReportSfGridBorder.
        /// </summary>
        private void InitializeResultsReportSfGridBorder() {
            // Attempt to clean up the border in case it was first initialized before
            if (this.resultsReportSfGridBorder != null) {
                this.resultsReportSfGridBorder = null;
            }

            // Create the border
            this.resultsReportSfGridBorder = this.CreateBorder(System.Windows.Media.Brushes.Black, 0, 0, 0, 0, 0, 0, 0, 0);
        }

        /// <summary>
        /// Initializes the ResultsReportSfGrid control and properties.
        /// </summary>
        private void InitializeResultsReportSfGrid() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsReportSfGrid != null) {
                this.resultsReportSfGrid = null;
            }

            // Create the ResultsReportSfGrid
            this.resultsReportSfGrid = new ResultsSfGrid(Constants.numResultsSfColumns, Constants.numResultsSfRows);

            // Call the InitializeResultsSfGrid() method of ResultsReportSfGrid
            this.resultsReportSfGrid.InitializeResultsSfGrid(Constants.resultsSfVerticalComponentRow, Constants.resultsSfSlidingRow);
        }
        
        /// <summary>
        /// Initializes the ResultsSummaryStabilityGrid control and properties.
        /// </summary>
        private void InitializeResultsSummaryStabilityGrid() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsSummaryStabilityGrid != null) {
                this.resultsSummaryStabilityGrid = null;
            }

            // Create the ResultsSummaryStabilityGrid with 8 columns and 3 rows
            this.resultsSummaryStabilityGrid = new ResultsSummaryStabilityGrid(Constants.numResultsSummaryStabilityGridColumns, Constants.numResultsSummaryStabilityGridRows);
            
            // Call the InitializeResultsSummaryStabilityGrid() method of ResultsSummaryStabilityGrid
            this.resultsSummaryStabilityGrid.InitializeResultsSummaryStabilityGrid(this);
        }
        
        /// <summary>
        /// Initializes the ResultsConcreteGrid control.
        /// </summary>
        private void InitializeResultsConcreteGrid() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsConcreteGrid != null) {
                this.resultsConcreteGrid = null;
            }

            // Create the ResultsConcreteGrid with 10 columns and 5 rows
            this.resultsConcreteGrid = new ResultsConcreteGrid(Constants.numResultsConcreteGridColumns, Constants.numResultsConcreteGridRows);

            // Call the InitializeResultsCocreteGrid() method of ResultsConcreteGrid
            this.resultsConcreteGrid.InitializeResultsConcreteGrid(this, Constants.resultsConcreteToeRow, Constants.resultsConcreteHeelRow, Constants.resultsConcreteKeyRow, Constants.resultsConcreteFirstStemRow);
        }
        
        /// <summary>
        /// InitializeResultsReportConcreteGrid control.
        /// </summary>
        private void InitializeResultsReportConcreteGrid() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsReportConcreteGrid != null) {
                this.resultsReportConcreteGrid = null;
            }

            // Create the ResultsConcreteGrid with 10 columns and 5 rows
            this.resultsReportConcreteGrid = new ResultsConcreteGrid(Constants.numResultsConcreteGridColumns, Constants.numResultsConcreteGridRows);

            // Call the InitializeResultsCocreteGrid() method of ResultsConcreteGrid
            this.resultsReportConcreteGrid.InitializeResultsConcreteGrid(this, Constants.resultsConcreteToeRow, Constants.resultsConcreteHeelRow, Constants.resultsConcreteKeyRow, Constants.resultsConcreteFirstStemRow);
        }
        
        private void InitializeResultsMasonryGridTitle() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsMasonryGridTitle != null) {
                this.resultsMasonryGridTitle = null;
            }

            this.resultsMasonryGridTitle = this.CreateTextBlock(Properties.Resources.ResultsMasonryGridTitle, System.Windows.FontWeights.Bold, 14, "Calibri", Constants.resultsPageStandardGridTitleMarginLeft, Constants.resultsPageStandardGridTitleMarginTop, Constants.resultsPageStandardGridTitleMarginRight, Constants.resultsPageStandardGridTitleMarginBottom);

            if (this.ShowMasonryGrid()) {
                this.resultsMasonryGridTitle.Visibility = System.Windows.Visibility.Visible;
            } else {
                this.resultsMasonryGridTitle.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        
        private void InitializeResultsMasonryGridBorder() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsMasonryGridBorder != null) {
                this.resultsMasonryGridBorder = null;
            }

            this.resultsMasonryGridBorder = this.CreateBorder(System.Windows.Media.Brushes.Black, Constants.resultsPageStandardGridBorderLeft, Constants.resultsPageStandardGridBorderTop, Constants.resultsPageStandardGridBorderRight, Constants.resultsPageStandardGridBorderBottom, Constants.resultsPageStandardGridBorderMarginLeft, Constants.resultsPageStandardGridBorderMarginTop, Constants.resultsPageStandardGridBorderMarginRight, Constants.resultsPageStandardGridBorderMarginBottom);

            if (this.ShowMasonryGrid()) {
                this.resultsMasonryGridBorder.Visibility = System.Windows.Visibility.Visible;
            } else {
                this.resultsMasonryGridBorder.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void InitializeResultsMasonryGrid() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsMasonryGrid != null) {
                this.resultsMasonryGrid = null;
            }
            
            // Create the ResultsMasonryGrid
            this.resultsMasonryGrid = new ResultsMasonryGrid(Constants.numResultsMasonryGridColumns, Constants.numResultsMasonryGridRows);

            // Call the InitializeResultsMasonryGrid() method of ResultsMasonryGrid
            this.resultsMasonryGrid.InitializeResultsMasonryGrid(this);
            
            // Determine if the Masonry grid should be hidden or shown
            if (this.ShowMasonryGrid()) {
                this.resultsMasonryGrid.GetGrid().Visibility = System.Windows.Visibility.Visible;
            } else {
                this.resultsMasonryGrid.GetGrid().Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        
        private void InitializeResultsReportMasonryGridTitle() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsReportMasonryGridTitle != null) {
                this.resultsReportMasonryGridTitle = null;
            }

            this.resultsReportMasonryGridTitle = this.CreateTextBlock(Properties.Resources.ResultsMasonryGridTitle, System.Windows.FontWeights.Bold, 14, "Calibri", Constants.resultsPageStandardGridTitleMarginLeft, Constants.resultsPageStandardGridTitleMarginTop, Constants.resultsPageStandardGridTitleMarginRight, Constants.resultsPageStandardGridTitleMarginBottom);

            if (this.ShowMasonryGrid()) {
                this.resultsReportMasonryGridTitle.Visibility = System.Windows.Visibility.Visible;
            } else {
                this.resultsReportMasonryGridTitle.Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        
        private void InitializeResultsReportMasonryGridBorder() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsReportMasonryGridBorder != null) {
                this.resultsReportMasonryGridBorder = null;
            }

            this.resultsReportMasonryGridBorder = this.CreateBorder(System.Windows.Media.Brushes.Black, Constants.resultsPageStandardGridBorderLeft, Constants.resultsPageStandardGridBorderTop, Constants.resultsPageStandardGridBorderRight, Constants.resultsPageStandardGridBorderBottom, Constants.resultsPageStandardGridBorderMarginLeft, Constants.resultsPageStandardGridBorderMarginTop, Constants.resultsPageStandardGridBorderMarginRight, Constants.resultsPageStandardGridBorderMarginBottom);

            if (this.ShowMasonryGrid()) {
                this.resultsReportMasonryGridBorder.Visibility = System.Windows.Visibility.Visible;
            } else {
                this.resultsReportMasonryGridBorder.Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void InitializeResultsReportMasonryGrid() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsReportMasonryGrid != null) {
                this.resultsReportMasonryGrid = null;
            }
            
            // Create the ResultsMasonryGrid
            this.resultsReportMasonryGrid = new ResultsMasonryGrid(Constants.numResultsMasonryGridColumns, Constants.numResultsMasonryGridRows);

            // Call the InitializeResultsMasonryGrid() method of ResultsMasonryGrid
            this.resultsReportMasonryGrid.InitializeResultsMasonryGrid(this);
            
            // Determine if the Masonry grid should be hidden or shown
            if (this.ShowMasonryGrid()) {
                this.resultsReportMasonryGrid.GetGrid().Visibility = System.Windows.Visibility.Visible;
            } else {
                this.resultsReportMasonryGrid.GetGrid().Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        
        private bool ShowMasonryGrid() {
            bool showGrid = false;

            for (int i = 0; i < stemList.Count; i++ ) {
                if (stemList[i].GetStemMaterialType() == Constants.materialTypesMasonryId) {
                    showGrid = true;
                    break;
                }
            }

            return showGrid;
        }
        
        public void InitializeResultsSummaryReportRebarSpacingGrid() {
            bool showGrid = true;
            int maximumStemCount = Constants.resultsRebarSpacingMaximumStemCount;

            // Determine if the Rebar Spacing Grid should be hidden or shown
            this.GetMaximumStemCountAndShowGrid(ref maximumStemCount, ref showGrid, this.resultsSummaryFixedDocument);

            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsRebarSpacingGrid != null) {
                this.resultsRebarSpacingGrid = null;
            }

            // Create the Rebar Spacing Grid
            this.resultsRebarSpacingGrid = new ResultsRebarSpacingGrid(Constants.numResultsRebarSpacingGridColumns, Constants.numResultsRebarSpacingGridRows);

            // Call the InitializeResultsRebarSpacingGrid() method of ResultsRebarSpacingGrid
            this.resultsRebarSpacingGrid.InitializeResultsRebarSpacingGrid(this, maximumStemCount, false, Constants.resultsRebarSpacingToeRow, Constants.resultsRebarSpacingHeelRow, Constants.resultsRebarSpacingKeyRow, Constants.resultsRebarSpacingFirstStemRow);
        }

        private void InitializeResultsSummaryReportRebarSpacingGridTitle2() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsRebarSpacingGridTitle2 != null) {
                this.resultsRebarSpacingGridTitle2 = null;
            }

            this.resultsRebarSpacingGridTitle2 = this.CreateTextBlock(Properties.Resources.ResultsRebarSpacingGridTitle + Properties.Resources.ResultsContinuedTitle, System.Windows.FontWeights.Bold, 14, "Calibri", Constants.resultsPageStandardGridTitleMarginLeft, Constants.resultsPageStandardGridTitleMarginTop, Constants.resultsPageStandardGridTitleMarginRight, Constants.resultsPageStandardGridTitleMarginBottom);
        }
        
        private void InitializeResultsSummaryReportRebarSpacingGridAsInputError() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsRebarSpacingGridAsInputError != null) {
                this.resultsRebarSpacingGridAsInputError = null;
            }

            this.resultsRebarSpacingGridAsInputError = this.CreateTextBlock(Properties.Resources.AsInputError, System.Windows.FontWeights.Normal, 14, "Calibri", Constants.resultsRebarSpacingGridAsInputErrorMarginLeft, Constants.resultsRebarSpacingGridAsInputErrorMarginTop, Constants.resultsRebarSpacingGridAsInputErrorMarginRight, Constants.resultsRebarSpacingGridAsInputErrorMarginBottom);
        }

        private void InitializeResultsSummaryReportRebarSpacingGridAsInputError2() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsRebarSpacingGridAsInputError2 != null) {
                this.resultsRebarSpacingGridAsInputError2 = null;
            }

            this.resultsRebarSpacingGridAsInputError2 = this.CreateTextBlock(Properties.Resources.AsInputError, System.Windows.FontWeights.Normal, 14, "Calibri", Constants.resultsRebarSpacingGridAsInputErrorMarginLeft, Constants.resultsRebarSpacingGridAsInputErrorMarginTop, Constants.resultsRebarSpacingGridAsInputErrorMarginRight, Constants.resultsRebarSpacingGridAsInputErrorMarginBottom);
        }

        private void InitializeResultsSummaryReportRebarSpacingGridBorder2() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsRebarSpacingGridBorder2 != null) {
                this.resultsRebarSpacingGridBorder2 = null;
            }

            this.resultsRebarSpacingGridBorder2 = CreateBorder(System.Windows.Media.Brushes.Black, Constants.resultsPageStandardGridBorderLeft, Constants.resultsPageStandardGridBorderTop, Constants.resultsPageStandardGridBorderRight, Constants.resultsPageStandardGridBorderBottom, Constants.resultsPageStandardGridBorderMarginLeft, Constants.resultsPageStandardGridBorderMarginTop, Constants.resultsPageStandardGridBorderMarginRight, Constants.resultsPageStandardGridBorderMarginBottom);
        }

        public void InitializeResultsSummaryReportRebarSpacingGrid2() {
            bool showGrid = false;
            int maximumStemCount = Constants.resultsRebarSpacingMaximumStemCount;

            // Determine if the Rebar Spacing Grid should be hidden or shown
            this.GetMaximumStemCountAndShowGrid(ref maximumStemCount, ref showGrid, this.resultsSummaryFixedDocument);

            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsRebarSpacingGrid2 != null) {
                this.resultsRebarSpacingGrid2 = null;
            }

            // Create the Rebar Spacing Grid
            this.resultsRebarSpacingGrid2 = new ResultsRebarSpacingGrid(Constants.numResultsRebarSpacingGridColumns, Constants.numResultsRebarSpacingGridRows);

            // Call the InitializeResultsRebarSpacingGrid() method of ResultsRebarSpacingGrid
            this.resultsRebarSpacingGrid2.InitializeResultsRebarSpacingGrid(this, maximumStemCount, true, Constants.resultsRebarSpacingToeRow, Constants.resultsRebarSpacingHeelRow, Constants.resultsRebarSpacingKeyRow, Constants.resultsRebarSpacingFirstStemRow);

            if (showGrid) {
                this.resultsRebarSpacingGridTitle2.Visibility = System.Windows.Visibility.Visible;
                this.resultsRebarSpacingGridBorder2.Visibility = System.Windows.Visibility.Visible;
                this.resultsRebarSpacingGrid2.GetGrid().Visibility = System.Windows.Visibility.Visible;
            }
            else {
                this.resultsRebarSpacingGridTitle2.Visibility = System.Windows.Visibility.Collapsed;
                this.resultsRebarSpacingGridBorder2.Visibility = System.Windows.Visibility.Collapsed;
                this.resultsRebarSpacingGrid2.GetGrid().Visibility = System.Windows.Visibility.Collapsed;
            }
        }
        
        public void InitializeResultsReportRebarSpacingGrid() {
            bool showGrid = true;
            int maximumStemCount = Constants.resultsReportRebarSpacingMaximumStemCount;

            // Determine if the Rebar Spacing Grid should be hidden or shown
            this.GetMaximumStemCountAndShowGrid(ref maximumStemCount, ref showGrid, this.resultsReportFixedDocument);

            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsReportRebarSpacingGrid != null) {
                this.resultsReportRebarSpacingGrid = null;
            }

            // Create the Rebar Spacing Grid
            this.resultsReportRebarSpacingGrid = new ResultsRebarSpacingGrid(Constants.numResultsRebarSpacingGridColumns, Constants.numResultsRebarSpacingGridRows);
            
            // Call the InitializeResultsRebarSpacingGrid() method of ResultsRebarSpacingGrid
            this.resultsReportRebarSpacingGrid.InitializeResultsRebarSpacingGrid(this, maximumStemCount, false, Constants.resultsRebarSpacingToeRow, Constants.resultsRebarSpacingHeelRow, Constants.resultsRebarSpacingKeyRow, Constants.resultsRebarSpacingFirstStemRow);
        }
        
        private void InitializeResultsReportRebarSpacingGridAsInputError() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsReportRebarSpacingGridAsInputError != null) {
                this.resultsReportRebarSpacingGridAsInputError = null;
            }

            this.resultsReportRebarSpacingGridAsInputError = this.CreateTextBlock(Properties.Resources.AsInputError, System.Windows.FontWeights.Normal, 14, "Calibri", Constants.resultsRebarSpacingGridAsInputErrorMarginLeft, Constants.resultsRebarSpacingGridAsInputErrorMarginTop, Constants.resultsRebarSpacingGridAsInputErrorMarginRight, Constants.resultsRebarSpacingGridAsInputErrorMarginBottom);
        }
        
        private void InitializeResultsReportRebarSpacingGridAsInputError2() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsReportRebarSpacingGridAsInputError2 != null) {
                this.resultsReportRebarSpacingGridAsInputError2 = null;
            }

            this.resultsReportRebarSpacingGridAsInputError2 = this.CreateTextBlock(Properties.Resources.AsInputError, System.Windows.FontWeights.Normal, 14, "Calibri", Constants.resultsRebarSpacingGridAsInputErrorMarginLeft, Constants.resultsRebarSpacingGridAsInputErrorMarginTop, Constants.resultsRebarSpacingGridAsInputErrorMarginRight, Constants.resultsRebarSpacingGridAsInputErrorMarginBottom);
        }
        
        private void InitializeResultsReportRebarSpacingGridTitle2() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsReportRebarSpacingGridTitle2 != null) {
                this.resultsReportRebarSpacingGridTitle2 = null;
            }

            this.resultsReportRebarSpacingGridTitle2 = this.CreateTextBlock(Properties.Resources.ResultsRebarSpacingGridTitle + Properties.Resources.ResultsContinuedTitle, System.Windows.FontWeights.Bold, 14, "Calibri", Constants.resultsPageStandardGridTitleMarginLeft, Constants.resultsPageStandardGridTitleMarginTop, Constants.resultsPageStandardGridTitleMarginRight, Constants.resultsPageStandardGridTitleMarginBottom);
        }
        
        private void InitializeResultsReportRebarSpacingGridBorder2() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsReportRebarSpacingGridBorder2 != null) {
                this.resultsReportRebarSpacingGridBorder2 = null;
            }

            this.resultsReportRebarSpacingGridBorder2 = CreateBorder(System.Windows.Media.Brushes.Black, Constants.resultsPageStandardGridBorderLeft, Constants.resultsPageStandardGridBorderTop, Constants.resultsPageStandardGridBorderRight, Constants.resultsPageStandardGridBorderBottom, Constants.resultsPageStandardGridBorderMarginLeft, Constants.resultsPageStandardGridBorderMarginTop, Constants.resultsPageStandardGridBorderMarginRight, Constants.resultsPageStandardGridBorderMarginBottom);
        }

        public void InitializeResultsReportRebarSpacingGrid2() {
            bool showGrid = false;
            int maximumStemCount = Constants.resultsReportRebarSpacingMaximumStemCount;

            // Determine if the Rebar Spacing Grid should be hidden or shown
            this.GetMaximumStemCountAndShowGrid(ref maximumStemCount, ref showGrid, this.resultsReportFixedDocument);
            
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsReportRebarSpacingGrid2 != null) {
                this.resultsReportRebarSpacingGrid2 = null;
            }

            // Create the Rebar Spacing Grid
            this.resultsReportRebarSpacingGrid2 = new ResultsRebarSpacingGrid(Constants.numResultsRebarSpacingGridColumns, Constants.numResultsRebarSpacingGridRows);

            // Call the InitializeResultsRebarSpacingGrid() method of ResultsRebarSpacingGrid
            this.resultsReportRebarSpacingGrid2.InitializeResultsRebarSpacingGrid(this, maximumStemCount, true, Constants.resultsRebarSpacingToeRow, Constants.resultsRebarSpacingHeelRow, Constants.resultsRebarSpacingKeyRow, Constants.resultsRebarSpacingFirstStemRow);

            if (showGrid) {
                this.resultsReportRebarSpacingGridTitle2.Visibility = System.Windows.Visibility.Visible;
                this.resultsReportRebarSpacingGridBorder2.Visibility = System.Windows.Visibility.Visible;
                this.resultsReportRebarSpacingGrid2.GetGrid().Visibility = System.Windows.Visibility.Visible;
            }
            else {
                this.resultsReportRebarSpacingGridTitle2.Visibility = System.Windows.Visibility.Collapsed;
                this.resultsReportRebarSpacingGridBorder2.Visibility = System.Windows.Visibility.Collapsed;
                this.resultsReportRebarSpacingGrid2.GetGrid().Visibility = System.Windows.Visibility.Collapsed;
            }
        }

        private void GetMaximumStemCountAndShowGrid(ref int maximumStemCount, ref bool showGrid, System.Windows.Documents.FixedDocument document) {
            int numberOfStems = stemList.Count;
            int soilAnalysisType = this.loads.GetSoilAnalysisType(true);

            // Determine if the Rebar Spacing Grid should be hidden or shown
            if (numberOfStems > maximumStemCount || (soilAnalysisType == Constants.soilAnalysisTypeCoulombId || soilAnalysisType == Constants.soilAnalysisTypeRankineId) && numberOfStems >= maximumStemCount) {
                // Must break to a new page
                showGrid = true;
                maximumStemCount--;
            } else {
                showGrid = false;
            }
        }
        
        public int InitializeResultsReportEmbedmentGrid() {
            bool showGrid = true;
            int maximumStemCount = Constants.resultsEmbedmentMaximumStemCount;

            // Determine if the Embedment Grid should be hidden or shown
            this.GetMaximumStemCountAndShowGrid(ref maximumStemCount, ref showGrid, this.resultsReportFixedDocument);

            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsReportEmbedmentGrid != null) {
                this.resultsReportEmbedmentGrid = null;
            }

            // Create the Embedment Grid
            this.resultsReportEmbedmentGrid = new ResultsEmbedmentGrid(Constants.numResultsEmbedmentGridColumns, Constants.numResultsEmbedmentGridRows);
            
            // Call the InitializeResultsEmbedmentGrid() method of ResultsEmbedmentGrid
            this.resultsReportEmbedmentGrid.InitializeResultsEmbedmentGrid(this, maximumStemCount, false, Constants.resultsEmbedmentToeRow, Constants.resultsEmbedmentHeelRow, Constants.resultsEmbedmentKeyRow, Constants.resultsEmbedmentFirstStemRow);

            return maximumStemCount;
        }

        public void InitializeResultsReportEmbedmentGrid2() {
            bool showGrid = true;
            int maximumStemCount = Constants.resultsEmbedmentMaximumStemCount;

            // Determine if the Embedment Grid should be hidden or shown
            this.GetMaximumStemCountAndShowGrid(ref maximumStemCount, ref showGrid, this.resultsReportFixedDocument);
            
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsReportEmbedmentGrid2 != null) {
                this.resultsReportEmbedmentGrid2 = null;
            }

            // Create the Embedment Grid
            this.resultsReportEmbedmentGrid2 = new ResultsEmbedmentGrid(Constants.numResultsEmbedmentGridColumns, Constants.numResultsEmbedmentGridRows);

            // Call the InitializeResultsEmbedmentGrid() method of ResultsEmbedmentGrid
            this.resultsReportEmbedmentGrid2.InitializeResultsEmbedmentGrid(this, maximumStemCount, true, Constants.resultsEmbedmentToeRow, Constants.resultsEmbedmentHeelRow, Constants.resultsEmbedmentKeyRow, Constants.resultsEmbedmentFirstStemRow);
        }
        
        /// <summary>
        /// Initializes the ResultsReportLoadCombinationsGrid control and properties.
        /// </summary>
        public void InitializeResultsReportLoadCombinationsGrid() {
            // Attempt to clean up the grid in case it was first initialized before
            if (this.resultsReportLoadCombinationsGrid != null) {
                this.resultsReportLoadCombinationsGrid = null;
            }

            // Create the ResultsReportLoadCombinationsGrid
            this.resultsReportLoadCombinationsGrid = new ResultsLoadCombinationsGrid(Constants.numResultsLoadCombinationsGridColumns, Constants.numResultsLoadCombinationsGridRows);

            // Call the InitializeResultsLoadCombinationsGrid() method of ResultsReportLoadCombinationsGrid
            this.resultsReportLoadCombinationsGrid.InitializeResultsLoadCombinationsGrid(this);
        }

        private void TweakResultsViewPropertiesHeelToeSoilWidths() {
            double totalRegionWidth = 0;
            double desiredBorderWidth = 0;
            double adjustedDesiredBorderWidth = 0;
            double propertiesBorderWidth = 0;
            double heelBorderWidth = 0;
            double toeBorderWidth = 0;

            totalRegionWidth = this.resultsReportPropertiesToeHeelSoilGridBorder.ActualWidth;

            // Get the width of the properties grid
            propertiesBorderWidth = this.resultsReportPropertiesGridBorder.ActualWidth;

            // Get the width of the heel grid
            heelBorderWidth = this.resultsReportHeelSoilGridBorder.ActualWidth;

            // Get the width of the toe grid
            toeBorderWidth = this.resultsReportToeSoilGridBorder.ActualWidth;

            // Calculate the desired width of the border
            desiredBorderWidth = (totalRegionWidth - (propertiesBorderWidth + heelBorderWidth + toeBorderWidth)) / 3.0;

            if (desiredBorderWidth > 0) {
                adjustedDesiredBorderWidth = this.resultsReportPropertiesGridBorder.ActualWidth + desiredBorderWidth;
                this.resultsReportPropertiesGridBorder.Width = adjustedDesiredBorderWidth;
                
                adjustedDesiredBorderWidth = this.resultsReportHeelSoilGridBorder.ActualWidth + desiredBorderWidth;
                this.resultsReportHeelSoilGridBorder.Width = adjustedDesiredBorderWidth;

                adjustedDesiredBorderWidth = this.resultsReportToeSoilGridBorder.ActualWidth + desiredBorderWidth;
                this.resultsReportToeSoilGridBorder.Width = adjustedDesiredBorderWidth;
            }
        }

        public void TweakResultsViewOtmRmMomentWidths() {
            double usableRegionMaximumWidth = Constants.resultsPagesDockPanelWidth;
            double adjustedOtmBorderWidth = 0;
            double adjustedRmBorderWidth = 0;
            double adjustedMomentBorderWidth = 0;
            double adjustedSfBorderWidth = 0;
            double borderSpacerWidth = 10;

            if (!this.wallRestraint.GetUseWallRestraint()) {
                adjustedOtmBorderWidth = 0.7 * usableRegionMaximumWidth / 2.0;
                adjustedRmBorderWidth = adjustedOtmBorderWidth + borderSpacerWidth;
                adjustedSfBorderWidth = usableRegionMaximumWidth - adjustedOtmBorderWidth - adjustedRmBorderWidth;

                this.resultsReportOtmGridBorder.Width = adjustedOtmBorderWidth;
                this.resultsReportRmGridBorder.Width = adjustedRmBorderWidth;
                this.resultsReportSfGridBorder.Width = adjustedSfBorderWidth;
                this.resultsReportMomentGridBorder.Width = 0;

            } else {
                adjustedMomentBorderWidth = 0.7 * usableRegionMaximumWidth;
                adjustedSfBorderWidth = usableRegionMaximumWidth - adjustedMomentBorderWidth;

                this.resultsReportMomentGridBorder.Width = adjustedMomentBorderWidth;
                this.resultsReportSfGridBorder.Width = adjustedSfBorderWidth;
                this.resultsReportOtmGridBorder.Width = 0;
                this.resultsReportRmGridBorder.Width = 0;
            }
        }

    }
}
