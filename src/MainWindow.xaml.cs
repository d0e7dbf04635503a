/*
 * Sets up the program's main window: it restores and clamps the saved window size and position,
 * then either starts a blank project or opens the file handed to the application. A file is opened
 * only when a saved activation key passes validation. The window holds every project model object
 * (heading, materials, criteria, loads, footing, stems, restraint, the three load combination
 * lists) and the results documents built from them. InitializeRetainMaster discards and recreates
 * the model, undo stack and calculator. Activation state must be set before it runs, because
 * MaterialProperties is built from isActivated. InitializeSummaryFixedDocument assembles the paged
 * summary shown in the summary viewer, adding a second page only when the second rebar spacing
 * grid is visible.
 */
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using Microsoft.Win32;

namespace RetainMaster
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Undo object types; each takes its number from the matching Constants.undoRedo*Type.
        /// </summary>
        private enum objectTypes
        {
            PREFERENCES = Constants.undoRedoPreferencesType,
            HEADING = Constants.undoRedoHeadingType,
            UNITS_FOOTING_STEMS = Constants.undoRedoUnitsType,
            MATERIAL_PROPERTIES = Constants.undoRedoMaterialPropertiesType,
            DESIGN_CRITERIA = Constants.undoRedoDesignCriteriaType,
            LOADS = Constants.undoRedoLoadsType,
            FOOTING = Constants.undoRedoFootingType,
            STEM = Constants.undoRedoStemType,
            WALL_RESTRAINT = Constants.undoRedoWallRestraintType,
            STABILITY_LOAD_COMBINATIONS = Constants.undoRedoStabilityLoadCombinationsType,
            MASONRY_LOAD_COMBINATIONS = Constants.undoRedoMasonryLoadCombinationsType,
            CONCRETE_LOAD_COMBINATIONS = Constants.undoRedoConcreteLoadCombinationsType
        }

        /// <summary>
        /// Indexes of the top and base locations in the horizontal distributed load array.
        /// </summary>
        private enum horizontalDistributed { LATERAL_TO = Constants.hdTop, LATERAL_FROM = Constants.hdBase }

        /// <summary>
        /// Footing rebar elements: toe, heel and key, the codes Footing.GetFootingRebarSize takes.
        /// </summary>
        private enum footingSection { TOE_LEFT = Constants.footingToeElement, HEEL_RIGHT = Constants.footingHeelElement, TOE_RIGHT = Constants.footingKeyElement }

        /// <summary>
        /// Load combination list indexes, as MainWindow.GetLoadCombinationsList takes them.
        /// </summary>
        private const int stabilityComboIndex = Constants.stabilityLoadCombinationsListType,
            masonryComboIndex = Constants.masonryLoadCombinationsListType,
            concreteComboIndex = Constants.concreteLoadCombinationsListType;

        /// <summary>
        /// False until SetActivation(true) runs. It is read when MaterialProperties is built and
        /// after the activation dialog closes.
        /// </summary>
        private bool isActivated;
        /// <summary>
        /// An empty string means the project has no file. InitializeRetainMaster(false) resets it,
        /// while a file-open start sets it from app.openFile.
        /// </summary>
        private string fileName = "";
        private App app;
        /// <summary>
        /// Read once from the saved settings when the window is constructed.
        /// </summary>
        private int units = Properties.Settings.Default.Units;

        /// <summary>
        /// The model objects below are all dropped and rebuilt together by InitializeRetainMaster,
        /// so no reference to them should be kept across a new or open.
        /// </summary>
        private Heading heading;
        private MaterialProperties materialProperties;
        private DesignCriteria designCriteria;
        private Loads loads;
        private Footing footing;
        /// <summary>
        /// A new project starts with exactly one stem, named with the resource prefix plus "1". An
        /// opened project starts with an empty list.
        /// </summary>
        private List<Stem> stemList;
        private WallRestraint wallRestraint;
        private List<LoadCombination> masonryLoadCombinationsList;
        private List<LoadCombination> concreteLoadCombinationsList;
        private List<LoadCombination> stabilityLoadCombinationsList;
        /// <summary>
        /// Replaced, after being cleared, on each InitializeRetainMaster call.
        /// </summary>
        private UndoRedoStack undoRedoStack;
        /// <summary>
        /// Recreated in InitializeRetainMaster. The constructor and DoActivation both call
        /// DoCalculateNow on it, so it must exist before either runs.
        /// </summary>
        private CalculateNow calculateNow;

        /// <summary>
        /// InitializeSummaryFixedDocument replaces the summary document with a new FixedDocument
        /// each time it runs.
        /// </summary>
        private FixedDocument resultsSummaryFixedDocument;
        private FixedDocument resultsReportFixedDocument;
        private FixedDocument resultsDiagramsControllingFixedDocument;
        private FixedDocument resultsDiagramsAllFixedDocument;

        private Grid resultsReportLoadViewGrid;
        private Canvas resultsReportGeometryCanvas;
        private List<ResultsDiagramsCanvas> resultsDiagramsControllingGeometryCanvasList;

        /// <summary>
        /// Every page of the summary document appends the heading grid built for that page.
        /// InitializeSummaryFixedDocument adds to this list, so the list must exist before that
        /// method runs.
        /// </summary>
        private List<ResultsHeadingGrid> resultsHeadingGridList;

        private Border resultsMasonryGridBorder;
        private Border resultsReportPropertiesGridBorder;
        private Border resultsReportPropertiesToeHeelSoilGridBorder;
        private Border resultsReportHeelSoilGridBorder;
        private Border resultsReportToeSoilGridBorder;
        private Border resultsReportStabilityGridBorder;
        private Border resultsReportOtmGridBorder;
        private Border resultsReportRmGridBorder;
        private Border resultsReportMomentGridBorder;
        private Border resultsReportSfGridBorder;
        private Border resultsReportMasonryGridBorder;
        /// <summary>
        /// The "2" borders, titles and grids belong to the second rebar spacing table, which the
        /// summary only places, on its own page, when that grid is visible.
        /// </summary>
        private Border resultsReportRebarSpacingGridBorder2;
        private Border resultsRebarSpacingGridBorder2;

        private ResultsPropertiesGrid resultsReportPropertiesGrid;
        private ResultsHeelSoilGrid resultsReportHeelSoilGrid;
        private ResultsToeSoilGrid resultsReportToeSoilGrid;
        private TextBlock resultsMasonryGridTitle;
        private TextBlock resultsReportMasonryGridTitle;
        private TextBlock resultsRebarSpacingGridTitle2;
        private TextBlock resultsReportRebarSpacingGridTitle2;
        private TextBlock resultsRebarSpacingGridAsInputError;
        private TextBlock resultsReportRebarSpacingGridAsInputError;
        private TextBlock resultsRebarSpacingGridAsInputError2;
        private TextBlock resultsReportRebarSpacingGridAsInputError2;
        private TextBlock resultsReportControllingStabilityLoadCombinationTitle;
        private ResultsSummaryStabilityGrid resultsSummaryStabilityGrid;
        private ResultsConcreteGrid resultsConcreteGrid;
        private ResultsConcreteGrid resultsReportConcreteGrid;
        private ResultsMasonryGrid resultsMasonryGrid;
        private ResultsMasonryGrid resultsReportMasonryGrid;
        private ResultsRebarSpacingGrid resultsRebarSpacingGrid;
        private ResultsRebarSpacingGrid resultsRebarSpacingGrid2;
        private ResultsRebarSpacingGrid resultsReportRebarSpacingGrid;
        private ResultsRebarSpacingGrid resultsReportRebarSpacingGrid2;
        private ResultsEmbedmentGrid resultsReportEmbedmentGrid;
        private ResultsEmbedmentGrid resultsReportEmbedmentGrid2;
        private ResultsLoadCombinationsGrid resultsReportLoadCombinationsGrid;
        private ResultsOtmGrid resultsReportOtmGrid;
        private ResultsRmGrid resultsReportRmGrid;
        private ResultsMomentGrid resultsReportMomentGrid;
        private ResultsSfGrid resultsReportSfGrid;

        private double scale = 0.5;
        private Point startPoint = new Point(0, 0);

        /// <summary>
        /// Reset to false whenever the model is reinitialized.
        /// </summary>
        private bool isDirty;
        private double maxTextLineLength;
        private double maxDimensionLineLength;
        private Stem stemUnderMouse;

        /// <summary>
        /// InitializeComponent must run first so that the named XAML elements exist. The saved size
        /// and position are then applied; the saved WindowState waits until Window_Loaded.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            SetWindowState();

            app = (App)System.Windows.Application.Current;
            // Short-circuit: with no file to open, the key is not checked at all. When the key is
            // missing or invalid, the passed file is ignored and a blank project is calculated
            // instead.
            if (app.openFile == "" || !GetActivation())
            {
                // Passing false resets the file name and title and loads the default combinations
                // and the single default stem before the first calculation.
                InitializeRetainMaster(false);
                InitializeLoadViewDisplayGrids();
                calculateNow.DoCalculateNow(app, this);
            }
            else
            {
                // Activation is set before DoOpen, so the model built while opening sees
                // isActivated as true.
                SetActivation(true);
                fileName = app.openFile;
                DoOpen();
            }
        }

        #region private method isActivated

        public void SetActivation(bool isActivated)
        {
            this.isActivated = isActivated;
        }

        /// <summary>
        /// Returns true only for a non-empty saved key that ActivationEncryption.ValidatePassword
        /// accepts. An empty key returns false without reaching the validator.
        /// </summary>
        private bool GetActivation()
        {
            string ak = Properties.Settings.Default.AK;
            if (ak == "" || !ActivationEncryption.ValidatePassword(ak))
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Serves both as a menu event handler and as a direct call from Window_Loaded with null
        /// arguments; neither argument is used. If the saved key is invalid, it shows the modal
        /// activation dialog and then reads isActivated, so the outcome depends on the state the
        /// dialog leaves behind.
        /// </summary>
        private void DoActivation(object sender, RoutedEventArgs e)
        {
            if (!GetActivation())
            {
                ActivationDialog dialog = new ActivationDialog(this, app.applicationName);
                dialog.ShowDialog();
            }
            else
            {
                SetActivation(true);
            }

            // Runs when the key was already valid or the dialog activated the program. If the
            // program is still not activated, the window is left unchanged.
            if (isActivated)
            {
                PurchaseActivateMenu.Visibility = Visibility.Hidden;

                // Material properties are reset for the activated state first, then the project is
                // recalculated, then DrawAll runs. Drawing after the calculation means the redraw
                // uses the new results.
                materialProperties.SetMaterialProperties(isActivated);
                calculateNow.DoCalculateNow(app, this);

                DrawAll();
            }

        }

        #endregion private method isActivated

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Place at this point per:
            // https://msdn.microsoft.com/en-us/library/system.windows.window.windowstate(v=vs.110).aspx
            this.WindowState = Properties.Settings.Default.WindowState;

            // The handler ignores its arguments, so nulls are passed.
            DoActivation(null, null);

            DoCheckForUpdates(false);
        }

        /// <summary>
        /// Applies the saved height, width, top and left, then pulls them back inside the virtual
        /// screen. Sizes are clamped first so the position checks use the clamped size. The
        /// negative checks run last, so they override the bottom and right corrections.
        /// </summary>
        private void SetWindowState()
        {
            // https://msdn.microsoft.com/en-us/library/ms745095(v=vs.110).aspx

            this.Height = Properties.Settings.Default.WindowHeight;
            this.Width = Properties.Settings.Default.WindowWidth;

            this.Top = Properties.Settings.Default.WindowTop;
            this.Left = Properties.Settings.Default.WindowLeft;

            // Example: a saved height of 1200 on a 1080 high virtual screen becomes 1080.
            if (this.Height > SystemParameters.VirtualScreenHeight)
            {
                this.Height = SystemParameters.VirtualScreenHeight;
            }

            if (this.Width > SystemParameters.VirtualScreenWidth)
            {
                this.Width = SystemParameters.VirtualScreenWidth;
            }

            // The window is moved only when its vertical middle passes the screen bottom. Example:
            // screen 1080, height 800, top 700 gives 700 + 400 = 1100 > 1080, so top becomes 1080
            // - 800 = 280.
            if ((this.Top + this.Height / 2) > SystemParameters.VirtualScreenHeight) // actually the alignment is at the middle of the window form
            {
                this.Top = SystemParameters.VirtualScreenHeight - this.Height;
            }

            if ((this.Left + this.Width / 2) > SystemParameters.VirtualScreenWidth) // actually the alignment is at the middle of the window form
            {
                this.Left = SystemParameters.VirtualScreenWidth - this.Width;
            }

            // Example: after the height clamps to 1080, any top whose middle passes the bottom
            // becomes 1080 - 1080 = 0. A negative saved top is also raised to 0 here.
            if (this.Top < 0)
            {
                this.Top = 0;
            }

            if (this.Left < 0)
            {
                this.Left = 0;
            }

        }

        /// <summary>
        /// isOpen is true when a file is about to be loaded. In that case the file name and title
        /// are kept, and the combination and stem lists are left empty for the loader to fill. With
        /// false, the file name and title are reset and the defaults are loaded.
        /// </summary>
        private void InitializeRetainMaster(bool isOpen)
        {
            if (!isOpen)
            {
                fileName = "";
                this.Title = app.applicationName;
            }

            // The old stack is emptied before its reference is dropped.
            if (undoRedoStack != null)
            {
                undoRedoStack.Clear();
                undoRedoStack = null;
            }

            heading = null;
            materialProperties = null;
            designCriteria = null;
            loads = null;
            footing = null;
            // Each old list is emptied and trimmed before being set to null, then replaced by a
            // new list below.
            if (stemList != null)
            {
                stemList.Clear(); stemList.TrimExcess(); stemList = null;
            }
            wallRestraint = null;
            if (stabilityLoadCombinationsList != null)
            {
                stabilityLoadCombinationsList.Clear(); stabilityLoadCombinationsList.TrimExcess(); stabilityLoadCombinationsList = null;
            }
            if (masonryLoadCombinationsList != null)
            {
                masonryLoadCombinationsList.Clear(); masonryLoadCombinationsList.TrimExcess(); masonryLoadCombinationsList = null;
            }
            if (concreteLoadCombinationsList != null)
            {
                concreteLoadCombinationsList.Clear(); concreteLoadCombinationsList.TrimExcess(); concreteLoadCombinationsList = null;
            }

            heading = new Heading();

            // Built from the current isActivated, so activation must already be set when a file is
            // opened.
            materialProperties = new MaterialProperties(isActivated);

            designCriteria = new DesignCriteria();

            loads = new Loads();

            stabilityLoadCombinationsList = new List<LoadCombination>();
            masonryLoadCombinationsList = new List<LoadCombination>();
            concreteLoadCombinationsList = new List<LoadCombination>();
            if (!isOpen)
            {
                // Only a new project gets the default load combinations; an opened file supplies
                // its own.
                LoadLoadCombinationsLists();
            }

            footing = new Footing();

            wallRestraint = new WallRestraint();

            stemList = new List<Stem>();
            if (!isOpen)
            {
                stemList.Add(new Stem(Properties.Resources.StemNamePrefix + "1"));
            }

            // A fresh report geometry canvas is created each time and named from the resources.
            resultsReportGeometryCanvas = new Canvas(); resultsReportGeometryCanvas.Name = Properties.Resources.TabResultsFullGeometryCanvasName;

            isDirty = false;

            // Created last, after the model is rebuilt, and starting empty.
            undoRedoStack = new UndoRedoStack();
            calculateNow = new CalculateNow();
        }

        /// <summary>
        /// Margins are given in left, top, right, bottom order, like Thickness.
        /// </summary>
        private FixedPage CreateFixedPage(double width, double height, double leftMargin, double topMargin, double rightMargin, double bottomMargin)
        {
            return new FixedPage() { Width = width, Height = height, Margin = new Thickness(leftMargin, topMargin, rightMargin, bottomMargin) };
        }

        private DockPanel CreateDockPanel(double width)
        {
            return new DockPanel() { Width = width };
        }

        private StackPanel CreateStackPanel(Orientation orientation)
        {
            return new StackPanel() { Orientation = orientation };
        }

        /// <summary>
        /// The four border widths come first and the four margins last, each in left, top, right,
        /// bottom order.
        /// </summary>
        private Border CreateBorder(System.Windows.Media.Brush brush, double leftBorder, double topBorder, double rightBorder, double bottomBorder, double leftMargin, double topMargin, double rightMargin, double bottomMargin)
        {
            return new Border() { BorderBrush = brush, BorderThickness = new Thickness(leftBorder, topBorder, rightBorder, bottomBorder), Margin = new Thickness(leftMargin, topMargin, rightMargin, bottomMargin) };
        }

        /// <summary>
        /// The font family is built from its name string; every caller in this method passes
        /// "Calibri" at size 14.
        /// </summary>
        private TextBlock CreateTextBlock(string text, FontWeight fontWeight, double fontSize, string fontFamily, double marginLeft, double marginTop, double marginRight, double marginBottom)
        {
            return new TextBlock() { Text = text, FontFamily = new System.Windows.Media.FontFamily(fontFamily), FontWeight = fontWeight, FontSize = fontSize, Margin = new Thickness(marginLeft, marginTop, marginRight, marginBottom) };
        }

        /// <summary>
        /// The heading grid setup runs before the documents are built, because each document page
        /// creates its own heading grid and appends it to resultsHeadingGridList. The summary is
        /// built first, then the report, then the controlling diagrams document.
        /// </summary>
        public void InitializeFixedDocuments()
        {
            InitializeResultsHeadingGrid();

            InitializeSummaryFixedDocument();
            InitializeReportFixedDocument();
            InitializeDiagramsControllingFixedDocument();
        }

        private void InitializeSummaryFixedDocument()
        {
            PageContent pageContent;
            FixedPage fixedPage;
            DockPanel dockPanel;
            Border border;
            TextBlock textBlock;
            ResultsHeadingGrid resultsHeadingGrid;

            // The previous summary document is discarded. A new one is built on every call, so the
            // viewer never shows stale pages.
            if (resultsSummaryFixedDocument != null)
            {
                resultsSummaryFixedDocument = null;
            }

            resultsSummaryFixedDocument = new FixedDocument();

            // Page one holds a dock panel. Every child is docked to the top, so the blocks stack
            // in the order they are added: heading, stability, concrete, masonry, rebar spacing
            // and its error text.
            pageContent = new PageContent();
            resultsSummaryFixedDocument.Pages.Add(pageContent);

            fixedPage = CreateFixedPage(Constants.resultsPagesWidth, Constants.resultsPagesHeight, Constants.resultsPagesMarginLeft, Constants.resultsPagesMarginTop, Constants.resultsPagesMarginRight, Constants.resultsPagesMarginBottom);
            pageContent.Child = fixedPage;

            dockPanel = CreateDockPanel(Constants.resultsPagesDockPanelWidth);
            fixedPage.Children.Add(dockPanel);

            border = CreateBorder(System.Windows.Media.Brushes.Black, Constants.resultsHeaderBorderLeft, Constants.resultsHeaderBorderTop, Constants.resultsHeaderBorderRight, Constants.resultsHeaderBorderBottom, Constants.resultsHeaderMarginLeft, Constants.resultsHeaderMarginTop, Constants.resultsHeaderMarginRight, Constants.resultsHeaderMarginBottom);
            DockPanel.SetDock(border, Dock.Top);
            dockPanel.Children.Add(border);

            // Each page gets its own heading grid, initialized with this window and recorded in
            // resultsHeadingGridList.
            resultsHeadingGrid = new ResultsHeadingGrid(Constants.numResultsHeaderColumns, Constants.numResultsHeaderRows);
            resultsHeadingGrid.InitializeResultsHeadingGrid(this);
            border.Child = resultsHeadingGrid.GetGrid();
            resultsHeadingGridList.Add(resultsHeadingGrid);

            textBlock = CreateTextBlock(Properties.Resources.ResultsSummaryStabilityGridTitle,
                                            FontWeights.Bold, 14, "Calibri", Constants.resultsPageStandardGridTitleMarginLeft, Constants.resultsPageStandardGridTitleMarginTop, Constants.resultsPageStandardGridTitleMarginRight, Constants.resultsPageStandardGridTitleMarginBottom);
            DockPanel.SetDock(textBlock, Dock.Top);
            dockPanel.Children.Add(textBlock);

            border = CreateBorder(System.Windows.Media.Brushes.Black, Constants.resultsPageStandardGridBorderLeft, Constants.resultsPageStandardGridBorderTop, Constants.resultsPageStandardGridBorderRight, Constants.resultsPageStandardGridBorderBottom, Constants.resultsPageStandardGridBorderMarginLeft, Constants.resultsPageStandardGridBorderMarginTop, Constants.resultsPageStandardGridBorderMarginRight, Constants.resultsPageStandardGridBorderMarginBottom);
            DockPanel.SetDock(border, Dock.Top);
            dockPanel.Children.Add(border);

            // The initializer creates resultsSummaryStabilityGrid, so it must run before GetGrid
            // is read. The same order holds for the concrete, masonry and rebar spacing grids
            // below.
            InitializeResultsSummaryStabilityGrid();
            border.Child = resultsSummaryStabilityGrid.GetGrid();

            textBlock = CreateTextBlock(Properties.Resources.ResultsConcreteGridTitle,
                                           FontWeights.Bold, 14, "Calibri", Constants.resultsPageStandardGridTitleMarginLeft, Constants.resultsPageStandardGridTitleMarginTop, Constants.resultsPageStandardGridTitleMarginRight, Constants.resultsPageStandardGridTitleMarginBottom);
            DockPanel.SetDock(textBlock, Dock.Top);
            dockPanel.Children.Add(textBlock);

            border = CreateBorder(System.Windows.Media.Brushes.Black, Constants.resultsPageStandardGridBorderLeft, Constants.resultsPageStandardGridBorderTop, Constants.resultsPageStandardGridBorderRight, Constants.resultsPageStandardGridBorderBottom, Constants.resultsPageStandardGridBorderMarginLeft, Constants.resultsPageStandardGridBorderMarginTop, Constants.resultsPageStandardGridBorderMarginRight, Constants.resultsPageStandardGridBorderMarginBottom);
            DockPanel.SetDock(border, Dock.Top);
            dockPanel.Children.Add(border);

            InitializeResultsConcreteGrid();
            border.Child = resultsConcreteGrid.GetGrid();

            // Unlike the other titles and borders, the masonry title and border are kept in
            // fields, so they stay reachable after this method returns.
            InitializeResultsMasonryGridTitle();
            DockPanel.SetDock(resultsMasonryGridTitle, Dock.Top);
            dockPanel.Children.Add(resultsMasonryGridTitle);

            InitializeResultsMasonryGridBorder();
            DockPanel.SetDock(resultsMasonryGridBorder, Dock.Top);
            dockPanel.Children.Add(resultsMasonryGridBorder);
            InitializeResultsMasonryGrid();
            resultsMasonryGridBorder.Child = resultsMasonryGrid.GetGrid();

            textBlock = CreateTextBlock(Properties.Resources.ResultsRebarSpacingGridTitle,
                                            FontWeights.Bold, 14, "Calibri", Constants.resultsPageStandardGridTitleMarginLeft, Constants.resultsPageStandardGridTitleMarginTop, Constants.resultsPageStandardGridTitleMarginRight, Constants.resultsPageStandardGridTitleMarginBottom);
            DockPanel.SetDock(textBlock, Dock.Top);
            dockPanel.Children.Add(textBlock);

            border = CreateBorder(System.Windows.Media.Brushes.Black, Constants.resultsPageStandardGridBorderLeft, Constants.resultsPageStandardGridBorderTop, Constants.resultsPageStandardGridBorderRight, Constants.resultsPageStandardGridBorderBottom, Constants.resultsPageStandardGridBorderMarginLeft, Constants.resultsPageStandardGridBorderMarginTop, Constants.resultsPageStandardGridBorderMarginRight, Constants.resultsPageStandardGridBorderMarginBottom);
            DockPanel.SetDock(border, Dock.Top);
            dockPanel.Children.Add(border);

            InitializeResultsSummaryReportRebarSpacingGrid();
            border.Child = resultsRebarSpacingGrid.GetGrid();

            InitializeResultsSummaryReportRebarSpacingGridAsInputError();
            DockPanel.SetDock(resultsRebarSpacingGridAsInputError, Dock.Top);
            dockPanel.Children.Add(resultsRebarSpacingGridAsInputError);

            // All four parts of the second rebar spacing table are created on every call. They are
            // placed on a page only when the grid turns out to be visible.
            InitializeResultsSummaryReportRebarSpacingGridTitle2();
            InitializeResultsSummaryReportRebarSpacingGridBorder2();
            InitializeResultsSummaryReportRebarSpacingGrid2();
            InitializeResultsSummaryReportRebarSpacingGridAsInputError2();

            // The grid's initializer determines its visibility. When the grid is visible, it goes
            // on a second page that repeats the page setup and has its own heading grid.
            if (resultsRebarSpacingGrid2.GetGrid().Visibility == Visibility.Visible)
            {
                pageContent = new PageContent();
                resultsSummaryFixedDocument.Pages.Add(pageContent);

                fixedPage = CreateFixedPage(Constants.resultsPagesWidth, Constants.resultsPagesHeight, Constants.resultsPagesMarginLeft, Constants.resultsPagesMarginTop, Constants.resultsPagesMarginRight, Constants.resultsPagesMarginBottom);
                pageContent.Child = fixedPage;

                dockPanel = CreateDockPanel(Constants.resultsPagesDockPanelWidth);
                fixedPage.Children.Add(dockPanel);

                border = CreateBorder(System.Windows.Media.Brushes.Black, Constants.resultsHeaderBorderLeft, Constants.resultsHeaderBorderTop, Constants.resultsHeaderBorderRight, Constants.resultsHeaderBorderBottom, Constants.resultsHeaderMarginLeft, Constants.resultsHeaderMarginTop, Constants.resultsHeaderMarginRight, Constants.resultsHeaderMarginBottom);
                DockPanel.SetDock(border, Dock.Top);
                dockPanel.Children.Add(border);

                resultsHeadingGrid = new ResultsHeadingGrid(Constants.numResultsHeaderColumns, Constants.numResultsHeaderRows);
                resultsHeadingGrid.InitializeResultsHeadingGrid(this);
                border.Child = resultsHeadingGrid.GetGrid();
                resultsHeadingGridList.Add(resultsHeadingGrid);

                DockPanel.SetDock(resultsRebarSpacingGridTitle2, Dock.Top);
                dockPanel.Children.Add(resultsRebarSpacingGridTitle2);

                DockPanel.SetDock(resultsRebarSpacingGridBorder2, Dock.Top);
                dockPanel.Children.Add(resultsRebarSpacingGridBorder2);
                resultsRebarSpacingGridBorder2.Child = resultsRebarSpacingGrid2.GetGrid();

                DockPanel.SetDock(resultsRebarSpacingGridAsInputError2, Dock.Top);
                dockPanel.Children.Add(resultsRebarSpacingGridAsInputError2);
            }

            // The document is assigned to the viewer only after every page is complete.
            ResultsSummaryDocumentViewer.Document = resultsSummaryFixedDocument;
        }
    }
}
