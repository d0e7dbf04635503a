/*
 * Runs the retaining wall calculation and records which load combination, and which section,
 * controls the stability check, the footing toe, heel and key, and each concrete or masonry stem
 * segment. DoCalculateNow reads the model from the main window and computes soil loads, resisting
 * moments and overturning moments once. It then runs each selected combination of the stability,
 * concrete and masonry lists through its reaction and design steps, and scans the stored results
 * to choose controlling indices. The chosen indices are kept in fields that the getters return.
 * DrawResults reads controllingStabilityIndex, so it needs a completed DoCalculateNow.
 */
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
    /// A new instance has every controlling index at 0 and both stem lists null until
    /// DoCalculateNow runs. Each index is a position in the full combination list returned by the
    /// main window, so unselected entries are counted too.
    /// </summary>
    public class CalculateNow
    {

        //***** Internal Data *****

        private int controllingStabilityIndex;
        /// <summary>
        /// The toe, heel and key indices are positions in the DesignForward (concrete) list.
        /// controllingStabilityIndex is a position in the Stability list.
        /// </summary>
        private int controllingConcreteToeIndex;
        private int controllingConcreteHeelIndex;
        private int controllingConcreteKeyIndex;
        /// <summary>
        /// Holds one entry per concrete stem segment, in stem order. Each entry stores the
        /// combination index, the section index and the stem index, because list position and stem
        /// position differ when segments of both materials are present.
        /// </summary>
        List<ControllingStemDesignIndex> controllingConcreteStemDesignIndexList;
        /// <summary>
        /// Holds one entry per masonry stem segment. Its combination indices are positions in the
        /// DesignReverse list.
        /// </summary>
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
            // Returns the field itself, not a copy. DoCalculateNow clears the old list before it
            // replaces it, so a reference kept from an earlier run ends up empty. The result is
            // null before the first run.
            return controllingConcreteStemDesignIndexList;
        }

        // Get the controlling masonry stem design index list
        public List<ControllingStemDesignIndex> GetControllingMasonryStemDesignIndexList()
        {
            // Same contract as the concrete getter: the live list, null before the first run,
            // cleared and replaced on each run.
            return controllingMasonryStemDesignIndexList;
        }

        // Calculate the controlling Load Combinations
        public void DoCalculateNow(App app, MainWindow mainWindow)
        {
            // Every input comes from the main window at call time, so the results reflect whatever
            // the grids hold when the calculation starts.
            List<Stem> stemList = mainWindow.GetStemList();
            Footing footing = mainWindow.GetFooting();
            MaterialProperties materialProperties = mainWindow.GetMaterialProperties();
            List<LoadCombination> stabilityLoadCombos = mainWindow.GetLoadCombinationsList((int)LoadCombination.LoadCombinationType.Stability);
            List<LoadCombination> concreteLoadCombos = mainWindow.GetLoadCombinationsList((int)LoadCombination.LoadCombinationType.DesignForward);
            List<LoadCombination> masonryLoadCombos = mainWindow.GetLoadCombinationsList((int)LoadCombination.LoadCombinationType.DesignReverse);
            Loads loads = mainWindow.GetLoads();
            WallRestraint wallRestraint = mainWindow.GetWallRestraint();
            DesignCriteria designCriteria = mainWindow.GetDesignCriteria();
            List<LoadCombination> loadCombos = null;
            List<StemLoad> stemLoadList = null;
            List<ConcreteCalculationValues> concreteCalculationValuesList = null;
            List<MasonryCalculationValues> masonryCalculationValuesList = null;
            ControllingStemDesignIndex controllingStemDesignIndex = null;
            // Passed through to CalculateStemDesign for both design lists.
            int         units = mainWindow.GetUnits();
            Boolean     useWallRestraint = wallRestraint.GetUseWallRestraint();
            Boolean     footingUseKey = footing.GetFootingUseKey();
            Double footingToe = footing.GetFootingProperty(FootingGrid.FOOTING_TOE);
            Double heelRebarCl = footing.GetFootingProperty(FootingGrid.FOOTING_TOP);
            Double footingHeel = footing.GetFootingProperty(FootingGrid.FOOTING_HEEL);
            // The overall footing width is the toe plus the thickness of the first stem segment
            // plus the heel. The segment thickness is converted with Constants.inchToFoot before
            // it is added. stemList must have at least one segment, or indexing it throws.
            Double footingWidth = footingToe + (stemList[0].GetStemThickness(true, app) * Constants.inchToFoot) + footingHeel;
            Double footingThickness = footing.GetFootingProperty(FootingGrid.FOOTING_HEIGHT);
            // Running base height for each stem segment in the Rm loop. For segment heights 4 and
            // 3, the first segment gets rmY 0 and the second gets 4.
            Double rmY = 0.0;
            // In the scans below, i indexes stems or combinations, i2 indexes combinations inside
            // a stem loop, and i3 indexes sections.
            Int32 i, loadCombinationCount, i2, i3, stemCount, valuesCount;
            Int32 stemCalculationError = 0;
            Int32 sectionCalculationError = 0;
            Double cCsrStab = 0.0;
            Double slidingCsr = 0.0;
            Double bearingCsr = 0.0;
            Double sectionRebarSpacing = 0.0;
            Double maxRebarSpacing = 0.0;
            Double overturningCsr = 0.0;
            double sectionStressRatio = 0.0;
            double maxStressRatio = 0.0;
            double sectionFsCsr = 0.0;
            double sectionFvCsr = 0.0;
            Int32 controllingMasonrySectionIndex = 0;
            Double maxSectionShearCsr = 0.0;
            Double sectionShearCsr = 0.0;
            Double controllingShearCsr = 0.0;
            Double controllingHeelAsRequired = 0.0;
            Double controllingHeelShearCsr = 0.0;
            Double heelAsRequired = 0.0;
            Double heelShearCsr = 0.0;
            Double controllingToeAsRequired = 0.0;
            Double controllingToeShearCsr = 0.0;
            Double toeOrKeyAsRequired = 0.0;
            Double toeOrKeyShearCsr = 0.0;
            Double controllingKeyAsRequired = 0.0;
            Double controllingKeyShearCsr = 0.0;
            Double elementMoment = 0.0;
            Double controllingToeMoment = 0.0;
            Double controllingHeelMoment = 0.0;
            Double controllingKeyMoment = 0.0;
            Double sectionMoment = 0.0;
            int maxShearCsrSectionIndex = 0;
            int maxNegativeMomentSectionIndex = 0;
            int maxPositiveMomentSectionIndex = 0;
            Int32 controllingLoadCombinationIndex = 0;
            Int32 controllingSectionIndex = 0;
            Double maxAbsMoment = 0.0;
            Double sectionAsRequired = 0.0;
            Double maxSectionAsRequired = 0.0;
            Double maxPositiveMoment = 0.0;
            Double controllingNegativeMoment = 0.0;
            Double maxNegativeMoment = 0.0;
            Double controllingPositiveMoment = 0.0;
            Boolean sectionErrorFound = false;
            Double controllingAsRequired = 0.0;

            // The wait cursor stays up until the last line of this method restores it.
            mainWindow.SetCursorToWait();

            // The soil loads are computed for the stem segment found at the soil height. This and
            // the Rm and Otm calls below run once per calculation, before any combination is
            // processed, and their results stay in the loads, footing and stem objects that every
            // combination calculation receives.
            loads.CalculateSoilLoads(app, mainWindow.GetStemAtHeight(loads.GetSoilLoadProperty(Constants.soilHeightType)));   
            loads.CalculateRm(app, mainWindow, stemList, wallRestraint, footingWidth, 
                footingToe, footingHeel, footingThickness, heelRebarCl);
            // The footing's Rm takes the thickness of the first stem segment, the same value used
            // for footingWidth.
            footing.CalculateRm(mainWindow, stemList[0].GetStemThickness(true, app));
            foreach (Stem stemSeg in stemList)
            {
                // Each segment is given the height of all segments before it as its base, then rmY
                // grows by its own height.
                stemSeg.CalculateRm(app, mainWindow, rmY, footingToe);
                rmY += stemSeg.GetStemHeight();
            } 
            // Overturning moments are computed after all resisting moments.
            loads.CalculateOtm(app, mainWindow, stemList, footingWidth, footingToe, footingHeel, footingThickness);

            // Stability. 
            // Only need to run for unfactored conditions
            // since the controlling stability load combo is the same
            // for the factored (strength) conditions only.
            loadCombos = stabilityLoadCombos;
            // The second argument is true for stability and false for both design lists. Only
            // selected combinations are recalculated; unselected ones keep whatever they held
            // before.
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
            // cCsrStab is the running maximum CSR. Because comparisons are strict, a tie keeps the
            // earlier combination. If nothing is selected, or every CSR is 0, the index stays 0.
            cCsrStab = 0.0;
            loadCombinationCount = loadCombos.Count;
            // Example with wall restraint: combination 0 has bearing 0.8 and sliding 0.6, so
            // cCsrStab becomes 0.8 and the index 0. Combination 1 has bearing 0.7 and sliding 0.9;
            // since 0.9 > 0.8, cCsrStab becomes 0.9 and the index 1.
            for (i = 0; i < loadCombinationCount; i++)
            {
                if (loadCombos[i].GetIsSelected())
                {
                    slidingCsr = loadCombos[i].GetCsrValue((int)LoadCombination.CsrSequence.Otm2Rm1Slide);
                    bearingCsr = loadCombos[i].GetCsrValue((int)LoadCombination.CsrSequence.OtmRm);
                    overturningCsr = loadCombos[i].GetCsrValue((int)LoadCombination.CsrSequence.Rm);

                    // A footing error makes this combination control at once. Later combinations
                    // are not examined, even when an earlier one had a higher CSR.
                    if (loadCombos[i].GetFootingCalculationError() != Constants.noCalculationError)
                    {
                        // Error footing isn't large enough to hold stem, so don't
                        // bother continuing.
                        controllingStabilityIndex = i;
                        break;
                    }

                    // With wall restraint the overturning (Rm) CSR is ignored. Without it, all
                    // three CSRs compete.
                    if (useWallRestraint)
                    {
                        // With wall restraint use OTM + 2*RM1/Sliding and OTM + RM
                        if (bearingCsr > cCsrStab || slidingCsr > cCsrStab)
                        {
                            cCsrStab = Math.Max(bearingCsr, slidingCsr);
                            controllingStabilityIndex = i;
                        }
                    }
                    else
                    {
                        // Without wall restraint use OTM + 2*RM1/Sliding and OTM + RM and RM   
                        if (bearingCsr > cCsrStab
                            || overturningCsr > cCsrStab
                            || slidingCsr > cCsrStab)
                        {
                            cCsrStab = Math.Max(overturningCsr, bearingCsr);
                            cCsrStab = Math.Max(cCsrStab, slidingCsr);
                            controllingStabilityIndex = i;
                        }
                    }
                }
            }

            // Design
            loadCombos = concreteLoadCombos;
            // Concrete combinations get the full calculation chain in this order: reactions, then
            // stem V/M, then footing design, then stem design.
            foreach (LoadCombination lc in loadCombos)
            {
                // Unselected combinations are skipped here and again in every scan below, so their
                // stale values are never read.
                if (lc.GetIsSelected())
                {
                    lc.CalculateReactions(app, false, stemList, footing, loads,
                        wallRestraint, designCriteria, materialProperties, mainWindow);
                    lc.CalculateStemVma(app, mainWindow, stemList, footing, loads, materialProperties, wallRestraint);
                    // Footing design receives only the first stem segment.
                    lc.CalculateFootingDesign(app, mainWindow, stemList[0], footing, loads, designCriteria, materialProperties, wallRestraint);
                    lc.CalculateStemDesign(app, mainWindow, stemList, wallRestraint, materialProperties, designCriteria, units);
                }
            }
            // The toe, heel and key indices are taken from the concrete design list.
            controllingConcreteHeelIndex = 0;
            // These are reset on each run. The controlling moments start at 0.0 from their
            // declarations.
            controllingConcreteToeIndex = 0;
            controllingConcreteKeyIndex = 0;
            controllingHeelAsRequired = 0.0;
            controllingHeelShearCsr = 0.0;
            controllingToeAsRequired = 0.0;
            controllingToeShearCsr = 0.0;
            controllingKeyShearCsr = 0.0;
            controllingKeyAsRequired = 0.0;
            // The count comes from the concrete list, and the concrete stem scan further down
            // reuses it.
            loadCombinationCount = loadCombos.Count;
            // Heel example: combination 0 has moment 10, As 0.5 and shear CSR 0.4, so it takes
            // over. Combination 1 has moment 12 but As 0.45, and its shear is not over 1.0, so it
            // does not take over. Combination 2 has shear CSR 1.2, so it takes over and resets the
            // controlling moment to 8. A later combination with a moment above 8 and As of at
            // least 0.3 can then win back.
            for (i = 0; i < loadCombinationCount; i++) 
            {
                if (loadCombos[i].GetIsSelected())
                {
                    // On a footing error, this combination becomes the heel and toe index, and the
                    // key index too when a key is used. The scan then stops.
                    if (loadCombos[i].GetFootingCalculationError() != Constants.noCalculationError)
                    {
                        // Error footing isn't large enough to hold stem, so don't
                        // bother continuing.
                        controllingConcreteHeelIndex = i;
                        controllingConcreteToeIndex = i;
                        if (footingUseKey)
                        {
                            controllingConcreteKeyIndex = i;
                        }
                        break;
                    }
                    // As required / shear CSR heel
                    heelAsRequired = loadCombos[i].GetFootingConcreteCalculationValues(FootingGrid.FOOTING_HEEL).GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.AsRequired);
                    heelShearCsr = loadCombos[i].GetFootingConcreteCalculationValues(FootingGrid.FOOTING_HEEL).GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.ShearCsr);
                    elementMoment = loadCombos[i].GetFootingConcreteCalculationValues(FootingGrid.FOOTING_HEEL).GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.Moment);
                    // A combination takes over when its moment is larger and its As Required is no
                    // smaller, or when its shear CSR exceeds both 1.0 and the best so far.
                    if ((elementMoment > controllingHeelMoment && heelAsRequired >= controllingHeelAsRequired) || (heelShearCsr > controllingHeelShearCsr && heelShearCsr > 1.0))
                    {
                        controllingHeelShearCsr = heelShearCsr;
                        controllingHeelMoment = elementMoment;
                        controllingHeelAsRequired = heelAsRequired;
                        controllingConcreteHeelIndex = i;
                    }

                    // As required / shear CSR toe
                    toeOrKeyAsRequired = loadCombos[i].GetFootingConcreteCalculationValues(FootingGrid.FOOTING_TOE).GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.AsRequired);
                    toeOrKeyShearCsr = loadCombos[i].GetFootingConcreteCalculationValues(FootingGrid.FOOTING_TOE).GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.ShearCsr);
                    elementMoment = loadCombos[i].GetFootingConcreteCalculationValues(FootingGrid.FOOTING_TOE).GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.Moment);
                    if ((elementMoment > controllingToeMoment && toeOrKeyAsRequired >= controllingToeAsRequired) || (toeOrKeyShearCsr > controllingToeShearCsr && toeOrKeyShearCsr > 1.0))
                    {
                        controllingToeShearCsr = toeOrKeyShearCsr;
                        controllingToeMoment = elementMoment;
                        controllingToeAsRequired = toeOrKeyAsRequired;
                        controllingConcreteToeIndex = i;
                    }

                    // Without a key, controllingConcreteKeyIndex stays 0.
                    if (footingUseKey)
                    {
                        // As required / shear CSR key
                        toeOrKeyAsRequired = loadCombos[i].GetFootingConcreteCalculationValues(FootingGrid.FOOTING_KEY).GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.AsRequired);
                        toeOrKeyShearCsr = loadCombos[i].GetFootingConcreteCalculationValues(FootingGrid.FOOTING_KEY).GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.ShearCsr);
                        elementMoment = loadCombos[i].GetFootingConcreteCalculationValues(FootingGrid.FOOTING_KEY).GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.Moment);
                        if ((elementMoment > controllingKeyMoment && toeOrKeyAsRequired >= controllingKeyAsRequired) || (toeOrKeyShearCsr > controllingKeyShearCsr && toeOrKeyShearCsr > 1.0))
                        {
                            controllingKeyShearCsr = toeOrKeyShearCsr;
                            controllingKeyMoment = elementMoment;
                            controllingKeyAsRequired = toeOrKeyAsRequired;
                            controllingConcreteKeyIndex = i;
                        }
                    }
                }
            }

            // Get controlling stem design values. Stem can be concrete or masonry. Process concrete stem.
            // Also, if there are multiple stems, the controlling stem may differ for each stem. We need to 
            // determine controlling stems for each load combination and add them to the list.

            controllingLoadCombinationIndex = 0;
            controllingSectionIndex = 0;
            maxSectionShearCsr = 0.0;
            maxSectionAsRequired = 0.0;
            maxAbsMoment = 0.0;
            maxNegativeMoment = 0.0;
            maxPositiveMoment = 0.0;
            controllingShearCsr = 0.0;
            controllingAsRequired = 0.0;
            maxPositiveMomentSectionIndex = -1;
            maxNegativeMomentSectionIndex = -1;
            maxShearCsrSectionIndex = 0;
            sectionErrorFound = false;
            // Clearing empties any reference to the old list held outside this class before the
            // field gets a new list.
            if (controllingConcreteStemDesignIndexList != null)
            {
                controllingConcreteStemDesignIndexList.Clear();
                controllingConcreteStemDesignIndexList.TrimExcess();
                controllingConcreteStemDesignIndexList = null;
            }
            controllingConcreteStemDesignIndexList = new List<ControllingStemDesignIndex>();
            stemCount = stemList.Count;
            // Only concrete segments are scanned here. The list gets one entry per concrete
            // segment, with i stored as the stem index.
            for (i = 0; i < stemCount; i++)
            {
                if (stemList[i].GetStemMaterialType() == Constants.materialTypesConcreteId)
                {
                    // These running values restart for each concrete segment. Inside the
                    // combination loop they are not reset, so a section becomes a new maximum only
                    // if it beats every section of the earlier selected combinations. A section
                    // index found in an earlier combination is then read from the current
                    // combination's list.
                    maxSectionShearCsr = 0.0;
                    controllingSectionIndex = 0;
                    maxSectionAsRequired = 0.0;
                    maxAbsMoment = 0.0;
                    maxNegativeMoment = 0.0;
                    maxPositiveMoment = 0.0;
                    maxPositiveMomentSectionIndex = -1;
                    maxNegativeMomentSectionIndex = -1;
                    maxShearCsrSectionIndex = 0;
                    controllingShearCsr = 0.0;
                    controllingAsRequired = 0.0;
                    controllingPositiveMoment = 0.0;
                    controllingNegativeMoment = 0.0;
                    sectionErrorFound = false;
                    for (i2 = 0; i2 < loadCombinationCount; i2++)
                    {
                        if (loadCombos[i2].GetIsSelected())
                        {
                            stemLoadList = loadCombos[i2].GetStemLoadList();
                            // Each combination's stem load list has one entry per stem segment,
                            // indexed like stemList.
                            stemCalculationError = stemLoadList[i].GetCalculationError();
                            // A StemMasonry error on this segment picks the section with the
                            // largest absolute moment in this combination. The break then ends the
                            // combination loop, so later combinations are not considered.
                            if (stemCalculationError == (int)Stem.CalculationError.StemMasonry)
                            {
                                // Use the section with the largest moment.
                                concreteCalculationValuesList = stemLoadList[i].GetStemConcreteCalculationValuesList();
                                valuesCount = concreteCalculationValuesList.Count;
                                for (i3 = 0; i3 < valuesCount; i3++)
                                {
                                    sectionMoment = Math.Abs(concreteCalculationValuesList[i3].GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.Moment));
                                    if (sectionMoment > maxAbsMoment)
                                    {
                                        // Found new max.
                                        maxAbsMoment = sectionMoment;
                                        controllingSectionIndex = i3;
                                        controllingLoadCombinationIndex = i2;
                                    }
                                }
                                break;
                            }
                            // Any other stem error fixes this combination with section 0, and the
                            // break ends the combination scan.
                            if (stemCalculationError != (int)Stem.CalculationError.None)
                            {
                                // Stem calculation error, this load combination controls.
                                controllingLoadCombinationIndex = i2;
                                controllingSectionIndex = 0;
                                break;
                            }
                            concreteCalculationValuesList = stemLoadList[i].GetStemConcreteCalculationValuesList();
                            valuesCount = concreteCalculationValuesList.Count;
                            for (i3 = 0; i3 < valuesCount; i3++)
                            {
                                // Get Reinforcing Required for this section.
                                sectionCalculationError = concreteCalculationValuesList[i3].GetCalculationError();
                                // Sections flagged StemMasonry are skipped without touching the
                                // maxima.
                                if (sectionCalculationError == (int)Stem.CalculationError.StemMasonry)
                                {
                                    continue;
                                }
                                // A section error fixes the pair (combination, section). Like a
                                // stem error, it makes this combination control, so the scan of
                                // combinations stops below.
                                if (sectionCalculationError != (int)Stem.CalculationError.None)
                                {
                                    controllingSectionIndex = i3;
                                    controllingLoadCombinationIndex = i2;
                                    sectionErrorFound = true;
                                    break;
                                }

                                // The flag stays true only when the section loop was left by the
                                // error break above.
                                sectionErrorFound = false;
                                sectionMoment = concreteCalculationValuesList[i3].GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.Moment);
                                sectionAsRequired = concreteCalculationValuesList[i3].GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.AsRequired);
                                sectionShearCsr = concreteCalculationValuesList[i3].GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.ShearCsr);

                                // Positive and negative moments are tracked apart.
                                if (sectionMoment >= 0.0)
                                {
                                    if (sectionMoment > maxPositiveMoment)
                                    {
                                        maxPositiveMoment = sectionMoment;
                                        maxPositiveMomentSectionIndex = i3;
                                    }
                                }
                                if (sectionMoment < 0.0)
                                {
                                    if (sectionMoment < maxNegativeMoment)
                                    {
                                        maxNegativeMoment = sectionMoment;
                                        maxNegativeMomentSectionIndex = i3;
                                    }
                                }
                                // maxSectionAsRequired is the bar that the positive or negative
                                // moment section must reach to be chosen below.
                                if (sectionAsRequired > maxSectionAsRequired) { maxSectionAsRequired = sectionAsRequired; }
                                if (sectionShearCsr > maxSectionShearCsr)
                                {
                                    maxSectionShearCsr = sectionShearCsr;
                                    maxShearCsrSectionIndex = i3;
                                }
                            }
                            // A section error ends the combination scan, leaving the error section
                            // and combination as the result.
                            if (sectionErrorFound)
                            {
                                break;
                            }
                            if (!sectionErrorFound)
                            {
                                // A shear CSR above 1.0 makes the section with the largest shear
                                // CSR control, whatever the moments are.
                                if (maxSectionShearCsr > 1.0)
                                {
                                    // Shear is overstressed so it controls.
                                    controllingSectionIndex = maxShearCsrSectionIndex;
                                }
                                else
                                {
                                    // Use the max. pos. or neg. moment section with the highest As Required.
                                    if (maxPositiveMomentSectionIndex >= 0)
                                    {
                                        sectionAsRequired = concreteCalculationValuesList[maxPositiveMomentSectionIndex].GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.AsRequired);
                                        if (sectionAsRequired >= maxSectionAsRequired)
                                        {
                                            controllingSectionIndex = maxPositiveMomentSectionIndex;
                                        }
                                    }
                                    if (maxNegativeMomentSectionIndex >= 0)
                                    {
                                        sectionAsRequired = concreteCalculationValuesList[maxNegativeMomentSectionIndex].GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.AsRequired);
                                        if (sectionAsRequired >= maxSectionAsRequired)
                                        {
                                            controllingSectionIndex = maxNegativeMomentSectionIndex;
                                        }
                                    }
                                }
                                // controllingSectionIndex must index concreteCalculationValuesList of the current
                                // combination.
                                sectionShearCsr = concreteCalculationValuesList[controllingSectionIndex].GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.ShearCsr);
                                sectionAsRequired = concreteCalculationValuesList[controllingSectionIndex].GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.AsRequired);
                                sectionMoment = concreteCalculationValuesList[controllingSectionIndex].GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.Moment);
                                // Example: combination A's chosen section has shear 0.7, As 0.4
                                // and moment 20, so the second branch makes A control with As 0.4
                                // and positive moment 20. Combination B has shear 1.3, so the
                                // first branch makes B control. Combination C has shear 0.9, but
                                // the controlling shear is already 1.3, so neither branch runs and
                                // C cannot take over.
                                if (sectionShearCsr > 1.0 && sectionShearCsr > controllingShearCsr)
                                {
                                    // Shear is overstressed for this one so keep it
                                    // as the controlling value.
                                    controllingLoadCombinationIndex = i2;
                                    controllingShearCsr = concreteCalculationValuesList[controllingSectionIndex].GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.ShearCsr);
                                }
                                else if (sectionShearCsr <= 1.0 && controllingShearCsr <= 1.0)
                                {
                                    // Neither is overstressed in shear, so the higher As Required
                                    // or the larger moment controls.
                                    if (sectionAsRequired > controllingAsRequired
                                        || (sectionMoment >= 0.0 && sectionMoment > controllingPositiveMoment)
                                        || (sectionMoment < 0.0 && sectionMoment < controllingNegativeMoment))
                                    {
                                        // Control value.
                                        controllingLoadCombinationIndex = i2;
                                        // The As and the two moment extremes are updated
                                        // independently, so one combination can raise As while
                                        // another raised the moment.
                                        if (sectionAsRequired > controllingAsRequired)
                                        {
                                            controllingAsRequired = concreteCalculationValuesList[controllingSectionIndex].GetConcreteCalculationCalculatedProperty((int)ConcreteCalculationValues.CalculatedProperty.AsRequired);
                                        }
                                        if (sectionMoment > controllingPositiveMoment) { controllingPositiveMoment = concreteCalculationValuesList[controllingSectionIndex].GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.Moment); }
                                        if (sectionMoment < controllingNegativeMoment) { controllingNegativeMoment = concreteCalculationValuesList[controllingSectionIndex].GetConcreteCalculationProperty((int)ConcreteCalculationValues.ConcreteProperty.Moment); }
                                    }
                                }
                            }
                        }
                    }
                    // Create new ControllingStemDesignIndex object.
                    controllingStemDesignIndex = new ControllingStemDesignIndex();
                    // Add the controlling indices to the list
                    controllingStemDesignIndex.SetStemDesignIndex(controllingLoadCombinationIndex, controllingSectionIndex, i);
                    // Add controlling stem design index to list
                    controllingConcreteStemDesignIndexList.Add(controllingStemDesignIndex);
                }
            }

            // loadCombinationCount is recounted because the masonry loop below indexes the masonry list. Masonry
            // combinations skip footing design.
            loadCombos = masonryLoadCombos;
            // The masonry list is processed without footing design, so the footing indices chosen
            // above are based on the concrete list only.
            loadCombinationCount = loadCombos.Count;
            foreach (LoadCombination lc in loadCombos)
            {
                if (lc.GetIsSelected())
                {
                    lc.CalculateReactions(app, false, stemList, footing, loads,
                        wallRestraint, designCriteria, materialProperties, mainWindow);
                    lc.CalculateStemVma(app, mainWindow, stemList, footing, loads, materialProperties, wallRestraint);
                    // Stem design runs after stem V/M, as it does in the concrete loop.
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
                // As with the concrete list, references held from an earlier run are emptied.
                controllingMasonryStemDesignIndexList.Clear();
                controllingMasonryStemDesignIndexList.TrimExcess();
                controllingMasonryStemDesignIndexList = null;
            }
            controllingMasonryStemDesignIndexList = new List<ControllingStemDesignIndex>();
            maxStressRatio = 0.0;
            maxRebarSpacing = 0.0;
            stemCount = stemList.Count;
            // Only masonry segments get an entry, again with i stored as the stem index.
            for (i = 0; i < stemCount; i++)
            {
                if (stemList[i].GetStemMaterialType() == Constants.materialTypesMasonryId)
                {
                    // Spacing and ratio restart for each masonry segment and carry across its
                    // combinations, so the best section over all selected combinations is kept.
                    maxStressRatio = 0.0;
                    maxRebarSpacing = 0.0;
                    for (i2 = 0; i2 < loadCombinationCount; i2++)
                    {
                        if (loadCombos[i2].GetIsSelected())
                        {
                            stemLoadList = loadCombos[i2].GetStemLoadList();
                            // A stem error makes this combination control with section 0, and the
                            // break ends the combination scan for this segment.
                            if (stemLoadList[i].GetCalculationError() != (int)Stem.CalculationError.None)
                            {
                                controllingLoadCombinationIndex = i2;
                                controllingMasonrySectionIndex = 0;
                                break;
                            }
                            masonryCalculationValuesList = stemLoadList[i].GetStemMasonryCalculationValuesList();
                            valuesCount = masonryCalculationValuesList.Count;
                            for (i3 = 0; i3 < valuesCount; i3++)
                            {
                                //
                                // Determine the Controlling LC.
                                //
                                sectionStressRatio = masonryCalculationValuesList[i3].GetMasonryCalculationCalculatedProperty((int)MasonryCalculationValues.CalculatedProperty.RmpHeel);
                                sectionFsCsr = masonryCalculationValuesList[i3].GetMasonryCalculationCalculatedProperty((int)MasonryCalculationValues.CalculatedProperty.RmpToe);
                                sectionFvCsr = masonryCalculationValuesList[i3].GetMasonryCalculationCalculatedProperty((int)MasonryCalculationValues.CalculatedProperty.RmpKey);
                                // Only the first rebar spacing entry is read. First() throws
                                // InvalidOperationException if the list is empty.
                                sectionRebarSpacing = masonryCalculationValuesList[i3].GetRebarSpacingList().First().GetRebarSpacingProperty(Constants.rebarSpacingRebarSpacingType);
                                sectionStressRatio = Math.Max(sectionStressRatio, sectionFsCsr);
                                sectionStressRatio = Math.Max(sectionStressRatio, sectionFvCsr);
                                // Larger spacing wins, and equal spacing is broken by the higher
                                // ratio. Since maxRebarSpacing starts at 0, the first section with
                                // positive spacing is taken. For example, spacing 16 with ratio
                                // 0.9 replaces 16 with 0.7, and spacing 24 replaces either
                                // regardless of ratio.
                                if (sectionRebarSpacing > maxRebarSpacing
                                    || (maxRebarSpacing == sectionRebarSpacing && sectionStressRatio > maxStressRatio))
                                {
                                    maxRebarSpacing = sectionRebarSpacing;
                                    maxStressRatio = sectionStressRatio;
                                    controllingMasonrySectionIndex = i3;
                                    controllingLoadCombinationIndex = i2;
                                }
                            }
                        }
                    }
                    // Create new ControllingStemDesignIndex object.
                    controllingStemDesignIndex = new ControllingStemDesignIndex();
                    // The combination index points into the masonry (DesignReverse) list.
                    controllingStemDesignIndex.SetStemDesignIndex(controllingLoadCombinationIndex, controllingMasonrySectionIndex, i);
                    controllingMasonryStemDesignIndexList.Add(controllingStemDesignIndex);
                }
            }

            // The documents are rebuilt after every controlling index and list has been set.
            mainWindow.InitializeFixedDocuments();

            // Restores the cursor set to wait at the start of the method.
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
            // Both rebar spacing grids are drawn with the same pair of error grids.
            mainWindow.GetResultsRebarSpacingGrid2().DrawResultsRebarSpacingGrid(mainWindow,
                mainWindow.GetResultsRebarSpacingGridAsInputError(), mainWindow.GetResultsRebarSpacingGridAsInputError2());

            // Results
            if (!mainWindow.GetWallRestraint().GetUseWallRestraint())
            {
                // Without wall restraint the separate OTM and RM grids are shown and the moment
                // grid is hidden; with restraint the reverse. The drawing calls below follow the
                // same choice.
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
            // The title assigned above indexes the Stability list with controllingStabilityIndex,
            // so DoCalculateNow must have run first. ElementAt throws ArgumentOutOfRangeException
            // if the index is past the end of the list.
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
            // The second embedment grid may be null, and it is drawn only when it exists.
            if (mainWindow.GetResultsReportEmbedmentGrid2() != null)
            {
                mainWindow.GetResultsReportEmbedmentGrid2().DrawResultsEmbedmentGrid(mainWindow);
            }
            // The load combinations grid is drawn last.
            mainWindow.GetResultsReportLoadCombinationsGrid().DrawResultsLoadCombinationsGrid(mainWindow);
        }
    }
}
