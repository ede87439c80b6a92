/*
 * A Windows Forms dialog for picking a quantity group, a parameter and a time step from a model's
 * results, then either adding a new display layer or replacing the selected one in a 2D or 3D
 * view. The constructor binds the group list (3D or 2DH groups) and the list of other models that
 * can be compared. Changing the group rebinds the parameter list, resets isDataReady and starts
 * the background worker; UpdateTimeControls then maps m_time onto the time scroll bar and enables
 * the modify box. btnApply_Click reads the options, builds or reuses an EFDC_Layer through
 * EFDC_Layers or the composite-layer helpers, then redraws the parent view. m_group, m_par,
 * m_Times and m_update are the state these handlers share.
 */
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmViewOpt : Form
    {
        /// <summary>
        /// Assigned only when the parent form is a frmView2D; otherwise it stays null.
        /// </summary>
        protected frmView2D m_view2D;

        /// <summary>
        /// Assigned by casting the parent, and only when the constructor's isView3D flag is true.
        /// </summary>
        protected frmView3D m_view3D;

        protected Form m_parent;

        protected ModelManager m_manager;

        protected Model m_model;

        protected Model m_modelCompare;

        protected LayerControl m_control;

        protected EFDCLayerManager m_layers;

        /// <summary>
        /// Time values of the model's results. The constructor fills it from the manager, and
        /// LoadTimes later replaces it for the chosen parameter. UpdateTimeControls and
        /// btnApply_Click index into it with the scroll bar position.
        /// </summary>
        protected double[] m_Times;

        /// <summary>
        /// The time this dialog was opened with. UpdateTimeControls looks it up in m_Times to place
        /// the scroll bar.
        /// </summary>
        protected double m_time;

        /// <summary>
        /// Position of m_time within m_Times, as found by FindTime. It is set only while the value
        /// is in range.
        /// </summary>
        protected int m_timeIdx;

        /// <summary>
        /// True when applying should replace the selected layer, false when it should add a new
        /// one. SetLayerControls forces it to false.
        /// </summary>
        protected bool m_update;

        protected Group m_group;

        protected Parameter m_par;

        private bool isView3D;

        /// <summary>
        /// Stops LoadTimes from reloading m_Times once they are loaded. Each group or water-quality
        /// parameter change clears it before the worker restarts.
        /// </summary>
        private bool isDataReady;

        public double[] TimeArray;

        /// <summary>
        /// The layer built by the last Apply. It is null when Apply produced no EFDC_Layer.
        /// </summary>
        public EFDC_Layer Layer;

        private IContainer components;

        private Label lblGroup;

        private ComboBox cboGroup;

        private Label lblParameter;

        private ComboBox cboParameter;

        private Label lblModel;

        private GroupBox m_ModifyGroupBox;

        private TextBox txtTime;

        private CheckBox cbxUseChosenTime;

        private HScrollBar tbrTimes;

        private GroupBox grpOption;

        private TextBox txtElevDepthValue;

        private ComboBox cboOption;

        private Label lblOption;

        private CheckBox cbxUseChosenLayer;

        private NumericUpDown nudWP5MinThickness;

        private Label lblThickness;

        private Button btnApply;

        private GroupBox grpScale;

        private ComboBox cboScale;

        private Label lblScale;

        private ComboBox cboDigits;

        private Label lblDigits;

        private Button btnClose;

        private GroupBox grpDisplayLimit;

        private TextBox txtDisplayLimit;

        private Label lblDisplayLimit;

        private CheckBox chkDisplayLimit;

        private GroupBox grpCellIndices;

        private NumericUpDown nudSkipJ;

        private Label lblSkipJ;

        private NumericUpDown nudSkipI;

        private Label lblSkipI;

        private CheckBox chkNorth;

        private CheckBox chkEast;

        private RadioButton rdoRIGHT;

        private RadioButton rdoLEFT;

        private RadioButton rdoMIDDLE;

        private GroupBox grpSedimentFlux;

        private TextBox txtCritical;

        private TextBox txtAgitated;

        private Label lblCritical;

        private Label lblAgitated;

        private CheckBox chkAllOptions;

        private GroupBox grpInfo;

        private Label lblInfo;

        private Button btnPrevious;

        private Button btnNext;

        private ImageList imageList1;

        private GroupBox grpRating;

        private Label lblRating;

        private CheckBox chkRating;

        private ComboBox cboRating;

        private Label lblRatingValue;

        private GroupBox grpLayerOption;

        private Label lblLayerOption;

        private ComboBox cboLayerOption;

        private GroupBox grpNewTime;

        private Label lblNewTime;

        private TextBox txtNewTime;

        private GroupBox grpDisplayMode;

        private RadioButton rdoDisplayMode1;

        private RadioButton rdoDisplayMode2;

        private RadioButton rdoDisplayMode3;

        private RadioButton rdoDisplayMode4;

        private TextBox txtDisplayModeValue;

        private Label lblDisplayModeValue;

        private BackgroundWorker backgroundWorker1;

        private GroupBox grpDataset;

        private ComboBox cboDataset;

        private GroupBox grpCompareOption;

        private RadioButton rdoCompareOption1;

        private RadioButton rdoCompareOption2;

        private RadioButton rdoCompareOption3;

        private TextBox txtCompareValue;

        private Label lblCompareValue;

        private GroupBox grpIrradiance;

        private Label lblIrradiance;

        private TextBox txtdiral;

        private CheckBox chkCompare;

        private ComboBox cboCompareModel;

        private TextBox txtModel;

        private Label lblRunID;

        private CheckBox rdo2DH;

        private GroupBox grpSettings;

        private ComboBox cboSetting1;

        private ComboBox cboSetting2;

        private Label lblSetting1;

        private Label lblSetting2;

        private CheckBox chkSetting1;

        private CheckBox chkSetting2;

        public frmViewOpt(Form parent, ModelManager manager, double time, Model model, LayerControl control, EFDCLayerManager layers, bool update, bool isView3D = false)
        {
            this.InitializeComponent();
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            backgroundWorker1.Dispose();
            // Progress reporting is switched on so the ProgressChanged handler can be raised while
            // the worker runs.
            backgroundWorker1.DoWork += new DoWorkEventHandler(this.backgrounWorker_DoWork);
            backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(this.backGroundWorker_ProgressChanged);
            backgroundWorker1.WorkerReportsProgress = true;
            if (parent is frmView2D)
            {
                this.m_view2D = (frmView2D)parent;
            }
            this.isView3D = isView3D;
            if (isView3D)
            {
                this.m_view3D = (frmView3D)parent;
            }
            this.m_parent = parent;
            this.m_manager = manager;
            this.m_control = control;
            this.m_layers = layers;
            this.m_update = update;
            this.m_model = model;
            this.m_time = time;
            this.m_Times = this.m_manager.GetTimes(model);
            this.txtModel.Text = this.m_model.RunID;
            // A BindingSource over a Dictionary yields KeyValuePair items, so "Value" shows the
            // group's text and "Key" gives the Group enum as SelectedValue.
            Dictionary<Group, string> dictionary = (isView3D ? this.m_model.Parameters.QuantityGroups3D() : this.m_model.Parameters.QuantityGroups2DH());
            this.cboGroup.DataSource = new BindingSource(dictionary, null);
            this.cboGroup.DisplayMember = "Value";
            this.cboGroup.ValueMember = "Key";
            // Builds the list of candidate comparison models from every loaded model except the
            // current one, matched by reference. With a single loaded model the list is empty.
            List<object> list = new List<object>();
            foreach (Model model2 in this.m_manager.Models)
            {
                if (model2 != model)
                {
                    list.Add(model2);
                }
            }
            this.cboCompareModel.DataSource = list;
            this.chkCompare.Checked = false;
            // Comparing is only offered when at least two models are loaded. Because chkCompare
            // starts unchecked, the model combo starts disabled.
            this.chkCompare.Enabled = this.m_manager.Models.Count > 1;
            this.cboCompareModel.Enabled = this.chkCompare.Checked;
            // The "&" makes Alt+A an accelerator for adding. In update mode the button just
            // confirms.
            this.btnApply.Text = (this.m_update ? "OK" : "&Add a layer");
            // When a new layer is being added, the time cannot be moved before a group is chosen.
            if (!this.m_update)
            {
                this.tbrTimes.Enabled = false;
                this.txtTime.Enabled = false;
            }
            // The 2DH option starts checked but is only enabled while comparing, so it begins
            // disabled.
            this.rdo2DH.Checked = true;
            this.rdo2DH.Enabled = this.chkCompare.Checked;
            // Default time for the Fields group. btnApply_Click reads this box instead of the
            // scroll bar for that group.
            this.txtNewTime.Text = this.m_model.Timing.TBEGIN.ToString();
        }

        /// <summary>
        /// Switches the dialog to add mode and fills the controls from a copy of the selected
        /// layer. The copy is a new layer object numbered one past the current layer count, so the
        /// selected layer itself is not altered. The type tests run in order, so the first type
        /// that matches decides the branch. EFDC_Layer is tested last.
        /// </summary>
        public void SetLayerControls()
        {
            if (this.m_control == null)
            {
                // With no layer control there is no selected layer to copy, so the dialog keeps
                // its current settings.
                return;
            }
            _ = this.m_control.LayerIndex;
            this.m_update = false;
            this.btnApply.Text = "&Add a layer";
            if (this.m_control.SelectedLayer is LPTLayer)
            {
                LPTLayer lPTLayer = new LPTLayer(this.m_layers.Layers.Count + 1, this.m_model);
                lPTLayer.UpdateSetting(this.m_control.SelectedLayer as LPTLayer);
                lPTLayer.Model = this.m_model;
                this.LoadLayerSettings(lPTLayer);
            }
            else if (this.m_control.SelectedLayer is EE_Surface)
            {
                EE_Surface eE_Surface = new EE_Surface(this.m_layers.Layers.Count + 1);
                eE_Surface.UpdateSetting(this.m_control.SelectedLayer as EE_Surface);
                this.LoadLayerSettings(eE_Surface);
                // A selected CompositeLayer that also matches EE_Surface turns on comparison mode.
                if (this.m_control.SelectedLayer is CompositeLayer)
                {
                    this.chkCompare.Checked = true;
                }
            }
            else if (this.m_control.SelectedLayer is EE_Vector2D)
            {
                EE_Vector2D eE_Vector2D = new EE_Vector2D(this.m_layers.Layers.Count + 1);
                eE_Vector2D.UpdateSetting(this.m_control.SelectedLayer as EE_Vector2D);
                this.LoadLayerSettings(eE_Vector2D);
            }
            else if (this.m_control.SelectedLayer is CVL_Grid)
            {
            }
            else if (this.m_control.SelectedLayer is EE_CellIndices)
            {
                // Cell-index layers are not loaded through LoadLayerSettings. Their mode, skip
                // counts and edge flags are copied straight into the dedicated controls instead.
                GridCellIndices grdElem = new GridCellIndices(this.m_model);
                EE_CellIndices eE_CellIndices = new EE_CellIndices(this.m_layers.Layers.Count + 1, this.m_model.Grid, grdElem);
                eE_CellIndices.UpdateSetting(this.m_control.SelectedLayer as EE_CellIndices);
                this.ChangeCV_Parameter(eE_CellIndices.Parameter);
                // ShowI maps to the left radio button and ShowJ to the right one. Every other mode
                // selects the middle one.
                if (eE_CellIndices.DisplayMode == CellIndices.ShowI)
                {
                    this.rdoLEFT.Checked = true;
                }
                else if (eE_CellIndices.DisplayMode == CellIndices.ShowJ)
                {
                    this.rdoRIGHT.Checked = true;
                }
                else
                {
                    this.rdoMIDDLE.Checked = true;
                }
                this.nudSkipI.Value = eE_CellIndices.SkipI;
                this.nudSkipJ.Value = eE_CellIndices.SkipJ;
                this.chkEast.Checked = eE_CellIndices.ShowEast;
                this.chkNorth.Checked = eE_CellIndices.ShowSouth;
            }
            else if (this.m_control.SelectedLayer is EFDC_Layer)
            {
                EFDC_Layer eFDC_Layer = new EFDC_Layer(this.m_layers.Layers.Count + 1);
                eFDC_Layer.UpdateSetting(this.m_control.SelectedLayer as EFDC_Layer);
                this.LoadLayerSettings(eFDC_Layer);
            }
        }

        /// <summary>
        /// Rebinds the parameter list for the newly selected group, then reloads the time list in
        /// the background. While the times load, the modify box stays disabled.
        /// </summary>
        private void cboGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cboGroup.SelectedItem == null)
            {
                // Clearing the parameter source leaves nothing stale to apply when no group is
                // selected.
                this.cboParameter.DataSource = null;
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            this.m_group = this.getGroup();
            BindLayerOption(this.m_group);
            if (this.m_group == Group.Output)
            {
                // The Output group takes its parameters from the result output array rather than
                // from the quantity catalogue.
                this.cboParameter.DataSource = this.m_model.Results.OutputArray.ListArray;
            }
            else if (this.m_group == Group.SedimentFlux)
            {
                List<Parameter> dataSource = (this.isView3D ? this.m_model.Parameters.GetQuatities(this.m_group, Parameter.VIEW_3D) : this.m_model.Parameters.GetQuatities(this.m_group, Parameter.VIEW_2DH));
                this.cboParameter.DataSource = dataSource;
                // Preselects the water-depth parameter. If it is absent, FindIndex returns -1,
                // which leaves the combo with no selection.
                this.cboParameter.SelectedIndex = dataSource.FindIndex((Parameter a) => a.ID == Parameters.WaterDepth);
            }
            else
            {
                List<Parameter> dataSource2 = (this.isView3D ? this.m_model.Parameters.GetQuatities(this.m_group, Parameter.VIEW_3D) : this.m_model.Parameters.GetQuatities(this.m_group, Parameter.VIEW_2DH));
                this.cboParameter.DataSource = dataSource2;
                // Only groups other than Output and SedimentFlux go through OnGroupChanged. For
                // water quality, that call may start the worker before the call below does.
                this.OnGroupChanged(sender, e);
            }
            this.m_par = this.getParameter();
            // Disabled until UpdateTimeControls finds the current time in the loaded list.
            this.m_ModifyGroupBox.Enabled = false;
            // Cleared so that LoadTimes fetches times for the new group instead of returning
            // early.
            isDataReady = false;
            if (!backgroundWorker1.IsBusy)
            {
                backgroundWorker1.RunWorkerAsync();
            }
            else
            {
                // While the worker is still running from an earlier change, the scroll bar is
                // refreshed from the times already held.
                UpdateTimeControls();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Fetches the parameter's time list once per reset of isDataReady. The NaN time argument
        /// is passed through to GetTimes, which also writes m_timeIdx.
        /// </summary>
        private void LoadTimes(Parameters parameter)
        {
            if (isDataReady)
            {
                return;
            }
            this.m_Times = this.m_model.GetTimes(parameter, double.NaN, out this.m_timeIdx);
            isDataReady = true;
        }

        /// <summary>
        /// Places the scroll bar on m_time within m_Times, using the time-array tolerance for the
        /// match. For example, with five times and a match at index 2, the range becomes 0..4, the
        /// bar sits at 2 and the box shows m_Times[2]. When there is no match, the controls keep
        /// their old values and the modify box stays disabled.
        /// </summary>
        private void UpdateTimeControls()
        {
            this.m_timeIdx = this.m_model.Results.FindTime(this.m_Times, this.m_time, this.m_model.Manager.TimeArray.Tolerance);
            if (this.m_Times != null && this.m_timeIdx >= 0 && this.m_timeIdx < this.m_Times.Length)
            {
                this.tbrTimes.Minimum = 0;
                this.tbrTimes.Maximum = this.m_Times.Length - 1;
                this.tbrTimes.Value = this.m_timeIdx;
                this.txtTime.Text = this.m_Times[this.m_timeIdx].ToString();
                this.m_ModifyGroupBox.Enabled = true;
            }
        }

        /// <summary>
        /// Refreshes the parameter and which layer controls are visible. Only water-quality
        /// parameters trigger a new background time load, since other groups rely on the load
        /// started by the group change.
        /// </summary>
        private void OnGroupChanged(object sender, EventArgs e)
        {
            this.m_par = this.getParameter();
            if (this.m_par == null)
            {
                return;
            }
            UpdateLayerControlVisible(this.m_par);
            if (this.m_group != Group.WaterQuality)
            {
                return;
            }
            this.Cursor = Cursors.WaitCursor;
            this.m_ModifyGroupBox.Enabled = false;
            isDataReady = false;
            if (!backgroundWorker1.IsBusy)
            {
                backgroundWorker1.RunWorkerAsync();
            }
            else
            {
                UpdateTimeControls();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows the single input that the chosen option needs. The thickness spinner and the
        /// elevation/depth text box are shared between options, and only the label text changes.
        /// Everything is hidden first, so groups not listed here end with no extra input.
        /// </summary>
        private void cboOption_SelectedValue(object sender, EventArgs e)
        {
            this.lblThickness.Visible = false;
            this.nudWP5MinThickness.Visible = false;
            this.txtElevDepthValue.Visible = false;
            switch (this.m_group)
            {
                case Group.BedProperties:
                    // A SelectedValue that is not a BedOption, for example while the combo is
                    // being rebound, leaves all extra inputs hidden.
                    if (!(this.cboOption.SelectedValue is BedOption))
                    {
                        return;
                    }
                    BedOption bedOption = (BedOption)this.cboOption.SelectedValue;
                    if (bedOption == BedOption.WP5MIN)
                    {
                        this.lblThickness.Visible = true;
                        this.lblThickness.Text = "Minimum Thickness";
                        this.nudWP5MinThickness.Visible = true;
                    }
                    else if (bedOption == BedOption.TZ || bedOption == BedOption.PZ || bedOption == BedOption.CMUD)
                    {
                        this.lblThickness.Visible = true;
                        this.lblThickness.Text = "Elevation";
                        this.txtElevDepthValue.Visible = true;
                    }
                    return;
                // These groups fall through to the shared handling below, which accepts either
                // water-column or bed options.
                case Group.Hydrodynamics:
                case Group.Thermal:
                case Group.WaterColumn:
                case Group.Salinity:
                case Group.Dye:
                case Group.SedimentFlux:
                case Group.SedimentBed:
                case Group.Output:
                    break;
                default:
                    return;
            }
            // A bed option can also appear under these groups. The same WP5MIN and elevation rules
            // apply to it as under BedProperties.
            if (!(this.cboOption.SelectedValue is WCOption))
            {
                if (this.cboOption.SelectedValue is BedOption)
                {
                    BedOption bedOption2 = (BedOption)this.cboOption.SelectedValue;
                    if (bedOption2 == BedOption.WP5MIN)
                    {
                        this.lblThickness.Visible = true;
                        this.lblThickness.Text = "Minimum Thickness";
                        this.nudWP5MinThickness.Visible = true;
                    }
                    else if (bedOption2 == BedOption.TZ || bedOption2 == BedOption.PZ || bedOption2 == BedOption.CMUD)
                    {
                        this.lblThickness.Visible = true;
                        this.lblThickness.Text = "Elevation";
                        this.txtElevDepthValue.Visible = true;
                    }
                }
                return;
            }
            WCOption wCOption2 = (WCOption)this.cboOption.SelectedValue;
            if (wCOption2 == WCOption.WD)
            {
                this.lblThickness.Visible = true;
                this.lblThickness.Text = "Minimum Thickness";
                this.nudWP5MinThickness.Visible = true;
            }
            else if (wCOption2 == WCOption.FixedElevation)
            {
                this.lblThickness.Visible = true;
                this.lblThickness.Text = "Elevation";
                this.txtElevDepthValue.Visible = true;
            }
            else if (wCOption2 == WCOption.FixedDepth)
            {
                this.lblThickness.Visible = true;
                this.lblThickness.Text = "Depth";
                this.txtElevDepthValue.Visible = true;
            }
        }

        /// <summary>
        /// Builds the layer described by the controls and either replaces the selected layer
        /// (update mode) or adds a new one. It then redraws the layer and its view. Cell indices
        /// take their own path. Other parameters go through the 2D or 3D branch, and each of those
        /// splits again into comparison (composite layer) or single-model layers.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            bool flag = true;
            if (this.m_model == null || this.m_parent == null)
            {
                this.Cursor = Cursors.Default;
                return;
            }
            // A new layer is numbered one past the number of layers already shown.
            int index = this.m_control.Layers.Count + 1;
            // Non-numeric text makes TryParse write 0 into the model's irradiance depth.
            _ = float.TryParse(this.txtdiral.Text, out this.m_model.IrradianceDepth);
            EFDC_Layer eFDC_Layer = null;
            // flag false means the selected layer is updated in place; a changed parameter drops
            // the reuse and ReplaceLayer_2D is given flag true.
            if (this.m_update && this.m_control.SelectedLayer is EFDC_Layer)
            {
                eFDC_Layer = (EFDC_Layer)this.m_control.SelectedLayer;
                if (eFDC_Layer.Parameter != this.m_par)
                {
                    eFDC_Layer = null;
                }
                else
                {
                    flag = false;
                }
            }
            // The start time is kept as a fallback when the scroll bar position lies outside the
            // loaded time list.
            double now = this.m_model.Timing.TBEGIN;
            int num = this.tbrTimes.Value;
            if (this.m_Times != null && this.tbrTimes.Value < this.m_Times.Length)
            {
                now = this.m_Times[this.tbrTimes.Value];
            }
            int dpArray = 0;
            float tolerance = 0f;
            int agitated = 0;
            float critical = 0f;
            if (this.m_group == Group.SedimentFlux)
            {
                GetWQOption(out agitated, out critical);
            }
            // Cell indices are built the same way in 2D and 3D, and always as a new object, so
            // flag is forced back to true.
            if (this.m_par.ID == Parameters.CellIndices)
            {
                flag = true;
                EE_CellIndices l_Param = null;
                CellIndices mode = getCellIndices();
                // l_Param starts null and is passed by reference to receive the layer. The radio,
                // skip and edge controls define what it displays.
                EFDC_Layers.UpdateIndicesLayer(index, this.m_model, this.m_par.ID, ref l_Param, mode, (int)this.nudSkipI.Value, (int)this.nudSkipJ.Value, this.chkEast.Checked, this.chkNorth.Checked);
                l_Param.FixedTime = this.cbxUseChosenTime.Checked;
                l_Param.FixedLayer = this.cbxUseChosenLayer.Checked;
                if (this.m_update)
                {
                    ReplaceLayer_2D(l_Param, flag);
                }
                else
                {
                    AddLayer_3D(l_Param);
                }
            }
            else if (!isView3D)
            {
                getSpecialConditions(ref dpArray, ref tolerance);
                int userScale = ComboBoxValue();
                int n_duff = 0;
                int exp = 0;
                GetCoverType(ref n_duff, ref exp);
                int p_disLim = GetToxicOption();
                // When the water-surface output is not ready, time index 0 is used whatever the
                // scroll bar shows.
                if (this.m_model.Results != null && !this.m_model.Results.IsOutputWSReady)
                {
                    num = 0;
                }
                int c_selected = 0;
                float r_value = 0f;
                if (this.m_group == Group.Rating)
                {
                    GetRatingAttribute(ref c_selected, ref r_value);
                    // When a reused rating layer exists, its stored layer option replaces the
                    // value read from the special-conditions controls.
                    if (eFDC_Layer != null)
                    {
                        dpArray = eFDC_Layer.LayerOption;
                    }
                }
                if (this.m_par.Group == Group.Fields)
                {
                    // Fields layers take their time from the typed box instead of the scroll bar.
                    now = Utilities.ParseDbl(this.txtNewTime.Text, now, "");
                }
                if (this.chkCompare.Checked && this.m_modelCompare != null)
                {
                    if (eFDC_Layer != null)
                    {
                        // The reused layer's user-changed mark is cleared before it is rebuilt
                        // from the dialog settings.
                        eFDC_Layer.IsUserChanged = false;
                    }
                    eFDC_Layer = CreateCompositeLayer(index, this.m_par.ID, now, num, dpArray, tolerance, userScale, n_duff, exp, p_disLim, agitated, critical, c_selected, r_value, this.m_view2D.diag, useBeltaVia: false);
                    if (eFDC_Layer != null)
                    {
                        eFDC_Layer.FixedTime = this.cbxUseChosenTime.Checked;
                        eFDC_Layer.FixedLayer = this.cbxUseChosenLayer.Checked;
                        if (this.m_update)
                        {
                            // In update mode the composite layer's modify-data event is wired to
                            // the 2D view's edit handler before the layer replaces the selected
                            // one.
                            eFDC_Layer.OnModifyData += new EventHandler<EventArgs>(this.m_view2D.EditLayer_Click);
                            ReplaceLayer_2D(eFDC_Layer, flag);
                        }
                        else
                        {
                            AddLayer_3D(eFDC_Layer);
                        }
                    }
                }
                else
                {
                    if (eFDC_Layer != null)
                    {
                        eFDC_Layer.IsUserChanged = false;
                    }
                    // eFDC_Layer is passed by reference, so a reused layer or null goes in, and
                    // the layer to show comes back. The null check below covers the case where
                    // none is produced.
                    EFDC_Layers.ChangeViewOptions(index, this.m_model, this.m_par.ID, now, num, dpArray, tolerance, ref eFDC_Layer, userScale, n_duff, exp, p_disLim, agitated, critical, c_selected, r_value, this.m_view2D.diag, checkLayer: false, false);
                    if (eFDC_Layer != null)
                    {
                        eFDC_Layer.FixedTime = this.cbxUseChosenTime.Checked;
                        eFDC_Layer.FixedLayer = this.cbxUseChosenLayer.Checked;
                        if (this.m_update)
                        {
                            ReplaceLayer_2D(eFDC_Layer, flag);
                        }
                        else
                        {
                            AddLayer_3D(eFDC_Layer);
                        }
                    }
                }
            }
            else if (isView3D)
            {
                // Mirrors the 2D branch, except that the 3D viewer is passed and the diagram
                // argument is null.
                getSpecialConditions(ref dpArray, ref tolerance);
                int userScale = ComboBoxValue();
                int n_duff = 0;
                int exp = 0;
                GetCoverType(ref n_duff, ref exp);
                int p_disLim = GetToxicOption();
                if (this.m_model.Results != null && !this.m_model.Results.IsOutputWSReady)
                {
                    num = 0;
                }
                if (this.m_group == Group.SedimentFlux)
                {
                    GetWQOption(out agitated, out critical);
                }
                int c_selected = 0;
                float r_value = 0f;
                if (this.m_group == Group.Rating)
                {
                    GetRatingAttribute(ref c_selected, ref r_value);
                    if (eFDC_Layer != null)
                    {
                        dpArray = eFDC_Layer.LayerOption;
                    }
                }
                if (this.m_par.Group == Group.Fields)
                {
                    now = Utilities.ParseDbl(this.txtNewTime.Text, now, "");
                }
                if (this.chkCompare.Checked && this.m_modelCompare != null)
                {
                    eFDC_Layer = CreateCompositeLayerVolume(index, this.m_par.ID, now, num, dpArray, tolerance, userScale, n_duff, exp, p_disLim, agitated, critical, c_selected, r_value, null, useBeltaVia: false);
                    if (eFDC_Layer != null)
                    {
                        eFDC_Layer.FixedTime = this.cbxUseChosenTime.Checked;
                        eFDC_Layer.FixedLayer = this.cbxUseChosenLayer.Checked;
                        if (this.m_update)
                        {
                            // In update mode the composite volume layer's modify-data event goes
                            // to the 3D view's edit handler.
                            eFDC_Layer.OnModifyData += new EventHandler<EventArgs>(this.m_view3D.EditLayer_Click);
                            ReplaceLayer_2D(eFDC_Layer, flag);
                        }
                        else
                        {
                            AddLayer_3D(eFDC_Layer);
                        }
                    }
                }
                else
                {
                    if (eFDC_Layer != null)
                    {
                        eFDC_Layer.IsUserChanged = false;
                    }
                    EFDC_Layers.ChangeViewOptions3D(this.m_view3D.Viewer, index, this.m_model, this.m_par.ID, now, num, dpArray, tolerance, ref eFDC_Layer, userScale, n_duff, exp, p_disLim, agitated, critical, c_selected, r_value, null, checkLayer: false, false);
                    if (eFDC_Layer != null)
                    {
                        eFDC_Layer.FixedTime = this.cbxUseChosenTime.Checked;
                        eFDC_Layer.FixedLayer = this.cbxUseChosenLayer.Checked;
                        if (this.m_update)
                        {
                            ReplaceLayer_2D(eFDC_Layer, flag);
                        }
                        else
                        {
                            AddLayer_3D(eFDC_Layer);
                        }
                    }
                }
            }
            // Both the layer and its parent view are redrawn, so the change appears at once. A
            // cell-indices result is held in l_Param, so it does not pass through this step.
            if (eFDC_Layer != null)
            {
                eFDC_Layer.ReDraw();
                if (!isView3D)
                {
                    this.m_view2D.ReDraw();
                }
                else
                {
                    this.m_view3D.ReDraw(true);
                }
            }
            // Callers read the resulting layer here. It is null when no EFDC_Layer was built or
            // reused.
            this.Layer = eFDC_Layer;
            this.Cursor = Cursors.Default;
        }

        private void OnModelChanged(object sender, EventArgs e)
        {
        }
    }
}
