/*
 * Holds the shared values a wall, footing and soil design program uses for layout, drawing, units,
 * lookup tables and input defaults. The class has no methods, so nothing here runs and no order of
 * calls is needed. Most members are const, which the compiler copies into every place that reads
 * them, so a change takes effect only when that code is rebuilt. Many groups are small integer ids
 * that reuse the same numbers, such as 0 for a tab, a canvas, a line kind and a rebar size, so an
 * id means something only together with its own group. The static doubles under Preferences and
 * the color byte arrays are the only run-time state, each a single copy seen by all code.
 */
using System;

namespace RetainMaster
{
  //==================
  //= Constant Class =
  //==================
  static class Constants
  {
    //= File Version (Increment Value if Settings, Units, Load, Calcs, etc Have an Update ===
    public const string ak = "YOUR_APP_KEY";
    /// <summary>
    /// Being const, the number is copied into each place that reads it when that code compiles; as
    /// an int it compares exactly, unlike the double values nearby that are compared using a
    /// tolerance.
    /// </summary>
    public const int fileVersion = 1;

    //= Math Constants =
    public const double tolerance = 0.000001;

    //======================
    //= Application Window =
    //======================
    public const double applicationMinimumWidth = 1154;
    /// <summary>
    /// Pairs with the minimum width of 1154, and both are doubles like the other sizes in this
    /// class.
    /// </summary>
    public const double applicationMinimumHeight = 800;

    //==========
    //= Events =
    //==========
    public const int checkForUpdateMaximumCount = 10;
    /// <summary>
    /// The critical limit is 1 against 10 for the regular count; only the limits live here, so the
    /// code that counts the checks decides what reaching them means.
    /// </summary>
    public const int checkForUpdateCriticalMaximumCount = 1;

    //==================
    //= Display Panels =
    //==================
    public const int tabInputId = 0;
    /// <summary>
    /// Tab ids run 0 to 4 with no gap and no repeat; each must stay distinct, since a duplicate
    /// would make two panels answer to one id.
    /// </summary>
    public const int tabSummaryId = 1;
    public const int tabReportId = 2;
    /// <summary>
    /// The two diagram tabs, controlling at 3 and all at 4, come after the input, summary and
    /// report ids.
    /// </summary>
    public const int tabDiagramsControllingId = 3;
    public const int tabDiagramsAllId = 4;

    //= Input Screen =
    public const double loadViewColumn1Width = 100;
    /// <summary>
    /// The second column is 110 wide here but 100 in loadGridColumn2Width, whose first column is
    /// 110; the two sets carry the same numbers with the first two swapped and change independently
    /// of each other.
    /// </summary>
    public const double loadViewColumn2Width = 110;
    /// <summary>
    /// The narrow third column of 32 matches loadGridColumn3Width and is twice the 16 of
    /// loadViewLoadArrowWidth.
    /// </summary>
    public const double loadViewColumn3Width = 32;
    /// <summary>
    /// Margins here and in the groups below are listed left, top, right, bottom; the tab control
    /// gets 8 only on its right and bottom edges.
    /// </summary>
    public const double displayTabControlMarginLeft = 0;
    public const double displayTabControlMarginTop = 0;
    public const double displayTabControlMarginRight = 8;
    public const double displayTabControlMarginBottom = 8;
    /// <summary>
    /// The load view is inset 8 on the left, top and right but 0 at the bottom, so nothing
    /// separates its lower edge from what lies below.
    /// </summary>
    public const double loadViewMarginLeft = 8;
    public const double loadViewMarginTop = 8;
    public const double loadViewMarginRight = 8;
    public const double loadViewMarginBottom = 0;

    //= Results Pages =
    public const double resultsPagesWidth = 816;
    /// <summary>
    /// 816 by 1056 has the 8.5 to 11 proportion of a letter sheet; the 48 margins on all four sides
    /// are taken off the width to get the usable content width below.
    /// </summary>
    public const double resultsPagesHeight = 1056;
    public const double resultsPagesMarginLeft = 48;
    public const double resultsPagesMarginTop = 48;
    public const double resultsPagesMarginRight = 48;
    public const double resultsPagesMarginBottom = 48;
    /// <summary>
    /// Worked out at compile time from the constants above: 816 - 48 - 48 = 720, the width left
    /// between the side margins; stemResultsCanvasWidth halves it to 360.
    /// </summary>
    public const double resultsPagesDockPanelWidth = resultsPagesWidth - resultsPagesMarginLeft - resultsPagesMarginRight;
    /// <summary>
    /// Load view borders are 0.25 on the left, right and bottom but 0 on top, so a view draws lines
    /// on three sides only.
    /// </summary>
    public const double resultsLoadViewBorderLeft = 0.25;
    public const double resultsLoadViewBorderTop = 0;
    public const double resultsLoadViewBorderRight = 0.25;
    public const double resultsLoadViewBorderBottom = 0.25;
    /// <summary>
    /// Content inside a results load view starts 4 from the left and 8 from the top and right, with
    /// no margin below.
    /// </summary>
    public const double resultsLoadViewMarginLeft = 4;
    public const double resultsLoadViewMarginTop = 8;
    public const double resultsLoadViewMarginRight = 8;
    public const double resultsLoadViewMarginBottom = 0;
    /// <summary>
    /// Geometry canvases get an 8 margin on the left, and the diagram variant an 8 margin at the
    /// bottom; no other side is set by these two.
    /// </summary>
    public const double geometryCanvasMarginLeft = 8;
    public const double geometryDiagramsCanvasMarginBottom = 8;
    /// <summary>
    /// Every header border side is 0 except the bottom at 0.5, which leaves a single rule under the
    /// header, twice as thick as the 0.25 grid lines.
    /// </summary>
    public const double resultsHeaderBorderLeft = 0;
    public const double resultsHeaderBorderTop = 0;
    public const double resultsHeaderBorderRight = 0;
    public const double resultsHeaderBorderBottom = 0.5;
    public const double resultsHeaderMarginLeft = 0;
    public const double resultsHeaderMarginTop = 0;
    public const double resultsHeaderMarginRight = 0;
    public const double resultsHeaderMarginBottom = 0;
    /// <summary>
    /// Standard grid borders are 0.25 on every side, the same value as resultsGridBorderThickness,
    /// but the two are separate constants and stay equal only if both are changed together.
    /// </summary>
    public const double resultsPageStandardGridBorderLeft = 0.25;
    public const double resultsPageStandardGridBorderTop = 0.25;
    public const double resultsPageStandardGridBorderRight = 0.25;
    public const double resultsPageStandardGridBorderBottom = 0.25;
    public const double resultsPageStandardGridBorderMarginLeft = 0;
    public const double resultsPageStandardGridBorderMarginTop = 0;
    public const double resultsPageStandardGridBorderMarginRight = 0;
    public const double resultsPageStandardGridBorderMarginBottom = 0;
    public const double resultsPageStandardGridTitleMarginLeft = 0;
    /// <summary>
    /// A grid title gets 16 above and 4 below, so it sits closer to its own grid than to the
    /// content before it.
    /// </summary>
    public const double resultsPageStandardGridTitleMarginTop = 16;
    public const double resultsPageStandardGridTitleMarginRight = 0;
    public const double resultsPageStandardGridTitleMarginBottom = 4;
    public const double resultsPageStandardGridMarginLeft = 0;
    public const double resultsPageStandardGridMarginTop = 0;
    public const double resultsPageStandardGridMarginRight = 0;
    public const double resultsPageStandardGridMarginBottom = 0;
    public const double resultsPropertiesToeHeelSoilGridMarginLeft = 0;
    /// <summary>
    /// The toe and heel soil grid is pushed down 16, the same gap as the grid title's top margin.
    /// </summary>
    public const double resultsPropertiesToeHeelSoilGridMarginTop = 16;
    public const double resultsPropertiesToeHeelSoilGridMarginRight = 0;
    public const double resultsPropertiesToeHeelSoilGridMarginBottom = 0;
    /// <summary>
    /// Every margin of this rebar spacing grid is 0, the same as the standard grid margins just
    /// above.
    /// </summary>
    public const double resultsRebarSpacingGridAsInputErrorMarginLeft = 0;
    public const double resultsRebarSpacingGridAsInputErrorMarginTop = 0;
    public const double resultsRebarSpacingGridAsInputErrorMarginRight = 0;
    public const double resultsRebarSpacingGridAsInputErrorMarginBottom = 0;
    /// <summary>
    /// Diagram titles are inset 4 from the left and top, matching the left inset of 4 on the
    /// diagram canvases below, so title and drawing line up on the left.
    /// </summary>
    public const double resultsDiagramsGridTitleMarginLeft = 4;
    public const double resultsDiagramsGridTitleMarginTop = 4;
    public const double resultsDiagramsGridTitleMarginRight = 0;
    public const double resultsDiagramsGridTitleMarginBottom = 0;
    public const double resultsDiagramsCanvasMarginLeft = 4;
    public const double resultsDiagramsCanvasMarginTop = 0;
    public const double resultsDiagramsCanvasMarginRight = 0;
    /// <summary>
    /// The diagram canvas has no margin above and 16 below, so a diagram sits right under its title
    /// and keeps a gap before the next one.
    /// </summary>
    public const double resultsDiagramsCanvasMarginBottom = 16;

    //= Grids =
    public const int numResultsHeaderColumns = 3;
    /// <summary>
    /// Each count pair gives columns, then rows, for one results grid; the header grid is 3 by 5.
    /// </summary>
    public const int numResultsHeaderRows = 5;
    public const int numResultsSummaryStabilityGridColumns = 8;
    public const int numResultsSummaryStabilityGridRows = 3;
    /// <summary>
    /// The concrete grid holds 10 columns, and its base 5 rows end with the key row.
    /// </summary>
    public const int numResultsConcreteGridColumns = 10;
    public const int numResultsConcreteGridRows = 5;
    /// <summary>
    /// Toe, heel and key take rows 2, 3 and 4 in order, and the first stem row, 5, comes right
    /// after the key row.
    /// </summary>
    public const int resultsConcreteToeRow = 2;
    public const int resultsConcreteHeelRow = 3;
    public const int resultsConcreteKeyRow = 4;
    public const int resultsConcreteFirstStemRow = 5;
    /// <summary>
    /// At 15 columns the masonry grid is the widest of all the grid counts in this class, with only
    /// 2 rows.
    /// </summary>
    public const int numResultsMasonryGridColumns = 15;
    public const int numResultsMasonryGridRows = 2;
    /// <summary>
    /// The rebar spacing grid repeats the concrete grid's row layout: toe 2, heel 3, key 4 and
    /// first stem 5.
    /// </summary>
    public const int numResultsRebarSpacingGridColumns = 4;
    public const int numResultsRebarSpacingGridRows = 5;
    /// <summary>
    /// The report limit of 1 stem and the screen limit of 3 are separate values for the same rebar
    /// spacing grid layout.
    /// </summary>
    public const int resultsReportRebarSpacingMaximumStemCount = 1;
    public const int resultsRebarSpacingMaximumStemCount = 3;
    public const int resultsRebarSpacingToeRow = 2;
    public const int resultsRebarSpacingHeelRow = 3;
    public const int resultsRebarSpacingKeyRow = 4;
    public const int resultsRebarSpacingFirstStemRow = 5;
    /// <summary>
    /// The embedment grid is 4 by 4 and numbers its rows one lower than the concrete and rebar
    /// spacing grids: toe 1, heel 2, key 3, first stem 4, so row constants from one grid cannot be
    /// used for another.
    /// </summary>
    public const int numResultsEmbedmentGridColumns = 4;
    public const int numResultsEmbedmentGridRows = 4;
    /// <summary>
    /// Like the on-screen rebar spacing grid, embedment allows up to 3 stems.
    /// </summary>
    public const int resultsEmbedmentMaximumStemCount = 3;
    public const int resultsEmbedmentToeRow = 1;
    public const int resultsEmbedmentHeelRow = 2;
    public const int resultsEmbedmentKeyRow = 3;
    public const int resultsEmbedmentFirstStemRow = 4;
    /// <summary>
    /// The load combinations grid is set at 3 columns by a single row.
    /// </summary>
    public const int numResultsLoadCombinationsGridColumns = 3;
    public const int numResultsLoadCombinationsGridRows = 1;
    /// <summary>
    /// Grid borders are 0.25 thick with padding 4; the diagram grid has its own 0.25 constant, so
    /// the two can differ.
    /// </summary>
    public const double resultsGridBorderThickness = 0.25;
    public const double resultsGridBorderPadding = 4;
    public const double resultsDiagramsGridBorderThickness = 0.25;

    //= Results Screen =
    //== Properties ==
    public const int numResultsPropertiesColumns = 3;
    public const int numResultsPropertiesRows = 10;
    //== Heel Soil ==
    public const int numResultsHeelSoilColumns = 3;
    /// <summary>
    /// With 13 heel soil rows, the Coulomb/Rankine block starts at row 7 and the vertical component
    /// block at row 10, three rows later.
    /// </summary>
    public const int numResultsHeelSoilRows = 13;
    public const int resultsPageHeelSoilCoulombRankineStartRow = 7;
    public const int resultsPageHeelSoilUseVerticalComponentStartRow = 10;
    //== Toe Soil ==
    public const int numResultsToeSoilColumns = 3;
    /// <summary>
    /// The toe soil grid has 8 rows; the ignore-soil row is 2 and the Coulomb/Rankine block starts
    /// at 5, three rows after it.
    /// </summary>
    public const int numResultsToeSoilRows = 8;
    public const int resultsPageToeIgnoreSoilRow = 2;
    public const int resultsPageToeSoilCoulombRankineStartRow = 5;
    //== Stability ==
    public const int numResultsOtmColumns = 4;
    /// <summary>
    /// The OTM and RM grids share 4 columns, but RM needs 17 rows against 12; the moment grid adds
    /// a fifth column.
    /// </summary>
    public const int numResultsOtmRows = 12;
    public const int numResultsRmColumns = 4;
    public const int numResultsRmRows = 17;
    public const int numResultsMomentColumns = 5;
    public const int numResultsMomentRows = 18;
    /// <summary>
    /// At 19 rows and only 3 columns, the safety factor grid is the tallest here; its sliding row 5
    /// and vertical component row 15 both fall inside that count.
    /// </summary>
    public const int numResultsSfColumns = 3;
    public const int numResultsSfRows = 19;
    public const int resultsSfSlidingRow = 5;
    public const int resultsSfVerticalComponentRow = 15;

    //== Calculation Types ==
    //= Results Screen Grid Columns =
    public const int rmCalculationsListIndex = 0;
    /// <summary>
    /// These list indexes put RM first at 0 and OTM at 1, the reverse of the order the OTM and RM
    /// grid sizes are declared above; moment is 2 and safety factor 3.
    /// </summary>
    public const int otmCalculationsListIndex = 1;
    public const int momentCalculationsListIndex = 2;
    public const int sfCalculationsListIndex = 3;
    /// <summary>
    /// A spacer column 4 wide separates grid columns, and the properties block starts 4 from the
    /// top.
    /// </summary>
    public const double resultsGridSpacerColumnWidth = 4;
    public const double resultsPropertiesMarginTop = 4;

    //= Units =
    public const int englishUnits = 0;
    /// <summary>
    /// English is 0 and SI is 1, and unitsDefault picks English, so an int units field left at its
    /// zero default already holds the default system.
    /// </summary>
    public const int siUnits = 1;
    public const int unitsDefault = englishUnits;
    /// <summary>
    /// Direction codes for a conversion, 1 toward the default unit and 2 away from it; they start
    /// at 1, so a 0 matches neither direction.
    /// </summary>
    public const int toDefaultUnit = 1;
    public const int fromDefaultUnit = 2;

    //= Canvas =
    //== Dimensions ==
    public const double minimumScale = 0.5;
    /// <summary>
    /// The drawing start point defaults to the origin, 0 on both axes.
    /// </summary>
    public const double startPointXDefault = 0;
    public const double startPointYDefault = 0;
    public const string fontFamily = "Calibri";
    /// <summary>
    /// Canvas ids 0 to 3 cover the geometry, full results, results text and diagram views; the
    /// diagram canvas types below reuse 0 to 4 as a separate set, with stem last at 4.
    /// </summary>
    public const int geometryViewCanvasId = 0;
    public const int resultsFullViewCanvasId = 1;
    public const int resultsViewTextId = 2;
    public const int resultsDiagramsViewCanvasId = 3;
    public const int resultsDiagramsCanvasStabilityType = 0;
    public const int resultsDiagramsCanvasKeyType = 1;
    public const int resultsDiagramsCanvasToeType = 2;
    public const int resultsDiagramsCanvasHeelType = 3;
    public const int resultsDiagramsCanvasStemType = 4;
    /// <summary>
    /// Two diagrams across the page: stemResultsCanvasWidth divides the 720 dock width by this 2 to
    /// get 360 per canvas.
    /// </summary>
    public const int resultsDiagramsHorizontalCount = 2;
    /// <summary>
    /// A vertical count of 4 with 2 vertical canvases, the same pair of numbers the stem diagrams
    /// use, while stems have only 1 across.
    /// </summary>
    public const int resultsDiagramsVerticalCount = 4;
    public const int resultsDiagramsVerticalCanvasCount = 2;
    public const int resultsDiagramsStemHorizontalCount = 1;
    public const int resultsDiagramsStemVerticalCount = 4;
    public const int resultsDiagramsStemVerticalCanvasCount = 2;
    /// <summary>
    /// Aliases: inputCanvas is the geometry canvas id 0 and fullSheetReportCanvas the full results
    /// canvas id 1, so either name selects the same canvas.
    /// </summary>
    public const int inputCanvas = geometryViewCanvasId;
    public const int fullSheetReportCanvas = resultsFullViewCanvasId;
    /// <summary>
    /// Geometry view layout. The stem spacings count the text columns beside the wall: the toe
    /// soil, footing and heel soil texts on the input canvas, the footing text alone elsewhere. The
    /// soil spacings count the textSpacing gaps before the texts right of the heel, and the
    /// vertical spacings the rows of footing dimensions below the footing, two with a key.
    /// </summary>
    public const int
      horizontalStemSpacingWhenSoilLoadsDisplayed = 3,
      horizontalStemSpacingWhenSoilLoadsNotDisplayed = 1,
      horizontalSoilSpacingWhenSoilLoadsDisplayed = 2,
      horizontalSoilSpacingWhenSoilLoadsNotDisplayed = 1,
      soilVerticalSpacingWhenKeyInFooting = 2,
      soilVerticalSpacingWhenNoKeyInFooting = 1,
      stemVerticalSpacingWhenKeyInFooting = 2,
      stemVerticalSpacingWhenNoKeyInFooting = 1;
    /// <summary>
    /// Offsets in drawing inches: textSpacing is the 6 inch gap drawn before each text column, and
    /// textOffsetVertical leaves room above the stem for the vertical load arrows.
    /// </summary>
    public const double
      textOffsetHorizontal = 6,
      textSpacing = 6,
      halfTextHeight = 6,
      textOffsetVertical = 8;
    /// <summary>
    /// A diagram canvas takes one of the two columns of the page width; two stem diagrams fit one
    /// above the other.
    /// </summary>
    public const double stemResultsCanvasWidth = resultsPagesDockPanelWidth / resultsDiagramsHorizontalCount;
    /// <summary>
    /// Equals resultsDiagramsStemVerticalCanvasCount, 2, so the combined controlling diagrams
    /// handle as many stems as the two stem canvases stacked in one column.
    /// </summary>
    public const int maxStemsForCombinedControllingDiagrams = resultsDiagramsStemVerticalCanvasCount;

    //== Fonts ==
    public const double geometryViewCanvasFontSize = 16;
    /// <summary>
    /// Canvas and text font sizes pair up, 16 for geometry and 14 for results, while diagram
    /// canvases use a smaller 11.
    /// </summary>
    public const double resultsViewCanvasFontSize = 14;
    public const double resultsDiagramsViewCanvasFontSize = 11;
    public const double geometryViewTextFontSize = 16;
    public const double resultsViewTextFontSize = 14;

    //= Grids =
    //== Dimensions ==
    public const double loadGridColumn1Width = 110;
    /// <summary>
    /// These three widths total 242, the same total as the three load view columns.
    /// </summary>
    public const double loadGridColumn2Width = 100;
    public const double loadGridColumn3Width = 32;

    //= Canvas =
    //== Dimensions ==
    public const double loadViewLoadArrowWidth = 16;
    /// <summary>
    /// Load view arrows are 16 square, the same size as the dialog arrows below.
    /// </summary>
    public const double loadViewLoadArrowHeight = 16;

    //= Dialogs =
    //== Dimensions ==
    public const double dialogOkCancelButtonWidth = 75;
    public const double dialogLoadArrowWidth = 16;
    public const double dialogLoadArrowHeight = 16;
    /// <summary>
    /// Standard numeric boxes are 160 wide and wide ones 205; label widths run 100, 145, 160 and
    /// 190, and the small and narrow labels are both 100.
    /// </summary>
    public const double dialogNumericTextBoxStdWidth = 160;
    public const double dialogNumericTextBoxWideWidth = 205;
    public const double dialogTextBoxLabelSmallWidth = 100;
    public const double dialogTextBoxLabelStdWidth = 145;
    public const double dialogTextBoxLabelWideWidth = 160;
    public const double dialogTextBoxLabelExtraWideWidth = 190;
    public const double dialogTextBoxLabelNarrowWidth = 100;
    /// <summary>
    /// Keys for the dialog's arrow resources, each the constant's name without the dialog prefix
    /// and Key suffix; a key finds only an entry stored under exactly the same text.
    /// </summary>
    public const string dialogDeadArrowDownKey = "DeadArrowDown";
    public const string dialogDeadArrowUpKey = "DeadArrowUp";
    public const string dialogLiveArrowDownKey = "LiveArrowDown";
    public const string dialogLiveArrowUpKey = "LiveArrowUp";
    public const string dialogSnowArrowDownKey = "SnowArrowDown";
    public const string dialogSnowArrowUpKey = "SnowArrowUp";
    public const string dialogWindArrowDownKey = "WindArrowDown";
    public const string dialogWindArrowUpKey = "WindArrowUp";
    public const string dialogSeismicArrowDownKey = "SeismicArrowDown";
    public const string dialogSeismicArrowUpKey = "SeismicArrowUp";
    /// <summary>
    /// Eccentricity has only left and right keys, with no up or down, unlike the five vertical load
    /// kinds above.
    /// </summary>
    public const string dialogEccArrowLeftKey = "EccArrowLeft";
    public const string dialogEccArrowRightKey = "EccArrowRight";
    /// <summary>
    /// Rotation keys, counterclockwise and clockwise, exist for the same five load kinds as the up
    /// and down keys.
    /// </summary>
    public const string dialogDeadArrowCcwKey = "DeadArrowCcw";
    public const string dialogDeadArrowCwKey = "DeadArrowCw";
    public const string dialogLiveArrowCcwKey = "LiveArrowCcw";
    public const string dialogLiveArrowCwKey = "LiveArrowCw";
    public const string dialogSnowArrowCcwKey = "SnowArrowCcw";
    public const string dialogSnowArrowCwKey = "SnowArrowCw";
    public const string dialogWindArrowCcwKey = "WindArrowCcw";
    public const string dialogWindArrowCwKey = "WindArrowCw";
    public const string dialogSeismicArrowCcwKey = "SeismicArrowCcw";
    public const string dialogSeismicArrowCwKey = "SeismicArrowCw";
    /// <summary>
    /// Only wind and seismic get left and right keys, the two kinds that also fill the horizontal
    /// point and horizontal distributed load slots further down.
    /// </summary>
    public const string dialogWindArrowLeftKey = "WindArrowLeft";
    public const string dialogWindArrowRightKey = "WindArrowRight";
    public const string dialogSeismicArrowLeftKey = "SeismicArrowLeft";
    public const string dialogSeismicArrowRightKey = "SeismicArrowRight";
    /// <summary>
    /// Button names for six load kinds, the five load types plus eccentricity; like the arrow keys,
    /// they are matched as exact text.
    /// </summary>
    public const string dialogDeadButton = "DeadButton";
    public const string dialogLiveButton = "LiveButton";
    public const string dialogSnowButton = "SnowButton";
    public const string dialogWindButton = "WindButton";
    public const string dialogSeismicButton = "SeismicButton";
    public const string dialogEccButton = "EccButton";

    //= Undo Redo =
    //== History ==
    public const int undoRedoAdd = 1;
    /// <summary>
    /// Action codes for add, edit and delete start at 1 rather than 0, so a 0 matches none of them.
    /// </summary>
    public const int undoRedoEdit = 2;
    public const int undoRedoDelete = 3;
    /// <summary>
    /// Object type codes run 1 to 12 with no gap; they share the values 1 to 3 with the action
    /// codes above but form a different set.
    /// </summary>
    public const int undoRedoPreferencesType = 1;
    public const int undoRedoHeadingType = 2;
    public const int undoRedoUnitsType = 3;
    public const int undoRedoMaterialPropertiesType = 4;
    public const int undoRedoDesignCriteriaType = 5;
    public const int undoRedoLoadsType = 6;
    public const int undoRedoFootingType = 7;
    public const int undoRedoStemType = 8;
    public const int undoRedoWallRestraintType = 9;
    /// <summary>
    /// The three load combination kinds take 10, 11 and 12 in the order stability, masonry,
    /// concrete, the same order as the 0, 1, 2 list types further down.
    /// </summary>
    public const int undoRedoStabilityLoadCombinationsType = 10;
    public const int undoRedoMasonryLoadCombinationsType = 11;
    public const int undoRedoConcreteLoadCombinationsType = 12;
    /// <summary>
    /// A count limit of 8 entries, unrelated to the undo codes around it.
    /// </summary>
    public const int mruMaxCount = 8;
    /// <summary>
    /// Aliases with the same values as undoRedoUnitsType, 3, and undoRedoStemType, 8.
    /// </summary>
    public const int undoRedoObjectTypeUnits = undoRedoUnitsType;
    public const int undoRedoObjectTypeStem = undoRedoStemType;

    //= Canvas Components =
    //== Dimensions ==
    public const int typeDimensionLine = 0;
    public const int typeWaterLine = 1;
    public const int typeRebarLine = 2;
    public const int typeLoadArrowLine = 3;
    /// <summary>
    /// The diagram load arrow line at 4 and the V&amp;M axis, shear and moment lines at 5 to 7
    /// follow the geometry line kinds.
    /// </summary>
    public const int typeDiagramLoadArrowLine = 4;
    public const int typeVMDiagramAxisLine = 5;
    public const int typeVMDiagramShearLine = 6;
    public const int typeVMDiagramMomentLine = 7;
    /// <summary>
    /// Stem lines: thin dimension lines and thick rebar lines.
    /// </summary>
    public enum enumLineWidths { THIN = typeDimensionLine, THICK = typeRebarLine }
    /// <summary>
    /// Horizontal alignments take 0 to 2 and vertical ones 3 to 5, so one integer can hold either
    /// kind without the two overlapping.
    /// </summary>
    public const int alignmentLeft = 0;
    public const int alignmentCenter = 1;
    public const int alignmentRight = 2;
    public const int alignmentTop = 3;
    public const int alignmentMiddle = 4;
    public const int alignmentBottom = 5;
    /// <summary>
    /// Edge and dimension lines are 0.5 thick, a quarter of the 2 used for rebar.
    /// </summary>
    public const double edgeThickness = 0.5;
    public const double rebarThickness = 2;
    public const double dimLineThickness = 0.5;
    public const double dimLineCircleThickness = 4;
    /// <summary>
    /// Water lines at 1 sit between the 0.5 dimension lines and the 2 rebar lines.
    /// </summary>
    public const double waterLineThickness = 1;
    public const double vMDiagramLineThickness = 0.5;
    public const double vMDiagramVMLineThickness = 1;
    /// <summary>
    /// Vertical arrows are 12 tall and horizontal arrows 12 wide, each with a head of 3 and an
    /// offset of 2.
    /// </summary>
    public const double verticalLoadArrowHeight = 12;
    public const double horizontalLoadArrowWidth = 12;
    public const double loadArrowHeadSize = 3;
    /// <summary>
    /// Moment arrows are 6 by 3, with a head of 4, larger than the 3 on straight load arrows.
    /// </summary>
    public const double momentArrowWidth = 6;
    public const double momentArrowHeight = 3;
    public const double momentArrowHeadSize = 4;
    public const double loadArrowOffset = 2;
    /// <summary>
    /// Arrow thicknesses are ints, 2 for geometry and 1 for diagrams, while the other thicknesses
    /// here are doubles; an int converts to double without a cast.
    /// </summary>
    public const int loadArrowThickness = 2;
    public const int loadArrowDiagramsThickness = 1;
    /// <summary>
    /// Soil is drawn 12 thick and at least 48 wide, with an overhang of 12 and offsets of 6 for
    /// retained soil and 3 for the soil load, which is 18 deep.
    /// </summary>
    public const double wallRestraintWidth = 8;
    public const int soilThickness = 12;
    public const double soilMinimumWidth = 48;
    public const double soilOverhang = 12;
    public const double retainedSoilOffset = 6;
    public const double soilLoadDepth = 18;
    public const double soilLoadOffset = 3;

    //= V&M Diagram ==
    public const double vMDiagramDepth = 32;
    /// <summary>
    /// The V&amp;M diagram offset of 32 equals its depth of 32.
    /// </summary>
    public const double vMDiagramOffset = 32;

    //= Settings =
    //== Preferences ==
    public static double dimLineOffset = 2;
    /// <summary>
    /// The plain dimension lines default to 24 and the DDim lines to half that, 12, both
    /// horizontally and vertically.
    /// </summary>
    public static double horizontalDimLineLength = 24;
    public static double horizontalDDimLineLength = 12;
    public static double verticalDimLineLength = 24;
    public static double verticalDDimLineLength = 12;
    /// <summary>
    /// Info lines start 6 out, three times the dimLineOffset of 2, until either value is assigned
    /// anew.
    /// </summary>
    public static double infoLineOffset = 6;

    //= Colors =
    public static readonly byte[] edgeColor = new byte[] { 255, 0, 0, 0 };
    /// <summary>
    /// Each color is four bytes; readonly keeps the field on the same array but does not stop
    /// writes into its bytes, and all readers share that one array.
    /// </summary>
    public static readonly byte[] concreteColor = new byte[] { 255, 192, 192, 192 };
    public static readonly byte[] masonryColor = new byte[] { 255, 240, 240, 240 };
    public static readonly byte[] rebarColor = new byte[] { 255, 0, 128, 128 };
    public static readonly byte[] dimLineColor = new byte[] { 255, 0, 0, 0 };
    public static readonly byte[] loadArrowColor = new byte[] { 255, 128, 0, 0 };
    public static readonly byte[] restraintColor = new byte[] { 255, 128, 0, 0 };
    public static readonly byte[] soilColor = new byte[] { 255, 96, 96, 96 };
    public static readonly byte[] waterLineColor = new byte[] { 255, 0, 192, 192 };
    public static readonly byte[] soilLoadColor = new byte[] { 255, 255, 255, 128 };
    public static readonly byte[] vMDiagramAxisColor = new byte[] { 128, 0, 0, 0 };
    public static readonly byte[] vMDiagramShearColor = new byte[] { 255, 0, 0, 255 };
    public static readonly byte[] vMDiagramMomentColor = new byte[] { 255, 255, 0, 0 };

    //= Resource File Strings =
    //== Units and Precision ==
    public const int heightUnit = 0;
    /// <summary>
    /// Unit type ids run 0 to 17 with no gap; most come in pairs, such as height and heightDecimal,
    /// and the names further down alias some of them.
    /// </summary>
    public const int heightDecimalUnit = 1;
    public const int thicknessUnit = 2;
    public const int thicknessDecimalUnit = 3;
    public const int shearAxialUnit = 4;
    public const int verticalHorizontalPointUnit = 5;
    public const int horizontalDistributedUnit = 6;
    public const int momentUnit = 7;
    public const int momentLoadUnit = 8;
    public const int bearingUnit = 9;
    public const int surchargeUnit = 10;
    public const int efpUnit = 11;
    public const int densityUnit = 12;
    public const int slopeUnit = 13;
    public const int slopeSymbolUnit = 14;
    public const int stressUnit = 15;
    public const int asSpacingUnit = 16;
    public const int asUnit = 17;
    /// <summary>
    /// Names the footing, stem, dialog and results code uses for the unit types above.
    /// </summary>
    public const int
      typeInch = thicknessDecimalUnit,
      UnitsInches = thicknessDecimalUnit,
      MaterialStrength = stressUnit,
      MaterialUnitWeight = densityUnit,
      MaterialSoilBearing = bearingUnit,
      Moment = momentUnit,
      forceUnits = verticalHorizontalPointUnit,
      distanceUnits = thicknessDecimalUnit;
    /// <summary>
    /// Casting LENGTH gives heightUnit, 0, and SMALLLENGTH gives thicknessDecimalUnit, 3, the same
    /// id that typeInch, UnitsInches and distanceUnits hold.
    /// </summary>
    public enum enumUnitTypes { LENGTH = heightUnit, SMALLLENGTH = thicknessDecimalUnit }
    public const int minFraction = 16;

    //= Unit Conversions Values ==
    public const string loadDigits = "N1";
    /// <summary>
    /// Standard .NET N format strings: N1 shows one decimal place with group separators, so 1234.56
    /// formats as 1,234.6 in an English culture.
    /// </summary>
    public const string dimensionHeightDigits = "N4";
    /// <summary>
    /// Height and thickness keep four decimals in these entry formats but only two in the display
    /// formats below.
    /// </summary>
    public const string dimensionThicknessDigits = "N4";
    public const string angleDigits = "N4";
    public const string stressDigits = "N1";
    public const string densityDigits = "N1";
    public const string frictionDigits = "N2";
    public const string sfDigits = "N1";
    public const string minSteelDigits = "N4";
    /// <summary>
    /// Display formats keep the entry precision for loads, stress, density, friction, safety
    /// factors and minimum steel, while dimensions and angles drop from four decimals to two.
    /// </summary>
    public const string loadDisplayDigits = "N1";
    public const string dimensionHeightDisplayDigits = "N2";
    public const string dimensionThicknessDisplayDigits = "N2";
    public const string angleDisplayDigits = "N2";
    public const string stressDisplayDigits = "N1";
    public const string densityDisplayDigits = "N1";
    public const string frictionDisplayDigits = "N2";
    public const string sfDisplayDigits = "N1";
    public const string minSteelDisplayDigits = "N4";
    /// <summary>
    /// Rebar spacing uses three decimals and has no separate display format.
    /// </summary>
    public const string asSpacingDigits = "N3";
    /// <summary>
    /// 12 inches per foot; inchesInAFoot below names the same value.
    /// </summary>
    public const double footToInch = 12;
    /// <summary>
    /// The .0 makes this a floating-point division; written 1 / 12, it would be integer division
    /// and give 0.
    /// </summary>
    public const double inchToFoot = 1 / 12.0;
    public const double inchesInAFoot = footToInch;
    /// <summary>
    /// The inch is exactly 25.4 mm and the foot 0.3048 m; each reverse factor is the reciprocal,
    /// and 1 / 0.3048 gives the 3.2808 of mToFoot.
    /// </summary>
    public const double inchToMm = 25.4;
    public const double mmToInch = 1 / 25.4;
    public const double footToM = 0.3048;
    public const double mToFoot = 3.280839895013123;
    /// <summary>
    /// One pound-force is 0.004448222 kN, and kNtoLb is its reciprocal, about 224.809.
    /// </summary>
    public const double lbToKn = 0.004448222;
    public const double kNtoLb = 224.80892365533916;
    /// <summary>
    /// Per-length factors come from the force and length factors: 0.004448222 / 0.3048 gives
    /// 0.0145939 kN/m for each lb/ft.
    /// </summary>
    public const double lbPerFootToKnPerM = 0.0145939041995;
    public const double kNPerMToLbPerFoot = 68.5217599300303;
    /// <summary>
    /// Pressure divides by the square of the foot: 0.004448222 / 0.3048² = 0.04788 kPa per psf.
    /// </summary>
    public const double psfToKpa = 0.04788025694;
    public const double kpaToPsf = 20.88543512314744;
    /// <summary>
    /// Moment multiplies instead: 0.004448222 × 0.3048 = 0.0013558 kN·m per lb·ft.
    /// </summary>
    public const double lbFootToKnm = 0.00135581806600000;
    public const double kNmToLbFoot = 737.5620852657969;
    /// <summary>
    /// In moment per length the length cancels, so this factor equals the plain force factor
    /// 0.004448222 and its reverse matches kNtoLb.
    /// </summary>
    public const double lbFootPerFootToKnmPerM = 0.004448222;
    public const double kNmPerMToLbFootPerFoot = 224.80892365533916;
    /// <summary>
    /// The psf per foot gradient divides the pressure factor by a foot again: 0.04788 / 0.3048 =
    /// 0.15709.
    /// </summary>
    public const double psfPerFootToKpaPerM = 0.157087457152000;
    public const double kpaPerMToPsfPerFoot = 6.365880625544699;
    /// <summary>
    /// One pcf is about 16.018 kg/m³, and the reverse factor is its reciprocal, about 0.06243.
    /// </summary>
    public const double pcfToKgPerM3 = 16.01844838;
    public const double kgPerM3ToPcf = 0.06242801901141439;
    /// <summary>
    /// π / 180 and its reciprocal, 180 / π, written out in double precision.
    /// </summary>
    public const double degreeToRadian = 0.017453292519943295;
    public const double radianToDegree = 57.29577951308232;
    /// <summary>
    /// mpaToPsi is worked out as the reciprocal at compile time rather than typed in, so the pair
    /// always match.
    /// </summary>
    public const double psiToMpa = 0.00689475699936;
    public const double mpaToPsi = 1 / psiToMpa;
    /// <summary>
    /// 645.16 mm² per in² divided by 0.3048 m per foot gives 2116.67 for area per length.
    /// </summary>
    public const double inch2PerFootToMm2PerM = 2116.666666666667;
    public const double mm2PerMToInch2PerFoot = 0.0004724409448818897;
    /// <summary>
    /// 645.16 is 25.4²; mm2ToInch2 is its reciprocal, 0.00155.
    /// </summary>
    public const double inch2ToMm2 = 645.16;
    public const double mm2ToInch2 = 0.0015500031000062;

    //= Error Bits ==
    public const int errorLTEZero = 0;
    /// <summary>
    /// Input error codes run 0 to 8, each naming a different bound check against a minimum, a
    /// maximum or both.
    /// </summary>
    public const int errorLTMin = 1;
    public const int errorLTEMin = 2;
    public const int errorGTMax = 3;
    public const int errorGTEMax = 4;
    public const int errorLTEMinGTEMax = 5;
    public const int errorLTEMinGTMax = 6;
    public const int errorLTMinGTMax = 7;
    /// <summary>
    /// The last code, 8, is for a group of check boxes rather than a numeric bound.
    /// </summary>
    public const int errorAtLeastOneChecked = 8;

    //= Calculation Error Bits ==
    public const int noCalculationError = 0;
    public const int calculationBearingError = 1;
    public const int calculationEccGtL2Error = 2;
    public const int calculationOtmError = 3;
    public const int calculationHorizontalReactionError = 4;
    public const int calculationInfiniteAsError = 5;
    public const int calculationStemTensionError = 6;

    //= Rebar Data
    //==
    public const int
      rebarNominalDiameterType = 0,
      rebarActualDiameterType = 1,
      rebarAreaType = 2,
      rebarSpacingNominalDiameterType = 0,
      rebarSpacingActualDiameterType = 1,
      rebarSpacingRebarAreaType = 2,
      rebarSpacingRebarSpacingType = 3,
      rebarSpacingAreaSteelType = 4;

    //=== Rebar Sizes ===
    //==== Id ====
    public const int
      rebarIdCalc = 0,
      rebarId3 = 1,
      rebarId4 = 2,
      rebarId5 = 3,
      rebarId6 = 4,
      rebarId7 = 5,
      rebarId8 = 6,
      rebarId9 = 7,
      rebarId10 = 8,
      rebarId11 = 9,
      rebarIdCalcM = 0,
      rebarId10M = 1,
      rebarId15M = 2,
      rebarId20M = 3,
      rebarId25M = 4,
      rebarId30M = 5,
      rebarId35M = 6;

    //====  Actual Diameter ====
    public const double
      rebarActualDiaCalc = 0,
      //Standard
      rebarActualDia3 = 0.375,
      rebarActualDia4 = 0.5,
      rebarActualDia5 = 0.625,
      rebarActualDia6 = 0.75,
      rebarActualDia7 = 0.875,
      rebarActualDia8 = 1.000,
      rebarActualDia9 = 1.128,
      rebarActualDia10 = 1.270,
      rebarActualDia11 = 1.410,
      rebarActualDiaCalcM = 0,
      //Metric
      rebarActualDia10M = 0.445,
      rebarActualDia15M = 0.630,
      rebarActualDia20M = 0.768,
      rebarActualDia25M = 0.992,
      rebarActualDia30M = 1.177,
      rebarActualDia35M = 1.406;

    //==== Nominal Diameter ====
    public const double
      rebarNominalDiaCalc = 0,
      //Standard
      rebarNominalDia3 = 0.375,
      rebarNominalDia4 = 0.500,
      rebarNominalDia5 = 0.625,
      rebarNominalDia6 = 0.750,
      rebarNominalDia7 = 0.875,
      rebarNominalDia8 = 1.000,
      rebarNominalDia9 = 1.125,
      rebarNominalDia10 = 1.250,
      rebarNominalDia11 = 1.375,
      rebarNominalDiaCalcM = 0,
      //Metric
      rebarNominalDia10M = 10,
      rebarNominalDia15M = 15,
      rebarNominalDia20M = 20,
      rebarNominalDia25M = 25,
      rebarNominalDia30M = 30,
      rebarNominalDia35M = 35;

    //=== Rebar Area ===
    public const double
      rebarAreaCalc = 0,
      //Standard
      rebarArea3 = 0.11,
      rebarArea4 = 0.2,
      rebarArea5 = 0.31,
      rebarArea6 = 0.44,
      rebarArea7 = 0.6,
      rebarArea8 = 0.79,
      rebarArea9 = 1,
      rebarArea10 = 1.27,
      rebarArea11 = 1.56,
      rebarAreaCalcM = 0,
      //Metric
      rebarArea10M = 0.155,
      rebarArea15M = 0.31,
      rebarArea20M = 0.465,
      rebarArea25M = 0.775,
      rebarArea30M = 1.085,
      rebarArea35M = 1.55;

    //= Masonry Data
    //==
    public const int
      masonryDimensionsId6 = 0,
      masonryDimensionsId8 = 1,
      masonryDimensionsId10 = 2,
      masonryDimensionsId12 = 3,
      masonryDimensionsId14 = 4,
      masonryDimensionsId16 = 5,
      //Nominal Thickness
      masonryDimensionsNominalThickness6 = 6,
      masonryDimensionsNominalThickness8 = 8,
      masonryDimensionsNominalThickness10 = 10,
      masonryDimensionsNominalThickness12 = 12,
      masonryDimensionsNominalThickness14 = 14,
      masonryDimensionsNominalThickness16 = 16,
      //Nominal Thickness SI
      masonryDimensionsNominalThicknessSi6 = 152,
      masonryDimensionsNominalThicknessSi8 = 203,
      masonryDimensionsNominalThicknessSi10 = 254,
      masonryDimensionsNominalThicknessSi12 = 305,
      masonryDimensionsNominalThicknessSi14 = 356,
      masonryDimensionsNominalThicknessSi16 = 406;

    //=== Thickness ===
    public const double
      masonryDimensionsThickness6 = 5.625,
      masonryDimensionsThickness8 = 7.625,
      masonryDimensionsThickness10 = 9.625,
      masonryDimensionsThickness12 = 11.625,
      masonryDimensionsThickness14 = 13.625,
      masonryDimensionsThickness16 = 15.625,
      //Centerline Rebar Minimum
      masonryDimensionsMinimumRebarCl6 = 2.125,
      masonryDimensionsMinimumRebarCl8 = 2.375,
      masonryDimensionsMinimumRebarCl10 = 2.375,
      masonryDimensionsMinimumRebarCl12 = 2.375,
      masonryDimensionsMinimumRebarCl14 = 2.375,
      masonryDimensionsMinimumRebarCl16 = 2.375,
      //Centerline Rebar Maximum
      masonryDimensionsMaximumRebarCl6 = 3.5,
      masonryDimensionsMaximumRebarCl8 = 5.25,
      masonryDimensionsMaximumRebarCl10 = 7.25,
      masonryDimensionsMaximumRebarCl12 = 9.25,
      masonryDimensionsMaximumRebarCl14 = 11.25,
      masonryDimensionsMaximumRebarCl16 = 13.25,
      //Face Shell
      masonryDimensionsFaceShellThickness6 = 1,
      masonryDimensionsFaceShellThickness8 = 1.25,
      masonryDimensionsFaceShellThickness10 = 1.25,
      masonryDimensionsFaceShellThickness12 = 1.25,
      masonryDimensionsFaceShellThickness14 = 1.25,
      masonryDimensionsFaceShellThickness16 = 1.25,
      //Web
      masonryDimensionsWebThickness6 = 1,
      masonryDimensionsWebThickness8 = 1,
      masonryDimensionsWebThickness10 = 1.125,
      masonryDimensionsWebThickness12 = 1.125,
      masonryDimensionsWebThickness14 = 1.125,
      masonryDimensionsWebThickness16 = 1.125;

    //= Masonry Rebar Data
    //==
    public const int
      masonryRebarSpacingId8 = 0,
      masonryRebarSpacingId16 = 1,
      masonryRebarSpacingId24 = 2,
      masonryRebarSpacingId32 = 3,
      masonryRebarSpacingId40 = 4,
      masonryRebarSpacingId48 = 5;
    /// <summary>
    /// Stems look masonry properties up with the solid grout spacing id. UnitsInFoot is the masonry
    /// spacing id the footing passes with its concrete rebar strings, which never read it.
    /// </summary>
    public enum enumMasonryGroutSpacing { SOLID = masonryRebarSpacingId8 }
    /// <summary>
    /// Same value as enumMasonryGroutSpacing.SOLID, 0, which is also the id of the 8 spacing.
    /// </summary>
    public const int UnitsInFoot = masonryRebarSpacingId8;

    //=== Type ===
    public const double
      masonryRebarSpacing8 = 8,
      masonryRebarSpacing16 = 16,
      masonryRebarSpacing24 = 24,
      masonryRebarSpacing32 = 32,
      masonryRebarSpacing40 = 40,
      masonryRebarSpacing48 = 48,
      masonryRebarSpacingSi8 = 203,
      masonryRebarSpacingSi16 = 406,
      masonryRebarSpacingSi24 = 610,
      masonryRebarSpacingSi32 = 813,
      masonryRebarSpacingSi40 = 1016,
      masonryRebarSpacingSi48 = 1219;

    //=== Rebar Centerline Type ===
    public const int
      masonryRebarClIdCenter = 0,
      masonryRebarClIdEdge = 1,
      masonryRebarClIdOther = 2;

    //=== Block Weight ===
    public const int
      masonryBlockWeightIdLight = 0,
      masonryBlockWeightIdMedium = 1,
      masonryBlockWeightIdNormal = 2;

    //=== Properties
    //==== Id ====
    public const int
      masonryPropertiesId68 = 0,
      masonryPropertiesId616 = 1,
      masonryPropertiesId624 = 2,
      masonryPropertiesId632 = 3,
      masonryPropertiesId640 = 4,
      masonryPropertiesId648 = 5,
      masonryPropertiesId88 = 6,
      masonryPropertiesId816 = 7,
      masonryPropertiesId824 = 8,
      masonryPropertiesId832 = 9,
      masonryPropertiesId840 = 10,
      masonryPropertiesId848 = 11,
      masonryPropertiesId108 = 12,
      masonryPropertiesId1016 = 13,
      masonryPropertiesId1024 = 14,
      masonryPropertiesId1032 = 15,
      masonryPropertiesId1040 = 16,
      masonryPropertiesId1048 = 17,
      masonryPropertiesId128 = 18,
      masonryPropertiesId1216 = 19,
      masonryPropertiesId1224 = 20,
      masonryPropertiesId1232 = 21,
      masonryPropertiesId1240 = 22,
      masonryPropertiesId1248 = 23,
      masonryPropertiesId148 = 24,
      masonryPropertiesId1416 = 25,
      masonryPropertiesId1424 = 26,
      masonryPropertiesId1432 = 27,
      masonryPropertiesId1440 = 28,
      masonryPropertiesId1448 = 29,
      masonryPropertiesId168 = 30,
      masonryPropertiesId1616 = 31,
      masonryPropertiesId1624 = 32,
      masonryPropertiesId1632 = 33,
      masonryPropertiesId1640 = 34,
      masonryPropertiesId1648 = 35;

    //==== Masonry ====
    public const int
      masonryPropertiesMasonryId68 = 0,
      masonryPropertiesMasonryId616 = 0,
      masonryPropertiesMasonryId624 = 0,
      masonryPropertiesMasonryId632 = 0,
      masonryPropertiesMasonryId640 = 0,
      masonryPropertiesMasonryId648 = 0,
      masonryPropertiesMasonryId88 = 1,
      masonryPropertiesMasonryId816 = 1,
      masonryPropertiesMasonryId824 = 1,
      masonryPropertiesMasonryId832 = 1,
      masonryPropertiesMasonryId840 = 1,
      masonryPropertiesMasonryId848 = 1,
      masonryPropertiesMasonryId108 = 2,
      masonryPropertiesMasonryId1016 = 2,
      masonryPropertiesMasonryId1024 = 2,
      masonryPropertiesMasonryId1032 = 2,
      masonryPropertiesMasonryId1040 = 2,
      masonryPropertiesMasonryId1048 = 2,
      masonryPropertiesMasonryId128 = 3,
      masonryPropertiesMasonryId1216 = 3,
      masonryPropertiesMasonryId1224 = 3,
      masonryPropertiesMasonryId1232 = 3,
      masonryPropertiesMasonryId1240 = 3,
      masonryPropertiesMasonryId1248 = 3,
      masonryPropertiesMasonryId148 = 4,
      masonryPropertiesMasonryId1416 = 4,
      masonryPropertiesMasonryId1424 = 4,
      masonryPropertiesMasonryId1432 = 4,
      masonryPropertiesMasonryId1440 = 4,
      masonryPropertiesMasonryId1448 = 4,
      masonryPropertiesMasonryId168 = 5,
      masonryPropertiesMasonryId1616 = 5,
      masonryPropertiesMasonryId1624 = 5,
      masonryPropertiesMasonryId1632 = 5,
      masonryPropertiesMasonryId1640 = 5,
      masonryPropertiesMasonryId1648 = 5;

    //==== Spacing ====
    public const int
      masonryPropertiesSpacingId68 = 0,
      masonryPropertiesSpacingId616 = 1,
      masonryPropertiesSpacingId624 = 2,
      masonryPropertiesSpacingId632 = 3,
      masonryPropertiesSpacingId640 = 4,
      masonryPropertiesSpacingId648 = 5,
      masonryPropertiesSpacingId88 = 0,
      masonryPropertiesSpacingId816 = 1,
      masonryPropertiesSpacingId824 = 2,
      masonryPropertiesSpacingId832 = 3,
      masonryPropertiesSpacingId840 = 4,
      masonryPropertiesSpacingId848 = 5,
      masonryPropertiesSpacingId108 = 0,
      masonryPropertiesSpacingId1016 = 1,
      masonryPropertiesSpacingId1024 = 2,
      masonryPropertiesSpacingId1032 = 3,
      masonryPropertiesSpacingId1040 = 4,
      masonryPropertiesSpacingId1048 = 5,
      masonryPropertiesSpacingId128 = 0,
      masonryPropertiesSpacingId1216 = 1,
      masonryPropertiesSpacingId1224 = 2,
      masonryPropertiesSpacingId1232 = 3,
      masonryPropertiesSpacingId1240 = 4,
      masonryPropertiesSpacingId1248 = 5,
      masonryPropertiesSpacingId148 = 0,
      masonryPropertiesSpacingId1416 = 1,
      masonryPropertiesSpacingId1424 = 2,
      masonryPropertiesSpacingId1432 = 3,
      masonryPropertiesSpacingId1440 = 4,
      masonryPropertiesSpacingId1448 = 5,
      masonryPropertiesSpacingId168 = 0,
      masonryPropertiesSpacingId1616 = 1,
      masonryPropertiesSpacingId1624 = 2,
      masonryPropertiesSpacingId1632 = 3,
      masonryPropertiesSpacingId1640 = 4,
      masonryPropertiesSpacingId1648 = 5;

    //==== Properties ====
    //===== Equivalent Thickness =====
    public const double
      masonryPropertiesEquivalentThickness68 = 5.625,
      masonryPropertiesEquivalentThickness616 = 3.883,
      masonryPropertiesEquivalentThickness624 = 3.258,
      masonryPropertiesEquivalentThickness632 = 2.942,
      masonryPropertiesEquivalentThickness640 = 2.75,
      masonryPropertiesEquivalentThickness648 = 2.625,
      masonryPropertiesEquivalentThickness88 = 7.625,
      masonryPropertiesEquivalentThickness816 = 5.167,
      masonryPropertiesEquivalentThickness824 = 4.275,
      masonryPropertiesEquivalentThickness832 = 3.833,
      masonryPropertiesEquivalentThickness840 = 3.567,
      masonryPropertiesEquivalentThickness848 = 3.392,
      masonryPropertiesEquivalentThickness108 = 9.625,
      masonryPropertiesEquivalentThickness1016 = 6.233,
      masonryPropertiesEquivalentThickness1024 = 4.983,
      masonryPropertiesEquivalentThickness1032 = 4.367,
      masonryPropertiesEquivalentThickness1040 = 3.992,
      masonryPropertiesEquivalentThickness1048 = 3.742,
      masonryPropertiesEquivalentThickness128 = 11.625,
      masonryPropertiesEquivalentThickness1216 = 7.275,
      masonryPropertiesEquivalentThickness1224 = 5.683,
      masonryPropertiesEquivalentThickness1232 = 4.892,
      masonryPropertiesEquivalentThickness1240 = 4.408,
      masonryPropertiesEquivalentThickness1248 = 4.092,
      masonryPropertiesEquivalentThickness148 = 13.625,
      masonryPropertiesEquivalentThickness1416 = 8.333,
      masonryPropertiesEquivalentThickness1424 = 6.383,
      masonryPropertiesEquivalentThickness1432 = 5.408,
      masonryPropertiesEquivalentThickness1440 = 4.833,
      masonryPropertiesEquivalentThickness1448 = 4.442,
      masonryPropertiesEquivalentThickness168 = 15.625,
      masonryPropertiesEquivalentThickness1616 = 9.367,
      masonryPropertiesEquivalentThickness1624 = 7.083,
      masonryPropertiesEquivalentThickness1632 = 5.933,
      masonryPropertiesEquivalentThickness1640 = 5.25,
      masonryPropertiesEquivalentThickness1648 = 4.792;

    //===== IGross =====
    public const double
      masonryPropertiesIGross68 = 178,
      masonryPropertiesIGross616 = 155.1,
      masonryPropertiesIGross624 = 146.8,
      masonryPropertiesIGross632 = 142.7,
      masonryPropertiesIGross640 = 140.2,
      masonryPropertiesIGross648 = 138.6,
      masonryPropertiesIGross88 = 443.3,
      masonryPropertiesIGross816 = 378.6,
      masonryPropertiesIGross824 = 355.3,
      masonryPropertiesIGross832 = 343.7,
      masonryPropertiesIGross840 = 336.7,
      masonryPropertiesIGross848 = 332,
      masonryPropertiesIGross108 = 891.7,
      masonryPropertiesIGross1016 = 719.3,
      masonryPropertiesIGross1024 = 656.2,
      masonryPropertiesIGross1032 = 624.6,
      masonryPropertiesIGross1040 = 605.7,
      masonryPropertiesIGross1048 = 593.1,
      masonryPropertiesIGross128 = 1571.0,
      masonryPropertiesIGross1216 = 1208.9,
      masonryPropertiesIGross1224 = 1076.3,
      masonryPropertiesIGross1232 = 1010.1,
      masonryPropertiesIGross1240 = 970.3,
      masonryPropertiesIGross1248 = 943.8,
      masonryPropertiesIGross148 = 2529.4,
      masonryPropertiesIGross1416 = 1873.2,
      masonryPropertiesIGross1424 = 1632.9,
      masonryPropertiesIGross1432 = 1512.8,
      masonryPropertiesIGross1440 = 1440.7,
      masonryPropertiesIGross1448 = 1392.7,
      masonryPropertiesIGross168 = 3814.7,
      masonryPropertiesIGross1616 = 2737.2,
      masonryPropertiesIGross1624 = 2342.7,
      masonryPropertiesIGross1632 = 2145.5,
      masonryPropertiesIGross1640 = 2027.1,
      masonryPropertiesIGross1648 = 1948.2;

    //===== R =====
    public const double
      masonryPropertiesR68 = 1.624,
      masonryPropertiesR616 = 1.824,
      masonryPropertiesR624 = 1.938,
      masonryPropertiesR632 = 2.011,
      masonryPropertiesR640 = 2.061,
      masonryPropertiesR648 = 2.098,
      masonryPropertiesR88 = 2.201,
      masonryPropertiesR816 = 2.471,
      masonryPropertiesR824 = 2.632,
      masonryPropertiesR832 = 2.733,
      masonryPropertiesR840 = 2.805,
      masonryPropertiesR848 = 2.856,
      masonryPropertiesR108 = 2.779,
      masonryPropertiesR1016 = 3.101,
      masonryPropertiesR1024 = 3.313,
      masonryPropertiesR1032 = 3.453,
      masonryPropertiesR1040 = 3.556,
      masonryPropertiesR1048 = 3.635,
      masonryPropertiesR128 = 3.356,
      masonryPropertiesR1216 = 3.721,
      masonryPropertiesR1224 = 3.973,
      masonryPropertiesR1232 = 4.148,
      masonryPropertiesR1240 = 4.283,
      masonryPropertiesR1248 = 4.384,
      masonryPropertiesR148 = 3.933,
      masonryPropertiesR1416 = 4.330,
      masonryPropertiesR1424 = 4.617,
      masonryPropertiesR1432 = 4.828,
      masonryPropertiesR1440 = 4.984,
      masonryPropertiesR1448 = 5.112,
      masonryPropertiesR168 = 4.511,
      masonryPropertiesR1616 = 4.935,
      masonryPropertiesR1624 = 5.250,
      masonryPropertiesR1632 = 5.489,
      masonryPropertiesR1640 = 5.672,
      masonryPropertiesR1648 = 5.821;

    //===== Light Weight Block =====
    public const double
      masonryPropertiesLightWeightBlock68 = 58,
      masonryPropertiesLightWeightBlock616 = 41,
      masonryPropertiesLightWeightBlock624 = 35,
      masonryPropertiesLightWeightBlock632 = 32,
      masonryPropertiesLightWeightBlock640 = 31,
      masonryPropertiesLightWeightBlock648 = 30,
      masonryPropertiesLightWeightBlock88 = 78,
      masonryPropertiesLightWeightBlock816 = 55,
      masonryPropertiesLightWeightBlock824 = 47,
      masonryPropertiesLightWeightBlock832 = 43,
      masonryPropertiesLightWeightBlock840 = 40,
      masonryPropertiesLightWeightBlock848 = 39,
      masonryPropertiesLightWeightBlock108 = 100,
      masonryPropertiesLightWeightBlock1016 = 68,
      masonryPropertiesLightWeightBlock1024 = 57,
      masonryPropertiesLightWeightBlock1032 = 51,
      masonryPropertiesLightWeightBlock1040 = 48,
      masonryPropertiesLightWeightBlock1048 = 46,
      masonryPropertiesLightWeightBlock128 = 121,
      masonryPropertiesLightWeightBlock1216 = 80,
      masonryPropertiesLightWeightBlock1224 = 66,
      masonryPropertiesLightWeightBlock1232 = 59,
      masonryPropertiesLightWeightBlock1240 = 55,
      masonryPropertiesLightWeightBlock1248 = 53,
      masonryPropertiesLightWeightBlock148 = 143,
      masonryPropertiesLightWeightBlock1416 = 93,
      masonryPropertiesLightWeightBlock1424 = 76,
      masonryPropertiesLightWeightBlock1432 = 67,
      masonryPropertiesLightWeightBlock1440 = 62,
      masonryPropertiesLightWeightBlock1448 = 59,
      masonryPropertiesLightWeightBlock168 = 164,
      masonryPropertiesLightWeightBlock1616 = 105,
      masonryPropertiesLightWeightBlock1624 = 85,
      masonryPropertiesLightWeightBlock1632 = 76,
      masonryPropertiesLightWeightBlock1640 = 70,
      masonryPropertiesLightWeightBlock1648 = 66;

    //===== Medium Weight Block =====
    public const double
      masonryPropertiesMediumWeightBlock68 = 60,
      masonryPropertiesMediumWeightBlock616 = 43,
      masonryPropertiesMediumWeightBlock624 = 37,
      masonryPropertiesMediumWeightBlock632 = 34,
      masonryPropertiesMediumWeightBlock640 = 33,
      masonryPropertiesMediumWeightBlock648 = 32,
      masonryPropertiesMediumWeightBlock88 = 81,
      masonryPropertiesMediumWeightBlock816 = 57,
      masonryPropertiesMediumWeightBlock824 = 49,
      masonryPropertiesMediumWeightBlock832 = 45,
      masonryPropertiesMediumWeightBlock840 = 43,
      masonryPropertiesMediumWeightBlock848 = 41,
      masonryPropertiesMediumWeightBlock108 = 103,
      masonryPropertiesMediumWeightBlock1016 = 71,
      masonryPropertiesMediumWeightBlock1024 = 60,
      masonryPropertiesMediumWeightBlock1032 = 54,
      masonryPropertiesMediumWeightBlock1040 = 51,
      masonryPropertiesMediumWeightBlock1048 = 49,
      masonryPropertiesMediumWeightBlock128 = 125,
      masonryPropertiesMediumWeightBlock1216 = 84,
      masonryPropertiesMediumWeightBlock1224 = 70,
      masonryPropertiesMediumWeightBlock1232 = 63,
      masonryPropertiesMediumWeightBlock1240 = 59,
      masonryPropertiesMediumWeightBlock1248 = 56,
      masonryPropertiesMediumWeightBlock148 = 147,
      masonryPropertiesMediumWeightBlock1416 = 96,
      masonryPropertiesMediumWeightBlock1424 = 80,
      masonryPropertiesMediumWeightBlock1432 = 71,
      masonryPropertiesMediumWeightBlock1440 = 66,
      masonryPropertiesMediumWeightBlock1448 = 63,
      masonryPropertiesMediumWeightBlock168 = 168,
      masonryPropertiesMediumWeightBlock1616 = 109,
      masonryPropertiesMediumWeightBlock1624 = 90,
      masonryPropertiesMediumWeightBlock1632 = 80,
      masonryPropertiesMediumWeightBlock1640 = 74,
      masonryPropertiesMediumWeightBlock1648 = 70;

    //===== Normal Weight Block =====
    public const double
      masonryPropertiesNormalWeightBlock68 = 64,
      masonryPropertiesNormalWeightBlock616 = 47,
      masonryPropertiesNormalWeightBlock624 = 41,
      masonryPropertiesNormalWeightBlock632 = 39,
      masonryPropertiesNormalWeightBlock640 = 37,
      masonryPropertiesNormalWeightBlock648 = 36,
      masonryPropertiesNormalWeightBlock88 = 86,
      masonryPropertiesNormalWeightBlock816 = 63,
      masonryPropertiesNormalWeightBlock824 = 55,
      masonryPropertiesNormalWeightBlock832 = 51,
      masonryPropertiesNormalWeightBlock840 = 48,
      masonryPropertiesNormalWeightBlock848 = 47,
      masonryPropertiesNormalWeightBlock108 = 109,
      masonryPropertiesNormalWeightBlock1016 = 77,
      masonryPropertiesNormalWeightBlock1024 = 66,
      masonryPropertiesNormalWeightBlock1032 = 61,
      masonryPropertiesNormalWeightBlock1040 = 58,
      masonryPropertiesNormalWeightBlock1048 = 55,
      masonryPropertiesNormalWeightBlock128 = 132,
      masonryPropertiesNormalWeightBlock1216 = 90,
      masonryPropertiesNormalWeightBlock1224 = 77,
      masonryPropertiesNormalWeightBlock1232 = 70,
      masonryPropertiesNormalWeightBlock1240 = 66,
      masonryPropertiesNormalWeightBlock1248 = 63,
      masonryPropertiesNormalWeightBlock148 = 154,
      masonryPropertiesNormalWeightBlock1416 = 104,
      masonryPropertiesNormalWeightBlock1424 = 87,
      masonryPropertiesNormalWeightBlock1432 = 79,
      masonryPropertiesNormalWeightBlock1440 = 74,
      masonryPropertiesNormalWeightBlock1448 = 70,
      masonryPropertiesNormalWeightBlock168 = 177,
      masonryPropertiesNormalWeightBlock1616 = 118,
      masonryPropertiesNormalWeightBlock1624 = 98,
      masonryPropertiesNormalWeightBlock1632 = 88,
      masonryPropertiesNormalWeightBlock1640 = 82,
      masonryPropertiesNormalWeightBlock1648 = 78;

    //= Materail Types ==
    public const int
      materialTypesConcreteId = 0,
      materialTypesMasonryId = 1;
    /// <summary>
    /// The enum members carry the material ids, CONCRETE 0 and MASONRY 1, so a cast in either
    /// direction keeps the number; stemMaterialTypeDefault is 0, the concrete id.
    /// </summary>
    public enum enumStemMaterialType { CONCRETE = materialTypesConcreteId, MASONRY = materialTypesMasonryId }

    //= Load Combinations ==
    public const int
      buildingCodeIbc2009Id = 0,
      buildingCodeIbc2012Id = 1,
      buildingCodeIbc2015Id = 2,
      buildingCodeIbc2018Id = 3,
      loadFactorDType = 0,
      loadFactorLType = 1,
      loadFactorSType = 2,
      loadFactorWType = 3,
      loadFactorEType = 4,
      loadFactorHType = 5,
      stabilityLoadCombinationsListType = 0,
      masonryLoadCombinationsListType = 1,
      concreteLoadCombinationsListType = 2,
      stabilityLoadCombinationsType = 0,
      masonryLoadCombinationsType = 1,
      concreteLoadCombinationsType = 2,
      stabilityLoadCombinationIbcId = 0,
      stabilityLoadCombinationStandardId = 1,
      stabilityLoadCombinationAlternateId = 2,
      stabilityLoadCombinationAllThreeId = 3,
      masonryLoadCombinationStandardId = 0,
      masonryLoadCombinationAlternateId = 1,
      masonryLoadCombinationBothId = 2,
      concreteLoadCombinationStandardId = 0,
      concreteLoadCombinationAlternateId = 1,
      concreteLoadCombinationBothId = 2;

    //= Design Data =
    //== Constants ==
    public const double
      minimumFootingD = 6.5,
      rebarEndCover = 3,
      stemRebarEmbedment = 12,
      bWidth = 12,
      es = 29000000,
      steelStrain = 0.003,
      betaFc = 4000,
      minBeta = 0.65,
      fy60000 = 60000,
      aci318EmbedmentFcMaximum = 10000,
      concreteEmbedMinimum = 12,
      concreteHookMinimum = 6,
      topBarDepth = 12,
      maximumAsSpacing = 18,
      minimumAsSpacing = 1;
    /// <summary>
    /// Integer counts kept apart from the double design values above: 5 for the As spacing count
    /// and 2 for the Ts rebar minimum.
    /// </summary>
    public const int
      maximumAsSpacingCount = 5,
      minimumTsRebarCount = 2;

    //== Masonry Shear ==
    public const double
      waterDensity = 62.4,
      fvGammaSolidGrout = 1.0,
      fvGammaNotSolidGrout = 0.75,
      aci530FvMax = 50;

    //== Embedment ==
    public const double
      ibcEmMultiplier = 900;
    /// <summary>
    /// Embedment kinds run 0 to 3: the plain length, bottom, top and hook.
    /// </summary>
    public const int
      embedmentLengthType = 0,
      embedmentLengthBottomType = 1,
      embedmentLengthTopType = 2,
      embedmentLengthHookType = 3;

    //=== Minimum Embedment ===
    public const double
      minimumConcreteStraightEmbedment = 12,
      minimumConcreteHookEmbedment = 6,
      minimumMasonryStraightEmbedment = 12;

    //=== Straight Bar Embedment ===
    //==== Location Factor ====
    public const double
      embedmentStraightAlphaLte12 = 1.0,
      embedmentStraightAlphaGt12 = 1.3;

    //==== Coating Factor ====
    public const double
      embedmentBeta = 1.0;

    //==== Size Factor ==
    public const double
      embedmentGammaDiameter = 0.75,
      embedmentGammaSiDiameter = 20,
      embedmentGammaLte6 = 0.8,
      embedmentGammaGt6 = 1.0;

    //==== Lightweight Concrete Factor ==
    public const double embedmentLambda = 1.0;

    //=== Hooked Bar Embedment ===
    public const double
      embedmentHookAlphaDiameter = 1.375,
      embedmentHookAlphaSiDiameter = 35,
      embedmentHookAlphaLt11 = 0.7,
      embedmentHookAlphaGte11 = 1.0;

    //== Defaults ==
    public const double
      stressIncreaseDefault = 1.000,
      fyDefault = 60000,
      concreteWeightDefault = 150,
      fsDefault = 24000;
    /// <summary>
    /// The default block weight is the normal id, 2, the last of the three weight ids.
    /// </summary>
    public const int masonryBlockWeightDefault = masonryBlockWeightIdNormal;
    /// <summary>
    /// Each demo strength is half the regular default: fy 30000 against 60000, fs 12000 against
    /// 24000, fc 1500 against 3000 and fm 750 against 1500.
    /// </summary>
    public const double
      fcDefault = 3000,
      fmDefault = 1500,
      allowableSoilBearingDefault = 2000,
      coefficientFrictionDefault = 0.4,
      fyDemoDefault = 30000,
      fsDemoDefault = 12000,
      fcDemoDefault = 1500,
      fmDemoDefault = 750;
    /// <summary>
    /// The default building code is the 2018 id, 3, the highest of the four ids.
    /// </summary>
    public const int buildingCodeDefault = buildingCodeIbc2018Id;
    /// <summary>
    /// Every default load combination choice is 0: the IBC set for stability and the standard sets
    /// for masonry and concrete.
    /// </summary>
    public const int stabilityLoadCombinationsDefault = stabilityLoadCombinationIbcId,
      masonryLoadCombinationsDefault = masonryLoadCombinationStandardId,
      concreteLoadCombinationsDefault = concreteLoadCombinationStandardId;
    public const bool neglectHeelBearingDefault = true;
    /// <summary>
    /// Seismic safety factors default to 1.1, against 1.5 for the non-seismic ones; the last two
    /// values, kCantilevered 2 and kRestrained 1, differ by a factor of two.
    /// </summary>
    public const double
      safetyFactorOverTurningDefault = 1.5,
      safetyFactorOverTurningSeismicDefault = 1.1,
      safetyFactorSlidingDefault = 1.5,
      safetyFactorSlidingSeismicDefault = 1.1,
      minSteelFootingDefault = 0.002,
      minSteelConcreteWallDefault = 0.0015,
      minSteelMasonryWallDefault = 0.0013,
      minTsSteelFootingDefault = 0.002,
      minTsSteelConcreteWallDefault = 0.0025,
      minTsSteelMasonryWallDefault = 0.0007,
      kCantilevered = 2,
      kRestrained = 1;
    /// <summary>
    /// Directions take 0 to 5, and the soil vertical component types take 0 to 2 in the same order
    /// as the three flags whose defaults are all true further down.
    /// </summary>
    public const int
      down = 0,
      up = 1,
      left = 2,
      right = 3,
      cw = 4,
      ccw = 5,
      soilUseVerticalComponentToResistOverturningType = 0,
      soilUseVerticalComponentToResistSlidingType = 1,
      soilUseVerticalComponentForBearingType = 2;

    //== Inputs ==
    //==== Loads ====
    public const int
      vpLoadsType = 0,
      momentLoadsType = 1,
      hpLoadsType = 2,
      hdLoadsType = 3,
      hsLoadsType = 4,
      tsLoadsType = 5;

    //=== Soil ====
    public const int
      heelSoilLoadType = 6,
      toeSoilLoadType = 7;
    /// <summary>
    /// Heel soil inputs take 0 to 8 and toe soil inputs continue at 9 to 14, so one index range
    /// holds both; heelSoilLoadType 6 and toeSoilLoadType 7 just before continue the load types 0
    /// to 5.
    /// </summary>
    public const int
      soilHeightType = 0,
      soilSlopeType = 1,
      soilDensityType = 2,
      waterHeightType = 3,
      saturatedSoilDensityType = 4,
      soilEfpType = 5,
      soilPhiType = 6,
      soilPhiSaturatedType = 7,
      soilWallFrictionType = 8,
      toeSoilHeightType = 9,
      toeIgnoreSoilHeightType = 10,
      toeSoilDensityType = 11,
      toeSoilEfpType = 12,
      toeSoilPhiType = 13,
      toeSoilWallFrictionType = 14;

    //= Outputs =
    //== Pressures ==
    public const int
      soilPressureType = 0,
      saturatedSoilPressureType = 1,
      soilAngleType = 2,
      horizontalLoadPsfType = 3;
    //== Stability ==
    //=== Soil ==
    //==== Heel ====
    public const int
      soilRmLoadType = 4,
      soilRmArmType = 5,
      soilRmType = 6,
      soilOtmLoadType = 7,
      soilOtmArmType = 8,
      soilOtmType = 9,
      soilWallBaseOtmLoadType = 10,
      soilWallBaseOtmArmType = 11,
      soilWallBaseOtmType = 12,
      saturatedSoilRmLoadType = 13,
      saturatedSoilRmArmType = 14,
      saturatedSoilRmType = 15,
      saturatedSoilOtmLoadType = 16,
      saturatedSoilOtmArmType = 17,
      saturatedSoilOtmType = 18,
      saturatedSoilBaseOtmLoadType = 19,
      saturatedSoilBaseOtmArmType = 20,
      saturatedSoilBaseOtmType = 21,
      waterOtmLoadType = 22,
      waterOtmArmType = 23,
      waterOtmType = 24,
      waterWallBaseOtmLoadType = 25,
      waterWallBaseOtmArmType = 26,
      waterWallBaseOtmType = 27,
      soilSlopeRmLoadType = 28,
      soilSlopeRmArmType = 29,
      soilSlopeRmType = 30;
    //==== Toe ====
    public const int
      toeSoilRmLoadType = 31,
      toeSoilRmArmType = 32,
      toeSoilRmType = 33;

    //=== External ====
    public const int
      vpLoadsRmArmType = 34,
      hpLoadsOtmArmType = 35,
      hpLoadsBaseOtmArmType = 36,
      hdLoadsOtmArmType = 37,
      hdLoadsBaseOtmArmType = 38,
      hsLoadsRmArmType = 39,
      hsLoadsOtmArmType = 40,
      hsLoadsBaseOtmArmType = 41,
      tsLoadsRmArmType = 42,
      verticalActivePressureRmLoadType = 43,
      verticalActivePressureRmArmType = 44,
      verticalActivePressureRmType = 45,
      verticalSaturatedActivePressureRmLoadType = 46,
      verticalSaturatedActivePressureRmArmType = 47,
      verticalSaturatedActivePressureRmType = 48,
      passivePressureType = 49,
      vuSoilSlopeStartLoadType = 50,
      vuSoilSlopeEndLoadType = 51,
      muSoilSlopeStartLoadType = 52,
      muSoilSlopeEndLoadType = 53;
    /// <summary>
    /// Soil analysis ids run 0 to 3; soilAnalysisTypeDefault picks 0, the first.
    /// </summary>
    public const int
      //Soil
      soilAnalysisTypeEpfId = 0,
      soilAnalysisTypeCoulombId = 1,
      soilAnalysisTypeRankineId = 2,
      soilAnalysisTypeAtRestId = 3;
    //== Load Combination ==
    public const int
      //== RM ==
      vpLoadsRmType = 0,
      //== OTM ==
      momentLoadsOtmType = 1,
      hpLoadsOtmType = 2,
      hpLoadsBaseOtmType = 3,
      hdLoadsOtmLoadType = 4,
      hdLoadsOtmType = 5,
      hdLoadsBaseOtmType = 6,
      hsLoadsRmLoadType = 7,
      hsLoadsRmType = 8,
      hsLoadsOtmLoadType = 9,
      hsLoadsOtmType = 10,
      hsLoadsBaseOtmLoadType = 11,
      hsLoadsBaseOtmType = 12,
      hsLoadsStemDesignType = 13,
      //== SF ==
      tsLoadsRmLoadType = 14,
      tsLoadsRmType = 15;

    //= Design Methods =
    //== Materials ==
    public const int
      //== Concrete ==
      fcType = 0,
      concreteWeightType = 1,
      //== Masonry ==
      fmType = 2,
      //== Steel ==
      fyType = 3,
      //== Allowable Stress Design ==
      fsType = 4,
      allowableSoilBearingType = 5,
      coefficientFrictionType = 6,
      //== Strength Design ==
      mType = 7,
      beta1Type = 8;

    //== Design Criteria ==
    public const int
      safetyFactorOverturningType = 0,
      safetyFactorOverturningSeismicType = 1,
      safetyFactorSlidingType = 2,
      safetyFactorSlidingSeismicType = 3,
      minSteelFootingType = 4,
      minSteelConcreteWallType = 5,
      minSteelMasonryWallType = 6,
      minTsSteelFootingType = 7,
      minTsSteelConcreteWallType = 8,
      minTsSteelMasonryWallType = 9,
      footingThicknessType = 0,
      toeWidthType = 1,
      heelWidthType = 2,
      toeRebarClType = 3,
      heelRebarClType = 4,
      toeRebarSpacingType = 5,
      heelRebarSpacingType = 6,
      keyDepthType = 7,
      keyWidthType = 8,
      keyLocationType = 9,
      keyRebarClType = 10,
      keyRebarSpacingType = 11;

    //== Loads ==
    //=== Footing ====
    public const int
      footingRmLoadType = 0,
      footingRmArmType = 1,
      footingRmType = 2,
      keyRmLoadType = 3,
      keyRmArmType = 4,
      keyRmType = 5;

    //=== Stem ===
    public const int
      stemRmLoadType = 0,
      stemRmArmType = 1,
      stemRmType = 2;

    //==== Vertical Point =====
    public const int
      vpDead = 0,
      vpLive = 1,
      vpSnow = 2,
      vpWind = 3,
      vpSeismic = 4,
      vpEcc = 5;
    /// <summary>
    /// The eccentricity is the last slot, so the array holds vpEcc + 1 values.
    /// </summary>
    public const int
      verticalPointLoadID = vpLoadsType,
      loadCount = vpEcc + 1;

    //==== Moment =====
    public const int
      momentDead = 0,
      momentLive = 1,
      momentSnow = 2,
      momentWind = 3,
      momentSeismic = 4;

    //==== Horizontal Point =====
    public const int
      hpWind = 0,
      hpSeismic = 1;

    //==== Horizontal Distributed =====
    public const int
      hdWind = 0,
      hdSeismic = 1,
      hdTop = 2,
      hdBase = 3;

    //==== Surchage =====
    public const int
      surchargeDead = 0,
      surchargeLive = 1,
      surchargeSnow = 2;

    //== Controlling Load Combination Indexes ==
    public const int
      //== Stability ==
      controllingStabilityLoadCombinationIndexType = 0,
      //== Concrete ==
      controllingConcreteFootingLoadCombinationIndexType = 1,
      controllingConcreteToeLoadCombinationIndexType = 2,
      controllingConcreteHeelLoadCombinationIndexType = 3,
      controllingConcreteKeyLoadCombinationIndexType = 4;

    //== Stem VMA ==
    public const int
      stemVmaLocationType = 0,
      stemVmaThicknessType = 1,
      stemVmaDType = 2,
      stemVmaAxialType = 3,
      stemVmaShearType = 4,
      stemVmaMomentType = 5;

    //== Total Loads At Wall Base ==
    public const int
      totalVerticalLoadBaseType = 0,
      totalHorizontalLoadBaseType = 1,
      wallBaseShearType = 2,
      otmWallBaseType = 3;

    //== Concrete Stress Ratio ==
    public const int
      bearingCsrType = 0,
      sfSlidingCsrType = 1,
      sfOtCsrType = 3;

    //==== Concrete ====
    public const int
      sfOtType = 0,
      sfOtAllowableType = 1,
      sfSlidingType = 2,
      sfSlidingAllowableType = 3,
      allowableBearingType = 6,
      verticalPointLoadsTotalType = 7,
      momentLoadsTotalType = 8,
      horizontalPointLoadsTotalType = 9,
      horizontalDistributedLoadsTotalType = 10,
      toeSurchargeLoadsTotalType = 11,
      heelSurchargeLoadsTotalType = 12,
      baseReactionType = 13,
      topReactionType = 14,
      axialType = 0,
      shearType = 1,
      momentType = 2,
      dType = 3,
      ruType = 0,
      shearCsrType = 1,
      asRequiredType = 2,
      asMaximumType = 3,
      vuStressType = 4,
      vcStressType = 5;

    //==== Masonry ====
    public const int
      faActualType = 0,
      faAllowableType = 1,
      fbActualType = 2,
      fbAllowableType = 3,
      csrType = 4,
      fsActualType = 5,
      fsAllowableType = 6,
      fsCsrType = 7,
      fvActualType = 8,
      fvAllowableType = 9,
      fvCsrType = 10,
      horizontalSteelType = 11;

    //= Canvas Diagram Generation ==
    //== Helpers ==
    public const int
      vpStartRow = 1,
      vpEndRow = 6,
      momentStartRow = 9,
      momentEndRow = 13,
      hpStartRow = 16,
      hpEndRow = 17,
      hdStartRow = 20,
      hdEndRow = 23,
      hsStartRow = 26,
      hsEndRow = 28,
      tsStartRow = 31,
      tsEndRow = 33,
      cellMultiplier = 3,
      loadCellIndex = 1,
      mCellIndexDecrement = 4,
      hpCellIndexDecrement = 8,
      hdCellIndexDecrement = 12,
      hsCellIndexDecrement = 16,
      tsCellIndexDecrement = 20;

    //== Element Diagram Index ==
    public const int
      stemElement = 0,
      footingToeElement = 1,
      footingHeelElement = 2,
      footingKeyElement = 4;
    /// <summary>
    /// Aliases for the element ids toe 1, heel 2 and key 4; the element ids are 0, 1, 2 and 4, with
    /// none at 3.
    /// </summary>
    public const int
      ElemFootingToe = footingToeElement,
      ElemFootingHeel = footingHeelElement,
      ElemFootingKey = footingKeyElement;

    //== Stem Data ==
    public const int
      stemMaterialTypeDefault = materialTypesConcreteId;
    /// <summary>
    /// Stem height defaults to 10, the same as soilHeightDefault, and concrete thickness to 12 with
    /// a rebar centerline of 3.5.
    /// </summary>
    public const double
      stemHeightDefault = 10,
      stemConcreteThicknessDefault = 12,
      stemConcreteRebarClDefault = 3.5;
    /// <summary>
    /// Rebar size 0 is the Calc entry, whose diameter and area constants are 0.
    /// </summary>
    public const int stemConcreteRebarSizeDefault = rebarIdCalc;
    /// <summary>
    /// Rebar spacing is off by default, and its spacing value is 0.
    /// </summary>
    public const bool stemUseRebarSpacingDefault = false;
    public const double stemConcreteRebarSpacingDefault = 0;
    /// <summary>
    /// Masonry thickness id 3 selects the 12 entries of the masonry tables, whose actual thickness
    /// is 11.625.
    /// </summary>
    public const int stemMasonryThicknessDefault = masonryDimensionsId12;
    public const int stemMasonryRebarClDefault = masonryRebarClIdCenter;
    /// <summary>
    /// 5.8125 is half of masonryDimensionsThickness12, 11.625, the thickness the default masonry id
    /// selects.
    /// </summary>
    public const double stemMasonryRebarOtherClDefault = 5.8125;
    public const int stemMasonryRebarSizeDefault = rebarIdCalc;
    /// <summary>
    /// Spacing id 0 selects the 8 spacing.
    /// </summary>
    public const int stemMasonryRebarSpacingDefault = masonryRebarSpacingId8;

    /// <summary>
    /// Grout is not solid by default, although the SOLID enum value and the default spacing id are
    /// both 0.
    /// </summary>
    public const bool stemMasonryGroutSolidDefault = false;

    /// <summary>
    /// Corner indexes go left bottom, left top, right top, right bottom, one way around the
    /// outline, so each index is next to the one after it and 3 wraps back to 0.
    /// </summary>
    public const int stemLeftBottom = 0;
    public const int stemLeftTop = 1;
    public const int stemRightTop = 2;
    public const int stemRightBottom = 3;

    //== Footing Data ==
    public const double
      footingThicknessDefault = 12,
      toeWidthDefault = 3,
      heelWidthDefault = 3;
    /// <summary>
    /// A key is on by default, 12 wide and 1 deep at location 3, the same number as the toe width
    /// default.
    /// </summary>
    public const bool useKeyDefault = true;
    public const double
      keyWidthDefault = 12,
      keyDepthDefault = 1,
      keyLocationDefault = 3;
    /// <summary>
    /// Footing rebar uses the Calc size 0 with spacing off and 0, and a centerline of 3.5 like the
    /// concrete stem.
    /// </summary>
    public const int footingRebarSizeDefault = rebarIdCalc;
    public const bool footingUseRebarSpacingDefault = false;
    public const double
      footingRebarSpacingDefault = 0,
      footingRebarClDefault = 3.5;

    //==== Wall Restraint Data ====
    public const bool useWallRestraintDefault = false;
    /// <summary>
    /// Restraint is off and its distance 0 by default, which equals wallRestraintDistanceMinimum,
    /// so a default restraint draws no dimension.
    /// </summary>
    public const double wallRestraintDistanceDefault = 0;
    /// <summary>
    /// The smallest restraint distance; no dimension is drawn for a distance at or below it.
    /// </summary>
    public const double wallRestraintDistanceMinimum = 0;

    //== Soil Data ==
    public const double
      soilHeightDefault = 10,
      soilSlopeDefault = 0,
      toeSoilHeightDefault = 2,
      soilDensityDefault = 110,
      efpDefault = 30,
      phiDefault = 30,
      maxPhiDefault = 60,
      wallFrictionDefault = 25,
      maxWallFrictionDefault = 30,
      maxSoilSlopeDefault = 60,
      passiveEfpDefault = 300,
      toeIgnoreHeightDefault = 0;
    /// <summary>
    /// All three vertical component flags default to true, in the order of their type ids 0, 1 and
    /// 2.
    /// </summary>
    public const bool
      useVerticalComponentToResistOverturningDefault = true,
      useVerticalComponentToResistSlidingDefault = true,
      useVerticalComponentForBearingDefault = true;
    /// <summary>
    /// Passive resistance defaults to 0, while the passive EFP default is 300.
    /// </summary>
    public const double passiveResistanceDefault = 0;
    /// <summary>
    /// Defaults to soilAnalysisTypeEpfId, 0; the Coulomb, Rankine and at-rest ids 1 to 3 are the
    /// alternatives.
    /// </summary>
    public const int soilAnalysisTypeDefault = soilAnalysisTypeEpfId;
  }
}
