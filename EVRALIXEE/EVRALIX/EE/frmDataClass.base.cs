/*
 * Part of the series-editing form: it duplicates the active data series, along with small
 * tool-strip handlers and disposal. DuplicateSeries_Click copies the active series with the Copy
 * helpers or an inline water-quality branch, appends it to m_data, and rebinds the series controls
 * to the new last entry. Each copy is a deep clone only when the model's time-series file size is
 * under the common limit; otherwise the source object itself is reused. m_index and m_ready are
 * shared with the rest of the form.
 */
using System;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public partial class frmDataClass : System.Windows.Forms.Form
    { 
        /// <summary>
        /// Builds the copy numbered m_index + 1, so DuplicateSeries_Click must set m_index first.
        /// At or above the size limit, or if cloning throws, no copy is made: the source object is
        /// returned and its own Name gets the appended text.
        /// </summary>
        private ConcentrationDataSeries CopyConcentrationSeries(ConcentrationDataSeries source)
        {
            ConcentrationDataSeries concentrationDataSeries = new ConcentrationDataSeries(source.Type, source.ColCnt, source.ClassCnt, m_index + 1);
            float timeSeriesFileSize = EE_BoundaryDataEdit.GetTimeSeriesFileSize(m_model, source.Type);
            try
            {
                if (timeSeriesFileSize < EVRALIX.CommonLib.MAX_TIME_SERIES_FILE_SIZE)
                {
                    concentrationDataSeries.CloneSeries(source);
                }
                else
                {
                    concentrationDataSeries = source;
                }
                concentrationDataSeries.Name += HiddenStrings.EEStrings.Get(unchecked(-(272509495)) ^ -272306979);
                return concentrationDataSeries;
            }
            catch
            {
                concentrationDataSeries = source;
                concentrationDataSeries.Name += HiddenStrings.EEStrings.Get(-57865215 ^ -58182379);
                return concentrationDataSeries;
            }
        }

        /// <summary>
        /// Same pattern as CopyConcentrationSeries, with the model's water-quality IWQPSL setting
        /// passed to the new series. The fallback path also renames the source object in place.
        /// </summary>
        private WaterQualityDataSeries CopyWaterQualitySeries(WaterQualityDataSeries source)
        {
            WaterQualityDataSeries waterQualityDataSeries = new WaterQualityDataSeries(source.ColCnt, source.ClassCnt, m_index + 1, m_model.WQModule.IWQPSL);
            float timeSeriesFileSize = EE_BoundaryDataEdit.GetTimeSeriesFileSize(m_model, source.Type);
            try
            {
                if (timeSeriesFileSize < EVRALIX.CommonLib.MAX_TIME_SERIES_FILE_SIZE)
                {
                    waterQualityDataSeries.CloneSeries(source);
                }
                else
                {
                    waterQualityDataSeries = source;
                }
                waterQualityDataSeries.Name += HiddenStrings.EEStrings.Get(-1077998522 ^ -1078315694);
                return waterQualityDataSeries;
            }
            catch
            {
                waterQualityDataSeries = source;
                waterQualityDataSeries.Name += HiddenStrings.EEStrings.Get(1260025738 ^ 1260342942);
                return waterQualityDataSeries;
            }
        }

        private void DuplicateSeries_Click(object sender, System.EventArgs e)
        {
            ConcentrationDataSeries concentrationDataSeries = null;
            // With no classes loaded or no active series, nothing is copied and the tool-strip
            // buttons are left as they were.
            if (cbxClass.Items.Count == 0 || m_active == null)
            {
                return;
            }
            GetData(m_active);
            // m_ready stays false while the list and controls are rebuilt, and is set back to true
            // only once a series has been added.
            m_ready = false;
            // The copy goes at the end of the list. For example, with 3 series m_index becomes 3,
            // the copy is numbered 4, and nudSeries ends with Maximum 4 and Value 4.
            m_index = m_data.Count;
            switch (m_type)
            {
                // Water quality is copied inline rather than through CopyWaterQualitySeries, with
                // the same size check and fallback. Its result goes straight into m_active, so
                // concentrationDataSeries stays null for this case.
                case DataSeriesType.WaterQuality:
                    {
                        WaterQualityDataSeries waterQualityDataSeries = new WaterQualityDataSeries(m_active.ColCnt, m_active.ClassCnt, m_index + 1, m_model.WQModule.IWQPSL);
                        float timeSeriesFileSize = EE_BoundaryDataEdit.GetTimeSeriesFileSize(m_model, m_active.Type);
                        try
                        {
                            if (timeSeriesFileSize < EVRALIX.CommonLib.MAX_TIME_SERIES_FILE_SIZE)
                            {
                                waterQualityDataSeries.CloneSeries(m_active);
                            }
                            else
                            {
                                waterQualityDataSeries = (m_active as WaterQualityDataSeries);
                            }
                            waterQualityDataSeries.Name += HiddenStrings.EEStrings.Get(1947294410 ^ -1481966143 ^ -742482401);
                        }
                        catch
                        {
                            waterQualityDataSeries = (m_active as WaterQualityDataSeries);
                            waterQualityDataSeries.Name += HiddenStrings.EEStrings.Get(unchecked(-(450626056)) ^ -450444052);
                        }
                        m_active = waterQualityDataSeries;
                        break;
                    }
                // Each of these types copies through CopyConcentrationSeries and also points m_par
                // at the model parameter tied to that series type.
                case DataSeriesType.Wind:
                    concentrationDataSeries = CopyConcentrationSeries(m_active);
                    m_par = m_model.GetParameter(Parameters.DXD);
                    break;
                case DataSeriesType.Solar:
                    concentrationDataSeries = CopyConcentrationSeries(m_active);
                    m_par = m_model.GetParameter(Parameters.DYD);
                    break;
                case DataSeriesType.Atmospheric:
                    concentrationDataSeries = CopyConcentrationSeries(m_active);
                    m_par = m_model.GetParameter(Parameters.AtmTemp);
                    break;
                case DataSeriesType.W2:
                    concentrationDataSeries = CopyConcentrationSeries(m_active);
                    m_par = m_model.GetParameter(Parameters.AtmTemp);
                    break;
                case DataSeriesType.Air_Temp_2:
                    concentrationDataSeries = CopyConcentrationSeries(m_active);
                    m_par = m_model.GetParameter(Parameters.AtmTemp);
                    break;
                case DataSeriesType.TSK:
                    concentrationDataSeries = CopyConcentrationSeries(m_active);
                    m_par = m_model.GetParameter(Parameters.TSKIN);
                    break;
                case DataSeriesType.Humidity:
                    concentrationDataSeries = CopyConcentrationSeries(m_active);
                    m_par = m_model.GetParameter(Parameters.AtmHumidity);
                    break;
                // Shade and any type not listed are copied without changing m_par.
                case DataSeriesType.Shade:
                default:
                    concentrationDataSeries = CopyConcentrationSeries(m_active);
                    break;
            }
            // This is non-null for every case except water quality, which has already replaced
            // m_active itself.
            if (concentrationDataSeries != null)
            {
                m_active = concentrationDataSeries;
            }
            if (m_active != null)
            {
                m_data.Add(m_active);
                // Setting DataSource to null first makes the combo box rebind to the same list
                // object, so the newly added entry appears.
                cbxSeries.DataSource = null;
                cbxSeries.DataSource = m_data;
                cbxSeries.SelectedIndex = m_index;
                ShowData(m_data[m_index]);
                nudSeries.Maximum = m_data.Count;
                nudSeries.Value = m_index + 1;
                txtSeriesCount.Text = m_data.Count.ToString();
                m_ready = true;
                _SeriesTotalOrNameChanged = true;
            }
            // These buttons are enabled after any copy that got past the early return.
            tsbApplyAllSeries.Enabled = true;
            tsbAddSeries.Enabled = true;
        }

        /// <summary>
        /// The numbered tool-strip handlers only forward to the row and list actions, passing the
        /// same sender and arguments.
        /// </summary>
        private void ToolStripAction1_Click(object sender, System.EventArgs e)
        {
            toolDuplicateRow_Click(sender, e);
        }

        private void ToolStripAction2_Click(object sender, System.EventArgs e)
        {
            toolInsertRow_Click(sender, e);
        }

        private void ToolStripAction3_Click(object sender, System.EventArgs e)
        {
            toolLine_Click(sender, e);
        }

        private void ToolStripAction4_Click(object sender, System.EventArgs e)
        {
            UpdateList();
        }

        private void NoAction_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Selects the first class whenever the combo box has any items, and does nothing on an
        /// empty list.
        /// </summary>
        private void SelectFirstClass(object sender, System.EventArgs e)
        {
            if (cbxClass.Items != null && cbxClass.Items.Count > 0)
            {
                cbxClass.SelectedIndex = 0;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only when disposing is true, and only if it was created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
