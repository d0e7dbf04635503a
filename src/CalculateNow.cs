using RetainMaster.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Diagnostics;

namespace RetainMaster
{
    /// <summary>
    /// Runs every calculation for the wall and stores which load combination controls each check,
    /// so the result pages can look it up later.
    /// </summary>
    public class CalculateNow
    {

        //***** Internal Data *****

        private int controllingStabilityIndex;
        /// <summary>
        /// Each of these holds an index into the DesignForward combination list, not into the
        /// Stability list.
        /// </summary>
        private int controllingConcreteToeIndex;
        private int controllingConcreteHeelIndex;
        private int controllingConcreteKeyIndex;
        /// <summary>
        /// Holds one entry per concrete stem segment, in stemList order. Stays null until
        /// DoCalculateNow has run.
        /// </summary>
        List<ControllingStemDesignIndex> controllingConcreteStemDesignIndexList;
        List<ControllingStemDesignIndex> controllingMasonryStemDesignIndexList;

        // Construtor
        public CalculateNow() { }


        //***** Internal Functions *****

        // Get the controlling load combination index
        public int GetControllingLoadCombinationIndex(int loadCombinationIndexType)
        {
            // Types with no stored index, DesignReverse among them, return -1. DesignForward shares the
            // value 2 with ConcreteToeDesign, so it returns the toe index.
            switch (loadCombinationIndexType)
            {
                case (int)LoadCombination.LoadCombinationType.Stability:
                    return controllingStabilityIndex;
                case (int)LoadCombination.LoadCombinationType.ConcreteToeDesign:
                    return controllingConcreteToeIndex;
                case (int)LoadCombination.LoadCombinationType.ConcreteHeelDesign:
                    return controllingConcreteHeelIndex;
                case (int)LoadCombination.LoadCombinationType.ConcreteKeyDesign:
                    return controllingConcreteKeyIndex;
                default:
                    return -1;
            }
        }

        // Get the controlling concrete stem design index list
        public List<ControllingStemDesignIndex> GetControllingConcreteStemDesignIndexList()
        {
            // Returns the live list, which DoCalculateNow replaces on every run. A caller holding
            // an older reference keeps the older results.
            return controllingConcreteStemDesignIndexList;
        }

        // Get the controlling masonry stem design index list
        public List<ControllingStemDesignIndex> GetControllingMasonryStemDesignIndexList()
        {
            return controllingMasonryStemDesignIndexList;
        }

        // Calculate the controlling Load Combinations
        public void DoCalculateNow(App app, MainWindow mainWindow)
        {
            // stemList[0] is the bottom segment. Its thickness sets the footing width, and the
            // heights summed below start from it.
            List<Stem> stemList = mainWindow.GetStemList();
            Footing footing = mainWindow.GetFooting();
            MaterialProperties materialProperties = mainWindow.GetMaterialProperties();
            List<LoadCombination> stabilityLoadCombos = mainWindow.GetLoadCombinationsList((int)LoadCombination.LoadCombinationType.Stability);
            List<LoadCombination> designForwardLoadCombos = mainWindow.GetLoadCombinationsList((int)LoadCombination.LoadCombinationType.DesignForward);
            List<LoadCombination> designReverseLoadCombos = mainWindow.GetLoadCombinationsList((int)LoadCombination.LoadCombinationType.DesignReverse);
            Loads loads = mainWindow.GetLoads();
            WallRestraint wallRestraint = mainWindow.GetWallRestraint();
            DesignCriteria designCriteria = mainWindow.GetDesignCriteria();
            List<LoadCombination> loadCombos = null;
            List<StemLoad> stemLoadList = null;
            List<ConcreteCalculationValues> concreteCalculationValuesList = null;
            List<MasonryCalculationValues> masonryCalculationValuesList = null;
            ControllingStemDesignIndex controllingStemDesignIndex = null;
            int         units = mainWindow.GetUnits();
            Boolean     useWallRestraint = wallRestraint.GetUseWallRestraint();
            Boolean     footingUseKey = footing.GetFootingUseKey();
            Double footingToe = footing.GetFootingProperty(FootingGrid.FOOTING_TOE);
            Double footingTop = footing.GetFootingProperty(FootingGrid.FOOTING_TOP);
            Double footingHeel = footing.GetFootingProperty(FootingGrid.FOOTING_HEEL);
            // Stem thickness is multiplied by 1/12 to join the toe and heel lengths. For example,
            // toe 2.0 + 12 in stem (1.0) + heel 4.0 gives 7.0.
            Double footingWidth = footingToe + (stemList[0].GetStemThickness(true, app) * (1.0 / 12.0)) + footingHeel;
            Double footingHeight = footing.GetFootingProperty(FootingGrid.FOOTING_HEIGHT);
            Double rmY = 0.0;
            Int32 i, x, i2, i3, stemCount, valuesCount;
            Int32 stemCalculationError = 0;
            Int32 sectionCalculationError = 0;
            Double cCsrStab = 0.0;
            Double rspEGreaterFooting = 0.0;
            Double rspETempGreaterFooting = 0.0;
            Double rspETempGreater = 0.0;
            Double rspEGreater = 0.0;
            Double rspeTStemController = 0.0;
            double rspETmpGreaterIncHeelTmp = 0.0;
            double rspETmpGreaterIncHeel = 0.0;
            double rspETmpGreaterIncToeTmp = 0.0;
            double rspETmpGreaterIncKeyTmp = 0.0;
            Int32 rspE1GreaterCount = 0;
            Double cCsrStem = 0.0;
            Double cCsrStemTmp = 0.0;
            Double cCsrStemMax = 0.0;
            Double cVuHeel = 0.0;
            Double cPhiVc2Heel = 0.0;
            Double cVuHeelTemp = 0.0;
            Double cPhiVc2HeelTemp = 0.0;
            Double cVuToe = 0.0;
            Double cPhiVc2Toe = 0.0;
            Double cVuToeTemp = 0.0;
            Double cPhiVc2ToeTemp = 0.0;
            Double cVuKey = 0.0;
            Double cPhiVc2Key = 0.0;
            Double cVuStemTemp = 0.0;
            Double cPhiVc2ToeMax = 0.0;
            Double cPhiVc2HeelMax = 0.0;
            Double cPhiVc2KeyMax = 0.0;
            Double rmTemp = 0.0;
            int ControllingStemMaxMomentLCStabilityIndex = 0;
            int ControllingStemMaxMomentLCToeIndex = 0;
            int ControllingStemMaxMomentLCHeelIndex = 0;
            Int32 lcStem1 = 0;
            Int32 lcStem2 = 0;
            Double cAsMaxStemMax = 0.0;
            Double cAsStemRequiredMax = 0.0;
            Double cAsStemRequiredMaxSave = 0.0;
            Double cAsRequiredHeelMax = 0.0;
            Double cAsMaxHeelMax = 0.0;
            Double cAsRequiredToeMax = 0.0;
            Double cAsMaxToeMax = 0.0;
            Boolean cAsMaxMaxLCfound = false;
            Double cAsRequiredMax = 0.0;

            // The cursor is reset only at the end of this method, so an exception thrown in
            // between leaves the wait cursor showing.
            mainWindow.SetCursorToWait();

            // Soil loads are worked out at the stem segment found at the soil height, before any
            // resisting or overturning moments.
            loads.CalculateSoilLoads(app, mainWindow.GetStemAtHeight(loads.GetSoilLoadProperty(Constants.soilHeightType)));   
            loads.CalculateRm(app, mainWindow, stemList, wallRestraint, footingWidth, 
                footingToe, footingHeel, footingHeight, footingTop);
            // Every Rm and Otm step runs before the load combinations below, because
            // CalculateReactions reads the results.
            footing.CalculateRm(mainWindow, stemList[0].GetStemThickness(true, app));
            foreach (Stem stemSeg in stemList)
            {
                // rmY is the base height of the current segment. Each segment's height is added
                // after its own call, so the second segment starts at the first one's height.
                stemSeg.CalculateRm(app, mainWindow, rmY, footingToe);
                rmY += stemSeg.GetStemHeight();
            } 
            loads.CalculateOtm(app, mainWindow, stemList, footingWidth, footingToe, footingHeel, footingHeight);

            // Stability. 
            // Only need to run for unfactored conditions
            // since the controlling stability load combo is the same
            // for the factored (strength) conditions only.
            loadCombos = stabilityLoadCombos;
            // Only selected combinations are calculated. The search loops below skip unselected
            // ones the same way.
            foreach (LoadCombination lc in loadCombos)
            {
                if (lc.GetIsSelected())
                {
                    lc.CalculateReactions(app, true, stemList, footing, loads,
                        wallRestraint, designCriteria, materialProperties, mainWindow);
                }
            }

            // Find the controlling (max.) CSR load combination for stability.
            controllingStabilityIndex = 0;
            // Index 0 is the default. If no combination is selected, the first one in the list is
            // reported as controlling.
            cCsrStab = 0.0;
            x = loadCombos.Count;
            for (i = 0; i < x; i++)
            {
                if (loadCombos[i].GetIsSelected())
                {
                    rspEGreaterFooting = loadCombos[i].GetCsrValue((int)LoadCombination.CsrSequence.Otm2Rm1Slide);
                    rspETempGreaterFooting = loadCombos[i].GetCsrValue((int)LoadCombination.CsrSequence.OtmRm);
                    rspeTStemController = loadCombos[i].GetCsrValue((int)LoadCombination.CsrSequence.Rm);

                    // The first selected combination with a footing error controls, and the search
                    // stops there.
                    if (loadCombos[i].GetFootingCalculationError() != 0)
                    {
                        // Error footing isn't large enough to hold stem, so don't
                        // bother continuing.
                        controllingStabilityIndex = i;
                        break;
                    }

                    // With wall restraint the RM-only ratio is left out of the comparison. Without
                    // it, all three ratios count.
                    if (useWallRestraint)
                    {
                        // With wall restraint use OTM + 2*RM1/Sliding and OTM + RM
                        if (rspETempGreaterFooting > cCsrStab || rspEGreaterFooting > cCsrStab)
                        {
                            // Keeps the largest ratio seen so far. For example, ratios 0.8 and 1.1
                            // set cCsrStab to 1.1, and a later combination needs a ratio above 1.1
                            // to take over.
                            cCsrStab = Math.Max(rspETempGreaterFooting, rspEGreaterFooting);
                            controllingStabilityIndex = i;
                        }
                    }
                    else
                    {
                        // Without wall restraint use OTM + 2*RM1/Sliding and OTM + RM and RM   
                        if (rspETempGreaterFooting > cCsrStab
                            || rspeTStemController > cCsrStab
                            || rspEGreaterFooting > cCsrStab)
                        {
                            cCsrStab = Math.Max(rspeTStemController, rspETempGreaterFooting);
                            cCsrStab = Math.Max(cCsrStab, rspEGreaterFooting);
                            controllingStabilityIndex = i;
                        }
                    }
                }
            }

            // Design
            loadCombos = designForwardLoadCombos;
            // Forward combinations get the full calculation chain in this order: reactions, then
            // stem V/M, then footing design, then stem design.
            foreach (LoadCombination lc in loadCombos)
            {
                if (lc.GetIsSelected())
                {
                    lc.CalculateReactions(app, false, stemList, footing, loads,
                        wallRestraint, designCriteria, materialProperties, mainWindow);
                    lc.CalculateStemVma(app, mainWindow, stemList, footing, loads, materialProperties, wallRestraint);
                    lc.CalculateFootingDesign(app, mainWindow, stemList[0], footing, loads, designCriteria, materialProperties, wallRestraint);
                    lc.CalculateStemDesign(app, mainWindow, stemList, wallRestraint, materialProperties, designCriteria, units);
                }
            }
            // The toe, heel and key indices are taken from the forward design list.
            controllingConcreteHeelIndex = 0;
            controllingConcreteToeIndex = 0;
            controllingConcreteKeyIndex = 0;
            cVuHeel = 0.0;
            cPhiVc2Heel = 0.0;
            cVuToe = 0.0;
            cPhiVc2Toe = 0.0;
            cPhiVc2Key = 0.0;
            cVuKey = 0.0;
            x = loadCombos.Count;
            for (i = 0; i < x; i++) 
            {
                if (loadCombos[i].GetIsSelected())
                {
                    if (loadCombos[i].GetFootingCalculationError() != 0)
                    {
                        // Error footing isn't large enough to hold stem, so don't
                        // bother continuing.
                        controllingConcreteHeelIndex = i;
                        controllingConcreteToeIndex = i;
                        // The key index changes only when the footing has a key. Otherwise it
                        // stays at 0.
                        if (footingUseKey)
                        {
                            controllingConcreteKeyIndex = i;
                        }
                        break;
                    }
                    // As required / shear CSR heel
                    cVuHeelTemp = loadCombos[i].GetFootingConcreteCalculationValues(FootingGrid.FOOTING_HEEL).GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.AsRequired);
                    cPhiVc2HeelTemp = loadCombos[i].GetFootingConcreteCalculationValues(FootingGrid.FOOTING_HEEL).GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.ShearCsr);
                    cVuStemTemp = loadCombos[i].GetFootingConcreteCalculationValues(FootingGrid.FOOTING_HEEL).GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.Moment);
                    // A combination takes over when its moment is larger and its As Required is no
                    // smaller, or when its shear CSR exceeds both 1.0 and the best so far.
                    // cPhiVc2HeelMax holds the moment, not a shear value.
                    if ((cVuStemTemp > cPhiVc2HeelMax && cVuHeelTemp >= cVuHeel) || (cPhiVc2HeelTemp > cPhiVc2Heel && cPhiVc2HeelTemp > 1.0))
                    {
                        cPhiVc2Heel = cPhiVc2HeelTemp;
                        cPhiVc2HeelMax = cVuStemTemp;
                        cVuHeel = cVuHeelTemp;
                        controllingConcreteHeelIndex = i;
                    }

                    // As required / shear CSR toe
                    cVuToeTemp = loadCombos[i].GetFootingConcreteCalculationValues(FootingGrid.FOOTING_TOE).GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.AsRequired);
                    cPhiVc2ToeTemp = loadCombos[i].GetFootingConcreteCalculationValues(FootingGrid.FOOTING_TOE).GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.ShearCsr);
                    cVuStemTemp = loadCombos[i].GetFootingConcreteCalculationValues(FootingGrid.FOOTING_TOE).GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.Moment);
                    // Uses the same rule as the heel, applied to the toe values.
                    if ((cVuStemTemp > cPhiVc2ToeMax && cVuToeTemp >= cVuToe) || (cPhiVc2ToeTemp > cPhiVc2Toe && cPhiVc2ToeTemp > 1.0))
                    {
                        cPhiVc2Toe = cPhiVc2ToeTemp;
                        cPhiVc2ToeMax = cVuStemTemp;
                        cVuToe = cVuToeTemp;
                        controllingConcreteToeIndex = i;
                    }

                    if (footingUseKey)
                    {
                        // As required / shear CSR key
                        cVuToeTemp = loadCombos[i].GetFootingConcreteCalculationValues(FootingGrid.FOOTING_KEY).GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.AsRequired);
                        cPhiVc2ToeTemp = loadCombos[i].GetFootingConcreteCalculationValues(FootingGrid.FOOTING_KEY).GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.ShearCsr);
                        cVuStemTemp = loadCombos[i].GetFootingConcreteCalculationValues(FootingGrid.FOOTING_KEY).GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.Moment);
                        // The key reuses the toe scratch variables but keeps its own maxima.
                        if ((cVuStemTemp > cPhiVc2KeyMax && cVuToeTemp >= cVuKey) || (cPhiVc2ToeTemp > cPhiVc2Key && cPhiVc2ToeTemp > 1.0))
                        {
                            cPhiVc2Key = cPhiVc2ToeTemp;
                            cPhiVc2KeyMax = cVuStemTemp;
                            cVuKey = cVuToeTemp;
                            controllingConcreteKeyIndex = i;
                        }
                    }
                }
            }

            // Get controlling stem design values. Stem can be concrete or masonry. Process concrete stem.
            // Also, if there are multiple stems, the controlling stem may differ for each stem. We need to 
            // determine controlling stems for each load combination and add them to the list.

            lcStem1 = 0;
            lcStem2 = 0;
            cCsrStem = 0.0;
            cAsStemRequiredMaxSave = 0.0;
            cAsMaxStemMax = 0.0;
            cAsRequiredToeMax = 0.0;
            cAsRequiredHeelMax = 0.0;
            cCsrStemMax = 0.0;
            cAsRequiredMax = 0.0;
            ControllingStemMaxMomentLCHeelIndex = -1;
            ControllingStemMaxMomentLCToeIndex = -1;
            ControllingStemMaxMomentLCStabilityIndex = 0;
            cAsMaxMaxLCfound = false;
            // The list is rebuilt on every run, so repeated calculations do not pile up entries.
            if (controllingConcreteStemDesignIndexList != null)
            {
                controllingConcreteStemDesignIndexList.Clear();
                controllingConcreteStemDesignIndexList.TrimExcess();
                controllingConcreteStemDesignIndexList = null;
            }
            controllingConcreteStemDesignIndexList = new List<ControllingStemDesignIndex>();
            stemCount = stemList.Count;
            for (i = 0; i < stemCount; i++)
            {
                if (stemList[i].GetStemMaterialType() == Constants.materialTypesConcreteId)
                {
                    // Per-stem maxima are reset here. Inside the combination loop they keep
                    // growing across combinations, so each stem is compared against every selected
                    // combination.
                    cCsrStem = 0.0;
                    lcStem2 = 0;
                    cAsStemRequiredMaxSave = 0.0;
                    cAsMaxStemMax = 0.0;
                    cAsRequiredToeMax = 0.0;
                    cAsRequiredHeelMax = 0.0;
                    ControllingStemMaxMomentLCHeelIndex = -1;
                    ControllingStemMaxMomentLCToeIndex = -1;
                    ControllingStemMaxMomentLCStabilityIndex = 0;
                    cCsrStemMax = 0.0;
                    cAsRequiredMax = 0.0;
                    cAsMaxToeMax = 0.0;
                    cAsMaxHeelMax = 0.0;
                    cAsMaxMaxLCfound = false;
                    for (i2 = 0; i2 < x; i2++)
                    {
                        if (loadCombos[i2].GetIsSelected())
                        {
                            stemLoadList = loadCombos[i2].GetStemLoadList();
                            // This assumes each combination's stem load list is indexed the same
                            // way as stemList.
                            stemCalculationError = stemLoadList[i].GetCalculationError();
                            // A masonry-type error on this stem selects the section with the
                            // largest absolute moment in this combination, then stops scanning
                            // combinations.
                            if (stemCalculationError == (int)Stem.CalculationError.StemMasonry)
                            {
                                // Use the section with the largest moment.
                                concreteCalculationValuesList = stemLoadList[i].GetStemConcreteCalculationValuesList();
                                valuesCount = concreteCalculationValuesList.Count;
                                for (i3 = 0; i3 < valuesCount; i3++)
                                {
                                    rmTemp = Math.Abs(concreteCalculationValuesList[i3].GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.Moment));
                                    if (rmTemp > cAsMaxStemMax)
                                    {
                                        // Found new max.
                                        cAsMaxStemMax = rmTemp;
                                        lcStem2 = i3;
                                        lcStem1 = i2;
                                    }
                                }
                                break;
                            }
                            // Any other stem error makes this combination control, with section 0.
                            if (stemCalculationError != (int)Stem.CalculationError.None)
                            {
                                // Stem calculation error, this load combination controls.
                                lcStem1 = i2;
                                lcStem2 = 0;
                                break;
                            }
                            concreteCalculationValuesList = stemLoadList[i].GetStemConcreteCalculationValuesList();
                            valuesCount = concreteCalculationValuesList.Count;
                            for (i3 = 0; i3 < valuesCount; i3++)
                            {
                                // Get Reinforcing Required for this section.
                                sectionCalculationError = concreteCalculationValuesList[i3].GetCalculationError();
                                // Sections flagged as masonry are skipped, not treated as errors.
                                if (sectionCalculationError == (int)Stem.CalculationError.StemMasonry)
                                {
                                    continue;
                                }
                                // A section error fixes the pair (combination, section). Like a
                                // stem error, it makes this combination control, so the scan of
                                // combinations stops below.
                                if (sectionCalculationError != (int)Stem.CalculationError.None)
                                {
                                    lcStem2 = i3;
                                    lcStem1 = i2;
                                    cAsMaxMaxLCfound = true;
                                    break;
                                }

                                cAsMaxMaxLCfound = false;
                                rmTemp = concreteCalculationValuesList[i3].GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.Moment);
                                cAsStemRequiredMax = concreteCalculationValuesList[i3].GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.AsRequired);
                                cCsrStemTmp = concreteCalculationValuesList[i3].GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.ShearCsr);

                                // Positive and negative moments are tracked apart. The largest
                                // positive goes to the Heel index and the most negative to the Toe
                                // index.
                                if (rmTemp >= 0.0)
                                {
                                    if (rmTemp > cAsRequiredHeelMax)
                                    {
                                        cAsRequiredHeelMax = rmTemp;
                                        ControllingStemMaxMomentLCHeelIndex = i3;
                                    }
                                }
                                if (rmTemp < 0.0)
                                {
                                    if (rmTemp < cAsRequiredToeMax)
                                    {
                                        cAsRequiredToeMax = rmTemp;
                                        ControllingStemMaxMomentLCToeIndex = i3;
                                    }
                                }
                                if (cAsStemRequiredMax > cAsStemRequiredMaxSave) { cAsStemRequiredMaxSave = cAsStemRequiredMax; }
                                if (cCsrStemTmp > cCsrStem)
                                {
                                    cCsrStem = cCsrStemTmp;
                                    ControllingStemMaxMomentLCStabilityIndex = i3;
                                }
                            }
                            if (cAsMaxMaxLCfound)
                            {
                                break;
                            }
                            // This runs only when no section error was found in this combination's
                            // sections.
                            if (!cAsMaxMaxLCfound)
                            {
                                // Once any section's shear CSR so far is above 1.0, shear decides
                                // the section. Otherwise the decision goes by moment and As
                                // Required.
                                if (cCsrStem > 1.0)
                                {
                                    // Shear is overstressed so it controls.
                                    lcStem2 = ControllingStemMaxMomentLCStabilityIndex;
                                }
                                else
                                {
                                    // Use the max. pos. or neg. moment section with the highest As Required.
                                    if (ControllingStemMaxMomentLCHeelIndex >= 0)
                                    {
                                        cAsStemRequiredMax = concreteCalculationValuesList[ControllingStemMaxMomentLCHeelIndex].GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.AsRequired);
                                        // A moment section wins only if its As Required equals the
                                        // largest As Required seen. The toe check runs second, so
                                        // it wins a tie.
                                        if (cAsStemRequiredMax >= cAsStemRequiredMaxSave)
                                        {
                                            lcStem2 = ControllingStemMaxMomentLCHeelIndex;
                                        }
                                    }
                                    if (ControllingStemMaxMomentLCToeIndex >= 0)
                                    {
                                        cAsStemRequiredMax = concreteCalculationValuesList[ControllingStemMaxMomentLCToeIndex].GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.AsRequired);
                                        if (cAsStemRequiredMax >= cAsStemRequiredMaxSave)
                                        {
                                            lcStem2 = ControllingStemMaxMomentLCToeIndex;
                                        }
                                    }
                                }
                                // lcStem2 must index concreteCalculationValuesList of the current
                                // combination.
                                cCsrStemTmp = concreteCalculationValuesList[lcStem2].GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.ShearCsr);
                                cAsStemRequiredMax = concreteCalculationValuesList[lcStem2].GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.AsRequired);
                                rmTemp = concreteCalculationValuesList[lcStem2].GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.Moment);
                                // A shear-overstressed section replaces the controlling
                                // combination only when its CSR is higher than the best so far.
                                if (cCsrStemTmp > 1.0 && cCsrStemTmp > cCsrStemMax)
                                {
                                    // Shear is overstressed for this one so keep it
                                    // as the controlling value.
                                    lcStem1 = i2;
                                    cCsrStemMax = concreteCalculationValuesList[lcStem2].GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.ShearCsr);
                                }
                                else if (cCsrStemTmp <= 1.0 && cCsrStemMax <= 1.0)
                                {
                                    // Neither is overstressed in shear, so the higher As Required
                                    // or the larger moment controls.
                                    if (cAsStemRequiredMax > cAsRequiredMax
                                        || (rmTemp >= 0.0 && rmTemp > cAsMaxToeMax)
                                        || (rmTemp < 0.0 && rmTemp < cAsMaxHeelMax))
                                    {
                                        // Control value.
                                        lcStem1 = i2;
                                        if (cAsStemRequiredMax > cAsRequiredMax)
                                        {
                                            cAsRequiredMax = concreteCalculationValuesList[lcStem2].GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.AsRequired);
                                        }
                                        if (rmTemp > cAsMaxToeMax) { cAsMaxToeMax = concreteCalculationValuesList[lcStem2].GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.Moment); }
                                        if (rmTemp < cAsMaxHeelMax) { cAsMaxHeelMax = concreteCalculationValuesList[lcStem2].GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.Moment); }
                                    }
                                }
                            }
                        }
                    }
                    // Create new ControllingStemDesignIndex object.
                    controllingStemDesignIndex = new ControllingStemDesignIndex();
                    // Add the controlling indices to the list
                    controllingStemDesignIndex.SetStemDesignIndex(lcStem1, lcStem2, i);
                    // Add controlling stem design index to list
                    controllingConcreteStemDesignIndexList.Add(controllingStemDesignIndex);
                }
            }

            // x is recounted because the masonry loop below indexes the reverse list. Reverse
            // combinations skip footing design.
            loadCombos = designReverseLoadCombos;
            x = loadCombos.Count;
            foreach (LoadCombination lc in loadCombos)
            {
                if (lc.GetIsSelected())
                {
                    lc.CalculateReactions(app, false, stemList, footing, loads,
                        wallRestraint, designCriteria, materialProperties, mainWindow);
                    lc.CalculateStemVma(app, mainWindow, stemList, footing, loads, materialProperties, wallRestraint);
                    lc.CalculateStemDesign(app, mainWindow, stemList, wallRestraint, materialProperties, designCriteria, units);
                }
            }

            // Masonry design
            // Get controlling stem design values. Stem can be concrete or masonry. Process masonry stem.
            // Also, if there are multiple stems, the controlling stem may differ for each stem. We need to 
            // determine controlling stems for each load combination and add them to the list.

            // Create new Controlling Masonry Stem Design Index list
            if (controllingMasonryStemDesignIndexList != null)
            {
                controllingMasonryStemDesignIndexList.Clear();
                controllingMasonryStemDesignIndexList.TrimExcess();
                controllingMasonryStemDesignIndexList = null;
            }
            controllingMasonryStemDesignIndexList = new List<ControllingStemDesignIndex>();
            rspETmpGreaterIncHeel = 0.0;
            rspEGreater = 0.0;
            stemCount = stemList.Count;
            for (i = 0; i < stemCount; i++)
            {
                if (stemList[i].GetStemMaterialType() == Constants.materialTypesMasonryId)
                {
                    rspETmpGreaterIncHeel = 0.0;
                    rspEGreater = 0.0;
                    for (i2 = 0; i2 < x; i2++)
                    {
                        if (loadCombos[i2].GetIsSelected())
                        {
                            stemLoadList = loadCombos[i2].GetStemLoadList();
                            // Any stem error selects this combination with section 0 and stops the
                            // search for this stem.
                            if (stemLoadList[i].GetCalculationError() != (int)Stem.CalculationError.None)
                            {
                                lcStem1 = i2;
                                rspE1GreaterCount = 0;
                                break;
                            }
                            masonryCalculationValuesList = stemLoadList[i].GetStemMasonryCalculationValuesList();
                            valuesCount = masonryCalculationValuesList.Count;
                            for (i3 = 0; i3 < valuesCount; i3++)
                            {
                                //
                                // Determine the Controlling LC.
                                //
                                rspETmpGreaterIncHeelTmp = masonryCalculationValuesList[i3].GetMasonryCalculationCalculatedProperty((int)MasonryCalculationValues.CalculatedProperty.RmpHeel);
                                rspETmpGreaterIncToeTmp = masonryCalculationValuesList[i3].GetMasonryCalculationCalculatedProperty((int)MasonryCalculationValues.CalculatedProperty.RmpToe);
                                rspETmpGreaterIncKeyTmp = masonryCalculationValuesList[i3].GetMasonryCalculationCalculatedProperty((int)MasonryCalculationValues.CalculatedProperty.RmpKey);
                                // First() throws InvalidOperationException if a section has no
                                // rebar spacing entries.
                                rspETempGreater = masonryCalculationValuesList[i3].GetRebarSpacingList().First().GetRebarSpacingProperty(Constants.rebarSpacingRebarSpacingType);
                                // Of the heel, toe and key ratios, only the largest takes part in
                                // the comparison.
                                rspETmpGreaterIncHeelTmp = Math.Max(rspETmpGreaterIncHeelTmp, rspETmpGreaterIncToeTmp);
                                rspETmpGreaterIncHeelTmp = Math.Max(rspETmpGreaterIncHeelTmp, rspETmpGreaterIncKeyTmp);
                                // The larger rebar spacing wins. When spacings are equal, the
                                // larger heel/toe/key ratio breaks the tie.
                                if (rspETempGreater > rspEGreater
                                    || (rspEGreater == rspETempGreater && rspETmpGreaterIncHeelTmp > rspETmpGreaterIncHeel))
                                {
                                    rspEGreater = rspETempGreater;
                                    rspETmpGreaterIncHeel = rspETmpGreaterIncHeelTmp;
                                    rspE1GreaterCount = i3;
                                    lcStem1 = i2;
                                }
                            }
                        }
                    }
                    // Create new ControllingStemDesignIndex object.
                    controllingStemDesignIndex = new ControllingStemDesignIndex();
                    controllingStemDesignIndex.SetStemDesignIndex(lcStem1, rspE1GreaterCount, i);
                    controllingMasonryStemDesignIndexList.Add(controllingStemDesignIndex);
                }
            }

            // The fixed documents are built from the indices set above, so this call must come
            // after them.
            mainWindow.InitializeFixedDocuments();

            mainWindow.SetCursorToDefault();
        }

        //***** End of DoCalculateNow *****


        // Draw the results pages
        public void DrawResults(MainWindow mainWindow, int units)
        {

            // Summary Results

            // Stability Analysis
            mainWindow.GetResultsSummaryStabilityGrid().DrawResultsSummaryStabilityGrid(mainWindow);

            // Concrete Design
            mainWindow.GetResultsConcreteGrid().DrawResultsConcreteGrid(mainWindow);

            // Masonry Design
            mainWindow.GetResultsMasonryGrid().DrawResultsMasonryGrid(mainWindow);

            // Rebar Spacing
            // Need to refresh rebar spacing results for both units.
            mainWindow.GetResultsRebarSpacingGrid().DrawResultsRebarSpacingGrid(mainWindow,
                mainWindow.GetResultsRebarSpacingGridAsInputError(), mainWindow.GetResultsRebarSpacingGridAsInputError2());
            mainWindow.GetResultsRebarSpacingGrid2().DrawResultsRebarSpacingGrid(mainWindow,
                mainWindow.GetResultsRebarSpacingGridAsInputError(), mainWindow.GetResultsRebarSpacingGridAsInputError2());

            // Results
            if (!mainWindow.GetWallRestraint().GetUseWallRestraint())
            {
                mainWindow.GetResultsReportMomentGridBorder().Visibility = Visibility.Collapsed;
                mainWindow.GetResultsReportMomentGrid().GetGrid().Visibility = Visibility.Collapsed;
                mainWindow.GetResultsReportOtmGridBorder().Visibility = Visibility.Visible;
                mainWindow.GetResultsReportOtmGrid().GetGrid().Visibility = Visibility.Visible;
                mainWindow.GetResultsReportRmGridBorder().Visibility = Visibility.Visible;
                mainWindow.GetResultsReportRmGrid().GetGrid().Visibility = Visibility.Visible;
            }
            else
            {
                mainWindow.GetResultsReportOtmGridBorder().Visibility = Visibility.Collapsed;
                mainWindow.GetResultsReportOtmGrid().GetGrid().Visibility = Visibility.Collapsed;
                mainWindow.GetResultsReportRmGridBorder().Visibility = Visibility.Collapsed;
                mainWindow.GetResultsReportRmGrid().GetGrid().Visibility = Visibility.Collapsed;
                mainWindow.GetResultsReportMomentGridBorder().Visibility = Visibility.Visible;
                mainWindow.GetResultsReportMomentGrid().GetGrid().Visibility = Visibility.Visible;
            }

            // Results - Page 2
            mainWindow.GetResultsReportControllingStabilityLoadCombinationTitle().Text =
                Properties.Resources.ControllingStabilityLoadCombinationTitle + ": " + mainWindow.GetLoadCombinationsList((int)LoadCombination.LoadCombinationType.Stability).ElementAt(controllingStabilityIndex).GetName();
            // Widths are adjusted before either the OTM/RM grids or the moment grid is drawn.
            mainWindow.TweakResultsViewOtmRmMomentWidths();
            if (!mainWindow.GetWallRestraint().GetUseWallRestraint())
            {
                mainWindow.GetResultsReportOtmGrid().DrawResultsPageOtmGrid(mainWindow);
                mainWindow.GetResultsReportRmGrid().DrawResultsPageRmGrid(mainWindow);
            }
            else
            {
                mainWindow.GetResultsReportMomentGrid().DrawResultsPageMomentGrid(mainWindow);
            }
            mainWindow.GetResultsReportSfGrid().DrawResultsPageSfGrid(mainWindow);
            mainWindow.GetResultsReportConcreteGrid().DrawResultsConcreteGrid(mainWindow);
            mainWindow.GetResultsReportMasonryGrid().DrawResultsMasonryGrid(mainWindow);
            mainWindow.GetResultsReportRebarSpacingGrid().DrawResultsRebarSpacingGrid(mainWindow,
                mainWindow.GetResultsReportRebarSpacingGridAsInputError(), mainWindow.GetResultsReportRebarSpacingGridAsInputError2());
            mainWindow.GetResultsReportRebarSpacingGrid2().DrawResultsRebarSpacingGrid(mainWindow,
                mainWindow.GetResultsReportRebarSpacingGridAsInputError(), mainWindow.GetResultsReportRebarSpacingGridAsInputError2());
            mainWindow.GetResultsReportEmbedmentGrid().DrawResultsEmbedmentGrid(mainWindow);
            // The second embedment grid may be null, so it is drawn only when present.
            if (mainWindow.GetResultsReportEmbedmentGrid2() != null)
            {
                mainWindow.GetResultsReportEmbedmentGrid2().DrawResultsEmbedmentGrid(mainWindow);
            }
            mainWindow.GetResultsReportLoadCombinationsGrid().DrawResultsLoadCombinationsGrid(mainWindow);
        }
    }
}
