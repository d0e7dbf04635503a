using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace RetainMaster
{
    /// <summary>
    /// Drawing members: each writes the values this combination calculated into the cells of a
    /// results grid that its owner has created, or draws them on a diagrams canvas. The child for
    /// (row, column) of a results grid is grid.Children[column * numRows + row]. Values are held in
    /// English units and are converted here for display only.
    /// </summary>
    public partial class LoadCombination
    {
        /// <summary>
        /// Columns: 0 combination name, 1 SF overturning, 2 SF sliding, 3 required SF overturning /
        /// sliding, 4 eccentricity, 5 toe bearing, 6 heel bearing, 7 allowable soil bearing. Row 0 holds
        /// the titles, row 1 the units, row 2 the values. With a footing calculation error the owner
        /// merges columns 1 to 6 of row 2, and the message goes there.
        /// </summary>
        public void DrawResultsSummaryStabilityGrid(MainWindow mainWindow, Grid grid, int units, int numColumns, int numRows)
        {
            SetCellText(grid, numRows, 0, 0, Properties.Resources.ControllingStabilityLoadCombinationTitle);
            SetCellText(grid, numRows, 1, 0, Properties.Resources.ResultsSummaryStabilitySfOtTitle);
            SetCellText(grid, numRows, 2, 0, Properties.Resources.ResultsSummaryStabilitySfSlidingTitle);
            SetCellText(grid, numRows, 3, 0, Properties.Resources.ResultsSummaryStabilityAllowableSfTitle);
            SetCellText(grid, numRows, 4, 0, Properties.Resources.SfEccTitle);
            SetCellText(grid, numRows, 5, 0, Properties.Resources.ResultsSummaryStabilityToeBearingTitle);
            SetCellText(grid, numRows, 6, 0, Properties.Resources.ResultsSummaryStabilityHeelBearingTitle);
            SetCellText(grid, numRows, 7, 0, Properties.Resources.ResultsSummaryStabilityAllowableBearingTitle);

            SetCellText(grid, numRows, 4, 1, Utilities.GetUnitString(Constants.heightDecimalUnit, units, true));
            SetCellText(grid, numRows, 5, 1, Utilities.GetUnitString(Constants.bearingUnit, units, true));
            SetCellText(grid, numRows, 6, 1, Utilities.GetUnitString(Constants.bearingUnit, units, true));
            SetCellText(grid, numRows, 7, 1, Utilities.GetUnitString(Constants.bearingUnit, units, true));

            SetCellText(grid, numRows, 0, 2, name);
            if (footingCalculationError != Constants.noCalculationError)
            {
                SetCellText(grid, numRows, 1, 2, Utilities.GetCalculationErrorString(footingCalculationError));
                for (int column = 2; column < numColumns - 1; column++)
                {
                    SetCellText(grid, numRows, column, 2, "");
                }
            }
            else
            {
                SetCellText(grid, numRows, 1, 2, sfValues[Constants.sfOtType].ToString("N2"));
                SetCellText(grid, numRows, 2, 2, sfValues[Constants.sfSlidingType].ToString("N2"));
                SetCellText(grid, numRows, 3, 2, sfValues[Constants.sfOtAllowableType].ToString("N2") + "/" + sfValues[Constants.sfSlidingAllowableType].ToString("N2"));
                SetCellText(grid, numRows, 4, 2, ValueString(eccentricity, Constants.heightDecimalUnit, units, Constants.dimensionHeightDisplayDigits));
                SetCellText(grid, numRows, 5, 2, ValueString(toeBearing, Constants.bearingUnit, units, Constants.stressDisplayDigits));
                SetCellText(grid, numRows, 6, 2, ValueString(heelBearing, Constants.bearingUnit, units, Constants.stressDisplayDigits));
            }
            SetCellText(grid, numRows, numColumns - 1, 2, ValueString(sfValues[Constants.allowableBearingType], Constants.bearingUnit, units, Constants.stressDisplayDigits));
        }

        public void DrawResultsReportOtmGrid(Grid grid, int units, int numRows)
        {
            DrawResultsReportOtmRmGrid(grid, units, numRows, Constants.otmCalculationsListIndex, Properties.Resources.SfOtmTitle, Properties.Resources.OtmRmMomentAboutToeTitle);
        }

        public void DrawResultsReportRmGrid(Grid grid, int units, int numRows)
        {
            DrawResultsReportOtmRmGrid(grid, units, numRows, Constants.rmCalculationsListIndex, Properties.Resources.SfRmTitle, Properties.Resources.OtmRmMomentAboutToeTitle);
        }

        /// <summary>
        /// The moment list holds the moments about the stem base for a restrained wall. The grid has
        /// a fifth column, which stays empty.
        /// </summary>
        public void DrawResultsReportMomentGrid(Grid grid, int units, int numRows)
        {
            DrawResultsReportOtmRmGrid(grid, units, numRows, Constants.momentCalculationsListIndex, Properties.Resources.OtmRmMomentMomentTitle, Properties.Resources.OtmRmMomentMomentTitle);
        }

        /// <summary>
        /// Row 0 is the title, row 1 the column titles, row 2 the units; from row 3 one row per
        /// OtmRmResult of the list (title, force, arm, moment), the total being the last one. A zero
        /// force or arm is left blank, since rows such as applied moments or totals have none. Rows
        /// the list does not reach are cleared.
        /// </summary>
        private void DrawResultsReportOtmRmGrid(Grid grid, int units, int numRows, int listIndex, string title, string momentTitle)
        {
            List<OtmRmResult> otmRmResultList = otmRmCalculationsList[listIndex];
            OtmRmResult otmRmResult;
            int row;

            SetCellText(grid, numRows, 0, 0, title);
            SetCellText(grid, numRows, 1, 1, Properties.Resources.OtmRmForceTitle);
            SetCellText(grid, numRows, 2, 1, Properties.Resources.OtmRmArmTitle);
            SetCellText(grid, numRows, 3, 1, momentTitle);
            SetCellText(grid, numRows, 1, 2, Utilities.GetUnitString(Constants.shearAxialUnit, units, true));
            SetCellText(grid, numRows, 2, 2, Utilities.GetUnitString(Constants.heightDecimalUnit, units, true));
            SetCellText(grid, numRows, 3, 2, Utilities.GetUnitString(Constants.momentUnit, units, true));

            for (row = 3; row < numRows; row++)
            {
                if (row - 3 < otmRmResultList.Count)
                {
                    otmRmResult = otmRmResultList[row - 3];
                    SetCellText(grid, numRows, 0, row, otmRmResult.GetTitle());
                    SetCellText(grid, numRows, 1, row, otmRmResult.GetLoad() == 0 ? "" : ValueString(otmRmResult.GetLoad(), Constants.shearAxialUnit, units, Constants.loadDisplayDigits));
                    SetCellText(grid, numRows, 2, row, otmRmResult.GetArm() == 0 ? "" : ValueString(otmRmResult.GetArm(), Constants.heightDecimalUnit, units, Constants.dimensionHeightDisplayDigits));
                    SetCellText(grid, numRows, 3, row, ValueString(otmRmResult.GetMoment(), Constants.momentUnit, units, Constants.loadDisplayDigits));
                }
                else
                {
                    SetCellText(grid, numRows, 0, row, "");
                    SetCellText(grid, numRows, 1, row, "");
                    SetCellText(grid, numRows, 2, row, "");
                    SetCellText(grid, numRows, 3, row, "");
                }
            }
        }

        /// <summary>
        /// Rows 1 to 14 are title, value and unit (or required value); the overturning block starts at
        /// row 1, the sliding block (the force at the footing base against its resistance) at
        /// resultsSfSlidingRow and the bearing block four rows later. With wall restraint the
        /// overturning block gives the total horizontal load and the restraint reaction instead. Rows
        /// from resultsSfVerticalComponentRow are single lines: the vertical soil component flags
        /// that apply (Coulomb and Rankine only, as in the heel soil grid) and the calculation error.
        /// </summary>
        public void DrawResultsReportSfGrid(MainWindow mainWindow, Grid grid, int units, int numRows, int resultsSfSlidingRow, int resultsSfVerticalComponentRow)
        {
            Loads loads = mainWindow.GetLoads();
            bool useVerticalComponent = loads.GetSoilAnalysisType(true) == Constants.soilAnalysisTypeCoulombId || loads.GetSoilAnalysisType(true) == Constants.soilAnalysisTypeRankineId;
            string[,] rows = new string[numRows, Constants.numResultsSfColumns];
            string forceUnit = Utilities.GetUnitString(Constants.shearAxialUnit, units, false);
            string bearingUnit = Utilities.GetUnitString(Constants.bearingUnit, units, false);
            int row;

            rows[0, 0] = Properties.Resources.SfResultsTitle;

            if (!mainWindow.GetWallRestraint().GetUseWallRestraint())
            {
                SetSfRow(rows, 1, Properties.Resources.SfRmTitle, ValueString(totalRm, Constants.momentUnit, units, Constants.loadDisplayDigits), Utilities.GetUnitString(Constants.momentUnit, units, false));
                SetSfRow(rows, 2, Properties.Resources.SfOtmTitle, ValueString(totalOtm, Constants.momentUnit, units, Constants.loadDisplayDigits), Utilities.GetUnitString(Constants.momentUnit, units, false));
                SetSfRow(rows, 3, Properties.Resources.SfOverturningTitle, sfValues[Constants.sfOtType].ToString("N2"), Properties.Resources.CalculationGte + " " + sfValues[Constants.sfOtAllowableType].ToString("N2"));
            }
            else
            {
                SetSfRow(rows, 1, Properties.Resources.SfHorizontalReactionTitle, ValueString(totalHorizontalLoad, Constants.shearAxialUnit, units, Constants.loadDisplayDigits), forceUnit);
                SetSfRow(rows, 2, Properties.Resources.SfAtHorizontalRestraintTitle, ValueString(calculatedSoilValues[Constants.topReactionType], Constants.shearAxialUnit, units, Constants.loadDisplayDigits), forceUnit);
            }

            if (isRestrainedFromSliding)
            {
                SetSfRow(rows, resultsSfSlidingRow, Properties.Resources.SfRestrainedFromSlidingTitle, "", "");
            }
            else
            {
                SetSfRow(rows, resultsSfSlidingRow, Properties.Resources.SfSlidingResistanceTitle, ValueString(slidingResistance, Constants.shearAxialUnit, units, Constants.loadDisplayDigits), forceUnit);
                SetSfRow(rows, resultsSfSlidingRow + 1, Properties.Resources.SfAtFootingBaseTitle, ValueString(slidingForce, Constants.shearAxialUnit, units, Constants.loadDisplayDigits), forceUnit);
                SetSfRow(rows, resultsSfSlidingRow + 2, Properties.Resources.SfSlidingTitle, sfValues[Constants.sfSlidingType].ToString("N2"), Properties.Resources.CalculationGte + " " + sfValues[Constants.sfSlidingAllowableType].ToString("N2"));
            }

            row = resultsSfSlidingRow + 4;
            SetSfRow(rows, row, Properties.Resources.SfEccTitle, ValueString(eccentricity, Constants.heightDecimalUnit, units, Constants.dimensionHeightDisplayDigits), Utilities.GetUnitString(Constants.heightDecimalUnit, units, false));
            SetSfRow(rows, row + 1, Properties.Resources.SfActualToeBearingTitle, ValueString(toeBearing, Constants.bearingUnit, units, Constants.stressDisplayDigits), bearingUnit);
            SetSfRow(rows, row + 2, Properties.Resources.SfActualHeelBearingTitle, ValueString(heelBearing, Constants.bearingUnit, units, Constants.stressDisplayDigits), bearingUnit);
            SetSfRow(rows, row + 3, Properties.Resources.SfAllowableSoilBearingTitle, ValueString(sfValues[Constants.allowableBearingType], Constants.bearingUnit, units, Constants.stressDisplayDigits), bearingUnit);

            // The full-width rows show only their column 0 text.
            row = resultsSfVerticalComponentRow;
            if (useVerticalComponent && loads.GetSoilUseVerticalLoadProperty(Constants.soilUseVerticalComponentToResistOverturningType))
            {
                rows[row++, 0] = Properties.Resources.UseVerticalComponentToResistOverturningTitle;
            }
            if (useVerticalComponent && loads.GetSoilUseVerticalLoadProperty(Constants.soilUseVerticalComponentToResistSlidingType))
            {
                rows[row++, 0] = Properties.Resources.UseVerticalComponentToResistSlidingTitle;
            }
            if (useVerticalComponent && loads.GetSoilUseVerticalLoadProperty(Constants.soilUseVerticalComponentForBearingType))
            {
                rows[row++, 0] = Properties.Resources.UseVerticalComponentForBearingTitle;
            }
            if (footingCalculationError != Constants.noCalculationError && row < numRows)
            {
                rows[row, 0] = Utilities.GetCalculationErrorString(footingCalculationError);
            }

            // Every cell is written, so text from an earlier draw is cleared.
            for (row = 0; row < numRows; row++)
            {
                for (int column = 0; column < Constants.numResultsSfColumns; column++)
                {
                    SetCellText(grid, numRows, column, row, rows[row, column] ?? "");
                }
            }
        }

        /// <summary>
        /// Column 0 is the element, column 1 this combination's name, columns 2 to 9 d, Mu, Vu, Ru, As
        /// required, As maximum, vu and φVc. A footing or stem error goes in column 2, which the owner
        /// has merged across the value columns.
        /// </summary>
        public void DrawResultsConcreteGridRow(MainWindow mainWindow, Grid grid, int element, int stemIndex, int calculationValuesIndex, int units, int numColumns, int numRows, int row)
        {
            ConcreteCalculationValues concreteCalculationValues;
            int calculationError;

            if (element == Constants.stemElement)
            {
                calculationError = stemLoadList[stemIndex].GetCalculationError();
                concreteCalculationValues = stemLoadList[stemIndex].GetStemConcreteCalculationValuesList()[calculationValuesIndex];
            }
            else
            {
                calculationError = footingCalculationError;
                concreteCalculationValues = GetFootingConcreteCalculationValues(element);
            }

            SetCellText(grid, numRows, 0, row, GetElementName(mainWindow, element, stemIndex));
            SetCellText(grid, numRows, 1, row, name);
            if (calculationError != Constants.noCalculationError)
            {
                SetRowMessage(grid, numRows, numColumns, row, 2, Utilities.GetCalculationErrorString(calculationError));
                return;
            }

            SetCellText(grid, numRows, 2, row, ValueString(concreteCalculationValues.GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.d), Constants.thicknessDecimalUnit, units, Constants.dimensionThicknessDisplayDigits));
            SetCellText(grid, numRows, 3, row, ValueString(concreteCalculationValues.GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.Moment), Constants.momentUnit, units, Constants.loadDisplayDigits));
            SetCellText(grid, numRows, 4, row, ValueString(concreteCalculationValues.GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.Shear), Constants.shearAxialUnit, units, Constants.loadDisplayDigits));
            SetCellText(grid, numRows, 5, row, ValueString(concreteCalculationValues.GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.Ru), Constants.stressUnit, units, Constants.stressDisplayDigits));
            SetCellText(grid, numRows, 6, row, ValueString(concreteCalculationValues.GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.AsRequired), Constants.asSpacingUnit, units, Constants.asSpacingDigits));
            SetCellText(grid, numRows, 7, row, ValueString(concreteCalculationValues.GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.AsMax), Constants.asSpacingUnit, units, Constants.asSpacingDigits));
            SetCellText(grid, numRows, 8, row, ValueString(concreteCalculationValues.GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.Vu), Constants.stressUnit, units, Constants.stressDisplayDigits));
            SetCellText(grid, numRows, 9, row, ValueString(concreteCalculationValues.GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.PhiVc), Constants.stressUnit, units, Constants.stressDisplayDigits));
        }

        /// <summary>
        /// Column 0 is the stem, column 1 this combination's name, columns 2 to 14 d, axial, moment,
        /// shear, fa, Fa, fb, Fb, CSR, fs, Fs, fv and Fv. A stem error goes in column 2, which the owner
        /// has merged across the value columns.
        /// </summary>
        public void DrawResultsMasonryGridRow(MainWindow mainWindow, Grid grid, int stemIndex, int calculationValuesIndex, int units, int numColumns, int numRows, int row)
        {
            MasonryCalculationValues masonryCalculationValues = stemLoadList[stemIndex].GetStemMasonryCalculationValuesList()[calculationValuesIndex];
            int calculationError = stemLoadList[stemIndex].GetCalculationError();

            SetCellText(grid, numRows, 0, row, mainWindow.GetStemResultsName(stemIndex));
            SetCellText(grid, numRows, 1, row, name);
            if (calculationError != Constants.noCalculationError)
            {
                SetRowMessage(grid, numRows, numColumns, row, 2, Utilities.GetCalculationErrorString(calculationError));
                return;
            }

            SetCellText(grid, numRows, 2, row, ValueString(masonryCalculationValues.GetMasonryCalculationProperty(Constants.dType), Constants.thicknessDecimalUnit, units, Constants.dimensionThicknessDisplayDigits));
            SetCellText(grid, numRows, 3, row, ValueString(masonryCalculationValues.GetMasonryCalculationProperty(Constants.axialType), Constants.shearAxialUnit, units, Constants.loadDisplayDigits));
            SetCellText(grid, numRows, 4, row, ValueString(masonryCalculationValues.GetMasonryCalculationProperty(Constants.momentType), Constants.momentUnit, units, Constants.loadDisplayDigits));
            SetCellText(grid, numRows, 5, row, ValueString(masonryCalculationValues.GetMasonryCalculationProperty(Constants.shearType), Constants.shearAxialUnit, units, Constants.loadDisplayDigits));
            // Calculated properties 0 to 3 are fa, Fa, fb, Fb, 4 the CSR, 5 and 6 fs, Fs, 8 and 9 fv, Fv.
            for (int column = 6; column <= 14; column++)
            {
                int calculatedProperty = column < 13 ? column - 6 : column - 5;
                if (column == 10)
                {
                    SetCellText(grid, numRows, column, row, masonryCalculationValues.GetMasonryCalculationCalculatedProperty(calculatedProperty).ToString("N2"));
                }
                else
                {
                    SetCellText(grid, numRows, column, row, ValueString(masonryCalculationValues.GetMasonryCalculationCalculatedProperty(calculatedProperty), Constants.stressUnit, units, Constants.stressDisplayDigits));
                }
            }
        }

        /// <summary>
        /// Column 0 is the element, columns 1 to 3 the suggested bars (size at spacing, one line each),
        /// their As, and the temperature and shrinkage steel: the bar count of a concrete element, the
        /// horizontal steel area of a masonry stem. A row without suggestions gets its message in
        /// column 1, which the owner has merged. Returns true when a concrete element is designed with
        /// the spacing the user entered and none of its bars reaches the required As, which makes the
        /// owner show the "As input error" text.
        /// </summary>
        public bool DrawResultsRebarSpacingGridRow(MainWindow mainWindow, Grid grid, int element, int stemIndex, int calculationValuesIndex, int units, int numColumns, int numRows, int row)
        {
            List<RebarSpacing> rebarSpacingList;
            ConcreteCalculationValues concreteCalculationValues = null;
            bool useInputSpacing = false;
            string tsText;
            string message = GetElementMessage(mainWindow, element, stemIndex, calculationValuesIndex, out rebarSpacingList);

            SetCellText(grid, numRows, 0, row, GetElementName(mainWindow, element, stemIndex));
            if (message != null)
            {
                SetRowMessage(grid, numRows, numColumns, row, 1, message);
                return false;
            }

            if (element != Constants.stemElement)
            {
                useInputSpacing = mainWindow.GetFooting().GetFootingUseRebarSpacing(element);
                concreteCalculationValues = GetFootingConcreteCalculationValues(element);
            }
            else if (mainWindow.GetStemList()[stemIndex].GetStemMaterialType() == Constants.materialTypesConcreteId)
            {
                useInputSpacing = mainWindow.GetStemList()[stemIndex].GetStemUseConcreteRebarSpacing();
                concreteCalculationValues = stemLoadList[stemIndex].GetStemConcreteCalculationValuesList()[calculationValuesIndex];
            }

            if (concreteCalculationValues != null)
            {
                // The temperature and shrinkage entries hold a bar count where the others hold a spacing.
                tsText = string.Join("\n", concreteCalculationValues.GetRebarTsCountList().ConvertAll(x =>
                    x.GetRebarSpacingProperty(Constants.rebarSpacingRebarSpacingType).ToString("N0") + " - " + x.GetRebarSize()));
            }
            else
            {
                tsText = Utilities.CreateValueString(stemLoadList[stemIndex].GetStemMasonryCalculationValuesList()[calculationValuesIndex].GetMasonryCalculationCalculatedProperty(Constants.horizontalSteelType),
                    Constants.asSpacingUnit, units, Constants.asSpacingDigits, false, true, true);
            }

            SetCellText(grid, numRows, 1, row, string.Join("\n", rebarSpacingList.ConvertAll(x => x.GetRebarSize() + " @ " +
                Utilities.CreateValueString(x.GetRebarSpacingProperty(Constants.rebarSpacingRebarSpacingType), Constants.thicknessDecimalUnit, units, Constants.dimensionThicknessDisplayDigits, false, true, true))));
            SetCellText(grid, numRows, 2, row, string.Join("\n", rebarSpacingList.ConvertAll(x => ValueString(x.GetRebarSpacingProperty(Constants.rebarSpacingAreaSteelType), Constants.asSpacingUnit, units, Constants.asSpacingDigits))));
            SetCellText(grid, numRows, 3, row, tsText);

            return useInputSpacing && !rebarSpacingList.Exists(x => x.GetRebarSpacingProperty(Constants.rebarSpacingAreaSteelType) >=
                concreteCalculationValues.GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.AsRequired));
        }

        /// <summary>
        /// Column 0 is the element; columns 1 to 3 give, for each suggested bar, the embedment length
        /// with a hook (needed where the straight length runs off the end of the footing), into the
        /// element above (top) and into the element below (bottom). Lengths of 0 are not listed. A row
        /// without suggestions gets its message in column 1, which the owner has merged.
        /// </summary>
        public void DrawResultsEmbedmentGridRow(MainWindow mainWindow, Grid grid, int element, int stemIndex, int calculationValuesIndex, int units, int numColumns, int numRows, int row)
        {
            List<RebarSpacing> rebarSpacingList;
            string message = GetElementMessage(mainWindow, element, stemIndex, calculationValuesIndex, out rebarSpacingList);
            int[] hooks = new int[] { Constants.embedmentLengthHookType, Constants.embedmentLengthTopType, Constants.embedmentLengthBottomType };

            SetCellText(grid, numRows, 0, row, GetElementName(mainWindow, element, stemIndex));
            if (message != null)
            {
                SetRowMessage(grid, numRows, numColumns, row, 1, message);
                return;
            }

            for (int column = 1; column <= 3; column++)
            {
                int hook = hooks[column - 1];
                SetCellText(grid, numRows, column, row, string.Join("\n", rebarSpacingList.FindAll(x => x.GetEmbedmentLength(hook) != 0).ConvertAll(x =>
                    x.GetRebarSize() + ": " + Utilities.CreateValueString(x.GetEmbedmentLength(hook), Constants.thicknessDecimalUnit, units, Constants.dimensionThicknessDisplayDigits, false, true, true))));
            }
        }

        /// <summary>
        /// Called by Loads.DrawGeometryView on a diagrams canvas after the wall and this combination's
        /// loads are drawn. A stem canvas gets the shear and moment diagrams of the whole stem, drawn
        /// beside the heel soil, with their largest values under the footing; the other canvases get
        /// the soil bearing pressure under the footing. Every canvas gets the horizontal reactions at
        /// the footing base and at the wall restraint as arrows on the toe side, where
        /// SetScaleAndStartPoint kept room for their values.
        /// </summary>
        public void DrawResultsDiagram(Canvas view, Footing footing, Stem baseStem, WallRestraint wallRestraint, Loads loads, bool isStemCanvas, App app, MainWindow mainWindow)
        {
            int units = mainWindow.GetUnits();
            double scale = mainWindow.GetScale();
            Point startPoint = mainWindow.GetStartPoint();
            double toeWidth = footing.GetFootingProperty(Constants.toeWidthType) * 12.0;
            double footingWidth = toeWidth + baseStem.GetStemThickness(true, app) + footing.GetFootingProperty(Constants.heelWidthType) * 12.0;
            double footingBottomY = startPoint.Y + footing.GetFootingProperty(Constants.footingThicknessType) * scale;
            double halfDepth = Constants.vMDiagramDepth / 2.0 * scale;
            double x, y, maximum;

            // Reactions: the load arrow ends at the left edge of the drawing (toe soil included),
            // pointing toward the heel for a positive reaction, and its value is right aligned before
            // its tail. The restraint reaction is 0 without a wall restraint, and 0 draws nothing.
            x = startPoint.X - (6 + loads.GetSoilBaseWidth(Constants.footingToeElement, footing) - toeWidth) * scale;
            double[] reactionY = { footingBottomY, startPoint.Y - (mainWindow.GetTotalStemHeight() - wallRestraint.GetWallRestraintDistance()) * 12.0 * scale };
            double[] reactions = { calculatedSoilValues[Constants.baseReactionType], calculatedSoilValues[Constants.topReactionType] };
            for (int i = 0; i < reactions.Length; i++)
            {
                if (reactions[i] != 0)
                {
                    Utilities.DrawCanvasTextBlock(Math.Abs(reactions[i]), units, Constants.shearAxialUnit, Constants.loadDisplayDigits, "",
                        loads.DrawHorizontalLoadArrow(view, x, reactionY[i], mainWindow, reactions[i] < 0) - 1, reactionY[i], Constants.alignmentRight, Constants.alignmentMiddle, false, view);
                }
            }

            if (isStemCanvas)
            {
                // The axis stands 9 units right of the heel soil, with the diagrams vMDiagramDepth wide
                // about it; each diagram is scaled to its own largest value.
                List<StemVma> stemVmaList = new List<StemVma>();
                stemLoadList.ForEach(stemLoad => stemVmaList.AddRange(stemLoad.GetStemVmaList()));
                if (stemVmaList.Count == 0)
                {
                    return;
                }
                x = startPoint.X + (toeWidth + baseStem.GetStemThickness(true, app) + loads.GetSoilBaseWidth(Constants.footingHeelElement, footing) + 9) * scale + halfDepth;
                y = startPoint.Y - stemVmaList[stemVmaList.Count - 1].GetStemVmaProperty(Constants.stemVmaLocationType) * scale;
                Utilities.DrawCanvasLine(x, startPoint.Y, x, y, Constants.typeVMDiagramAxisLine, view, mainWindow);
                DrawStemDiagram(view, stemVmaList, Constants.stemVmaShearType, Constants.typeVMDiagramShearLine, x, startPoint.Y, halfDepth, scale, mainWindow);
                DrawStemDiagram(view, stemVmaList, Constants.stemVmaMomentType, Constants.typeVMDiagramMomentLine, x, startPoint.Y, halfDepth, scale, mainWindow);

                // The largest values, coloured as their diagrams, right aligned with them below the
                // footing, where the other canvases draw the bearing pressure: SetScaleAndStartPoint
                // keeps no width for text right of the drawing.
                x += halfDepth;
                y = footingBottomY + (footing.GetFootingProperty(Constants.keyDepthType) * 12.0 + 2) * scale;
                SetTextColor(Utilities.DrawCanvasTextBlock(GetStemDiagramMaximum(stemVmaList, Constants.stemVmaShearType), units, Constants.shearAxialUnit, Constants.loadDisplayDigits,
                    Properties.Resources.ResultsDiagramsStemShearTitle + " ", x, y, Constants.alignmentRight, Constants.alignmentTop, false, view), Constants.vMDiagramShearColor);
                y += new CanvasTextBlock(false, Constants.resultsDiagramsViewCanvasId) { Text = "12" }.MeasureText().Height;
                SetTextColor(Utilities.DrawCanvasTextBlock(GetStemDiagramMaximum(stemVmaList, Constants.stemVmaMomentType), units, Constants.momentUnit, Constants.loadDisplayDigits,
                    Properties.Resources.ResultsDiagramsStemMomentTitle + " ", x, y, Constants.alignmentRight, Constants.alignmentTop, false, view), Constants.vMDiagramMomentColor);
            }
            else
            {
                // Bearing pressure below the footing (and key), over the contact length the reactions
                // found, pressures scaled to half the diagram depth; the toe value sits inside the
                // diagram, the heel value after the footing's end.
                maximum = Math.Max(Math.Abs(toeBearing), Math.Abs(heelBearing));
                if (maximum == 0)
                {
                    return;
                }
                y = footingBottomY + (footing.GetFootingProperty(Constants.keyDepthType) * 12.0 + 2) * scale;
                x = startPoint.X + footingWidth * scale;
                double startX = startPoint.X + bearingStart * 12.0 * scale;
                double endX = startPoint.X + bearingEnd * 12.0 * scale;
                double startY = y + bearingStartPressure / maximum * halfDepth;
                double endY = y + bearingEndPressure / maximum * halfDepth;
                double heelY = y + heelBearing / maximum * halfDepth;
                Utilities.DrawCanvasLine(startPoint.X, y, x, y, Constants.typeVMDiagramAxisLine, view, mainWindow);
                Utilities.DrawCanvasLine(startX, y, startX, startY, Constants.typeVMDiagramAxisLine, view, mainWindow);
                Utilities.DrawCanvasLine(endX, y, endX, endY, Constants.typeVMDiagramAxisLine, view, mainWindow);
                Utilities.DrawCanvasLine(startX, startY, endX, endY, Constants.typeVMDiagramShearLine, view, mainWindow);
                Utilities.DrawCanvasTextBlock(toeBearing, units, Constants.bearingUnit, Constants.stressDisplayDigits, "", startPoint.X + 2, y + 1,
                    Constants.alignmentLeft, Constants.alignmentTop, false, view);
                Utilities.DrawCanvasTextBlock(heelBearing, units, Constants.bearingUnit, Constants.stressDisplayDigits, "", x + 2, heelY,
                    Constants.alignmentLeft, Constants.alignmentMiddle, false, view);
            }
        }

        /// <summary>
        /// Width SetScaleAndStartPoint keeps for text right of the drawing on the diagrams canvas: 0.
        /// DrawResultsDiagram keeps its texts within the drawing's width (the reactions in the room
        /// kept on the left, the stem maxima and the bearing pressures under the footing and the heel
        /// soil), and SetScaleAndStartPoint adds this width to the left margin without narrowing the
        /// width it scales to, so any width here would move the drawing off the canvas's right edge.
        /// </summary>
        public double GetCanvasMaxTextLineLength(int units, int canvasId)
        {
            return 0;
        }

        /// <summary>
        /// Row label: toe, heel or key element for 1, 2 and 4, the stem's results name for 0.
        /// </summary>
        private static string GetElementName(MainWindow mainWindow, int element, int stemIndex)
        {
            switch (element)
            {
                case Constants.footingToeElement:
                    return Properties.Resources.ResultsToeElementTitle;
                case Constants.footingHeelElement:
                    return Properties.Resources.ResultsHeelElementTitle;
                case Constants.footingKeyElement:
                    return Properties.Resources.ResultsKeyElementTitle;
                default:
                    return mainWindow.GetStemResultsName(stemIndex);
            }
        }

        /// <summary>
        /// Gives the suggested bars of a footing element or a stem section, and the message that
        /// replaces them, or null when they can be shown: a footing or stem calculation error, the
        /// element's own error, or no suggestion at all.
        /// </summary>
        private string GetElementMessage(MainWindow mainWindow, int element, int stemIndex, int calculationValuesIndex, out List<RebarSpacing> rebarSpacingList)
        {
            int calculationError;

            if (element != Constants.stemElement)
            {
                calculationError = footingCalculationError != Constants.noCalculationError ? footingCalculationError : GetFootingConcreteCalculationValues(element).GetCalculationError();
                rebarSpacingList = GetFootingConcreteCalculationValues(element).GetRebarSpacingList();
            }
            else
            {
                calculationError = stemLoadList[stemIndex].GetCalculationError();
                if (mainWindow.GetStemList()[stemIndex].GetStemMaterialType() == Constants.materialTypesConcreteId)
                {
                    rebarSpacingList = stemLoadList[stemIndex].GetStemConcreteCalculationValuesList()[calculationValuesIndex].GetRebarSpacingList();
                }
                else
                {
                    rebarSpacingList = stemLoadList[stemIndex].GetStemMasonryCalculationValuesList()[calculationValuesIndex].GetRebarSpacingList();
                }
            }

            if (calculationError != Constants.noCalculationError)
            {
                return Utilities.GetCalculationErrorString(calculationError);
            }
            if (rebarSpacingList == null || rebarSpacingList.Count == 0)
            {
                return Properties.Resources.CalculationErrorUnableToSuggestRebar;
            }
            return null;
        }

        /// <summary>
        /// Puts the message in the first cell of the row's merged span and clears the cells under it.
        /// </summary>
        private static void SetRowMessage(Grid grid, int numRows, int numColumns, int row, int firstColumn, string message)
        {
            SetCellText(grid, numRows, firstColumn, row, message);
            for (int column = firstColumn + 1; column < numColumns; column++)
            {
                SetCellText(grid, numRows, column, row, "");
            }
        }

        private static void SetSfRow(string[,] rows, int row, string title, string value, string unit)
        {
            rows[row, 0] = title;
            rows[row, 1] = value;
            rows[row, 2] = unit;
        }

        private static void SetCellText(Grid grid, int numRows, int column, int row, string text)
        {
            ((TextBlock)((Decorator)grid.Children[column * numRows + row]).Child).Text = text;
        }

        /// <summary>
        /// The value converted from English units and formatted, without its unit.
        /// </summary>
        private static string ValueString(double value, int unitType, int units, string digits)
        {
            return Utilities.ConvertUnit(value, unitType, units, Constants.fromDefaultUnit).ToString(digits);
        }

        /// <summary>
        /// Joins the stem sections' values of one property, offset from the axis at x by value /
        /// largest value × halfDepth, each at its height above the bottom stem base (baseY).
        /// </summary>
        private static void DrawStemDiagram(Canvas view, List<StemVma> stemVmaList, int property, int lineType, double x, double baseY, double halfDepth, double scale, MainWindow mainWindow)
        {
            double maximum = GetStemDiagramMaximum(stemVmaList, property);
            double lastX = x;
            double lastY = baseY;

            if (maximum == 0)
            {
                return;
            }
            foreach (StemVma stemVma in stemVmaList)
            {
                double pointX = x + stemVma.GetStemVmaProperty(property) / maximum * halfDepth;
                double pointY = baseY - stemVma.GetStemVmaProperty(Constants.stemVmaLocationType) * scale;
                Utilities.DrawCanvasLine(lastX, lastY, pointX, pointY, lineType, view, mainWindow);
                lastX = pointX;
                lastY = pointY;
            }
            Utilities.DrawCanvasLine(lastX, lastY, x, lastY, lineType, view, mainWindow);
        }

        /// <summary>
        /// The largest magnitude of one StemVma property over the list; 0 for an empty list.
        /// </summary>
        private static double GetStemDiagramMaximum(List<StemVma> stemVmaList, int property)
        {
            double maximum = 0;
            stemVmaList.ForEach(stemVma => maximum = Math.Max(maximum, Math.Abs(stemVma.GetStemVmaProperty(property))));
            return maximum;
        }

        private static void SetTextColor(CanvasTextBlock canvasTextBlock, byte[] color)
        {
            canvasTextBlock.Foreground = new SolidColorBrush(Color.FromArgb(color[0], color[1], color[2], color[3]));
        }
    }
}
