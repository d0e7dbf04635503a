using System.Collections.Generic;
using System;

namespace RetainMaster
{
    /// <summary>
    /// Factored cl, vau and d1 at points up one stem, plus concrete and masonry value lists holding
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
            calculationError = 0;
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
            int b = 0;
            int p = 0;
            int pp = 0;

            bool b_flag = false;

            double wall_b;
            double wall_d;
            double wall_e;
            double wall_f;
            double wall_l;
            double wall_m;
            double wall_p;
            double wall_q;
            double wall_w;
            double wall_y;
            double wall_thickness;
            double soil_h;
            double soil_l;
            double soil_ld;
            double[] _f = new double[4];

            double _d;
            double _e;

            double cl;
            double vau;
            int n;
            double d1;
            double l;
            double rebar_cl;

            bool nws = wallRestraint.GetUseWallRestraint();

            /* load factors */
            double load_factor_ep_lower = loadCombination.GetLoadFactor(0);
            double load_factor_ep_upper = loadCombination.GetLoadFactor(1);
            double load_factor_terrain = loadCombination.GetLoadFactor(2);
            double load_factor_vertical_live = loadCombination.GetLoadFactor(3);
            double load_factor_horizontal_live = loadCombination.GetLoadFactor(4);
            double load_factor_soil = loadCombination.GetLoadFactor(5);

            /* loads */
            double sv1 = loads.GetSoilLoadCalculatedValue(0) * load_factor_soil;
            double sh1 = loads.GetSoilLoadCalculatedValue(1) * load_factor_soil;
            double[] ll1 = loads.GetLoads(3);
            _f[0] = ll1[0] * load_factor_vertical_live;
            _f[1] = ll1[1] * load_factor_horizontal_live;
            _f[2] = ll1[2];
            _f[3] = ll1[3];

            // Segment loads are skipped when this sum is zero. The band points are added whenever a
            // band load is entered, so every combination has the same points: CalculateNow compares
            // section indices across combinations.
            double llv = _f[0] + _f[1];

            double[] stemLoads = loads.GetLoadCalculatedValue(13);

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
            if (nws)
            {
                // Total stem height less the restraint distance, in inches.
                wall_e = (mainWindow.GetTotalStemHeight() - wallRestraint.GetWallRestraintDistance()) * 12.0;  // inches
                b_flag = false;
                n = stemVmaList.Count;

                // Finds the first point at or above wall_e whose predecessor is below it, where two
                // copies of wall_e are inserted; if there is none, b becomes -1 and none are. The
                // restraint step is taken later on the zero-length segment between the copies, not at b.
                for (int loop = 1; loop < n; loop++)
                {
                    if (stemVmaList[loop].GetStemVmaProperty(0) >= (wall_e)
                        && stemVmaList[loop - 1].GetStemVmaProperty(0) < (wall_e))
                    {
                        b = loop;
                        b_flag = true;
                        break;
                    }
                }

                if (b_flag)
                {
                    vma = new StemVma();
                    vma.SetLocation(wall_e);
                    // After these inserts wall_e appears twice, as the inserted copy beside an
                    // existing point or as two inserted copies. b ends on the point that
                    // originally followed.
                    stemVmaList.Insert(b, vma);
                    b++;

                    if (stemVmaList[b - 1].GetStemVmaProperty(0) !=
                        stemVmaList[b].GetStemVmaProperty(0))
                    {
                        vma = new StemVma();
                        vma.SetLocation(wall_e);
                        stemVmaList.Insert(b - 1, vma);
                        b++;
                    }
                }
                else
                { b = -1; }
            }

            /* add location to consider SoilSlope */
            soil_l = loads.GetSoilLoadProperty(0) * 12.0;    // inches
            b_flag = false;
            n = stemVmaList.Count;

            // A point is added only strictly between two existing points, so a location already on
            // the grid or outside the stem adds nothing. Inserting it keeps any segment from
            // straddling soil_l, since the soil load below tests whole segments.
            for (int loop = 1; loop < n; loop++)
            {
                if (stemVmaList[loop].GetStemVmaProperty(0) > (soil_l) &&
                    stemVmaList[loop - 1].GetStemVmaProperty(0) < (soil_l))
                {
                    p = loop;
                    b_flag = true;
                    break;
                }
            }

            if (b_flag)
            {
                vma = new StemVma();
                vma.SetLocation(soil_l);
                stemVmaList.Insert(p, vma);
            }

            /* add location to consider SoilSlope_Height if exists */
            soil_ld = loads.GetSoilLoadProperty(3) * 12.0;    // inches
            b_flag = false;
            n = stemVmaList.Count;

            // Same rule for soil_ld, which splits segments between the upper and lower soil
            // branches.
            for (int loop = 1; loop < n; loop++)
            {
                if (stemVmaList[loop].GetStemVmaProperty(0) > (soil_ld) &&
                    stemVmaList[loop - 1].GetStemVmaProperty(0) < (soil_ld))
                {
                    p = loop;
                    b_flag = true;
                    break;
                }
            }

            if (b_flag)
            {
                vma = new StemVma();
                vma.SetLocation(soil_ld);
                stemVmaList.Insert(p, vma);
            }

            /* add location for lx and ly if there is line load */
            if (ll1[0] != 0.0 || ll1[1] != 0.0)
            {
                _d = _f[2] * 12.0;
                _e = _f[3] * 12.0;

                b_flag = false;
                n = stemVmaList.Count;

                // Both bounds are inserted so the whole-segment line-load test is exact.
                for (int loop = 1; loop < n; loop++)
                {
                    if (stemVmaList[loop].GetStemVmaProperty(0) > _e
                        && stemVmaList[loop - 1].GetStemVmaProperty(0) < _e)
                    {
                        p = loop;
                        b_flag = true;
                        break;
                    }
                }

                if (b_flag)
                {
                    vma = new StemVma();
                    vma.SetLocation(_e);
                    stemVmaList.Insert(p, vma);
                }

                b_flag = false;
                n = stemVmaList.Count;

                for (int loop = 1; loop < n; loop++)
                {
                    if (stemVmaList[loop].GetStemVmaProperty(0) > _d
                        && stemVmaList[loop - 1].GetStemVmaProperty(0) < _d)
                    {
                        p = loop;
                        b_flag = true;
                        break;
                    }
                }

                if (b_flag)
                {
                    vma = new StemVma();
                    vma.SetLocation(_d);
                    stemVmaList.Insert(p, vma);
                }
            }

            /* calculate stem vma loads */
            // find Wa, Vau, n from previous stem
            if (stemId == 0)
            {
                // First stem: starting values come from the load combination. With restraint, vau
                // is the negated restraint value and d1 starts at zero.
                cl = loadCombination.GetCalculatedWallValue(0);
                if (nws)
                {
                    vau = -1.0 * loadCombination.GetCalculatedWallValue(2);
                    d1 = 0.0;
                }
                else
                {
                    vau = loadCombination.GetCalculatedWallValue(1);
                    d1 = loadCombination.GetCalculatedWallValue(3);
                }
            }
            else
            {
                // Later stems start from the last point of the previous stem, so previousStemLoad
                // must already be computed.
                List<StemVma> previousStemVmaList = previousStemLoad.GetStemVmaList();
                StemVma previousStemVma = previousStemVmaList[previousStemVmaList.Count - 1];

                cl = previousStemVma.GetStemVmaProperty(3);
                vau = previousStemVma.GetStemVmaProperty(4);
                d1 = previousStemVma.GetStemVmaProperty(5);
            }

            wall_thickness = stem.GetStemThickness(true, app);
            rebar_cl = stem.GetStemRebarCl();

            // && binds before ||. l is thickness less cover when d1 is at least zero without
            // restraint or at most zero with it; otherwise l is the cover alone.
            if (!nws && d1 >= 0.0 || nws && d1 <= 0.0)
            {
                l = wall_thickness - rebar_cl;
            }
            else
            {
                l = rebar_cl;
            }

            // Values within 1e-6 of zero are snapped so rounding noise cannot flip sign tests or
            // trip the cl < 0 error check.
            if (Math.Abs(cl) < 0.000001)
            { cl = 0.0; }

            stemVmaList[0].SetVma(wall_thickness, l, cl, vau, d1);

            // calculate thickness change
            if (stem.GetStemMaterialType() == 0)
            {
                // Thickness change per inch, 0 for masonry. GetStemThickness(true) applies at the
                // lowest point. Example: 12 there and 8 at the top over 48 in gives 4 / 48 =
                // 0.0833 per inch.
                wall_f = (stem.GetStemThickness(true, app) - stem.GetStemThickness(false, app)) / localStemHeight;
            }
            else
            {
                wall_f = 0.0;
            }

            wall_w = stem.GetMaterialWeight(app, mainWindow) * load_factor_ep_lower;

            pp = stemVmaList.Count;

            for (int loop = 1; loop < pp; loop++)
            {
                // location
                wall_d = stemVmaList[loop].GetStemVmaProperty(0);
                wall_e = stemVmaList[loop - 1].GetStemVmaProperty(0);

                // wall_l length of segment in feet
                wall_l = (wall_d - wall_e) / 12.0;

                // Cl
                cl = stemVmaList[loop - 1].GetStemVmaProperty(3);

                vau = stemVmaList[(loop - 1)].GetStemVmaProperty(4);

                // d1 steps with the shear from the lower point before vau changes. Moving this
                // later would put the segment's own loads into its moment step.
                d1 = stemVmaList[(loop - 1)].GetStemVmaProperty(5) - vau * wall_l;
                // Added after d1, so the restraint step changes the moment only from the next
                // segment up. It is taken in the zero-length segment between the two copies of the
                // restraint location (b may have moved with the soil and band points inserted since).
                if (nws && wall_l == 0.0)
                {
                    vau = vau + loadCombination.GetCalculatedWallValue(1) + loadCombination.GetCalculatedWallValue(2);
                }

                // wall_Wa
                if (stem.GetStemMaterialType() == 0)
                {
                    /* concrete */
                    if (stem.GetStemThickness(true, app) != stem.GetStemThickness(false, app))
                    {
                        /* tapered */
                        wall_b = stem.GetStemThickness(true, app) - (wall_f * (wall_d - lastHeight));
                        // With 0.0833 per inch and 12 at the bottom, a point 24 in above
                        // lastHeight is 12 - 2 = 10 thick.
                        wall_thickness = wall_b;
                        // The segment weight uses the mean of its two thicknesses, as Stem.CalculateRm does.
                        cl = cl - wall_l * wall_w * (wall_b + stemVmaList[loop - 1].GetStemVmaProperty(1)) / 24.0;
                    }
                    else
                    {
                        /* uniform */
                        wall_thickness = stem.GetStemThickness(true, app);

                        // Uniform concrete reduces cl by the segment weight, wall_w times length
                        // times thickness / 12. Masonry below uses wall_w times length, without
                        // thickness.
                        cl = cl - wall_l * wall_w * stem.GetStemThickness(true, app) / 12.0;
                    }
                }
                else
                {
                    wall_thickness = stem.GetStemThickness(true, app);

                    cl = cl - wall_l * wall_w;
                }

                /* Lx and Ly */
                if ((_f[2] * 12.0) >= wall_d && (_f[3] * 12.0) <= wall_e && llv != 0.0)
                {
                    vau = vau - (llv * wall_l);
                    d1 = d1 + ((llv * wall_l * wall_l) / 2.0);
                }

                // calculate soil load
                soil_h = loads.GetSoilLoadProperty(0);
                // soil_h is in feet, while soil_l and soil_ld are in inches.
                if (soil_ld > 0.0)
                {
                    soil_h -= loads.GetSoilLoadProperty(3);
                }

                /* calculate soil load */
                if (soil_l >= wall_d)
                {
                    // Segments at or below soil_ld take an upper and a lower trapezoid. With
                    // soil_ld at zero, every segment uses the all-lower branch.
                    if (soil_ld >= wall_d)
                    {
                        // upper
                        wall_q = (soil_ld - wall_e) / 12.0 * load_factor_soil * 62.4;
                        wall_p = (soil_ld - wall_d) / 12.0 * load_factor_soil * 62.4;

                        wall_m = Utilities.TrapezoidArea(wall_p, wall_q, wall_l);
                        wall_y = wall_l - Utilities.TrapezoidCy(wall_p, wall_q, wall_l);

                        vau = vau - wall_m;
                        d1 = d1 + (wall_m * wall_y);

                        // lower
                        wall_p = sv1 * soil_h;
                        wall_p = wall_p + ((soil_ld - wall_d) / 12.0 * sh1);
                        wall_q = wall_p + wall_l * sh1;

                        wall_m = Utilities.TrapezoidArea(wall_p, wall_q, wall_l);
                        wall_y = wall_l - Utilities.TrapezoidCy(wall_p, wall_q, wall_l);

                        vau = vau - wall_m;
                        d1 = d1 + (wall_m * wall_y);
                    }
                    else
                    {
                        /* all lower */
                        soil_h = loads.GetSoilLoadProperty(0);

                        // Pressure grows with depth below soil_h. Example: soil_h 6 ft, sv1 30,
                        // segment 36 to 37 in: q = (6 - 3) × 30 = 90 at the bottom, p = (6 -
                        // 3.0833) × 30 = 87.5 at the top.
                        wall_q = (soil_h - wall_e / 12.0) * sv1;
                        wall_p = (soil_h - wall_d / 12.0) * sv1;

                        wall_m = Utilities.TrapezoidArea(wall_p, wall_q, wall_l);
                        wall_y = wall_l - Utilities.TrapezoidCy(wall_p, wall_q, wall_l);

                        vau = vau - wall_m;
                        d1 = d1 + (wall_m * wall_y);
                    }

                    // fv
                    wall_p = (load_factor_soil / load_factor_ep_lower) * (stemLoads[0] * load_factor_ep_lower + stemLoads[1] * load_factor_ep_upper + stemLoads[2] * load_factor_terrain);
                    // load_factor_ep_lower divides the line above, so it must not be zero. A
                    // uniform load w over length l adds w × l to shear and w × l² / 2 to moment.
                    if (wall_p != 0.0)
                    {
                        vau = vau - (wall_p * wall_l);
                        d1 = d1 + ((wall_p * wall_l * wall_l) / 2.0);
                    }
                }

                // Unlike the first point, d1 is rounded to four decimals on the restraint side, so
                // residuals below 0.00005 count as zero.
                if (!nws && d1 >= 0.0 || nws && (Math.Round(d1, 4) <= 0.0))
                {
                    l = wall_thickness - rebar_cl;
                }
                else
                {
                    l = rebar_cl;
                }

                if (Math.Abs(cl) < 0.000001)
                { cl = 0.0; }
                if (Math.Abs(vau) < 0.000001)
                { vau = 0.0; }
                if (Math.Abs(d1) < 0.000001)
                { d1 = 0.0; }

                stemVmaList[loop].SetVma(wall_thickness, l, cl, vau, d1);
            }

            // Entry 0 is the starting point itself. Both lists stay index-aligned with
            // stemVmaList.
            ccv = new ConcreteCalculationValues();
            ccv.SetActualValues(stemVmaList[0].GetStemVmaProperty(4),
                stemVmaList[0].GetStemVmaProperty(5), stemVmaList[0].GetStemVmaProperty(2));
            stemConcreteCalculationValuesList.Add(ccv);

            mcv = new MasonryCalculationValues();
            mcv.SetActualValues(stemVmaList[0].GetStemVmaProperty(3),
                stemVmaList[0].GetStemVmaProperty(4), stemVmaList[0].GetStemVmaProperty(5), stemVmaList[0].GetStemVmaProperty(2));
            stemMasonryCalculationValuesList.Add(mcv);

            for (int loop = 1; loop < pp; loop++)
            {
                /* calculation values */
                ccv = new ConcreteCalculationValues();
                ccv.SetActualValues(stemVmaList[loop].GetStemVmaProperty(4),
                    stemVmaList[loop].GetStemVmaProperty(5), stemVmaList[loop].GetStemVmaProperty(2));
                stemConcreteCalculationValuesList.Add(ccv);

                mcv = new MasonryCalculationValues();
                mcv.SetActualValues(stemVmaList[loop].GetStemVmaProperty(3), stemVmaList[loop].GetStemVmaProperty(4),
                    stemVmaList[loop].GetStemVmaProperty(5), stemVmaList[loop].GetStemVmaProperty(2));
                stemMasonryCalculationValuesList.Add(mcv);
            }

            /* after values are stored, determine if there are any errors */
            calculationError = 0;
            // Point 0 is not checked. Any later point with negative cl, read as property 3, sets
            // error 6.
            for (int loop = 1; loop < pp; loop++)
            {
                if (stemVmaList[loop].GetStemVmaProperty(3) < 0.0)
                {
                    calculationError = 6;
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
