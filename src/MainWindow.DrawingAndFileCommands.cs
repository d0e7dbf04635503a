/*
 * Sizes and places the retaining-wall drawing on the input, report and results canvases, redraws
 * every view, and handles the new, open, save, print, recent-file, undo and redo commands of the
 * main window. SetScaleAndStartPoint fills the shared scale, startPoint, maxTextLineLength and
 * maxDimensionLineLength fields, and DrawWallGeometryView calls it before the footing, stems,
 * loads and wall restraint draw themselves. File commands pass through CheckSave, DoSave and
 * DoSerialize, which write or read one binary stream in a fixed order shared by both directions.
 * The isDirty flag is cleared by a completed write or read and set by undo and redo. Undo and redo
 * apply a stack entry and then recalculate and redraw.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Microsoft.Win32;

namespace RetainMaster
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Works out pixels per model unit for one canvas by dividing its free pixel area by the
        /// drawing's extent in each direction, keeping the smaller quotient, and then fixes
        /// startPoint, the pixel anchor the drawing code measures from. The canvas kind comes from
        /// the canvas name through Utilities.GetCanvasId, and each kind reserves different margins.
        /// </summary>
        private void SetScaleAndStartPoint(Canvas theCanvas, int horizontalDiagramIndex = 0, int verticalDiagramIndex = 0, LoadCombination loadCombination = null)
        {
            // edgeSpacing is a pixel margin that is taken from the free width and added to the
            // horizontal extent. hundredthSpacing is added to both vertical extents.
            const double edgeSpacing = 8,  hundredthSpacing = 12;
            double canvasWidth;
            double T1, T2, currentPixelWidth, currentPixelHeight;

            double toeWidth = 0, heelWidth = 0;
            // Multiplied by Constants.footToInch, the same conversion applied below to the key
            // depth, toe width and soil height, so all of them share one unit in the extent sums.
            double totalStemHeight = GetTotalStemHeight()*Constants.footToInch;
            double newHorizontalScaleFactor, newVerticalScaleFactor;
            double heelSoilTopHeight, stemTopHeight;
            
            int horizontalStemSpacing = 0, horizontalSoilSpacing = 0, soilVerticalSpacing = 0, stemVerticalSpacing = 0;
            
            double rebarClDelta = 0.0;
            
            CanvasTextBlock theCanvasTextBlock = null;

            int canvasId = Utilities.GetCanvasId(theCanvas.Name);

            double textHeight = 0.0, textHeightBold = 0.0;
            double stemTextHeight = 0.0, stemTextHeightBold = 0.0;

            // These are fields that only ever grow through Math.Max below. Without this reset a
            // wide label on a canvas drawn earlier would widen the margins of this one.
            maxTextLineLength = 0.0;
            maxDimensionLineLength = 0.0;

            theCanvasTextBlock = new CanvasTextBlock(false, canvasId);

            // Line heights are measured from the sample text "12" in regular and bold, once in
            // this canvas's text style and once in the results view style used by the other
            // results canvases.
            textHeight = new CanvasTextBlock(false, canvasId) { Text = "12" }.MeasureText().Height;
            textHeightBold = new CanvasTextBlock(true, canvasId) { Text = "12" }.MeasureText().Height;
            stemTextHeight = new CanvasTextBlock(false, Constants.resultsViewTextId) { Text = "12" }.MeasureText().Height;
            stemTextHeightBold = new CanvasTextBlock(true, Constants.resultsViewTextId) { Text = "12" }.MeasureText().Height;

            // Free area per canvas. The input canvas gets the tab width minus the load grid and
            // four edge margins. The full report sheet gets the page width minus its side margins,
            // the report load grid and two edge margins. Every other canvas gets a fixed width. On
            // those canvases startPoint.Y starts at the bottom of the free height and is moved up
            // further on.
            if (canvasId == Constants.inputCanvas)
            {
                currentPixelWidth = DisplayTabs.ActualWidth - (edgeSpacing + LoadViewGrid.ActualWidth + edgeSpacing + edgeSpacing + edgeSpacing);
                currentPixelHeight = GetMaximumCanvasHeight(canvasId, textHeight, textHeightBold);
            }
            else if (canvasId == Constants.fullSheetReportCanvas)
            {
                currentPixelWidth = Constants.resultsPagesWidth - (Constants.resultsPagesMarginLeft + resultsReportLoadViewGrid.ActualWidth + 2 * edgeSpacing + Constants.resultsPagesMarginRight);
                currentPixelHeight = GetMaximumCanvasHeight(canvasId, textHeight, textHeightBold);
            }
            else//stem results
            {
                currentPixelWidth = Constants.stemResultsCanvasWidth;
                currentPixelHeight = GetMaximumCanvasHeight(canvasId, stemTextHeight, stemTextHeightBold);
                startPoint.Y = currentPixelHeight;
            }
            
            canvasWidth = edgeSpacing;

            if (canvasId == Constants.inputCanvas || canvasId == Constants.fullSheetReportCanvas)
            {
                // The widest label and the longest dimension string over all stems and the footing
                // decide how much width the text needs left of the wall.
                foreach (Stem stem in stemList)
                {
                    maxTextLineLength = Math.Max(maxTextLineLength, stem.GetMaxTextLineLength(this, app, canvasId));
                    maxDimensionLineLength = Math.Max(maxDimensionLineLength, stem.GetMaxDimensionLineLength(units, canvasId));
                }

                maxTextLineLength = Math.Max(maxTextLineLength, footing.GetMaxTextLineLength(wallRestraint.UseWallRestraint(), this, app, canvasId));

                maxDimensionLineLength = Math.Max(maxDimensionLineLength, footing.GetMaxDimensionLineLength(units, canvasId));
            }
            else
            {
                // combined results canvas
                theCanvasTextBlock.Text = Utilities.CreateValueString(Math.Abs(loadCombination.GetCalculatedSoilValue(Constants.baseReactionType)), Constants.shearAxialUnit, units, "N1", false, true, true);
                // On the results canvases the text width comes from the absolute base and top soil
                // reactions of loadCombination, formatted with "N1". loadCombination is
                // dereferenced here, so a call for any canvas other than the input or full report
                // canvas must pass one.
                maxTextLineLength = Math.Max(maxTextLineLength, theCanvasTextBlock.MeasureText().Width);

                theCanvasTextBlock.Text = Utilities.CreateValueString(Math.Abs(loadCombination.GetCalculatedSoilValue(Constants.topReactionType)), Constants.shearAxialUnit, units, "N1", false, true, true);
                maxTextLineLength = Math.Max(maxTextLineLength, theCanvasTextBlock.MeasureText().Width);
            }

            // Only the input canvas adds the load text widths and uses the spacing constants named
            // for displayed soil loads. Every other canvas uses the "not displayed" set.
            if (canvasId == Constants.inputCanvas)
            {
                maxTextLineLength = Math.Max(maxTextLineLength, loads.GetCanvasMaxTextLineLength(units, canvasId));
                horizontalStemSpacing = Constants.horizontalStemSpacingWhenSoilLoadsDisplayed;
                horizontalSoilSpacing = Constants.horizontalSoilSpacingWhenSoilLoadsDisplayed;
            }
            else
            {
                horizontalStemSpacing = Constants.horizontalStemSpacingWhenSoilLoadsNotDisplayed;
                horizontalSoilSpacing = Constants.horizontalSoilSpacingWhenSoilLoadsNotDisplayed;
            }

            if (canvasId == Constants.inputCanvas || canvasId == Constants.fullSheetReportCanvas)
            {
                rebarClDelta = footing.GetRebarClDelta(units, canvasId);

                // A footing key changes how many dimension lines are stacked vertically
                // (soilVerticalSpacing) and how many text lines are reserved
                // (stemVerticalSpacing).
                if (footing.GetFootingUseKey())
                {
                    soilVerticalSpacing = Constants.soilVerticalSpacingWhenKeyInFooting;
                    stemVerticalSpacing = Constants.stemVerticalSpacingWhenKeyInFooting;
                }
                else
                {
                    soilVerticalSpacing = Constants.soilVerticalSpacingWhenNoKeyInFooting;
                    stemVerticalSpacing = Constants.stemVerticalSpacingWhenNoKeyInFooting;
                }

                // all these spacings and offsets for sizing
                currentPixelWidth -= (maxDimensionLineLength + horizontalStemSpacing * maxTextLineLength + rebarClDelta);

                // The line above removed the dimension strings, horizontalStemSpacing label widths
                // and the rebar delta from the width. This removes stemVerticalSpacing regular
                // lines and one bold line from the height. For example, with a spacing of 2, text
                // 16 px and bold 18 px, 50 px are taken off.
                currentPixelHeight -= (stemVerticalSpacing * textHeight + textHeightBold);
            }
            else if (canvasId == Constants.resultsDiagramsViewCanvasId)
            {
                // Only resultsDiagramsViewCanvasId reserves width for the reaction labels and
                // height for one text line plus 16 px. maxTextLineLength is widened afterwards, so
                // the right-side text moves startPoint.X but does not shrink the free width again.
                currentPixelWidth -= maxTextLineLength;
                currentPixelHeight -= (stemTextHeight + 16);

                // for max text length on right side of combined results geometry canvas
                maxTextLineLength = Math.Max(maxTextLineLength, loadCombination.GetCanvasMaxTextLineLength(units, canvasId));
            }

            toeWidth = loads.GetSoilBaseWidth(Constants.footingToeElement, footing);
            heelWidth = loads.GetSoilBaseWidth(Constants.footingHeelElement, footing);

            if (canvasId == Constants.inputCanvas || canvasId == Constants.fullSheetReportCanvas)
            {
                // Despite the name, this is the drawing's horizontal extent in model units:
                // dimension line, offsets, toe soil width, base stem thickness, heel soil width,
                // soil label spacing and the edge margin. Dividing the free pixel width by it
                // gives pixels per unit.
                newHorizontalScaleFactor = Constants.horizontalDimLineLength + Constants.dimLineOffset + Constants.textOffsetHorizontal + toeWidth +
                    stemList.First().GetStemThickness(true, app) + heelWidth + horizontalSoilSpacing * Constants.textSpacing +
                    edgeSpacing;
                // Vertical extent: the stacked dimension lines, footing thickness, key depth
                // (converted from feet), total stem height and the fixed allowances.
                newVerticalScaleFactor = soilVerticalSpacing * (Constants.dimLineOffset + Constants.verticalDimLineLength) + footing.GetFootingProperty(Constants.footingThicknessType) + footing.GetFootingProperty(Constants.keyDepthType)*Constants.footToInch + totalStemHeight + hundredthSpacing + 3 + 4;
            }
            else
            {
                // Results canvases have no dimension lines, so fixed allowances of 33 and 9 + 33
                // replace them horizontally, and 18 + 3 is added vertically.
                newHorizontalScaleFactor = 33 + toeWidth +
                     stemList.First().GetStemThickness(true, app) + heelWidth + (9+33) + horizontalSoilSpacing * Constants.textSpacing +
                     edgeSpacing;

                newVerticalScaleFactor = footing.GetFootingProperty(Constants.footingThicknessType) + footing.GetFootingProperty(Constants.keyDepthType) * Constants.footToInch + totalStemHeight + hundredthSpacing + 3 + 4 + 18 + 3;
            }

            // Height of the heel soil surface above the base: the level soil height plus the rise
            // of the slope across the heel width and the stem offset, plus room for half a label.
            // For example, 10 ft of soil gives 120, and a 60-unit run at a slope whose tangent is
            // 0.5 adds 30, for 150 before the text allowance.
            heelSoilTopHeight = loads.GetSoilLoadProperty(Constants.soilHeightType) * Constants.footToInch + (heelWidth + GetStemOffsetAtHeelSoilFromBase()) * (Math.Tan(loads.GetSoilLoadProperty(Constants.soilSlopeType) * Constants.degreeToRadian)) + Constants.halfTextHeight + Constants.textOffsetVertical;

            stemTopHeight = Constants.textOffsetVertical + 3 + 4 + totalStemHeight;

            // When the sloped soil ends above the stem top, the vertical extent grows by the
            // difference so the soil surface still fits.
            if (heelSoilTopHeight > stemTopHeight)
            {
                //diagram will be limited by height, not by width
                newVerticalScaleFactor += (heelSoilTopHeight - stemTopHeight);
            }

            // T1 and T2 are the pixels per unit each direction allows, and the smaller one wins so
            // the drawing fits both ways. For example, 600 px over an extent of 200 gives 3, 400
            // px over 160 gives 2.5, so the scale is 2.5 and height governs. The minimumScale
            // floor wins in very small windows, and the drawing can then exceed the free area.
            T1 = currentPixelWidth / newHorizontalScaleFactor;
            T2 = currentPixelHeight / newVerticalScaleFactor;
            scale = Math.Min(T1, T2);

            scale = Math.Max(scale, Constants.minimumScale);

            // Only the input canvas moves the anchor right by the widest label.
            if (canvasId == Constants.inputCanvas)
            {
                canvasWidth = maxTextLineLength;
            }
            else
            {
                canvasWidth = 0.0;
            }

            if (canvasId == Constants.inputCanvas || canvasId == Constants.fullSheetReportCanvas)
            {
                // start here for autoscaling
                startPoint.X = maxDimensionLineLength + (Constants.dimLineOffset + Constants.horizontalDimLineLength + Constants.textOffsetHorizontal + 2) * scale + rebarClDelta + canvasWidth + (6 + toeWidth - footing.GetFootingProperty(Constants.toeWidthType) * Constants.footToInch) * scale;
                // Sets Y to the top margin, then one bold line, then the scaled stem-top
                // allowance, so the whole stem height fits above startPoint.Y.
                startPoint.Y = edgeSpacing + textHeightBold + (Constants.textOffsetVertical + 3 + 4 + totalStemHeight) * scale;
            }
            else
            {
                // Same idea as the report anchor, with a 14-unit allowance in place of dimension
                // lines and a fixed 4 px.
                startPoint.X = maxTextLineLength + 14 * scale + (6 + toeWidth - footing.GetFootingProperty(Constants.toeWidthType) * Constants.footToInch) * scale + 4;

                // When height governs on a results canvas, there is spare width, so the drawing
                // shifts right by half of it, in pixels.
                if (T2 < T1)
                {
                    startPoint.X += (currentPixelWidth - newHorizontalScaleFactor * scale) / 2.0;
                }

                // Raises the anchor from the bottom of the free height (set earlier) by the scaled
                // footing thickness plus key depth, so the footing sits on the bottom.
                startPoint.Y -= ((footing.GetFootingProperty(Constants.footingThicknessType) + footing.GetFootingProperty(Constants.keyDepthType) * Constants.footToInch) * scale);
                // When width governs, the spare height is split and the drawing moves up by half
                // of it. Otherwise it moves up a fixed 29 px, grown by scale only when scale is at
                // least 1. For example, at scale 2 it moves up 58 px, and at 0.5 it still moves up
                // 29 px.
                if (T1 < T2)
                {
                    startPoint.Y -= (currentPixelHeight - newVerticalScaleFactor * scale) / 2.0;
                }
                else
                {
                    if (scale < 1.0)
                    {
                        startPoint.Y -= 29;
                    }
                    else
                    {
                        startPoint.Y -= 29 * scale;
                    }
                }
                // Cleared so the check below never moves a results drawing down. The extra soil
                // height was still counted in the vertical extent above.
                heelSoilTopHeight = 0.0;
            }

            if (heelSoilTopHeight > stemTopHeight)
            {
                // On the input and report canvases the drawing moves down by the scaled extra soil
                // height, so the soil surface above the stem top stays below the top margin.
                startPoint.Y += (heelSoilTopHeight - stemTopHeight) * scale;
            }
        }

        /// <summary>
        /// Redraws the input tab under a wait cursor: first the wall drawing on GeometryCanvas,
        /// then the load grid.
        /// </summary>
        private void DrawGeometryView()
        {
            this.Cursor = Cursors.Wait;

            // draw geometry and loads on Input tab
            DrawWallGeometryView(GeometryCanvas);

            // draw geometry and loads on Input tab
            loads.DrawLoadView(LoadViewGrid, units);

            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Draws one full wall view. The scale and anchor must be set first, because every Draw
        /// call below reads them. The canvas is then cleared and refilled in order: footing, each
        /// stem at its base height, loads, then wall restraint. stemList must be non-empty because
        /// First and Last are used. tapered is the thickness change per unit of height; for
        /// example, 12 at the base, 8 at the top and a height of 96 give 4/96, about 0.042.
        /// </summary>
        private void DrawWallGeometryView(Canvas theCanvas, int verticalDiagramIndex = 0, int horizontalDiagramIndex=0, LoadCombination loadCombination = null, bool isStemCanvas = false)
        {
            Stem baseStem = stemList.First();

            double toeStemThickness = baseStem.GetStemThickness(true, app);
            double topStemThickness = baseStem.GetStemThickness(false, app);
            double totalStemHeight = baseStem.GetStemHeight()*Constants.footToInch;
            double tapered = (toeStemThickness - topStemThickness) / totalStemHeight;
            bool useWallRestraint = wallRestraint.UseWallRestraint();

            SetScaleAndStartPoint(theCanvas, horizontalDiagramIndex, verticalDiagramIndex,loadCombination);

            theCanvas.Children.Clear();

            footing.DrawGeometryView(theCanvas, toeStemThickness, tapered, baseStem.GetStemRebarCl(), useWallRestraint,  this, app);

            stemList.ForEach((stem) => { stem.DrawGeometryView(theCanvas, GetStemBaseHeight(stem), toeStemThickness, footing, useWallRestraint, this, app); });

            loads.DrawGeometryView(theCanvas, this, app, stemList, baseStem, footing, wallRestraint, loadCombination,isStemCanvas);

            // draw wall restraint description on Wall tab
            wallRestraint.DrawGeometryView(theCanvas, this, stemList.Last());
        }

        /// <summary>
        /// Redraws the results tab. It draws the headers, property and soil grids and the report
        /// geometry, then calls calculateNow.DrawResults, then draws each controlling diagram with
        /// the load combination whose index calculateNow reports for that check.
        /// </summary>
        private void DrawResultsViews()
        {
            LoadCombination loadCombination;
            int verticalDiagramIndex = 0;
            int masonryCounter, concreteCounter;
            this.Cursor = Cursors.Wait;

            TweakResultsViewPropertiesHeelToeSoilWidths();
            foreach (ResultsHeadingGrid resultHeadingGrid in resultsHeadingGridList)
            {
                resultHeadingGrid.DrawHeaderGrid(app, this);
            }

            resultsReportPropertiesGrid.DrawResultsPagePropertiesGrid(app, designCriteria, materialProperties, units);

            resultsReportHeelSoilGrid.DrawResultsPageHeelSoilGrid(app, loads, units);
            resultsReportToeSoilGrid.DrawResultsPageToeSoilGrid(app, loads, units);

            // draw geometry and loads on Results tab
            DrawWallGeometryView(resultsReportGeometryCanvas);
            loads.DrawLoadView(resultsReportLoadViewGrid, units);

            // perform calcs and draw results
            calculateNow.DrawResults(this, units);
            // Each controlling diagram takes its index pair from its check: stability (0,0), key
            // (0,1), toe (1,0) and heel (1,1). The key diagram is drawn only when the footing uses
            // a key.
            loadCombination = stabilityLoadCombinationsList[calculateNow.GetControllingLoadCombinationIndex(Constants.controllingStabilityLoadCombinationIndexType)];

            DrawWallGeometryView(resultsDiagramsControllingGeometryCanvasList[Constants.resultsDiagramsCanvasStabilityType].GetCanvas(), 0, 0, loadCombination);
            if (footing.GetFootingUseKey())
            {
                loadCombination = concreteLoadCombinationsList[calculateNow.GetControllingLoadCombinationIndex(Constants.controllingConcreteKeyLoadCombinationIndexType)];
                DrawWallGeometryView(resultsDiagramsControllingGeometryCanvasList[Constants.resultsDiagramsCanvasKeyType].GetCanvas(), 0, 1, loadCombination);
            }
            loadCombination = concreteLoadCombinationsList[calculateNow.GetControllingLoadCombinationIndex(Constants.controllingConcreteToeLoadCombinationIndexType)];
            DrawWallGeometryView(resultsDiagramsControllingGeometryCanvasList[Constants.resultsDiagramsCanvasToeType].GetCanvas(), 1, 0, loadCombination);

            loadCombination = concreteLoadCombinationsList[calculateNow.GetControllingLoadCombinationIndex(Constants.controllingConcreteHeelLoadCombinationIndexType)];
            DrawWallGeometryView(resultsDiagramsControllingGeometryCanvasList[Constants.resultsDiagramsCanvasHeelType].GetCanvas(), 1, 1, loadCombination);

            // Concrete and masonry stems keep separate counters, because each material's
            // controlling design list holds only stems of that material, in stem order. For
            // example, stems ordered concrete, masonry, concrete use concrete entries 0 and 1 and
            // masonry entry 0. The canvas index is the stem index offset by
            // resultsDiagramsCanvasStemType.
            verticalDiagramIndex = 0;
            masonryCounter = -1;
            concreteCounter = -1;
            for (int i = 0; i < stemList.Count; i++)
            {
                if (stemList[i].GetStemMaterialType() == Constants.materialTypesConcreteId)
                {
                    concreteCounter++;
                    loadCombination = concreteLoadCombinationsList[GetCalculateNow().GetControllingConcreteStemDesignIndexList()[concreteCounter].GetLoadCombinationIndex()];
                    DrawWallGeometryView(resultsDiagramsControllingGeometryCanvasList[i+Constants.resultsDiagramsCanvasStemType].GetCanvas(), verticalDiagramIndex, 0, loadCombination, true);
                    verticalDiagramIndex++;
                }
                else
                {
                    masonryCounter++;
                    loadCombination = masonryLoadCombinationsList[GetCalculateNow().GetControllingMasonryStemDesignIndexList()[masonryCounter].GetLoadCombinationIndex()];
                    DrawWallGeometryView(resultsDiagramsControllingGeometryCanvasList[i+Constants.resultsDiagramsCanvasStemType].GetCanvas(), verticalDiagramIndex, 0, loadCombination, true);
                    verticalDiagramIndex++;
                }

                // The vertical position wraps to 0 after maxStemsForCombinedControllingDiagrams
                // stems.
                if (verticalDiagramIndex >= Constants.maxStemsForCombinedControllingDiagrams)
                {
                    verticalDiagramIndex = 0;
                }
            }
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Redraws the input tab and then the results tab. A window resize triggers the same full
        /// redraw.
        /// </summary>
        private void DrawAll() { this.Cursor = Cursors.Wait; DrawGeometryView(); DrawResultsViews(); this.Cursor = Cursors.Arrow; }
        private void MainWindow_SizeChanged(object sender, SizeChangedEventArgs args) { DrawAll(); }
        public void SetCursorToHand(object sender, MouseEventArgs e) { this.Cursor = Cursors.Hand; }
        public void SetCursorToArrow(object sender, MouseEventArgs e) { this.Cursor = Cursors.Arrow; }
        /// <summary>
        /// Mouse.OverrideCursor applies across the whole application, unlike this.Cursor, which
        /// applies to this window only. Setting it to null restores normal cursor handling.
        /// </summary>
        public void SetCursorToWait() { Mouse.OverrideCursor = Cursors.Wait; }
        public void SetCursorToDefault() { Mouse.OverrideCursor = null; }

        /// <summary>
        /// Starts a blank project. When there are unsaved edits, CheckSave may save them or let the
        /// user cancel, and a cancel leaves the current project untouched. After resetting, the
        /// project is recalculated and redrawn.
        /// </summary>
        private void OnNew(object sender, RoutedEventArgs e)
        {
            if (isDirty)
            {
                if (CheckSave())
                {
                    InitializeRetainMaster(false);
                }
                else
                {
                    return;
                }
            }
            else
            {
                InitializeRetainMaster(false);
            }

            InitializeLoadViewDisplayGrids();

            calculateNow.DoCalculateNow(app, this);

            DrawAll();
        }

        /// <summary>
        /// Unavailable in demo mode. The open dialog stores the chosen path in fileName before
        /// DoOpen reads it, and DrawAll runs only when the read succeeds.
        /// </summary>
        private void OnOpen(object sender, RoutedEventArgs e)
        {
            if (!isActivated)
            {
                DemoMessage(Properties.Resources.DemoOpenTitle);
                return;
            }
            if (!CheckSave())
            {
                return;
            }
            if (GetFileName())
            {
                if (DoOpen())
                {
                    DrawAll();
                }
            }
        }

        /// <summary>
        /// DoSerialize returns true when the file is opened. On a false
        /// result the file name and title are reset.
        /// </summary>
        private bool DoOpen()
        {
            bool isOpened = DoSerialize(false);
            if (!isOpened)
            {
                fileName = "";
                this.Title = app.applicationName;

                // The failure path redraws here, and callers redraw only on success, so each
                // outcome redraws once.
                DrawAll();
            }
            return isOpened;
        }

        /// <summary>
        /// Returns false only when the user cancels or a chosen save does not complete. Choosing
        /// No, having no unsaved edits, or running in demo mode all return true. The &amp; operator
        /// evaluates both flags but gives the same result as &amp;&amp;.
        /// </summary>
        private bool CheckSave()
        {
            if (isDirty & isActivated)
            {
                MessageBoxResult saveDocumentMessageBoxResult = MessageBox.Show(string.Format(Properties.Resources.SaveDocument, fileName == "" ? Properties.Resources.DefaultFileName : fileName), app.applicationName, MessageBoxButton.YesNoCancel);

                if (saveDocumentMessageBoxResult == MessageBoxResult.Cancel)
                {
                    return false;
                }
                else if (saveDocumentMessageBoxResult == MessageBoxResult.Yes)
                {
                    if (!DoSave(false, null))
                    {
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            }
            return true;
        }

        private void OnSave(object sender, RoutedEventArgs e)
        {
            if (!isActivated)
            {
                DemoMessage(Properties.Resources.DemoSaveTitle);
                return;
            }
            DoSave(false, null);
        }

        private void OnSaveAs(object sender, RoutedEventArgs e)
        {
            if (!isActivated)
            {
                DemoMessage(Properties.Resources.DemoSaveAsTitle);
                return;
            }
            DoSave(true, null);
        }

        /// <summary>
        /// A plain save with no file name asks for one first. Cancelling that dialog returns false
        /// and, when CancelEventArgs are supplied, cancels the pending operation. Save As whose
        /// dialog is cancelled writes nothing but still returns true.
        /// </summary>
        private bool DoSave(bool isSaveAs, System.ComponentModel.CancelEventArgs e)
        {
            if (!isSaveAs)
            {
                if (fileName == "")
                {
                    if (SetFileName())
                    {
                        DoSerialize(true);
                    }
                    else
                    {
                        if (e != null)
                        {
                            e.Cancel = true;
                        }
                        return false;
                    }
                }
                else
                {
                    DoSerialize(true);
                }
            }
            else
            {
                if (SetFileName())
                {
                    DoSerialize(true);
                }
            }

            return true;
        }

        /// <summary>
        /// Writes or reads the project file. The read branch must mirror the write order exactly:
        /// program name string, version, units, heading, material properties, design criteria,
        /// loads, footing, stem count and stems, wall restraint, then the stability, masonry and
        /// concrete load-combination lists, each preceded by its count. Reordering either side
        /// breaks every saved file.
        /// </summary>
        private bool DoSerialize(bool isWrite)
        {
            this.Cursor = Cursors.Wait; int blockCount = 0;

            if (isWrite)
            {
                // FileMode.Create truncates an existing file of the same name.
                using (FileStream outputFileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    BinaryWriter binaryWriter = new BinaryWriter(outputFileStream);

                    binaryWriter.Write(Properties.Resources.ApplicationFileProgramName);
                    // The version and units are read back with ReadInt32, so they must be written
                    // as 4-byte integers.
                    binaryWriter.Write(Constants.fileVersion);
                    binaryWriter.Write(units);
                    Heading.WriteToStream(heading, binaryWriter);
                    MaterialProperties.WriteToStream(materialProperties, binaryWriter);
                    DesignCriteria.WriteToStream(designCriteria, binaryWriter);
                    Loads.WriteToStream(loads, binaryWriter);
                    Footing.WriteToStream(footing, binaryWriter);

                    binaryWriter.Write(stemList.Count);
                    foreach (Stem stem in this.stemList)
                    {
                        Stem.WriteToStream(stem, binaryWriter);
                    }

                    WallRestraint.WriteToStream(wallRestraint, binaryWriter);

                    binaryWriter.Write(stabilityLoadCombinationsList.Count);
                    foreach (LoadCombination stabilityLoadCombination in this.stabilityLoadCombinationsList)
                    {
                        LoadCombination.WriteToStream(stabilityLoadCombination, binaryWriter);
                    }

                    binaryWriter.Write(masonryLoadCombinationsList.Count);
                    foreach (LoadCombination masonryLoadCombination in this.masonryLoadCombinationsList)
                    {
                        LoadCombination.WriteToStream(masonryLoadCombination, binaryWriter);
                    }

                    binaryWriter.Write(concreteLoadCombinationsList.Count);
                    foreach (LoadCombination concreteLoadCombination in this.concreteLoadCombinationsList)
                    {
                        LoadCombination.WriteToStream(concreteLoadCombination, binaryWriter);
                    }
                }
                isDirty = false;
            }
            else
            {
                using (FileStream inputFileStream = File.Open(fileName, FileMode.Open, FileAccess.Read))
                {
                    string programCheck = "";
                    int fileVersion = 0, ii = 0;
                    BinaryReader binaryReader = new BinaryReader(inputFileStream);

                    programCheck = binaryReader.ReadString();
                    if (programCheck == Properties.Resources.ApplicationFileProgramName)
                    {
                        fileVersion = binaryReader.ReadInt32();
                        if (fileVersion == Constants.fileVersion)
                        {
                            // Runs only after the program name and version match, so a rejected
                            // file leaves the current project untouched. Stems and load
                            // combinations are appended with Add, so anything the lists still hold
                            // after this call stays ahead of the file's entries.
                            InitializeRetainMaster(true);

                            // read and prepare to serialize data specific to this program
                            units = binaryReader.ReadInt32();

                            heading = Heading.ReadFromStream(binaryReader);

                            // The activation state is passed to the material properties reader.
                            materialProperties = MaterialProperties.ReadFromStream(binaryReader, isActivated);

                            designCriteria = DesignCriteria.ReadFromStream(binaryReader);

                            loads = Loads.ReadFromStream(binaryReader);

                            footing = Footing.ReadFromStream(binaryReader);

                            blockCount = binaryReader.ReadInt32();

                            for (ii = 0; ii < blockCount; ii++)
                            {
                                stemList.Add(Stem.ReadFromStream(binaryReader));
                            }

                            wallRestraint = WallRestraint.ReadFromStream(binaryReader);

                            blockCount = binaryReader.ReadInt32();
                            for (ii = 0; ii < blockCount; ii++)
                            {
                                stabilityLoadCombinationsList.Add(LoadCombination.ReadFromStream(binaryReader));
                            }

                            blockCount = binaryReader.ReadInt32();
                            for (ii = 0; ii < blockCount; ii++)
                            {
                                masonryLoadCombinationsList.Add(LoadCombination.ReadFromStream(binaryReader));
                            }

                            blockCount = binaryReader.ReadInt32();
                            for (ii = 0; ii < blockCount; ii++)
                            {
                                concreteLoadCombinationsList.Add(LoadCombination.ReadFromStream(binaryReader));
                            }
                        }
                        else
                        {
                            // Nothing was read, so the open fails and the current project stays.
                            MessageBox.Show(string.Format(Properties.Resources.NotARetainMasterFileError, app.applicationName), app.applicationName, MessageBoxButton.OK);
                            return false;
                        }

                        // A completed read counts as unmodified and rebuilds the load grids and
                        // results from the loaded data.
                        isDirty = false;

                        InitializeLoadViewDisplayGrids();

                        calculateNow.DoCalculateNow(app, this);
                    }
                    else if (programCheck == Properties.Resources.OblatixRetainMasterApplicationNameV1)
                    {
                        MessageBox.Show(string.Format(Properties.Resources.NotARetainMasterFileError, app.applicationName), app.applicationName, MessageBoxButton.OK);
                        return false;
                    }
                    else
                    {
                        MessageBox.Show(string.Format(Properties.Resources.NotARetainMasterFileError,app.applicationName), app.applicationName, MessageBoxButton.OK);
                        return false;
                    }
                }
            }
            // Reached only after a successful write or read. The path goes into the recent-file
            // list and the window title.
            app.mrus.SetMrus(fileName);
            this.Title = app.applicationName + " - " + fileName;

            this.Cursor = Cursors.Arrow;
            return true;
        }

        /// <summary>
        /// Sets fileName only when the user confirms the dialog. The return value tells DoSave
        /// whether to write.
        /// </summary>
        private bool SetFileName()
        {
            SaveFileDialog saveFile = new SaveFileDialog();

            // Set filter for file extension and default file extension
            saveFile.FileName = Properties.Resources.DefaultFileName;
            saveFile.DefaultExt = Properties.Resources.DefaultFileExtension;
            saveFile.Filter = app.applicationName + Properties.Resources.DefaultFileFilter;

            // Display SaveFileDialog
            Nullable<bool> result = saveFile.ShowDialog();

            // Get the selected file name.
            if (result == true)
            {
                // Save Document
                fileName = saveFile.FileName;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Decides by the returned file name instead of the dialog result. No initial name is set,
        /// so a cancelled dialog leaves it empty and returns false.
        /// </summary>
        private bool GetFileName()
        {
            OpenFileDialog getFile = new OpenFileDialog();

            // Set filter for file extension and default file extension
            getFile.DefaultExt = Properties.Resources.DefaultFileExtension;
            getFile.Filter = app.applicationName + Properties.Resources.DefaultFileFilter;

            // Display OpenFileDialog
            getFile.ShowDialog();

            // Get the selected file name.
            if (getFile.FileName != string.Empty)
            {
                fileName = getFile.FileName;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Prints the fixed document that belongs to the selected tab, falling back to the full
        /// report. The print job label is the application name, the tab title and the report title.
        /// </summary>
        private void OnPrint(object sender, RoutedEventArgs e)
        {
            FixedDocument fixedDocument = resultsReportFixedDocument;
            string printLabel = app.applicationName + " ";

            if (!isActivated)
            {
                DemoMessage(Properties.Resources.DemoPrintTitle);
                return;
            }

            switch (DisplayTabs.SelectedIndex)
            {
                case Constants.tabSummaryId:
                    printLabel += Properties.Resources.TabResultsSummaryTitle + " ";
                    fixedDocument = resultsSummaryFixedDocument;
                    break;
                case Constants.tabDiagramsControllingId:
                    printLabel += Properties.Resources.TabResultsDiagramsControllingTitle + " ";
                    fixedDocument = resultsDiagramsControllingFixedDocument;
                    break;
                case Constants.tabDiagramsAllId:
                    printLabel += Properties.Resources.TabResultsDiagramsAllTitle + " ";
                    fixedDocument = resultsDiagramsAllFixedDocument;
                    break;
            }

            printLabel += Properties.Resources.TabResultsReportTitle;

            PrintDialog printDlg = new PrintDialog();

            printDlg.PageRangeSelection = System.Windows.Controls.PageRangeSelection.AllPages;
            // The page range offered in the dialog is limited to the document's page count.
            printDlg.MaxPage = (UInt32)fixedDocument.Pages.Count;
            printDlg.MinPage = 1;

            Nullable<bool> result = printDlg.ShowDialog();

            if (result == true)
            {
                // Print document
                if (printDlg.PageRangeSelection == PageRangeSelection.AllPages)
                {
                    printDlg.PrintDocument(fixedDocument.DocumentPaginator, printLabel);
                }
            }
        }

        /// <summary>
        /// Disables printing on the input tab. The null check covers queries that arrive before
        /// DisplayTabs is set.
        /// </summary>
        private void PrintCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (DisplayTabs != null && DisplayTabs.SelectedIndex == Constants.tabInputId)
            {
                e.CanExecute = false;
            }
            else
            {
                e.CanExecute = true;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Opens recent-file entry mruIndex. A null name from the list shows a file-missing
        /// message. Otherwise unsaved edits are offered for saving, the project is reset, and the
        /// file is read.
        /// </summary>
        private void OnMru(int mruIndex)
        {
            string fileNameString;

            if (!isActivated)
            {
                DemoMessage(Properties.Resources.DemoOpenTitle);
                return;
            }

            fileNameString = app.mrus.GetFileName(mruIndex);
            if (fileNameString == null)
            {
                MessageBox.Show(Properties.Resources.FileDoesNotExistError, app.applicationName, MessageBoxButton.OK);
                return;
            }

            if (!CheckSave())
            {
                return;
            }
            else
            {
                InitializeRetainMaster(true);
            }

            if (fileNameString != null)
            {
                fileName = fileNameString;
                if (DoOpen())
                {
                    DrawAll();
                }
            }
        }

        /// <summary>
        /// Each menu item N maps to zero-based index N-1. Its CanExecute is the boolean returned by
        /// SetMruMenuTitle for that index.
        /// </summary>
        private void OnMru1(object sender, RoutedEventArgs e) { OnMru(0); }

        private void Mru1CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = app.mrus.SetMruMenuTitle(this, 0);
            e.Handled = true;
        }

        private void OnMru2(object sender, RoutedEventArgs e) { OnMru(1); }

        private void Mru2CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = app.mrus.SetMruMenuTitle(this, 1);
            e.Handled = true;
        }

        private void OnMru3(object sender, RoutedEventArgs e) { OnMru(2); }

        private void Mru3CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = app.mrus.SetMruMenuTitle(this, 2);
            e.Handled = true;
        }

        private void OnMru4(object sender, RoutedEventArgs e) { OnMru(3); }

        private void Mru4CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = app.mrus.SetMruMenuTitle(this, 3);
            e.Handled = true;
        }

        private void OnMru5(object sender, RoutedEventArgs e) { OnMru(4); }

        private void Mru5CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = app.mrus.SetMruMenuTitle(this, 4);
            e.Handled = true;
        }

        private void OnMru6(object sender, RoutedEventArgs e) { OnMru(5); }

        private void Mru6CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = app.mrus.SetMruMenuTitle(this, 5);
            e.Handled = true;
        }

        private void OnMru7(object sender, RoutedEventArgs e) { OnMru(6); }

        private void Mru7CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = app.mrus.SetMruMenuTitle(this, 6);
            e.Handled = true;
        }

        private void OnMru8(object sender, RoutedEventArgs e) { OnMru(7); }

        private void Mru8CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = app.mrus.SetMruMenuTitle(this, 7);
            e.Handled = true;
        }

        private void OnExit(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// DoUndoRedo returns the entry, and SetUndoRedoObject applies it. Stem and units entries
        /// go through UpdateForStemChange. Every other type recalculates, marks the project
        /// modified and redraws here.
        /// </summary>
        private void OnUndo(object sender, RoutedEventArgs e)
        {
            UndoRedo undoRedo;

            undoRedo = undoRedoStack.DoUndoRedo(this, true);

            SetUndoRedoObject(undoRedo, true);

            if (undoRedo.GetObjectType() == Constants.undoRedoObjectTypeStem || undoRedo.GetObjectType() == Constants.undoRedoObjectTypeUnits)
            {
                UpdateForStemChange();
            }
            else
            {
                calculateNow.DoCalculateNow(app, this);
                isDirty = true;
                DrawAll();
            }
        }

        private void UndoCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // With nothing to undo, only the header is reset. CanExecute keeps its default false,
            // and the event is not marked handled.
            if (undoRedoStack == null || !undoRedoStack.CanUndo())
            {
                UndoMenu.Header = Properties.Resources.MenuUndoTitle;
                return;
            }
            else
            {
                // The header becomes the undo title followed by the action text, for example the
                // title plus " " plus the edit-footing text.
                UndoMenu.Header = Properties.Resources.MenuUndoTitle + GetUndoRedoMenuText(true);
                e.CanExecute = true;
                e.Handled = true;
            }
        }

        private void OnRedo(object sender, RoutedEventArgs e)
        {
            UndoRedo undoRedo;

            undoRedo = undoRedoStack.DoUndoRedo(this, false);

            SetUndoRedoObject(undoRedo, false);

            if (undoRedo.GetObjectType() == Constants.undoRedoObjectTypeStem || undoRedo.GetObjectType() == Constants.undoRedoObjectTypeUnits)
            {
                UpdateForStemChange();
            }
            else
            {
                calculateNow.DoCalculateNow(app, this);
                isDirty = true;
                DrawAll();
            }
        }

        private void RedoCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Mirrors UndoCanExecute for the redo stack.
            if (undoRedoStack == null || !undoRedoStack.CanRedo())
            {
                RedoMenu.Header = Properties.Resources.MenuRedoTitle;
                return;
            }

            RedoMenu.Header = Properties.Resources.MenuRedoTitle + GetUndoRedoMenuText(false);
            e.CanExecute = true;
            e.Handled = true;
        }

        /// <summary>
        /// Builds the action text from the type and the add, edit or delete kind that the stack
        /// reports through the ref arguments. Only stem entries use the add, edit or delete kind.
        /// An unmatched type yields a single space.
        /// </summary>
        private string GetUndoRedoMenuText(bool isUndo)
        {
            int objectType = 0;
            int addEditDelete = 0;
            string menuText = "";

            undoRedoStack.GetCurrentUndoRedoType(isUndo, ref objectType, ref addEditDelete);

            switch (objectType)
            {
                case Constants.undoRedoPreferencesType:
                    menuText = Properties.Resources.MenuUndoRedoEditPreferencesTitle;
                    break;
                case Constants.undoRedoHeadingType:
                    menuText = Properties.Resources.MenuUndoRedoEditHeadingTitle;
                    break;
                case Constants.undoRedoObjectTypeUnits:
                    menuText = Properties.Resources.MenuUndoRedoEditUnitsTitle;
                    break;
                case Constants.undoRedoMaterialPropertiesType:
                    menuText = Properties.Resources.MenuUndoRedoEditMaterialPropertiesTitle;
                    break;
                case Constants.undoRedoDesignCriteriaType:
                    menuText = Properties.Resources.MenuUndoRedoEditDesignCriteriaTitle;
                    break;
                case Constants.undoRedoLoadsType:
                    menuText = Properties.Resources.MenuUndoRedoEditLoadsTitle;
                    break;
                case Constants.undoRedoFootingType:
                    menuText = Properties.Resources.MenuUndoRedoEditFootingTitle;
                    break;
                case Constants.undoRedoObjectTypeStem:
                    switch (addEditDelete)
                    {
                        case Constants.undoRedoAdd:
                            menuText = Properties.Resources.MenuUndoRedoAddStemTitle;
                            break;
                        case Constants.undoRedoEdit:
                            menuText = Properties.Resources.MenuUndoRedoEditStemTitle;
                            break;
                        case Constants.undoRedoDelete:
                            menuText = Properties.Resources.MenuUndoRedoDeleteStemTitle;
                            break;
                    }
                    break;
                case Constants.undoRedoWallRestraintType:
                    menuText = Properties.Resources.MenuUndoRedoEditWallRestraintTitle;
                    break;
                case Constants.undoRedoStabilityLoadCombinationsType:
                    menuText = Properties.Resources.MenuUndoRedoEditStabilityLoadCombinationsTitle;
                    break;
                case Constants.undoRedoMasonryLoadCombinationsType:
                    menuText = Properties.Resources.MenuUndoRedoEditMasonryLoadCombinationsTitle;
                    break;
                case Constants.undoRedoConcreteLoadCombinationsType:
                    menuText = Properties.Resources.MenuUndoRedoEditConcreteLoadCombinationsTitle;
                    break;
            }
            return " " + menuText;
        }

        /// <summary>
        /// Returns the live object an undo or redo entry refers to, or null for an unknown type.
        /// For stems, a listIndex of -1 or past the end selects the last stem. With an empty
        /// stemList that index is -1, and ElementAt throws ArgumentOutOfRangeException.
        /// </summary>
        public object GetUndoRedoObject(int objectType, int listIndex)
        {
            object undoRedoObject = null;

            switch (objectType)
            {
                case Constants.undoRedoPreferencesType:
                    undoRedoObject = app.preferences;
                    break;
                case Constants.undoRedoHeadingType:
                    undoRedoObject = heading;
                    break;
                case Constants.undoRedoObjectTypeUnits:
                    undoRedoObject = units;
                    break;
                case Constants.undoRedoMaterialPropertiesType:
                    undoRedoObject = materialProperties;
                    break;
                case Constants.undoRedoDesignCriteriaType:
                    undoRedoObject = designCriteria;
                    break;
                case Constants.undoRedoLoadsType:
                    undoRedoObject = loads;
                    break;
                case Constants.undoRedoFootingType:
                    undoRedoObject = footing;
                    break;
                case Constants.undoRedoObjectTypeStem:
                    if (listIndex == -1 || listIndex >= stemList.Count)
                    {
                        listIndex = stemList.Count - 1;
                    }
                    undoRedoObject = stemList.ElementAt(listIndex);
                    break;
                case Constants.undoRedoWallRestraintType:
                    undoRedoObject = wallRestraint;
                    break;
                case Constants.undoRedoStabilityLoadCombinationsType:
                    undoRedoObject = stabilityLoadCombinationsList;
                    break;
                case Constants.undoRedoMasonryLoadCombinationsType:
                    undoRedoObject = masonryLoadCombinationsList;
                    break;
                case Constants.undoRedoConcreteLoadCombinationsType:
                    undoRedoObject = concreteLoadCombinationsList;
                    break;
            }

            return undoRedoObject;
        }
    }
}
