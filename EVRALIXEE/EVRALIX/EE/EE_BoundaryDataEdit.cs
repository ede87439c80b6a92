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
            changed = false;
            using (frmDataClass frm = new frmDataClass(parent, model, type, null, cls))
            {
                frm.BindData(data, index - 1);
                if (!Show(parent, frm)) return null;
                // The dialog edits concentration series copies: back to water quality series.
                frm.CopyDataWQ(frm.m_data, ref data);
                changed = frm.SeriesTotalOrNameChanged;
                UpdateNCSER(model);
                int active = frm.m_data.IndexOf(frm.m_active);
                return active < 0 ? null : data[active];
            }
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
                    g.Cells.RemoveAll(o => { BoundaryCell c = o; return c != null && (c.CellIn == null || !c.CellIn.IsActive); });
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
            #region Concentration grids of the boundary forms
        // The boundary forms show a cell's concentrations in two grids. The constant grid has a
        // row for each class of each constituent the model transports (Tag: int[] { constituent,
        // class }, ConstituentType numbering 1-8, the cell's ICSER slots) with its name and value;
        // the time-varying grid a row for each constituent (Tag: the constituent) with a combo of
        // its series ("none" first, the combo cell's Tag the 1-based series index, 0 none) and an
        // edit button.

        /// <summary>The constituents the model transports (ConstituentType 1-8) and their class counts.</summary>
        private static IEnumerable<KeyValuePair<ConstituentType, int>> Constituents(Model model)
        {
            int[] classes = { 0, 1, 1, model.NDYE, 1, model.NTOX, model.NSED, model.NSND, model.WQModule == null ? 0 : model.WQModule.NWQV };
            for (int t = 1; t <= 8; t++)
                if (model.ISTRAN[t] > 0 && classes[t] > 0 && (t != 8 || model.IsWaterQualityOn))
                    yield return new KeyValuePair<ConstituentType, int>((ConstituentType)t, classes[t]);
        }

        private static string ConstituentName(ConstituentType type, int cls, int classes)
        {
            string name = Utilities.GetDescription(type);
            return classes > 1 ? string.Format("{0} {1}", name, cls + 1) : name;
        }

        /// <summary>The cell's constant value of a constituent class (its first layer), 0 where it holds none.</summary>
        private static float ConstantValue(BoundaryCell cell, ConstituentType type, int cls)
        {
            try
            {
                switch (type)
                {
                    case ConstituentType.Salinity: return cell.SAL[0];
                    case ConstituentType.Temperature: return cell.TEM[0];
                    case ConstituentType.Dye: return cell.DYE[0, cls];
                    case ConstituentType.SFL: return cell.SFL[0];
                    case ConstituentType.Toxic: return cell.TOX[0, cls];
                    case ConstituentType.Cohesive: return cell.SED[0, cls];
                    case ConstituentType.NonCohesive: return cell.SND[0, cls];
                    case ConstituentType.WQ: return cell.CWQ[0, cls];
                }
            }
            catch (System.Exception) { }
            return 0f;
        }

        /// <summary>Sets a constituent class's constant value in every layer of the cell.</summary>
        private static void SetConstantValue(BoundaryCell cell, ConstituentType type, int cls, float value)
        {
            Model model = cell.Model ?? (cell.Group == null ? null : cell.Group.Model);
            int kc = model != null && model.Grid != null ? System.Math.Max(1, model.Grid.KC) : 1;
            if (cell.SAL == null || cell.SAL.Length < kc) cell.ResizeArrays(model, kc);
            for (int k = 0; k < cell.SAL.Length; k++)
            {
                switch (type)
                {
                    case ConstituentType.Salinity: cell.SAL[k] = value; break;
                    case ConstituentType.Temperature: cell.TEM[k] = value; break;
                    case ConstituentType.Dye: cell.DYE[k, cls] = value; break;
                    case ConstituentType.SFL: cell.SFL[k] = value; break;
                    case ConstituentType.Toxic: cell.TOX[k, cls] = value; break;
                    case ConstituentType.Cohesive: cell.SED[k, cls] = value; break;
                    case ConstituentType.NonCohesive: cell.SND[k, cls] = value; break;
                    case ConstituentType.WQ: cell.CWQ[k, cls] = value; break;
                }
            }
        }

        /// <summary>
        /// Fills the constant grid with the cell's values (zeros when zero is set); false when the
        /// model transports no constituent.
        /// </summary>
        public static bool BindConstantConcentration(Model model, BoundaryCell cell, DataGridView dgv, bool zero)
        {
            dgv.Rows.Clear();
            foreach (var kv in Constituents(model))
                for (int c = 0; c < kv.Value; c++)
                {
                    int r = dgv.Rows.Add(ConstituentName(kv.Key, c, kv.Value), zero || cell == null ? 0f : ConstantValue(cell, kv.Key, c));
                    dgv.Rows[r].Tag = new[] { (int)kv.Key, c };
                }
            return dgv.Rows.Count > 0;
        }

        /// <summary>Writes the constant grid's values into the given cell, or into every cell of the group.</summary>
        public static void updateConstant(BoundaryGroup group, DataGridView dgv, BoundaryCell cell)
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                int[] tag = row.Tag as int[];
                if (tag == null) continue;
                float value = Utilities.ParseFlt(System.Convert.ToString(row.Cells[1].Value), 0f, "");
                foreach (BoundaryCell c in cell != null ? new[] { cell } : group.Cells.ToArray())
                    SetConstantValue(c, (ConstituentType)tag[0], tag[1], value);
            }
        }

        /// <summary>The names of a constituent's series list, as its ICSER slot refers to them.</summary>
        private static List<string> SeriesNames(Model model, ConstituentType type)
        {
            IEnumerable<EFDC_DataSeries> list;
            switch (type)
            {
                case ConstituentType.Salinity: list = model.SSER; break;
                case ConstituentType.Temperature: list = model.TSER; break;
                case ConstituentType.Dye: list = model.DSER; break;
                case ConstituentType.SFL: list = model.SFLSR; break;
                case ConstituentType.Toxic: list = model.TXSER; break;
                case ConstituentType.Cohesive: list = model.SDSER; break;
                case ConstituentType.NonCohesive: list = model.SNSER; break;
                default: list = model.WQModule == null ? new List<EFDC_DataSeries>() : model.WQModule.CWQSR.Cast<EFDC_DataSeries>(); break;
            }
            var names = new List<string> { Constants.NONE_SERIES_NAME };
            int n = 0;
            foreach (EFDC_DataSeries s in list) names.Add(string.Format("{0}: {1}", ++n, s.Name));
            return names;
        }

        private static void BindSeriesCombo(Model model, DataGridViewRow row, ConstituentType type, int index)
        {
            var combo = row.Cells[1] as DataGridViewComboBoxCell;
            List<string> names = SeriesNames(model, type);
            if (index < 0 || index >= names.Count) index = 0;
            if (combo != null)
            {
                combo.DataSource = names;
                combo.Value = names[index];
            }
            else row.Cells[1].Value = names[index];
            row.Cells[1].Tag = index;
        }

        /// <summary>Fills the time-varying grid from the series slots icser; false when the model transports no constituent.</summary>
        public static bool BindDataVaryingConcentration(Model model, DataGridView dgv, int[] icser)
        {
            dgv.Rows.Clear();
            foreach (var kv in Constituents(model))
            {
                int r = dgv.Rows.Add();
                DataGridViewRow row = dgv.Rows[r];
                row.Tag = kv.Key;
                row.Cells[0].Value = Utilities.GetDescription(kv.Key);
                BindSeriesCombo(model, row, kv.Key, icser == null || (int)kv.Key >= icser.Length ? 0 : icser[(int)kv.Key]);
            }
            return dgv.Rows.Count > 0;
        }

        /// <summary>Writes the time-varying grid's series choices into the ICSER slots of the group and of its cells.</summary>
        public static void updateTimeVarying(BoundaryGroup group, DataGridView dgv)
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (!(row.Tag is ConstituentType)) continue;
                int slot = (int)(ConstituentType)row.Tag;
                int index = SelectedSeries(row);
                if (group.ICSER != null && slot < group.ICSER.Length) group.ICSER[slot] = index;
                foreach (BoundaryCell c in group.Cells)
                    if (c.ICSER != null && slot < c.ICSER.Length) c.ICSER[slot] = index;
            }
        }

        /// <summary>The row's chosen series (1-based, 0 none): the combo's value, else its cell's Tag.</summary>
        private static int SelectedSeries(DataGridViewRow row)
        {
            var combo = row.Cells[1] as DataGridViewComboBoxCell;
            var names = combo == null ? null : combo.DataSource as List<string>;
            int index = names == null ? -1 : names.IndexOf(System.Convert.ToString(row.Cells[1].Value));
            if (index < 0 && row.Cells[1].Tag is int) index = (int)row.Cells[1].Tag;
            return System.Math.Max(0, index);
        }

        /// <summary>
        /// The edit button of a time-varying row opens the constituent's series in its editor at the
        /// chosen series; the row's combo then lists the edited series. changed: the series list
        /// or names changed.
        /// </summary>
        public static void dgvVariable_CellClick(object sender, DataGridViewCellEventArgs e, Model model, Form parent, BoundaryCell cell, DataGridView dgv, out bool changed)
        {
            changed = false;
            if (e.RowIndex < 0 || e.ColumnIndex != 2 || !(dgv.Rows[e.RowIndex].Tag is ConstituentType)) return;
            DataGridViewRow row = dgv.Rows[e.RowIndex];
            var type = (ConstituentType)row.Tag;
            int index = SelectedSeries(row);
            switch (type)
            {
                case ConstituentType.Salinity: EditBoundaryLayerDataSeries(parent, model, ref model.SSER, DataSeriesType.Salinity, index, out changed); break;
                case ConstituentType.Temperature: EditBoundaryLayerDataSeries(parent, model, ref model.TSER, DataSeriesType.Temp, index, out changed); break;
                case ConstituentType.Dye: EditBoundaryClassDataSeries(parent, model, ref model.DSER, DataSeriesType.Dye, index, out changed); break;
                case ConstituentType.SFL: EditBoundaryClassDataSeries(parent, model, ref model.SFLSR, DataSeriesType.SFL, index, out changed); break;
                case ConstituentType.Toxic: EditBoundaryClassDataSeries(parent, model, ref model.TXSER, DataSeriesType.Toxics, index, out changed); break;
                case ConstituentType.Cohesive: EditBoundaryClassDataSeries(parent, model, ref model.SDSER, DataSeriesType.Cohesive, index, out changed); break;
                case ConstituentType.NonCohesive: EditBoundaryClassDataSeries(parent, model, ref model.SNSER, DataSeriesType.NonCohesive, index, out changed); break;
                case ConstituentType.WQ:
                    if (model.WQModule != null) EditBoundaryClassWQDataSeries(parent, model, ref model.WQModule.CWQSR, DataSeriesType.WaterQuality, index, out changed);
                    break;
            }
            BindSeriesCombo(model, row, type, index);
        }
        #endregion

        #region Smoothing and hydraulic structure equations
        /// <summary>Asks for the width (rows) of the centred moving average that smooths a series; 0 when cancelled.</summary>
        private static int AskSmoothingWidth(Form parent)
        {
            InputBoxResult answer = InputBox.Show("Number of records averaged (odd, 3 or more)", Constants.TimeSeriesDataSmoothing, "3");
            int width;
            if (answer.ReturnCode != DialogResult.OK || !int.TryParse(answer.Text, out width) || width < 3) return 0;
            return width | 1;
        }

        /// <summary>The centred moving average of width rows of one column (the ends average the rows they have).</summary>
        private static float[] Smooth(int rows, int width, System.Func<int, float> value)
        {
            float[] result = new float[rows];
            int half = width / 2;
            for (int i = 0; i < rows; i++)
            {
                int a = System.Math.Max(0, i - half), b = System.Math.Min(rows - 1, i + half);
                double sum = 0;
                for (int j = a; j <= b; j++) sum += value(j);
                result[i] = (float)(sum / (b - a + 1));
            }
            return result;
        }

        /// <summary>Smooths every column of a single or layered series with a centred moving average.</summary>
        public static void SmoothDataSingleOrLayerSeries(Form parent, EFDC_DataSeries series)
        {
            if (series == null || series.RowCnt < 3) return;
            int width = AskSmoothingWidth(parent);
            if (width == 0) return;
            for (int c = 0; c < series.ColCnt; c++)
            {
                float[] s = Smooth(series.RowCnt, width, i => series.Values[i, c]);
                for (int i = 0; i < series.RowCnt; i++) series.Values[i, c] = s[i];
            }
            MessageBox.Show(Constants.FinishSmoothingSeries, EE_Config.ApplicationName());
        }

        /// <summary>Smooths every column of one class of a class series.</summary>
        public static void SmoothDataClassSeries(Form parent, ConcentrationDataSeries series, int cls)
        {
            if (series == null || series.RowCnt < 3 || cls < 0 || cls >= series.ClassCnt) return;
            int width = AskSmoothingWidth(parent);
            if (width == 0) return;
            for (int c = 0; c < series.ColCnt; c++)
            {
                float[] s = Smooth(series.RowCnt, width, i => series.Values[cls, i, c]);
                for (int i = 0; i < series.RowCnt; i++) series.Values[cls, i, c] = s[i];
            }
            MessageBox.Show(Constants.FinishSmoothingSeries, EE_Config.ApplicationName());
        }

        /// <summary>
        /// Edits the model's hydraulic structure equation index (1-based) with frmHydStr, for a
        /// structure group that uses it; changed when OK.
        /// </summary>
        public static void EditHSEquation(Form parent, Model model, int index, out bool changed)
        {
            changed = false;
            if (index < 1 || index > model.HYDSTR.Count) return;
            HydraulicStructure str = model.HYDSTR[index - 1];
            BoundaryGroup group = model.BcGroupStruct.FirstOrDefault(g => g.Structure == str);
            BcStructCell cell = group == null ? null : group.Cells.OfType<BcStructCell>().FirstOrDefault();
            Cell up = cell == null ? null : cell.GetGridCell(0), down = cell == null ? null : cell.GetGridCell(1);
            using (var frm = new frmHydStr(model, group == null ? FlowControlType.None : group.FlowControlType, group == null ? str.Name : group.Name, str,
                up == null ? 0f : up.BELV, down == null ? 0f : down.BELV))
            {
                changed = Show(parent, frm);
            }
        }
        #endregion
    }
}
