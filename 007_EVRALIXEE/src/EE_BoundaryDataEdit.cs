using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// Opens the boundary series of a model in their editing forms (single-column, layered,
    /// class, control, rating-table and harmonic series) and takes the edited lists back, or
    /// shows them for viewing; keeps the model's series counts (NCSER) in step with its lists.
    /// Series indexes are 1-based as in the menus and combo boxes (0: none, the first series
    /// is shown).
    /// </summary>
    public static class EE_BoundaryDataEdit
    {
        /// <summary>The model's count of each kind of concentration series follows its list.</summary>
        public static void UpdateNCSER(Model model)
        {
            model.NCSER[1] = model.SSER.Count;
            model.NCSER[2] = model.TSER.Count;
            model.NCSER[3] = model.DSER.Count;
            model.NCSER[4] = model.SFLSR.Count;
            model.NCSER[5] = model.TXSER.Count;
            model.NCSER[6] = model.SDSER.Count;
            model.NCSER[7] = model.SNSER.Count;
            if (model.WQModule != null) model.NCSER[8] = model.WQModule.CWQSR.Count;
        }

        private static bool Show(Form parent, Form frm)
        {
            Utilities.SetControlCenter(parent, frm);
            return frm.ShowDialog(parent) == DialogResult.OK;
        }

        /// <summary>Edits single-column series (wind, atmosphere, levels, withdrawal/return, ice, groundwater).</summary>
        public static T EditBoundaryDataSeriesSingle<T>(Form parent, Model model, ref List<T> data, DataSeriesType type, int index, out bool changed)
            where T : EFDC_DataSeries
        {
            changed = false;
            using (frmDataSingle frm = new frmDataSingle(parent, model, type))
            {
                frm.BindData(data, index - 1);
                if (!Show(parent, frm)) return null;
                data = frm.m_data.Cast<T>().ToList();
                changed = frm.SeriesTotalOrNameChanged;
                UpdateNCSER(model);
                return frm.m_active as T;
            }
        }

        /// <summary>Edits layered series (flows, salinity, temperature, ice boundaries).</summary>
        public static T EditBoundaryLayerDataSeries<T>(Form parent, Model model, ref List<T> data, DataSeriesType type, int index, out bool changed)
            where T : EFDC_DataSeries
        {
            changed = false;
            using (frmDataLayer frm = new frmDataLayer(parent, model, type))
            {
                frm.BindData(data, index - 1);
                if (!Show(parent, frm)) return null;
                data = frm.m_data.Cast<T>().ToList();
                changed = frm.SeriesTotalOrNameChanged;
                UpdateNCSER(model);
                return frm.m_active as T;
            }
        }

        /// <summary>Edits class series (dye, sediments, toxics, deposition); cls picks the class shown (-1: all).</summary>
        public static T EditBoundaryClassDataSeries<T>(Form parent, Model model, ref List<T> data, DataSeriesType type, int index, out bool changed, int cls = -1)
            where T : ConcentrationDataSeries
        {
            changed = false;
            using (frmDataClass frm = new frmDataClass(parent, model, type, null, cls))
            {
                frm.BindData(data, index - 1);
                if (!Show(parent, frm)) return null;
                data = frm.m_data.Cast<T>().ToList();
                changed = frm.SeriesTotalOrNameChanged;
                UpdateNCSER(model);
                return frm.m_active as T;
            }
        }

        /// <summary>Edits the water-quality concentration series.</summary>
        public static WaterQualityDataSeries EditBoundaryClassWQDataSeries(Form parent, Model model, ref List<WaterQualityDataSeries> data, DataSeriesType type, int index, out bool changed, int cls = -1)
        {
            return EditBoundaryClassDataSeries(parent, model, ref data, type, index, out changed, cls);
        }

        /// <summary>Edits control (gate opening) series.</summary>
        public static T EditBoundaryDataSeriesCTL<T>(Form parent, Model model, ref List<T> data, DataSeriesType type, int index, out bool changed)
            where T : EFDC_DataSeries
        {
            changed = false;
            using (frmDataCTL frm = new frmDataCTL(parent, model, type))
            {
                frm.BindData(data, index - 1);
                if (!Show(parent, frm)) return null;
                data = frm.m_data.Cast<T>().ToList();
                changed = frm.SeriesTotalOrNameChanged;
                return frm.m_active as T;
            }
        }

        /// <summary>Edits the hydraulic structures' rating tables.</summary>
        public static T EditBoundaryDataSeriesHydraulicStructure<T>(Form parent, Model model, ref List<T> data, int index, out bool changed)
            where T : LookupTableDataSeries
        {
            changed = false;
            using (frmRatingTable frm = new frmRatingTable(parent, model, index - 1))
            {
                T selected = index > 0 && index <= data.Count ? data[index - 1] : data.FirstOrDefault();
                frm.BindToDataSeriesComboBox(data, selected);
                if (!Show(parent, frm)) return null;
                data = frm.Data.Cast<T>().ToList();
                changed = frm.SeriesTotalOrNameChanged;
                model.NQCTLT = data.Count;
                return frm.Series as T;
            }
        }

        /// <summary>Edits the harmonic (tidal constituent) series in place.</summary>
        public static HarmonicDataSeries EditBoundaryHarmonicDataSeries(Form parent, Model model, List<HarmonicDataSeries> data, int index, out bool changed)
        {
            changed = false;
            using (frmHarmonics frm = new frmHarmonics(parent, model, index - 1))
            {
                if (!Show(parent, frm)) return null;
                changed = true;
                return frm.ActiveSeries;
            }
        }

        /// <summary>Plots a single-column series (option: the column plotted, 0 the first).</summary>
        public static void ViewBoundaryDataSeriesSingle<T>(Form parent, Model model, List<T> data, DataSeriesType type, int index, int option = 0)
            where T : EFDC_DataSeries
        {
            frmDataSingle frm = new frmDataSingle(parent, model, type);
            frm.BindData(data, index - 1);
            frm.PlotTS(parent, Selected(data.Count, index), Selected(frm.m_active == null ? 1 : frm.m_active.ColCnt, option + 1));
        }

        /// <summary>Plots a layered series: tsType 1 its layer average, 2 its layer total, else every layer.</summary>
        public static void ViewBoundaryLayerDataSeries<T>(Form parent, Model model, List<T> data, DataSeriesType type, int index, int tsType)
            where T : EFDC_DataSeries
        {
            frmDataLayer frm = new frmDataLayer(parent, model, type);
            frm.BindData(data, index - 1);
            bool[] layers = Enumerable.Repeat(true, frm.m_active == null ? 1 : frm.m_active.ColCnt).ToArray();
            frm.PlotTS(parent, tsType == 1, tsType == 2, Selected(data.Count, index), layers);
        }

        /// <summary>Plots every class of a class series (tsType as for layered series).</summary>
        public static void ViewBoundaryClassDataSeries<T>(Form parent, Model model, List<T> data, DataSeriesType type, int index, int tsType)
            where T : ConcentrationDataSeries
        {
            frmDataClass frm = new frmDataClass(parent, model, type);
            frm.BindData(data, index - 1);
            int classes = frm.m_active == null ? 1 : frm.m_active.ClassCnt;
            int layers = frm.m_active == null ? 1 : frm.m_active.ColCnt;
            frm.PlotTS(parent, Enumerable.Repeat(true, classes).ToArray(), Selected(data.Count, index),
                Enumerable.Repeat(true, layers).ToArray(), true, 0, tsType);
        }

        /// <summary>Plots a harmonic series.</summary>
        public static void ViewBoundaryHarmonicDataSeries(Form parent, Model model, List<HarmonicDataSeries> data, int index)
        {
            frmHarmonics frm = new frmHarmonics(parent, model, index - 1);
            frm.PlotTS(parent, index > 0 ? index - 1 : 0);
        }

        /// <summary>Shows a structure's rating table.</summary>
        public static void ViewBoundaryLookupTableDataSeries(Form parent, Model model, List<LookupTableDataSeries> data, int index)
        {
            frmRatingTable frm = new frmRatingTable(parent, model, index - 1);
            LookupTableDataSeries selected = index > 0 && index <= data.Count ? data[index - 1] : data.FirstOrDefault();
            frm.BindToDataSeriesComboBox(data, selected);
            Utilities.SetControlCenter(parent, frm);
            frm.Show(parent);
        }

        /// <summary>The series (1-based index, 0: the first) picked out of count.</summary>
        private static bool[] Selected(int count, int index)
        {
            bool[] sel = new bool[System.Math.Max(1, count)];
            sel[index > 0 && index <= sel.Length ? index - 1 : 0] = true;
            return sel;
        }
            /// <summary>The model's boundary cell counts follow its boundary groups, and its series counts its series lists.</summary>
        public static void UpdateBC(Model model)
        {
            if (model == null) return;
            model.NPBS = CountCells(model.BcGroupLevel, BoundaryType.South);
            model.NPBW = CountCells(model.BcGroupLevel, BoundaryType.West);
            model.NPBE = CountCells(model.BcGroupLevel, BoundaryType.East);
            model.NPBN = CountCells(model.BcGroupLevel, BoundaryType.North);
            model.NQSIJ = model.BcGroupFlow.Sum(g => g.Cells.Count);
            model.NQCTL = model.BcGroupStruct.Sum(g => g.Cells.Count);
            model.NQWR = model.BcGroupWR.Sum(g => g.Cells.Count);
            model.NQJPIJ = model.BcGroupJet.Sum(g => g.Cells.Count);
            UpdateNCSER(model);
        }

        private static int CountCells(List<BoundaryGroup> groups, BoundaryType type)
        {
            return groups.Where(g => g.Type == type).Sum(g => g.Cells.Count);
        }

        /// <summary>
        /// After series removed (0-based) was deleted from a list, the references to it are
        /// cleared and those to later series move down one. table names the list: 0 flow (flow
        /// groups), 1-8 the concentrations of each boundary cell (salinity, temperature, dye,
        /// shellfish, toxics, cohesive, non-cohesive, water quality), 9 withdrawal/return groups,
        /// 11 level groups, 12 the harmonic series of each open-boundary cell, 13 the structure groups'
        /// rating tables; other tables have no references here.
        /// </summary>
        public static void UpdateBCCellSER(Model model, int table, int removed)
        {
            int r = removed + 1;
            switch (table)
            {
                case 0: foreach (BoundaryGroup g in model.BcGroupFlow) g.PrimaryId = Shift(g.PrimaryId, r); break;
                case 9: foreach (BoundaryGroup g in model.BcGroupWR) g.PrimaryId = Shift(g.PrimaryId, r); break;
                case 11: foreach (BoundaryGroup g in model.BcGroupLevel) g.PrimaryId = Shift(g.PrimaryId, r); break;
                case 13: foreach (BoundaryGroup g in model.BcGroupStruct) g.PrimaryId = Shift(g.PrimaryId, r); break;
                case 12:
                    foreach (BcLevelCell c in AllCells(model).OfType<BcLevelCell>()) c.NPFOR = Shift(c.NPFOR, r);
                    break;
                default:
                    if (table >= 1 && table <= 8)
                        foreach (BoundaryCell c in AllCells(model))
                            if (c.ICSER != null && table < c.ICSER.Length) c.ICSER[table] = Shift(c.ICSER[table], r);
                    break;
            }
        }

        private static int Shift(int reference, int removed)
        {
            if (reference == removed) return 0;
            return reference > removed ? reference - 1 : reference;
        }

        private static IEnumerable<BoundaryCell> AllCells(Model model)
        {
            return new[] { model.BcGroupLevel, model.BcGroupFlow, model.BcGroupWR, model.BcGroupStruct, model.BcGroupJet }
                .SelectMany(list => list).SelectMany(g => g.Cells.OfType<BoundaryCell>());
        }

        /// <summary>Removes the boundary cells that lie on no active grid cell, then the groups left empty.</summary>
        public static void RemoveInactiveBoundaryCells(Model model)
        {
            foreach (List<BoundaryGroup> list in new[] { model.BcGroupLevel, model.BcGroupFlow, model.BcGroupWR, model.BcGroupStruct, model.BcGroupJet })
            {
                foreach (BoundaryGroup g in list)
                    g.Cells.RemoveAll(o => { BoundaryCell c = o as BoundaryCell; return c != null && (c.CellIn == null || !c.CellIn.IsActive); });
                list.RemoveAll(g => g.Cells.Count == 0);
            }
            UpdateBC(model);
        }

        /// <summary>Splits a total constant flow over the group's cells by their flow factors (evenly when none is set).</summary>
        public static void DistributeConstFlows(BoundaryGroup group, float totalFlow)
        {
            List<BcFlowCell> cells = group.Cells.OfType<BcFlowCell>().ToList();
            if (cells.Count == 0) return;
            float sum = cells.Sum(c => c.QSFACTOR);
            foreach (BcFlowCell c in cells)
                c.QSSE = sum > 0 ? totalFlow * c.QSFACTOR / sum : totalFlow / cells.Count;
        }

        /// <summary>The size in megabytes of the model's input file of a series kind.</summary>
        public static float GetTimeSeriesFileSize(Model model, DataSeriesType type)
        {
            return BCTSData.GetTimeSeriesFileSize(model, type);
        }

        /// <summary>
        /// Checks the number formats of a series' format grid (third column): each must format a
        /// number; the first that does not is reported and the check fails.
        /// </summary>
        public static bool CheckFormats(DataGridView dgv)
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.IsNewRow || row.Cells.Count < 3) continue;
                string fmt = row.Cells[2].Value == null ? "" : row.Cells[2].Value.ToString().Trim();
                bool ok = fmt.Length > 0;
                if (ok)
                {
                    try { ok = 1.5.ToString(fmt) != fmt; }
                    catch (System.FormatException) { ok = false; }
                }
                if (!ok)
                {
                    MessageBox.Show(string.Format("Invalid number format \"{0}\" in row {1}.", fmt, row.Index + 1), EE_Config.ApplicationName());
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Thins a series: an inner row goes when every column's value lies within tolerance of
        /// the line between the kept row before it and the row after it. Returns the series;
        /// count is the number of rows removed.
        /// </summary>
        public static EFDC_DataSeries BreakpointSingleorLayerDataSeries(Model model, EFDC_DataSeries series, float tolerance, out int count)
        {
            count = 0;
            if (series == null || series.RowCnt < 3) return series;
            int cols = series.ColCnt;
            List<int> keep = Thin(series.Times, series.RowCnt, tolerance, (i, c) => series.Values[i, c], cols);
            count = series.RowCnt - keep.Count;
            if (count == 0) return series;
            double[] times = keep.Select(i => series.Times[i]).ToArray();
            float[,] values = new float[keep.Count, cols];
            for (int n = 0; n < keep.Count; n++)
                for (int c = 0; c < cols; c++) values[n, c] = series.Values[keep[n], c];
            series.RowCnt = keep.Count;
            for (int n = 0; n < keep.Count; n++)
            {
                series.Times[n] = times[n];
                for (int c = 0; c < cols; c++) series.Values[n, c] = values[n, c];
            }
            return series;
        }

        /// <summary>Thins a class series the same way, every class's columns counting.</summary>
        public static ConcentrationDataSeries BreakpointConcentrationDataSeries(Model model, ConcentrationDataSeries series, int seriesCount, int cls, float tolerance, out int count)
        {
            count = 0;
            if (series == null || series.RowCnt < 3) return series;
            int classes = series.ClassCnt, cols = series.ColCnt;
            List<int> keep = Thin(series.Times, series.RowCnt, tolerance, (i, c) => series.Values[c / cols, i, c % cols], classes * cols);
            count = series.RowCnt - keep.Count;
            if (count == 0) return series;
            double[] times = keep.Select(i => series.Times[i]).ToArray();
            float[,,] values = new float[classes, keep.Count, cols];
            for (int k = 0; k < classes; k++)
                for (int n = 0; n < keep.Count; n++)
                    for (int c = 0; c < cols; c++) values[k, n, c] = series.Values[k, keep[n], c];
            series.RowCnt = keep.Count;
            for (int n = 0; n < keep.Count; n++) series.Times[n] = times[n];
            for (int k = 0; k < classes; k++)
                for (int n = 0; n < keep.Count; n++)
                    for (int c = 0; c < cols; c++) series.Values[k, n, c] = values[k, n, c];
            return series;
        }

        /// <summary>The rows kept: the first, the last, and each one a straight line from the last kept row to the next row misses by more than tolerance.</summary>
        private static List<int> Thin(double[] times, int rows, float tolerance, System.Func<int, int, float> value, int cols)
        {
            List<int> keep = new List<int> { 0 };
            for (int i = 1; i < rows - 1; i++)
            {
                int a = keep[keep.Count - 1], b = i + 1;
                double span = times[b] - times[a];
                double f = span != 0 ? (times[i] - times[a]) / span : 0.5;
                for (int c = 0; c < cols; c++)
                {
                    double line = value(a, c) + f * (value(b, c) - value(a, c));
                    if (System.Math.Abs(value(i, c) - line) > tolerance) { keep.Add(i); break; }
                }
            }
            keep.Add(rows - 1);
            return keep;
        }
    }
}
