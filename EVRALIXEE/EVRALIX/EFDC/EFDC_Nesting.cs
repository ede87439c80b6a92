/*
 * Builds the inputs of a nested fine-grid model from a coarse model's grid and its saved results.
 * MapCell first produces a crosswalk that gives each fine cell a parent coarse cell, and the
 * generation routines read coarse values through it, skipping fine cells whose entry is -1.
 * Generate uses the crosswalk to reset fine bed elevations, depths and layered initial fields,
 * then hands over to GenerateBoundaryConditions. That method rebuilds the fine flow and
 * water-level boundary groups and fills their series by interpolating coarse results read one
 * snapshot at a time. GenerateOpenBC and GenerateFlowBC instead build water-level series per
 * parent cell, and transect-based flow and flow-weighted concentration series, over the whole
 * coarse record. The looping readers and calculators clear Utilities.isEscape first and stop when
 * the user asks, closing any result readers they opened.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using OpenTK;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Defines methods for nesting EFDC grids
    /// </summary>
    public class EFDC_Nesting
    {
        /// <summary>
        /// Determine which coarse grid cell does nested cell a center point lie within
        /// </summary>
        /// <param name="coarse">Coarse-grid base model</param>
        /// <param name="fine">Fine-grid nested model</param>
        /// <returns>Coarse cell index for each fine cell, -1 where none was found</returns>
        public static int[] MapCell(Model coarse, Model fine)
        {
            int I, J;
            int LF = fine.Grid.LC;
            int LC = coarse.Grid.LC;
            // One entry per fine cell, indexed from zero, holding the zero-based index of its
            // parent coarse cell; -1 means no parent was found.
            int[] ICELL = new int[LF];
            int icnt;
            Point3D cf;
            Cell ci, cn;

            /// Find the coarse cell that holds each fine cell centroid

            for (I = 0; I < LF; I++)
            {
                // Starting at -1 lets the later passes tell unmatched cells apart, because 0 is a
                // valid coarse index.
                ICELL[I] = -1;
                cf = fine.Grid.Cells[I].Centroid;
                for (J = 0; J < LC; J++)
                {
                    // The scan is linear over all coarse cells for each fine cell, so the cost
                    // grows as fine count times coarse count. The break keeps the lowest-indexed
                    // coarse cell when overlapping outlines contain the same centroid.
                    if (coarse.Grid.Cells[J].Contains(cf.X, cf.Y, false))
                    {
                        ICELL[I] = J; break;
                    }
                }
            }

            /// If child centroid is outside the coarse, search child neighbors

            for (I = 0; I < LF; I++)
            {
                // A fine cell whose centroid lies in no coarse cell takes the parent of the first
                // of its eight neighbours that already has one. The pass runs in ascending index
                // order, so a cell filled here can hand its parent on to a higher-indexed
                // neighbour later in the same pass.
                if (ICELL[I] < 0)
                {
                    ci = fine.Grid.Cells[I];
                    if (ci != null && ci.Neighbors != null)
                    {
                        for (J = 0; J < 8; J++)
                        {
                            cn = ci.Neighbors[J];
                            // Cell IDs are one-based while ICELL is zero-based, hence the minus
                            // one.
                            if (cn != null && ICELL[cn.ID - 1] >= 0)
                            {
                                ICELL[I] = ICELL[cn.ID - 1];
                                break;
                            }
                        }
                    }
                }
            }

            /// If still -1, then no parents were found

            icnt = 0;
            // The same borrowing runs again in descending order, so unmatched runs that touch a
            // matched cell only at their high-index end are filled too. Example: if cells 5, 6, 7
            // and 8 form a chain of neighbours and only 8 has a parent, the forward pass fills
            // only 7, and this pass then fills 6 and after it 5.
            for (I = LF - 1; I >= 0; I--)
            {
                if (ICELL[I] < 0)
                {
                    ci = fine.Grid.Cells[I];
                    if (ci != null && ci.Neighbors != null)
                    {
                        for (J = 0; J < 8; J++)
                        {
                            cn = ci.Neighbors[J];
                            if (cn != null && ICELL[cn.ID - 1] >= 0)
                            {
                                ICELL[I] = ICELL[cn.ID - 1];
                                break;
                            }
                        }
                        // Only cells that have a neighbour array are counted, and a cell is
                        // counted once it has failed both borrowing passes.
                        if (ICELL[I] < 0) icnt++;
                    }
                }
            }
            // The count is only reported. The returned map may still hold -1 entries, and the
            // callers test for them before using an entry.
            if (icnt > 0)
                Console.WriteLine("No parent cells were found for {0} fine grid cells.", icnt);

            return ICELL;
        }

        /// <summary>
        /// Generates initial conditions and boundary conditions for nested model
        /// </summary>
        /// <param name="coarse">Coarse-grid base model</param>
        /// <param name="fine">Fine-grid nested model</param>
        /// <param name="getBathy">Generate the bathymetry</param>
        /// <param name="getIC">Generate the initial conditions</param>
        /// <param name="getRS">Generate the reservoir water quality</param>
        /// <param name="getBC">Generate the boundary conditions</param>
        /// <param name="prog">Progress bar</param>
        public static void Generate(Model coarse, Model fine, bool getBathy = false, bool getIC = false, bool getRS = false, bool getBC = false, ProgressBar prog = null)
        {
            int LF = fine.Grid.LC;
            float H;
            // NBL is shared by the bathymetry and water-level steps. GenerateIC2D allocates it on
            // first use and afterwards writes only the entries of fine cells that have a parent,
            // so the other entries keep what they held before.
            float[] CBL, CSLd, NBL = null;
            float[][][] NSLd;

            /// 1. Generate a crosswalk
            int[] ICELL = MapCell(coarse, fine);

            // The fine start date expressed as days since the coarse base date, which is the time
            // axis of the coarse results; a fine start one and a half days after that base gives
            // 1.5. ITMN is the coarse snapshot index that TimeIndex returns for this time, and
            // every initial-condition read below uses that one snapshot.
            double CALTM = fine.Timing.DateBegin.Subtract(coarse.Timing.DateBase).TotalDays;
            int ITMN = coarse.Results.TimeIndex(CALTM);
            /// 2. Generate bathymetry
            if (getBathy)
            {
                Console.WriteLine("\t\tGenerating Bathymetry...");
                CBL = coarse.Results.GetBottomElevation(CALTM, ITMN);
                GenerateIC2D(coarse, fine, ICELL, CBL, ref NBL);
                for (int I = 0; I < LF; I++)
                {
                    Cell cf = fine.Grid.Cells[I];
                    // H is the fine cell's surface elevation before its bed changes, and depth is
                    // recomputed from it so the surface stays put. Example: bed -2 and depth 3
                    // give a surface of 1; a new bed of -2.5 then gives a depth of 3.5. A NaN
                    // coarse bed leaves the cell unchanged, and a depth below HOFF is raised to
                    // HOFF, which lifts the surface.
                    H = cf.BELV + cf.Depth;
                    if (!float.IsNaN(NBL[I]))
                    {
                        cf.BELV = NBL[I];
                        cf.Depth = H - cf.BELV;
                        if (cf.Depth < fine.HOFF) cf.Depth = fine.HOFF;
                    }
                }
            }

            if (getIC)
            {
                /// 3. Generate 2D IC
                Console.WriteLine("\t\tGenerating 2D IC...");
                // The coarse water-surface elevation becomes each fine cell's surface, and depth
                // is that surface minus the fine bed, which the bathymetry step may just have
                // replaced. Example: a surface of 1.2 over a bed of -0.8 gives 2.0; a NaN result
                // or a depth below HOFF becomes HOFF.
                CSLd = coarse.Results.GetWaterElevation(CALTM, ITMN, false);
                GenerateIC2D(coarse, fine, ICELL, CSLd, ref NBL);
                for (int I = 0; I < LF; I++)
                {
                    Cell cf = fine.Grid.Cells[I];
                    cf.Depth = NBL[I] - cf.BELV;
                    if (float.IsNaN(cf.Depth) || cf.Depth < fine.HOFF) cf.Depth = fine.HOFF;
                }

                /// 4. Generate 3D IC
                int i;
                // Each constituent is carried over only when it is active in both models. At
                // snapshot 0 the coarse model's own initial field is used instead of a read from
                // the results; both are handed to GenerateClassIC as class, cell, layer arrays.
                if (coarse.IsSalinityOn && fine.IsSalinityOn)
                {
                    Console.WriteLine("\t\tGenerating 3D Salinity...");
                    if (ITMN == 0) NSLd = coarse.SaltModule.IC;
                    else NSLd = coarse.Results.ReadWaterColumn(Parameters.Salinity, ITMN);
                    // The fine model's ISTOPT entry 1 is set to 1 together with the new salinity
                    // field, and entry 3 likewise with the dye field below.
                    fine.ISTOPT[1] = 1;
                    GenerateClassIC(coarse, fine, ICELL, NSLd, ref fine.SaltModule.IC, 1);
                }
                if (coarse.IsTemperatureOn && fine.IsTemperatureOn)
                {
                    Console.WriteLine("\t\tGenerating 3D Temperature...");
                    if (ITMN == 0) NSLd = coarse.TempModule.IC;
                    else NSLd = coarse.Results.ReadWaterColumn(Parameters.Temperature, ITMN);
                    // A positive TEMO is replaced by its negative with the same magnitude, so 12
                    // becomes -12; zero and negative values are left as they are.
                    if (fine.TEMO > 0) fine.TEMO = -1 * Math.Abs(fine.TEMO);
                    GenerateClassIC(coarse, fine, ICELL, NSLd, ref fine.TempModule.IC, 1);
                }
                if (coarse.IsShellfishOn && fine.IsShellfishOn)
                {
                    Console.WriteLine("\t\tGenerating 3D SFL...");
                    if (ITMN == 0) NSLd = coarse.SFLModule.IC;
                    else NSLd = coarse.Results.ReadWaterColumn(Parameters.SFL, ITMN);
                    GenerateClassIC(coarse, fine, ICELL, NSLd, ref fine.SFLModule.IC, 1);
                }
                if (coarse.IsDyeOn && fine.IsDyeOn)
                {
                    Console.WriteLine("\t\tGenerating 3D Dye...");
                    if (ITMN == 0) NSLd = coarse.DyeModule.IC;
                    else NSLd = coarse.Results.ReadWaterColumn(Parameters.Dye, ITMN);
                    fine.ISTOPT[3] = 1;
                    // Dye passes fine.NDYE as the class count, so the coarse field must hold at
                    // least that many classes; toxics below do the same with fine.NTOX.
                    GenerateClassIC(coarse, fine, ICELL, NSLd, ref fine.DyeModule.IC, fine.NDYE);
                }
                if (coarse.IsToxicsOn && fine.IsToxicsOn)
                {
                    Console.WriteLine("\t\tGenerating 3D Toxics...");
                    if (ITMN == 0) NSLd = coarse.ToxicModule.ToxWC;
                    else NSLd = coarse.Results.ReadWaterColumn(Parameters.Toxics, ITMN);
                    GenerateClassIC(coarse, fine, ICELL, NSLd, ref fine.ToxicModule.IC, fine.NTOX);
                }
                if (coarse.IsSedimentOn && fine.IsSedimentOn)
                {
                    Console.WriteLine("\t\tGenerating 3D Sediment...");
                    // Cohesive classes are placed first and non-cohesive ones after them in a
                    // single array. With NSED 2 and NSND 3, classes 0 and 1 are cohesive and 2 to
                    // 4 non-cohesive, and the coarse counts set the class count written to the
                    // fine model.
                    int numS = coarse.NSED + coarse.NSND;
                    if (ITMN == 0) NSLd = coarse.SedimentModule.IC;
                    else
                    {
                        float[][][] tmpActive = coarse.Results.ReadWaterColumn(Parameters.SED, ITMN);
                        float[][][] tmpActive2 = coarse.Results.ReadWaterColumn(Parameters.SND, ITMN);
                        NSLd = new float[numS][][];
                        for (i = 0; i < coarse.NSED; i++) NSLd[i] = tmpActive[i];
                        for (i = 0; i < coarse.NSND; i++) NSLd[i + coarse.NSED] = tmpActive2[i];
                    }
                    GenerateClassIC(coarse, fine, ICELL, NSLd, ref fine.SedimentModule.IC, numS);
                }
                if (coarse.IsWaterQualityOn && fine.IsWaterQualityOn)
                {
                    Console.WriteLine("\t\tGenerating 3D Water Quality...");
                    // Water-quality values come from the parameter object for the chosen time and
                    // snapshot, so the class count is whatever that array holds; IWQICI is then
                    // set to 2 on the fine module.
                    NSLd = ((Parameter.WaterQuality)coarse.GetParameter(Parameters.WaterQuality)).GetValues(CALTM, ITMN);
                    GenerateClassIC(coarse, fine, ICELL, NSLd, ref fine.WQModule.IC, NSLd.Length);
                    fine.WQModule.IWQICI = 2;
                }
            }

            if (getRS)
            {
                Console.WriteLine("\t\tGenerating Reservoir Water Quality...");
            }

            if (getBC)
            {
                Console.WriteLine("\t\tGenerating Boundary Conditions...");
                // Boundary generation reuses the same crosswalk but reads its own range of coarse
                // snapshots rather than only ITMN.
                GenerateBoundaryConditions(coarse, fine, ICELL, prog);
            }
        }

        /// <summary>
        /// Copies one value per fine cell from its parent coarse cell. The output is allocated with
        /// one entry per fine cell only when it is null, and entries whose map value is -1 or not
        /// below the coarse cell count are not written. Example with a fresh array: map {4, -1, 4}
        /// and baseIC[4] = 1.2 give {1.2, 0, 1.2}.
        /// </summary>
        public static void GenerateIC2D(Model baseModel, Model nestedModel, int[] cellmap, float[] baseIC, ref float[] nestedIC)
        {
            int I, I2;
            int LF = nestedModel.Grid.LC;
            int LC = baseModel.Grid.LC;

            nestedIC = nestedIC ?? new float[LF];

            for (I = 0; I < LF; I++)
            {
                I2 = cellmap[I];
                if (I2 >= 0 && I2 < LC) nestedIC[I] = baseIC[I2];
            }
        }

        /// <summary>
        /// Copies a layered field from the base model to the nested model cell by cell through the
        /// map. The names run the other way round here: LF, KF and DZCF describe the base model,
        /// while LC, KC and DZCC describe the nested one. Equal layer counts copy layer for layer;
        /// otherwise each nested layer takes the value interpolated from the parent's active layers
        /// at its relative middle height. Nested rows are created only where missing.
        /// </summary>
        public static void GenerateLayerIC(Model baseModel, Model nestedModel, int[] cellmap, float[][] baseIC, ref float[][] nestedIC)
        {
            int I, I2, J;
            int LF = baseModel.Grid.LC;
            int KF = baseModel.Grid.KC;
            int LC = nestedModel.Grid.LC;
            int KC = nestedModel.Grid.KC;
            float[] DZCF = baseModel.Grid.DZC;
            float[] DZCC = nestedModel.Grid.DZC;
            float[] DZCFc, DZCCc;
            float[] DZCI, CICI;

            nestedIC = nestedIC ?? new float[LC][];

            for (I = 0; I < LC; I++)
            {
                // A cell's own layer thicknesses, where set, replace the grid-wide ones.
                DZCCc = nestedModel.Grid.Cells[I].DZC ?? DZCC;
                nestedIC[I] = nestedIC[I] ?? new float[KC];
                I2 = cellmap[I];

                if (I2 >= 0 && I2 < LF)
                {
                    // Equal counts copy every layer index for index, including layers below either
                    // cell's KL, and ignore any difference in layer thickness.
                    if (KF == KC)
                    {
                        for (J = 0; J < KC; J++)
                            nestedIC[I][J] = baseIC[I2][J];
                    }
                    else
                    {
                        Cell cf = baseModel.Grid.Cells[I2];
                        int kInact = cf.KL - 1; // NOTE: this is the index!!
                        // The number of active base layers; KF 5 and KL 3 give kInact 2 and KFact
                        // 3, which covers layer indices 2 to 4.
                        int KFact = KF - kInact;

                        DZCFc = cf.DZC ?? DZCF;

                        // The profile is placed at the middle of each active layer, as a fraction
                        // of the depth, and padded at both ends so interpolation never reaches
                        // outside it. The bottom value, at position 0, repeats the lowest active
                        // layer, and the top value, at position 1, repeats the surface layer.
                        DZCI = new float[KFact + 2];
                        CICI = new float[KFact + 2];

                        // Each entry is the midpoint of one active layer: half the first layer's
                        // thickness, then for each further layer half the one below plus half its
                        // own. With active thicknesses 0.2, 0.3 and 0.5, the midpoints come out as
                        // 0.1, 0.35 and 0.75.
                        for (J = 1; J <= KFact; J++)
                            DZCI[J] = DZCI[J - 1] + (J > 1 ? DZCFc[kInact + J - 2] / 2 : 0) + DZCFc[kInact + J - 1] / 2;
                        // The active values go to positions 1 to KFact so they line up with the
                        // midpoints; the padding entries at both ends are set just after.
                        Array.Copy(baseIC[I2], kInact, CICI, 1, KFact);
                        DZCI[0] = 0;
                        CICI[0] = baseIC[I2][kInact];
                        DZCI[KFact + 1] = 1;
                        CICI[KFact + 1] = baseIC[I2][KF - 1]; 

                        float zJ = 0;
                        for (J = 0; J < KC; J++)
                        {
                            // The middle of the fine layer is the lookup coordinate on the coarse
                            // profile. For example, with coarse DZC of 0.5 and 0.5 and values of
                            // 10 and 20, the padded x values are 0, 0.25, 0.75, 1. A fine layer of
                            // 0.25 from 0.25 to 0.5 has its middle at 0.375 and gets 12.5.
                            zJ += (J > 0 ? DZCCc[J - 1] / 2 : 0) + DZCCc[J] / 2;
                            // The walk covers every nested layer from index 0, whatever the nested
                            // cell's KL.
                            nestedIC[I][J] = Interpolation1D.Interpolate(DZCI, CICI, zJ, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies GenerateLayerIC to each of clsCnt classes. A null base field leaves the nested
        /// field untouched. Otherwise a missing nested field is created as classes by nested cells
        /// by nested layers, and each class slice is passed by reference so that the callee can
        /// create or fill its rows in place. The base field must hold at least clsCnt classes.
        /// </summary>
        public static void GenerateClassIC(Model baseModel, Model nestedModel, int[] cellmap, float[][][] baseIC, ref float[][][] nestedIC, int clsCnt)
        {
            int N;

            if (baseIC != null)
            {
                nestedIC = nestedIC ?? ArrayResize.New<float>(clsCnt, nestedModel.Grid.LC, nestedModel.Grid.KC);
                for (N = 0; N < clsCnt; N++)
                    GenerateLayerIC(baseModel, nestedModel, cellmap, baseIC[N], ref nestedIC[N]);
            }
        }

        static BoundaryType FindBCType(BoundaryGroup bg, List<BoundaryGroup> bgList)
        {
            BoundaryType rType = BoundaryType.Flow;
            BcFlowCell bc1 = (BcFlowCell)bg.Cells[0];

            foreach(BoundaryGroup bg2 in bgList)
            {
                if (bg2.Type == BoundaryType.Flow) continue;

                foreach (BcFlowCell bc2 in bg2.Cells)
                {
                    if ((bc2.IQS == bc1.IQS && (bc2.JQS == bc1.JQS - 1 || bc2.JQS == bc1.JQS + 1)) ||
                        (bc2.JQS == bc1.JQS && (bc2.IQS == bc1.IQS - 1 || bc2.IQS == bc1.IQS + 1)))
                    {
                        bg.Type = bg2.Type;
                        return bg2.Type;
                    }
                }
            }
            return rType;
        }

        /// <summary>
        /// Writes one series number into the constituent slots of both the cell and its group, for
        /// each constituent the model has switched on: slot 1 is salinity, 2 temperature, 3 dye, 4
        /// shellfish, 5 toxics, 6 cohesive and 7 non-cohesive sediment. Slots of inactive
        /// constituents keep their values.
        /// </summary>
        static void UpdateICSER(Model m, BoundaryCell bc, int Qbc)
        {
            if (m.IsSalinityOn) { bc.ICSER[1] = Qbc;  bc.Group.ICSER[1] = Qbc; }
            if (m.IsTemperatureOn) { bc.ICSER[2] = Qbc;  bc.Group.ICSER[2] = Qbc; }
            if (m.IsDyeOn) { bc.ICSER[3] = Qbc;  bc.Group.ICSER[3] = Qbc; }
            if (m.IsShellfishOn) { bc.ICSER[4] = Qbc;  bc.Group.ICSER[4] = Qbc; }
            if (m.IsToxicsOn) { bc.ICSER[5] = Qbc;  bc.Group.ICSER[5] = Qbc; }
            if (m.IsCohesiveOn) { bc.ICSER[6] = Qbc;  bc.Group.ICSER[6] = Qbc; }
            if (m.IsNoncohesiveOn) { bc.ICSER[7] = Qbc;  bc.Group.ICSER[7] = Qbc; }
        }

        /// <summary>
        /// Rebuilds the fine model's flow and water-level boundaries from the coarse results. Each
        /// fine flow boundary cell with a parent becomes its own group and series, while level
        /// cells are grouped by parent coarse cell. The method then steps through the coarse
        /// snapshots that span the fine run, interpolating velocity, depth and concentrations to
        /// the fine cells. Only after the loop completes does it replace the fine model's series
        /// lists, groups and counts, so escaping part way leaves the renumbered cells but not the
        /// new series.
        /// </summary>
        public static void GenerateBoundaryConditions(Model coarse, Model fine, int[] cellmap, ProgressBar prog = null)
        {
            double[] CTMS = coarse.Results.Times;
            // Times are loaded from the results on first use.
            if (CTMS == null)
            {
                coarse.Results.ReadTimes();
                CTMS = coarse.Results.Times;
            }
            if (CTMS == null || CTMS.Length == 0)
            {
                MessageBox.Show("Coarse Model does not have water surface information.");
                return;
            }

            int LT = CTMS.Length;
            if (fine.Timing.DateBegin > coarse.Timing.DateEnd || fine.Timing.DateEnd < coarse.Timing.DateBegin)
            {
                MessageBox.Show("There is no timeframe overlap between the two models.");
                return;
            }

            double CTMF = fine.Timing.DateBegin.Subtract(coarse.Timing.DateBase).TotalDays;
            double CTME = fine.Timing.DateEnd.Subtract(coarse.Timing.DateBase).TotalDays;
            // TIM1 ends as the last snapshot at or before the fine start and TIM2 as the first at
            // or after the fine end, so the window brackets the fine run. Example: snapshots at 0,
            // 1, 2 and 3 days and a fine run from 1.5 to 2.5 give TIM1 1, TIM2 3 and NTS 3. A fine
            // run that starts before the first snapshot or ends after the last one leaves one of
            // them at -1.
            int TIM1 = -1, TIM2 = -1;
            for (int i = 0; i < LT; i++)
            {
                if (CTMS[i] <= CTMF) TIM1 = i;
                if (TIM2 == -1 && CTMS[i] >= CTME) TIM2 = i;
            }
            if (TIM1 == -1 || TIM2 == -1)
            {
                MessageBox.Show(string.Format("Time frame does not have overlap.\nFine: {0} - {1}\nCoarse: {2} - {3}",
                    fine.Timing.DateBegin.ToString(StringConstants.FormatDateTime), fine.Timing.DateEnd.ToString(StringConstants.FormatDateTime),
                    coarse.Timing.DateBegin.ToString(StringConstants.FormatDateTime), coarse.Timing.DateEnd.ToString(StringConstants.FormatDateTime)));
                return;
            }
            int NTS = TIM2 - TIM1 + 1;

            /// F: Fine, C: Coarse. Coarse cells to read and fine boundary cells to fill
            List<int> iSFW = new List<int>(), iSFS = new List<int>(), iSFT = new List<int>(), iCF = new List<int>(), iCFT = new List<int>();
            // The three sample lists receive the same coarse cells. iCF holds the one-based fine
            // index of each boundary cell in the order its series is created, first the flow cells
            // and then one per level-series parent.
            List<BoundaryGroup> hBCQF = new List<BoundaryGroup>();
            List<FlowDataSeries> bQSER = new List<FlowDataSeries>();
            List<bool> bExists = new List<bool>();
            int QF = 0, QFBC, QF0;
            // Fine flow cells are numbered QF from 1 in the order met across all groups; cells
            // outside the grid or without a parent get no number and no series.
            foreach (BoundaryGroup bg in fine.BcGroupFlow)
            {
                bool bExist = false;
                // The open side is found once per original group and used for every one of its
                // cells.
                BoundaryType bmt = bg.FindOpenFace();
                foreach (BcFlowCell bc in bg.Cells)
                {
                    int idxTmp = fine.Grid.Sub2Ind(bc.IQS, bc.JQS);

                    /// check validity => belongs to parent
                    if (idxTmp <= 0 || idxTmp > fine.Grid.LC || cellmap[idxTmp - 1] < 0)
                        continue;

                    int bI2 = cellmap[idxTmp - 1];
                    iCF.Add(idxTmp);

                    QF++;
                    bc.IQSERQ = QF;
                    UpdateICSER(fine, bc, QF);

                    bc.QWidth = FindSharedFaceLength(fine.Grid.Cells[idxTmp - 1], bmt);
                    bc.QSFACTOR = 1.0f;

                    FlowDataSeries dst;
                    // When the parent coarse cell is itself a coarse flow boundary cell, the fine
                    // cell takes that cell's factor and the coarse series stored at its group's
                    // PrimaryId, and it is marked as existing so that FillFlowSeries does not
                    // overwrite it. bExist belongs to the original group and stays true once set,
                    // so the later cells of that group are marked as well.
                    BcFlowCell bc2 = QFindBC(coarse, bI2);
                    if (bc2 != null)
                    {
                        bc.QSFACTOR = bc2.QSFACTOR;
                        dst = coarse.QSER[bc2.Group.PrimaryId - 1];
                        bExist = true;
                    }
                    else
                    {
                        // Otherwise a new series with one column per fine layer and NTS rows is
                        // named after the fine cell, for example C_12_40.
                        dst = new FlowDataSeries(fine.Grid.KC, QF);
                        dst.Name = string.Format("C_{0}_{1}", bc.IQS, bc.JQS);
                        dst.RowCnt = NTS;
                    }
                    dst.ColCnt = fine.Grid.KC;

                    bQSER.Add(dst);

                    // One new group per cell, numbered like its series, replaces the original flow
                    // groups once the time loop completes.
                    BoundaryGroup bgf = new BoundaryGroup(fine, QF);
                    bgf.Name = dst.Name;
                    bgf.PrimaryId = QF;
                    bgf.Primary = dst;
                    bgf.Type = bmt;
                    bgf.Cells.Add(bc);
                    hBCQF.Add(bgf);

                    // The parent and its north and east neighbours become sample cells for
                    // interpolation, so a parent shared by several fine cells appears more than
                    // once.
                    if (bI2 >= 0 && bI2 < coarse.Grid.LC)
                    {
                        Cell cc = coarse.Grid.Cells[bI2], cn;
                        iSFW.Add(bI2); iSFS.Add(bI2); iSFT.Add(bI2);
                        cn = cc.North;
                        if (cn != null) { iSFW.Add(cn.ID - 1); iSFS.Add(cn.ID - 1); iSFT.Add(cn.ID - 1); }   // North
                        cn = cc.East;
                        if (cn != null) { iSFW.Add(cn.ID - 1); iSFS.Add(cn.ID - 1); iSFT.Add(cn.ID - 1); }   // East
                    }
                    iCFT.Add(bI2);
                    bExists.Add(bExist);
                }
            }

            //-- Define the BC type for any BC group whose type is not defined
            QF = 0;
            // QF is reused as the running position in hBCQF so that bExists lines up with the
            // groups; after this loop it equals the number of flow cells.
            foreach (BoundaryGroup bg in hBCQF)
            {
                if (!bExists[QF])
                {
                    // Only new series whose open side came out as plain Flow borrow a side from an
                    // adjacent group, and any still typed Flow are reported.
                    BoundaryType bt = BoundaryType.Flow;
                    if (bg.Type == bt)
                        bg.Type = FindBCType(bg, hBCQF);
                    if (bg.Type == bt)
                        Console.WriteLine("Flow BC type unknown for {0}.", bg.Name);
                }
                QF++;
            }

            int[] cHI, cEX, cHIT, cEXT;
            // cEXT is the same array as cEX, and both stay limited to the flow sample cells, while
            // cHI and cHIT are extended below with the parents of level cells.
            cHI = iSFW.ToArray(); cEX = iSFS.ToArray(); cEXT = cEX; cHIT = iSFT.ToArray();
            // KF2 counts the flow series; level series are numbered after them in the constituent
            // slots.
            int KF2 = iCF.Count;
            List<int> iCWL = new List<int>();
            List<BoundaryGroup> bCQWL = new List<BoundaryGroup>();
            List<WSELDataSeries> bPSER = new List<WSELDataSeries>();
            QFBC = QF;

            foreach (BoundaryGroup bg in fine.BcGroupLevel)
            {
                foreach (BcLevelCell bc in bg.Cells)
                {
                    /// check validity => belongs to parent
                    int idxTmp = fine.Grid.Sub2Ind(bc.IBBC, bc.JBBC);
                    if (idxTmp <= 0 || idxTmp > fine.Grid.LC || cellmap[idxTmp - 1] < 0)
                        continue;

                    int bI2 = cellmap[idxTmp - 1];

                    QFBC++;
                    ArrayResize.Resize1D<int>(ref cHI, QFBC);
                    ArrayResize.Resize1D<int>(ref cHIT, QFBC);
                    cHI[QFBC - 1] = bI2;
                    cHIT[QFBC - 1] = bI2;

                    // Level cells that share a parent coarse cell share one series and group. iCWL
                    // maps each level series, from 0, to its coarse cell, and only the first fine
                    // cell met for a parent is added to iCF.
                    QF0 = iCWL.IndexOf(bI2);
                    if (QF0 < 0)
                    {
                        iCF.Add(idxTmp);
                        QF0 = iCWL.Count;
                        iCWL.Add(bI2);

                        WSELDataSeries dst = new WSELDataSeries(QF0 + 1);
                        dst.Name = string.Format("C_{0}_{1}", bc.IBBC, bc.JBBC);
                        dst.RowCnt = NTS;
                        bPSER.Add(dst);

                        BoundaryGroup bb = new BoundaryGroup(fine, QF0 + 1);
                        bb.Name = dst.Name;
                        bb.Primary = dst;
                        bb.PrimaryId = QF0 + 1;
                        bb.Type = bc.Type;
                        bb.Cells.Add(bc);
                        bCQWL.Add(bb);
                    }
                    else
                    {
                        bCQWL[QF0].Cells.Add(bc);
                    }
                    // The level series number starts at 1, while the constituent slots continue
                    // after the flow series: with KF2 of 4, the first level series is number 1 for
                    // water level and number 5 for constituents.
                    bc.NPSER[0] = QF0 + 1;
                    UpdateICSER(fine, bc, QF0 + KF2 + 1);
                }
            }

            // KT is the total of constituent series, one per flow cell and one per level series.
            int KC2 = iCWL.Count, KT = KF2 + KC2;
            if (KT == 0)
            {
                MessageBox.Show(("No time series found in selected model"));
                return;
            }

            List<TransportDataSeries>
                SSR = new List<TransportDataSeries>(),
                TSR = new List<TransportDataSeries>();
            List<ConcentrationDataSeries>
                SFLSR = new List<ConcentrationDataSeries>(),
                DSR = new List<ConcentrationDataSeries>(),
                TSRX = new List<ConcentrationDataSeries>(),
                SDSR = new List<ConcentrationDataSeries>(),
                SNSR = new List<ConcentrationDataSeries>();
            List<WaterQualityDataSeries> CWQSR = new List<WaterQualityDataSeries>();
            bool IOUT0 = false;
            bool IOUT1 = false;
            bool IOUT2 = false;
            bool IOUT3 = false;
            bool IOUT4 = false;
            bool IOUT5 = false;
            bool IOUT6 = false;
            bool IOUT7 = false;
            if (coarse.IsSalinityOn && fine.IsSalinityOn)
            {
                // Series SQ below KF2 belong to flow cells and take their names; the rest follow
                // the level series. With KF2 3 and KC2 2, series 0 to 2 copy the flow names and
                // series 3 and 4 the names of level series 0 and 1.
                for (int SQ = 0; SQ < KT; SQ++)
                {
                    TransportDataSeries dst = new TransportDataSeries(DataSeriesType.Salinity, fine.Grid.KC, SQ + 1);
                    dst.Name = SQ < KF2 ? bQSER[SQ].Name : bPSER[SQ - KF2].Name;
                    dst.RowCnt = NTS;

                    SSR.Add(dst);
                }
                // IOUT1 to IOUT7 select which constituents are read in the time loop, and IOUT0
                // marks that the concentration output must be opened.
                IOUT1 = true;
                IOUT0 = true;
            }

            if (coarse.IsTemperatureOn && fine.IsTemperatureOn)
            {
                for (int SQ = 0; SQ < KT; SQ++)
                {
                    TransportDataSeries dst = new TransportDataSeries(DataSeriesType.Temp, fine.Grid.KC, SQ + 1);
                    dst.Name = SQ < KF2 ? bQSER[SQ].Name : bPSER[SQ - KF2].Name;
                    dst.RowCnt = NTS;

                    TSR.Add(dst);
                }
                IOUT2 = true;
                IOUT0 = true;
            }

            if (coarse.IsShellfishOn && fine.IsShellfishOn)
            {
                int cNSF = fine.SFLModule != null ? fine.SFLModule.NSF : 0;
                for (int SQ = 0; SQ < KT; SQ++)
                {
                    ConcentrationDataSeries dst = new ConcentrationDataSeries(DataSeriesType.SFL, fine.Grid.KC, cNSF, SQ + 1);
                    dst.Name = SQ < KF2 ? bQSER[SQ].Name : bPSER[SQ - KF2].Name;
                    dst.RowCnt = NTS;

                    SFLSR.Add(dst);
                }
                IOUT4 = true;
                IOUT0 = true;
            }

            if (coarse.IsDyeOn && fine.IsDyeOn)
            {
                for (int SQ = 0; SQ < KT; SQ++)
                {
                    ConcentrationDataSeries dst = new ConcentrationDataSeries(DataSeriesType.Dye, fine.Grid.KC, fine.NDYE, SQ + 1);
                    dst.Name = SQ < KF2 ? bQSER[SQ].Name : bPSER[SQ - KF2].Name;
                    // Scale entries are set to 1, one per coarse class, and the offset array is
                    // resized to the same count.
                    dst.ValueScale = ArrayResize.Assign<float>(coarse.NDYE, 1f);
                    ArrayResize.Resize1D<float>(ref dst.ValueOffset, coarse.NDYE);
                    dst.RowCnt = NTS;

                    DSR.Add(dst);
                }
                // Dye series are created whenever both models use dye, but they are filled and
                // stored only when the two class counts match; toxics and both sediment types
                // below follow the same rule.
                IOUT3 = coarse.NDYE == fine.NDYE;
                IOUT0 = true;
            }

            if (coarse.IsToxicsOn && fine.IsToxicsOn)
            {
                for (int SQ = 0; SQ < KT; SQ++)
                {
                    ConcentrationDataSeries dst = new ConcentrationDataSeries(DataSeriesType.Toxics, fine.Grid.KC, fine.NTOX, SQ + 1);
                    dst.Name = SQ < KF2 ? bQSER[SQ].Name : bPSER[SQ - KF2].Name;
                    dst.RowCnt = NTS;
                    dst.ValueScale = ArrayResize.Assign<float>(coarse.NTOX, 1f);
                    ArrayResize.Resize1D<float>(ref dst.ValueOffset, coarse.NTOX);

                    TSRX.Add(dst);
                }
                IOUT5 = coarse.NTOX == fine.NTOX;
                IOUT0 = true;
            }

            if (coarse.IsCohesiveOn && fine.IsCohesiveOn)
            {
                for (int SQ = 0; SQ < KT; SQ++)
                {
                    ConcentrationDataSeries dst = new ConcentrationDataSeries(DataSeriesType.Cohesive, fine.Grid.KC, fine.NSED, SQ + 1);
                    dst.Name = SQ < KF2 ? bQSER[SQ].Name : bPSER[SQ - KF2].Name;
                    dst.RowCnt = NTS;
                    dst.ValueScale = ArrayResize.Assign<float>(coarse.NSED, 1f);
                    ArrayResize.Resize1D<float>(ref dst.ValueOffset, coarse.NSED);

                    SDSR.Add(dst);
                }
                IOUT6 = coarse.NSED == fine.NSED;
                IOUT0 = true;
            }

            if (coarse.IsNoncohesiveOn && fine.IsNoncohesiveOn)
            {
                for (int SQ = 0; SQ < KT; SQ++)
                {
                    ConcentrationDataSeries dst = new ConcentrationDataSeries(DataSeriesType.NonCohesive, fine.Grid.KC, fine.NSND, SQ + 1);
                    dst.Name = SQ < KF2 ? bQSER[SQ].Name : bPSER[SQ - KF2].Name;
                    dst.RowCnt = NTS;
                    dst.ValueScale = ArrayResize.Assign<float>(coarse.NSND, 1f);
                    ArrayResize.Resize1D<float>(ref dst.ValueOffset, coarse.NSND);

                    SNSR.Add(dst);
                }
                IOUT7 = coarse.NSND == fine.NSND;
                IOUT0 = true;
            }

            // Water quality needs both modules present and the same number of state variables;
            // this flag also opens the water-quality output and stores the series.
            bool process = coarse.IsWaterQualityOn && fine.IsWaterQualityOn && coarse.WQModule != null && fine.WQModule != null && coarse.WQModule.NWQV == fine.WQModule.NWQV;
            if (process)
            {
                for (int SQ = 0; SQ < KT; SQ++)
                {
                    WaterQualityDataSeries dst = new WaterQualityDataSeries(fine.Grid.KC, fine.WQModule.NWQV, SQ + 1, fine.WQModule.IWQPSL);
                    dst.Name = SQ < KF2 ? bQSER[SQ].Name : bPSER[SQ - KF2].Name;
                    dst.RowCnt = NTS;
                    dst.ValueScale = ArrayResize.Assign<float>(coarse.WQModule.NWQV, 1f);
                    ArrayResize.Resize1D<float>(ref dst.ValueOffset, coarse.WQModule.NWQV);

                    CWQSR.Add(dst);
                }
            }

            /// Open outputs
            OutputWC OQWC = null;
            OutputWQ OQWQ = null;
            // The water-surface and velocity outputs are opened in every case, even when there are
            // no flow cells.
            OutputWS OQWS = coarse.Results.OutputWS;
            OutputVel OVEL = coarse.Results.OutputVel;
            OQWS.Open(false);
            OVEL.Open(false);
            if (IOUT0)
            {
                OQWC = coarse.Results.OutputWC;
                OQWC.Open(false);
            }
            if (process)
            {
                OQWQ = coarse.Results.OutputWQ;
                OQWQ.Open(false);
            }

            /// Read values
            float[][][] BVL, QXY, CQ;
            List<float[]> AVV;
            // Converts coarse times to the fine time axis by adding the gap between the two base
            // dates; a coarse base 5 days after the fine base turns a coarse time of 2.0 into 7.0.
            double CTMS0, CALTM0 = coarse.Timing.DateBase.Subtract(fine.Timing.DateBase).TotalDays;
            Utilities.isEscape = false;

            int J;
            for (J = 0; J < NTS; J++)
            {
                // Integer percent of steps done: step 5 of 20 gives 25.
                if (prog != null) prog.Value = 100 * J / NTS;
                // Stopping closes the readers and returns before any series is given to the fine
                // model.
                if (Utilities.AskToESC("Do you want to stop generating boundary conditions?") || Utilities.isEscape)
                {
                    OVEL.Close(); OQWS.Close();
                    if (OQWC != null && OQWC.IsOpened) OQWC.Close();
                    if (OQWQ != null && OQWQ.IsOpened) OQWQ.Close();
                    return;
                }

                CTMS0 = CALTM0 + CTMS[TIM1 + J];
                // The water depth read returns every coarse cell whatever the cell list, so its
                // rows are indexed by coarse cell index.
                BVL = OQWS.ReadData(Parameters.WaterDepth, TIM1 + J, cHI);

                if (KF2 > 0)
                {
                    // Velocities are read only for the flow sample cells, and every component read
                    // becomes a value in the point tuples.
                    QXY = OVEL.ReadCellData(Parameters.VelVec, TIM1 + J, cEXT);
                    AVV = CreatePointValues(coarse, cEX, BVL, QXY, QXY.Length);
                    FillFlowSeries(fine, cellmap, hBCQF, bQSER, bExists, BVL, AVV, J, CTMS0);
                }
                if (KC2 > 0)
                {
                    for (int N = 0; N < KC2; N++)
                    {
                        int hI = iCWL[N];
                        Cell cc = coarse.Grid.Cells[hI];
                        WSELDataSeries ws = bPSER[N];
                        ws.Times[J] = CTMS0;
                        // The water-surface elevation is the parent's bed plus its depth, so -3.0
                        // plus 4.2 gives 1.2, written to column 0 of row J.
                        ws.Values[J, 0] = cc.BELV + BVL[0][hI][0];
                    }
                }

                if (IOUT0)
                {
                    if (IOUT1)
                    {
                        CQ = OQWC.ReadData(Parameters.Salinity, TIM1 + J, cHIT);
                        // The concentration rows follow the cHIT order, while the depth rows of
                        // BVL are looked up by coarse cell index.
                        AVV = CreatePointValues(coarse, cHIT, BVL, CQ, 1);
                        // Transport and concentration series are filled in iCF order, which
                        // matches their series order.
                        FillTransportSeries(fine, cellmap, iCF, SSR, 1, BVL, AVV, J, CTMS0);
                    }
                    if (IOUT2)
                    {
                        CQ = OQWC.ReadData(Parameters.Temperature, TIM1 + J, cHIT);
                        AVV = CreatePointValues(coarse, cHIT, BVL, CQ, 1);
                        FillTransportSeries(fine, cellmap, iCF, TSR, 1, BVL, AVV, J, CTMS0);
                    }
                    if (IOUT4)
                    {
                        CQ = OQWC.ReadData(Parameters.SFL, TIM1 + J, cHIT);
                        AVV = CreatePointValues(coarse, cHIT, BVL, CQ, 1);
                        FillConcentrationSeries<ConcentrationDataSeries>(fine, cellmap, iCF, SFLSR, fine.SFLModule != null ? fine.SFLModule.NSF : 0, BVL, AVV, J, CTMS0);
                    }
                    if (IOUT3)
                    {
                        CQ = OQWC.ReadData(Parameters.Dye, TIM1 + J, cHIT);
                        AVV = CreatePointValues(coarse, cHIT, BVL, CQ, coarse.NDYE);
                        FillConcentrationSeries<ConcentrationDataSeries>(fine, cellmap, iCF, DSR, fine.NDYE, BVL, AVV, J, CTMS0);
                    }
                    if (IOUT5)
                    {
                        CQ = OQWC.ReadData(Parameters.Toxics, TIM1 + J, cHIT);
                        AVV = CreatePointValues(coarse, cHIT, BVL, CQ, coarse.NTOX);
                        FillConcentrationSeries<ConcentrationDataSeries>(fine, cellmap, iCF, TSRX, fine.NTOX, BVL, AVV, J, CTMS0);
                    }
                    if (IOUT6)
                    {
                        CQ = OQWC.ReadData(Parameters.SED, TIM1 + J, cHIT);
                        AVV = CreatePointValues(coarse, cHIT, BVL, CQ, coarse.NSED);
                        FillConcentrationSeries<ConcentrationDataSeries>(fine, cellmap, iCF, SDSR, fine.NSED, BVL, AVV, J, CTMS0);
                    }
                    if (IOUT7)
                    {
                        CQ = OQWC.ReadData(Parameters.SND, TIM1 + J, cHIT);
                        AVV = CreatePointValues(coarse, cHIT, BVL, CQ, coarse.NSND);
                        FillConcentrationSeries<ConcentrationDataSeries>(fine, cellmap, iCF, SNSR, fine.NSND, BVL, AVV, J, CTMS0);
                    }
                }

                if (process)
                {
                    CQ = OQWQ.ReadData(Parameters.WaterQuality, TIM1 + J, cHIT);
                    AVV = CreatePointValues(coarse, cHIT, BVL, CQ, coarse.WQModule.NWQV);
                    FillConcentrationSeries<WaterQualityDataSeries>(fine, cellmap, iCF, CWQSR, fine.WQModule.NWQV, BVL, AVV, J, CTMS0);
                }
            }
            OVEL.Close();
            OQWS.Close();
            if (OQWC != null && OQWC.IsOpened) OQWC.Close();
            if (OQWQ != null && OQWQ.IsOpened) OQWQ.Close();

            // The fine model's flow series list and groups are replaced by the new ones, and each
            // group's type is then taken from its first cell.
            if (KF2 > 0)
            {
                fine.NQSER = KF2;
                fine.QSER = bQSER;
                fine.BcGroupFlow = hBCQF;
                foreach(BoundaryGroup bg in fine.BcGroupFlow) { bg.Type = bg.Cells[0].Type; }
            }

            // Level series and groups are replaced only when at least one level series was built.
            if (KC2 > 0)
            {
                fine.NPSER = KC2;
                fine.PSER = bPSER;
                fine.BcGroupLevel = bCQWL;
            }

            // NCSER slots use the same numbering as the ICSER slots, with water quality in slot 8,
            // and each count covers both flow and level series.
            if (IOUT1)
            {
                fine.NCSER[1] = KT;
                fine.SSER = SSR;
            }
            if (IOUT2)
            {
                fine.NCSER[2] = KT;
                fine.TSER = TSR;
            }
            if (IOUT4)
            {
                fine.NCSER[4] = KT;
                fine.SFLSR = SFLSR;
            }
            if (IOUT3)
            {
                fine.NCSER[3] = KT;
                fine.DSER = DSR;
            }
            if (IOUT5)
            {
                fine.NCSER[5] = KT;
                fine.TXSER = TSRX;
            }
            if (IOUT6)
            {
                fine.NCSER[6] = KT;
                fine.SDSER = SDSR;
            }
            if (IOUT7)
            {
                fine.NCSER[7] = KT;
                fine.SNSER = SNSR;
            }
            if (process)
            {
                fine.NCSER[8] = KT;
                fine.WQModule.CWQSR = CWQSR;
            }

            // Level cells are tallied by side into NPBE, NPBW, NPBN and NPBS; groups of any other
            // type are not counted.
            int i2, i1, j2, j1;
            j2 = j1 = i2 = i1 = 0;
            foreach (BoundaryGroup bg in fine.BcGroupLevel)
            {
                switch (bg.Type)
                {
                    case BoundaryType.East: j1 += bg.Cells.Count; break;
                    case BoundaryType.West: j2 += bg.Cells.Count; break;
                    case BoundaryType.North: i1 += bg.Cells.Count; break;
                    case BoundaryType.South: i2 += bg.Cells.Count; break;
                }
            }

            fine.NPBE = j1;
            fine.NPBW = j2;
            fine.NPBN = i1;
            fine.NPBS = i2;
        }

        /// <summary>
        /// Searches the flow boundary condition lists for the cell with the specified index.
        /// </summary>
        /// <param name="m">Model to search</param>
        /// <param name="c1">Cell index</param>
        /// <returns>The flow boundary cell, or null if none was found</returns>
        static BcFlowCell QFindBC(Model m, int c1)
        {
            // c1 is a zero-based cell index and Sub2Ind returns one-based ones, hence the
            // comparison with c1 + 1. The scan covers every flow cell of every group and returns
            // the first match, and an index outside the grid returns null at once.
            if (c1 < 0 || c1 >= m.Grid.LC) return null;

            Cell cc1 = m.Grid.Cells[c1];
            foreach (BoundaryGroup bg in m.BcGroupFlow)
            {
                foreach(BcFlowCell bc in bg.Cells)
                {
                    if (m.Grid.Sub2Ind(bc.IQS, bc.JQS) == c1 + 1) return bc;
                }
            }
            return null;
        }

        /// <summary>
        /// Interpolates the coarse-grid velocities to the fine-grid flow boundary cells and stores the layer flows
        /// </summary>
        /// <param name="m">Fine-grid model</param>
        /// <param name="cellmap">Coarse cell index for each fine cell</param>
        /// <param name="groups">Flow boundary groups</param>
        /// <param name="series">Flow series of the boundary groups</param>
        /// <param name="exists">Whether each series is a coarse flow boundary's own, which is left unfilled</param>
        /// <param name="depth">Coarse-grid water depths</param>
        /// <param name="points">Coarse-grid x, y, z, velocity tuples</param>
        /// <param name="J">Time step index</param>
        /// <param name="time">Time of the step</param>
        static void FillFlowSeries(Model m, int[] cellmap, List<BoundaryGroup> groups, List<FlowDataSeries> series, List<bool> exists, float[][][] depth, List<float[]> points, int J, double time)
        {
            // For each flow group with a new series, the profile is sampled at the fine cell
            // centre, from the bed upward. Each active layer gets QWidth × layer thickness × normal velocity, and
            // layers below KL are set to zero.
            for (int cnt = series.Count, N = 0; N < cnt; N++)
            {
                // Series taken from a coarse flow boundary are left as they were.
                if (exists[N]) continue;
                BoundaryType bt = groups[N].Type;
                BcFlowCell bc = (BcFlowCell)groups[N].Cells[0];
                int idx = m.Grid.Sub2Ind(bc.IQS, bc.JQS);
                Cell c = m.Grid.Cells[idx - 1];
                // The parent index selects the coarse water depth, because the depth array is
                // indexed by coarse cell, and the fine cell's layer thickness is derived from that
                // depth.
                int ic = cellmap[idx - 1];
                FlowDataSeries ds = series[N];
                ds.Times[J] = time;
                double x = c.Xc;
                double y = c.Yc;
                // z starts at the fine bed, and each sample is taken at the middle of a layer
                // before z moves up by that layer's thickness.
                double z = c.BELV;
                int K;
                for (K = 0; K < c.KL; K++)
                    ds.Values[J, K] = 0f;
                for (K = c.KL - 1; K < m.Grid.KC; K++)
                {
                    double dz = m.Grid.DZCK(c.ID - 1, K, depth[0][ic][0]);
                    // Three values are requested, one per velocity component held in the point
                    // tuples.
                    float[] v = Interpolation3D.Interpolate_XYZ(x, y, z + 0.5 * dz, points, 3, 3.0, 3);
                    double vel = 0;
                    // For a side, the velocity is turned into the fine grid's direction through
                    // the cell's CUE, CVE, CUN and CVN terms; East and South use the negated form
                    // of the West and North expressions, so the sign flips with the side. A group
                    // still typed Flow takes the speed, the length of the three components, which
                    // is never negative.
                    switch (bt)
                    {
                        case BoundaryType.West:
                            vel = v[0] * c.CUE - v[1] * c.CVE;
                            break;
                        case BoundaryType.East:
                            vel = -v[0] * c.CUE + v[1] * c.CVE;
                            break;
                        case BoundaryType.South:
                            vel = -v[0] * c.CUN + v[1] * c.CVN;
                            break;
                        case BoundaryType.North:
                            vel = v[0] * c.CUN - v[1] * c.CVN;
                            break;
                        case BoundaryType.Flow:
                            for (int X = 0; X < 3; X++)
                                vel += v[X] * v[X];
                            vel = Math.Sqrt(vel);
                            break;
                    }
                    // The layer flow is face length times layer thickness times velocity: 50 × 0.4
                    // × 0.25 gives 5.
                    ds.Values[J, K] = (float)(bc.QWidth * dz * vel);
                    z += dz;
                }
            }
        }

        /// <summary>
        /// Interpolates coarse-grid values to the fine-grid boundary cells of single-class series
        /// </summary>
        static void FillTransportSeries(Model m, int[] cellmap, List<int> cells, List<TransportDataSeries> series, int n, float[][][] depth, List<float[]> points, int J, double time)
        {
            // Series N belongs to fine cell cells[N], so the cell list must follow series order,
            // as GenerateBoundaryConditions builds both. Layers below KL are set to 0, and the
            // rest are sampled at their middles as in FillFlowSeries.
            for (int cnt = series.Count, N = 0; N < cnt; N++)
            {
                int idx = cells[N];
                Cell c = m.Grid.Cells[idx - 1];
                int ic = cellmap[idx - 1];
                TransportDataSeries ds = series[N];
                ds.Times[J] = time;
                double x = c.Xc;
                double y = c.Yc;
                double z = c.BELV;
                int K;
                for (K = 0; K < c.KL; K++)
                    ds.Values[J, K] = 0f;
                for (K = c.KL - 1; K < m.Grid.KC; K++)
                {
                    double dz = m.Grid.DZCK(c.ID - 1, K, depth[0][ic][0]);
                    float[] v = Interpolation3D.Interpolate_XYZ(x, y, z + 0.5 * dz, points, n, 3.0, 3);
                    // With n of 1, as every call passes, the stored value is v[0].
                    for (int C = 0; C < n; C++)
                        ds.Values[J, K] = v[C];
                    z += dz;
                }
            }
        }

        /// <summary>
        /// Interpolates coarse-grid values to the fine-grid boundary cells of multi-class series
        /// </summary>
        static void FillConcentrationSeries<T>(Model m, int[] cellmap, List<int> cells, List<T> series, int n, float[][][] depth, List<float[]> points, int J, double time) where T : ConcentrationDataSeries
        {
            // Same walk as FillTransportSeries with a class dimension: values are stored by class,
            // time step and layer, and n classes are zeroed below KL and filled above it. Each
            // point must carry at least n values.
            for (int cnt = series.Count, N = 0; N < cnt; N++)
            {
                int idx = cells[N];
                Cell c = m.Grid.Cells[idx - 1];
                int ic = cellmap[idx - 1];
                T ds = series[N];
                ds.Times[J] = time;
                double x = c.Xc;
                double y = c.Yc;
                double z = c.BELV;
                int K;
                for (int C = 0; C < n; C++)
                {
                    for (K = 0; K < c.KL; K++)
                        ds.Values[C, J, K] = 0f;
                }
                for (K = c.KL - 1; K < m.Grid.KC; K++)
                {
                    double dz = m.Grid.DZCK(c.ID - 1, K, depth[0][ic][0]);
                    float[] v = Interpolation3D.Interpolate_XYZ(x, y, z + 0.5 * dz, points, n, 3.0, 3);
                    for (int C = 0; C < n; C++)
                        ds.Values[C, J, K] = v[C];
                    z += dz;
                }
            }
        }

        /// <summary>
        /// Face length across which a boundary flow enters: DX for North and South sides, DY for
        /// East and West. Any other type uses the square root of DX times DY, so DX 100 and DY 25
        /// give 50; a null cell gives 0.
        /// </summary>
        static float FindSharedFaceLength(Cell ci, BoundaryType bt)
        {
            if (ci == null) return 0f;

            switch(bt)
            {
                case BoundaryType.South:
                case BoundaryType.North:
                    return ci.DX;
                case BoundaryType.East:
                case BoundaryType.West:
                    return ci.DY;
            }
            return (float)Math.Sqrt(ci.DX * ci.DY);
        }

        /// <summary>
        /// Create a list of x, y, z, values tuples for every active layer of the cells
        /// </summary>
        /// <param name="m">Source model with the values</param>
        /// <param name="cellIdx">Cell indices, or null for all cells</param>
        /// <param name="depth">Water depths</param>
        /// <param name="values">Values with shape (class, cell, layer)</param>
        /// <param name="n">Number of values per tuple</param>
        /// <returns></returns>
        static List<float[]> CreatePointValues(Model m, int[] cellIdx, float[][][] depth, float[][][] values, int n)
        {
            int K, L, I;
            int J, KC;
            // Returns one tuple per active layer per cell: x, y, mid-layer z, then n values. The
            // value arrays are indexed by the position L in cellIdx, and the depth array, a
            // full-grid read, by the grid cell index.
            int LF = cellIdx == null ? m.Grid.LC : cellIdx.Length;
            KC = m.Grid.KC;
            double zij;
            double DZC;
            float[] Value;

            List<float[]> LValue = new List<float[]>();

            /// Convert computational values to x, y, z, value tuples
            for (L = 0; L < LF; L++)
            {
                K = cellIdx == null ? L : cellIdx[L];
                Cell c = m.Grid.Cells[K];

                // z starts at the bed and climbs by each active layer's thickness, computed from
                // the cell's depth; with a bed of -4 and two active layers of 1, the tuples sit at
                // -3.5 and -2.5.
                zij = c.BELV;

                /// For each layer
                for (I = c.KL - 1; I < KC; I++)
                {
                    DZC = m.Grid.DZCK(K, I, depth[0][K][0]);
                    Value = new float[n + 3];
                    Value[0] = (float)c.Xc;
                    Value[1] = (float)c.Yc;
                    Value[2] = (float)(zij + 0.5 * DZC);
                    // values must hold at least n classes, each with a row for position L and a
                    // column for layer I.
                    for (J = 0; J < n; J++)
                        Value[3 + J] = values[J][L][I];
                    LValue.Add(Value);
                    zij += DZC;
                }
            }
            return LValue;
        }

        /// <summary>
        /// Generates the water level boundary series of the nested model from the coarse-grid results
        /// </summary>
        /// <param name="coarse">Coarse-grid base model</param>
        /// <param name="fine">Fine-grid nested model</param>
        /// <param name="cellmap">Coarse cell index for each fine cell</param>
        /// <param name="outlines">Transect outlines</param>
        /// <param name="prog">Progress reporter</param>
        public static void GenerateOpenBC(Model coarse, Model fine, int[] cellmap, List<Polyline3D> outlines, IProgress<int> prog = null)
        {
            // Water-level series are made one per distinct parent coarse cell of valid fine level
            // cells, numbered from 1 in first-seen order, and they replace the fine PSER list. A
            // second pass points each cell, its group and its constituent slots at its parent's
            // series; because each cell of a group writes PrimaryId, the group keeps the number of
            // its last valid cell. The series then take every row that GetTSWaterDepth returns.
            int I, J, k, idxL;
            List<int>
                iSF = new List<int>();

            foreach (BoundaryGroup bg in fine.BcGroupLevel)
            {
                foreach (BcLevelCell bc in bg.Cells)
                {
                    idxL = fine.Grid.Sub2Ind(bc.IBBC, bc.JBBC);

                    /// check validity
                    if (idxL <= 0 || idxL > fine.Grid.LC || cellmap[idxL - 1] < 0)
                        continue;

                    k = cellmap[idxL - 1];
                    
                    // Contains keeps the list free of repeats, so two fine cells with one parent
                    // share a series.
                    if (!iSF.Contains(k))
                        iSF.Add(k);
                }
            }

            int L1 = iSF.Count;
            fine.NPSER = L1;
            fine.PSER = new List<WSELDataSeries>();
            WSELDataSeries wse;
            for (I = 0; I < L1; I++)
            {
                wse = new WSELDataSeries(I + 1);
                fine.PSER.Add(wse);
            }

            foreach(BoundaryGroup bg in fine.BcGroupLevel)
            {
                foreach(BcLevelCell bc in bg.Cells)
                {
                    idxL = fine.Grid.Sub2Ind(bc.IBBC, bc.JBBC);

                    /// check validity
                    if (idxL <= 0 || idxL > fine.Grid.LC || cellmap[idxL - 1] < 0)
                        continue;
                    k = cellmap[idxL - 1];

                    // IndexOf gives -1 for a parent not in the list, which makes J 0 and skips the
                    // cell.
                    J = iSF.IndexOf(k) + 1;
                    if (J > 0 && J <= L1)
                    {
                        bc.NPSER[0] = J;
                        bc.Group.PrimaryId = J;
                        UpdateICSER(fine, bc, J);
                    }
                }
            }

            // wdepth is indexed by time step and then coarse cell. Each value is the parent's bed
            // plus its depth, so -2.0 plus 3.5 gives 1.5, and the time is copied from the coarse
            // results without conversion.
            float[][] wdepth = coarse.Results.GetTSWaterDepth();
            int T = wdepth.Length;
            for(J = 0; J < L1; J++)
            {
                var TSR = fine.PSER[J];
                TSR.RowCnt = T;
            }
            for (J = 0; J < T; J++)
            {
                for (k = 0; k < L1; k++)
                {
                    var NPS = fine.PSER[k];
                    int l0 = iSF[k];
                    double zw = coarse.Grid.Cells[l0].BELV + wdepth[J][l0];
                    NPS.Times[J] = coarse.Results.Times[J];
                    NPS.Values[J, 0] = (float)zw;
                }
            }
        }

        /// <summary>
        /// Generates the flow and constituent boundary series of the nested model from transect fluxes of the coarse model
        /// </summary>
        /// <param name="coarse">Coarse-grid base model</param>
        /// <param name="fine">Fine-grid nested model</param>
        /// <param name="cellmap">Coarse cell index for each fine cell</param>
        /// <param name="outlines">Transect outlines</param>
        /// <param name="prog">Progress reporter</param>
        public static void GenerateFlowBC(Model coarse, Model fine, int[] cellmap, List<Polyline3D> outlines, IProgress<int> prog = null)
        {
            // Turns each fine flow group into a transect across the coarse grid and computes
            // coarse flows and flow-weighted concentrations through it. Each group with at least
            // one valid cell gets the next number QY, used for its flow series and for all eight
            // constituent slots of its cells. Existing flow series are reused in order and extra
            // ones appended, while constituent series are appended after the existing ones. Depth
            // and velocity are read once over the whole coarse record and shared by every transect
            // and constituent.
            Console.WriteLine("\t\tGenerating Flow BC...");
            List<Polyline3D> polyBuild = new List<Polyline3D>();
            int[] cIDs = new int[0];
            Array.Clear(cIDs, 0, cIDs.Length);
            int QY = 0, nn = 0; 
            foreach (BoundaryGroup bg in fine.BcGroupFlow)
            {
                List<Cell> ElmL = new List<Cell>();
                foreach (BcFlowCell bc in bg.Cells)
                {
                    // cIDs gains the parent of every valid cell across all groups, one entry per
                    // cell, and serves as the cell list for the results reads.
                    int fIoB = fine.Grid.Sub2Ind(bc.IQS, bc.JQS);
                    if (fIoB > 0 && fIoB <= fine.Grid.LC && cellmap[fIoB - 1] >= 0)
                    {
                        nn++;
                        ElmL.Add(fine.Grid.Cell(fIoB));
                        ArrayResize.Resize1D<int>(ref cIDs, nn);
                        cIDs[nn - 1] = cellmap[fIoB - 1];
                    }
                }
                if (ElmL.Count > 0)
                {
                    Polyline3D poo = Transect.CreateTransectFromCells(ElmL);
                    polyBuild.Add(poo);
                    QY++;
                    // Every cell of the group, including those without a parent, gets the group
                    // number.
                    foreach (BcFlowCell bc in bg.Cells)
                    {
                        bc.IQSERQ = QY;
                        bc.Group.PrimaryId = QY;
                        for(int I=1; I<=8; I++)
                        {
                            bc.ICSER[I] = QY;
                            bc.Group.ICSER[I] = QY;
                        }
                    }
                }
            }

            var dblTime = coarse.Results.Times;
            if (dblTime == null)
            {
                coarse.Results.ReadTimes();
                dblTime = coarse.Results.Times;
            }
            if (dblTime == null || dblTime.Length == 0)
            {
                MessageBox.Show("Coarse Model does not have water surface information.");
                return;
            }
            int LT = dblTime.Length;

            Console.WriteLine("\t\tReading water depths...");
            float[][][][] depthTS = GetDepthTimeSeries(coarse, 0, LT - 1, cIDs, prog);
            Console.WriteLine("\t\tReading velocities...");
            float[][][][] velTS = GetVelocityTimeSeries(coarse, 0, LT - 1, cIDs, prog);
            if (depthTS == null || velTS == null)
            {
                MessageBox.Show("No evaluation");
                return;
            }
            int KC = fine.Grid.KC;

            Console.WriteLine("\t\tComputing flows...");
            // NQSER is set to the transect count, while QSER keeps any further entries it already
            // held.
            fine.NQSER = polyBuild.Count;
            Parameters par = Parameters.VelFlow;
            for (int KWY = 0; KWY < polyBuild.Count; KWY++)
            {
                FlowDataSeries FJT;
                if (KWY < fine.QSER.Count)
                {
                    FJT = fine.QSER[KWY];
                }
                else
                {
                    FJT = new FlowDataSeries(fine.Grid.KC, fine.QSER.Count + 1);
                    fine.QSER.Add(FJT);
                }
                Transect tran = new Transect(coarse, polyBuild[KWY]);
                // Flows cover every coarse step from first to last, and only column 0 of each row
                // receives the total flow.
                float[] flows = ComputeFlowTimeSeries(coarse, par, tran, depthTS, velTS, 0, LT - 1, prog);
                FJT.RowCnt = LT;
                for (int T = 0; T < LT; T++)
                {
                    FJT.Times[T] = dblTime[T];
                    FJT.Values[T, 0] = flows[T];
                }
            }

            if (coarse.IsSalinityOn && fine.IsSalinityOn)
            {
                Console.WriteLine("\t\tGenerating Salinity BC...");
                // cnt is read once before the loop, and each new series is given the number cnt +
                // 1.
                int cnt = fine.SSER.Count;
                par = Parameters.Salinity;
                float[][][][] conc = GetConcentrationTimeSeries(coarse, par, 0, LT - 1, cIDs, prog);
                for (int P = 0; P < polyBuild.Count; P++)
                {
                    Transect tran = new Transect(coarse, polyBuild[P]);
                    float[][] cts = ComputeConcentrationTimeSeries(coarse, par, tran, depthTS, velTS, conc, 0, LT - 1, -1, prog);
                    TransportDataSeries ds = new TransportDataSeries(DataSeriesType.Salinity, KC, cnt + 1);
                    fine.SSER.Add(ds);
                    ds.RowCnt = LT;
                    for (int T = 0; T < LT; T++)
                    {
                        ds.Times[T] = dblTime[T];
                        // The transect's flow-weighted value of class 0 is copied to every layer,
                        // so the profile is uniform.
                        for (int K = 0; K < KC; K++)
                            ds.Values[T, K] = cts[T][0];
                    }
                }
            }

            if (coarse.IsTemperatureOn && fine.IsTemperatureOn)
            {
                Console.WriteLine("\t\tGenerating Temperature BC...");
                int cnt = fine.TSER.Count;
                par = Parameters.Temperature;
                float[][][][] conc = GetConcentrationTimeSeries(coarse, par, 0, LT - 1, cIDs, prog);
                for (int P = 0; P < polyBuild.Count; P++)
                {
                    Transect tran = new Transect(coarse, polyBuild[P]);
                    float[][] cts = ComputeConcentrationTimeSeries(coarse, par, tran, depthTS, velTS, conc, 0, LT - 1, -1, prog);
                    TransportDataSeries ds = new TransportDataSeries(DataSeriesType.Temp, fine.Grid.KC, cnt + 1);
                    fine.TSER.Add(ds);
                    ds.RowCnt = LT;
                    for (int T = 0; T < LT; T++)
                    {
                        ds.Times[T] = dblTime[T];
                        for (int K = 0; K < KC; K++)
                            ds.Values[T, K] = cts[T][0];
                    }
                }
            }

            if (coarse.IsShellfishOn && fine.IsShellfishOn)
            {
                Console.WriteLine("\t\tGenerating SFL BC...");
                int cnt = fine.SFLSR.Count;
                par = Parameters.SFL;
                float[][][][] conc = GetConcentrationTimeSeries(coarse, par, 0, LT - 1, cIDs, prog);
                int cNSF = fine.SFLModule != null ? fine.SFLModule.NSF : 0;
                for (int P = 0; P < polyBuild.Count; P++)
                {
                    Transect tran = new Transect(coarse, polyBuild[P]);
                    float[][] cts = ComputeConcentrationTimeSeries(coarse, par, tran, depthTS, velTS, conc, 0, LT - 1, -1, prog);
                    ConcentrationDataSeries ds = new ConcentrationDataSeries(DataSeriesType.SFL, fine.Grid.KC, cNSF, cnt + 1);
                    fine.SFLSR.Add(ds);
                    ds.RowCnt = LT;
                    for (int T = 0; T < LT; T++)
                    {
                        ds.Times[T] = dblTime[T];
                        // Class N of the transect result goes to class N at every layer, and the
                        // fine class count sets how many classes are copied.
                        for (int N = 0; N < cNSF; N++)
                            for (int K = 0; K < KC; K++)
                                ds.Values[N, T, K] = cts[T][N];
                    }
                }
            }

            if (coarse.IsDyeOn && fine.IsDyeOn)
            {
                Console.WriteLine("\t\tGenerating Dye BC...");
                int cnt = fine.DSER.Count;
                par = Parameters.Dye;
                float[][][][] conc = GetConcentrationTimeSeries(coarse, par, 0, LT - 1, cIDs, prog);
                for (int P = 0; P < polyBuild.Count; P++)
                {
                    Transect tran = new Transect(coarse, polyBuild[P]);
                    float[][] cts = ComputeConcentrationTimeSeries(coarse, par, tran, depthTS, velTS, conc, 0, LT - 1, -1, prog);
                    ConcentrationDataSeries ds = new ConcentrationDataSeries(DataSeriesType.Dye, fine.Grid.KC, fine.NDYE, cnt + 1);
                    fine.DSER.Add(ds);
                    ds.RowCnt = LT;
                    for (int T = 0; T < LT; T++)
                    {
                        ds.Times[T] = dblTime[T];
                        for (int N = 0; N < fine.NDYE; N++)
                            for (int K = 0; K < KC; K++)
                                ds.Values[N, T, K] = cts[T][N];
                    }
                }
            }

            if (coarse.IsToxicsOn && fine.IsToxicsOn)
            {
                Console.WriteLine("\t\tGenerating Toxics BC...");
                int cnt = fine.TXSER.Count;
                par = Parameters.Toxics;
                float[][][][] conc = GetConcentrationTimeSeries(coarse, par, 0, LT - 1, cIDs, prog);
                for (int P = 0; P < polyBuild.Count; P++)
                {
                    Transect tran = new Transect(coarse, polyBuild[P]);
                    float[][] cts = ComputeConcentrationTimeSeries(coarse, par, tran, depthTS, velTS, conc, 0, LT - 1, -1, prog);
                    ConcentrationDataSeries ds = new ConcentrationDataSeries(DataSeriesType.Toxics, fine.Grid.KC, fine.NTOX, cnt + 1);
                    fine.TXSER.Add(ds);
                    ds.RowCnt = LT;
                    for (int T = 0; T < LT; T++)
                    {
                        ds.Times[T] = dblTime[T];
                        for (int N = 0; N < fine.NTOX; N++)
                            for (int K = 0; K < KC; K++)
                                ds.Values[N, T, K] = cts[T][N];
                    }
                }
            }

            if (coarse.IsCohesiveOn && fine.IsCohesiveOn)
            {
                Console.WriteLine("\t\tGenerating Cohesive Sediment BC...");
                int cnt = fine.SDSER.Count;
                par = Parameters.SED;
                float[][][][] conc = GetConcentrationTimeSeries(coarse, par, 0, LT - 1, cIDs, prog);
                for (int P = 0; P < polyBuild.Count; P++)
                {
                    Transect tran = new Transect(coarse, polyBuild[P]);
                    float[][] cts = ComputeConcentrationTimeSeries(coarse, par, tran, depthTS, velTS, conc, 0, LT - 1, -1, prog);
                    ConcentrationDataSeries ds = new ConcentrationDataSeries(DataSeriesType.Cohesive, fine.Grid.KC, fine.NSED, cnt + 1);
                    fine.SDSER.Add(ds);
                    ds.RowCnt = LT;
                    for (int T = 0; T < LT; T++)
                    {
                        ds.Times[T] = dblTime[T];
                        for (int N = 0; N < fine.NSED; N++)
                            for (int K = 0; K < KC; K++)
                                ds.Values[N, T, K] = cts[T][N];
                    }
                }
            }

            if (coarse.IsNoncohesiveOn && fine.IsNoncohesiveOn)
            {
                Console.WriteLine("\t\tGenerating Noncohesive Sediment BC...");
                int cnt = fine.SNSER.Count;
                par = Parameters.SND;
                float[][][][] conc = GetConcentrationTimeSeries(coarse, par, 0, LT - 1, cIDs, prog);
                for (int P = 0; P < polyBuild.Count; P++)
                {
                    Transect tran = new Transect(coarse, polyBuild[P]);
                    float[][] cts = ComputeConcentrationTimeSeries(coarse, par, tran, depthTS, velTS, conc, 0, LT - 1, -1, prog);
                    ConcentrationDataSeries ds = new ConcentrationDataSeries(DataSeriesType.NonCohesive, fine.Grid.KC, fine.NSND, cnt + 1);
                    fine.SNSER.Add(ds);
                    ds.RowCnt = LT;
                    for (int T = 0; T < LT; T++)
                    {
                        ds.Times[T] = dblTime[T];
                        for (int N = 0; N < fine.NSND; N++)
                            for (int K = 0; K < KC; K++)
                                ds.Values[N, T, K] = cts[T][N];
                    }
                }
            }

            if (coarse.IsWaterQualityOn && fine.IsWaterQualityOn && coarse.WQModule != null && fine.WQModule != null)
            {
                Console.WriteLine("\t\tGenerating Water Quality BC...");
                int cnt = fine.WQModule.CWQSR.Count;
                par = Parameters.WaterQuality;
                float[][][][] conc = GetConcentrationTimeSeries(coarse, par, 0, LT - 1, cIDs, prog);
                for (int P = 0; P < polyBuild.Count; P++)
                {
                    Transect tran = new Transect(coarse, polyBuild[P]);
                    float[][] cts = ComputeConcentrationTimeSeries(coarse, par, tran, depthTS, velTS, conc, 0, LT - 1, -1, prog);
                    WaterQualityDataSeries ds = new WaterQualityDataSeries(KC, fine.WQModule.NWQV, cnt + 1, fine.WQModule.IWQPSL);
                    fine.WQModule.CWQSR.Add(ds);
                    ds.RowCnt = LT;
                    for (int T = 0; T < LT; T++)
                    {
                        ds.Times[T] = dblTime[T];
                        for (int N = 0; N < fine.WQModule.NWQV; N++)
                            for (int K = 0; K < KC; K++)
                                ds.Values[N, T, K] = cts[T][N];
                    }
                }
            }
        }

        /// <summary>
        /// Computes the flux of a parameter through a transect for each time step
        /// </summary>
        public static float[] ComputeFluxTimeSeries(Model model, Parameters parId, Transect transect, float[][][][] depth, float[][][][] vel, float[][][][] conc, int timeStartIdx, int timeEndIdx, int clsIdx = -1, IProgress<int> progress = null)
        {
            // Sums, for each step, the flux through every transect segment over the active layers
            // of its cell, with each segment flux multiplied by a concentration. VelFlow uses 1,
            // giving plain flow; a valid class index uses that class; otherwise all classes are
            // summed. Arrays are indexed from the first requested step, as the Get…TimeSeries
            // methods build them. Example: layers with q 3 and 2 and c 0.5 and 1 give 3.5. Escape
            // returns null, and missing depth or velocity leaves zeros.
            int T, N, K, id;
            int NT = timeEndIdx - timeStartIdx + 1;
            Parameter.Parameter par = model.GetParameter(parId);
            int KC = model.Grid.KC;
            float h, dz, q, c;
            float[] flux = new float[NT];
            Utilities.isEscape = false;
            for (T = 0; T < NT; T++)
            {
                if (progress != null) progress.Report(100 * T / NT);
                if (Utilities.AskToESC("Do you want to stop computing fluxes?") || Utilities.isEscape)
                    return null;

                flux[T] = 0f;
                if (depth != null && vel != null)
                {
                    foreach (TransectSegment seg in transect.Segments)
                    {
                        id = seg.CellId;
                        Cell cell = model.Grid.Cells[id];
                        h = depth[T][0][id][0];
                        for (K = cell.KL - 1; K < KC; K++)
                        {
                            dz = model.Grid.DZCK(id, K, h);
                            q = (float)seg.Flux(vel[T][0][id][K], vel[T][1][id][K], vel[T][2][id][K], dz, FluxType.Total);
                            c = 1f;
                            if (parId != Parameters.VelFlow)
                            {
                                if (clsIdx >= 0 && clsIdx < par.Classes)
                                    c = conc[T][clsIdx][id][K];
                                else
                                {
                                    c = 0f;
                                    for (N = 0; N < par.Classes; N++)
                                        c += conc[T][N][id][K];
                                }
                            }
                            flux[T] += q * c;
                        }
                    }
                }
            }
            return flux;
        }

        /// <summary>
        /// Computes the flow through a transect for each time step
        /// </summary>
        public static float[] ComputeFlowTimeSeries(Model model, Parameters parId, Transect transect, float[][][][] depth, float[][][][] vel, int timeStartIdx, int timeEndIdx, IProgress<int> progress = null)
        {
            // Same walk as ComputeFluxTimeSeries, but it sums the segment fluxes alone, giving the
            // net flow per step; escape returns null, and missing depth or velocity leaves zeros.
            int T, K, id;
            int NT = timeEndIdx - timeStartIdx + 1;
            int KC = model.Grid.KC;
            float h, dz, q;
            float[] flow = new float[NT];
            Utilities.isEscape = false;
            for (T = 0; T < NT; T++)
            {
                if (progress != null) progress.Report(100 * T / NT);
                if (Utilities.AskToESC("Do you want to stop computing flows?") || Utilities.isEscape)
                    return null;

                flow[T] = 0f;
                if (depth != null && vel != null)
                {
                    foreach (TransectSegment seg in transect.Segments)
                    {
                        id = seg.CellId;
                        Cell cell = model.Grid.Cells[id];
                        h = depth[T][0][id][0];
                        for (K = cell.KL - 1; K < KC; K++)
                        {
                            dz = model.Grid.DZCK(id, K, h);
                            q = (float)seg.Flux(vel[T][0][id][K], vel[T][1][id][K], vel[T][2][id][K], dz, FluxType.Total);
                            flow[T] += q;
                        }
                    }
                }
            }
            return flow;
        }

        /// <summary>
        /// Computes the flow-weighted concentrations through a transect for each time step.
        /// Steps without flow are interpolated from the neighbouring steps.
        /// </summary>
        public static float[][] ComputeConcentrationTimeSeries(Model model, Parameters parId, Transect transect, float[][][][] depth, float[][][][] vel, float[][][][] conc, int timeStartIdx, int timeEndIdx, int clsIdx = -1, IProgress<int> progress = null)
        {
            // Each step divides the flux-weighted mass of each class by the net flow through the
            // transect. Flows keep their sign, so opposite flows offset: q 4 with c 10 and q -2
            // with c 20 give a mass of 0 and a flow of 2, hence 0. A net flow below 1e-9 in size
            // marks the step NaN for the fill pass.
            int T, T2, K, id;
            int tPrev = -1;
            int tNext = -1;
            int NT = timeEndIdx - timeStartIdx + 1;
            int NC = model.GetParameter(parId).Classes;
            int KC = model.Grid.KC;
            float flowSum, h, dz, q, c;
            float[] massSum = new float[NC];
            float[][] result = new float[NT][];
            Utilities.isEscape = false;
            for (T = 0; T < NT; T++)
            {
                if (progress != null) progress.Report(100 * T / NT);
                if (Utilities.AskToESC("Do you want to stop computing concentrations?") || Utilities.isEscape)
                    return null;

                result[T] = new float[NC];
                flowSum = 0f;
                Array.Clear(massSum, 0, NC);
                // When depth or velocity is missing, the step's values stay 0 rather than NaN and
                // are therefore not filled.
                if (depth != null && vel != null)
                {
                    foreach (TransectSegment seg in transect.Segments)
                    {
                        id = seg.CellId;
                        Cell cell = model.Grid.Cells[id];
                        h = depth[T][0][id][0];
                        for (K = cell.KL - 1; K < KC; K++)
                        {
                            dz = model.Grid.DZCK(id, K, h);
                            q = (float)seg.Flux(vel[T][0][id][K], vel[T][1][id][K], vel[T][2][id][K], dz, FluxType.Total);
                            for (int N = 0; N < NC; N++)
                            {
                                c = conc[T][N][id][K];
                                massSum[N] += q * c;
                            }
                            flowSum += q;
                        }
                    }
                    if (Math.Abs(flowSum) < 1e-9)
                    {
                        for (int N = 0; N < NC; N++)
                            result[T][N] = float.NaN;
                    }
                    else
                    {
                        for (int N = 0; N < NC; N++)
                            result[T][N] = massSum[N] / flowSum;
                        // After this loop tPrev holds the first step with flow, which the fill
                        // pass relies on.
                        if (tPrev != -1 && tNext == -1) tNext = T;
                        else if (tPrev == -1) tPrev = T;
                    }
                }
            }

            /// Fill the steps without flow
            for (T = 0; T < NT; T++)
            {
                // The fill pass moves tPrev to each valid step as it goes. A NaN step before any
                // valid step copies the next valid one, which the tPrev >= T test detects because
                // tPrev still holds the first valid step. Later gaps interpolate linearly: 10 at
                // step 2 and 16 at step 5 give 12 at step 3 and 14 at step 4. Steps after the last
                // valid one stay NaN, and only class 0 is tested.
                if (!float.IsNaN(result[T][0]))
                {
                    tPrev = T;
                    for (T2 = T - 1; T2 >= 0; T2--)
                    {
                        if (!float.IsNaN(result[T2][0]))
                        {
                            tNext = T2;
                            break;
                        }
                    }
                }
                else
                {
                    for (T2 = T + 1; T2 < NT; T2++)
                    {
                        if (!float.IsNaN(result[T2][0]))
                        {
                            tNext = T2;
                            if (tPrev < 0 || tPrev >= T)
                            {
                                for (int N = 0; N < NC; N++)
                                    result[T][N] = result[tNext][N];
                            }
                            else
                            {
                                float w = (float)(T - tPrev) / (tNext - tPrev);
                                for (int N = 0; N < NC; N++)
                                    result[T][N] = result[tPrev][N] + (result[tNext][N] - result[tPrev][N]) * w;
                            }
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads the water depths of the cells for a range of time steps
        /// </summary>
        public static float[][][][] GetDepthTimeSeries(Model model, int timeStartIdx, int timeEndIdx, int[] cellIdx, IProgress<int> progress = null)
        {
            // Reads one water-depth snapshot per step from timeStartIdx to timeEndIdx inclusive,
            // storing them from index 0; start 10 and end 14 give five entries. The reader is
            // opened here and closed on both the normal path and the escape path, which returns
            // null.
            int NT = timeEndIdx - timeStartIdx + 1;
            OutputWS outWS = model.Results.OutputWS;
            outWS.Open(false);
            float[][][][] values = new float[NT][][][];
            Utilities.isEscape = false;
            for (int T = 0; T < NT; T++)
            {
                if (progress != null) progress.Report(100 * T / NT);
                if (Utilities.AskToESC("Do you want to stop reading water depths?") || Utilities.isEscape)
                {
                    outWS.Close();
                    return null;
                }
                values[T] = outWS.ReadData(Parameters.WaterDepth, timeStartIdx + T, cellIdx);
            }
            outWS.Close();
            return values;
        }

        /// <summary>
        /// Reads the velocities of the cells for a range of time steps
        /// </summary>
        public static float[][][][] GetVelocityTimeSeries(Model model, int timeStartIdx, int timeEndIdx, int[] cellIdx, IProgress<int> progress = null)
        {
            // Same pattern as GetDepthTimeSeries for velocity snapshots, read through ReadCellData
            // for the listed cells.
            int NT = timeEndIdx - timeStartIdx + 1;
            OutputVel outVel = model.Results.OutputVel;
            outVel.Open(false);
            float[][][][] values = new float[NT][][][];
            Utilities.isEscape = false;
            for (int T = 0; T < NT; T++)
            {
                if (progress != null) progress.Report(100 * T / NT);
                if (Utilities.AskToESC("Do you want to stop reading velocities?") || Utilities.isEscape)
                {
                    outVel.Close();
                    return null;
                }
                values[T] = outVel.ReadCellData(Parameters.VelVec, timeStartIdx + T, cellIdx);
            }
            outVel.Close();
            return values;
        }

        /// <summary>
        /// Reads the concentrations of a parameter for the cells for a range of time steps
        /// </summary>
        public static float[][][][] GetConcentrationTimeSeries(Model model, Parameters parId, int timeStartIdx, int timeEndIdx, int[] cellIdx, IProgress<int> progress = null)
        {
            // The reader is chosen from the type of the parameter's output; a parameter whose
            // output is of neither type opens nothing and leaves every entry null.
            int NT = timeEndIdx - timeStartIdx + 1;
            OutputWC outWC = null;
            OutputWQ outWQ = null;
            Parameter.Parameter par = model.GetParameter(parId);
            if (par.Output is OutputWC)
            {
                outWC = model.Results.OutputWC;
                outWC.Open(false);
            }
            else if (par.Output is OutputWQ)
            {
                outWQ = model.Results.OutputWQ;
                outWQ.Open(false);
            }
            Utilities.isEscape = false;
            float[][][][] values = new float[NT][][][];
            for (int T = 0; T < NT; T++)
            {
                if (progress != null) progress.Report(100 * T / NT);
                if (Utilities.AskToESC("Do you want to stop reading concentrations?") || Utilities.isEscape)
                {
                    if (outWC != null && outWC.IsOpened) outWC.Close();
                    if (outWQ != null && outWQ.IsOpened) outWQ.Close();
                    return null;
                }
                if (par.Output is OutputWC)
                    values[T] = outWC.ReadData(parId, timeStartIdx + T, cellIdx);
                else if (par.Output is OutputWQ)
                    values[T] = outWQ.ReadData(parId, timeStartIdx + T, cellIdx);
            }
            if (outWC != null && outWC.IsOpened) outWC.Close();
            if (outWQ != null && outWQ.IsOpened) outWQ.Close();
            return values;
        }

        /// <summary>
        /// Computes the cell face fluxes of a parameter class in the x and y directions for each layer
        /// </summary>
        public static float[][][] ComputeFlux(Model model, Parameters parId, double time, int timeIdx, int clsIdx, int[] cellIdx)
        {
            // Depth is read for the whole grid and indexed by grid cell. For each cell, the west
            // and south face depths average the volume terms depth × DX × DY of the cell and its
            // neighbour, then divide by the averaged face dimensions: with DX = DY = 10 on both,
            // depths 2 and 4 give (200 + 400) / 2 / 100 = 3. A cell without that neighbour uses
            // its own values.
            int KC = model.Grid.KC;
            int LF = cellIdx == null ? model.Grid.LC : cellIdx.Length;
            float[] depth = model.Results.GetWaterDepth(time, timeIdx, null, false);
            float[][][] vel = model.Results.OutputVel.ReadData(Parameters.VelVec, timeIdx, cellIdx);
            if (depth == null || vel == null) return null;

            float[][] conc = null;
            Parameter.Parameter par = model.GetParameter(parId);
            float[][][] flux;
            // Without a usable class, cv stays 1 and the result is a water flux.
            if (parId != Parameters.VelVec && par.ID != 0 && par != null)
            {
                float[][][] vals = par.GetValues(time, timeIdx, cellIdx);
                if (vals != null && clsIdx >= 0 && clsIdx < vals.Length)
                    conc = vals[clsIdx];
            }

            flux = new float[2][][];
            for (int i = 0; i < 2; i++)
                flux[i] = new float[LF][];

            for (int L = 0; L < LF; L++)
            {
                int I = cellIdx == null ? L : cellIdx[L];
                Cell cw, cs;
                Cell c = model.Grid.Cells[I];
                // A missing cell leaves its flux rows null.
                if (c == null) continue;

                float dxW = c.DX;
                float dyW = c.DY;
                float dxS = c.DX;
                float dyS = c.DY;
                float hW = depth[I] * c.DX * c.DY;
                float hS = depth[I] * c.DX * c.DY;
                cw = c.West;
                if (cw != null)
                {
                    int iw = cw.ID - 1;
                    dxW = (dxW + cw.DX) / 2f;
                    dyW = (dyW + cw.DY) / 2f;
                    hW = (hW + depth[iw] * cw.DX * cw.DY) / 2f;
                }
                cs = c.South;
                if (cs != null)
                {
                    int isth = cs.ID - 1;
                    dxS = (dxS + cs.DX) / 2f;
                    dyS = (dyS + cs.DY) / 2f;
                    hS = (hS + depth[isth] * cs.DX * cs.DY) / 2f;
                }
                hW /= dxW * dyW;
                hS /= dxS * dyS;

                flux[0][I] = new float[KC];
                flux[1][I] = new float[KC];
                for (int K = c.KL - 1; K < KC; K++)
                {
                    // Thickness is taken for a depth of 1 and is scaled by the face depth in the
                    // flux below.
                    float dz = model.Grid.DZCK(I, K, 1f);
                    float cv = conc == null ? 1f : conc[I][K];
                    // Velocities are rotated with the cell's CUE, CVE, CUN and CVN terms,
                    // multiplied by face width, face depth, thickness and concentration, and then
                    // rotated back into the two output directions.
                    float u = c.CUE * vel[0][I][K] - c.CVE * vel[1][I][K];
                    float v = -c.CUN * vel[0][I][K] + c.CVN * vel[1][I][K];
                    float qu = u * dyW * hW * dz * cv;
                    float qv = v * dxS * hS * dz * cv;
                    flux[0][I][K] = c.CUE * qu + c.CVE * qv;
                    flux[1][I][K] = c.CUN * qu + c.CVN * qv;
                }
            }
            return flux;
        }
    }
}
