/*
 * Manages the ordered list of time-series entries in m_layers, shown through the cbLayers list
 * box, and builds each entry's display name. Users can update, remove, clear and reorder entries.
 * Every change edits m_layers first and then rebinds cbLayers to a fresh BindingSource, so the
 * list box always mirrors the collection. Around rebinds and re-selection the shared loading flag
 * is raised, and handlers that check it, such as cbGroup_SelectedIndexChanged, return early.
 * btn_Add_Click fills the selected entry from the current combo boxes and text boxes, names it
 * through GetName and then calls UpdateBasic to rebind and restore the selection.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmExtractTS : Form
    {
        #region Temporal (Basic)
        /// <summary>
        /// Rebinds cbLayers to m_layers and restores the previously selected index when it is still
        /// in range; after a removal that leaves fewer entries, the selection stays cleared.
        /// </summary>
        void UpdateBasic()
        {
            // Keeps selection-change handlers that test loading from reacting while the data
            // source is swapped.
            loading = true;

            // Rebinding resets the selection, so the index is captured first.
            int index = cbLayers.SelectedIndex;
            cbLayers.DataSource = new BindingSource(m_layers.Layers, null);
            cbLayers.ClearSelected();
            cbLayers.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;

            if (cbLayers.Items.Count > 0 && index >= 0 && index < cbLayers.Items.Count)
                cbLayers.SelectedIndex = index;

            loading = false;
        }
        /// <summary>
        /// Only reacts to user changes: it does nothing while loading is set, with no model, or
        /// with no parameter chosen.
        /// </summary>
        void cbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (loading)
                return;
            if (m_model == null || cboParameter.SelectedItem == null)
                return;

            // In the Time group this is the model's TIMESERIES parameter rather than the combo box
            // item; see getSelectedParameter.
            EVRALIX.EFDC.Parameter.Parameter param = getSelectedParameter();
            EVRALIX.EFDC.Parameters enPar = param.ID;

            m_param = param;
            ExtractTimeSeriesOptions(enPar);
        }
        /// <summary>
        /// A right click opens the cmsLayers menu, whose items run the clear and move handlers
        /// below, at the click point relative to cbLayers.
        /// </summary>
        void lbLayers_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                cmsLayers.Show(cbLayers, e.Location);
            }
        }
        /// <summary>
        /// A double click removes every selected entry.
        /// </summary>
        void lbLayers_DoubleClick(object sender, EventArgs e)
        {
            // The indices are walked backwards so that, with SelectedIndices in ascending order,
            // removing one entry never shifts an index still to be removed.
            foreach (int layer in cbLayers.SelectedIndices.Cast<int>().Select(l => l).Reverse())
            {
                m_layers.RemoveAt(layer);
            }

            cbLayers.DataSource = new BindingSource(m_layers.Layers, null);

            // With no entries left there is nothing to update, so btnUpdate is hidden.
            if (m_layers.Layers.Count < 1)
                btnUpdate.Visible = false;
        }
        void clearAllTimeSeriesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The collection is cleared before the rebind so that the list box shows the empty
            // list.
            m_layers.Clear();
            cbLayers.DataSource = new BindingSource(m_layers.Layers, null);
        }
        /// <summary>
        /// Moves each selected entry up one slot, and an entry already at the top wraps to the
        /// bottom.
        /// </summary>
        void moveUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The selected indices are copied because the rebind below clears the list box
            // selection.
            int[] selected = new int[cbLayers.SelectedIndices.Count];

            for (int i = 0; i < selected.Length; i++)
                selected[i] = cbLayers.SelectedIndices[i];

            for (int i = 0; i < selected.Length; i++)
            {
                var layer = (EVRALIX.EFDC_Layer)m_layers.Layers[selected[i]];
                m_layers.RemoveAt(selected[i]);

                // Index 0 wraps: after the removal Count is one less than before, so setting the
                // index to Count + 1 makes the insert go to Count, the end. With 3 entries, index
                // 0 is removed (Count 2), set to 3, inserted at 2 and reselected at 2.
                if (selected[i] < 1)
                    selected[i] = m_layers.Layers.Count + 1;

                m_layers.Insert(selected[i] - 1, layer);
                // Tracks the entry's new position so it can be reselected after the rebind.
                selected[i] = selected[i] - 1;
            }

            // loading is set while the list is rebound and the moved entries are reselected, so
            // the handlers that check it ignore these selection changes.
            loading = true;
            cbLayers.DataSource = new BindingSource(m_layers.Layers, null);
            cbLayers.ClearSelected();
            cbLayers.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;

            for (int i = 0; i < selected.Length; i++)
            {
                cbLayers.SelectedIndices.Add(selected[i]);
            }

            loading = false;
        }
        /// <summary>
        /// Moves each selected entry down one slot, and the last entry wraps to the top.
        /// </summary>
        void moveDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int[] selected = new int[cbLayers.SelectedIndices.Count];

            for (int i = 0; i < selected.Length; i++)
                selected[i] = cbLayers.SelectedIndices[i];

            // Iterates from the last selected index so that moving a lower entry does not disturb
            // higher ones not yet moved.
            for (int i = selected.Length - 1; i >= 0; i--)
            {
                var layer = (EVRALIX.EFDC_Layer)m_layers.Layers[selected[i]];
                m_layers.RemoveAt(selected[i]);

                // After the removal, an index equal to Count means the entry was last, so the
                // insert must go to the front instead, which moves every other entry one slot
                // down.
                if (selected[i] >= m_layers.Layers.Count)
                {
                    // With entries A, B, C and C selected, C is removed (Count 2), and since 2 >=
                    // 2 its index becomes -1. It is inserted at 0, giving C, A, B, and reselected
                    // at 0, while the other stored indices move up by one.
                    selected[i] = -1;
                    for (int k = 0; k < selected.Length; k++) if (k != i) selected[k]++;
                }

                m_layers.Insert(selected[i] + 1, layer);
                selected[i] = selected[i] + 1;
            }

            loading = true;
            cbLayers.DataSource = new BindingSource(m_layers.Layers, null);
            cbLayers.ClearSelected();
            cbLayers.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;

            for (int i = 0; i < selected.Length; i++)
            {
                cbLayers.SelectedIndices.Add(selected[i]);
            }

            loading = false;
        }
        #endregion

        #region Temporal Event Handlers

        private void UserControl1_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Refreshes the list, makes sure something is selected and runs the layer selection
        /// handler directly with null sender and arguments, so that handler must not rely on them.
        /// </summary>
        private void lbAllTimeSeries_SelectedIndexChanged()
        {
            cbLayers.DataSource = new BindingSource(m_layers.Layers, null);

            // Selects the first entry only when the list is non-empty and nothing is selected yet.
            if (m_layers != null && m_layers.Layers.Count > 0 && cbLayers.Items.Count > 0 && cbLayers.SelectedIndex < 0)
                cbLayers.SelectedIndex = 0;

            cbLayers_SelectedIndexChanged(null, null);

            // The time range boxes are filled from TimeStart and TimeEnd only in the non-VPTS
            // mode.
            if (!bVPTS)
            {
                txtTimeStart.Text = TimeStart.ToString("");
                txtTimeEnd.Text = TimeEnd.ToString("");
            }
        }
        private void cbParam2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Outside the Time group the parameter is the cboParameter item itself. In the Time group
        /// the model's TIMESERIES parameter is used instead, and btn_Add_Click then names the entry
        /// from the combo box text.
        /// </summary>
        private EVRALIX.EFDC.Parameter.Parameter getSelectedParameter()
        {
            if (getSelectedGroup() != EVRALIX.EFDC.Group.Time)
                return (EVRALIX.EFDC.Parameter.Parameter)cboParameter.SelectedItem;
            else
                return m_model.GetParameter(EVRALIX.EFDC.Parameters.TIMESERIES);
        }
        /// <summary>
        /// Writes the current UI choices into the selected entry and stores the result back at the
        /// same position in m_layers.
        /// </summary>
        private void btn_Add_Click(object sender, EventArgs e)
        {
            m_layer = (EVRALIX.EFDC_Layer)cbLayers.SelectedItem;
            m_param = getSelectedParameter();

            // With no entry or parameter selected there is nothing to update.
            if (m_layer == null || m_param == null)
                return;

            m_layer.Parameter = m_param;
            m_layer.Model = m_model;

            float level = 0.0f;

            if (m_param.Group == EVRALIX.EFDC.Group.WaterQuality)
            {
                // The typed DO cutoff is parsed, keeping the current value on bad input, and
                // get_type_wq_1700_1710 then writes both WQOption and DOCutoff through out
                // parameters, so its value is the one that is kept.
                m_layer.DOCutoff = EVRALIX.Utilities.ParseFlt(txtDOCutoff.Text, m_layer.DOCutoff, "");
                get_type_wq_1700_1710(out m_layer.WQOption, out m_layer.DOCutoff);
            }

            // get_layer_value fills LayerOption and the local level through ref, and the branches
            // below decide whether that level is kept.
            get_layer_value(ref m_layer.LayerOption, ref level);
            m_layer.ClassOption = set_layer_column();
            m_layer.ToxicOption = cboToxic.SelectedIndex;

            // Non-negative layer options use no level. Options -2, -3, -6, -7 and -8 keep the
            // entered level. Option -4 gets an equal weight per layer. Other negative options
            // leave Level as it was.
            if (m_layer.LayerOption >= 0)
                m_layer.Level = 0.0f;
            else if (m_layer.LayerOption == -2 || m_layer.LayerOption == -3)
                m_layer.Level = level;
            else if (m_layer.LayerOption == -6 || m_layer.LayerOption == -7 || m_layer.LayerOption == -8)
                m_layer.Level = level;
            else if (m_layer.LayerOption == -4)
            {
                // For example, with KC = 4 every weight is 1/4 = 0.25, so the weights sum to one.
                float[] pcts = new float[m_model.Grid.KC];
                for (int l = 0; l < m_model.Grid.KC; l++)
                    pcts[l] = 1.0f / m_model.Grid.KC;
                m_layer.Level = pcts;
            }

            // Shear and stress entries take class and layer straight from cb2 and cb3, replacing
            // the values set above.
            if (m_param.ID == EVRALIX.EFDC.Parameters.ShearTot || m_param.ID == EVRALIX.EFDC.Parameters.STRESS)
            {
                m_layer.ClassOption = cb2.SelectedIndex;
                m_layer.LayerOption = cb3.SelectedIndex;
            }

            // VPTS mode stores the vertical-average checkbox as 1 or 0 in Level and the grid's KC
            // in LayerOption, overriding all earlier level choices.
            if (bVPTS)
            {
                m_layer.Level = ckVPTSVerticalAverage.Checked ? 1 : 0;
                m_layer.LayerOption = m_model.Grid.KC;
            }

            // The name is built after all options are set because GetName reads LayerOption,
            // ClassOption, Level, WQOption and DOCutoff.
            if (m_param.ID == EVRALIX.EFDC.Parameters.TIMESERIES)
                m_layer.Name = cboParameter.Text;
            else
                m_layer.Name = GetName(m_layer, bVPTS);

            if (cbCompare.Checked && m_modelCompare != null)
            {
                // Comparison entries stay the same object and are passed by ref to
                // AddLayerEfficiency, which may replace m_layer.
                m_layer.Type = EVRALIX.LayerType.CurrentScenarioMinusComparisonScenario;
                AddLayerEfficiency(m_param.ID, ref m_layer);
            }
            else
            {
                // Otherwise a new EFDC_Layer with the same ID receives the settings. Type is set
                // on m_layer before UpdateSetting is called with it, and m_layer then refers to
                // the new object.
                EVRALIX.EFDC_Layer layer = new EVRALIX.EFDC_Layer(m_layer.ID);
                m_layer.Type = EVRALIX.LayerType.Standard;
                layer.UpdateSetting(m_layer);
                m_layer = layer;
            }

            int layerIndex = cbLayers.SelectedIndex;

            // The stored entry is replaced only if the selection still points inside the
            // collection.
            if (layerIndex >= 0 && layerIndex < m_layers.Layers.Count)
            {
                m_layers.Layers[layerIndex] = m_layer;
            }

            UpdateBasic();
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Builds a water-column label from the layer option (0 to 6), the class and the current
        /// layer, and returns a short form of the option through rgStr. For an option outside 0 to
        /// 6 the label starts empty and rgStr is unchanged.
        /// </summary>
        string WaterColLayer(EVRALIX.EFDC.Model m, int nLayerOpt, int nLayerCur, int nClassCur, ref string rgStr, bool bAppendBedLayer = false)
        {
            string rgLayer = "";
            string rgLayerBed = Environment.NewLine + "(Bed, {0})";
            if (nLayerOpt == 0)
            {
                rgLayer = "(Water Column, Bottom)";
                rgStr = "Bottom";
            }
            else if (nLayerOpt == 1)
            {
                rgLayer = "(Water Column, Specified)" + rgLayerBed;
                rgStr = "Specified";
            }
            else if (nLayerOpt == 2)
            {
                rgLayer = "(Water Column, Water Surface)" + rgLayerBed;
                rgStr = "Water Sur";
            }
            else if (nLayerOpt == 3)
            {
                rgLayer = "(Water Column, Top)" + rgLayerBed;
                rgStr = "Top";
            }
            else if (nLayerOpt == 4)
            {
                rgLayer = "(Water Column, All Layers)" + rgLayerBed;
                rgStr = "All";
            }
            else if (nLayerOpt == 5)
            {
                rgLayer = "(Water Column, Bottom - Top)" + rgLayerBed;
                rgStr = "Bottom - Top";
            }
            else if (nLayerOpt == 6)
            {
                rgLayer = "(Bed Related, Bed)" + rgLayerBed;
                rgStr = "";
            }

            // Class 0 means all constituents. A positive class is 1-based, so class 2 reads
            // Classes[1], giving for example "(Water Column, Bottom) & 2 - " followed by that
            // class's name.
            if (nClassCur == 0)
            {
                rgLayer += " & (Constituents)";
            }
            else if (nClassCur > 0)
            {
                rgLayer = rgLayer + " & " + nClassCur.ToString() + " - " + m.ToxicModule.Classes[nClassCur - 1].Name;
            }

            // When bAppendBedLayer is false the layer suffix is added: layers 1 to KB as a number
            // on a new line, and -3, 0 and -2 as fixed words. Other values add nothing.
            if (!bAppendBedLayer)
            {
                if (nLayerCur > 0 && nLayerCur <= m.KB)
                {
                    rgLayer = rgLayer + string.Format(Environment.NewLine + "{0}", nLayerCur);
                }
                else if (nLayerCur == -3)
                {
                    rgLayer += "WtdAve";
                }
                else if (nLayerCur == 0)
                {
                    rgLayer += "Bot-Top";
                }
                else if (nLayerCur == -2)
                {
                    rgLayer += "Min";
                }
            }

            return rgLayer;
        }
        /// <summary>
        /// Same option labels as WaterColLayer, but with a different class format and with layer
        /// numbers checked against Grid.KC instead of KB. Here -7 maps to "Min" and there is no
        /// weighted-average case.
        /// </summary>
        string WaterColLayer3(EVRALIX.EFDC.Model m, int nLayerOpt, int nLayerCur, int nClassCur, ref string rgStr, bool bAppendBedLayer = false)
        {
            string rgLayer = "";
            string rgLayerBed = Environment.NewLine + "(Bed, {0})";
            if (nLayerOpt == 0)
            {
                rgLayer = "(Water Column, Bottom)";
                rgStr = "Bottom";
            }
            else if (nLayerOpt == 1)
            {
                rgLayer = "(Water Column, Specified)" + rgLayerBed;
                rgStr = "Specified";
            }
            else if (nLayerOpt == 2)
            {
                rgLayer = "(Water Column, Water Surface)" + rgLayerBed;
                rgStr = "Water Sur";
            }
            else if (nLayerOpt == 3)
            {
                rgLayer = "(Water Column, Top)" + rgLayerBed;
                rgStr = "Top";
            }
            else if (nLayerOpt == 4)
            {
                rgLayer = "(Water Column, All Layers)" + rgLayerBed;
                rgStr = "All";
            }
            else if (nLayerOpt == 5)
            {
                rgLayer = "(Water Column, Bottom - Top)" + rgLayerBed;
                rgStr = "Bottom - Top";
            }
            else if (nLayerOpt == 6)
            {
                rgLayer = "(Bed Related, Bed)" + rgLayerBed;
                rgStr = "";
            }

            if (nClassCur == 0)
            {
                rgLayer = rgLayer + ": (Water Column - Constituents)";
            }
            else if (nClassCur > 0)
            {
                rgLayer = rgLayer + " - " + nClassCur.ToString() + Environment.NewLine + m.ToxicModule.Classes[nClassCur - 1].Name;
            }

            if (!bAppendBedLayer)
            {
                if (nLayerCur > 0 && nLayerCur <= m.Grid.KC)
                {
                    rgLayer = rgLayer + string.Format(Environment.NewLine + "{0}", nLayerCur);
                }
                else if (nLayerCur == 0)
                {
                    rgLayer += "Bot-Top";
                }
                else if (nLayerCur == -7)
                {
                    rgLayer += "Min";
                }
            }

            return rgLayer;
        }
        /// <summary>
        /// Builds an entry's display label according to its parameter ID and group. Some branches
        /// read live UI state (cb2, cb3, cboSubParameter), so the result depends on the form as
        /// well as on the entry.
        /// </summary>
        public string GetName(EVRALIX.EFDC_Layer m_layer, bool bVPTS)
        {
            string nam = "";
            string rgLayer = "";
            var parameter = m_layer.Parameter;
            EVRALIX.LayerOptions opt = new EVRALIX.LayerOptions(m_layer);

            switch (parameter.ID)
            {
                case EVRALIX.EFDC.Parameters.ShearTot:
                case EVRALIX.EFDC.Parameters.STRESS:
                    return (parameter.Name + Environment.NewLine + cb2.SelectedValue + Environment.NewLine + cb3.SelectedItem);
                case EVRALIX.EFDC.Parameters.WCBED_TOXIC:
                    rgLayer = EVRALIX.EFDC.VerticalAggregation.LayerName(m_layer.LayerOption, m_model.Grid.KC, m_layer.Level);
                    // ClassOption 0 names all sediments; otherwise it is a 1-based index into the
                    // sediment classes.
                    return ((m_layer.ClassOption == 0 ? "Sediments" : m_model.SedimentModule.Classes[m_layer.ClassOption - 1].Name) + rgLayer);
                case EVRALIX.EFDC.Parameters.HSED:
                    rgLayer = EVRALIX.EFDC.VerticalAggregation.LayerName(m_layer.LayerOption, m_model.Grid.KC, m_layer.Level);
                    // rgLayer is computed first but only used for a non-zero class; class 0
                    // returns a fixed label.
                    if (m_layer.ClassOption == 0)
                    {
                        return "Bed Layers";
                    }
                    else
                    {
                        return ("Bed and WC-" + opt.ClassOption + rgLayer);
                    }
                case EVRALIX.EFDC.Parameters.WCTox:
                    ((EVRALIX.EFDC.Parameter.ToxicWC)parameter).ToxOpt = m_layer.ToxicOption;
                    return EVRALIX.EFDC.Parameter.ToxicWC.GetLayerName(m_model, m_layer.ToxicOption, m_layer.LayerOption, m_layer.ClassOption, ref nam, false);
                case EVRALIX.EFDC.Parameters.Bed_Toxics:
                    (parameter as EVRALIX.EFDC.Parameter.ToxicBed).ToxOpt = m_layer.ToxicOption;
                    return EVRALIX.EFDC.Parameter.ToxicBed.GetLayerName(m_model, m_layer.ToxicOption, m_layer.LayerOption, m_layer.ClassOption, m_layer.Level, ref nam, false);
                case EVRALIX.EFDC.Parameters.BOD_Veg:
                    return EVRALIX.EFDC.Parameter.Biota.GetLyrName(m_model, opt, false, !bVPTS);
                case EVRALIX.EFDC.Parameters.RHO_LIV:
                    return EVRALIX.EFDC.Parameter.BiotaDensity.GetLyrName(m_model, m_layer.ClassOption, false);
                case EVRALIX.EFDC.Parameters.GF:
                    return EVRALIX.EFDC.Parameter.BiotaGrowthFactor.GetLyrName(m_model, opt, false, !bVPTS, false);
                case EVRALIX.EFDC.Parameters.ZOOP:
                    return EVRALIX.EFDC.Parameter.ZooPL.GetLyrName(m_model, opt, false, !bVPTS);
                default:
                    {
                        if (m_layer.Parameter.Group == EVRALIX.EFDC.Group.SedimentBed)
                        {
                            // ClassOption is passed by ref, so SedimentLayerName can change the
                            // entry's class as a side effect of naming.
                            return EVRALIX.EFDC.VerticalAggregation.SedimentLayerName(m_model, m_layer.Parameter, m_model.KB, m_layer.LayerOption, ref m_layer.ClassOption, m_layer.Level, false);
                        }
                        else if (parameter.Group == EVRALIX.EFDC.Group.BedSedimentOut)
                        {
                            return parameter.Name + string.Format(" (Layer {0})", cboSubParameter.Text);
                        }
                        else if (parameter.Group == EVRALIX.EFDC.Group.BedTransport || parameter.Group == EVRALIX.EFDC.Group.WaterQuality || parameter.Group == EVRALIX.EFDC.Group.Thermal)
                        {
                            // Dye entries with a class are named after that 1-based dye class plus
                            // the layer description; other cases use the parameter-aware LayerName
                            // overload.
                            if (parameter.ID == EVRALIX.EFDC.Parameters.Dye && m_layer.ClassOption > 0)
                                rgLayer = m_model.DyeModule.Classes[m_layer.ClassOption - 1].Name + EVRALIX.EFDC.VerticalAggregation.LayerName(m_layer.LayerOption, m_model.Grid.KC, m_layer.Level);
                            else
                                rgLayer = EVRALIX.EFDC.VerticalAggregation.LayerName(parameter, m_model.Grid.KC, m_layer.LayerOption, m_layer.Level, m_layer.ClassOption, bVPTS);

                            if (parameter.ID == EVRALIX.EFDC.Parameters.WQ_DOX)
                            {
                                // For dissolved oxygen the label is replaced according to
                                // WQOption. Option 1 gives "DO below" plus the layer, and option 2
                                // gives the cutoff, for example "DO below 2 ppm" for a cutoff of
                                // 2. Any other option keeps the label built above.
                                if (m_layer.WQOption == 1)
                                {
                                    rgLayer = "DO below " + EVRALIX.EFDC.VerticalAggregation.LayerName(m_layer.LayerOption, m_model.Grid.KC, m_layer.Level);
                                }
                                else if (m_layer.WQOption == 2)
                                {
                                    rgLayer = string.Format("DO below {0} ppm", m_layer.DOCutoff);
                                }
                            }

                            return rgLayer;
                        }

                        // Parameters in other groups are labelled with just their name.
                        return parameter.Name;
                    }
            }
        }

        /// <summary>
        /// Reads the group key from cboGroup, which is expected to hold KeyValuePair&lt;Group,
        /// string&gt; items. With no selection, or an item of another type, whose unboxing throws
        /// and is caught, it falls back to Hydrodynamics.
        /// </summary>
        private EVRALIX.EFDC.Group getSelectedGroup()
        {
            EVRALIX.EFDC.Group enGroup = EVRALIX.EFDC.Group.Hydrodynamics;
            KeyValuePair<EVRALIX.EFDC.Group, string> keyValue;
            EVRALIX.EFDC.Group grp;

            if (cboGroup.SelectedItem != null && cboGroup.Items.Count > 0)
            {
                try
                {
                    keyValue = (KeyValuePair<EVRALIX.EFDC.Group, string>)cboGroup.SelectedItem;
                    grp = keyValue.Key;
                }
                catch
                {
                    grp = EVRALIX.EFDC.Group.Hydrodynamics;
                }
            }
            else
                return enGroup;

            return grp;
        }

        /// <summary>
        /// Shows gbFrame directly under gbPrevious and returns the Top for the next box, so calls
        /// can be chained. For example, a previous Top of 10, Height 50 and spacer 5 place the
        /// frame at 65; with height 40 the return is 110.
        /// </summary>
        int Layout(GroupBox gbFrame, GroupBox gbPrevious, int spacer, int height = 0)
        {
            gbFrame.Visible = true;

            // A height of zero or less keeps the frame's current height.
            if (height > 0)
                gbFrame.Height = height;

            gbFrame.Top = gbPrevious.Top + gbPrevious.Height + spacer;
            return gbFrame.Top + gbFrame.Height + spacer;
        }
        #endregion
    }
}
