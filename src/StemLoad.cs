using System.Collections.Generic;
using System;

namespace RetainMaster
{
    /// <summary>
    /// Factored axial, shear and moment at points up one stem, plus concrete and masonry value lists holding
    /// one entry per point.
    /// </summary>
    public class StemLoad
    {
        private int stemId;
        private int calculationError;
        private List<StemVma> stemVmaList;
        private List<ConcreteCalculationValues> stemConcreteCalculationValuesList;
        private List<MasonryCalculationValues> stemMasonryCalculationValuesList;

        public StemLoad()
        { }

        /*
         * Set stem load data 
         */
        public void SetStemLoad(App app, MainWindow mainWindow, LoadCombination loadCombination, int stemId, Stem stem,
            Footing footing, WallRestraint wallRestraint, Loads loads, MaterialProperties materialProperties, double lastHeight, StemLoad previousStemLoad)
        {
            calculationError = Constants.noCalculationError;
            // Stored before the lists are built, because stem 0 takes its starting values from the
            // load combination and every later stem takes them from previousStemLoad.
            this.stemId = stemId;

            SetStemLoadLists(app, mainWindow, loadCombination, stem, footing, wallRestraint, loads, materialProperties, lastHeight, previousStemLoad);
        }

        /*
         * Set stem load lists: Vma, Concrete, and Masonry
         */
        private void SetStemLoadLists(App app, MainWindow mainWindow, LoadCombination loadCombination, Stem stem,
            Footing footing, WallRestraint wallRestraint, Loads loads, MaterialProperties materialProperties, double lastHeight, StemLoad previousStemLoad)
        {
            // Locations are in inches, offset by lastHeight. Each segment runs from point loop - 1
            // up to point loop and carries values upward.
            int restraintIndex = 0;
            int insertIndex = 0;
            int pointCount = 0;

            bool found = false;

            double upperThickness;
            double upperLocation;
            double wall_e;
            double thicknessChangePerInch;
            double segmentLength;
            double pressureForce;
            double wall_p;
            double lowerPressure;
            double factoredWeight;
            double pressureArm;
            double thickness;
            double soilHeight;
            double soilHeightInches;
            double waterHeightInches;
            double[] bandLoads = new double[4];

            double bandTopInches;
            double bandBottomInches;

            double axial;
            double shear;
            int searchCount;
            double moment;
            double effectiveDepth;
            double rebarCl;

            bool useWallRestraint = wallRestraint.GetUseWallRestraint();

            /* load factors */
            double deadFactor = loadCombination.GetLoadFactor(Constants.loadFactorDType);
            double liveFactor = loadCombination.GetLoadFactor(Constants.loadFactorLType);
            double snowFactor = loadCombination.GetLoadFactor(Constants.loadFactorSType);
            double windFactor = loadCombination.GetLoadFactor(Constants.loadFactorWType);
            double seismicFactor = loadCombination.GetLoadFactor(Constants.loadFactorEType);
            double soilFactor = loadCombination.GetLoadFactor(Constants.loadFactorHType);

            /* loads */
            double soilPressure = loads.GetSoilLoadCalculatedValue(Constants.soilPressureType) * soilFactor;
            double saturatedSoilPressure = loads.GetSoilLoadCalculatedValue(Constants.saturatedSoilPressureType) * soilFactor;
            double[] horizontalDistributedLoads = loads.GetLoads(Constants.hdLoadsType);
            bandLoads[Constants.hdWind] = horizontalDistributedLoads[Constants.hdWind] * windFactor;
            bandLoads[Constants.hdSeismic] = horizontalDistributedLoads[Constants.hdSeismic] * seismicFactor;
            bandLoads[Constants.hdTop] = horizontalDistributedLoads[Constants.hdTop];
            bandLoads[Constants.hdBase] = horizontalDistributedLoads[Constants.hdBase];

            // Segment loads are skipped when this sum is zero. The band points are added whenever a
            // band load is entered, so every combination has the same points: CalculateNow compares
            // section indices across combinations.
            double factoredBandLoad = bandLoads[Constants.hdWind] + bandLoads[Constants.hdSeismic];

            double[] heelSurchargeLoads = loads.GetLoadCalculatedValue(Constants.hsLoadsStemDesignType);

            double localStemHeight = (stem.GetStemHeight()) * 12.0;    // inches
            // Rounded up so whole-inch points cover the full height. For 4.3 ft, 51.6 in gives
            // points 0 to 51 plus a top point at 51.6, 53 in all. For 4.25 ft, 51 in gives 0 to 50
            // plus 51. A zero height leaves one point and no segments.
            int wallHeight = (int)Math.Floor(localStemHeight);

            if (wallHeight < localStemHeight)
            {
                wallHeight++;
            }

            /* calculate stem local moment, vertical load, and shear */
            if (stemVmaList != null)
            {
                // The old lists are emptied before being replaced, so a caller still holding one
                // sees it empty, not the previous results.
                stemVmaList.Clear();
                stemVmaList.TrimExcess();
                stemVmaList = null;
            }
            stemVmaList = new List<StemVma>();

            if (stemConcreteCalculationValuesList != null)
            {
                stemConcreteCalculationValuesList.Clear();
                stemConcreteCalculationValuesList.TrimExcess();
                stemConcreteCalculationValuesList = null;
            }
            stemConcreteCalculationValuesList = new List<ConcreteCalculationValues>();

            if (stemMasonryCalculationValuesList != null)
            {
                stemMasonryCalculationValuesList.Clear();
                stemMasonryCalculationValuesList.TrimExcess();
                stemMasonryCalculationValuesList = null;
            }
            stemMasonryCalculationValuesList = new List<MasonryCalculationValues>();

            ConcreteCalculationValues ccv;
            MasonryCalculationValues mcv;

            /* get stem load location list */
            StemVma vma;

            for (int loop = 0; loop < wallHeight; loop++)
            {
                vma = new StemVma();
                vma.SetLocation(loop + lastHeight);
                stemVmaList.Add(vma);
            }

            vma = new StemVma();
            vma.SetLocation(localStemHeight + lastHeight);
            stemVmaList.Add(vma);

            /* add location to consider Lateral Force of Wall Restraint on back of stem */
            if (useWallRestraint)
            {
                // Total stem height less the restraint distance, in inches.
                wall_e = (mainWindow.GetTotalStemHeight() - wallRestraint.GetWallRestraintDistance()) * 12.0;  // inches
                found = false;
                searchCount = stemVmaList.Count;

                // Finds the first point at or above wall_e whose predecessor is below it, where two
                // copies of wall_e are inserted; if there is none, restraintIndex becomes -1 and none are. The
                // restraint step is taken later on the zero-length segment between the copies, not at restraintIndex.
                for (int loop = 1; loop < searchCount; loop++)
                {
                    if (stemVmaList[loop].GetStemVmaProperty(Constants.stemVmaLocationType) >= (wall_e)
                        && stemVmaList[loop - 1].GetStemVmaProperty(Constants.stemVmaLocationType) < (wall_e))
                    {
                        restraintIndex = loop;
                        found = true;
                        break;
                    }
                }

                if (found)
                {
                    vma = new StemVma();
                    vma.SetLocation(wall_e);
                    // After these inserts wall_e appears twice, as the inserted copy beside an
                    // existing point or as two inserted copies. restraintIndex ends on the point that
                    // originally followed.
                    stemVmaList.Insert(restraintIndex, vma);
                    restraintIndex++;

                    if (stemVmaList[restraintIndex - 1].GetStemVmaProperty(Constants.stemVmaLocationType) !=
                        stemVmaList[restraintIndex].GetStemVmaProperty(Constants.stemVmaLocationType))
                    {
                        vma = new StemVma();
                        vma.SetLocation(wall_e);
                        stemVmaList.Insert(restraintIndex - 1, vma);
                        restraintIndex++;
                    }
                }
                else
                { restraintIndex = -1; }
            }

            /* add location to consider SoilSlope */
            soilHeightInches = loads.GetSoilLoadProperty(Constants.soilHeightType) * 12.0;    // inches
            found = false;
            searchCount = stemVmaList.Count;

            // A point is added only strictly between two existing points, so a location already on
            // the grid or outside the stem adds nothing. Inserting it keeps any segment from
            // straddling soilHeightInches, since the soil load below tests whole segments.
            for (int loop = 1; loop < searchCount; loop++)
            {
                if (stemVmaList[loop].GetStemVmaProperty(Constants.stemVmaLocationType) > (soilHeightInches) &&
                    stemVmaList[loop - 1].GetStemVmaProperty(Constants.stemVmaLocationType) < (soilHeightInches))
                {
                    insertIndex = loop;
                    found = true;
                    break;
                }
            }

            if (found)
            {
                vma = new StemVma();
                vma.SetLocation(soilHeightInches);
                stemVmaList.Insert(insertIndex, vma);
            }

            /* add location to consider SoilSlope_Height if exists */
            waterHeightInches = loads.GetSoilLoadProperty(Constants.waterHeightType) * 12.0;    // inches
            found = false;
            searchCount = stemVmaList.Count;

            // Same rule for waterHeightInches, which splits segments between the upper and lower soil
            // branches.
            for (int loop = 1; loop < searchCount; loop++)
            {
                if (stemVmaList[loop].GetStemVmaProperty(Constants.stemVmaLocationType) > (waterHeightInches) &&
                    stemVmaList[loop - 1].GetStemVmaProperty(Constants.stemVmaLocationType) < (waterHeightInches))
                {
                    insertIndex = loop;
                    found = true;
                    break;
                }
            }

            if (found)
            {
                vma = new StemVma();
                vma.SetLocation(waterHeightInches);
                stemVmaList.Insert(insertIndex, vma);
            }

            /* add location for lx and ly if there is line load */
            if (horizontalDistributedLoads[Constants.hdWind] != 0.0 || horizontalDistributedLoads[Constants.hdSeismic] != 0.0)
            {
                bandTopInches = bandLoads[Constants.hdTop] * 12.0;
                bandBottomInches = bandLoads[Constants.hdBase] * 12.0;

                found = false;
                searchCount = stemVmaList.Count;

                // Both bounds are inserted so the whole-segment line-load test is exact.
                for (int loop = 1; loop < searchCount; loop++)
                {
                    if (stemVmaList[loop].GetStemVmaProperty(Constants.stemVmaLocationType) > bandBottomInches
                        && stemVmaList[loop - 1].GetStemVmaProperty(Constants.stemVmaLocationType) < bandBottomInches)
                    {
                        insertIndex = loop;
                        found = true;
                        break;
                    }
                }

                if (found)
                {
                    vma = new StemVma();
                    vma.SetLocation(bandBottomInches);
                    stemVmaList.Insert(insertIndex, vma);
                }

                found = false;
                searchCount = stemVmaList.Count;

                for (int loop = 1; loop < searchCount; loop++)
                {
                    if (stemVmaList[loop].GetStemVmaProperty(Constants.stemVmaLocationType) > bandTopInches
                        && stemVmaList[loop - 1].GetStemVmaProperty(Constants.stemVmaLocationType) < bandTopInches)
                    {
                        insertIndex = loop;
                        found = true;
                        break;
                    }
                }

                if (found)
                {
                    vma = new StemVma();
                    vma.SetLocation(bandTopInches);
                    stemVmaList.Insert(insertIndex, vma);
                }
            }

            /* calculate stem vma loads */
            // find Wa, Vau, n from previous stem
            if (stemId == 0)
            {
                // First stem: starting values come from the load combination. With restraint, shear
                // is the negated restraint value and moment starts at zero.
                axial = loadCombination.GetCalculatedWallValue(Constants.totalVerticalLoadBaseType);
                if (useWallRestraint)
                {
                    shear = -1.0 * loadCombination.GetCalculatedWallValue(Constants.wallBaseShearType);
                    moment = 0.0;
                }
                else
                {
                    shear = loadCombination.GetCalculatedWallValue(Constants.totalHorizontalLoadBaseType);
                    moment = loadCombination.GetCalculatedWallValue(Constants.otmWallBaseType);
                }
            }
            else
            {
                // Later stems start from the last point of the previous stem, so previousStemLoad
                // must already be computed.
                List<StemVma> previousStemVmaList = previousStemLoad.GetStemVmaList();
                StemVma previousStemVma = previousStemVmaList[previousStemVmaList.Count - 1];

                axial = previousStemVma.GetStemVmaProperty(Constants.stemVmaAxialType);
                shear = previousStemVma.GetStemVmaProperty(Constants.stemVmaShearType);
                moment = previousStemVma.GetStemVmaProperty(Constants.stemVmaMomentType);
            }

            thickness = stem.GetStemThickness(true, app);
            rebarCl = stem.GetStemRebarCl();

            // && binds before ||. effectiveDepth is thickness less cover when moment is at least zero without
            // restraint or at most zero with it; otherwise effectiveDepth is the cover alone.
            if (!useWallRestraint && moment >= 0.0 || useWallRestraint && moment <= 0.0)
            {
                effectiveDepth = thickness - rebarCl;
            }
            else
            {
                effectiveDepth = rebarCl;
            }

            // Values within 1e-6 of zero are snapped so rounding noise cannot flip sign tests or
            // trip the axial < 0 error check.
            if (Math.Abs(axial) < Constants.tolerance)
            { axial = 0.0; }

            stemVmaList[0].SetVma(thickness, effectiveDepth, axial, shear, moment);

            // calculate thickness change
            if (stem.GetStemMaterialType() == Constants.materialTypesConcreteId)
            {
                // Thickness change per inch, 0 for masonry. GetStemThickness(true) applies at the
                // lowest point. Example: 12 there and 8 at the top over 48 in gives 4 / 48 =
                // 0.0833 per inch.
                thicknessChangePerInch = (stem.GetStemThickness(true, app) - stem.GetStemThickness(false, app)) / localStemHeight;
            }
            else
            {
                thicknessChangePerInch = 0.0;
            }

            factoredWeight = stem.GetMaterialWeight(app, mainWindow) * deadFactor;

            pointCount = stemVmaList.Count;

            for (int loop = 1; loop < pointCount; loop++)
            {
                // location
                upperLocation = stemVmaList[loop].GetStemVmaProperty(Constants.stemVmaLocationType);
                wall_e = stemVmaList[loop - 1].GetStemVmaProperty(Constants.stemVmaLocationType);

                // segmentLength length of segment in feet
                segmentLength = (upperLocation - wall_e) / 12.0;

                // Cl
                axial = stemVmaList[loop - 1].GetStemVmaProperty(Constants.stemVmaAxialType);

                shear = stemVmaList[(loop - 1)].GetStemVmaProperty(Constants.stemVmaShearType);

                // moment steps with the shear from the lower point before shear changes. Moving this
                // later would put the segment's own loads into its moment step.
                moment = stemVmaList[(loop - 1)].GetStemVmaProperty(Constants.stemVmaMomentType) - shear * segmentLength;
                // Added after moment, so the restraint step changes the moment only from the next
                // segment up. It is taken in the zero-length segment between the two copies of the
                // restraint location (restraintIndex may have moved with the soil and band points inserted since).
                if (useWallRestraint && segmentLength == 0.0)
                {
                    shear = shear + loadCombination.GetCalculatedWallValue(Constants.totalHorizontalLoadBaseType) + loadCombination.GetCalculatedWallValue(Constants.wallBaseShearType);
                }

                // wall_Wa
                if (stem.GetStemMaterialType() == Constants.materialTypesConcreteId)
                {
                    /* concrete */
                    if (stem.GetStemThickness(true, app) != stem.GetStemThickness(false, app))
                    {
                        /* tapered */
                        upperThickness = stem.GetStemThickness(true, app) - (thicknessChangePerInch * (upperLocation - lastHeight));
                        // With 0.0833 per inch and 12 at the bottom, a point 24 in above
                        // lastHeight is 12 - 2 = 10 thick.
                        thickness = upperThickness;
                        // The segment weight uses the mean of its two thicknesses, as Stem.CalculateRm does.
                        axial = axial - segmentLength * factoredWeight * (upperThickness + stemVmaList[loop - 1].GetStemVmaProperty(Constants.stemVmaThicknessType)) / 24.0;
                    }
                    else
                    {
                        /* uniform */
                        thickness = stem.GetStemThickness(true, app);

                        // Uniform concrete reduces axial by the segment weight, factoredWeight times length
                        // times thickness / 12. Masonry below uses factoredWeight times length, without
                        // thickness.
                        axial = axial - segmentLength * factoredWeight * stem.GetStemThickness(true, app) / 12.0;
                    }
                }
                else
                {
                    thickness = stem.GetStemThickness(true, app);

                    axial = axial - segmentLength * factoredWeight;
                }

                /* Lx and Ly */
                if ((bandLoads[Constants.hdTop] * 12.0) >= upperLocation && (bandLoads[Constants.hdBase] * 12.0) <= wall_e && factoredBandLoad != 0.0)
                {
                    shear = shear - (factoredBandLoad * segmentLength);
                    moment = moment + ((factoredBandLoad * segmentLength * segmentLength) / 2.0);
                }

                // calculate soil load
                soilHeight = loads.GetSoilLoadProperty(Constants.soilHeightType);
                // soilHeight is in feet, while soilHeightInches and waterHeightInches are in inches.
                if (waterHeightInches > 0.0)
                {
                    soilHeight -= loads.GetSoilLoadProperty(Constants.waterHeightType);
                }

                /* calculate soil load */
                if (soilHeightInches >= upperLocation)
                {
                    // Segments at or below waterHeightInches take an upper and a lower trapezoid. With
                    // waterHeightInches at zero, every segment uses the all-lower branch.
                    if (waterHeightInches >= upperLocation)
                    {
                        // upper
                        lowerPressure = (waterHeightInches - wall_e) / 12.0 * soilFactor * Constants.waterDensity;
                        wall_p = (waterHeightInches - upperLocation) / 12.0 * soilFactor * Constants.waterDensity;

                        pressureForce = Utilities.TrapezoidArea(wall_p, lowerPressure, segmentLength);
                        pressureArm = segmentLength - Utilities.TrapezoidCy(wall_p, lowerPressure, segmentLength);

                        shear = shear - pressureForce;
                        moment = moment + (pressureForce * pressureArm);

                        // lower
                        wall_p = soilPressure * soilHeight;
                        wall_p = wall_p + ((waterHeightInches - upperLocation) / 12.0 * saturatedSoilPressure);
                        lowerPressure = wall_p + segmentLength * saturatedSoilPressure;

                        pressureForce = Utilities.TrapezoidArea(wall_p, lowerPressure, segmentLength);
                        pressureArm = segmentLength - Utilities.TrapezoidCy(wall_p, lowerPressure, segmentLength);

                        shear = shear - pressureForce;
                        moment = moment + (pressureForce * pressureArm);
                    }
                    else
                    {
                        /* all lower */
                        soilHeight = loads.GetSoilLoadProperty(Constants.soilHeightType);

                        // Pressure grows with depth below soilHeight. Example: soilHeight 6 ft, soilPressure 30,
                        // segment 36 to 37 in: q = (6 - 3) × 30 = 90 at the bottom, p = (6 -
                        // 3.0833) × 30 = 87.5 at the top.
                        lowerPressure = (soilHeight - wall_e / 12.0) * soilPressure;
                        wall_p = (soilHeight - upperLocation / 12.0) * soilPressure;

                        pressureForce = Utilities.TrapezoidArea(wall_p, lowerPressure, segmentLength);
                        pressureArm = segmentLength - Utilities.TrapezoidCy(wall_p, lowerPressure, segmentLength);

                        shear = shear - pressureForce;
                        moment = moment + (pressureForce * pressureArm);
                    }

                    // fv
                    wall_p = (soilFactor / deadFactor) * (heelSurchargeLoads[0] * deadFactor + heelSurchargeLoads[1] * liveFactor + heelSurchargeLoads[2] * snowFactor);
                    // deadFactor divides the line above, so it must not be zero. A
                    // uniform load w over length l adds w × l to shear and w × l² / 2 to moment.
                    if (wall_p != 0.0)
                    {
                        shear = shear - (wall_p * segmentLength);
                        moment = moment + ((wall_p * segmentLength * segmentLength) / 2.0);
                    }
                }

                // Unlike the first point, moment is rounded to four decimals on the restraint side, so
                // residuals below 0.00005 count as zero.
                if (!useWallRestraint && moment >= 0.0 || useWallRestraint && (Math.Round(moment, 4) <= 0.0))
                {
                    effectiveDepth = thickness - rebarCl;
                }
                else
                {
                    effectiveDepth = rebarCl;
                }

                if (Math.Abs(axial) < Constants.tolerance)
                { axial = 0.0; }
                if (Math.Abs(shear) < Constants.tolerance)
                { shear = 0.0; }
                if (Math.Abs(moment) < Constants.tolerance)
                { moment = 0.0; }

                stemVmaList[loop].SetVma(thickness, effectiveDepth, axial, shear, moment);
            }

            // Entry 0 is the starting point itself. Both lists stay index-aligned with
            // stemVmaList.
            ccv = new ConcreteCalculationValues();
            ccv.SetActualValues(stemVmaList[0].GetStemVmaProperty(Constants.stemVmaShearType),
                stemVmaList[0].GetStemVmaProperty(Constants.stemVmaMomentType), stemVmaList[0].GetStemVmaProperty(Constants.stemVmaDType));
            stemConcreteCalculationValuesList.Add(ccv);

            mcv = new MasonryCalculationValues();
            mcv.SetActualValues(stemVmaList[0].GetStemVmaProperty(Constants.stemVmaAxialType),
                stemVmaList[0].GetStemVmaProperty(Constants.stemVmaShearType), stemVmaList[0].GetStemVmaProperty(Constants.stemVmaMomentType), stemVmaList[0].GetStemVmaProperty(Constants.stemVmaDType));
            stemMasonryCalculationValuesList.Add(mcv);

            for (int loop = 1; loop < pointCount; loop++)
            {
                /* calculation values */
                ccv = new ConcreteCalculationValues();
                ccv.SetActualValues(stemVmaList[loop].GetStemVmaProperty(Constants.stemVmaShearType),
                    stemVmaList[loop].GetStemVmaProperty(Constants.stemVmaMomentType), stemVmaList[loop].GetStemVmaProperty(Constants.stemVmaDType));
                stemConcreteCalculationValuesList.Add(ccv);

                mcv = new MasonryCalculationValues();
                mcv.SetActualValues(stemVmaList[loop].GetStemVmaProperty(Constants.stemVmaAxialType), stemVmaList[loop].GetStemVmaProperty(Constants.stemVmaShearType),
                    stemVmaList[loop].GetStemVmaProperty(Constants.stemVmaMomentType), stemVmaList[loop].GetStemVmaProperty(Constants.stemVmaDType));
                stemMasonryCalculationValuesList.Add(mcv);
            }

            /* after values are stored, determine if there are any errors */
            calculationError = Constants.noCalculationError;
            // Point 0 is not checked. Any later point with negative axial, read as property 3, sets
            // error 6.
            for (int loop = 1; loop < pointCount; loop++)
            {
                if (stemVmaList[loop].GetStemVmaProperty(Constants.stemVmaAxialType) < 0.0)
                {
                    calculationError = Constants.calculationStemTensionError;
                    break;
                }
            }
        }

        /*
         * Getters and Setters
         */
        public int GetCalculationError()
        {
            return calculationError;
        }

        public void SetCalculationError(int calculationError)
        {
            this.calculationError = calculationError;
        }

        public int GetStemId()
        {
            return stemId;
        }

        public List<StemVma> GetStemVmaList()
        {
            return stemVmaList;
        }

        public List<ConcreteCalculationValues> GetStemConcreteCalculationValuesList()
        {
            return stemConcreteCalculationValuesList;
        }

        public List<MasonryCalculationValues> GetStemMasonryCalculationValuesList()
        {
            return stemMasonryCalculationValuesList;
        }
    }
}
