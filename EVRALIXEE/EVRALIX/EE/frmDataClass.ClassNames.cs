/*
 * Builds index-to-name maps for the classes of the series type being edited, and handles the
 * series-selection, grid-edit, grid-refresh and cancel events of the data-class form.
 * GetClassNames chooses its source from m_type: water-quality, phytoplankton and zooplankton
 * classes, toxics, cohesive or noncohesive sediment, dyes, or else numbered labels for each row of
 * m_active.Values. The selection and grid-edit handlers do nothing until m_ready is set. A
 * selection change calls GetData on m_active, shows the newly selected series, and then syncs
 * nudSeries and the name box.
 */
using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmDataClass : Form
    {
        /// <summary>
        /// Keys are class indices, not positions in the result, so they can have gaps. The map is
        /// empty when the model or the needed module is missing, and Dictionary.Add throws if a key
        /// repeats.
        /// </summary>
        private Dictionary<int, string> GetClassNames()
        {
            Dictionary<int, string> names = new Dictionary<int, string>();

            if (m_type == DataSeriesType.WaterQuality)
            {
                if (m_model != null && m_model.WQModule != null)
                {
                    // Water-quality class i takes its label from parametersWQ[i + 9].
                    EEParameter[] parametersWQ = WaterQuality.GetParametersWQ(!m_model.WQModule.IsWQ102);
                    // num offsets the keys that follow. Phytoplankton keys start at 19, after the
                    // 19 water-quality slots, so phytoplankton class 2 gets key 21.
                    int num = 19;
                    for (int i = 0; i < 19; i++)
                    {
                        // Only classes with ISTRWQ above zero get a name, which leaves their key
                        // slots empty otherwise.
                        if (m_model.WQModule.Classes[i].ISTRWQ > 0)
                        {
                            names.Add(i, parametersWQ[i + 9].Desc);
                        }
                    }
                    PhytoplanktonModule phytoModule = m_model.PhytoModule;
                    ZooplanktonModule zoopModule = m_model.ZoopModule;
                    if (phytoModule != null)
                    {
                        // Building the names also copies NALGAE from the phytoplankton module onto
                        // the model.
                        m_model.NALGAE = phytoModule.NALGAE;
                    }
                    if (phytoModule != null)
                    {
                        for (int j = 0; j < phytoModule.Classes.Count; j++)
                        {
                            if (phytoModule.Classes[j].IsActive)
                            {
                                names.Add(j + num, phytoModule.Classes[j].Name);
                            }
                        }

                        // The offset grows by the full class count, including inactive classes.
                        // With 3 phytoplankton classes, zooplankton class 0 gets key 22.
                        num += phytoModule.Classes.Count;
                    }
                    if (m_model != null && m_model.ZoopModule != null)
                    {
                        // The loop is bounded by NZOOP, so Classes must hold at least NZOOP
                        // entries.
                        for (int k = 0; k < zoopModule.NZOOP; k++)
                        {
                            if (zoopModule.Classes[k].IsActive)
                            {
                                names.Add(k + num, zoopModule.Classes[k].Name);
                            }
                        }
                    }
                }
            }
            else if (m_type == DataSeriesType.Toxics)
            {
                if (m_model != null && m_model.ToxicModule != null)
                {
                    for (int l = 0; l < m_model.ToxicModule.NTOX; l++)
                    {
                        names.Add(l, m_model.ToxicModule.Classes[l].Name);
                    }
                }
            }
            else if (m_type == DataSeriesType.Cohesive)
            {
                if (m_model != null && m_model.SedimentModule != null && m_model.SedimentModule.Classes != null)
                {
                    // Cohesive classes are the first NSED entries of the shared sediment class
                    // list.
                    List<SedimentClass> list = m_model.SedimentModule.Classes.Take(m_model.NSED).ToList();
                    for (int m = 0; m < list.Count; m++)
                    {
                        names.Add(m, list[m].Name);
                    }
                }
            }
            else if (m_type == DataSeriesType.NonCohesive)
            {
                if (m_model != null && m_model.SedimentModule != null && m_model.SedimentModule.Classes != null)
                {
                    for (int n = 0; n < m_model.NSND; n++)
                    {
                        // Noncohesive classes come after the cohesive ones in the same list. With
                        // NSED = 2, class 0 reads entry 2.
                        names.Add(n, m_model.SedimentModule.Classes[m_model.NSED + n].Name);
                    }
                }
            }
            else if (m_type == DataSeriesType.Dye)
            {
                if (m_model != null && m_model.DyeModule != null && m_model.DyeModule.Classes != null)
                {
                    for (int num4 = 0; num4 < m_model.DyeModule.Classes.Count; num4++)
                    {
                        names.Add(num4, m_model.DyeModule.Classes[num4].Name);
                    }
                }
            }
            else if (m_active != null && m_active.Values != null)
            {
                // GetUpperBound(0) + 1 is the length of the first dimension. Each label is
                // formatted with a 1-based number.
                for (int num5 = 0; num5 < m_active.Values.GetUpperBound(0) + 1; num5++)
                {
                    names.Add(num5, string.Format(HiddenStrings.EEStrings.Get(-1657897911 ^ -1657925475), num5 + 1));
                }
            }
            return names;
        }

        private void OnSeriesSelectionChanged(object sender, EventArgs e)
        {
            if (m_ready)
            {
                // GetData runs on the series still held in m_active before the newly selected item
                // is shown.
                GetData(m_active);
                ShowData((ConcentrationDataSeries)cbxSeries.SelectedItem);
                m_index = cbxSeries.SelectedIndex;
                // SelectedIndex is -1 when nothing is selected, so the index is clamped to 0.
                if (m_index < 0)
                {
                    m_index = 0;
                }
                // nudSeries is 1-based. Its Value is set only within Maximum, because
                // NumericUpDown throws on a Value above Maximum.
                if (m_index + 1 <= nudSeries.Maximum)
                {
                    nudSeries.Value = m_index + 1;
                }
                txtSeriesName.Text = m_active.Name;
            }
        }

        private void OnGridCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (m_ready)
            {
                UpdateFormats();
            }
        }

        private void OnGridRefresh(object sender, EventArgs e)
        {
            // Refreshes only when the grid has a bound data source.
            if (grdValues.DataSource != null)
            {
                grdValues.Refresh();
            }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown modally closes it.
            base.DialogResult = DialogResult.Cancel;
        }
    }
}
