using System;
using System.Collections.Generic;
using System.IO;

namespace RetainMaster
{
    /// <summary>
    /// One load combination: a name, the factors D, L, S, W, E, H and the allowable stress increase.
    /// CalculateNow runs each selected combination through CalculateReactions, CalculateStemVma,
    /// CalculateFootingDesign and CalculateStemDesign; the results are read back through the getters
    /// and drawn by the DrawResults* members (LoadCombination.Drawing.cs). All values are in English units.
    /// </summary>
    public partial class LoadCombination
    {
        // Enums
        public enum LoadCombinationType
        {
            Stability = 0,              /*!< stability list, GetLoadCombinationsList(0) */
            DesignReverse = 1,          /*!< masonry list, GetLoadCombinationsList(1) */
            DesignForward = 2,          /*!< concrete list, GetLoadCombinationsList(2) */
            ConcreteToeDesign = 2,      /*!< controlling toe index, same value as DesignForward */
            ConcreteHeelDesign = 3,
            ConcreteKeyDesign = 4
        }

        /// <summary>
        /// Index of GetCsrValue; the values are those of the "Concrete Stress Ratio" group in Constants.
        /// Each ratio is demand over capacity, so above 1 fails.
        /// </summary>
        public enum CsrSequence
        {
            Otm2Rm1Slide = Constants.sfSlidingCsrType,  /*!< sliding: horizontal force / sliding resistance */
            OtmRm = Constants.bearingCsrType,           /*!< bearing: max soil pressure (from OTM and RM) / allowable */
            Rm = Constants.sfOtCsrType                  /*!< overturning: SF required / (RM / OTM) */
        }

        // Inputs
        private string name;
        /// <summary>
        /// Indexed by Constants.loadFactorDType..loadFactorHType (0..5 = D, L, S, W, E, H), then 6 = the
        /// allowable stress increase (1 or 1.333).
        /// </summary>
        private double[] loadFactors;
        private bool isSelected;

        // Results of CalculateReactions
        /// <summary>
        /// Three lists of OtmRmResult(title, load lb/ft, arm ft, moment lb-ft/ft), indexed by
        /// Constants.rmCalculationsListIndex (0: 12 items about the toe, then the "RM Total Abt Toe" row),
        /// otmCalculationsListIndex (1: 7 items about the toe at the underside of the footing, then the
        /// "OTM Total Abt Toe" row), momentCalculationsListIndex (2: 6 lateral items about the stem base,
        /// then horizontal force total, vertical force, moment loads, OTM total, restraint reaction with
        /// its moment, stem base shear). Every row is always present (zero when unused).
        /// </summary>
        private List<List<OtmRmResult>> otmRmCalculationsList;
        /// <summary>
        /// Slots 0..6: sfOtType (RM / OTM), sfOtAllowableType (required), sfSlidingType (resistance /
        /// force), sfSlidingAllowableType (required), 4 toe bearing (psf), 5 heel bearing (psf),
        /// allowableBearingType (psf, times the stress increase). GetCalculatedSoilValue(0..6).
        /// </summary>
        private double[] sfValues;
        /// <summary>Eccentricity of the vertical resultant from the footing centre, ft (+ toward the toe).</summary>
        private double eccentricity;
        /// <summary>Sum of factored resisting moments about the toe, lb-ft/ft.</summary>
        private double totalRm;
        /// <summary>Sum of factored overturning moments about the toe, lb-ft/ft.</summary>
        private double totalOtm;
        /// <summary>Sum of factored horizontal loads toward the toe on the whole wall, lb/ft.</summary>
        private double totalHorizontalLoad;
        /// <summary>Horizontal force the footing base must resist (total, or base reaction with restraint), lb/ft.</summary>
        private double slidingForce;
        /// <summary>Total sliding resistance (friction + passive), lb/ft.</summary>
        private double slidingResistance;
        /// <summary>True when the toe slab restrains the footing from sliding (Loads.GetUseSlab).</summary>
        private bool isRestrainedFromSliding;
        /// <summary>Indexed by (int)CsrSequence (0 bearing, 1 sliding, 3 overturning; 2 unused); dimensionless.</summary>
        private double[] csrValues;
        /// <summary>0 or a Constants.calculation*Error code (1..5) for footing and stability.</summary>
        private int footingCalculationError;
        /// <summary>Indexed by footing element id: 1 toe, 2 heel, 4 key (0 and 3 unused), never null.</summary>
        private ConcreteCalculationValues[] footingConcreteCalculationValues;
        /// <summary>One StemLoad per stem, same index as stemList (built by CalculateStemVma).</summary>
        private List<StemLoad> stemLoadList;
        /// <summary>
        /// Indices 7..14 per Constants (7 vertical point lb/ft, 8 moment lb-ft/ft, 9 horizontal point lb/ft,
        /// 10 horizontal distributed psf, 11 toe surcharge psf, 12 heel surcharge psf, 13 base reaction lb/ft,
        /// 14 top reaction lb/ft); 0..6 are unused here (sfValues holds them).
        /// </summary>
        private double[] calculatedSoilValues;
        /// <summary>
        /// 0 axial lb/ft, 1 total horizontal lb/ft, 2 wall base shear lb/ft, 3 base moment lb-ft/ft, all at
        /// the base of stemList[0] (Constants.totalVerticalLoadBaseType..otmWallBaseType).
        /// </summary>
        private double[] calculatedWallValues;
        /// <summary>Bearing pressure at the toe edge and the heel edge, psf (same as sfValues 4 and 5).</summary>
        private double toeBearing;
        private double heelBearing;
        /// <summary>
        /// Soil pressure under the footing, linear from bearingStartPressure at bearingStart to
        /// bearingEndPressure at bearingEnd (ft from the toe, psf), zero elsewhere.
        /// </summary>
        private double bearingStart;
        private double bearingEnd;
        private double bearingStartPressure;
        private double bearingEndPressure;

        public LoadCombination(string name, double d, double l, double s, double w, double e, double h,
            double stressIncrease, bool isSelected)
        {
            this.name = name;
            loadFactors = new double[] { d, l, s, w, e, h, stressIncrease };
            this.isSelected = isSelected;
            ClearResults();
        }

        /// <summary>
        /// Sets every result to its uncalculated value (zeros, empty lists), so the getters are safe
        /// on a combination that was never calculated.
        /// </summary>
        private void ClearResults()
        {
            otmRmCalculationsList = new List<List<OtmRmResult>>();
            for (int i = 0; i <= Constants.momentCalculationsListIndex; i++)
            {
                otmRmCalculationsList.Add(new List<OtmRmResult>());
            }
            sfValues = new double[Constants.allowableBearingType + 1];
            csrValues = new double[Constants.sfOtCsrType + 1];
            calculatedSoilValues = new double[Constants.topReactionType + 1];
            calculatedWallValues = new double[Constants.otmWallBaseType + 1];
            footingConcreteCalculationValues = new ConcreteCalculationValues[Constants.footingKeyElement + 1];
            for (int i = 0; i < footingConcreteCalculationValues.Length; i++)
            {
                footingConcreteCalculationValues[i] = new ConcreteCalculationValues();
            }
            stemLoadList = new List<StemLoad>();
            footingCalculationError = Constants.noCalculationError;
            eccentricity = totalRm = totalOtm = totalHorizontalLoad = 0.0;
            slidingForce = slidingResistance = 0.0;
            toeBearing = heelBearing = 0.0;
            bearingStart = bearingEnd = bearingStartPressure = bearingEndPressure = 0.0;
            isRestrainedFromSliding = false;
        }

        public string GetName()
        {
            return name;
        }

        public bool GetIsSelected()
        {
            return isSelected;
        }

        public void SetSelected(bool isSelected)
        {
            this.isSelected = isSelected;
        }

        /// <summary>
        /// 0..5 = D, L, S, W, E, H; 6 = allowable stress increase; other indices return 0.
        /// </summary>
        public double GetLoadFactor(int loadFactorType)
        {
            if (loadFactorType < 0 || loadFactorType >= loadFactors.Length)
            {
                return 0.0;
            }
            return loadFactors[loadFactorType];
        }

        /// <summary>
        /// Copies the inputs only; results are recalculated after every undo/redo.
        /// </summary>
        public LoadCombination Copy()
        {
            return new LoadCombination(name, loadFactors[0], loadFactors[1], loadFactors[2], loadFactors[3],
                loadFactors[4], loadFactors[5], loadFactors[6], isSelected);
        }

        /// <summary>
        /// Only the user inputs are written, in constructor order.
        /// </summary>
        public static void WriteToStream(LoadCombination loadCombination, BinaryWriter writer)
        {
            writer.Write(loadCombination.name);
            for (int i = 0; i < loadCombination.loadFactors.Length; i++)
            {
                writer.Write(loadCombination.loadFactors[i]);
            }
            writer.Write(loadCombination.isSelected);
        }

        public static LoadCombination ReadFromStream(BinaryReader reader)
        {
            string name = reader.ReadString();
            double d = reader.ReadDouble();
            double l = reader.ReadDouble();
            double s = reader.ReadDouble();
            double w = reader.ReadDouble();
            double e = reader.ReadDouble();
            double h = reader.ReadDouble();
            double stressIncrease = reader.ReadDouble();
            bool isSelected = reader.ReadBoolean();

            return new LoadCombination(name, d, l, s, w, e, h, stressIncrease, isSelected);
        }

        /// <summary>
        /// Factors, sums and checks the resisting and overturning items that Loads, Footing and Stem
        /// computed before: the factored load totals, the stem base values, the reactions, the RM, OTM
        /// and moment rows, the safety factors, bearing, the CSR values and the footing error. The
        /// stability checks (overturning, sliding, bearing against the allowable) set errors only when
        /// isStability is true; the design lists use the factored bearing pressures for footing design.
        /// </summary>
        public void CalculateReactions(App app, bool isStability, List<Stem> stemList, Footing footing, Loads loads,
            WallRestraint wallRestraint, DesignCriteria designCriteria, MaterialProperties materialProperties, MainWindow mainWindow)
        {
            ClearResults();

            double d = loadFactors[Constants.loadFactorDType];
            double h = loadFactors[Constants.loadFactorHType];
            // The lateral heel surcharge takes StemLoad's factor H / D on the D, L, S factored surcharge.
            double surchargeFactor = (d != 0.0) ? h / d : 0.0;
            bool useWallRestraint = wallRestraint.GetUseWallRestraint();
            double toeWidth = footing.GetFootingProperty(Constants.toeWidthType);
            double footingThickness = footing.GetFootingProperty(Constants.footingThicknessType) / 12.0;   // ft
            double footingWidth = toeWidth + stemList[0].GetStemThickness(true, app) / 12.0
                + footing.GetFootingProperty(Constants.heelWidthType);

            // Factored load totals (diagram labels)
            calculatedSoilValues[Constants.verticalPointLoadsTotalType] = Factored(loads.GetLoads(Constants.vpLoadsType), Constants.loadFactorDType, 5);
            calculatedSoilValues[Constants.momentLoadsTotalType] = Factored(loads.GetLoads(Constants.momentLoadsType), Constants.loadFactorDType, 5);
            calculatedSoilValues[Constants.horizontalPointLoadsTotalType] = Factored(loads.GetLoads(Constants.hpLoadsType), Constants.loadFactorWType, 2);
            calculatedSoilValues[Constants.horizontalDistributedLoadsTotalType] = Factored(loads.GetLoads(Constants.hdLoadsType), Constants.loadFactorWType, 2);
            calculatedSoilValues[Constants.toeSurchargeLoadsTotalType] = Factored(loads.GetLoads(Constants.tsLoadsType), Constants.loadFactorDType, 3);
            calculatedSoilValues[Constants.heelSurchargeLoadsTotalType] = Factored(loads.GetLoads(Constants.hsLoadsType), Constants.loadFactorDType, 3);

            // Resisting moments about the toe; weights take D, the vertical soil pressure components H.
            double stemRmLoad = 0.0;
            double stemRm = 0.0;
            foreach (Stem stem in stemList)
            {
                stemRmLoad += stem.GetStemCalculatedValue(Constants.stemRmLoadType);
                stemRm += stem.GetStemCalculatedValue(Constants.stemRmType);
            }
            List<OtmRmResult> rmList = otmRmCalculationsList[Constants.rmCalculationsListIndex];
            AddRow(rmList, Properties.Resources.OtmRmStemWeightsTitle, d * stemRmLoad, d * stemRm);
            AddRow(rmList, Properties.Resources.OtmRmFootingWeightTitle, d * footing.GetFootingCalculatedValue(Constants.footingRmLoadType),
                d * footing.GetFootingCalculatedValue(Constants.footingRmType));
            AddRow(rmList, Properties.Resources.OtmRmKeyWeightTitle, d * footing.GetFootingCalculatedValue(Constants.keyRmLoadType),
                d * footing.GetFootingCalculatedValue(Constants.keyRmType));
            AddRow(rmList, Properties.Resources.OtmRmHeelSoilWeightTitle, d * loads.GetSoilLoadCalculatedValue(Constants.soilRmLoadType), d * loads.GetSoilLoadCalculatedValue(Constants.soilRmType));
            AddRow(rmList, Properties.Resources.OtmRmHeelSaturatedSoilWeightTitle, d * loads.GetSoilLoadCalculatedValue(Constants.saturatedSoilRmLoadType), d * loads.GetSoilLoadCalculatedValue(Constants.saturatedSoilRmType));
            AddRow(rmList, Properties.Resources.OtmRmSoilSlopeWeightTitle, d * loads.GetSoilLoadCalculatedValue(Constants.soilSlopeRmLoadType), d * loads.GetSoilLoadCalculatedValue(Constants.soilSlopeRmType));
            AddRow(rmList, Properties.Resources.OtmRmToeSoilWeightTitle, d * loads.GetSoilLoadCalculatedValue(Constants.toeSoilRmLoadType), d * loads.GetSoilLoadCalculatedValue(Constants.toeSoilRmType));
            AddRow(rmList, Properties.Resources.OtmRmToeSurchargeLoadsTitle, Factored(loads.GetLoadCalculatedValue(Constants.tsLoadsRmLoadType), Constants.loadFactorDType, 3),
                Factored(loads.GetLoadCalculatedValue(Constants.tsLoadsRmType), Constants.loadFactorDType, 3));
            AddRow(rmList, Properties.Resources.OtmRmHeelSurchargeLoadsTitle, Factored(loads.GetLoadCalculatedValue(Constants.hsLoadsRmLoadType), Constants.loadFactorDType, 3),
                Factored(loads.GetLoadCalculatedValue(Constants.hsLoadsRmType), Constants.loadFactorDType, 3));
            AddRow(rmList, Properties.Resources.OtmRmVerticalPointLoadsTitle, calculatedSoilValues[Constants.verticalPointLoadsTotalType],
                Factored(loads.GetLoadCalculatedValue(Constants.vpLoadsRmType), Constants.loadFactorDType, 5));
            double baseLoad = 0.0;
            double baseRm = 0.0;
            foreach (OtmRmResult row in rmList)
            {
                baseLoad += row.GetLoad();
                baseRm += row.GetMoment();
            }
            double verticalActiveLoad = h * (loads.GetSoilLoadCalculatedValue(Constants.verticalActivePressureRmLoadType) + loads.GetSoilLoadCalculatedValue(Constants.verticalSaturatedActivePressureRmLoadType));
            double verticalActiveRm = h * (loads.GetSoilLoadCalculatedValue(Constants.verticalActivePressureRmType) + loads.GetSoilLoadCalculatedValue(Constants.verticalSaturatedActivePressureRmType));
            // The vertical components count against overturning only when "Use Vertical Comp. to Resist OTM" is set.
            double rmUse = loads.GetSoilUseVerticalLoadProperty(Constants.soilUseVerticalComponentToResistOverturningType) ? 1.0 : 0.0;
            AddRow(rmList, Properties.Resources.OtmRmVerticalActivePressureTitle, rmUse * h * loads.GetSoilLoadCalculatedValue(Constants.verticalActivePressureRmLoadType),
                rmUse * h * loads.GetSoilLoadCalculatedValue(Constants.verticalActivePressureRmType));
            AddRow(rmList, Properties.Resources.OtmRmVerticalSaturatedActivePressureTitle, rmUse * h * loads.GetSoilLoadCalculatedValue(Constants.verticalSaturatedActivePressureRmLoadType),
                rmUse * h * loads.GetSoilLoadCalculatedValue(Constants.verticalSaturatedActivePressureRmType));
            totalRm = baseRm + rmUse * verticalActiveRm;
            AddRow(rmList, Properties.Resources.OtmRmRmAboutToeTitle, baseLoad + rmUse * verticalActiveLoad, totalRm);

            // Overturning moments about the toe at the underside of the footing; soil pressure takes H.
            List<OtmRmResult> otmList = otmRmCalculationsList[Constants.otmCalculationsListIndex];
            AddRow(otmList, Properties.Resources.OtmRmActivePressureTitle, h * loads.GetSoilLoadCalculatedValue(Constants.soilOtmLoadType), h * loads.GetSoilLoadCalculatedValue(Constants.soilOtmType));
            AddRow(otmList, Properties.Resources.OtmRmSaturatedActivePressureTitle, h * loads.GetSoilLoadCalculatedValue(Constants.saturatedSoilOtmLoadType), h * loads.GetSoilLoadCalculatedValue(Constants.saturatedSoilOtmType));
            AddRow(otmList, Properties.Resources.OtmRmWaterPressureTitle, h * loads.GetSoilLoadCalculatedValue(Constants.waterOtmLoadType), h * loads.GetSoilLoadCalculatedValue(Constants.waterOtmType));
            AddRow(otmList, Properties.Resources.OtmRmHeelSurchargeLoadsTitle, surchargeFactor * Factored(loads.GetLoadCalculatedValue(Constants.hsLoadsOtmLoadType), Constants.loadFactorDType, 3),
                surchargeFactor * Factored(loads.GetLoadCalculatedValue(Constants.hsLoadsOtmType), Constants.loadFactorDType, 3));
            AddRow(otmList, Properties.Resources.OtmRmHorizontalPointLoadsTitle, calculatedSoilValues[Constants.horizontalPointLoadsTotalType],
                Factored(loads.GetLoadCalculatedValue(Constants.hpLoadsOtmType), Constants.loadFactorWType, 2));
            AddRow(otmList, Properties.Resources.OtmRmHorizontalDistributedLoadsTitle, Factored(loads.GetLoadCalculatedValue(Constants.hdLoadsOtmLoadType), Constants.loadFactorWType, 2),
                Factored(loads.GetLoadCalculatedValue(Constants.hdLoadsOtmType), Constants.loadFactorWType, 2));
            // A positive moment load overturns (toward the toe).
            AddRow(otmList, Properties.Resources.OtmRmMomentLoadsTitle, 0.0, calculatedSoilValues[Constants.momentLoadsTotalType]);
            foreach (OtmRmResult row in otmList)
            {
                totalHorizontalLoad += row.GetLoad();
                totalOtm += row.GetMoment();
            }
            AddRow(otmList, Properties.Resources.OtmRmOtmAboutToeTitle, totalHorizontalLoad, totalOtm);

            // Moments about the stem base (report grid of a restrained wall).
            List<OtmRmResult> momentList = otmRmCalculationsList[Constants.momentCalculationsListIndex];
            AddRow(momentList, Properties.Resources.OtmRmActivePressureTitle, h * loads.GetSoilLoadCalculatedValue(Constants.soilWallBaseOtmLoadType), h * loads.GetSoilLoadCalculatedValue(Constants.soilWallBaseOtmType));
            AddRow(momentList, Properties.Resources.OtmRmSaturatedActivePressureTitle, h * loads.GetSoilLoadCalculatedValue(Constants.saturatedSoilBaseOtmLoadType), h * loads.GetSoilLoadCalculatedValue(Constants.saturatedSoilBaseOtmType));
            AddRow(momentList, Properties.Resources.OtmRmWaterPressureTitle, h * loads.GetSoilLoadCalculatedValue(Constants.waterWallBaseOtmLoadType), h * loads.GetSoilLoadCalculatedValue(Constants.waterWallBaseOtmType));
            AddRow(momentList, Properties.Resources.OtmRmHeelSurchargeLoadsTitle, surchargeFactor * Factored(loads.GetLoadCalculatedValue(Constants.hsLoadsBaseOtmLoadType), Constants.loadFactorDType, 3),
                surchargeFactor * Factored(loads.GetLoadCalculatedValue(Constants.hsLoadsBaseOtmType), Constants.loadFactorDType, 3));
            AddRow(momentList, Properties.Resources.OtmRmHorizontalPointLoadsTitle, calculatedSoilValues[Constants.horizontalPointLoadsTotalType],
                Factored(loads.GetLoadCalculatedValue(Constants.hpLoadsBaseOtmType), Constants.loadFactorWType, 2));
            AddRow(momentList, Properties.Resources.OtmRmHorizontalDistributedLoadsTitle, Factored(loads.GetLoadCalculatedValue(Constants.hdLoadsOtmLoadType), Constants.loadFactorWType, 2),
                Factored(loads.GetLoadCalculatedValue(Constants.hdLoadsBaseOtmType), Constants.loadFactorWType, 2));

            // Stem base values: the lateral rows above (the same terms StemLoad removes going up), plus
            // the loads at the top.
            double baseHorizontalLoad = 0.0, lateralMoment = 0.0;
            foreach (OtmRmResult row in momentList)
            {
                baseHorizontalLoad += row.GetLoad();
                lateralMoment += row.GetMoment();
            }
            // Vertical point loads sit GetLoads(0)[5] inches toward the toe from the stem centre.
            double verticalForceMoment = calculatedSoilValues[Constants.verticalPointLoadsTotalType] * loads.GetLoads(Constants.vpLoadsType)[Constants.vpEcc] / 12.0;
            double wallBaseMoment = lateralMoment + verticalForceMoment + calculatedSoilValues[Constants.momentLoadsTotalType];
            // With restraint the base is pinned and the restraint, restraintHeight ft above the stem base,
            // takes wallBaseMoment / restraintHeight, so the stem moment closes at the top (StemLoad adds baseHorizontalLoad + wallBaseShear there).
            double restraintHeight = mainWindow.GetTotalStemHeight() - wallRestraint.GetWallRestraintDistance();
            double topReaction = 0.0;
            double wallBaseShear = baseHorizontalLoad;
            if (useWallRestraint && restraintHeight > 0.0)
            {
                topReaction = wallBaseMoment / restraintHeight;
                wallBaseShear = topReaction - baseHorizontalLoad;
            }
            calculatedWallValues[Constants.totalVerticalLoadBaseType] = d * stemRmLoad + calculatedSoilValues[Constants.verticalPointLoadsTotalType];
            calculatedWallValues[Constants.totalHorizontalLoadBaseType] = baseHorizontalLoad;
            calculatedWallValues[Constants.wallBaseShearType] = wallBaseShear;
            calculatedWallValues[Constants.otmWallBaseType] = wallBaseMoment;

            // Reactions: the horizontal force left for the footing base, and the restraint force.
            slidingForce = totalHorizontalLoad - topReaction;
            calculatedSoilValues[Constants.baseReactionType] = slidingForce;
            calculatedSoilValues[Constants.topReactionType] = topReaction;

            // Totals of the moments about the stem base.
            AddRow(momentList, Properties.Resources.OtmRmMomentHorizontalForceTitle, baseHorizontalLoad, lateralMoment);
            AddRow(momentList, Properties.Resources.OtmRmMomentVerticalForceTitle, calculatedSoilValues[Constants.verticalPointLoadsTotalType], verticalForceMoment);
            AddRow(momentList, Properties.Resources.OtmRmMomentLoadsTitle, 0.0, calculatedSoilValues[Constants.momentLoadsTotalType]);
            AddRow(momentList, Properties.Resources.OtmRmOtmMomentTitle, baseHorizontalLoad, wallBaseMoment);
            AddRow(momentList, Properties.Resources.OtmRmRmMomentTitle, topReaction, topReaction * Math.Max(restraintHeight, 0.0));
            AddRow(momentList, Properties.Resources.OtmRmMomentStemBaseShearTitle, baseHorizontalLoad - topReaction, 0.0);

            // Safety factors; the seismic minimums apply where E acts.
            bool isSeismic = loadFactors[Constants.loadFactorEType] != 0.0;
            sfValues[Constants.sfOtType] = (totalOtm > 0.0) ? totalRm / totalOtm : 0.0;
            sfValues[Constants.sfOtAllowableType] = designCriteria.GetDesignCriteriaProperty(isSeismic ?
                Constants.safetyFactorOverturningSeismicType : Constants.safetyFactorOverturningType);
            sfValues[Constants.sfSlidingAllowableType] = designCriteria.GetDesignCriteriaProperty(isSeismic ?
                Constants.safetyFactorSlidingSeismicType : Constants.safetyFactorSlidingType);

            // Sliding: friction on the vertical load plus passive pressure from the top of the toe soil,
            // less the height to ignore, down to the underside of the footing or of the key.
            isRestrainedFromSliding = loads.GetUseSlab();
            double frictionResistance = materialProperties.GetMaterialPropertiesProperty(Constants.coefficientFrictionType)
                * Math.Max(baseLoad + (loads.GetSoilUseVerticalLoadProperty(Constants.soilUseVerticalComponentToResistSlidingType) ? verticalActiveLoad : 0.0), 0.0);
            double passiveDepth = Math.Max(loads.GetSoilLoadProperty(Constants.toeSoilHeightType), 0.0) + footingThickness + footing.GetFootingProperty(Constants.keyDepthType);
            double ignoredDepth = Math.Min(Math.Max(loads.GetSoilLoadProperty(Constants.toeIgnoreSoilHeightType), 0.0), passiveDepth);
            double passiveResistance = loads.GetSoilLoadCalculatedValue(Constants.passivePressureType) * (passiveDepth * passiveDepth - ignoredDepth * ignoredDepth) / 2.0;
            slidingResistance = frictionResistance + passiveResistance;
            sfValues[Constants.sfSlidingType] = (slidingForce > 0.0) ? slidingResistance / slidingForce : 0.0;

            // Bearing: resultant from the toe, eccentricity from the footing centre (+ toward the toe),
            // trapezoid within B/6, triangle beyond. The restraint force acts toward the heel.
            double totalVerticalLoad = baseLoad + (loads.GetSoilUseVerticalLoadProperty(Constants.soilUseVerticalComponentForBearingType) ? verticalActiveLoad : 0.0);
            double bearingMoment = baseRm + (loads.GetSoilUseVerticalLoadProperty(Constants.soilUseVerticalComponentForBearingType) ? verticalActiveRm : 0.0)
                - totalOtm + topReaction * (restraintHeight + footingThickness);
            double resultant = (totalVerticalLoad > 0.0) ? bearingMoment / totalVerticalLoad : 0.0;
            eccentricity = footingWidth / 2.0 - resultant;
            bool isResultantInFooting = totalVerticalLoad > 0.0 && resultant > 0.0 && resultant < footingWidth;
            if (isResultantInFooting)
            {
                if (Math.Abs(eccentricity) <= footingWidth / 6.0)
                {
                    SetBearing(0.0, footingWidth, totalVerticalLoad / footingWidth * (1.0 + 6.0 * eccentricity / footingWidth),
                        totalVerticalLoad / footingWidth * (1.0 - 6.0 * eccentricity / footingWidth));
                }
                else if (eccentricity > 0.0)
                {
                    SetBearing(0.0, 3.0 * resultant, 2.0 * totalVerticalLoad / (3.0 * resultant), 0.0);
                }
                else
                {
                    SetBearing(footingWidth - 3.0 * (footingWidth - resultant), footingWidth, 0.0,
                        2.0 * totalVerticalLoad / (3.0 * (footingWidth - resultant)));
                }
            }
            toeBearing = BearingPressureAt(0.0);
            heelBearing = BearingPressureAt(footingWidth);
            sfValues[4] = toeBearing;
            sfValues[5] = heelBearing;
            sfValues[Constants.allowableBearingType] = materialProperties.GetMaterialPropertiesProperty(Constants.allowableSoilBearingType)
                * loadFactors[loadFactors.Length - 1];

            // Ratios, demand over capacity.
            csrValues[(int)CsrSequence.Rm] = Ratio(sfValues[Constants.sfOtAllowableType] * totalOtm, totalRm);
            csrValues[(int)CsrSequence.OtmRm] = Ratio(Math.Max(toeBearing, heelBearing), sfValues[Constants.allowableBearingType]);
            csrValues[(int)CsrSequence.Otm2Rm1Slide] = isRestrainedFromSliding ? 0.0 :
                Ratio(sfValues[Constants.sfSlidingAllowableType] * slidingForce, slidingResistance);

            if (isStability && !useWallRestraint && totalOtm >= totalRm && totalOtm > 0.0)
            {
                footingCalculationError = Constants.calculationOtmError;
            }
            else if (!isResultantInFooting)
            {
                footingCalculationError = Constants.calculationEccGtL2Error;
            }
            else if (isStability && !isRestrainedFromSliding && slidingForce > slidingResistance)
            {
                footingCalculationError = Constants.calculationHorizontalReactionError;
            }
            else if (isStability && Math.Max(toeBearing, heelBearing) > sfValues[Constants.allowableBearingType])
            {
                footingCalculationError = Constants.calculationBearingError;
            }
        }

        /// <summary>
        /// Builds one StemLoad per stem, bottom up; stem 0 starts from the wall values of
        /// CalculateReactions, every later stem from the previous one.
        /// </summary>
        public void CalculateStemVma(App app, MainWindow mainWindow, List<Stem> stemList, Footing footing, Loads loads,
            MaterialProperties materialProperties, WallRestraint wallRestraint)
        {
            stemLoadList = new List<StemLoad>();
            double lastHeight = 0.0;    // inches above the base of stemList[0]
            for (int i = 0; i < stemList.Count; i++)
            {
                StemLoad stemLoad = new StemLoad();
                stemLoad.SetStemLoad(app, mainWindow, this, i, stemList[i], footing, wallRestraint, loads,
                    materialProperties, lastHeight, (i == 0) ? null : stemLoadList[i - 1]);
                stemLoadList.Add(stemLoad);
                lastHeight += stemList[i].GetStemHeight() * 12.0;
            }
        }

        /// <summary>
        /// Strength design of the toe, heel and key (ACI 318) from the factored bearing pressures of
        /// CalculateReactions. Moments and shears are stored as magnitudes. The toe is a cantilever
        /// from the stem face (shear at d from it), the heel from the back face of the stem (shear at
        /// the face, soil pressure ignored when "Neglect Heel Bearing" is set), the key a cantilever
        /// down from the footing loaded by the passive pressure times H.
        /// </summary>
        public void CalculateFootingDesign(App app, MainWindow mainWindow, Stem baseStem, Footing footing, Loads loads,
            DesignCriteria designCriteria, MaterialProperties materialProperties, WallRestraint wallRestraint)
        {
            for (int i = 0; i < footingConcreteCalculationValues.Length; i++)
            {
                footingConcreteCalculationValues[i] = new ConcreteCalculationValues();
            }
            if (footingCalculationError != Constants.noCalculationError)
            {
                return;
            }

            int units = mainWindow.GetUnits();
            double d = loadFactors[Constants.loadFactorDType];
            double h = loadFactors[Constants.loadFactorHType];
            double thickness = footing.GetFootingProperty(Constants.footingThicknessType);    // in
            double toeWidth = footing.GetFootingProperty(Constants.toeWidthType);
            double heelWidth = footing.GetFootingProperty(Constants.heelWidthType);
            double stemFace = toeWidth + baseStem.GetStemThickness(true, app) / 12.0;        // back face, ft from the toe
            double footingWidth = stemFace + heelWidth;
            double footingWeight = d * materialProperties.GetMaterialPropertiesProperty(Constants.concreteWeightType) * thickness / 12.0;   // psf
            double minSteel = designCriteria.GetDesignCriteriaProperty(Constants.minSteelFootingType);
            double minTsSteel = designCriteria.GetDesignCriteriaProperty(Constants.minTsSteelFootingType);
            double upwardMoment;
            double upwardForce;

            // Toe: soil pressure up, footing, toe soil and toe surcharge down.
            double toeD = thickness - footing.GetFootingProperty(Constants.toeRebarClType);
            double toeLoad = footingWeight + Factored(loads.GetLoads(Constants.tsLoadsType), Constants.loadFactorDType, 3)
                + ((toeWidth > 0.0) ? d * loads.GetSoilLoadCalculatedValue(Constants.toeSoilRmLoadType) / toeWidth : 0.0);
            upwardForce = BearingForce(0.0, toeWidth, toeWidth, out upwardMoment);
            double toeMoment = Math.Abs(upwardMoment - toeLoad * toeWidth * toeWidth / 2.0);
            double shearLength = toeWidth - toeD / 12.0;
            double toeShear = (shearLength > 0.0) ? Math.Abs(BearingForce(0.0, shearLength, 0.0, out upwardMoment) - toeLoad * shearLength) : 0.0;
            DesignFootingElement(Constants.footingToeElement, toeShear, toeMoment, toeD, thickness, toeWidth * 12.0, toeWidth * 12.0,
                footing.GetFootingProperty(Constants.toeRebarSpacingType), false, footing, minSteel, minTsSteel, materialProperties, app, units);

            // Heel: footing, soil, slope wedge, surcharge and vertical soil components down, soil pressure up.
            double heelD = thickness - footing.GetFootingProperty(Constants.heelRebarClType);
            double heelShear = footingWeight * heelWidth;
            double heelMoment = footingWeight * heelWidth * heelWidth / 2.0;
            int[] heelSoil = { Constants.soilRmLoadType, Constants.soilRmArmType, Constants.saturatedSoilRmLoadType, Constants.saturatedSoilRmArmType };      // load and arm indices of the moist and saturated heel soil
            for (int i = 0; i < heelSoil.Length; i += 2)
            {
                double load = d * loads.GetSoilLoadCalculatedValue(heelSoil[i]);
                heelShear += load;
                heelMoment += load * (loads.GetSoilLoadCalculatedValue(heelSoil[i + 1]) - stemFace);
            }
            double slopeStart = d * loads.GetSoilLoadCalculatedValue(Constants.vuSoilSlopeStartLoadType);
            double slopeEnd = d * loads.GetSoilLoadCalculatedValue(Constants.vuSoilSlopeEndLoadType);
            heelShear += (slopeStart + slopeEnd) / 2.0 * heelWidth;
            slopeStart = d * loads.GetSoilLoadCalculatedValue(Constants.muSoilSlopeStartLoadType);
            slopeEnd = d * loads.GetSoilLoadCalculatedValue(Constants.muSoilSlopeEndLoadType);
            heelMoment += heelWidth * heelWidth * (slopeStart + 2.0 * slopeEnd) / 6.0;
            double surchargeLoad = Factored(loads.GetLoadCalculatedValue(Constants.hsLoadsRmLoadType), Constants.loadFactorDType, 3);
            heelShear += surchargeLoad;
            heelMoment += surchargeLoad * (loads.GetSoilLoadCalculatedValue(Constants.hsLoadsRmArmType) - stemFace);
            if (loads.GetSoilUseVerticalLoadProperty(Constants.soilUseVerticalComponentForBearingType))
            {
                double verticalLoad = h * (loads.GetSoilLoadCalculatedValue(Constants.verticalActivePressureRmLoadType) + loads.GetSoilLoadCalculatedValue(Constants.verticalSaturatedActivePressureRmLoadType));
                heelShear += verticalLoad;
                heelMoment += verticalLoad * heelWidth;
            }
            if (!designCriteria.GetNeglectHeelBearing())
            {
                heelShear -= BearingForce(stemFace, footingWidth, stemFace, out upwardMoment);
                heelMoment -= upwardMoment;
            }
            DesignFootingElement(Constants.footingHeelElement, Math.Abs(heelShear), Math.Abs(heelMoment), heelD, thickness, heelWidth * 12.0, heelWidth * 12.0,
                footing.GetFootingProperty(Constants.heelRebarSpacingType), heelD > Constants.topBarDepth, footing, minSteel, minTsSteel,
                materialProperties, app, units);

            // Key: passive pressure from the key top to its bottom (depths below the toe soil surface).
            if (footing.GetFootingUseKey())
            {
                double keyWidth = footing.GetFootingProperty(Constants.keyWidthType);
                double keyDepth = footing.GetFootingProperty(Constants.keyDepthType);
                double keyTop = Math.Max(loads.GetSoilLoadProperty(Constants.toeSoilHeightType), 0.0) + thickness / 12.0;
                double keyBottom = keyTop + keyDepth;
                double pressureTop = Math.Max(keyTop, Math.Min(Math.Max(loads.GetSoilLoadProperty(Constants.toeIgnoreSoilHeightType), 0.0), keyBottom));
                double passivePressure = h * loads.GetSoilLoadCalculatedValue(Constants.passivePressureType);
                double keyShear = passivePressure * (keyBottom * keyBottom - pressureTop * pressureTop) / 2.0;
                double keyMoment = passivePressure * ((Math.Pow(keyBottom, 3) - Math.Pow(pressureTop, 3)) / 3.0
                    - keyTop * (keyBottom * keyBottom - pressureTop * pressureTop) / 2.0);
                DesignFootingElement(Constants.footingKeyElement, Math.Abs(keyShear), Math.Abs(keyMoment),
                    keyWidth - footing.GetFootingProperty(Constants.keyRebarClType), keyWidth, keyDepth * 12.0, thickness,
                    footing.GetFootingProperty(Constants.keyRebarSpacingType), false, footing, minSteel, minTsSteel, materialProperties, app, units);
            }
        }

        /// <summary>
        /// Designs every section of every stem: concrete by strength design (ACI 318, signed moments
        /// kept), masonry by allowable stress design (ACI 530 / TMS 402, cracked section, allowables
        /// times the stress increase). Every masonry section gets its one rebar spacing entry.
        /// </summary>
        public void CalculateStemDesign(App app, MainWindow mainWindow, List<Stem> stemList, WallRestraint wallRestraint,
            MaterialProperties materialProperties, DesignCriteria designCriteria, int units)
        {
            double b = Constants.bWidth;
            double stressIncrease = loadFactors[loadFactors.Length - 1];
            double fm = materialProperties.GetMaterialPropertiesProperty(Constants.fmType);
            double fs = materialProperties.GetMaterialPropertiesProperty(Constants.fsType);
            List<Rebar> rebarList = app.GetRebarList(units);

            for (int i = 0; i < stemLoadList.Count && i < stemList.Count; i++)
            {
                Stem stem = stemList[i];
                List<StemVma> stemVmaList = stemLoadList[i].GetStemVmaList();
                // Only the base stem's bars end in the footing; the top stem has nothing above it.
                double room = (i == 0) ? mainWindow.GetFooting().GetFootingProperty(Constants.footingThicknessType) : double.PositiveInfinity;
                bool hasAbove = i < stemList.Count - 1;
                if (stem.GetStemMaterialType() == Constants.materialTypesConcreteId)
                {
                    List<ConcreteCalculationValues> concreteList = stemLoadList[i].GetStemConcreteCalculationValuesList();
                    for (int k = 0; k < concreteList.Count; k++)
                    {
                        ConcreteCalculationValues ccv = concreteList[k];
                        int error = DesignConcrete(ccv, ccv.GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.Shear),
                            ccv.GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.Moment),
                            ccv.GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.d), stemVmaList[k].GetStemVmaProperty(Constants.stemVmaThicknessType),
                            designCriteria.GetDesignCriteriaProperty(Constants.minSteelConcreteWallType),
                            designCriteria.GetDesignCriteriaProperty(Constants.minTsSteelConcreteWallType), stem.GetStemHeight() * 12.0,
                            stem.GetStemRebarSize(), stem.GetStemUseConcreteRebarSpacing() ? stem.GetStemConcreteRebarSpacing() : 0.0,
                            false, room, hasAbove, true, materialProperties, app, units);
                        // A section without a design is the stem's error too (the results merge the row by it),
                        // unless StemLoad already set one.
                        if (error != Constants.noCalculationError && stemLoadList[i].GetCalculationError() == Constants.noCalculationError)
                        {
                            stemLoadList[i].SetCalculationError(error);
                        }
                    }
                    continue;
                }

                // Masonry: axial Fa by slenderness (h / r, effective height k times the stem height),
                // Fb = 0.45 f'm, Fs, Fv = gamma times sqrt(f'm) at most 50 psi; n = Es / (900 f'm).
                double thickness = stem.GetStemThickness(true, app);
                double equivalentThickness = stem.GetEquivalentThickness(app);
                double r = stem.GetR(app);
                double effectiveHeight = (wallRestraint.GetUseWallRestraint() ? Constants.kRestrained : Constants.kCantilevered) * stem.GetStemHeight() * 12.0;
                double faAllowable = 0.25 * fm * stressIncrease * ((effectiveHeight / r <= 99.0) ?
                    1.0 - Math.Pow(effectiveHeight / (140.0 * r), 2) : Math.Pow(70.0 * r / effectiveHeight, 2));
                double fbAllowable = 0.45 * fm * stressIncrease;
                double fsAllowable = fs * stressIncrease;
                double fvAllowable = (stem.GetStemMasonryGroutSolid() ? Constants.fvGammaSolidGrout : Constants.fvGammaNotSolidGrout)
                    * Math.Min(Math.Sqrt(fm), Constants.aci530FvMax) * stressIncrease;
                double n = Constants.es / (Constants.ibcEmMultiplier * fm);
                double spacing = app.GetMasonryRebarSpacingList().Find(x => x.GetId() == stem.GetStemMasonryRebarSpacing()).GetSpacing(0);
                double minAs = designCriteria.GetDesignCriteriaProperty(Constants.minSteelMasonryWallType) * b * thickness;
                int rebarSize = stem.GetStemRebarSize();
                foreach (MasonryCalculationValues mcv in stemLoadList[i].GetStemMasonryCalculationValuesList())
                {
                    double moment = Math.Abs(mcv.GetMasonryCalculationProperty(Constants.momentType)) * 12.0;    // lb-in/ft
                    double depth = mcv.GetMasonryCalculationProperty(Constants.dType);
                    double fa = mcv.GetMasonryCalculationProperty(Constants.axialType) / (equivalentThickness * b);
                    double fv = (depth > 0.0) ? Math.Abs(mcv.GetMasonryCalculationProperty(Constants.shearType)) / (b * depth) : 0.0;
                    Rebar bar = null;
                    double areaSteel = 0.0;
                    double fb = 0.0;
                    double fsActual = 0.0;
                    // The chosen size, or the smallest size that passes at this spacing (else the largest).
                    foreach (Rebar rebar in rebarList)
                    {
                        double area = rebar.GetRebarProperty(Constants.rebarAreaType);
                        if (area <= 0.0 || (rebarSize > 0 && rebar.GetRebarId() != rebarSize))
                        {
                            continue;
                        }
                        bar = rebar;
                        areaSteel = area * b / spacing;
                        fb = 0.0;
                        fsActual = 0.0;
                        if (depth > 0.0)
                        {
                            double rhoN = areaSteel / (b * depth) * n;
                            double kd = Math.Sqrt(rhoN * rhoN + 2.0 * rhoN) - rhoN;
                            double j = 1.0 - kd / 3.0;
                            fb = 2.0 * moment / (j * kd * b * depth * depth);
                            fsActual = moment / (areaSteel * j * depth);
                        }
                        if (fa / faAllowable + fb / fbAllowable <= 1.0 && fsActual <= fsAllowable && areaSteel >= minAs)
                        {
                            break;
                        }
                    }
                    if (bar == null)
                    {
                        continue;
                    }
                    mcv.SetMasonryCalculationValues(fv, fvAllowable, fa, faAllowable, fb, fbAllowable, fsActual, fsAllowable,
                        bar.GetRebarName(), bar.GetRebarProperty(Constants.rebarNominalDiameterType),
                        bar.GetRebarProperty(Constants.rebarActualDiameterType), bar.GetRebarProperty(Constants.rebarAreaType), spacing, areaSteel);
                    mcv.SetHorizontalSteel(designCriteria.GetDesignCriteriaProperty(Constants.minTsSteelMasonryWallType) * b * thickness);
                    SetEmbedmentLengths(mcv.GetRebarSpacingList()[0], bar, false, true, room, hasAbove, true, materialProperties, units);
                }
            }
        }

        /// <summary>
        /// Sum of the load factors from firstFactor on times the values, e.g. D, L, S times a surcharge array.
        /// </summary>
        private double Factored(double[] values, int firstFactor, int count)
        {
            double total = 0.0;
            for (int i = 0; i < count && i < values.Length; i++)
            {
                total += loadFactors[firstFactor + i] * values[i];
            }
            return total;
        }

        private static void AddRow(List<OtmRmResult> list, string title, double load, double moment)
        {
            list.Add(new OtmRmResult(title, load, (load != 0.0) ? moment / load : 0.0, moment));
        }

        /// <summary>
        /// demand / capacity; with no capacity, MaxValue if there is a demand, else 0.
        /// </summary>
        private static double Ratio(double demand, double capacity)
        {
            if (capacity > 0.0)
            {
                return demand / capacity;
            }
            return (demand > 0.0) ? double.MaxValue : 0.0;
        }

        private void SetBearing(double start, double end, double startPressure, double endPressure)
        {
            bearingStart = start;
            bearingEnd = end;
            bearingStartPressure = startPressure;
            bearingEndPressure = endPressure;
        }

        private double BearingPressureAt(double x)
        {
            if (bearingEnd <= bearingStart || x < bearingStart || x > bearingEnd)
            {
                return 0.0;
            }
            return bearingStartPressure + (bearingEndPressure - bearingStartPressure) * (x - bearingStart) / (bearingEnd - bearingStart);
        }

        /// <summary>
        /// Soil pressure force between a and b (ft from the toe), lb/ft, and its moment about x = p.
        /// </summary>
        private double BearingForce(double a, double b, double p, out double moment)
        {
            double x1 = Math.Max(a, bearingStart);
            double x2 = Math.Min(b, bearingEnd);
            moment = 0.0;
            if (x2 <= x1)
            {
                return 0.0;
            }
            double q1 = BearingPressureAt(x1);
            double q2 = BearingPressureAt(x2);
            double force = (q1 + q2) / 2.0 * (x2 - x1);
            double centroid = (q1 + q2 > 0.0) ? x1 + (x2 - x1) * (q1 + 2.0 * q2) / (3.0 * (q1 + q2)) : (x1 + x2) / 2.0;
            moment = force * Math.Abs(p - centroid);
            return force;
        }

        /// <summary>
        /// Stores Vu, Mu and d of a footing element and designs it; a design error becomes the footing error.
        /// room is the length (in) the bars have to the end of the footing.
        /// </summary>
        private void DesignFootingElement(int element, double shear, double moment, double d, double h, double tsLength,
            double room, double rebarSpacing, bool isTopBar, Footing footing, double minSteel, double minTsSteel,
            MaterialProperties materialProperties, App app, int units)
        {
            ConcreteCalculationValues ccv = footingConcreteCalculationValues[element];
            ccv.SetActualValues(shear, moment, d);
            int error = DesignConcrete(ccv, shear, moment, d, h, minSteel, minTsSteel, tsLength, footing.GetFootingRebarSize(element),
                footing.GetFootingUseRebarSpacing(element) ? rebarSpacing : 0.0, isTopBar, room, true, false, materialProperties, app, units);
            if (error != Constants.noCalculationError)
            {
                footingCalculationError = error;
            }
        }

        /// <summary>
        /// ACI 318 strength design of a 12 in wide strip: Ru = Mu / (0.9 b d²), rho from Ru and m, As
        /// required at least the minimum ratio times b h, As max 0.75 of balanced, vu against
        /// 0.75 · 2 sqrt(f'c). Suggests up to maximumAsSpacingCount bars (the chosen size only when
        /// rebarSize > 0, at rebarSpacing when it is > 0) with spacing in inches and As in in²/ft, and
        /// T&S bars whose spacing slot holds the bar count over tsLength (in) and As the total area.
        /// room, hasAbove and hasBelow go to SetEmbedmentLengths. Returns 0 or calculationInfiniteAsError.
        /// </summary>
        private int DesignConcrete(ConcreteCalculationValues ccv, double shear, double moment, double d, double h, double minSteel,
            double minTsSteel, double tsLength, int rebarSize, double rebarSpacing, bool isTopBar, double room, bool hasAbove, bool hasBelow,
            MaterialProperties materialProperties, App app, int units)
        {
            double b = Constants.bWidth;
            double fc = materialProperties.GetMaterialPropertiesProperty(Constants.fcType);
            double fy = materialProperties.GetMaterialPropertiesProperty(Constants.fyType);
            double m = materialProperties.GetMaterialPropertiesProperty(Constants.mType);
            double phiVc = 0.75 * 2.0 * Math.Sqrt(fc);
            double vu = 0.0;
            double ru = 0.0;
            double asRequired = 0.0;
            int error = Constants.calculationInfiniteAsError;
            if (d > 0.0)
            {
                vu = Math.Abs(shear) / (b * d);
                ru = Math.Abs(moment) * 12.0 / (0.9 * b * d * d);
                double root = 1.0 - 2.0 * m * ru / fy;
                if (root >= 0.0)
                {
                    asRequired = Math.Max((1.0 - Math.Sqrt(root)) / m * b * d, minSteel * b * h);
                    error = Constants.noCalculationError;
                }
            }
            double strainStress = Constants.steelStrain * Constants.es;
            double asMaximum = 0.75 * 0.85 * materialProperties.GetMaterialPropertiesProperty(Constants.beta1Type) * fc / fy
                * strainStress / (strainStress + fy) * b * Math.Max(d, 0.0);
            ccv.SetConcreteCalculationValues(vu, phiVc, vu / phiVc, ru, asRequired, asMaximum, error);
            ccv.GetRebarSpacingList().Clear();
            ccv.GetRebarTsCountList().Clear();
            if (error != Constants.noCalculationError)
            {
                return error;
            }

            double tsArea = minTsSteel * h * tsLength;
            foreach (Rebar rebar in app.GetRebarList(units))
            {
                double area = rebar.GetRebarProperty(Constants.rebarAreaType);
                if (area <= 0.0)
                {
                    continue;
                }
                if ((rebarSize <= 0 || rebar.GetRebarId() == rebarSize) && ccv.GetRebarSpacingList().Count < Constants.maximumAsSpacingCount)
                {
                    double spacing = (rebarSpacing > 0.0) ? rebarSpacing : Utilities.RoundAsSpacing(Math.Min((asRequired > 0.0) ?
                        area * b / asRequired : Constants.maximumAsSpacing, Constants.maximumAsSpacing), units);
                    if (spacing >= Constants.minimumAsSpacing)
                    {
                        RebarSpacing rebarSpacingEntry = NewRebarSpacing(rebar, spacing, area * b / spacing);
                        SetEmbedmentLengths(rebarSpacingEntry, rebar, isTopBar, false, room, hasAbove, hasBelow, materialProperties, units);
                        ccv.GetRebarSpacingList().Add(rebarSpacingEntry);
                    }
                }
                if (ccv.GetRebarTsCountList().Count < Constants.maximumAsSpacingCount)
                {
                    double count = Math.Max(Constants.minimumTsRebarCount, Math.Ceiling(tsArea / area));
                    ccv.GetRebarTsCountList().Add(NewRebarSpacing(rebar, count, count * area));
                }
            }
            return error;
        }

        private static RebarSpacing NewRebarSpacing(Rebar rebar, double spacing, double areaSteel)
        {
            RebarSpacing rebarSpacing = new RebarSpacing();
            rebarSpacing.SetRebarSpacing(rebar.GetRebarName(), rebar.GetRebarProperty(Constants.rebarNominalDiameterType),
                rebar.GetRebarProperty(Constants.rebarActualDiameterType), rebar.GetRebarProperty(Constants.rebarAreaType), spacing, areaSteel);
            return rebarSpacing;
        }

        /// <summary>
        /// Embedment lengths in inches: ACI 318 straight development fy·psi·lambda·gamma / (20 sqrt(f'c))·db
        /// (gamma 0.8 up to #6 / 20M, the location factor 1.3 for top bars), hooked 0.02·fy / sqrt(f'c)·db
        /// (0.7 up to #11 / 35M, at least 8 db and 6 in); masonry straight bars 0.002·db·fs (IBC), at
        /// least 12 in. Slots: None = the bar's own position, Bottom, Top, Hook. Bottom is 0 without an
        /// element below, Top without one above, and Hook where the bar's own length fits in room (in,
        /// to the end of the footing) less the end cover.
        /// </summary>
        private static void SetEmbedmentLengths(RebarSpacing rebarSpacing, Rebar rebar, bool isTopBar, bool isMasonry,
            double room, bool hasAbove, bool hasBelow, MaterialProperties materialProperties, int units)
        {
            double nominalDiameter = rebar.GetRebarProperty(Constants.rebarNominalDiameterType);
            double db = rebar.GetRebarProperty(Constants.rebarActualDiameterType);
            double sqrtFc = Math.Sqrt(Math.Min(materialProperties.GetMaterialPropertiesProperty(Constants.fcType), Constants.aci318EmbedmentFcMaximum));
            double fy = materialProperties.GetMaterialPropertiesProperty(Constants.fyType);
            bool isEnglish = (units == Constants.englishUnits);
            double gamma = (nominalDiameter <= (isEnglish ? Constants.embedmentGammaDiameter : Constants.embedmentGammaSiDiameter)) ?
                Constants.embedmentGammaLte6 : Constants.embedmentGammaGt6;
            double straight = fy * Constants.embedmentBeta * Constants.embedmentLambda * gamma / (20.0 * sqrtFc) * db;
            double bottom = Math.Max(straight * Constants.embedmentStraightAlphaLte12, Constants.minimumConcreteStraightEmbedment);
            double top = Math.Max(straight * Constants.embedmentStraightAlphaGt12, Constants.minimumConcreteStraightEmbedment);
            double hookAlpha = (nominalDiameter <= (isEnglish ? Constants.embedmentHookAlphaDiameter : Constants.embedmentHookAlphaSiDiameter)) ?
                Constants.embedmentHookAlphaLt11 : Constants.embedmentHookAlphaGte11;
            double hook = Math.Max(0.02 * Constants.embedmentBeta * Constants.embedmentLambda * fy / sqrtFc * db * hookAlpha,
                Math.Max(8.0 * db, Constants.minimumConcreteHookEmbedment));
            if (isMasonry)
            {
                bottom = Math.Max(0.002 * db * materialProperties.GetMaterialPropertiesProperty(Constants.fsType), Constants.minimumMasonryStraightEmbedment);
                top = bottom;
            }
            double own = isTopBar ? top : bottom;
            rebarSpacing.SetEmbedmentLength(own, Constants.embedmentLengthType);
            rebarSpacing.SetEmbedmentLength(hasBelow ? bottom : 0.0, Constants.embedmentLengthBottomType);
            rebarSpacing.SetEmbedmentLength(hasAbove ? top : 0.0, Constants.embedmentLengthTopType);
            rebarSpacing.SetEmbedmentLength((own > room - Constants.rebarEndCover) ? hook : 0.0, Constants.embedmentLengthHookType);
        }

        public double GetCsrValue(int csrSequence)
        {
            return (csrSequence >= 0 && csrSequence < csrValues.Length) ? csrValues[csrSequence] : 0.0;
        }

        public int GetFootingCalculationError()
        {
            return footingCalculationError;
        }

        /// <summary>
        /// element 1 toe, 2 heel, 4 key; any other element returns an empty object.
        /// </summary>
        public ConcreteCalculationValues GetFootingConcreteCalculationValues(int element)
        {
            if (element < 0 || element >= footingConcreteCalculationValues.Length)
            {
                return new ConcreteCalculationValues();
            }
            return footingConcreteCalculationValues[element];
        }

        public List<StemLoad> GetStemLoadList()
        {
            return stemLoadList;
        }

        /// <summary>
        /// 0..6 safety factor and bearing slots, 7..14 factored load totals and reactions; other
        /// indices return 0.
        /// </summary>
        public double GetCalculatedSoilValue(int index)
        {
            if (index >= 0 && index < sfValues.Length)
            {
                return sfValues[index];
            }
            if (index >= 0 && index < calculatedSoilValues.Length)
            {
                return calculatedSoilValues[index];
            }
            return 0.0;
        }

        public double GetCalculatedWallValue(int index)
        {
            return (index >= 0 && index < calculatedWallValues.Length) ? calculatedWallValues[index] : 0.0;
        }
    }
}
