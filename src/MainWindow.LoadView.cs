/*
 * Builds the load view of the main window and handles a few window-level events.
 * InitializeLoadViewDisplayGrids reads six load arrays from loads, clears and rebuilds
 * LoadViewGrid, and fills a new resultsReportLoadViewGrid with the same 34 rows of headings, blank
 * spacers, labels, formatted values and arrow images. Every cell is made by
 * CreateLoadViewTextBlock or CreateLoadViewArrow. These place the cell in its grid and, when given
 * a non-negative load type, hook its MouseDown to the matching edit handler. Only the on-screen
 * grid gets those hooks; the report copy uses smaller text and takes no clicks. The remaining
 * handlers redraw the geometry canvas when the input tab is selected, ask about unsaved changes
 * before closing, and store the window's size, position and state in the user settings.
 */
using System;
using System.ComponentModel;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace RetainMaster
{
    /// <summary>
    /// Implements the main program window that is the primary interface between the user and program.
    /// </summary>
    public partial class MainWindow : Window
    {
        // Initializes the load view display grids.
        private void InitializeLoadViewDisplayGrids()
        {
            // Define variables used to define and populate rows in the load view.
            ColumnDefinition columnDefinition;
            // These working variables are shared by every row block in the loop below, and each
            // block sets all of the ones it uses before adding cells. An empty mouseDownToolTip
            // tells the helper methods to leave the ToolTip unset.
            string stringData, mouseDownToolTip;
            int rowIndex, columnIndex, columnSpan;
            // loadType is handed to the helper methods. Any of the Constants load-type values
            // wires a click handler to that load's editor. A negative value, -1 here, wires none.
            int loadType;
            string imageSource;
            double width, height;
            HorizontalAlignment horizontalAlignment;
            // The five load-case titles are indexed by position. Vertical point loads, moment
            // loads and both surcharges start at index 0. Horizontal point and horizontal
            // distributed loads start at index 3, so they only ever show the last two titles.
            string[] loadCaseLabels = new string[] { Properties.Resources.LoadsDeadLoadTitle, Properties.Resources.LoadsLiveLoadTitle, Properties.Resources.LoadsSnowLoadTitle, Properties.Resources.LoadsWindLoadTitle, Properties.Resources.LoadsSeismicLoadTitle };

            // Get the load data for display.
            double[] verticalPointLoadData = loads.GetLoads(Constants.vpLoadsType);
            // Each array is indexed directly with no length check, so an array shorter than its
            // section needs throws IndexOutOfRangeException. Vertical point loads need six entries
            // (five cases plus eccentricity at index 5), moment loads five, horizontal point loads
            // two, horizontal distributed loads four, and each surcharge three.
            double[] momentLoadData = loads.GetLoads(Constants.momentLoadsType);
            double[] horizontalPointLoadData = loads.GetLoads(Constants.hpLoadsType);
            double[] horizontalDistributedLoadData = loads.GetLoads(Constants.hdLoadsType);
            // Toe surcharge data comes from GetLoads(5) and heel surcharge from GetLoads(4). The
            // same numbers, 5 and 4, select the toe and heel editors through loadType, so the
            // order of these two calls does not follow the display order.
            double[] toeSurchargeLoadData = loads.GetLoads(Constants.tsLoadsType);
            double[] heelSurchargeLoadData = loads.GetLoads(Constants.hsLoadsType);

            // Initialize the load view dock panel margin (centers the grid).
            LoadViewDockPanel.Margin = new Thickness(0, 0, 8, 8);

            // Initialize the load view grid.
            LoadViewGrid.RowDefinitions.Clear();
            // Emptying rows, columns and children first lets this method run again, for example
            // after loads change, without appending a second set of cells to the existing layout.
            LoadViewGrid.ColumnDefinitions.Clear();
            LoadViewGrid.Children.Clear();

            // Initialize the load view results report grid.
            if (resultsReportLoadViewGrid != null)
            {
                // The previous report grid, if one exists, is emptied before the field is pointed
                // at a new Grid. Its old children therefore do not stay attached to it.
                resultsReportLoadViewGrid.RowDefinitions.Clear();
                resultsReportLoadViewGrid.ColumnDefinitions.Clear();
                resultsReportLoadViewGrid.Children.Clear();
            }
            // The report grid is a separate object filled with the same rows as the on-screen
            // grid. This method configures and populates it but does not place it in any
            // container.
            resultsReportLoadViewGrid = new Grid();

            // Set the load view grid margins.
            LoadViewGrid.Margin = new Thickness(Constants.loadViewMarginLeft, Constants.loadViewMarginTop, Constants.loadViewMarginRight, Constants.loadViewMarginBottom);
            // The two grids take different margin constants, so the on-screen view and the report
            // copy can be inset independently.
            resultsReportLoadViewGrid.Margin = new Thickness(Constants.resultsLoadViewMarginLeft, Constants.resultsLoadViewMarginTop, Constants.resultsLoadViewMarginRight, Constants.resultsLoadViewMarginBottom);

            // Initialize the grid layout.
            LoadViewGrid.VerticalAlignment = VerticalAlignment.Top;
            // Setting FocusVisualStyle to null removes the dashed focus rectangle WPF would
            // otherwise draw around the grid when it has keyboard focus.
            LoadViewGrid.FocusVisualStyle = null;
            // The three columns hold label, value and arrow, in that order. Their widths come from
            // the same three constants used for the report grid below, so cells line up the same
            // way in both.
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(Constants.loadViewColumn1Width);
            LoadViewGrid.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(Constants.loadViewColumn2Width);
            LoadViewGrid.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(Constants.loadViewColumn3Width);
            LoadViewGrid.ColumnDefinitions.Add(columnDefinition);
            // The report grid mirrors the on-screen layout: top alignment, no focus rectangle, and
            // the same three column widths.
            resultsReportLoadViewGrid.VerticalAlignment = VerticalAlignment.Top;
            resultsReportLoadViewGrid.FocusVisualStyle = null;
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(Constants.loadViewColumn1Width);
            resultsReportLoadViewGrid.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(Constants.loadViewColumn2Width);
            resultsReportLoadViewGrid.ColumnDefinitions.Add(columnDefinition);
            columnDefinition = new ColumnDefinition();
            columnDefinition.Width = new GridLength(Constants.loadViewColumn3Width);
            resultsReportLoadViewGrid.ColumnDefinitions.Add(columnDefinition);
            // Rows 0 to 33 give 34 rows, matching the last toe surcharge row. On-screen rows keep
            // the default RowDefinition height, a star share of the space. Report rows get a fixed
            // height. Adding a row to the layout means raising this bound and the one in the
            // populating loop together.
            for (int rowCount = 0; rowCount <= 33; rowCount++)
            {
                LoadViewGrid.RowDefinitions.Add(new RowDefinition());
                RowDefinition rowDefinition = new RowDefinition();
                // Report rows are 18 device-independent pixels tall, which suits the 14-point text
                // used for every report cell.
                rowDefinition.Height = new GridLength(18);
                resultsReportLoadViewGrid.RowDefinitions.Add(rowDefinition);
            }

            // Create and populate the rows in the load display properties.
            width = Constants.loadViewLoadArrowWidth;
            // Every arrow image in both grids uses this one size, including cells whose image
            // source is empty. Those still reserve the same space.
            height = Constants.loadViewLoadArrowHeight;
            // Each rowCount falls into exactly one block below. 0 is a heading, 1 to 6 vertical
            // point loads, 7 blank, 8 heading, 9 to 13 moments, 14 blank, 15 heading, 16 to 17
            // horizontal point loads, 18 blank, 19 heading, 20 to 23 horizontal distributed loads,
            // 24 blank, 25 heading, 26 to 28 heel surcharge, 29 blank, 30 heading, and 31 to 33
            // toe surcharge.
            for (int rowCount = 0; rowCount <= 33; rowCount++)
            {
                if (rowCount < 1)
                {
                    // Create and add the vertical point loads properties heading title.
                    rowIndex = rowCount;
                    // A column index of -1 makes the helper skip Grid.Column, so the heading stays
                    // in column 0. A span of 3 lets it stretch across label, value and arrow
                    // columns.
                    columnIndex = -1;
                    columnSpan = 3;
                    stringData = Properties.Resources.LoadsVerticalPointLoadsTitle + " - " + Properties.Resources.LoadsVerticalPointLoadsShortTitle;
                    horizontalAlignment = HorizontalAlignment.Left;
                    // Headings use 16-point bold on screen and 14-point bold in the report. A null
                    // cursor, empty tooltip and load type -1 leave them with no click handler in
                    // either grid.
                    LoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 16, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                    resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 14, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                }
                // The & operator evaluates both integer comparisons. It gives the same result as
                // && here, selecting rows 1 through 6.
                if (rowCount >= 1 & rowCount <= 6)
                {

                    // Create and add the vertical point load property TextBlocks.
                    rowIndex = rowCount;
                    // A span of 0 makes the helper leave Grid.ColumnSpan unset, so each label,
                    // value and arrow occupies a single column.
                    columnSpan = 0;
                    mouseDownToolTip = Properties.Resources.ToolTipVerticalPointLoads;
                    // Every cell in rows 1 to 6 gets this load type, so clicking the label, the
                    // value or the arrow of any of these rows opens the vertical point load
                    // editor.
                    loadType = Constants.vpLoadsType;
                    // Each data row gets three cells. Column 0 is the label, column 1 the
                    // formatted value, and column 2 the arrow image. The switch fills the shared
                    // variables for whichever column is being built.
                    for (int columnCount = 0; columnCount < 3; columnCount++)
                    {
                        columnIndex = columnCount;
                        switch (columnCount)
                        {
                            case 0:
                                // Create and add the vertical point load labels.
                                if (rowCount < 6)
                                {
                                    // Rows 1 to 5 take labels 0 to 4 of loadCaseLabels, so row 3
                                    // shows loadCaseLabels[2]. Row 6 is the eccentricity row, which
                                    // has no entry in loadCaseLabels.
                                    stringData = loadCaseLabels[rowCount - 1];
                                }
                                else
                                {
                                    stringData = Properties.Resources.LoadsEccentricityTitle;
                                }
                                imageSource = "";
                                horizontalAlignment = HorizontalAlignment.Left;
                                break;
                            case 1:
                                // Create and add the vertical point load value fields.
                                if (rowCount < 6)
                                {
                                    // The row number maps to the array index by subtracting one.
                                    // Row 1 reads verticalPointLoadData[0] and row 5 reads [4],
                                    // each formatted with the point-load unit for the current
                                    // units setting and the "N1" pattern.
                                    stringData = Utilities.CreateValueString(verticalPointLoadData[rowCount - 1],
                                        Constants.verticalHorizontalPointUnit, units, "N1", false, true, true);
                                }
                                else
                                {
                                    // Row 6 reads verticalPointLoadData[5], the eccentricity. It
                                    // is formatted as a thickness (length) unit rather than a
                                    // force.
                                    stringData = Utilities.CreateValueString(verticalPointLoadData[rowCount - 1],
                                        Constants.thicknessUnit, units, "N1", false, true, true);
                                }
                                imageSource = "";
                                horizontalAlignment = HorizontalAlignment.Right;
                                break;
                            case 2:
                                // Create and add the vertical point load unit arrows.
                                stringData = "";
                                if (rowCount < 6)
                                {
                                    // The five force rows show a downward arrow. The eccentricity
                                    // row shows a leftward arrow instead.
                                    imageSource = "Resources/LoadArrowDown.png";
                                }
                                else
                                {
                                    imageSource = "Resources/LoadArrowLeft.png";
                                }
                                horizontalAlignment = HorizontalAlignment.Right;
                                break;
                            default:
                                stringData = "";
                                imageSource = "";
                                horizontalAlignment = HorizontalAlignment.Left;
                                break;
                        }
                        // Columns 0 and 1 become TextBlocks and column 2 becomes an Image. Both
                        // branches add one cell to each grid, so the two grids always receive the
                        // same cells in the same positions.
                        if (columnCount < 2)
                        {
                            // The on-screen cell gets the hand cursor, this section's tooltip and
                            // its load type. The report copy gets null, an empty string and -1, so
                            // it shows the same content but does nothing when clicked.
                            LoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 16, FontWeights.Normal,
                                rowIndex, columnIndex, columnSpan, horizontalAlignment,
                                Cursors.Hand, mouseDownToolTip, loadType));
                            resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 14, FontWeights.Normal,
                                rowIndex, columnIndex, columnSpan, horizontalAlignment,
                                null, "", -1));
                        }
                        else
                        {
                            LoadViewGrid.Children.Add(this.CreateLoadViewArrow(imageSource, width, height,
                                rowIndex, columnIndex, horizontalAlignment,
                                Cursors.Hand, mouseDownToolTip, loadType));
                            resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewArrow(imageSource, width, height,
                                rowIndex, columnIndex, horizontalAlignment,
                                null, "", -1));
                        }
                    }
                }
                // A blank spacer row holds an empty bold TextBlock spanning all three columns. It
                // separates the vertical point loads from the moment loads heading.
                if (rowCount == 7)
                {
                    // Create and add the blank row above the moment loads heading.
                    rowIndex = rowCount;
                    columnIndex = -1;
                    columnSpan = 3;
                    stringData = "";
                    horizontalAlignment = HorizontalAlignment.Left;
                    LoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 16, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                    resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 14, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                }
                // The range greater than 7 and less than 9 matches only row 8, the moment loads
                // heading.
                if (rowCount > 7 &
                    rowCount < 9)
                {
                    // Create and add the moment loads properties heading title.
                    rowIndex = rowCount;
                    columnIndex = -1;
                    columnSpan = 3;
                    stringData = Properties.Resources.LoadsMomentLoadsTitle + " - " + Properties.Resources.LoadsMomentLoadsShortTitle;
                    horizontalAlignment = HorizontalAlignment.Left;
                    LoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 16, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                    resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 14, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                }
                // Rows 9 to 13 are the five moment loads, one for each label in loadCaseLabels, read
                // from momentLoadData[0] to [4].
                if (rowCount >= 9 &
                    rowCount <= 13)
                {
                    // Create and add the moment load property TextBlocks.
                    rowIndex = rowCount;
                    columnSpan = 0;
                    mouseDownToolTip = Properties.Resources.ToolTipMomentLoads;
                    loadType = Constants.momentLoadsType;
                    for (int columnCount = 0; columnCount < 3; columnCount++)
                    {
                        columnIndex = columnCount;
                        switch (columnCount)
                        {
                            case 0:
                                // Create and add the moment load labels.
                                stringData = loadCaseLabels[rowCount - 9];
                                imageSource = "";
                                horizontalAlignment = HorizontalAlignment.Left;
                                break;
                            case 1:
                                // Create and add the moment load value fields.
                                stringData = Utilities.CreateValueString(momentLoadData[rowCount - 9],
                                    Constants.momentUnit, units, "N1", false, true, true);
                                imageSource = "";
                                horizontalAlignment = HorizontalAlignment.Right;
                                break;
                            case 2:
                                // Create and add the moment load unit arrows.
                                stringData = "";
                                // All five moment rows use the same counter-clockwise arrow, and
                                // none of them has an eccentricity or location row.
                                imageSource = "Resources/MomentArrowCcw.png";
                                horizontalAlignment = HorizontalAlignment.Right;
                                break;
                            default:
                                stringData = "";
                                imageSource = "";
                                horizontalAlignment = HorizontalAlignment.Left;
                                break;
                        }
                        if (columnCount < 2)
                        {
                            LoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 16, FontWeights.Normal,
                                rowIndex, columnIndex, columnSpan, horizontalAlignment,
                                Cursors.Hand, mouseDownToolTip, loadType));
                            resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 14, FontWeights.Normal,
                                rowIndex, columnIndex, columnSpan, horizontalAlignment,
                                null, "", -1));
                        }
                        else
                        {
                            LoadViewGrid.Children.Add(this.CreateLoadViewArrow(imageSource, width, height,
                                rowIndex, columnIndex, horizontalAlignment,
                                Cursors.Hand, mouseDownToolTip, loadType));
                            resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewArrow(imageSource, width, height,
                                rowIndex, columnIndex, horizontalAlignment,
                                null, "", -1));
                        }
                    }
                }
                // Row 14 is the spacer between the last moment row (13) and the horizontal point
                // loads heading.
                if (rowCount == 14)
                {
                    // Create and add the blank row above the horizontal point loads heading.
                    rowIndex = rowCount;
                    columnIndex = -1;
                    columnSpan = 3;
                    stringData = "";
                    horizontalAlignment = HorizontalAlignment.Left;
                    LoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 16, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                    resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 14, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                }
                // Only row 15 satisfies this range; it carries the horizontal point loads heading.
                if (rowCount > 14 &
                    rowCount < 16)
                {
                    // Create and add the horizontal point loads properties heading title.
                    rowIndex = rowCount;
                    columnIndex = -1;
                    columnSpan = 3;
                    stringData = Properties.Resources.LoadsHorizontalPointLoadsTitle + " - " + Properties.Resources.LoadsHorizontalPointLoadsShortTitle;
                    horizontalAlignment = HorizontalAlignment.Left;
                    LoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 16, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                    resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 14, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                }
                // Two rows, 16 and 17, hold the horizontal point loads. That matches the two
                // entries read from horizontalPointLoadData.
                if (rowCount >= 16 &
                    rowCount <= 17)
                {
                    // Create and add the horizontal point load property TextBlocks.
                    rowIndex = rowCount;
                    columnSpan = 0;
                    mouseDownToolTip = Properties.Resources.ToolTipHorizontalPointLoads;
                    loadType = Constants.hpLoadsType;
                    for (int columnCount = 0; columnCount < 3; columnCount++)
                    {
                        columnIndex = columnCount;
                        switch (columnCount)
                        {
                            case 0:
                                // Create and add the horizontal point load labels.
                                stringData = loadCaseLabels[rowCount - 16 + 3];
                                imageSource = "";
                                horizontalAlignment = HorizontalAlignment.Left;
                                break;
                            case 1:
                                // Create and add the horizontal point load value fields.
                                stringData = Utilities.CreateValueString(horizontalPointLoadData[rowCount - 16],
                                    Constants.verticalHorizontalPointUnit, units, "N1", false, true, true);
                                imageSource = "";
                                horizontalAlignment = HorizontalAlignment.Right;
                                break;
                            case 2:
                                // Create and add the horizontal point load unit arrows.
                                stringData = "";
                                // Both horizontal point load rows use the leftward arrow.
                                imageSource = "Resources/LoadArrowLeft.png";
                                horizontalAlignment = HorizontalAlignment.Right;
                                break;
                            default:
                                stringData = "";
                                imageSource = "";
                                horizontalAlignment = HorizontalAlignment.Left;
                                break;
                        }
                        if (columnCount < 2)
                        {
                            LoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 16, FontWeights.Normal,
                                rowIndex, columnIndex, columnSpan, horizontalAlignment,
                                Cursors.Hand, mouseDownToolTip, loadType));
                            resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 14, FontWeights.Normal,
                                rowIndex, columnIndex, columnSpan, horizontalAlignment,
                                null, "", -1));
                        }
                        else
                        {
                            LoadViewGrid.Children.Add(this.CreateLoadViewArrow(imageSource, width, height,
                                rowIndex, columnIndex, horizontalAlignment,
                                Cursors.Hand, mouseDownToolTip, loadType));
                            resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewArrow(imageSource, width, height,
                                rowIndex, columnIndex, horizontalAlignment,
                                null, "", -1));
                        }
                    }
                }
                // Row 18 is the spacer between the horizontal point loads and the horizontal
                // distributed loads heading.
                if (rowCount == 18)
                {
                    // Create and add the blank row above the horizontal distributed loads heading.
                    rowIndex = rowCount;
                    columnIndex = -1;
                    columnSpan = 3;
                    stringData = "";
                    horizontalAlignment = HorizontalAlignment.Left;
                    LoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 16, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                    resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 14, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                }
                // Only row 19 satisfies this range; it carries the horizontal distributed loads
                // heading.
                if (rowCount > 18 &
                    rowCount < 20)
                {
                    // Create and add the horizontal distributed loads properties heading title.
                    rowIndex = rowCount;
                    columnIndex = -1;
                    columnSpan = 3;
                    stringData = Properties.Resources.LoadsHorizontalDistributedLoadsTitle + " - " + Properties.Resources.LoadsHorizontalDistributedLoadsShortTitle;
                    horizontalAlignment = HorizontalAlignment.Left;
                    LoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 16, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                    resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 14, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                }
                // Rows 20 to 23 hold two load magnitudes followed by the top and base locations of
                // the distributed load.
                if (rowCount >= 20 &
                    rowCount <= 23)
                {
                    // Create and add the horizontal distributed load property TextBlocks.
                    rowIndex = rowCount;
                    columnSpan = 0;
                    mouseDownToolTip = Properties.Resources.ToolTipHorizontalDistributedLoads;
                    loadType = Constants.hdLoadsType;
                    for (int columnCount = 0; columnCount < 3; columnCount++)
                    {
                        columnIndex = columnCount;
                        switch (columnCount)
                        {
                            case 0:
                                // Create and add the horizontal distributed load labels.
                                if (rowCount < 22)
                                {
                                    // Rows 20 and 21 take loadCaseLabels[3] and [4], the same two
                                    // labels used for the horizontal point loads. Rows 22 and 23
                                    // are location rows with their own titles.
                                    stringData = loadCaseLabels[rowCount - 20 + 3];
                                }
                                else if (rowCount == 22)
                                {
                                    stringData = Properties.Resources.LoadsTopLocationTitle;
                                }
                                else if (rowCount == 23)
                                {
                                    stringData = Properties.Resources.LoadsBaseLocationTitle;
                                }
                                else
                                {
                                    stringData = "";
                                }
                                imageSource = "";
                                horizontalAlignment = HorizontalAlignment.Left;
                                break;
                            case 1:
                                // Create and add the horizontal distributed load value fields.
                                if (rowCount < 22)
                                {
                                    // Rows 20 and 21 read horizontalDistributedLoadData[0] and [1]
                                    // as distributed loads. For row 21, the index is 21 - 20 = 1.
                                    stringData = Utilities.CreateValueString(horizontalDistributedLoadData[rowCount - 20],
                                        Constants.horizontalDistributedUnit, units, "N1", false, true, true);
                                }
                                else if (rowCount == 22)
                                {
                                    // Row 22 reads horizontalDistributedLoadData[2], the top
                                    // location, formatted as a height.
                                    stringData = Utilities.CreateValueString(horizontalDistributedLoadData[rowCount - 20],
                                        Constants.heightUnit, units, "N1", false, true, true);
                                }
                                else if (rowCount == 23)
                                {
                                    // Row 23 reads horizontalDistributedLoadData[3], the base
                                    // location, also formatted as a height.
                                    stringData = Utilities.CreateValueString(horizontalDistributedLoadData[rowCount - 20],
                                        Constants.heightUnit, units, "N1", false, true, true);
                                }
                                else
                                {
                                    stringData = "";
                                }
                                imageSource = "";
                                horizontalAlignment = HorizontalAlignment.Right;
                                break;
                            case 2:
                                // Create and add the horizontal distributed load unit arrows.
                                stringData = "";
                                if (rowCount < 22)
                                {
                                    // Only the two load rows show an arrow. The location rows get
                                    // an empty source, and the Image is still created at full
                                    // arrow size and wired for clicks in the on-screen grid.
                                    imageSource = "Resources/LoadArrowLeft.png";
                                }
                                else
                                {
                                    imageSource = "";
                                }
                                horizontalAlignment = HorizontalAlignment.Right;
                                break;
                            default:
                                stringData = "";
                                imageSource = "";
                                horizontalAlignment = HorizontalAlignment.Left;
                                break;
                        }
                        if (columnCount < 2)
                        {
                            LoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 16, FontWeights.Normal,
                                rowIndex, columnIndex, columnSpan, horizontalAlignment,
                                Cursors.Hand, mouseDownToolTip, loadType));
                            resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 14, FontWeights.Normal,
                                rowIndex, columnIndex, columnSpan, horizontalAlignment,
                                null, "", -1));
                        }
                        else
                        {
                            LoadViewGrid.Children.Add(this.CreateLoadViewArrow(imageSource, width, height,
                                rowIndex, columnIndex, horizontalAlignment,
                                Cursors.Hand, mouseDownToolTip, loadType));
                            resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewArrow(imageSource, width, height,
                                rowIndex, columnIndex, horizontalAlignment,
                                null, "", -1));
                        }
                    }
                }
                // Row 24 is the spacer between the last distributed-load row (23) and the heel
                // surcharge heading.
                if (rowCount == 24)
                {
                    // Create and add the blank row above the heel surcharge loads heading.
                    rowIndex = rowCount;
                    columnIndex = -1;
                    columnSpan = 3;
                    stringData = "";
                    horizontalAlignment = HorizontalAlignment.Left;
                    LoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 16, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                    resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 14, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                }
                // Only row 25 satisfies this range; it carries the heel surcharge heading.
                if (rowCount > 24 &
                    rowCount < 26)
                {
                    // Create and add the heel surcharge loads properties heading title.
                    rowIndex = rowCount;
                    columnIndex = -1;
                    columnSpan = 3;
                    stringData = Properties.Resources.LoadsHeelSurchargeLoadsTitle + " - " + Properties.Resources.LoadsHeelSurchargeLoadsShortTitle;
                    horizontalAlignment = HorizontalAlignment.Left;
                    LoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 16, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                    resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 14, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                }
                if (rowCount >= 26 &
                    rowCount <= 28)
                {
                    // Create and add the heel surcharge load property TextBlocks.
                    rowIndex = rowCount;
                    columnSpan = 0;
                    mouseDownToolTip = Properties.Resources.ToolTipHeelSurchargeLoads;
                    // Heel surcharge cells are wired to the heel editor through hsLoadsType, even
                    // though the rows are filled from heelSurchargeLoadData.
                    loadType = Constants.hsLoadsType;
                    for (int columnCount = 0; columnCount < 3; columnCount++)
                    {
                        columnIndex = columnCount;
                        switch (columnCount)
                        {
                            case 0:
                                // Create and add the heel surcharge load labels.
                                stringData = loadCaseLabels[rowCount - 26];
                                imageSource = "";
                                horizontalAlignment = HorizontalAlignment.Left;
                                break;
                            case 1:
                                // Create and add the heel surcharge load value fields.
                                stringData = Utilities.CreateValueString(heelSurchargeLoadData[rowCount - 26],
                                    Constants.surchargeUnit, units, "N1", false, true, true);
                                imageSource = "";
                                horizontalAlignment = HorizontalAlignment.Right;
                                break;
                            case 2:
                                // Create and add the heel surcharge load unit arrows.
                                stringData = "";
                                // Surcharge rows have no arrow image. The column-2 Image is still
                                // added with the standard size, which keeps the row's layout the
                                // same as the other sections.
                                imageSource = "";
                                horizontalAlignment = HorizontalAlignment.Right;
                                break;
                            default:
                                stringData = "";
                                imageSource = "";
                                horizontalAlignment = HorizontalAlignment.Left;
                                break;
                        }
                        if (columnCount < 2)
                        {
                            LoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 16, FontWeights.Normal,
                                rowIndex, columnIndex, columnSpan, horizontalAlignment,
                                Cursors.Hand, mouseDownToolTip, loadType));
                            resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 14, FontWeights.Normal,
                                rowIndex, columnIndex, columnSpan, horizontalAlignment,
                                null, "", -1));
                        }
                        else
                        {
                            LoadViewGrid.Children.Add(this.CreateLoadViewArrow(imageSource, width, height,
                                rowIndex, columnIndex, horizontalAlignment,
                                Cursors.Hand, mouseDownToolTip, loadType));
                            resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewArrow(imageSource, width, height,
                                rowIndex, columnIndex, horizontalAlignment,
                                null, "", -1));
                        }
                    }
                }
                // Row 29 is the spacer between the heel surcharge rows and the toe surcharge
                // heading.
                if (rowCount == 29)
                {
                    // Create and add the blank row above the toe surcharge loads heading.
                    rowIndex = rowCount;
                    columnIndex = -1;
                    columnSpan = 3;
                    stringData = "";
                    horizontalAlignment = HorizontalAlignment.Left;
                    LoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 16, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                    resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 14, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                }
                // Only row 30 satisfies this range; it carries the toe surcharge heading.
                if (rowCount > 29 &
                    rowCount < 31)
                {
                    // Create and add the toe surcharge loads properties heading title.
                    rowIndex = rowCount;
                    columnIndex = -1;
                    columnSpan = 3;
                    stringData = Properties.Resources.LoadsToeSurchargeLoadsTitle + " - " + Properties.Resources.LoadsToeSurchargeLoadsShortTitle;
                    horizontalAlignment = HorizontalAlignment.Left;
                    LoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 16, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                    resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 14, FontWeights.Bold,
                        rowIndex, columnIndex, columnSpan, horizontalAlignment,
                        null, "", -1));
                }
                if (rowCount >= 31 &
                    rowCount <= 33)
                {
                    // Create and add the toe surcharge load property TextBlocks.
                    rowIndex = rowCount;
                    columnSpan = 0;
                    mouseDownToolTip = Properties.Resources.ToolTipToeSurchargeLoads;
                    // Every toe surcharge cell is wired to the toe editor through tsLoadsType.
                    loadType = Constants.tsLoadsType;
                    for (int columnCount = 0; columnCount < 3; columnCount++)
                    {
                        columnIndex = columnCount;
                        switch (columnCount)
                        {
                            case 0:
                                // Create and add the toe surcharge load labels.
                                stringData = loadCaseLabels[rowCount - 31];
                                imageSource = "";
                                horizontalAlignment = HorizontalAlignment.Left;
                                break;
                            case 1:
                                // Create and add the toe surcharge load value fields.
                                stringData = Utilities.CreateValueString(toeSurchargeLoadData[rowCount - 31],
                                    Constants.surchargeUnit, units, "N1", false, true, true);
                                imageSource = "";
                                horizontalAlignment = HorizontalAlignment.Right;
                                break;
                            case 2:
                                // Create and add the toe surcharge load unit arrows.
                                stringData = "";
                                // Like the heel section, the toe rows get an empty, full-size
                                // Image in the arrow column.
                                imageSource = "";
                                horizontalAlignment = HorizontalAlignment.Right;
                                break;
                            default:
                                stringData = "";
                                imageSource = "";
                                horizontalAlignment = HorizontalAlignment.Left;
                                break;
                        }
                        if (columnCount < 2)
                        {
                            LoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 16, FontWeights.Normal,
                                rowIndex, columnIndex, columnSpan, horizontalAlignment,
                                Cursors.Hand, mouseDownToolTip, loadType));
                            resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewTextBlock(stringData, 14, FontWeights.Normal,
                                rowIndex, columnIndex, columnSpan, horizontalAlignment,
                                null, "", -1));
                        }
                        else
                        {
                            LoadViewGrid.Children.Add(this.CreateLoadViewArrow(imageSource, width, height,
                                rowIndex, columnIndex, horizontalAlignment,
                                Cursors.Hand, mouseDownToolTip, loadType));
                            resultsReportLoadViewGrid.Children.Add(this.CreateLoadViewArrow(imageSource, width, height,
                                rowIndex, columnIndex, horizontalAlignment,
                                null, "", -1));
                        }
                    }
                }
            }
        }


        // Creates a TextBlock for the load view.
        private TextBlock CreateLoadViewTextBlock(string text, double fontSize, FontWeight fontWeight, int row, int column, int columnSpan,
            HorizontalAlignment horizontalAlignment, Cursor cursor, string toolTip, int loadType)
        {
            // Declare variables and return a empty TextBlock object.
            TextBlock textBlock = new TextBlock();

            // Define the attributes of the TextBlock.
            textBlock.FontFamily = new FontFamily("Calibri");
            // A new Calibri FontFamily is assigned above on each call. The caller chooses the size
            // and weight: 16 for on-screen cells and 14 for report cells.
            textBlock.FontSize = fontSize;
            textBlock.FontWeight = fontWeight;
            textBlock.Text = text;
            textBlock.HorizontalAlignment = horizontalAlignment;
            // Negative row or column values leave the attached Grid properties unset, so they keep
            // the default of 0. The span is applied only when it is positive, so callers pass 0
            // for single-cell entries and 3 for full-width headings.
            if (row >= 0) textBlock.SetValue(Grid.RowProperty, row);
            if (column >= 0) textBlock.SetValue(Grid.ColumnProperty, column);
            if (columnSpan > 0) textBlock.SetValue(Grid.ColumnSpanProperty, columnSpan);
            // A null cursor leaves the inherited cursor in place. An empty tooltip string leaves
            // ToolTip unset, so report cells and headings show no tooltip.
            if (cursor != null) textBlock.Cursor = cursor;
            if (toolTip != "") textBlock.ToolTip = toolTip;
            // Load types are mapped to editors by the switch. MouseDown fires for any mouse
            // button, so any click on a wired cell opens that load's editor. A negative value or a
            // type not listed here leaves the TextBlock with no handler.
            if (loadType >= 0)
            {
                switch (loadType)
                {
                    case Constants.vpLoadsType:
                        textBlock.MouseDown += LoadsView_EditVerticalPointLoads;
                        break;
                    case Constants.momentLoadsType:
                        textBlock.MouseDown += LoadsView_EditMomentLoads;
                        break;
                    case Constants.hpLoadsType:
                        textBlock.MouseDown += LoadsView_EditHorizontalPointLoads;
                        break;
                    case Constants.hdLoadsType:
                        textBlock.MouseDown += LoadsView_EditHorizontalDistributedLoads;
                        break;
                    case Constants.hsLoadsType:
                        textBlock.MouseDown += LoadsView_EditHeelSurchargeLoads;
                        break;
                    case Constants.tsLoadsType:
                        textBlock.MouseDown += LoadsView_EditToeSurchargeLoads;
                        break;
                    default:
                        break;
                }
            }

            // Return the TextBlock object.
            return textBlock;
        }

        // Creates an Image for the load view.
        private Image CreateLoadViewArrow(string source, double width, double height, int row, int column,
            HorizontalAlignment horizontalAlignment, Cursor cursor, string toolTip, int loadType)
        {
            // Declare variables and return a empty Image object.
            Image image = new Image();

            // Define the attributes of the Image.
            if (source != "") image.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(source, UriKind.Relative));
            // Width and height are applied even when the source was empty and no bitmap was
            // loaded. The arrow column therefore keeps a fixed-size element in every data row.
            image.Width = width; 
            image.Height = height;
            image.HorizontalAlignment = horizontalAlignment;
            // Unlike the TextBlock helper, this one takes no column span. Arrow images always
            // occupy exactly one cell.
            if (row >= 0) image.SetValue(Grid.RowProperty, row);
            if (column >= 0) image.SetValue(Grid.ColumnProperty, column);
            if (cursor != null) image.Cursor = cursor;
            if (toolTip != "") image.ToolTip = toolTip;
            // This switch is the same as the TextBlock helper's. A label, its value and its arrow
            // with the same load type therefore all open the same editor.
            if (loadType >= 0)
            {
                switch (loadType)
                {
                    case Constants.vpLoadsType:
                        image.MouseDown += LoadsView_EditVerticalPointLoads;
                        break;
                    case Constants.momentLoadsType:
                        image.MouseDown += LoadsView_EditMomentLoads;
                        break;
                    case Constants.hpLoadsType:
                        image.MouseDown += LoadsView_EditHorizontalPointLoads;
                        break;
                    case Constants.hdLoadsType:
                        image.MouseDown += LoadsView_EditHorizontalDistributedLoads;
                        break;
                    case Constants.hsLoadsType:
                        image.MouseDown += LoadsView_EditHeelSurchargeLoads;
                        break;
                    case Constants.tsLoadsType:
                        image.MouseDown += LoadsView_EditToeSurchargeLoads;
                        break;
                    default:
                        break;
                }
            }

            // Return the Image object.
            return image;
        }

        // Opens a message box to receive a response to a demoware message.
        private void DemoMessage(string title)
        {
            // The box shows the given title followed directly by the DemoMessage resource text,
            // with the application name as the caption. It has only the default OK button, and its
            // result is not used.
            System.Windows.MessageBox.Show(title + Properties.Resources.DemoMessage, app.applicationName);
        }

        // Executes when the selection changes in the display tabs control.
        // The selection is the display tabs control.
        // The event arguments.
        private void DisplayTabs_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Draw the geometry view whenever the tab selection changes to the geometry view.
            if (DisplayTabs.SelectedIndex == Constants.tabInputId)
            {
                // Because the test reads DisplayTabs.SelectedIndex rather than the event
                // arguments, any SelectionChanged that reaches this handler while the input tab is
                // selected triggers a redraw of GeometryCanvas.
                DrawWallGeometryView(GeometryCanvas, 0, 0, null, false);
            }
        }

        // Executes when the window is closing.
        // The window.
        // The event arguments.
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // The prompt appears only when there are unsaved changes and isActivated is set.
            // Otherwise the method skips straight to saving the window state, and the window
            // closes.
            if (isDirty & isActivated)
            {
                // The prompt names the current file, or the default file name when none has been
                // set yet, and offers Yes, No and Cancel.
                MessageBoxResult messageBoxResult = 
                    System.Windows.MessageBox.Show(string.Format(Properties.Resources.SaveDocument, fileName == "" ? Properties.Resources.DefaultFileName : fileName), app.applicationName, MessageBoxButton.YesNoCancel);
                // Three outcomes follow. Yes saves first, No closes without saving the document,
                // and Cancel keeps the window open.
                if (messageBoxResult != MessageBoxResult.Cancel)
                {
                    // DoSave receives the closing event arguments. When it returns false, the
                    // method returns before SaveWindowState, so the window geometry is not stored
                    // on that attempt.
                    if (messageBoxResult == MessageBoxResult.Yes)
                        if (!this.DoSave(false, e)) return;
                }
                else
                {
                    // Setting Cancel stops the window from closing. Returning here also skips
                    // SaveWindowState, because the window stays open.
                    e.Cancel = true;
                    return;
                }
            }

            // Save the window state for the next program execution.
            SaveWindowState();
        }

        // Saves the current state of the main window for reloading the next time the program is executed.
        private void SaveWindowState()
        {
            // Nothing is stored while the window is minimized. The settings keep whatever size,
            // position and state were saved last, so the next start does not restore the minimized
            // placement.
            if (WindowState != WindowState.Minimized)
            {
                // Save the window state properties for the next program execution.
                Properties.Settings.Default.WindowHeight = Height;
                Properties.Settings.Default.WindowWidth = Width;
                Properties.Settings.Default.WindowTop = Top;
                Properties.Settings.Default.WindowLeft = Left;
                // Height, width, top, left and WindowState are written together and then persisted
                // by the Save call below. They are read back on the next program start.
                Properties.Settings.Default.WindowState = WindowState;

                // Save the settings in the settings file.
                Properties.Settings.Default.Save();
            }
        }
    }
}
