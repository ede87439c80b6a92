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
    }
}
