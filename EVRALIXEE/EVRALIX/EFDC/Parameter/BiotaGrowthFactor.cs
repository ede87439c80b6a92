/*
 * Computes algae growth limitation factors for nitrogen, phosphorus, light and temperature, or
 * their product, for every cell and layer, and serves them as map layers and time series. The
 * entry points BuildLayer2DH, BuildLayer2DV, GetLayeredValues and the two time-series methods
 * store the requested factor from lyrOpts.WQOption in WQBIOGROWTHOPTS; GetValues later reads that
 * field. GetValues gathers water depth, suspended sediment, temperature and all water-quality
 * columns, refreshes solar radiation once, then calls Get_Algae_Limits for each class, cell and
 * active layer. Get_Algae_Limits uses Get_Light_Extinction and can call Set_Optimal_SR. Both of
 * these read and overwrite shared light fields on the model's WaterQualityModule (WQI0 to WQI3,
 * WQFD), so results depend on the order of calls.
 */
using System;
using System.IO;



namespace EVRALIX.EFDC.Parameter
{
    /// <summary>
    /// Bio-stimulation growth factor of algaes. 
    /// </summary>
    public class BiotaGrowthFactor : WaterQuality
    {
        /// <summary>
        /// Selected factor for GetValues; the entry points below overwrite it from lyrOpts.WQOption
        /// before any values are computed, and if it matches no branch in GetValues no cell value
        /// is assigned there.
        /// </summary>
        private WQBioGrowthFactorOptions WQBIOGROWTHOPTS;
        public BiotaGrowthFactor(Model model, Parameters parId) : base(model, parId)
        {
            Name = "BIO_GROWTH_FACTOR";
            Desc = "BIOLOGICAL GROWTH FACTOR";
            Abbr = "";
            m_units = new Units[2];
            m_units[0] = new UnitDimensionless();
            m_units[1] = new UnitDimensionless();
            // m_NC is the class count: it sizes the first dimension of GetValues output, and
            // GetLayeredValues checks ClassOption against it.
            m_NC = m_model.NALGAE;
        }

        /// <summary>
        /// Uses the WQ_Growth_Factor parameter id.
        /// </summary>
        public BiotaGrowthFactor(Model model) : this(model, Parameters.WQ_Growth_Factor)
        {
        }


        public override void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts)
        {
            // Stored before the base build so that any GetValues or GetLayeredValues call made
            // during it selects the requested factor.
            WQBIOGROWTHOPTS = (WQBioGrowthFactorOptions)lyrOpts.WQOption;
            base.BuildLayer2DH(ref layer, time, timeIdx, lyrOpts);
            // A layer the user has edited keeps its own option and name; only untouched layers are
            // relabelled, using the layer-suffixed long form of the name.
            if (layer != null && !layer.IsUserChanged)
            {
                layer.WQOption = lyrOpts.WQOption;
                layer.Name = GetLyrName(m_model, lyrOpts, false, true, false);
            }

        }

        /// <summary>
        /// The unit part is empty, so the result equals GetLyrName with no layer suffix and the
        /// long class wording.
        /// </summary>
        public static string NameWithUnit(WQBioGrowthFactorOptions BioOpt, Model model, LayerOptions lyrOpts, bool isLegend = false)
        {
            string unitName = "";
            return GetLyrName(model, lyrOpts, isLegend) + unitName;
        }
        /// <summary>
        /// ClassOption 0 gives the label "MGR" with no layer suffix. Otherwise ClassOption is a
        /// 1-based class number. For a class named "Diatoms" with isshort false and uselyr true,
        /// the result is "Diatoms BIO RATE" followed by the vertical layer name. If the class name
        /// contains "algae" in any case, only the layer suffix is returned.
        /// </summary>
        public static string GetLyrName(Model model, LayerOptions lyrOpts, bool isLegend = false, bool uselyr = false, bool isshort = false)
        {
            string lyrName = "";
            string lyrName1 = uselyr ? VerticalAggregation.LayerName(lyrOpts.LayerOption, model.Grid.KC, lyrOpts.Level) : "";
            // Converts the 1-based class option to a 0-based index into PhytoModule.Classes; it is
            // clamped to 0 so the unused branch never indexes -1.
            int ncls = lyrOpts.ClassOption > 0 ? lyrOpts.ClassOption - 1 : 0;
            if (lyrOpts.ClassOption == 0)
            {
                lyrName = "MGR";
            }
            else
            {
                lyrName = "";
                string wqOption = Utilities.GetDescription((WQBioGrowthFactorOptions)lyrOpts.WQOption);
                // IndexOf returns -1 when the lower-cased name does not contain "algae", which is
                // the only case that builds a class label.
                if (model.PhytoModule.Classes[ncls].Name.ToLower().IndexOf("algae") == -1)
                {
                    if (isshort)
                    {
                        lyrName = string.Format("{0} GWR", model.PhytoModule.Classes[ncls].Name, wqOption);
                    }
                    else
                    {
                        lyrName = string.Format("{0} BIO RATE", model.PhytoModule.Classes[ncls].Name, wqOption);
                    }
                    
                }

                lyrName = lyrName  + lyrName1;
            }
            return lyrName;
        }

        /// <summary>
        /// Returns the thickness-weighted mean light extinction coefficient over a range of layers.
        /// L indexes grid-wide arrays (Cells, WQZone, BACKE), and icell indexes the per-request
        /// sedWC and WQ arrays. Example: two layers with DZC 0.4 and 0.6 and coefficients 1.0 and
        /// 0.5 give (0.4 + 0.3) / 1.0 = 0.7. If the layer range is empty, the total height stays 0
        /// and the method returns 0.
        /// </summary>
        public double Get_Light_Extinction(Model model, int L, int icell, int lyrIdx, int timeIdx, float[][] sedWC, float[][][] WQ)
        {
            int K;
            double SD, CMS, KETSS, KEGW, KEPOC_SUM;
            double ret = 0;
            double KeChl = 0;
            int KBOT;
            int KMAX;
            int i;
            int k;
            double total_depth = 0.0;
            double total_height = 0.0;
            WaterQualityModule WQM = model.WQModule;
            AtmosphericModule CHPX = model.AtmModule;
            // A negative lyrIdx averages the whole active column, from the cell's bottom layer
            // KL-1 up to the top layer KC-1. Any other value restricts the average to that single
            // layer.
            if (lyrIdx < 0)
            {
                // A missing cell starts the column at layer 0.
                KBOT = model.Grid.Cells[L] == null ? 0 : model.Grid.Cells[L].KL - 1;
                KMAX = model.Grid.KC - 1;
            }
            else
            {
                KBOT = lyrIdx;
                KMAX = lyrIdx;
            }
            total_depth = 0.0f;
            total_height = 0.0f;
            for (k = KBOT; k <= KMAX; k++)
            {
                SD = 0.0f;
                if (sedWC != null)
                    SD = sedWC[icell][k];
                if (model.IsWaterQualityOn)
                {
                    // WQZone holds 1-based zone numbers; row 7 of KineticZones is taken as the
                    // zone's background extinction.
                    KETSS = WQM.KineticZones[7, WQM.WQZone[L][k] - 1];
                    CMS = 0.0f;
                    CMS = WQ[0][icell][k]; //diatom
                    CMS += WQ[1][icell][k]; //green
                    CMS += WQ[2][icell][k]; //blue
                    KEPOC_SUM = 0.0f;
                    // Columns 3 and 4 contribute only when the POC extinction coefficient is
                    // positive; column 5 is always weighted by KeDOC.
                    if (WQM.KePOC > 0.0f)
                    {
                        for ( i = 3; i <= 4; i++)
                        {
                            KEPOC_SUM += WQ[i][icell][k]; //POC1 POC2
                        }
                    }
                    KEGW = KETSS + SD * model.KeTSS + KEPOC_SUM * WQM.KePOC + WQ[5][icell][k] * WQM.KeDOC;
                    // A negative KeChl selects a fixed power law. For example, with CMS = 8, 0.054
                    // * 8^0.6667 is about 0.216 and 0.0088 * 8 is about 0.070, giving about 0.286.
                    // Otherwise the configured coefficient and exponent are used.
                    if (WQM.KeChl < 0.0f)
                    {
                        KeChl = 0.054 * Math.Pow(CMS, 0.6667) + 0.0088 * CMS;
                    }
                    else
                    {
                        KeChl = WQM.KeChl * Math.Pow(CMS, WQM.KeChle);
                    }
                    KEGW += KeChl;
                }
                else
                {
                    // Without water quality, the background comes from the atmospheric BACKE value
                    // when heat factors are on and that value exceeds 0.01. In all other cases
                    // WQKEB is used.
                    if (CHPX.HeatFactors)
                    {
                        KETSS = CHPX.BACKE[L] > 0.01 ? CHPX.BACKE[L] : model.WQKEB;
                    }
                    else
                    {
                        KETSS = model.WQKEB;
                    }
                    KEGW = KETSS + model.KeTSS * SD;
                }

                // Floors each layer's coefficient at 0.04 so that clear water still attenuates
                // light.
                if (KEGW < 0.04)
                {
                    KEGW = 0.04;
                }
                // DZC is the layer's fraction of the depth, so the weights are fractions and not
                // metres; dividing by their sum keeps the result a mean.
                total_depth += KEGW * model.Grid.DZC[k];
                total_height += model.Grid.DZC[k];
            }

            if (total_height > 0.0f)
            {
                ret = total_depth / total_height;
            }
            return ret;
        }

        /// <summary>
        /// Fills the three prior daily light values WQI1 to WQI3 and the current WQI0/WQFD from the
        /// first atmospheric series ASER[0], or from SundaySR when IWQSUN is 1. WQI1 to WQI3 start
        /// at I0 and are reset to I0 if anything throws, so callers always see defined values.
        /// </summary>
        public void Set_Optimal_SR(Model model, double time)
        {
            double XI0, SR1, T2, SK, RATIO, TOF;
            double TO = 0.0, MDSER = 0.0, SRAVG = 0.0, LSR2 = 0.0, TONNUM = 0.0;
            long LSR, ND, NDSER;
            double SR = 0.0;
            double v, SR2;
            long DTAS, I2;
            double SRB = 1.0e-18;


            WaterQualityModule WQM = model.WQModule;
            AtmosphericModule CHPX = model.AtmModule;


            WQM.WQI1 = WQM.I0;
            WQM.WQI2 = WQM.I0;
            WQM.WQI3 = WQM.I0;
            SR2 = WQM.I0;
            try
            {
                if (WQM.IWQSUN > 0)
                {

                    // Looks back three whole days from the current day, but not before the series'
                    // second record time.
                    SR1 = (long)time - 3L;
                    if (CHPX.ASER.Count > 0 && SR1 < CHPX.ASER[0].Times[1])
                    {
                        SR1 = (long)CHPX.ASER[0].Times[1];
                    }
                    TO = (int)time;
                    SK = SR1 + 1;
                    SR2 = 0.0f;
                    // T2 is the ceiling of time. For time 10.25, SR1 = 7 and T2 = 11, so DTAS = 96
                    // hours and the loop below makes four daily passes.
                    if ((long)time != time)
                    {
                        T2 = (long)time + 1;
                    }
                    else
                    {
                        T2 = time;
                    }
                    // DTAS counts hours; only every 24th hour does work below.
                    DTAS = ((long)T2 - (long)SR1) * 24;
                    LSR = 0;
                    if (model.NASER > 0 && CHPX.ASER.Count > 0)
                    {
                        // Advances to the first record at or after half a day before the first day
                        // centre SK. If the series ends first, the method returns with WQI1 to
                        // WQI3 still equal to I0.
                        while (CHPX.ASER[0].Times[LSR] < SK - 0.5)
                        {
                            LSR++;
                            if (LSR >= CHPX.ASER[0].Times.Length)
                            {
                                return;
                            }
                        }
                    }

                    for (I2 = 1; (CHPX.ASER.Count > 0 && (I2 <= DTAS)); I2++)
                    {
                        if (I2 % 24 == 0) //average daily
                        {
                            // Keeps the previous day's average and daylight fraction before this
                            // day's values replace them; the IWQSUN > 1 branch later interpolates
                            // between the two.
                            MDSER = SRAVG;
                            LSR2 = TONNUM;
                            ND = 0;
                            NDSER = 0;
                            SRAVG = 0.0f;
                            // Gathers the records within half a day after the day centre SK. LSR
                            // carries over between days, so each record is used once.
                            while (CHPX.ASER[0].Times[LSR] < SK + 0.5)
                            {
                                ND++;

                                if (CHPX.IsComputeSolRad)
                                {
                                    v = CHPX.ASER[0].Times[LSR];
                                    // Computed radiation uses each record's own time, with cloud
                                    // data taken from column 6 of the record.
                                    SR = EVRALIX.EFDC.SolarRadiation.Compute_SolRad(model.Timing.DateBase, v, model.Longitude, model.Latitude, CHPX.ASER[0].Values[LSR, 6]);
                                }
                                else
                                {
                                    SR = CHPX.ASER[0].Values[LSR, 5];
                                }
                                // Only positive radiation is summed, but the sum is divided by all
                                // records. TONNUM is the sunlit fraction. Example: 24 hourly
                                // records with 12 positive ones summing to 6000 give SRAVG = 250
                                // and TONNUM = 0.5.
                                if (SR > 0.0f)
                                {
                                    NDSER++;
                                    SRAVG += SR;
                                }
                                LSR++;
                                if (LSR >= CHPX.ASER[0].Times.Length)
                                {
                                    break;
                                }
                            }
                            // A day with no records keeps SRAVG at the zero it was reset to and
                            // treats the day as fully sunlit.
                            if (ND > 0)
                            {
                                TONNUM = NDSER / (float)ND;
                                SRAVG = SRAVG / ND;
                            }
                            else
                            {
                                TONNUM = 1.0;
                            }
                            // The first day has no earlier day, so it serves as its own previous
                            // day.
                            if (I2 == 24)
                            {
                                MDSER = SRAVG;
                                LSR2 = TONNUM;
                            }
                            //
                            WQM.WQI0 = WQM.PARadj * 2.065 * SRAVG;  //UNITS CONVERTED TO QUANTUM EINSTEIN M**-2 s**-1
                            if (WQM.IWQSUN == 2)  //OPTIMAL
                            {
                                // The optimal mode scales the daily PAR up to a daylight-hours
                                // average at 85%; SRB guards against a zero fraction. Example:
                                // WQI0 = 100 and TONNUM = 0.5 give about 170.
                                SR2 = Math.Max(SR2, WQM.WQI0 / (TONNUM + SRB) * 0.85);
                            }
                            else
                            {
                                SR2 = Math.Max(SR2, WQM.WQI0);
                            }
                            // Shifts the three-day history so that WQI1 is the newest day and WQI3
                            // the oldest.
                            WQM.WQI3 = WQM.WQI2;
                            WQM.WQI2 = WQM.WQI1;
                            WQM.WQI1 = SR2;
                            // IWQSUN is positive throughout this block, so SR2 restarts at zero
                            // for each day and the Max above compares only against zero.
                            if (WQM.IWQSUN > 0)
                            {
                                SR2 = 0.0f;
                            }
                            SK++;
                        }
                    }
                }
                if (WQM.IWQSUN != 0)
                {
                    if (WQM.IWQSUN == 1)
                    {
                        LSR = 0;
                        bool bExit = false;
                        // Finds the first SundaySR record at or after time. If none exists, the
                        // last record's light and daylight fraction are used.
                        while (WQM.SundaySR.Times[LSR] < time)
                        {
                            LSR++;
                            if (LSR >= WQM.SundaySR.Times.Length)
                            {
                                WQM.WQI0 = WQM.SundaySR.Values[0, WQM.SundaySR.Times.Length - 1];
                                WQM.WQFD = WQM.SundaySR.Values[1, WQM.SundaySR.Times.Length - 1];
                                bExit = true;
                                break;
                            }
                        }
                        if (!bExit)
                        {
                            // Linear interpolation between the bracketing records. Example: times
                            // 10 and 11 with light values 200 and 300 at time 10.25 give 225.
                            TOF = (double)(WQM.SundaySR.Times[LSR] - WQM.SundaySR.Times[LSR - 1]);
                            if (TOF > 0.0f)
                            {
                                RATIO = (time - WQM.SundaySR.Times[LSR - 1]) / TOF;
                                WQM.WQI0
                                    = RATIO * (WQM.SundaySR.Values[0, LSR] - WQM.SundaySR.Values[0, LSR - 1])
                                    + WQM.SundaySR.Values[0, LSR - 1];
                                WQM.WQFD
                                    = RATIO * (WQM.SundaySR.Values[1, LSR] - WQM.SundaySR.Values[1, LSR - 1])
                                    + WQM.SundaySR.Values[1, LSR - 1];
                            }
                            else
                            {
                                // Two records with the same time take the later record's values
                                // directly.
                                WQM.WQI0 = WQM.SundaySR.Values[0, LSR];
                                WQM.WQFD = WQM.SundaySR.Values[1, LSR];
                            }
                        }
                    }
                    else if (WQM.IWQSUN > 1)
                    {
                        LSR = 0;
                        // RATIO is the fraction of the current day elapsed, since TO holds the
                        // whole-day part of time.
                        RATIO = time - TO;

                        // Blends the previous day's average (MDSER) toward the last day's average
                        // (SRAVG) and does the same for the daylight fraction.
                        XI0 = RATIO * (SRAVG - MDSER) + MDSER; //daily SR
                        WQM.WQFD = RATIO * (TONNUM - LSR2) + LSR2;
                        WQM.WQI0 = WQM.PARadj * 2.065 * XI0;
                        // The interpolated values are then replaced by a single record's column 5
                        // and WQFD = 1. For IWQSUN 2 that record is the first one at or after
                        // time, or the last record; for larger IWQSUN, LSR stays 0.
                        if (WQM.IWQSUN == 2)
                        {
                            while (CHPX.ASER[0].Times[LSR] < time)
                            {
                                LSR++;
                                if (LSR >= CHPX.ASER[0].Times.Length)
                                {
                                    LSR--;
                                    break;
                                }
                            }
                        }
                        XI0 = CHPX.ASER[0].Values[LSR, 5]; //instantaneous solar radiation
                        WQM.WQI0 = WQM.PARadj * 2.065 * XI0;
                        WQM.WQFD = 1.0;
                    }
                }
            }
            catch (Exception exp)
            {
                // Any failure restores the neutral light history; WQI0 and WQFD keep whatever they
                // held.
                WQM.WQI1 = WQM.I0;
                WQM.WQI2 = WQM.I0;
                WQM.WQI3 = WQM.I0;
                Console.Write(exp.Message);
            }



        }

        /// <summary>
        /// Computes the limitation factors for one class (1-based clsIdx) in one layer k. L indexes
        /// grid-wide arrays and icell indexes the per-request arrays. Every output starts as NaN,
        /// so a factor not reached before an exception stays NaN; GetValues turns NaN into 0. limS
        /// is never assigned past that start.
        /// </summary>
        public void Get_Algae_Limits(Model model, float[][] temp, float[] depth, float[][][] WQ, float[][]
             sedWC, int L, int icell, int clsIdx, int k, int timeIdx, double time, out double limN, out double
             limP, out double limS, out double limL, out double limT)
        {
            double PKeExtinction = 0, HDZ = 0, XKE = 0, DH = 0, DSUM = 0, PDLIG = 0, PDEPTH = 0;
            double PCML = 0;
            double CF = 0, XICKL = 0, PLIG = 0, PLIT = 0;
            double SK = 0;
            double LimitingFactor = 0;
            int k2 = 0;
            double snt = 0;
            double pt = 0;
            double h0 = 0;
            double th = 0;
            double PK1 = 0;
            double delt = 0;
            double tdelt = 0;
            limN = double.NaN; limP = double.NaN; limS = double.NaN; limL = double.NaN; limT = double.NaN;

            double SRB = 1.0e-18;
            double RFD = 0.0;

            try
            {
                WaterQualityModule wqModule = model.WQModule;
                AtmosphericModule aMmodule = model.AtmModule;
                //get nitrogen limitation                
                double CLA_X = Math.Max(WQ[10][icell][k], 0);
                double CLA_DG = Math.Max(WQ[11][icell][k], 0);
                double orgp = Math.Max(WQ[6][icell][k], 0);

                double CMS = CLA_X + CLA_DG;
                // The class is read from the instance's m_model, not the model argument.
                PhytoplanktonClass phtClass = m_model.PhytoModule.Classes[clsIdx - 1];

                snt = phtClass.growth.nitrogen_half_saturation;
                pt = phtClass.growth.phosphorus_half_saturation;
                h0 = phtClass.growth.optimal_depth;
                // th and delt bound the temperature band where the temperature factor is 1; PK1
                // and tdelt set how fast it falls outside that band.
                th = phtClass.growth.optimal_growth.lower_temperature;
                PK1 = phtClass.growth.optimal_growth.upper_coefficient;
                delt = phtClass.growth.optimal_growth.upper_temperature;
                tdelt = phtClass.growth.optimal_growth.upper_coefficient;

                // Monod-style saturation. With CMS = 0.1 and a half-saturation of 0.1 the factor
                // is 0.5. SRB keeps the denominator non-zero when both are 0.
                limN = CMS / (snt + CMS + SRB);
                limP = orgp / (pt + orgp + SRB);

                // Passing k restricts the extinction average to this single layer.
                PKeExtinction = Get_Light_Extinction(model, L, icell, k, timeIdx, sedWC, WQ);
                // For the first time step, or when radiation is not series-driven, all light
                // values fall back to I0. Both branches reassign WQI0, so the in-place scaling
                // below does not compound across calls.
                if (timeIdx == 0 || wqModule.IWQSUN < 2 || model.NASER < 1)
                {
                    wqModule.WQI0 = wqModule.I0;
                    wqModule.WQI1 = wqModule.I0;
                    wqModule.WQI2 = wqModule.I0;
                    wqModule.WQI3 = wqModule.I0;
                }
                else if (wqModule.IWQSUN > 1 && model.NASER > 0)
                //get solar radiation
                {
                    // The daily history is rebuilt only while WQFD is not positive; WQI0 then
                    // comes from SolarRad, which GetValues sets through Set_SolarRad before its
                    // loops.
                    if (wqModule.WQFD <= 0.0)
                    {
                        Set_Optimal_SR(model, time); //update WQM.WQI1, WQM.WQI2, WQM.WQI3
                    }
                    wqModule.WQI0 = wqModule.SolarRad;
                }

                SK = wqModule.IsMIN;
                // The daylight fraction comes from the computed WQFD in solar-series modes and
                // from the fixed FD otherwise.
                if (wqModule.IWQSUN > 0)
                    RFD = wqModule.WQFD;
                else
                {
                    RFD = wqModule.FD;
                }
                wqModule.WQI0 = wqModule.WQI0 * RFD; //adjust for fd


                // The optimal light is a weighted blend of the three prior days, attenuated to the
                // class's optimal depth h0, and is never less than IsMIN.
                PDLIG = Math.Max((wqModule.CIa * wqModule.WQI1 + wqModule.CIb * wqModule.WQI2 + wqModule.CIc * wqModule.WQI3) * Math.Exp(-PKeExtinction * h0), SK);

                PCML = 2.718;

                if (depth != null)
                {
                    // DZC is a fraction of depth, so HDZ is the layer thickness in metres; for
                    // example, 0.2 of a 5 m column gives 1.0.
                    HDZ = model.Grid.DZC[k] * depth[icell];
                }
                if (HDZ != 0)
                {
                    DH = 1.0 / HDZ;
                }

                // XKE stays 0 when there is no extinction, which makes the light factor 0.
                if (PKeExtinction != 0)
                {
                    XKE = PCML * DH / PKeExtinction;
                }
                DSUM = 0.0;

                // Layers above k have higher indices, up to the top layer KC-1, so DSUM is the
                // fraction of the column above this layer and PDEPTH is the depth of its top.
                for (k2 = k + 1; (k2 < model.Grid.KC); k2++)
                {
                    DSUM += model.Grid.DZC[k2];
                }
                PDEPTH = DSUM * depth[icell];
                PLIG = PDEPTH + model.Grid.DZC[k] * depth[icell];
                PLIG = Math.Exp(-PKeExtinction * PLIG);
                // PLIT is the fraction of surface light reaching the top of the layer.
                PLIT = Math.Exp(-PKeExtinction * PDEPTH);

                wqModule.WQI0 = wqModule.WQI0 * PLIT; //solar radiation after at depth
                // Negative on purpose: it becomes the exponent argument of the integrated light
                // curve below, scaled by the cell's shading factor.
                XICKL = -wqModule.WQI0 * aMmodule.PShade[L];


                if (PDLIG + SRB != 0)
                {
                    LimitingFactor = XICKL / (PDLIG + SRB);
                }
                // Depth-averaged light factor over the layer. Example: Ke = 1, HDZ = 1 and light
                // equal to the optimum give XKE = 2.718 and 2.718 * (exp(-0.368) - exp(-1)), about
                // 0.88.
                CF = XKE * (Math.Exp(LimitingFactor * Math.Exp(-PKeExtinction * HDZ)) - Math.Exp(LimitingFactor));
                limL = CF;



                CF = 1.0;
                // PKeExtinction is reused here to hold the water temperature of this layer.
                PKeExtinction = temp[icell][k];
                // Gaussian fall-off outside the optimal band. Example: th = 20, PK1 = 0.01 and a
                // temperature of 15 give exp(-0.25), about 0.78.
                if (PKeExtinction < th)
                {
                    CF = Math.Exp(-PK1 * (PKeExtinction - th) * (PKeExtinction - th));
                }
                else if (PKeExtinction > delt)
                {
                    CF = Math.Exp(-tdelt * (PKeExtinction - delt) * (PKeExtinction - delt));
                }

                limT = CF;


            }
            catch (Exception exp)
            {
                // Errors are only written to the console; outputs not reached keep NaN.
                Console.Write(exp.Message);
            }
        }

        /// <summary>
        /// Returns factors shaped [class][cell][layer] for the option in WQBIOGROWTHOPTS. A
        /// non-negative time is first mapped to an output time index, and a negative result falls
        /// back to index 0. It returns null if depth is unavailable or if anything throws.
        /// </summary>
        public override float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null)
        {
            float[][][] vals = null;
            try
            {
                float[] depth = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx, false);
                if (depth == null)
                    return null;
                if (time >= 0)
                    timeIdx = m_out == null ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
                if (timeIdx < 0)
                    timeIdx = 0;

                // Sediment and temperature are fetched once per call for all requested cells and
                // passed into every Get_Algae_Limits call.
                SuspendedSediment TSS = new SuspendedSediment(m_model, Parameters.TSS);
                float[][] sedWC = TSS.GetTotalClasses(time, timeIdx, cellIdx);
                Temperature WT = new Temperature(m_model);
                float[][] temp = WT.GetTotalClasses(time, timeIdx, cellIdx);

                // Without a cell list, every grid cell (LC) is returned, so nr equals the grid
                // index.
                int nsize = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
                // retrieve all classes values
                float[][][] WQ = GetValuesAllClasses(time, timeIdx, cellIdx);

                vals = ArrayResize.New<float>(m_NC, nsize, m_NK);              
                double limN, limP, limS, limL, limT;
                // Runs once before the loops because Get_Algae_Limits reads the solar radiation it
                // sets.
                EVRALIX.EFDC.WaterQuality.Set_SolarRad(m_model, time);  //set solar radiation
                for (int nc = 0; nc < m_NC; nc++)
                {
                    {
                        limN = 0.0f; limP = 0.0f; limS = 0.0f; limL = 0.0f; limT = 0.0f;
                        for (int nr = 0; nr < nsize; nr++)
                        {
                            int locIndex = cellIdx == null ? nr : cellIdx[nr];
                            {
                                //use bottom layer
                                for (int nl = m_model.Grid.Cells[locIndex].KL-1; nl < m_NK; nl++)
                                {
                                    // locIndex is passed as the grid index for grid-indexed
                                    // arrays, and nr as the cell index for arrays indexed by
                                    // position in cellIdx.
                                    Get_Algae_Limits(m_model, temp, depth, WQ, sedWC, locIndex, nr, nc + 1, nl, 
                                        timeIdx, time, out limN, out limP,out limS, out limL, out limT);

                                    // The limiting-nutrient option takes the smaller of the two
                                    // nutrient factors; a tie goes to phosphorus.
                                    if(WQBIOGROWTHOPTS == WQBioGrowthFactorOptions.Phosphorous_Limitation)
                                        vals[nc][nr][nl] = (float)limP;
                                    else if (WQBIOGROWTHOPTS == WQBioGrowthFactorOptions.Nitrogen_Limitation)
                                        vals[nc][nr][nl] = (float)limN;
                                    else if (WQBIOGROWTHOPTS == WQBioGrowthFactorOptions.Limiting_Nutrient_PorN)
                                    {
                                         if (limN < limP)  //nitrogen limited
                                         {
                                            vals[nc][nr][nl] = (float)limN;
                                         }                                    
                                         else //phosphorus limited
                                         {
                                            vals[nc][nr][nl] = (float)limP;
                                         }
                                    }
                                    else if (WQBIOGROWTHOPTS == WQBioGrowthFactorOptions.Light_Limitation)
                                        vals[nc][nr][nl] = (float)limL;
                                    else if (WQBIOGROWTHOPTS == WQBioGrowthFactorOptions.Temperature_Limitation)
                                        vals[nc][nr][nl] = (float)limT;
                                    else if (WQBIOGROWTHOPTS == WQBioGrowthFactorOptions.Net_Growth_Factor)
                                    {
                                        // The net factor multiplies the limiting nutrient by
                                        // temperature and light. Example: limN 0.4, limP 0.7, limT
                                        // 0.9 and limL 0.5 give 0.4 * 0.9 * 0.5 = 0.18.
                                        if (limN < limP)  //nitrogen limited
                                        {
                                            vals[nc][nr][nl] = (float)(limN * limT * limL);
                                        }
                                        else //phosphorus limited
                                        {
                                            vals[nc][nr][nl] = (float)(limP * limT * limL);
                                        }
                                    }

                                    // Replaces NaN, including factors left unset after a failure
                                    // in Get_Algae_Limits, with 0.
                                    if (float.IsNaN(vals[nc][nr][nl])) vals[nc][nr][nl] = 0.0f;
                                }

                            }
                        }
                    }
                }
            }
            catch
            {
                vals = null;
            }
            return vals;
        }

        /// <summary>
        /// Sets the option and class before the base build so that values computed during it use
        /// them, then refreshes the layer from its own stored option and cutoff.
        /// </summary>
        public override float[][] BuildLayer2DV(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx)
        {
            WQBIOGROWTHOPTS = (WQBioGrowthFactorOptions)lyrOpts.WQOption;
            m_clsOpt = lyrOpts.ClassOption;
            float[][] retv = base.BuildLayer2DV(ref layer, time, timeIdx, lyrOpts, cellIdx);
            UpdateLayer2DV(lyrOpts.ClassOption, lyrOpts.Level, layer.WQOption, layer.DOCutoff, ref layer, false);

            return retv;
        }
        /// <summary>
        /// Returns values shaped [location][time][aggregate] for the cells in cellIdx, which must
        /// not be null. Output files that were closed on entry are opened here and closed again at
        /// the end or on failure; files already open are left open. Any exception returns null.
        /// </summary>
        public override float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null)
        {
            float[][][] retVal = null;
            bool isWaterDepthOpen = true, isOutputWSOpen = true, isOutputWCOpen = true;
            OutputWS outputWS = null;
            OutputWC outputWC = null;
            try
            {
                double[] times = m_model.GetTimes(ID);
                // Clamps the end index to the available times.
                timeIdxEnd = times != null ? Math.Min(timeIdxEnd, times.Length - 1) : timeIdxEnd;

                int t_size = timeIdxEnd - timeIdxBegin + 1;
                int loc_size = cellIdx.Length;
                int iLoc, iTime;

                float[][][] aggregation = new float[1][][];
                float[] depth = null, elev = null;
                // The inner arrays are placeholders; each successful step replaces them with the
                // aggregation result or fills them for withdrawal.
                ArrayResize.Resize3D(ref retVal, loc_size, t_size, 3);
                float totDepth, bodyWc;

                isWaterDepthOpen = m_out == null ? false : m_out.IsOpened;
                if (m_out != null && !isWaterDepthOpen) m_out.Open(false);
                outputWS = m_model.Results.OutputWS;
                isOutputWSOpen = outputWS == null ? false : outputWS.IsOpened;
                if (outputWS != null && !isOutputWSOpen) outputWS.Open(false);

                outputWC = null;
                isOutputWCOpen = false;
                m_clsOpt = lyrOpts.ClassOption;
                m_lyrOpt = lyrOpts.LayerOption;
                WQBIOGROWTHOPTS = (WQBioGrowthFactorOptions)lyrOpts.WQOption;
                // LayerOption -3 also needs the water-column output, opened here when it is ready.
                if (lyrOpts.LayerOption == -3 && m_model.Results.IsOutputWCReady)
                {
                    outputWC = m_model.Results.OutputWC;
                    isOutputWCOpen = outputWC.IsOpened;
                    if (!isOutputWCOpen) outputWC.Open(false);
                }

               

                Utilities.isEscape = false;
                if (m_diag != null) m_diag.Reset(t_size);
                if (times != null)
                    timeIdxEnd = timeIdxEnd >= times.Length ? times.Length - 1 : timeIdxEnd; //The last time load  
                double fromT = 0;
                double toT = times == null ? m_model.Timing.TEND : times[timeIdxEnd];
                for (int t = 0; t < t_size; t++)
                {
                    iTime = timeIdxBegin + t;
                    // On user cancel or missing data, t_size and timeIdxEnd are cut to the last
                    // completed step. retVal keeps its full size, so later slots stay as
                    // allocated.
                    if (Utilities.AskToESC("Are you going to interupt the curernt process? If you want to continue, please press NO.") || Utilities.isEscape)
                    {
                        t_size = t;
                        timeIdxEnd = iTime - 1;
                        break;
                    }
                    fromT = times == null ? m_model.Timing.TBEGIN : times[iTime];
                    depth = m_model.Results.GetWaterDepth(fromT, iTime, cellIdx, false); //Water level;
                    if (lyrOpts.LayerOption == -3) elev = m_model.Results.GetBottomElevation(fromT, iTime, cellIdx, false);

                    // Withdrawal mode evaluates the boundary-condition cells and stores one
                    // withdrawal value in slot 0 for every requested location.
                    if (lyrOpts.LayerOption == -4)//withdrawal
                    {
                        int[] BCCells = GetBCCells(m_model, this.BCGroup);
                        float[][] layers = GetLayeredValues(-1, iTime, lyrOpts, BCCells);
                        if (layers == null)
                        {
                            t_size = t;
                            timeIdxEnd = iTime - 1;
                            break;
                        }
                        float withdrawal = GetValue_Withdrawal(m_model, fromT, BCGroup, iTime, layers);
                        for (int l = 0; l < loc_size; l++)
                        {
                            iLoc = cellIdx == null ? l : cellIdx[l];
                            Cell cell = m_model.Grid.Cells[iLoc];
                            totDepth = depth != null ? depth[l] : cell.Depth;
                            retVal[l][t][0] = withdrawal;
                            for (int k = 0; k < retVal[l][t].Length; k++)
                            {
                                // Cells at or below the dry depth HOFF have all their outputs set
                                // to NaN.
                                if (totDepth <= m_model.HOFF)
                                    retVal[l][t][k] = float.NaN;
                            }
                        }
                    }
                    else
                    {
                        aggregation[0] = GetLayeredValues(fromT, iTime, lyrOpts, cellIdx);
                        if (aggregation[0] == null)
                        {
                            t_size = t;
                            timeIdxEnd = iTime - 1;
                            break;
                        }
                        for (int l = 0; l < loc_size; l++)
                        {
                            iLoc = cellIdx == null ? l : cellIdx[l];
                            Cell cell = m_model.Grid.Cells[iLoc];
                            totDepth = depth != null ? depth[l] : cell.Depth;
                            bodyWc = elev != null ? elev[l] : cell.BELV;
                            // Collapses the column for this location into the requested vertical
                            // aggregate, using depth and bottom elevation from results when
                            // available and the cell's own values otherwise.
                            retVal[l][t] = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpts.LayerOption, aggregation[0][l], totDepth, bodyWc, lyrOpts.Level);

                            for (int k = 0; k < retVal[l][t].Length; k++)
                            {
                                if (totDepth <= m_model.HOFF)
                                    retVal[l][t][k] = float.NaN;
                            }
                        }
                    }
                    if (m_diag != null) m_diag.UpdateText(t_size, t, fromT, toT);
                }
                if (m_out != null && !isWaterDepthOpen) m_out.Close();
                if (outputWC != null && !isOutputWCOpen) outputWC.Close();
                if (outputWS != null && !isOutputWSOpen) outputWS.Close();
            }
            catch
            {
                if (m_out != null && !isWaterDepthOpen) m_out.Close();
                if (outputWC != null && !isOutputWCOpen) outputWC.Close();
                if (outputWS != null && !isOutputWSOpen) outputWS.Close();
                retVal = null;
            }
            return retVal;
        }

        /// <summary>
        /// Reads the same factor from high-frequency output for one cell and returns
        /// [time][aggregate]. It returns null if the cell is in no subset, a file is missing, or
        /// there are no snapshots. Files it opens are closed at the end only when isClose is set.
        /// If the depth file is already open and isClose is set, it closes both files and returns
        /// null.
        /// </summary>
        public override float[][] GetTimeSeriesValuesHF(int timeIdxBegin, ref int timeIdxEnd, ref double[] times, float Tolerence, LayerOptions lyrOpts, Cell cell, IODiagnostic m_diag = null, bool isClose = true)
        {
            float[][] retVal = null;
            int t_size_original = timeIdxEnd - timeIdxBegin + 1;

            int iLoc, sID, iSubLoc;
            float[][] aggregation = null;
            iSubLoc = Parameter.GetLocationHF(cell, m_model, out sID);
            if (iSubLoc == int.MinValue)
                return null;
            int loc_size = m_model.Linkage.Subsets[sID].Locations.Count;
            string fileHF = GetFileNameHF(sID);
            if (!System.IO.File.Exists(fileHF))
                return null;
            if (m_outHF == null)
                m_outHF = new OutputHF_WQ(m_model, fileHF);
            bool iss = m_outHF.IsOpened;
            if (!iss) m_outHF.Open(fileHF);
            else if (isClose) m_outHF.Close();
            m_clsOpt = lyrOpts.ClassOption;
            m_lyrOpt = lyrOpts.LayerOption;
            if (m_outHF.SnapShots == 0)
            {
                if (!iss) m_outHF.Close();
                return null;
            }
            if (m_outHF.Times == null)
                m_outHF.Times = new double[m_outHF.SnapShots];
            // The first snapshot time is set to the simulation start.
            m_outHF.Times[0] = m_model.Timing.TBEGIN;

            ArrayResize.Resize2D(ref retVal, t_size_original, 3);
            aggregation = new float[t_size_original][];
            Parameter j = m_model.GetParameter(Parameters.WaterDepth);
            // The depth file name ends with the 1-based subset number in three digits; subset 0
            // gives ".001".
            string hydFile = System.IO.Path.Combine(m_model.WorkPath, "EE_EFDC_HF_" + string.Format("{0}.{1}", Parameters.WaterDepth, (sID + 1).ToString("000")));
            if (!System.IO.File.Exists(hydFile))
            {
                if (!iss) m_outHF.Close();
                return null;
            }
            if (j.OutputHF == null)
                j.OutputHF = new OutputHF_HYD(m_model, hydFile);
            bool iss2 = j.OutputHF.IsOpened;
            if (!iss2) j.OutputHF.Open(hydFile);
            else if (isClose)
            {
                j.OutputHF.Close();
                if (!iss) m_outHF.Close();
                return null;
            }
            if (j.OutputHF.Times == null)
                j.OutputHF.Times = new double[j.OutputHF.SnapShots];
            j.OutputHF.Times[0] = m_model.Timing.TBEGIN;

            if (m_diag != null) m_diag.Reset(t_size_original);
            float[][] depth = null;
            Utilities.isEscape = false;
            WQBIOGROWTHOPTS = (WQBioGrowthFactorOptions)lyrOpts.WQOption;
            for (int t = 0; t < t_size_original; t++)
            {
                iLoc = t + timeIdxBegin;
                if (Utilities.AskToESC("Are you going to interupt the curernt process? If you want to continue, please press NO.") || Utilities.isEscape)
                {
                    t_size_original = t;
                    timeIdxEnd = iLoc - 1;
                    break;
                }
                aggregation[t] = GetLayeredValuesHF(0, iLoc, lyrOpts.ClassOption, sID, loc_size, iSubLoc, cell);
                if (aggregation[t] == null)
                {
                    t_size_original = t;
                    timeIdxEnd = iLoc - 1;
                    break;
                }
                // Only the depth- and elevation-based aggregates (-2, -3) need the depth read; -3
                // also reads bottom elevation. All others pass zeros.
                if (lyrOpts.LayerOption == -2 || lyrOpts.LayerOption == -3) //water depth, body elev
                {
                    depth = j.OutputHF.ReadDataHF(Parameters.WaterDepth, iLoc, loc_size, sID, cell);
                    float totDepth = depth != null ? depth[0][0] : cell.Depth;
                    float bodyWc = 0;
                    if (lyrOpts.LayerOption == -3)
                    {
                        depth = j.OutputHF.ReadDataHF(Parameters.Bottom_Elevation, iLoc, loc_size, sID, cell);
                        bodyWc = depth != null ? depth[0][0] : cell.BELV;
                    }
                    retVal[t] = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpts.LayerOption, aggregation[t], (float)totDepth, (float)bodyWc, lyrOpts.Level);
                }
                else
                {
                    retVal[t] = VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpts.LayerOption, aggregation[t], 0, 0, lyrOpts.Level);
                }
                if (m_diag != null && iLoc < m_outHF.Times.Length)
                    m_diag.UpdateText(t_size_original, t, m_outHF.Times[iLoc], m_model.Timing.TEND, true);
            }
            // Hands the snapshot times back to the caller together with the values.
            times = m_outHF.Times;
            if (!iss && isClose) m_outHF.Close();
            if (!iss2 && isClose) j.OutputHF.Close();
            return retVal;
        }

        /// <summary>
        /// Sets the option and class, computes all classes, and returns one class as [cell][layer].
        /// A single-class model returns that class directly. Otherwise a ClassOption outside 0 to
        /// m_NC returns null.
        /// </summary>
        public override float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null)
        {
            WQBIOGROWTHOPTS = (WQBioGrowthFactorOptions)lyrOpts.WQOption;
            m_clsOpt = lyrOpts.ClassOption;
            float[][][] modelWCs = GetValues(time, timeIdx, cellIdx);
            if (modelWCs == null) return null;
            if (m_NC == 1) return modelWCs[0];
            if (modelWCs == null || lyrOpts.ClassOption < 0 || lyrOpts.ClassOption > m_NC) return null;
            return GetClassValues(modelWCs, lyrOpts.ClassOption, cellIdx)[0];
        }
    }
}
