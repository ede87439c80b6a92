using System;
using System.ComponentModel;
using System.Collections.Generic;
using EVRALIX.EFDC;
using Parameter = EVRALIX.EFDC.Parameter.Parameter;

namespace EVRALIX.EE
{
    /// <summary>
    /// The layer options dialog's members that its pieces call and none of them holds: loading a
    /// layer's settings into the controls, the parameter's option lists, the layer choice, the
    /// time option of the sediment quantities and the worker that reads the parameter's times.
    /// </summary>
    public partial class frmViewOpt
    {
        /// <summary>Shows a layer's group, parameter and options in the controls.</summary>
        private void LoadLayerSettings(EFDC_Layer layer)
        {
            if (layer == null) return;
            ChangeCV_Group(layer.Group);
            if (layer.Parameter != null)
                ChangeCV_Parameter(layer.Parameter);
            m_par = layer.Parameter;
            SetRules(layer);
        }

        /// <summary>The class, option and layer lists follow the chosen parameter.</summary>
        private void UpdateLayerControlVisible(Parameter parameter)
        {
            if (parameter == null) return;
            SetupParameterOptions(parameter);
            grpLayer.Visible = m_model != null;
            ComboBox_Layer_SelectedIndexChanged(null, null);
        }

        /// <summary>The time option and length of the sediment quantities (aggregation over time).</summary>
        private void GetRatingAttribute(ref int timeOption, ref float timeLen)
        {
            timeOption = (int)nudTimeOption.Value;
            float.TryParse(txtTimeLen.Text, out timeLen);
        }

        private void SetTimeOption(int timeOption, float timeLen)
        {
            nudTimeOption.Value = Math.Max(nudTimeOption.Minimum, Math.Min(nudTimeOption.Maximum, timeOption));
            txtTimeLen.Text = timeLen.ToString();
        }

        /// <summary>
        /// The layer number shows for the by-layer choice, the level box for the choices at an
        /// elevation or depth.
        /// </summary>
        private void ComboBox_Layer_SelectedIndexChanged(object sender, EventArgs e)
        {
            object key = null;
            if (cboLayerOption.SelectedItem is KeyValuePair<WCOption, string>)
                key = ((KeyValuePair<WCOption, string>)cboLayerOption.SelectedItem).Key;
            else if (cboLayerOption.SelectedItem is KeyValuePair<BedOption, string>)
                key = ((KeyValuePair<BedOption, string>)cboLayerOption.SelectedItem).Key;
            bool byLayer = Equals(key, WCOption.ByLayer) || Equals(key, BedOption.ByLayer);
            bool atLevel = Equals(key, WCOption.FixedElevation) || Equals(key, WCOption.FixedDepth) || Equals(key, WCOption.BotLay)
                || Equals(key, WCOption.Water_Mid) || Equals(key, WCOption.Water_AtLevel)
                || Equals(key, BedOption.FixedDepth) || Equals(key, BedOption.Bed_OnShallowNoCorr) || Equals(key, BedOption.Bed_OnDeep);
            nudLayer.Visible = byLayer;
            Text_Level.Visible = atLevel;
            if (m_model != null && m_model.Grid != null)
                nudLayer.Maximum = Math.Max(1, m_model.Grid.KC);
        }

        /// <summary>Reads the chosen parameter's times off the dialog's thread.</summary>
        private void backgrounWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (m_par != null)
                LoadTimes(m_par.ID);
            ((BackgroundWorker)sender).ReportProgress(100);
        }

        private void backGroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            UpdateTimeControls();
        }
    }
}
