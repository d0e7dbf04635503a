using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace RetainMaster
{
    /// <summary>
    /// Builders of the report and controlling diagrams documents. They only place the grids, canvases
    /// and titles; DrawResultsViews and CalculateNow.DrawResults write the values into them.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Starts an empty heading grid list. Every page builder adds its page heading to it, and
        /// DrawResultsViews draws each one.
        /// </summary>
        private void InitializeResultsHeadingGrid()
        {
            // Attempt to clean up the list in case it was first initialized before
            if (resultsHeadingGridList != null)
            {
                resultsHeadingGridList.Clear();
            }

            resultsHeadingGridList = new List<ResultsHeadingGrid>();
        }

        /// <summary>
        /// Page 1 holds the properties, heel soil and toe soil grids side by side, then the report
        /// geometry canvas with the load view grid on its right, filling the rest of the page. Page 2
        /// holds the controlling stability title, the OTM, RM, moment and SF grids side by side, and the
        /// concrete, masonry and rebar spacing grids. The next page holds the continued rebar spacing
        /// grid when it is shown, the embedment grid and the load combinations grid; a continued
        /// embedment grid starts a new page, which the load combinations grid then follows on.
        /// </summary>
        private void InitializeReportFixedDocument()
        {
            DockPanel dockPanel;
            DockPanel geometryDockPanel;
            StackPanel stackPanel;
            int maximumStemCount;

            // Each call builds a new document, so the pages from an earlier build are not reused.
            resultsReportFixedDocument = new FixedDocument();

            // Page 1: the last child, the geometry panel, fills the page height left by the grids
            // above it, which is the height GetMaximumCanvasHeight gives the report canvas.
            dockPanel = AddResultsPage(resultsReportFixedDocument, true);

            resultsReportPropertiesToeHeelSoilGridBorder = CreateBorder(System.Windows.Media.Brushes.Black, Constants.resultsPageStandardGridBorderLeft, Constants.resultsPageStandardGridBorderTop, Constants.resultsPageStandardGridBorderRight, Constants.resultsPageStandardGridBorderBottom,
                Constants.resultsPropertiesToeHeelSoilGridMarginLeft, Constants.resultsPropertiesToeHeelSoilGridMarginTop,
                Constants.resultsPropertiesToeHeelSoilGridMarginRight, Constants.resultsPropertiesToeHeelSoilGridMarginBottom);
            stackPanel = CreateStackPanel(Orientation.Horizontal);
            AddResultsGrid(dockPanel, null, resultsReportPropertiesToeHeelSoilGridBorder, stackPanel);

            resultsReportPropertiesGridBorder = CreateBorder(System.Windows.Media.Brushes.Black, 0, 0, 0.25, 0, 0, 0, 0, 0);
            InitializeResultsReportPropertiesGrid();
            resultsReportPropertiesGridBorder.Child = resultsReportPropertiesGrid.GetGrid();
            stackPanel.Children.Add(resultsReportPropertiesGridBorder);

            InitializeResultsReportHeelSoilGridBorder();
            InitializeResultsReportHeelSoilGrid();
            resultsReportHeelSoilGridBorder.Child = resultsReportHeelSoilGrid.GetGrid();
            stackPanel.Children.Add(resultsReportHeelSoilGridBorder);

            InitializeResultsReportToeSoilGridBorder();
            InitializeResultsReportToeSoilGrid();
            resultsReportToeSoilGridBorder.Child = resultsReportToeSoilGrid.GetGrid();
            stackPanel.Children.Add(resultsReportToeSoilGridBorder);

            // The canvas and the load view grid outlive a document, so they are taken off the page
            // of the previous build before they are placed again.
            (resultsReportGeometryCanvas.Parent as Panel)?.Children.Remove(resultsReportGeometryCanvas);
            (resultsReportLoadViewGrid.Parent as Panel)?.Children.Remove(resultsReportLoadViewGrid);
            geometryDockPanel = new DockPanel();
            dockPanel.Children.Add(geometryDockPanel);
            DockPanel.SetDock(resultsReportLoadViewGrid, Dock.Right);
            geometryDockPanel.Children.Add(resultsReportLoadViewGrid);
            resultsReportGeometryCanvas.Margin = new Thickness(Constants.geometryCanvasMarginLeft, Constants.resultsLoadViewMarginTop, 0, 0);
            geometryDockPanel.Children.Add(resultsReportGeometryCanvas);

            // Page 2: stability, concrete, masonry and rebar spacing.
            dockPanel = AddResultsPage(resultsReportFixedDocument, false);

            resultsReportControllingStabilityLoadCombinationTitle = CreateTextBlock("", FontWeights.Bold, 14, "Calibri", Constants.resultsPageStandardGridTitleMarginLeft, Constants.resultsPageStandardGridTitleMarginTop, Constants.resultsPageStandardGridTitleMarginRight, Constants.resultsPageStandardGridTitleMarginBottom);
            AddDockedTop(dockPanel, resultsReportControllingStabilityLoadCombinationTitle);

            // TweakResultsViewOtmRmMomentWidths gives the OTM, RM, moment and SF borders their widths.
            InitializeResultsReportStabilityGridBorder();
            stackPanel = CreateStackPanel(Orientation.Horizontal);
            AddResultsGrid(dockPanel, null, resultsReportStabilityGridBorder, stackPanel);

            InitializeResultsReportOtmGridBorder();
            InitializeResultsReportOtmGrid();
            resultsReportOtmGridBorder.Child = resultsReportOtmGrid.GetGrid();
            stackPanel.Children.Add(resultsReportOtmGridBorder);

            InitializeResultsReportRmGridBorder();
            InitializeResultsReportRmGrid();
            resultsReportRmGridBorder.Child = resultsReportRmGrid.GetGrid();
            stackPanel.Children.Add(resultsReportRmGridBorder);

            InitializeResultsReportMomentGridBorder();
            InitializeResultsReportMomentGrid();
            resultsReportMomentGridBorder.Child = resultsReportMomentGrid.GetGrid();
            stackPanel.Children.Add(resultsReportMomentGridBorder);

            InitializeResultsReportSfGridBorder();
            InitializeResultsReportSfGrid();
            resultsReportSfGridBorder.Child = resultsReportSfGrid.GetGrid();
            stackPanel.Children.Add(resultsReportSfGridBorder);

            InitializeResultsReportConcreteGrid();
            AddResultsGrid(dockPanel, Properties.Resources.ResultsConcreteGridTitle, CreateResultsGridBorder(), resultsReportConcreteGrid.GetGrid());

            InitializeResultsReportMasonryGridTitle();
            AddDockedTop(dockPanel, resultsReportMasonryGridTitle);
            InitializeResultsReportMasonryGridBorder();
            InitializeResultsReportMasonryGrid();
            AddResultsGrid(dockPanel, null, resultsReportMasonryGridBorder, resultsReportMasonryGrid.GetGrid());

            InitializeResultsReportRebarSpacingGrid();
            AddResultsGrid(dockPanel, Properties.Resources.ResultsRebarSpacingGridTitle, CreateResultsGridBorder(), resultsReportRebarSpacingGrid.GetGrid());
            InitializeResultsReportRebarSpacingGridAsInputError();
            AddDockedTop(dockPanel, resultsReportRebarSpacingGridAsInputError);

            InitializeResultsReportRebarSpacingGridTitle2();
            InitializeResultsReportRebarSpacingGridBorder2();
            InitializeResultsReportRebarSpacingGrid2();
            InitializeResultsReportRebarSpacingGridAsInputError2();

            // Page 3: the stems that did not fit the rebar spacing grid, then embedment.
            dockPanel = AddResultsPage(resultsReportFixedDocument, false);
            if (resultsReportRebarSpacingGrid2.GetGrid().Visibility == Visibility.Visible)
            {
                AddDockedTop(dockPanel, resultsReportRebarSpacingGridTitle2);
                AddResultsGrid(dockPanel, null, resultsReportRebarSpacingGridBorder2, resultsReportRebarSpacingGrid2.GetGrid());
                AddDockedTop(dockPanel, resultsReportRebarSpacingGridAsInputError2);
            }

            maximumStemCount = InitializeResultsReportEmbedmentGrid();
            AddResultsGrid(dockPanel, Properties.Resources.ResultsEmbedmentGridTitle, CreateResultsGridBorder(), resultsReportEmbedmentGrid.GetGrid());

            // The continued embedment grid exists only when the stems do not fit the first one;
            // CalculateNow.DrawResults skips it when it is null.
            resultsReportEmbedmentGrid2 = null;
            if (stemList.Count > maximumStemCount)
            {
                dockPanel = AddResultsPage(resultsReportFixedDocument, false);
                InitializeResultsReportEmbedmentGrid2();
                AddResultsGrid(dockPanel, Properties.Resources.ResultsEmbedmentGridTitle + Properties.Resources.ResultsContinuedTitle, CreateResultsGridBorder(), resultsReportEmbedmentGrid2.GetGrid());
            }

            InitializeResultsReportLoadCombinationsGrid();
            AddResultsGrid(dockPanel, Properties.Resources.ResultsLoadCombinationsGridTitle, CreateResultsGridBorder(), resultsReportLoadCombinationsGrid.GetGrid());

            // The viewer shows the new document only once every page has been added.
            ResultsReportDocumentViewer.Document = resultsReportFixedDocument;

            // DrawResultsViews draws before any viewer lays its pages out, and the report canvas takes
            // its size from the load view grid, the properties grid and the first heading grid (on the
            // summary page), so both documents are laid out now.
            ArrangeResultsPages(resultsSummaryFixedDocument);
            ArrangeResultsPages(resultsReportFixedDocument);
        }

        /// <summary>
        /// Places the diagram canvases four to a page, two across and two down, in the slots
        /// DrawResultsViews draws: 0 stability, 1 key, 2 toe, 3 heel, then one per stem from 4. Each
        /// canvas sits under the title of its controlling load combination, and the two rows of a
        /// page share the height left under the heading, which is the height GetMaximumCanvasHeight
        /// gives the diagram canvases.
        /// </summary>
        private void InitializeDiagramsControllingFixedDocument()
        {
            DockPanel dockPanel;
            DockPanel cellDockPanel;
            Grid pageGrid = null;
            Border cellBorder;
            TextBlock textBlock;
            ResultsDiagramsCanvas resultsDiagramsCanvas;
            string title;
            int concreteCounter = -1;
            int masonryCounter = -1;
            int stemIndex;

            // Each call builds a new document and new canvases.
            resultsDiagramsControllingFixedDocument = new FixedDocument();
            resultsDiagramsControllingGeometryCanvasList = new List<ResultsDiagramsCanvas>();

            for (int slot = 0; slot < Constants.resultsDiagramsCanvasStemType + stemList.Count; slot++)
            {
                stemIndex = slot - Constants.resultsDiagramsCanvasStemType;
                switch (slot)
                {
                    case Constants.resultsDiagramsCanvasStabilityType:
                        title = Properties.Resources.ControllingStabilityLoadCombinationTitle + ": " + stabilityLoadCombinationsList[calculateNow.GetControllingLoadCombinationIndex((int)LoadCombination.LoadCombinationType.Stability)].GetName();
                        break;
                    case Constants.resultsDiagramsCanvasKeyType:
                        title = Properties.Resources.ControllingKeyLoadCombinationTitle + ": " + concreteLoadCombinationsList[calculateNow.GetControllingLoadCombinationIndex((int)LoadCombination.LoadCombinationType.ConcreteKeyDesign)].GetName();
                        break;
                    case Constants.resultsDiagramsCanvasToeType:
                        title = Properties.Resources.ControllingToeLoadCombinationTitle + ": " + concreteLoadCombinationsList[calculateNow.GetControllingLoadCombinationIndex((int)LoadCombination.LoadCombinationType.ConcreteToeDesign)].GetName();
                        break;
                    case Constants.resultsDiagramsCanvasHeelType:
                        title = Properties.Resources.ControllingHeelLoadCombinationTitle + ": " + concreteLoadCombinationsList[calculateNow.GetControllingLoadCombinationIndex((int)LoadCombination.LoadCombinationType.ConcreteHeelDesign)].GetName();
                        break;
                    default:
                        // Concrete and masonry stems take their next entry from their own controlling
                        // list, as DrawResultsViews does.
                        if (stemList[stemIndex].GetStemMaterialType() == Constants.materialTypesConcreteId)
                        {
                            concreteCounter++;
                            title = concreteLoadCombinationsList[calculateNow.GetControllingConcreteStemDesignIndexList()[concreteCounter].GetLoadCombinationIndex()].GetName();
                        }
                        else
                        {
                            masonryCounter++;
                            title = masonryLoadCombinationsList[calculateNow.GetControllingMasonryStemDesignIndexList()[masonryCounter].GetLoadCombinationIndex()].GetName();
                        }
                        title = Properties.Resources.ControllingStemLoadCombinationTitle + " (" + GetStemResultsName(stemIndex) + "): " + title;
                        break;
                }

                // A new page with a two by two grid every four canvases.
                if (slot % 4 == 0)
                {
                    dockPanel = AddResultsPage(resultsDiagramsControllingFixedDocument, true);
                    pageGrid = new Grid();
                    for (int ii = 0; ii < Constants.resultsDiagramsHorizontalCount; ii++)
                    {
                        pageGrid.ColumnDefinitions.Add(new ColumnDefinition());
                        pageGrid.RowDefinitions.Add(new RowDefinition());
                    }
                    dockPanel.Children.Add(pageGrid);
                }

                // The canvas name holds TabResultsDiagramsGeometryName, which makes GetCanvasId give
                // the diagrams canvas id.
                resultsDiagramsCanvas = new ResultsDiagramsCanvas(new Canvas(), Properties.Resources.TabResultsDiagramsGeometryName + slot.ToString(),
                    System.Math.Min(slot, Constants.resultsDiagramsCanvasStemType));
                resultsDiagramsControllingGeometryCanvasList.Add(resultsDiagramsCanvas);

                cellBorder = CreateBorder(System.Windows.Media.Brushes.Black, Constants.resultsDiagramsGridBorderThickness, Constants.resultsDiagramsGridBorderThickness,
                    Constants.resultsDiagramsGridBorderThickness, Constants.resultsDiagramsGridBorderThickness, 0, 0, 0, 0);
                Grid.SetRow(cellBorder, (slot % 4) / Constants.resultsDiagramsHorizontalCount);
                Grid.SetColumn(cellBorder, slot % Constants.resultsDiagramsHorizontalCount);
                pageGrid.Children.Add(cellBorder);
                cellDockPanel = new DockPanel();
                cellBorder.Child = cellDockPanel;
                textBlock = CreateTextBlock(title, FontWeights.Bold, 14, "Calibri", Constants.resultsDiagramsGridTitleMarginLeft, Constants.resultsDiagramsGridTitleMarginTop,
                    Constants.resultsDiagramsGridTitleMarginRight, Constants.resultsDiagramsGridTitleMarginBottom);
                textBlock.TextWrapping = TextWrapping.Wrap;
                AddDockedTop(cellDockPanel, textBlock);
                cellDockPanel.Children.Add(resultsDiagramsCanvas.GetCanvas());

                // Without a key the key slot is never drawn, so it is left out of sight but keeps
                // its place.
                if (slot == Constants.resultsDiagramsCanvasKeyType && !footing.GetFootingUseKey())
                {
                    cellBorder.Visibility = Visibility.Hidden;
                }
            }

            ResultsDiagramsControllingDocumentViewer.Document = resultsDiagramsControllingFixedDocument;
        }

        /// <summary>
        /// Adds a US Letter page with half-inch margins and a heading grid at its top, the same as the
        /// summary pages. The heading grid joins resultsHeadingGridList. With fillPage the dock panel
        /// takes the full height inside the margins, so its last child fills what the page has left.
        /// </summary>
        private DockPanel AddResultsPage(FixedDocument fixedDocument, bool fillPage)
        {
            PageContent pageContent = new PageContent();
            FixedPage fixedPage;
            DockPanel dockPanel;
            Border border;
            ResultsHeadingGrid resultsHeadingGrid;

            fixedDocument.Pages.Add(pageContent);

            fixedPage = CreateFixedPage(Constants.resultsPagesWidth, Constants.resultsPagesHeight, Constants.resultsPagesMarginLeft, Constants.resultsPagesMarginTop, Constants.resultsPagesMarginRight, Constants.resultsPagesMarginBottom);
            pageContent.Child = fixedPage;

            dockPanel = CreateDockPanel(Constants.resultsPagesDockPanelWidth);
            if (fillPage)
            {
                dockPanel.Height = Constants.resultsPagesHeight - Constants.resultsPagesMarginTop - Constants.resultsPagesMarginBottom;
            }
            fixedPage.Children.Add(dockPanel);

            border = CreateBorder(System.Windows.Media.Brushes.Black, Constants.resultsHeaderBorderLeft, Constants.resultsHeaderBorderTop, Constants.resultsHeaderBorderRight, Constants.resultsHeaderBorderBottom, Constants.resultsHeaderMarginLeft, Constants.resultsHeaderMarginTop, Constants.resultsHeaderMarginRight, Constants.resultsHeaderMarginBottom);
            AddDockedTop(dockPanel, border);

            resultsHeadingGrid = new ResultsHeadingGrid(Constants.numResultsHeaderColumns, Constants.numResultsHeaderRows);
            resultsHeadingGrid.InitializeResultsHeadingGrid(this);
            border.Child = resultsHeadingGrid.GetGrid();
            resultsHeadingGridList.Add(resultsHeadingGrid);

            return dockPanel;
        }

        /// <summary>
        /// Measures and arranges every page at its own size, which sets the ActualWidth and
        /// ActualHeight that SetScaleAndStartPoint, GetMaximumCanvasHeight and the Tweak methods read.
        /// </summary>
        private static void ArrangeResultsPages(FixedDocument fixedDocument)
        {
            foreach (PageContent pageContent in fixedDocument.Pages)
            {
                pageContent.Child.Measure(new Size(pageContent.Child.Width, pageContent.Child.Height));
                pageContent.Child.Arrange(new Rect(0, 0, pageContent.Child.Width, pageContent.Child.Height));
            }
        }

        /// <summary>
        /// Docks an optional bold title and then the border, holding the child, at the top of the page.
        /// </summary>
        private void AddResultsGrid(DockPanel dockPanel, string title, Border border, UIElement child)
        {
            if (title != null)
            {
                AddDockedTop(dockPanel, CreateTextBlock(title, FontWeights.Bold, 14, "Calibri", Constants.resultsPageStandardGridTitleMarginLeft, Constants.resultsPageStandardGridTitleMarginTop, Constants.resultsPageStandardGridTitleMarginRight, Constants.resultsPageStandardGridTitleMarginBottom));
            }
            AddDockedTop(dockPanel, border);
            border.Child = child;
        }

        private Border CreateResultsGridBorder()
        {
            return CreateBorder(System.Windows.Media.Brushes.Black, Constants.resultsPageStandardGridBorderLeft, Constants.resultsPageStandardGridBorderTop, Constants.resultsPageStandardGridBorderRight, Constants.resultsPageStandardGridBorderBottom, Constants.resultsPageStandardGridBorderMarginLeft, Constants.resultsPageStandardGridBorderMarginTop, Constants.resultsPageStandardGridBorderMarginRight, Constants.resultsPageStandardGridBorderMarginBottom);
        }

        private static void AddDockedTop(DockPanel dockPanel, UIElement element)
        {
            DockPanel.SetDock(element, Dock.Top);
            dockPanel.Children.Add(element);
        }
    }
}
