/*
 * Builds the vertical layering of the grid and carries layer-based model data across a change in
 * layering; it also reads the grid input files. SetSGZ computes each cell's depth and passes it to
 * one of two static routines. SigmaZ_SpecifiedBottomLayer or SigmaZ_UniformLayerThickness returns
 * per-cell bottom-layer indices (KL) and scale factors, which SetSGZ stores on the cells.
 * LayeringTransportDataSeries and LayeringTransportIC interpolate salinity and temperature
 * profiles onto new layer fractions in caller-supplied buffers. UpdateTransportDataSeries and
 * UpdateTransportIC then copy those buffers into the model. ReadFromFiles and ReadGridComponents
 * read the grid inputs in a fixed order and finish with statistics and block detection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    public partial class Grid
    {
        /// <summary>
        /// Lays out every cell vertically from its depth and writes KL, ZScale and, in the
        /// uniform-thickness case, DZC, DZCKL and ZScale2 onto the cells. When RedistributeBCs is
        /// set, flow boundary series are then spread over the new active layers. ForceSGZ2 selects
        /// the uniform-thickness routine whatever IGRIDV holds.
        /// </summary>
        public int SetSGZ(bool RedistributeBCs, float[] DZC, bool ForceSGZ2 = false)
        {
            // Only the specified-bottom-layer branch assigns status, which becomes the count of
            // active cell-layers. In every other case the method returns 0.
            int status = 0;
            float MaxDepth = 0;
            var Depth = new float[m_CelCnt];
            for (int L = 0; L < m_CelCnt; L++)
            {
                // The layering uses depth plus SGZHPDelta, and MaxDepth is the largest such value
                // over all cells. The layer thickness tables are scaled by MaxDepth.
                Depth[L] = m_Cells[L].Depth + (float)SGZHPDelta;
                if (MaxDepth < Depth[L]) MaxDepth = Depth[L];
            }
            // When even the deepest cell does not exceed HOFF, no cell is touched and only a
            // message is shown.
            if (MaxDepth <= Model.HOFF)
                MessageBox.Show("Nothing to layer, uniform depth is below minimum.");
            else
            {
                if (IGRIDV == 1 && ForceSGZ2 == false)
                {
                    // The KL and ZScale arrays are indexed by cell position L, the same order as
                    // m_Cells, so they are copied straight across.
                    status = EFDC.Grid.SigmaZ_SpecifiedBottomLayer(Model, m_LyrCnt, DZC, SGZMin, MaxDepth, Depth, out var KL, out var ZScale, null);
                    for (int L = 0; L < m_CelCnt; L++)
                    {
                        var pCell = m_Cells[L];
                        pCell.KL = KL[L];
                        pCell.ZScale = ZScale[L];
                    }
                }
                else if (IGRIDV == 2|| ForceSGZ2 == true)
                {
                    // This routine also returns per-cell layer fractions (SGZ) and the absolute
                    // bottom-layer fraction (DZCKL). Its return value is not used here.
                    SigmaZ_UniformLayerThickness(Model, m_LyrCnt, DZC, SGZMin, MaxDepth, Depth, Model.HOFF, out var KL, out var SGZ, out var DZCKL, out var ZScale, out var ZScale2);
                    // Records the minimum layer count used for this layering.
                    MINKV = SGZMin;
                    for (int L = 0; L < m_CelCnt; L++)
                    {
                        Cell pCell = m_Cells[L];
                        pCell.KL = KL[L];
                        pCell.DZC = SGZ[L];
                        pCell.DZCKL = DZCKL[L];
                        pCell.ZScale = ZScale[L];
                        pCell.ZScale2 = ZScale2[L];
                    }
                }
                // Redistribution runs after the new KL values are on the cells, because
                // Layering_RedistributeBCs reads c.KL.
                if (RedistributeBCs) Layering_RedistributeBCs();
            }
            return status;
        }
        /// <summary>
        /// Returns the thickness of zero-based layer k in cell L from the supplied layering arrays.
        /// Layer k is taken as a fraction of depth, which defaults to 1, so the result is a
        /// fraction unless a real depth is passed.
        /// </summary>
        public float DZCK_Temp(int IGRIDV, int KC, int[] KL, float[] DZC, float[] ZScale2, float[] ZScale, float[] DZCKL, int L, int k, float depth = 1)
        {
            float val;
            // Returns NaN for a cell index outside 0..LC-1.
            if (L < 0 || L >= LC) return float.NaN;

            var pCell = m_Cells[L];
            // KL is one-based, so KL[L]-1 is the zero-based bottom layer. Any k below it, or at or
            // above KC, returns NaN.
            if (k < KL[L] - 1 || k >= KC) return float.NaN;
            // In the uniform-thickness layout, the bottom layer uses its own stored fraction
            // DZCKL. Layers above it use DZC scaled by ZScale2. For example, with DZC[k]=0.25 and
            // ZScale2=1.6, the result is 0.4.
            if (IGRIDV == 2)
            {
                if (k == KL[L] - 1) val = DZCKL[L];
                else if (k < KL[L] - 1) val = 0;
                else val = DZC[k] * ZScale2[L] * depth;
            }
            else
            {
                // In the specified-bottom-layer layout, every active layer uses DZC*ZScale. With
                // DZC=0.25 and ZScale=4/3, each active layer is 1/3.
                if (k >= KL[L] - 1) val = DZC[k] * ZScale[L] * depth;
                else val = 0;
            }
            return val;
        }
        /// <summary>
        /// Interpolates each salinity (SSER) and temperature (TSER) series from its current
        /// KC-layer profile onto the new KCNew-layer layout. Results go into ssernew and tsernew.
        /// Entries that are not written keep whatever those buffers already held.
        /// </summary>
        public void LayeringTransportDataSeries(int KCNew, int[] KL, float[,] DZCNew,
            List<TransportDataSeries> sser, List<TransportDataSeries> tser,
            List<TransportDataSeries> ssernew, List<TransportDataSeries> tsernew)
        {
            var KCT = KCNew;
            for (var n = 0; n < Model.SSER.Count; n++)
            {
                // KCT starts at KCNew for every series. It ends as the lowest bottom layer among
                // the cells that use the series.
                KCT = KCNew;
                Cell boundaryCell = null;
                foreach (var group in Model.BcGroupFlow)
                {
                    foreach (BcFlowCell bc in group.Cells)
                    {
                        // Series numbers in ICSER are one-based, so series n matches ICSER value
                        // n+1. Index 1 links salinity series.
                        if (bc.ICSER[1] == n + 1 && bc != null)
                        {
                            var c = Model.Grid.Cell(bc.IQS, bc.JQS);
                            if (c != null)
                            {
                                // boundaryCell becomes the cell that lowered KCT most recently,
                                // which is a cell with the deepest bottom layer. It stays null if
                                // no linked cell has KL below KCNew.
                                if (KL[c.ID - 1] < KCT) boundaryCell = c;
                                KCT = Math.Min(KCT, KL[c.ID - 1]);
                            }
                        }
                    }
                }
                foreach (var group in Model.BcGroupLevel)
                {
                    foreach (BcLevelCell bc in group.Cells)
                    {
                        if (bc.ICSER[1] == n + 1 && bc != null)
                        {
                            var c = Model.Grid.Cell(bc.IBBC, bc.JBBC);
                            if (c != null)
                            {
                                if (KL[c.ID - 1] < KCT) boundaryCell = c;
                                KCT = Math.Min(KCT, KL[c.ID - 1]);
                            }
                        }
                    }
                }
                // A series is remapped only if some linked cell lies below the new top layer and
                // none reaches layer 1. Otherwise its rows in ssernew are left untouched.
                if (KCT > 1 && boundaryCell != null)
                {
                    for (var i = 0; i < Model.SSER[n].RowCnt; i++)
                    {
                        // Copies the row's old profile over the current KC layers. Interpolation
                        // then reads the old values while the new row is filled.
                        var values = new float[KC];
                        for (var k = 0; k < KC; k++)
                            values[k] = sser[n].Values[i, k];

                        // Depth starts as the thickness of the new top layer in the boundary cell.
                        // For example, a 10 m cell with a top fraction of 0.2 starts at 2 m.
                        float Depth = boundaryCell.Depth * DZCNew[boundaryCell.ID - 1, KCNew - 1];
                        for (var k = KCNew - 1; k >= 0; k--)
                        {
                            if (k < KCT - 1)
                            {
                                ssernew[n].Values[i, k] = 0;
                            }
                            else
                            {
                                // Walking down, each layer below the top adds its thickness. Depth
                                // is therefore the distance from the surface to the bottom of
                                // layer k: with a next fraction of 0.3 it becomes 2+3=5 m.
                                if (k < KCNew - 1) Depth += boundaryCell.Depth * DZCNew[boundaryCell.ID - 1, k];

                                var val = VerticalAggregation.InterpolateDatabyDepth(Model.Grid, boundaryCell, values, boundaryCell.Depth, Depth);
                                // A NaN from the interpolation leaves the existing value in place.
                                if (!float.IsNaN(val)) ssernew[n].Values[i, k] = val;
                            }
                        }
                    }
                }
            }

            // Repeats the salinity pass for temperature series, matching ICSER index 2 instead of
            // 1.
            for (var n = 0; n < Model.TSER.Count; n++)
            {
                KCT = KCNew;
                Cell boundaryCell = null;
                foreach (var group in Model.BcGroupFlow)
                {
                    foreach (BcFlowCell bc in group.Cells)
                    {
                        if (bc.ICSER[2] == n + 1 && bc != null)
                        {
                            var c = Model.Grid.Cell(bc.IQS, bc.JQS);
                            if (c != null)
                            {
                                if (KL[c.ID - 1] < KCT) boundaryCell = c;
                                KCT = Math.Min(KCT, KL[c.ID - 1]);
                            }
                        }
                    }
                }
                foreach (var group in Model.BcGroupLevel)
                {
                    foreach (BcLevelCell bc in group.Cells)
                    {
                        if (bc.ICSER[2] == n + 1 && bc != null)
                        {
                            var c = Model.Grid.Cell(bc.IBBC, bc.JBBC);
                            if (c != null)
                            {
                                if (KL[c.ID - 1] < KCT) boundaryCell = c;
                                KCT = Math.Min(KCT, KL[c.ID - 1]);
                            }
                        }
                    }
                }

                if (KCT > 1 && boundaryCell != null)
                {
                    for (var i = 0; i < Model.TSER[n].RowCnt; i++)
                    {
                        float[] values = new float[KC];
                        for (int k = 0; k < KC; k++)
                            values[k] = tser[n].Values[i, k];

                        float Depth = boundaryCell.Depth * DZCNew[boundaryCell.ID - 1, KCNew - 1];
                        for (var k = KCNew - 1; k >= 0; k--)
                        {
                            if (k < KCT - 1)
                            {
                                tsernew[n].Values[i, k] = 0;
                            }
                            else
                            {
                                if (k < KCNew - 1) Depth += boundaryCell.Depth * DZCNew[boundaryCell.ID - 1, k];

                                var val = VerticalAggregation.InterpolateDatabyDepth(Model.Grid, boundaryCell, values, boundaryCell.Depth, Depth);
                                if (!float.IsNaN(val)) tsernew[n].Values[i, k] = val;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Interpolates each cell's salinity and temperature initial-condition profile from the
        /// current layering onto KCNew layers. Results go into sICNew and tICNew. Layers below each
        /// cell's new bottom KL[i] get 0.
        /// </summary>
        public void LayeringTransportIC(int KCNew, int[] KL, float[,] DZCNew, float[][][] sIC, float[][][] tIC, float[][][] sICNew, float[][][] tICNew)
        {
            for (var k = 0; k < Model.SaltModule.Classes.Count; k++)
            {
                for (var i = 0; i < LC; i++)
                {
                    var values = new float[KC];

                    var boundaryCell = Cells[i];
                    if (boundaryCell != null)
                    {
                        // The clone gives the interpolation its own copy of the old profile.
                        values = DeepCopyByExpressionTrees.DeepClone(sIC[k][i]);

                        // Depth accumulates from the surface the same way as in
                        // LayeringTransportDataSeries, using the cell's rows in DZCNew addressed
                        // by ID-1.
                        float Depth = boundaryCell.Depth * DZCNew[boundaryCell.ID - 1, KCNew - 1];
                        for (var j = KCNew - 1; j >= 0; j--)
                        {
                            // Layers below this cell's new bottom layer are set to zero rather
                            // than interpolated.
                            if (j < KL[i] - 1)
                            {
                                sICNew[k][i][j] = 0;
                            }
                            else
                            {
                                if (j < KCNew - 1) Depth += boundaryCell.Depth * DZCNew[boundaryCell.ID - 1, j];

                                var val = VerticalAggregation.InterpolateDatabyDepth(Model.Grid, boundaryCell, values, boundaryCell.Depth, Depth);
                                if (!float.IsNaN(val)) sICNew[k][i][j] = val;
                            }
                        }
                    }
                }
            }

            // Same pass for every temperature class, reading tIC and writing tICNew.
            for (var k = 0; k < Model.TempModule.Classes.Count; k++)
            {
                for (var i = 0; i < LC; i++)
                {
                    var values = new float[KC];

                    var boundaryCell = Cells[i];
                    if (boundaryCell != null)
                    {
                        values = DeepCopyByExpressionTrees.DeepClone(tIC[k][i]);

                        float Depth = boundaryCell.Depth * DZCNew[boundaryCell.ID - 1, KCNew - 1];
                        for (var j = KCNew - 1; j >= 0; j--)
                        {
                            if (j < KL[i] - 1)
                            {
                                tICNew[k][i][j] = 0;
                            }
                            else
                            {
                                if (j < KCNew - 1) Depth += boundaryCell.Depth * DZCNew[boundaryCell.ID - 1, j];

                                var val = VerticalAggregation.InterpolateDatabyDepth(Model.Grid, boundaryCell, values, boundaryCell.Depth, Depth);
                                if (!float.IsNaN(val)) tICNew[k][i][j] = val;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies the remapped initial conditions into the salt and temperature modules for each
        /// non-null cell. Only layers 0..KC-1 are copied, so KC sets how many layers are written.
        /// </summary>
        public void UpdateTransportIC(float[][][] sICNew, float[][][] tICNew)
        {
            for (var k = 0; k < Model.SaltModule.Classes.Count; k++)
            {
                for (var i = 0; i < LC; i++)
                {
                    var boundaryCell = Cells[i];
                    if (boundaryCell != null)
                        for (var j = 0; j < KC; j++)
                            Model.SaltModule.IC[k][i][j] = sICNew[k][i][j];
                }
            }

            for (var k = 0; k < Model.TempModule.Classes.Count; k++)
            {
                for (var i = 0; i < LC; i++)
                {
                    var boundaryCell = Cells[i];
                    if (boundaryCell != null)
                        for (var j = 0; j < KC; j++)
                            Model.TempModule.IC[k][i][j] = tICNew[k][i][j];

                }
            }
        }
        /// <summary>
        /// Copies remapped series values back into Model.SSER and Model.TSER. The lists must have
        /// the same number of series as the model, and each series must have matching RowCnt and
        /// ColCnt. A series failing that check is skipped without notice.
        /// </summary>
        public void UpdateTransportDataSeries(List<TransportDataSeries> ssernew, List<TransportDataSeries> tsernew)
        {
            if (ssernew.Count == Model.SSER.Count)
            {
                for (var n = 0; n < Model.SSER.Count; n++)
                {
                    if (ssernew[n].RowCnt == Model.SSER[n].RowCnt && ssernew[n].ColCnt == Model.SSER[n].ColCnt)
                    {
                        for (var i = 0; i < Model.SSER[n].RowCnt; i++)
                        {
                            for (var k = 0; k < KC; k++)
                                Model.SSER[n].Values[i, k] = ssernew[n].Values[i, k];
                        }
                    }
                }
            }
            if (tsernew.Count == Model.TSER.Count)
            {
                for (var n = 0; n < Model.TSER.Count; n++)
                {
                    if (tsernew[n].RowCnt == Model.TSER[n].RowCnt && tsernew[n].ColCnt == Model.TSER[n].ColCnt)
                    {
                        for (var i = 0; i < Model.TSER[n].RowCnt; i++)
                        {
                            for (var k = 0; k < KC; k++)
                                Model.TSER[n].Values[i, k] = tsernew[n].Values[i, k];
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Spreads each flow and hydraulic-structure series evenly over the layers that are active
        /// in all of its cells. Each row's total across layers is unchanged.
        /// </summary>
        public void Layering_RedistributeBCs()
        {
            int KCT;
            float Sum;
            for (var n = 0; n < Model.NQSER; n++)
            {
                // KCT is the highest KL among the group's cells, which is the shallowest bottom.
                // Layers from KCT upward exist in every cell of the group.
                KCT = 0;
                foreach (var group in Model.BcGroupFlow)
                {
                    foreach (BcFlowCell bc in group.Cells)
                    {
                        // Cells belong to flow series n when their group's PrimaryId is n+1.
                        if (group.PrimaryId == n + 1 && bc != null)
                        {
                            var c = Model.Grid.Cell(bc.IQS, bc.JQS);
                            if (c != null) KCT = Math.Max(KCT, c.KL);
                        }
                    }
                }
                // With KCT of 1 or less every layer is active, and the series is left as is.
                if (KCT > 1)
                {
                    for (var i = 0; i < Model.QSER[n].RowCnt; i++)
                    {
                        Sum = 0;
                        for (var k = 0; k < KC; k++)
                        {
                            Sum += Model.QSER[n].Values[i, k];
                            Model.QSER[n].Values[i, k] = 0;
                        }
                        // For example, with KC=5, KCT=3 and five layers of 1, the sum 5 is spread
                        // over layers 2, 3 and 4 as 5/3 each.
                        for (var k = KCT - 1; k < KC; k++)
                            Model.QSER[n].Values[i, k] = Sum / ((KC - KCT + 1));
                    }
                }
            }
            for (var n = 0; n < Model.NQCTLT; n++)
            {
                KCT = 0;
                {
                    foreach (var group in Model.BcGroupStruct)
                    {
                        foreach (BcStructCell bc in group.Cells)
                        {
                            if (group.PrimaryId == n + 1 && bc != null)
                            {
                                // For structures, the active layers are judged from the upstream
                                // cell at IQCTLU, JQCTLU.
                                var c = Model.Grid.Cell(bc.IQCTLU, bc.JQCTLU);
                                if (c != null) KCT = Math.Max(KCT, c.KL);
                            }
                        }
                    }
                }
                if (KCT > 1)
                {
                    // For InType 0 or 1, only slice 0 of the third QCTL dimension is
                    // redistributed. For other types, every slice v is handled the same way.
                    if (Model.STRSER[n].InType == 0 || Model.STRSER[n].InType == 1)
                    {
                        for (var i = 0; i < Model.STRSER[n].RowCnt; i++)
                        {
                            Sum = 0;
                            for (var k = 0; k < KC; k++)
                            {
                                Sum += Model.STRSER[n].QCTL[k, i, 0];
                                Model.STRSER[n].QCTL[k, i, 0] = 0;
                            }
                            for (var k = KCT - 1; k < KC; k++)
                                Model.STRSER[n].QCTL[k, i, 0] = Sum / ((KC - KCT + 1));
                        }
                    }
                    else
                    {
                        for (int v = 0; v < Model.STRSER[n].QCTL.GetLength(2); v++)
                        {
                            for (int i = 0; i < Model.STRSER[n].RowCnt; i++)
                            {
                                Sum = 0;
                                for (int k = 0; k < KC; k++)
                                {
                                    Sum += Model.STRSER[n].QCTL[k, i, v];
                                    Model.STRSER[n].QCTL[k, i, v] = 0;
                                }
                                for (var k = KCT - 1; k < KC; k++)
                                    Model.STRSER[n].QCTL[k, i, v] = Sum / ((KC - KCT + 1));
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// For each cell set the  KL, ZScale,  
        /// Number of layers specified doesn't change.
        /// </summary>
        public static int SigmaZ_SpecifiedBottomLayer(Model model, int KC, float[] DZC, int SGZMin, float maxDepth, float[] depth,
        out int[] KL, out float[] ZScale, bool[] flag = null)
        {
            // KL and ZScale are indexed by cell position and sized by the grid's LC. When flag is
            // given, cells whose flag is false are skipped and keep KL 0 and ZScale 0.
            var LC = model.Grid.LC;
            KL = new int[LC];
            ZScale = new float[LC];
            var SGZ = new float[KC];
            var cellCount = 0;

            // KCL is the highest one-based bottom layer allowed, so every cell keeps at least
            // SGZMin layers. For example, KC=4 and SGZMin=2 give KCL=3.
            int KCL = KC - SGZMin + 1;

            int k;

            // SGZ[k] is the depth from the surface to the bottom of layer k at maxDepth. With
            // KC=4, DZC all 0.25 and maxDepth 8, SGZ is 8, 6, 4, 2 for k=0..3.
            for (k = KC - 1; k >= 0; k--)
                SGZ[k] = (k == KC - 1 ? 0 : SGZ[k + 1]) + DZC[k] * maxDepth;

            var SGZT = maxDepth / KC;

            for (var L = 0; L < LC; L++)
            {
                if (flag != null && flag[L] == false) continue;
                var pCell = model.Grid.Cells[L];
                KL[L] = (int)Math.Floor(KC - depth[L] / SGZT) + 1;

                // Scans from the top for the first layer whose bottom is at or below the cell
                // depth. In the example above, depth 5 stops at k=1, giving KL=2.
                for (k = KC - 1; k >= 0; k--)
                {
                    if (depth[L] <=SGZ[k]) break;
                }
                KL[L] = k + 1;

                // If no layer is deep enough, k ends at -1 and KL becomes 0, which is raised to 1.
                // KL is then capped at KCL.
                if (KL[L] < 1) KL[L] = 1;
                if (KL[L] > KCL) KL[L] = KCL;

                var Sum1 = 0.0f;
                for (k = 0; k < KL[L] - 1; k++) Sum1 += DZC[k];

                var Sum3 = 0.0f;
                for (k = KL[L] - 1; k < KC; k++) Sum3 += DZC[k];

                // ZScale rescales the active DZC fractions so they sum to 1. In the example,
                // active layers 1..3 sum to 0.75, so ZScale is 4/3. A zero sum falls back to 1.
                ZScale[L] = Sum3 > 0 ? 1 / Sum3 : 1;

                // The return value is the total number of active cell-layers, KC-KL+1 per cell.
                cellCount += KC - KL[L] + 1;
            }
            return cellCount;
        }

        /// <summary>
        /// For each cell set the  KL, ZScale,  
        /// Number of layers specified doesn't change.
        /// </summary>
        public static int SigmaZ_UniformLayerThickness(Model model, int KC, float[] DZC, int SGZMin, float maxDepth, float[] depth, float HDRY,
         out int[] KL, out float[][] SGZ, out float[] DZCKL, out float[] ZScale, out float[] ZScale2)
        {
            var LC = model.Grid.LC;

            KL = new int[LC];
            SGZ = new float[LC][];
            DZCKL = new float[LC];
            ZScale = new float[LC];
            ZScale2 = new float[LC];
            var DZC2 = new float[KC];
            var cellCount = 0;

            // At least two layers are always kept active.
            if (SGZMin < 2) SGZMin = 2;

            var Etam = 0.0f;
            // Etam is the thickness of the top SGZMin layers at maxDepth, and DZC2 holds every
            // layer's thickness at maxDepth. With KC=4, DZC all 0.25, maxDepth 8 and SGZMin 2,
            // DZC2 is 2 each and Etam=4.
            for (int k = KC - 1; k >= 0; k--)
            {
                if (k > KC - SGZMin - 1) Etam += DZC[k] * maxDepth;
                DZC2[k] = DZC[k] * maxDepth;
            }
            for (var L = 0; L < LC; L++)
            {
                SGZ[L] = new float[KC];

                for (int k = 0; k < KC; k++)
                    SGZ[L][k] = 0;
                KL[L] = 1;
                // A cell shallower than Etam gets exactly SGZMin layers, with their DZC fractions
                // renormalised to sum to 1.
                if (depth[L] < Etam)
                {
                    KL[L] = KC - SGZMin + 1;
                    double SGZSum = 0;
                    for (int k = KL[L] - 1; k < KC; k++)
                        SGZSum += DZC[k];
                    for (int k = KL[L] - 1; k < KC; k++)
                        SGZ[L][k] = (float)(DZC[k] / SGZSum);
                }
                else
                {
                    // Otherwise layers of fixed thickness DZC2 are stacked from the top until the
                    // next one would pass the cell depth. Each full layer takes DZC2/depth of the
                    // column.
                    var Etat = 0.0f;
                    float val = 0;
                    for (int k = KC - 1; k >= KL[L] - 1; k--)
                    {
                        Etat += DZC2[k];
                        // The 0.001 tolerance keeps a layer that ends almost exactly at the cell
                        // depth as a full layer. If no layer passes the depth, KL stays 1.
                        if (Etat > depth[L] + 0.001)
                        {
                            Etat = Etat - DZC2[k];
                            // The partial bottom layer takes the remaining depth. With depth 5 in
                            // the example, layers 3 and 2 take 0.4 each and layer 1 takes
                            // (5-4)/5=0.2, so KL=2.
                            SGZ[L][k] = (depth[L] - Etat) / depth[L];
                            KL[L] = k + 1;
                            // The partial layer is kept only if its fraction is at least 20% of
                            // its DZC and its thickness is at least HDRY.
                            if (SGZ[L][k] >= 0.2 * DZC[k] && SGZ[L][k] * depth[L] >= HDRY)
                                break;
                            else
                            {
                                // A partial layer that is too thin is merged into the layer above,
                                // and the bottom moves up one layer. The fractions still sum to 1.
                                SGZ[L][k + 1] += SGZ[L][k];
                                KL[L]++;
                                SGZ[L][k] = 0;
                                break;
                            }
                        }
                        else
                        {
                            SGZ[L][k] = DZC2[k] / depth[L];
                            val += SGZ[L][k];
                        }
                    }
                }
                // DZCKL is the fraction of the column held by the bottom active layer, 0.2 in the
                // example.
                DZCKL[L] = SGZ[L][KL[L] - 1];

                float val1 = 0;
                for (int k = KL[L] - 1; k < KC; k++)
                    val1 += SGZ[L][k] / DZC[k];
                // ZScale is the mean ratio of actual to nominal fraction over the active layers:
                // (0.8+1.6+1.6)/3=4/3 in the example. ZScale2 is that ratio for the top layer,
                // 1.6.
                if (val1 > 0) ZScale[L] = val1 / (KC - KL[L] + 1);
                else ZScale[L] = 1;

                ZScale2[L] = SGZ[L][KC - 1] / DZC[KC - 1];

                cellCount += KC - KL[L] + 1;

                var sum = SGZ[L].Sum();
                // Any cell whose fractions do not sum to 1 within EPSILON6 is written to the
                // console. Its values are still kept.
                if (Math.Abs(1 - sum) > Constants.EPSILON6)
                {
                    Console.WriteLine("Cell {0}: {1}", L + 2, sum);
                }
            }

            return cellCount;
        }
        /// <summary>
        ///  Read Grid Components.  Don't read Vertical Grid or Global Data.
        /// </summary>
        public void ReadGridComponents(string strPath, IODiagnostic diag)
        {
            diag.Text = "Check Cells";
            CheckNeighbourConnections();

            // Vertical layering is set here only when the model is not flagged IsEFDC_GVC. IGRIDV
            // 1 reads per-cell depths from DZG.INP, and IGRIDV 2 rebuilds uniform-thickness layers
            // without redistributing boundary series.
            if (!this.Model.IsEFDC_GVC)
            {
                if (IGRIDV == 1)
                {
                    diag.Text = "Layering";
                    ReadCellDepth(Path.Combine(strPath, @"DZG.INP"), diag);
                }
                else if (IGRIDV == 2) SetSGZ(false, DZC, true);
            }
            // ISPGNS 3 reads both coordinate files, while 1 or 2 reads only one of them.
            if (ISPGNS == 1 || ISPGNS == 3)
            {
                diag.Text = "Horizontal Coordinates";
                ReadNS(Path.Combine(strPath, @"GXY.OUT"), diag);
            }

            if (ISPGNS == 2 || ISPGNS == 3)
            {
                diag.Text = "Orthogonal Coordinates";
                ReadEW(Path.Combine(strPath, @"GCDCHAR.INP"), diag);
            }

            if (ISMASK > 0)
            {
                diag.Text = "Cell Mask";
                ReadMask(Path.Combine(strPath, @"MASK.INP"), diag);
            }

            if (NBLOCKED > 0)
            {
                diag.Text = "Blocked Cells";
                ReadMHK(Path.Combine(strPath, @"BLOCKED.INP"), diag);
            }

            // Statistics and block detection run last, after every optional file has been read.
            diag.Text = "Gathering Statistics";
            GridStatistics();

            diag.Text = "Detecting Blocks";
            DetectGridBlocks();
        }

        /// <summary>
        /// Read grid components as they exist and compute stuff 
        /// </summary>
        public void ReadFromFiles(string strPath, IODiagnostic diag)
        {
            // IsReady stays false until the cells are loaded. It is set again at the end from the
            // cell count.
            IsReady = false;
            diag.Text = "Grid Components";
            diag.Text = "Read Grid File";
            ReadEFDCCalGrid(Path.Combine(strPath, this.Model.GridFile), diag);
            // Wind sheltering is initialised right after the grid file is read, and only when a
            // wind module exists.
            if (this.Model != null && this.Model.WindModule != null)
                this.Model.WindModule.InitWindSheltering();
            diag.Text = this.Model.OBCDynamicOut;
            ReadDOX(this.Model, Path.Combine(strPath, this.Model.OBCDynamicOut), diag);

            // The cell map is checked before the cell centres are read.
            CheckCellMap();
            diag.Text = this.Model.CellFile;
            ReadCell(Path.Combine(strPath, this.Model.CellFile), diag);

            diag.Text = "Hotstart";
            // Cell corner coordinates come from the hotstart file when it exists. Otherwise they
            // are built from the grid cells' own nodes.
            if (File.Exists(Path.Combine(strPath, this.Model.RSTIFile)))
            {
                ReadXY(Path.Combine(strPath, this.Model.RSTIFile), diag);
            }
            else
            {
                MessageBox.Show(this.Model.RSTIFile + " wasn't found.", "Warning");
                diag.Text = "Synthesize horizontal grid location";
                // For each cell, ComputeNodes gives the corners as [0] x values and [1] y values
                // over four corners. Each corner is then averaged with the matching corners of the
                // neighbours around it.
                var cell4Coords = new double[this.Model.Grid.LC][][];
                for (int iCell = 0; iCell < m_CelCnt; iCell++)
                {
                    Cell cell = this.Cell(iCell + 1);
                    if (cell != null)
                    {
                        cell4Coords[iCell] = cell.ComputeNodes();
                        int c = cell.Col;
                        int r = cell.Row;
                        // count starts at 1 for the cell's own corner. For example, own x=10 plus
                        // two neighbours at 11 and 12 gives (10+11+12)/3=11.
                        float count = 1;
                        {
                            Cell cell2 = this.Model.Grid.Cell(c - 1, r);
                            if (cell2 != null)
                            {
                                cell4Coords[iCell][0][0] += cell2.X[3];
                                cell4Coords[iCell][1][0] += cell2.Y[3];
                                count++;
                            }
                            cell2 = this.Model.Grid.Cell(c - 1, r - 1);
                            if (cell2 != null)
                            {
                                cell4Coords[iCell][0][0] += cell2.X[2];
                                cell4Coords[iCell][1][0] += cell2.Y[2];
                                count++;
                            }
                            cell2 = this.Model.Grid.Cell(c, r - 1);
                            if (cell2 != null)
                            {
                                cell4Coords[iCell][0][0] += cell2.X[1];
                                cell4Coords[iCell][1][0] += cell2.Y[1];
                                count++;
                            }
                            cell4Coords[iCell][0][0] = cell4Coords[iCell][0][0] / count;
                            cell4Coords[iCell][1][0] = cell4Coords[iCell][1][0] / count;
                        }

                        // The next three blocks average corners 1, 2 and 3 in the same way, each
                        // with its own set of three neighbouring cells.
                        count = 1;
                        {
                            Cell cell2 = this.Model.Grid.Cell(c - 1, r);
                            if (cell2 != null)
                            {
                                cell4Coords[iCell][0][1] += cell2.X[2];
                                cell4Coords[iCell][1][1] += cell2.Y[2];
                                count++;
                            }
                            cell2 = this.Model.Grid.Cell(c - 1, r + 1);
                            if (cell2 != null)
                            {
                                cell4Coords[iCell][0][1] += cell2.X[3];
                                cell4Coords[iCell][1][1] += cell2.Y[3];
                                count++;
                            }
                            cell2 = this.Model.Grid.Cell(c, r + 1);
                            if (cell2 != null)
                            {
                                cell4Coords[iCell][0][1] += cell2.X[0];
                                cell4Coords[iCell][1][1] += cell2.Y[0];
                                count++;
                            }
                            cell4Coords[iCell][0][1] = cell4Coords[iCell][0][1] / count;
                            cell4Coords[iCell][1][1] = cell4Coords[iCell][1][1] / count;
                        }
                        count = 1;
                        {
                            Cell cell2 = this.Model.Grid.Cell(c + 1, r);
                            if (cell2 != null)
                            {
                                cell4Coords[iCell][0][2] += cell2.X[1];
                                cell4Coords[iCell][1][2] += cell2.Y[1];
                                count++;
                            }
                            cell2 = this.Model.Grid.Cell(c + 1, r + 1);
                            if (cell2 != null)
                            {
                                cell4Coords[iCell][0][2] += cell2.X[0];
                                cell4Coords[iCell][1][2] += cell2.Y[0];
                                count++;
                            }
                            cell2 = this.Model.Grid.Cell(c, r + 1);
                            if (cell2 != null)
                            {
                                cell4Coords[iCell][0][2] += cell2.X[3];
                                cell4Coords[iCell][1][2] += cell2.Y[3];
                                count++;
                            }
                            cell4Coords[iCell][0][2] = cell4Coords[iCell][0][2] / count;
                            cell4Coords[iCell][1][2] = cell4Coords[iCell][1][2] / count;
                        }

                        count = 1;
                        {
                            Cell cell2 = this.Model.Grid.Cell(c + 1, r);
                            if (cell2 != null)
                            {
                                cell4Coords[iCell][0][3] += cell2.X[0];
                                cell4Coords[iCell][1][3] += cell2.Y[0];
                                count++;
                            }
                            cell2 = this.Model.Grid.Cell(c + 1, r - 1);
                            if (cell2 != null)
                            {
                               
                                cell4Coords[iCell][0][3] += cell2.X[1];
                                cell4Coords[iCell][1][3] += cell2.Y[1];
                                count++;
                            }
                            cell2 = this.Model.Grid.Cell(c, r - 1);
                            if (cell2 != null)
                            {
                                cell4Coords[iCell][0][3] += cell2.X[2];
                                cell4Coords[iCell][1][3] += cell2.Y[2];
                                count++;
                            }
                            cell4Coords[iCell][0][3] = cell4Coords[iCell][0][3] / count;
                            cell4Coords[iCell][1][3] = cell4Coords[iCell][1][3] / count;
                        }
                    }
                }
                // The averages are kept in cell4Coords and written to the cells only in this
                // separate pass. The first pass therefore reads cell.X and cell.Y before this
                // method changes any of them.
                for (int iCell = 0; iCell < m_CelCnt; iCell++)
                {
                    Cell cell = this.Cell(iCell + 1);
                    if (cell != null)
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            cell.X[i] = cell4Coords[iCell][0][i];
                            cell.Y[i] = cell4Coords[iCell][1][i];
                        }
                    }
                }
               

                IsReady = m_CelCnt > 0;
                diag.Text = "Check Cell Corners";
                // Corner checking runs only on the synthesized corners.
                CheckCellCorners(false);
            }

            if (File.Exists(Path.Combine(strPath, @"COURANT.INP")))
            {
                // Decomposition is applied only if its file exists.
                var dcmp = Decomposition.LoadDecompJSON(Path.Combine(strPath, @"COURANT.INP"));
                UpdateDecomp(dcmp);
            }
            // IsReady is true only when at least one cell was loaded.
            IsReady = m_CelCnt > 0;
        }

        /// <summary>
        /// Counts the non-null entries in Cells. This can differ from m_CelCnt if Cells holds null
        /// slots.
        /// </summary>
        public int GetCellCnt()
        {
            return this.Cells.Count(cell => cell != null);
        }
        
    }
}
