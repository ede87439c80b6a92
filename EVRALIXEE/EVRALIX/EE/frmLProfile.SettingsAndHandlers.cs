/*
 * Drives the profile list of this form: option dialogs for the selected profile's layer,
 * rebuilding that layer when the parameter changes, and saving or loading the layer mode and every
 * profile to INI text. The fields m_profiles, m_currentProfile, m_lpOpt, m_drapfile and m_ijin are
 * shared by these handlers. RefreshProfiles rebinds lstLayers after each change, and AttachCharts
 * copies the stored layer mode back into the controls before rebinding. On load, ReadIniFile
 * refills m_chart.Profiles and points m_profiles at that list, so it must run before AttachCharts.
 * On save, StoreLayerSettings copies the controls into the fields first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmLProfile : Form
    {
        /// <summary>
        /// Opens the options dialog that fits the selected profile's layer and rebinds the list
        /// through RefreshProfiles when the dialog returns OK. Nothing happens when no row is
        /// selected or when the view layer is not an EFDC_Layer.
        /// </summary>
        private void btnProfileOptions_Click(object sender, EventArgs e)
        {
            if (this.lstLayers.SelectedItems.Count > 0)
            {
                // When m_profiles is empty, m_currentProfile keeps whatever it held before, and
                // the rest of the method works on that profile.
                if (this.m_profiles.Count > 0)
                {
                    // The selected row index is used directly as an index into m_profiles, so the
                    // list has to be bound to that same list in the same order.
                    this.m_currentProfile = this.m_profiles[this.lstLayers.SelectedIndices[0]];
                }
                EFDC_Layer eFDC_Layer = this.m_currentProfile.ViewLayer as EFDC_Layer;
                EFDC.MaskLayer maskLayer = null;
                if (eFDC_Layer == null)
                {
                    return;
                }
                // A MaskLayer gets the mask dialog ahead of every parameter-ID branch below,
                // whatever its parameter is.
                if (this.m_currentProfile.ViewLayer is EFDC.MaskLayer)
                {
                    maskLayer = (EFDC.MaskLayer)this.m_currentProfile.ViewLayer;
                }
                if (maskLayer != null)
                {
                    frmMaskOptions dialog = new frmMaskOptions(maskLayer);
                    EVRALIX.Utilities.SetControlCenter(this, dialog);
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // After OK, the title and view layer are reset only when the parameter is
                        // GridMask. The list is rebound in every case.
                        if (this.m_currentProfile != null && eFDC_Layer.Parameter.ID == EFDC.Parameters.GridMask)
                        {
                            this.m_currentProfile.Title = eFDC_Layer.Name;
                            this.m_currentProfile.ViewLayer = maskLayer;
                        }
                        this.RefreshProfiles(this.m_profiles);
                        return;
                    }
                }
                else if (eFDC_Layer.Parameter.ID == EFDC.Parameters.Vector2D)
                {
                    EFDC.frmVector2DOptions frmVector2DOptions = new EFDC.frmVector2DOptions(this.m_currentProfile);
                    EVRALIX.Utilities.SetControlCenter(this, frmVector2DOptions);
                    if (frmVector2DOptions.ShowDialog(this) == DialogResult.OK)
                    {
                        this.RefreshProfiles(this.m_profiles);
                        return;
                    }
                }
                else if (eFDC_Layer.Parameter.ID == EFDC.Parameters.WaterGrid)
                {
                    EFDC.frmGridOptions_2DV frmGridOptions_2DV = new EFDC.frmGridOptions_2DV(this.m_currentProfile);
                    EVRALIX.Utilities.SetControlCenter(this, frmGridOptions_2DV);
                    if (frmGridOptions_2DV.ShowDialog(this) == DialogResult.OK)
                    {
                        this.RefreshProfiles(this.m_profiles);
                        return;
                    }
                }
                else if (eFDC_Layer.Parameter.ID == EFDC.Parameters.LPT)
                {
                    // ViewLayer is cast straight to LPTLayer here, so an LPT profile must hold
                    // that subclass, as cboParameter_SelectedIndexChanged creates it.
                    EFDC.frmLPTOptions dialog = new EFDC.frmLPTOptions((EFDC.LPTLayer)this.m_currentProfile.ViewLayer, true, this.m_currentProfile.ShowGrid);
                    EVRALIX.Utilities.SetControlCenter(this, dialog);
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // The grid flag returned by the dialog is stored on the profile, not on
                        // the layer.
                        this.m_currentProfile.ShowGrid = dialog.isGrid;
                        this.RefreshProfiles(this.m_profiles);
                        return;
                    }
                }
                else
                {
                    // Bacteria-type parameters switch the profile to a single colour before the
                    // general properties dialog is built, so the dialog opens with that setting.
                    if (eFDC_Layer.Parameter.ID == EFDC.Parameters.FIB || eFDC_Layer.Parameter.ID == EFDC.Parameters.ECOLI || eFDC_Layer.Parameter.ID == EFDC.Parameters.ECOLI || eFDC_Layer.Parameter.ID == EFDC.Parameters.BACTERIA)
                    {
                        this.m_currentProfile.isSingleColor = true;
                    }
                    EFDC.frm2DVViewPropeties frm2DVViewPropeties = new EFDC.frm2DVViewPropeties(this.m_currentProfile);
                    // For sediment-bed parameters the dialog's sediment-layer control is seeded
                    // with m_model.KB and the layer's current LayerOption. On OK the chosen value
                    // is written back to LayerOption.
                    if (eFDC_Layer.Parameter.Group == EFDC.Group.SedimentBed)
                    {
                        frm2DVViewPropeties.SetnudSedLayer(this.m_model.KB, eFDC_Layer.LayerOption);
                    }
                    EVRALIX.Utilities.SetControlCenter(this, frm2DVViewPropeties);
                    if (frm2DVViewPropeties.ShowDialog(this) == DialogResult.OK)
                    {
                        if (eFDC_Layer.Parameter.Group == EFDC.Group.SedimentBed)
                        {
                            eFDC_Layer.LayerOption = frm2DVViewPropeties.GetnudSedLayer();
                        }
                        this.RefreshProfiles(this.m_profiles);
                    }
                }
            }
        }

        private void btnSaveSettings_Click(object sender, EventArgs e)
        {
            // The file name depends on VPSlice: "EVRALIX_EE_LH.INI" when it is true and
            // "EVRALIX_EE_LZ.INI" otherwise. btnLoadSettings_Click builds the same name.
            string fileName = "EVRALIX_EE_L" + (this.VPSlice ? "H" : "Z").ToString() + ".INI";
            frmSaveLoadSettings frmSaveLoadSettings = new frmSaveLoadSettings(this, fileName, true);
            EVRALIX.Utilities.SetControlCenter(this, frmSaveLoadSettings);
            if (frmSaveLoadSettings.ShowDialog(this) == DialogResult.OK)
            {
                // After OK, AttachCharts pushes m_lpOpt, m_drapfile and m_ijin back into the
                // controls and rebinds the list.
                this.AttachCharts(this.m_profiles);
            }
        }

        /// <summary>
        /// Writes one options section and then one numbered section per profile. For example,
        /// Section "LP" with three profiles gives "LP_Chart01" to "LP_Chart03". It does not call
        /// StoreLayerSettings, so m_lpOpt and m_drapfile are written as last stored, while nud1 is
        /// read from the live control.
        /// </summary>
        public void WriteToFile(string fileName, string Section)
        {
            try
            {
                using (StreamWriter streamWriter = new StreamWriter(fileName))
                {
                    streamWriter.WriteLine("[" + Section + "_Options]");
                    
                    // UseMatLayers is True only for mode 0 and Sig is True only for mode 1. Mode 2
                    // is written as both False, and ReadIniFile maps it back from that pair.
                    streamWriter.WriteLine("UseMatLayers={0}", this.m_lpOpt != 0 ? false : true);
                    streamWriter.WriteLine("Dragfile={0}", m_drapfile);
                    streamWriter.WriteLine("nud1={0}", nudIJin.Value);
                    streamWriter.WriteLine("Sig={0}", this.m_lpOpt == 1 ? "True" : "False");
                    // NoCharts tells ReadIniFile how many profiles to create before it reads their
                    // sections.
                    streamWriter.WriteLine("NoCharts={0}", m_profiles.Count);
                    int num = 0;
                    foreach (EVRALIX.ChartProfile current in this.m_profiles)
                    {
                        current.WriteIniFile(streamWriter, Section + "_Chart" + (num + 1).ToString("00"));
                        num++;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including failure to open the file, is reported here and not
                // rethrown, so the caller gets no error.
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Reads the section into the fields and m_profiles, pushes them into the controls, and
        /// then makes the file's folder the working folder. The IniFile is disposed when the block
        /// ends.
        /// </summary>
        public void ReadFromFile(string fileName, string Section)
        {
            using (IniFile iniFile = new IniFile(fileName))
            {
                this.ReadIniFile(iniFile, Section);
                this.AttachCharts(this.m_profiles);
                EVRALIX.FolderSettings.SetWorkingFolder(Path.GetDirectoryName(fileName));
            }
        }
        private void RefreshProfiles(List<EVRALIX.ChartProfile> source)
        {
            // m_bUpdating is raised only while the list is rebound and cleared. The reselect at
            // the end happens after it is reset, so that selection change is not flagged.
            this.m_bUpdating = true;
            // A new BindingSource over the list makes the ListBox show items added, removed or
            // renamed since the last bind.
            this.lstLayers.DataSource = new BindingSource(source, null);
            this.lstLayers.ClearSelected();
            this.m_bUpdating = false;
            if (this.lstLayers.Items.Count > 0)
            {
                // SelPrf is kept only when it is from 1 to Count-1. Zero, negative or too-large
                // values select the first row. For example, with 3 rows SelPrf 2 selects row 2 and
                // SelPrf 5 selects row 0.
                this.lstLayers.SelectedIndex = ((this.SelPrf < this.lstLayers.Items.Count && this.SelPrf > 0) ? this.SelPrf : 0);
            }
        }

        /// <summary>
        /// Sets the layer-mode radio buttons from m_lpOpt: 0 uses the drape file, 1
        /// sigma layers, 2 Z layers. The layer count is only pushed to nudIJin for modes 1 and 2.
        /// </summary>
        private void AttachCharts(List<EVRALIX.ChartProfile> source)
        {
            if (this.m_lpOpt == 0)
            {
                this.rbDrapeFile.Checked = true;
                this.txtDrapeFile.Text = this.m_drapfile;
            }
            else
            {
                // An m_lpOpt value other than 1 or 2 leaves both of these radio buttons as they
                // were.
                this.rbDrapeFile.Checked = false;
                if (this.m_lpOpt == 1)
                {
                    this.rbLayers.Checked = true;
                }
                else if (this.m_lpOpt == 2)
                {
                    this.rbInterpolate.Checked = true;
                }
                this.nudIJin.Value = this.m_ijin;
            }
            this.RefreshProfiles(source);
        }

        private void btnLoadSettings_Click(object sender, EventArgs e)
        {
            // DeferredLoadSettings carries the owner form and the dialog, so the dialog can be
            // shown later.
            frmLProfile.DeferredLoadSettings deferredLoad = new frmLProfile.DeferredLoadSettings();
            deferredLoad.owner = this;
            string fileName = "EVRALIX_EE_L" + (this.VPSlice ? "H" : "Z").ToString() + ".INI";
            deferredLoad.dialog = new frmSaveLoadSettings(this, fileName, false);
            EVRALIX.Utilities.SetControlCenter(this, deferredLoad.dialog);
            // BeginInvoke queues Show on the UI message loop, so the load dialog opens only after
            // this click handler has returned.
            base.BeginInvoke(new Action(deferredLoad.Show));
        }

        private void chkFixedTime_CheckedChanged(object sender, EventArgs e)
        {
            // The time box and slider are usable only while the time is fixed.
            // cboParameter_SelectedIndexChanged reads the slider value as TimeIdx only in that
            // case.
            this.txtTime.Enabled = this.chkFixedTime.Checked;
            this.tbarTime.Enabled = this.chkFixedTime.Checked;
        }

        private void tbarTime_ValueChanged(object sender, EventArgs e)
        {
            // The slider value is used directly as an index into m_Times, so the slider's range
            // must match the array's indices.
            int num = this.tbarTime.Value;
            if (this.m_model != null && this.m_Times != null)
            {
                this.txtTime.Text = this.m_Times[num].ToString("f1");
            }
        }

        private void txtTime_KeyDown(object sender, KeyEventArgs e)
        {
            // On Enter, the typed time snaps to the nearest output time at or below it. For
            // example, with m_Times {0, 1.5, 3}, typing 2 stops the loop at i=2 (2 < 3), which
            // gives 1.5 and slider index 1. Typing 1.5 also gives index 1.
            if (e.KeyCode == Keys.Return)
            {
                try
                {
                    double num = Utilities.ParseDbl(this.txtTime.Text, 0.0, "");
                    int num2 = 0;
                    // Values at or below the first time clamp to index 0, and values at or above
                    // the last time clamp to the last index.
                    if (num <= this.m_Times[0])
                    {
                        num = this.m_Times[0];
                        num2 = 0;
                    }
                    else if (num >= this.m_Times[this.m_Times.Length - 1])
                    {
                        num = this.m_Times[this.m_Times.Length - 1];
                        num2 = this.m_Times.Length - 1;
                    }
                    else
                    {
                        // This branch runs only when the value is above m_Times[0], so the first
                        // break comes at i of 1 or more and i-1 stays in range.
                        int i = 0;
                        while (i < this.m_Times.Length)
                        {
                            if (num < this.m_Times[i])
                            {
                                num = this.m_Times[i - 1];
                                num2 = i - 1;
                                break;
                            }
                            i++;
                        }
                    }
                    this.txtTime.Text = num.ToString("f1");
                    this.tbarTime.Value = num2;
                }
                catch
                {
                    // Any failure while snapping resets the box and slider to the first output
                    // time.
                    this.txtTime.Text = this.m_Times[0].ToString("f1");
                    this.tbarTime.Value = 0;
                }
            }
        }

        /// <summary>
        /// Both outputs start as 0, so whatever the caller held in those variables is replaced.
        /// </summary>
        private void GetWQOptions(out int wqOption, out float doCutoff)
        {
            wqOption = 0;
            doCutoff = 0f;
            // For Hypoxia, the value, time and cutoff options give 0, 1 and 2. Only the cutoff
            // option reads txtDOCutoff, and text that fails to parse leaves the cutoff at 0.
            if (this.GetSelectedParameter().ID == EFDC.Parameters.Hypoxia)
            {
                if (this.rbWQValue.Checked)
                {
                    wqOption = 0;
                }
                else if (this.rbWQTime.Checked)
                {
                    wqOption = 1;
                }
                else if (this.rbWQCutoff.Checked)
                {
                    wqOption = 2;
                    float.TryParse(this.txtDOCutoff.Text, out doCutoff);
                }
            }
            // This check uses m_parameter and not GetSelectedParameter, so it goes by the
            // parameter stored in the last combo selection change.
            if (this.m_parameter.ID == EFDC.Parameters.BiomassRate || this.m_parameter.ID == EFDC.Parameters.MacroalgaeRate)
            {
                // For the rate parameters, the unit combo's value replaces any option set by the
                // Hypoxia branch above.
                wqOption = (int)this.GetUnitOptionsFromCombobox();
                return;
            }
            if (this.m_parameter.ID == EFDC.Parameters.MacroalgaeDensity)
            {
                wqOption = (int)this.GetUnitOptionsFromCombobox();
            }
        }

        /// <summary>
        /// Builds a new layer for the chosen parameter and makes it the current profile's view
        /// layer, replacing the old one. It returns early when no model is loaded or cboQuantity
        /// has no selection.
        /// </summary>
        private void cboParameter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.m_model == null || this.cboQuantity.SelectedItem == null)
            {
                return;
            }
            this.m_parameter = (EFDC.Parameter.Parameter)this.cboQuantity.SelectedItem;
            EFDC.Parameters parameters = this.m_parameter.ID;
            int value;
            // The default layer option is m_model.KB for sediment-bed parameters in VPSlice mode
            // and 1 otherwise. GetSelectedIndex may replace it later.
            if (this.VPSlice && this.m_parameter.Group == EFDC.Group.SedimentBed)
            {
                value = this.m_model.KB;
            }
            else
            {
                value = 1;
            }
            int toxicOption = 1;
            int classOption = this.GetClassOption();
            int timeIdx = this.chkFixedTime.Checked ? this.tbarTime.Value : 0;
            // The base layer is built first even when a subclass replaces it, so each subclass
            // takes its ID from it.
            EFDC_Layer eFDC_Layer = new EFDC_Layer(1, this.m_model, this.m_parameter);
            float level;
            if (parameters == EFDC.Parameters.LPT)
            {
                eFDC_Layer = new EFDC.LPTLayer(eFDC_Layer.ID, this.m_model);
                eFDC_Layer.Parameter = this.m_parameter;
                int timeOption = 0;
                float timeLen = 0f;
                this.GetTimeOption(ref timeOption, ref timeLen);
                eFDC_Layer.TimeOption = timeOption;
                eFDC_Layer.TimeLen = timeLen;
                float toleraceWid;
                // A negative tolerance, or text that fails to parse, is stored as 0.
                float.TryParse(this.txtTolerance.Text, out toleraceWid);
                ((EFDC.LPTLayer)eFDC_Layer).ToleraceWid = ((toleraceWid < 0f) ? 0f : toleraceWid);
                ((EFDC.LPTLayer)eFDC_Layer).UseTolerance = this.chkUseTolerance.Checked;
            }
            else if (parameters == EFDC.Parameters.OilThickness ||
                parameters == EFDC.Parameters.OilMass || 
                parameters == EFDC.Parameters.OilAge || 
                parameters == EFDC.Parameters.OilVolume || 
                parameters == EFDC.Parameters.OilEvaporation)
            {
                eFDC_Layer = new EFDC.EE_Surface_Oil(eFDC_Layer.ID);
                eFDC_Layer.Parameter = this.m_parameter;
                float toleraceWid2;
                float.TryParse(this.txtTolerance.Text, out toleraceWid2);
                ((EFDC.EE_Surface_Oil)eFDC_Layer).ToleraceWid = (toleraceWid2 < 0f ? 0f : toleraceWid2);
                ((EFDC.EE_Surface_Oil)eFDC_Layer).UseTolerance = this.chkUseTolerance.Checked;
                int timeOption2 = 0;
                float timeLen2 = 0f;
                this.GetTimeOption(ref timeOption2, ref timeLen2);
                eFDC_Layer.TimeOption = timeOption2;
                eFDC_Layer.TimeLen = timeLen2;
            }
            else if (parameters == EFDC.Parameters.GridMask)
            {
                // A grid mask is always a fixed layer with layer option 0, a fixed time and time
                // index 0, whatever the controls show.
                eFDC_Layer = new EFDC.MaskLayer(eFDC_Layer.ID, this.m_model);
                eFDC_Layer.Parameter = this.m_parameter;
                eFDC_Layer.Group = eFDC_Layer.Parameter.Group;
                eFDC_Layer.FixedLayer = true;
                eFDC_Layer.Name = eFDC_Layer.Parameter.Name;
                eFDC_Layer.LayerOption = 0;
                eFDC_Layer.FixedTime = true;
                eFDC_Layer.TimeIdx = 0;
            }
            // These settings are applied after the subclass set-up above; the Mask layer keeps
            // its own layer option and time settings.
            if (parameters != EFDC.Parameters.GridMask)
            {
                eFDC_Layer.LayerOption = value;
                eFDC_Layer.FixedTime = this.chkFixedTime.Checked;
                eFDC_Layer.TimeIdx = timeIdx;
            }
            eFDC_Layer.ClassOption = classOption;
            eFDC_Layer.ToxicOption = toxicOption;
            level = 0f;
            // GetSelectedIndex may replace the default layer option and also returns the level the
            // user gave for the level-based options.
            this.GetSelectedIndex(ref eFDC_Layer.LayerOption, ref level);
            // The combo's index replaces the ToxicOption of 1 set above. With no selection it is
            // -1.
            eFDC_Layer.ToxicOption = this.cboToxic.SelectedIndex;
            if (this.m_parameter.Group == EFDC.Group.WaterQuality)
            {
                eFDC_Layer.DOCutoff = Utilities.ParseFlt(this.txtDOCutoff.Text, eFDC_Layer.DOCutoff, "");
                // GetWQOptions assigns both outputs, so DOCutoff ends as 0 unless Hypoxia with
                // rbWQCutoff is chosen. In that case it is parsed again from txtDOCutoff.
                this.GetWQOptions(out eFDC_Layer.WQOption, out eFDC_Layer.DOCutoff);
            }
            // Level is set only when VPSlice is false. A non-negative option gets 0, and options
            // -2, -3, -6 and -8 take the level the user gave. Any other negative option leaves
            // Level unchanged.
            if (!this.VPSlice)
            {
                if (eFDC_Layer.LayerOption >= 0)
                {
                    eFDC_Layer.Level = 0f;
                }
                else if (eFDC_Layer.LayerOption == -2 || eFDC_Layer.LayerOption == -3 || eFDC_Layer.LayerOption == -6 || eFDC_Layer.LayerOption == -8)
                {
                    eFDC_Layer.Level = level;
                }
                else if (eFDC_Layer.LayerOption == -4)
                {
                    // Option -4 gets equal weights of 1/KC per layer. For example, KC = 4 gives
                    // {0.25, 0.25, 0.25, 0.25}.
                    float[] array = new float[this.m_model.Grid.KC];
                    for (int i = 0; i < this.m_model.Grid.KC; i++)
                    {
                        array[i] = 1f / m_model.Grid.KC;
                    }
                    eFDC_Layer.Level = array;
                }
            }
            // A comparison layer is made only when the box is checked and a compare model has been
            // chosen. ConvertToCompareLayer takes the layer by ref, so it may replace it.
            if (this.chkCompare.Checked && this.m_modelCompare != null)
            {
                eFDC_Layer.Type = LayerType.ComparisonLayer;
                this.ConvertToCompareLayer(this.m_parameter.ID, ref eFDC_Layer);
            }
            this.m_currentProfile.ViewLayer = eFDC_Layer;
            // The title is built from the new layer and copied to the layer's Name, so the list
            // and the layer show the same text.
            this.m_currentProfile.Title = this.m_currentProfile.GetName(this.VPSlice, this.m_model);
            ((EFDC_Layer)this.m_currentProfile.ViewLayer).Name = this.m_currentProfile.Title;
            if (((EFDC_Layer)this.m_currentProfile.ViewLayer).Parameter.ID == EFDC.Parameters.Vector2D)
            {
                // A Vector2D layer gets a new VelocityProfile built for the model and this
                // profile.
                this.m_currentProfile.VelProfile = new VelocityProfile(this.m_model, this.m_currentProfile, null, null);
            }
            this.RefreshProfiles(this.m_profiles);
        }
        /// <summary>
        /// Copies the layer controls into the fields read by the writers. If no radio button is
        /// checked, m_lpOpt keeps its earlier value.
        /// </summary>
        private void StoreLayerSettings()
        {
            this.m_drapfile = this.txtDrapeFile.Text;
            this.m_ijin = (int)this.nudIJin.Value;
            if (this.rbDrapeFile.Checked)
            {
                this.m_lpOpt = 0;
            }
            else if (this.rbLayers.Checked)
            {
                this.m_lpOpt = 1;
            }
            else if (this.rbInterpolate.Checked)
            {
                this.m_lpOpt = 2;
            }
            // The tolerance is stored only when the selected layer is an LPTLayer, with the same
            // clamp of negative or unparsable text to 0.
            if (this.m_selectedLayer is EFDC.LPTLayer)
            {
                float toleraceWid = 0f;
                float.TryParse(this.txtTolerance.Text, out toleraceWid);
                ((EFDC.LPTLayer)this.m_selectedLayer).ToleraceWid = ((toleraceWid < 0f) ? 0f : toleraceWid);
                ((EFDC.LPTLayer)this.m_selectedLayer).UseTolerance = this.chkUseTolerance.Checked;
            }
        }

        /// <summary>
        /// StoreLayerSettings runs first, so the keys reflect the controls at save time. Profile
        /// sections are named "_Options_ChartNN" without the Section prefix, which matches how
        /// ReadIniFile looks them up. After them come the chart's own settings and one layer
        /// section per profile.
        /// </summary>
        public void WriteIniFile(StreamWriter fo, string Section)
        {
            this.StoreLayerSettings();
            fo.WriteLine("[{0} Options]", Section);

            fo.WriteLine("UseMatLayers={0}", this.m_lpOpt != 0 ? false : true);
            fo.WriteLine("Dragfile={0}", m_drapfile);
            fo.WriteLine("nud1={0}", nudIJin.Value);
            fo.WriteLine("Sig={0}", this.m_lpOpt == 1 ? "True" : "False");
            fo.WriteLine("NoCharts={0}", m_profiles.Count);
            int num = 0;
            // The counter goes up before each write, so numbering starts at 01, as ReadIniFile
            // expects.
            foreach (EVRALIX.ChartProfile current in this.m_profiles)
            {
                num++;
                current.WriteIniFile(fo, "_Options_Chart" + num.ToString("00"));
            }
            this.m_chart.WriteIniFile(fo, Section, false);
            num = 0;
            foreach (EVRALIX.ChartProfile current2 in this.m_profiles)
            {
                // The counter goes up for every profile, including one whose layer matches neither
                // type, so section numbers stay aligned with list positions.
                num++;
                if (current2.ViewLayer is EFDC.CompositeLayer)
                {
                    ((EFDC.CompositeLayer)current2.ViewLayer).WriteIniFile(fo, Section + "_Chart" + num.ToString("00") + "_CompLayer");
                }
                else if (current2.ViewLayer is EFDC_Layer)
                {
                    ((EFDC_Layer)current2.ViewLayer).WriteIniFile(fo, Section + "_Chart" + num.ToString("00") + "_CompLayer");
                }
            }
        }
        /// <summary>
        /// Rebuilds m_chart.Profiles from the file and points m_profiles at that same list object,
        /// so later changes to either list show in both. When NoCharts is missing, no profiles are
        /// created.
        /// </summary>
        public void ReadIniFile(IniFile fi, string Section)
        {
            int num = 0;
            bool flag = fi.ReadBoolean(Section, "UseMatLayers", false);
            // UseMatLayers True gives mode 0. Otherwise Sig decides: "True" gives 1 and any other
            // text gives 2. A missing Sig key counts as "True".
            this.m_lpOpt = (flag ? 0 : 1);
            this.m_drapfile = fi.ReadString(Section, "Dragfile", "");
            this.m_ijin = fi.ReadInteger(Section, "nud1", 1);
            // IJin is read from the "tabControl1" key and falls back to the nud1 value when that
            // key is absent.
            this.IJin = fi.ReadInteger(Section, "tabControl1", this.m_ijin);
            if (this.m_lpOpt != 0)
            {
                this.m_lpOpt = ((fi.ReadString(Section, "Sig", "True") == "True") ? 1 : 2);
            }
            // The chart is updated with the layer settings before it reads its own section.
            this.m_chart.UpdateProfile(this.IJin, this.LPOpt);
            this.m_chart.ReadIniFile(fi, Section, true, false);
            int num2 = fi.ReadInteger(Section, "NoCharts", 0);
            // Existing profiles are cleared, and NoCharts empty profiles are created before any of
            // them reads its section.
            this.m_chart.Profiles.Clear();
            num = 0;
            while (num < num2)
            {
                this.m_chart.Profiles.Add(new EVRALIX.ChartProfile(this.m_chart, num, this.m_model));
                num++;
            }
            int count = this.m_chart.Profiles.Count;
            if (num2 > count)
            {
                num = 0;
                while (num < num2 - count)
                {
                    this.m_chart.Profiles.Add(new EVRALIX.ChartProfile(this.m_chart, num, this.m_model));
                    num++;
                }
            }
            num = 0;
            foreach (EVRALIX.ChartProfile current in this.m_chart.Profiles)
            {
                num++;
                current.ReadIniFile(fi, Section, "_Options_Chart" + num.ToString("00"), true);
                if (current.ViewLayer is EFDC.CompositeLayer)
                {
                    EFDC.CompositeLayer compositeLayer = (EFDC.CompositeLayer)current.ViewLayer;
                    // A composite layer gets its base and secondary surfaces, looked up by path
                    // through m_manager, only when both folders exist. Otherwise it keeps what
                    // ReadIniFile set.
                    if (Directory.Exists(compositeLayer.BasePath) && Directory.Exists(compositeLayer.SecondPath))
                    {
                        compositeLayer.BaseLayer = new EFDC.EE_Surface(0);
                        compositeLayer.BaseLayer.Model = this.m_manager.FindModel(compositeLayer.BasePath);
                        compositeLayer.SecondaryLayer = new EFDC.EE_Surface(0);
                        compositeLayer.SecondaryLayer.Model = this.m_manager.FindModel(compositeLayer.SecondPath);
                        current.ViewLayer = compositeLayer;
                    }
                }
                // A profile whose layer has no parameter keeps the title read from the file.
                if (((EFDC_Layer)current.ViewLayer).Parameter != null)
                {
                    current.Title = current.GetName(this.VPSlice, this.m_model);
                }
            }
            this.m_profiles = this.m_chart.Profiles;
        }

        /// <summary>
        /// Tag is refreshed just before each ShowHelp call, so it matches the current VPSlice
        /// value: "Surface Profiles" when it is true and "Vertical Profiles" otherwise.
        /// </summary>
        private void SetHelpTag()
        {
            if (this.VPSlice)
            {
                base.Tag = "Surface Profiles";
                return;
            }
            base.Tag = "Vertical Profiles";
        }
        private void frmLProfile_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            this.SetHelpTag();
            CommonLib.ShowHelp(this);
        }
        private void frmLProfile_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            this.SetHelpTag();
            Control control = (Control)sender;
            CommonLib.ShowHelp(this);
            // Setting Handled stops Windows Forms from passing the help request on to the parent
            // controls.
            hlpevent.Handled = true;
        }

        private void chkUserRange_CheckedChanged(object sender, EventArgs e)
        {
            // The user-range label and box are enabled only while the box is checked.
            if (this.chkUserRange.Checked)
            {
                this.lblUserRange.Enabled = true;
                this.txtUserRange.Enabled = true;
                return;
            }
            this.lblUserRange.Enabled = false;
            this.txtUserRange.Enabled = false;
        }

        private void chkUseTolerance_CheckedChanged(object sender, EventArgs e)
        {
            // The tolerance controls are only greyed out here. cboParameter_SelectedIndexChanged
            // still reads txtTolerance when the box is unchecked.
            if (this.chkUseTolerance.Checked)
            {
                this.lblTolerance.Enabled = true;
                this.txtTolerance.Enabled = true;
                return;
            }
            this.lblTolerance.Enabled = false;
            this.txtTolerance.Enabled = false;
        }

        private void cboToxic_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void cboCompareModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen model is kept for cboParameter_SelectedIndexChanged, which uses it only
            // when chkCompare is checked.
            this.m_modelCompare = (EFDC.Model)this.cboCompareModel.SelectedItem;
        }

        private void objDump_CheckedChanged(object sender, EventArgs e)
        {
            // The compare-model picker follows chkCompare.
            this.cboCompareModel.Enabled = this.chkCompare.Checked;
            this.lblCompareModel.Enabled = this.chkCompare.Checked;
        }
        private void cntFloating_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box disables the unit panel. The unit list is refilled either way: set
            // 0 for BiomassRate and set 1 for any other parameter.
            this.pnlBioUnit.Enabled = !this.cntFloating.Checked;
            int id = this.m_parameter.ID == EFDC.Parameters.BiomassRate ? 0 : 1;
            this.FillBioUnitOptions(id);
        }

        private void cntBiomass_CheckedChanged(object sender, EventArgs e)
        {
            this.pnlBioUnit.Enabled = !this.cntBiomass.Checked;
            int id = this.m_parameter.ID == EFDC.Parameters.BiomassRate ? 0 : 1;
            this.FillBioUnitOptions(id);
        }

        /// <summary>
        /// Id 0 lists the two biomass rate units and id 1 lists the three density units. Each entry
        /// maps the enum value to its description text.
        /// </summary>
        private void FillBioUnitOptions(int id = 0)
        {
            Dictionary<EFDC.WQBioUnitOptions, string> dictionary = new Dictionary<EFDC.WQBioUnitOptions, string>();
            if (id == 0)
            {
                dictionary.Add(EFDC.WQBioUnitOptions.biomass_grow, Utilities.GetDescription(EFDC.WQBioUnitOptions.biomass_grow));
                dictionary.Add(EFDC.WQBioUnitOptions.biomass_decay, Utilities.GetDescription(EFDC.WQBioUnitOptions.biomass_decay));
            }
            else if (id == 1)
            {
                dictionary.Add(EFDC.WQBioUnitOptions.SAV_DD, Utilities.GetDescription(EFDC.WQBioUnitOptions.SAV_DD));
                dictionary.Add(EFDC.WQBioUnitOptions.FBMAG_DD, Utilities.GetDescription(EFDC.WQBioUnitOptions.FBMAG_DD));
                dictionary.Add(EFDC.WQBioUnitOptions.SFBMAG_DD, Utilities.GetDescription(EFDC.WQBioUnitOptions.SFBMAG_DD));
            }
            // Clearing DataSource first forces the combo to rebind to the new dictionary.
            this.cboBioUnit.DataSource = null;
            this.cboBioUnit.DataSource = new BindingSource(dictionary, null);
            // The combo shows the description (Value) and holds the enum value (Key), and the
            // first entry is selected after each refill.
            this.cboBioUnit.DisplayMember = "Value";
            this.cboBioUnit.ValueMember = "Key";
            this.cboBioUnit.SelectedIndex = 0;
        }
    }
}
