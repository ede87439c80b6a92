/*
 * A Windows Forms dialog that sets up lateral profiles or vertical slices of a model. The user
 * picks the draping method (drape file, layers or interpolated layers), profiles, quantity group
 * and quantity, time step, bed parameter and an optional comparison model. The constructor takes
 * its starting settings and profile list from the parent chart when one is given, and from the
 * model otherwise. It then fills the comparison and quantity group lists and lays out the group
 * boxes. Time state is shared between LoadTimes, which fills m_Times once, and UpdateTimeControls,
 * which moves the scroll bar and text box to m_time.
 */
using System;
using System.Linq;
using System.Timers;
using System.Collections.Generic;
using System.Windows.Forms;
using EVRALIX.EFDC;
using EVRALIX;

namespace EVRALIX.EE
{
    public partial class frmLProfile : System.Windows.Forms.Form
    {
        #region Auto properties
        // model
        protected Model m_model;
        protected Model m_modelCompare;
        public List<Cell> ListCells;
        // layers
        private List<EFDC_Layer> m_layers = new List<EFDC_Layer>();
        /// <summary>
        /// The draping method is coded as 0 = drape file, 1 = layers and 2 = interpolate, as the
        /// LPOpt setter maps it. The default 1 selects layers.
        /// </summary>
        private EFDC_Layer m_selectedLayer;
        private int m_lpOpt = 1;
        private int m_ijin = 1;
        // string
        private string m_title = "No";
        /// <summary>
        /// Writing this public field directly leaves txtDrapeFile unchanged; only the Drapfile
        /// setter copies the value into the text box.
        /// </summary>
        public string m_drapfile = "";
        public System.Windows.Forms.Form FormPlotting;
        // int
        private int m_rightMargin = 24;
        private int m_groupSpacing = 6;
        private int m_rowOffset = 45;
        // object
        private List<ChartProfile> m_profiles = new List<ChartProfile>();
        private ChartProfile m_currentProfile;
        private EVRALIX.EFDC.Parameter.Parameter m_parameter;
        // boolean
        private bool m_changed = false;
        // dll
        private EFDCChart m_chart;

        #endregion Auto properties

        #region Public Fields
        /// <summary>
        /// Selector for user pulli selected profile
        /// </summary>
        public int SelPrf;
        #endregion

        #region Time Fields
        protected ModelManager m_manager;
        /// <summary>
        /// m_Times is filled once by LoadTimes. m_timeIdx is first set by GetTimes and then
        /// recomputed against m_time in UpdateTimeControls. m_timesLoaded is the guard that stops a
        /// second load.
        /// </summary>
        protected double[] m_Times;
        protected double m_time;
        protected int m_timeIdx;
        protected bool m_update;
        protected Group m_group;
        private bool m_timesLoaded;
        public double[] TimeArray;
        public bool VPSlice;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpMain;
        private System.Windows.Forms.Button btnBrowseDrape;
        private System.Windows.Forms.TextBox txtDrapeFile;
        private System.Windows.Forms.NumericUpDown nudIJin;
        private System.Windows.Forms.Label lblIJin;
        private System.Windows.Forms.RadioButton rbInterpolate;
        private System.Windows.Forms.RadioButton rbLayers;
        private System.Windows.Forms.RadioButton rbDrapeFile;
        private System.Windows.Forms.GroupBox grpLayers;
        private System.Windows.Forms.ListBox lstLayers;
        private System.Windows.Forms.GroupBox grpProfiles;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ContextMenuStrip cmsProfiles;
        private System.Windows.Forms.ToolStripMenuItem cmsItem1;
        private System.Windows.Forms.ToolStripMenuItem cmsItem2;
        private System.Windows.Forms.ToolStripMenuItem cmsItem3;
        private System.Windows.Forms.ToolStripMenuItem cmsItem4;
        private System.Windows.Forms.Button btnDrawAll;
        private System.Windows.Forms.ToolStripMenuItem mnuVerticalSlice;
        private System.Windows.Forms.GroupBox grpOptions;
        private System.Windows.Forms.TextBox txtOptions;
        private System.Windows.Forms.ComboBox cboOptions;
        private System.Windows.Forms.Label lblOptions;
        private System.Windows.Forms.NumericUpDown nudOptions;
        private System.Windows.Forms.Label lblNudOptions;
        private System.Windows.Forms.GroupBox grpExtra;
        private System.Windows.Forms.ComboBox cboExtra;
        private System.Windows.Forms.Label lblExtra;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuItem2;
        private System.Windows.Forms.ToolStripMenuItem mnuItem3;
        private System.Windows.Forms.ToolStripSeparator mnuSeparator;
        private System.Windows.Forms.GroupBox grpBed;
        private System.Windows.Forms.ComboBox cboBedParameter;
        private System.Windows.Forms.GroupBox grpSediment;
        private System.Windows.Forms.ComboBox cboSediment;
        private System.Windows.Forms.Label lblSediment1;
        private System.Windows.Forms.Label lblSediment2;
        private System.Windows.Forms.CheckBox chkSediment;
        private System.Windows.Forms.GroupBox grpParameter;
        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.ComboBox cboGroup;
        private System.Windows.Forms.Label lblQuantity;
        private System.Windows.Forms.ComboBox cboQuantity;
        private System.Windows.Forms.GroupBox grpTime;
        private System.Windows.Forms.Button btnTimePrevious;
        private System.Windows.Forms.Button btnTimeNext;
        private System.Windows.Forms.TextBox txtTime;
        private System.Windows.Forms.CheckBox chkAllTimes;
        private System.Windows.Forms.HScrollBar hsbTime;
        private System.ComponentModel.BackgroundWorker bgWorker;
        private System.Windows.Forms.Button btnHideShow;
        private System.Windows.Forms.ComboBox cboMisc;
        private System.Windows.Forms.GroupBox grpValue;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.GroupBox grpMode;
        private System.Windows.Forms.RadioButton rbMode1;
        private System.Windows.Forms.RadioButton rbMode2;
        private System.Windows.Forms.RadioButton rbMode3;
        private System.Windows.Forms.TextBox txtMode;
        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.Button btnEditProfile;
        private System.Windows.Forms.Button btnDeleteProfile;
        private System.Windows.Forms.Button btnDrawProfile;
        private System.Windows.Forms.Button btnAddPredefined;
        private System.Windows.Forms.Button btnAddUser;
        private System.Windows.Forms.Label lblProfiles;
        private System.Windows.Forms.Button btnMoreOptions;
        private System.Windows.Forms.GroupBox grpStyle;
        private System.Windows.Forms.RadioButton rbStyle1;
        private System.Windows.Forms.RadioButton rbStyle2;
        private System.Windows.Forms.RadioButton rbStyle3;
        private System.Windows.Forms.RadioButton rbStyle4;
        private System.Windows.Forms.TextBox txtStyle;
        private System.Windows.Forms.Label lblStyle;
        private System.Windows.Forms.GroupBox grpResolution;
        private System.Windows.Forms.TextBox txtMaxDXDY;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblResolution;
        private System.Windows.Forms.CheckBox chkResolution;
        private System.Windows.Forms.Label lblRunID;
        private System.Windows.Forms.CheckBox chkDifference;
        private System.Windows.Forms.TextBox txtRunID;
        private System.Windows.Forms.CheckBox chkCompare;
        private System.Windows.Forms.ComboBox cboCompareModel;
        private System.Windows.Forms.Label lblCompareModel;
        private System.Windows.Forms.GroupBox grpCompare;
        private System.Windows.Forms.ComboBox cboCompare1;
        private System.Windows.Forms.ComboBox cboCompare2;
        private System.Windows.Forms.Label lblCompare;
        private System.Windows.Forms.CheckBox chkCompare1;
        private System.Windows.Forms.CheckBox chkCompare2;
        private System.Windows.Forms.Label lblCompare2;
        #endregion Controls

        /// <summary>
        /// Keeps the backing field and the drape file text box in step on every assignment.
        /// </summary>
        public string Drapfile
        {
            get { return m_drapfile; }
            set
            {
                m_drapfile = value;
                txtDrapeFile.Text = m_drapfile;
            }
        }

        /// <summary>
        /// function to sync selected index with SelPrf
        /// </summary>
        public void setSelectedProfile()
        {
            // With an empty list nothing is selected. Otherwise SelPrf is clamped: with 3 items,
            // SelPrf 2 selects index 2, while SelPrf 5 or -1 falls back to index 0. ClearSelected
            // runs first so that, in a multi-select list, only this one entry stays selected.
            if (lstLayers.Items.Count > 0)

            {
                lstLayers.ClearSelected();
                lstLayers.SelectedIndex = SelPrf < lstLayers.Items.Count && SelPrf > 0 ? SelPrf : 0;
            }
        }
        /// <summary>
        /// The getter returns the live list rather than a copy. The setter replaces the list
        /// without calling RefreshProfiles, so the display is not redrawn.
        /// </summary>
        public List<ChartProfile> Profiles
        {
            get { return m_profiles; }
            set { m_profiles = value; }
        }

        /// <summary>
        /// load the model times once
        /// </summary>
        /// <param name="parameters"></param>
        private void LoadTimes(Parameters parameters)
        {
            // After the first successful call, later calls return at once, even when different
            // parameters are passed, and the first set of times is kept.
            if (m_timesLoaded)

            { return; }
            // Passes double.NaN instead of a specific time and receives the starting index through
            // the out argument into m_timeIdx.
            m_Times = m_model.GetTimes(parameters, double.NaN, out m_timeIdx, false, null);
            m_timesLoaded = true;
        }
        /// <summary>
        /// Sync the time controls with the current time
        /// </summary>
        private void UpdateTimeControls()
        {
            // Looks up m_time in m_Times within the manager's time tolerance. When the times are
            // null or the index falls outside the array, the controls stay as they were, and
            // grpTime stays disabled if the constructor disabled it.
            m_timeIdx = m_model.Results.FindTime(m_Times, m_time, m_model.Manager.TimeArray.Tolerance);
            if (m_Times != null && m_timeIdx >= 0 && m_timeIdx < m_Times.Length)
            {
                // Minimum and Maximum are set before Value because ScrollBar.Value throws when it
                // is outside that range. For example, 10 times with an index of 3 give a range of
                // 0..9 and a value of 3.
                hsbTime.Minimum = 0;
                hsbTime.Maximum = m_Times.Length - 1;
                hsbTime.Value = m_timeIdx;
                txtTime.Text = m_Times[m_timeIdx].ToString();
                grpTime.Enabled = true;
            }
        }

        /// <summary>
        /// do nothing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Worker_DoWork(
          object sender,
          System.ComponentModel.DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// do nothing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Worker_RunWorkerCompleted(
          object sender,
          System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }
        /// <summary>
        /// do nothing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Worker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {

        }

        #region Properties and Indexers
        /// <summary>
        /// Layer on whick points are extract
        /// </summary>
        public List<EFDC_Layer> Layers
        {
            get { return m_layers; }
            set
            {
                // Binds the list box to the list itself. Later additions to a plain List do not
                // raise change notifications, so the list box is not refreshed by them.
                m_layers = value;
                lstLayers.DataSource = m_layers;
            }
        }
        /// <summary>
        /// Time idx to slice on
        /// </summary>
        public int TimeIdx
        {
            // Returns 0 when all times are requested; otherwise it returns the scroll bar
            // position.
            get { return (chkAllTimes.Checked) ? 0 : hsbTime.Value; }
        }
        /// <summary>
        /// Drapping method used
        /// </summary>
        public int LPOpt
        {
            get { return m_lpOpt; }
            set
            {
                m_lpOpt = value;
                // Option 0 checks the drape file radio button and refreshes the text box from
                // m_drapfile. For any other value the drape file button is cleared. Only 1 and 2
                // check another button, so a value such as 3 is stored with no draping button set.
                if (m_lpOpt == 0)
                {
                    rbDrapeFile.Checked = true;
                    txtDrapeFile.Text = m_drapfile;
                }
                else
                {
                    rbDrapeFile.Checked = false;
                    if (m_lpOpt == 1)
                    {
                        rbLayers.Checked = true;
                    }
                    else if (m_lpOpt == 2)
                    {
                        rbInterpolate.Checked = true;
                    }
                }
            }
        }
        /// <summary>
        /// Isoparamatric interval used when LPOpt = interpolate layers
        /// </summary>
        public int IJin
        {
            get { return m_ijin; }
            set
            {
                m_ijin = value;
                // NumericUpDown.Value throws ArgumentOutOfRangeException when the value lies
                // outside the control's Minimum and Maximum.
                nudIJin.Value = m_ijin;
            }
        }
        #endregion
        #region Contructors
        public frmLProfile(Model model, ModelManager manager, int timeId, EFDCChart parent = null, bool verslide = false)
        {
            InitializeComponent();
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            bgWorker.Dispose();
            bgWorker.DoWork += Worker_DoWork;
            bgWorker.WorkerReportsProgress = true;
            VPSlice = verslide;
            m_manager = manager;
            m_model = model;
            m_chart = parent;
            m_profiles = new List<ChartProfile>();
            // For each profile of the parent chart, builds a ChartProfile indexed by its position
            // and applies that chart profile's settings to it. The dialog then works on these
            // objects rather than on the chart's own list entries.
            if (m_chart != null)
            {
                for (int i = 0; i < m_chart.Profiles.Count; i++)
                {
                    var profile = new ChartProfile(m_chart, i, m_model);
                    profile.ApplySetting(m_chart.Profiles[i]);
                    this.m_profiles.Add(profile);
                }
            }
            if (m_chart != null)
            {
                // Drapfile is assigned before LPOpt because LPOpt 0 writes m_drapfile into the
                // text box; in the reverse order the text box would show the old path.
                this.Drapfile = m_chart.DrapeFile;
                this.LPOpt = m_chart.LPOpt;
                this.IJin = m_chart.IJin;
            }
            else
            {
                this.Drapfile = m_model.DrapeFile;
                this.LPOpt = m_model.LPOpt;
                this.IJin = m_model.IJin;
            }
            chkResolution.Checked = false;
            txtMaxDXDY.Text = m_model.Grid.GetMaxDXDY().ToString();
            grpTime.Enabled = false;
            txtTime.Text = manager.TimeString();
            txtRunID.Text = m_model.RunID;
            // The comparison list holds every other model of the manager, excluding the current
            // one by reference. The comparison check box is enabled only when the manager has more
            // than one model.
            var models = new List<object>();
            foreach (var item in m_manager.Models)
            {
                if (item != model)
                {
                    models.Add(item);
                }
            }

            cboCompareModel.DataSource = models;
            chkCompare.Checked = false;
            chkCompare.Enabled = m_manager.Models.Count > 1;
            cboCompareModel.Enabled = chkCompare.Checked;
            // Difference is checked by default but stays disabled until comparison is turned on.
            chkDifference.Checked = true;
            chkDifference.Enabled = chkCompare.Checked;

            btnDrawAll.Visible = false;
            // The title depends on the vertical slice flag, and the same flag shows or hides the
            // vertical slice menu item.
            m_title = (verslide ? "Vertical Slice" : "Lateral Profile");
            mnuVerticalSlice.Visible = VPSlice;
            LoadQuantityGroups();
            // For example, a grpMain width of 600 and a grpLayers width of 200 with spacing 6 give
            // grpProfiles a width of 394. The form is then made wide enough to reach the right
            // edge of grpProfiles plus 24 pixels.
            grpProfiles.Width = grpMain.Width - grpLayers.Width - m_groupSpacing;
            Width = grpProfiles.Left + grpProfiles.Width + m_rightMargin;

            btnHideShow.Visible = false;
            SetToolTips();
            RefreshProfiles(m_profiles);
        }
        #endregion Contructors
        #region Methods

        #region Tooltips

        /// <summary>
        /// Set tooltips for graph options
        /// </summary>
        private void SetToolTips()
        {
            // A new ToolTip is created on every call, separate from the designer's toolTip field.
            System.Windows.Forms.ToolTip tips = new System.Windows.Forms.ToolTip();
            tips.SetToolTip(this.btnAddPredefined, "Add predefined profile");
            tips.SetToolTip(this.btnAddUser, "Add user profile");
            tips.SetToolTip(this.btnEditProfile, "Edit selected profile");
            tips.SetToolTip(this.btnDeleteProfile, "Delete selected profile");
            tips.SetToolTip(this.btnDrawProfile, "Draw selected profile");
            tips.SetToolTip(this.btnDrawAll, "Draw all profiles");
            tips.SetToolTip(this.btnHideShow, "Hide/Show options");
            tips.SetToolTip(this.btnMoreOptions, "Additional options");
        }
        #endregion Tooltips
        /// <summary>
        /// return Group from enum selected in the list box
        /// </summary>
        /// <returns></returns>
        private Group GetSelectedGroup()
        {
            // Unboxes the selected item as a KeyValuePair. With no selection, unboxing null throws
            // NullReferenceException, so callers check SelectedItem first.
            return ((KeyValuePair<Group, string>)cboGroup.SelectedItem).Key;
        }
        /// <summary>
        /// return quantity group for combobox
        /// </summary>
        private void LoadQuantityGroups()
        {
            // Without a model the group combo box is left unbound.
            if (m_model == null)
            {
                return;
            }
            if (VPSlice)
            {
                // Vertical slices use the 2DV quantity groups, and lateral profiles use the
                // LProfile groups.
                cboGroup.DataSource = new BindingSource(m_model.Parameters.QuantityGroupsView2DV(), null);
            }
            else
            {
                cboGroup.DataSource = new BindingSource(m_model.Parameters.QuantityGroupsLProfile(), null);
            }
            // "Value" and "Key" are the property names of KeyValuePair: the text is shown to the
            // user, and the key is the Group.
            cboGroup.DisplayMember = "Value";
            cboGroup.ValueMember = "Key";
            GetSelectedGroup();
        }
        /// <summary>
        /// adujust groupbox size to show or not
        /// </summary>
        /// <param name="box"></param>
        /// <param name="above"></param>
        /// <param name="spacing"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        private int PlaceGroupBox(
     GroupBox box,
     GroupBox above,
     int spacing,
     int height = 0)
        {
            // Makes the box visible, optionally resizes it and places it spacing pixels below the
            // box above. It returns the y position for the next control. For example, above.Top
            // 100 and Height 80 with spacing 5 put the box at 185; with a box height of 60 the
            // method returns 250.
            box.Visible = true;
            if (height > 0)
            {
                box.Height = height;
            }
            box.Top = (above.Top + above.Height) + spacing;
            return box.Top + box.Height + spacing;
        }
        /// <summary>
        /// adjust size of the form and index of the controls based on current selection
        /// </summary>
        private void ArrangeLayout()
        {
            int bottomPadding = 3;
            int spacing = 5;
            int titleHeight = 20 + 5;
            // grpOptions is hidden here, but PlaceGroupBox makes it visible again when grpBed is
            // stacked below grpParameter. grpSediment and grpExtra stay hidden.
            grpOptions.Visible = false;
            grpSediment.Visible = false;
            grpExtra.Visible = false;
            grpBed.Left = spacing;
            int top = grpParameter.Top + grpParameter.Height + spacing;
            top = PlaceGroupBox(grpBed, grpParameter, spacing);
            top = PlaceGroupBox(grpOptions, grpBed, spacing);
            btnDrawAll.Top = top;
            btnMoreOptions.Top = top;
            btnClose.Top = top + 35;
            // The form height is the title allowance of 25 plus the last stacked position, the
            // close button height, the spacing and the bottom padding. For example, with top 250
            // and a close button height of 23, the height is 25 + 250 + 23 + 5 + 3 = 306.
            Height = titleHeight + top + btnClose.Height + spacing + bottomPadding;
            cboBedParameter.Items.Clear();
            int bedVersion = 0;
            // The header version of DXDYBED.OUT in the model's work folder decides which bed
            // parameters are listed. When the file is missing the version stays 0. The reader is
            // closed straight after the version is read.
            string path = System.IO.Path.Combine(m_model.WorkPath, "DXDYBED.OUT");
            if (System.IO.File.Exists(path))
            {
                var bedOutput = m_model.Results.OutputBedZLJ;
                bedOutput.Open(path);
                bedVersion = bedOutput.Version;
                bedOutput.Close();
            }
            // NSXD gives the number of bed layers, and one thickness entry and one sediment entry
            // are added per layer.
            int bedLayers = m_model.NSXD;
            // Version 102 lists averaged values, giving 3 + NSXD + 1 + NSXD + 1 entries; for
            // example, NSXD = 2 gives 9 entries.
            if (bedVersion == 102)
            {
                cboBedParameter.Items.Add("Avg., kb=2??");
                cboBedParameter.Items.Add("Avg., DZIC(I,J)");
                cboBedParameter.Items.Add("Avg., HBED(I,J)");
                for (int i = 1; i <= bedLayers; i++)
                {
                    cboBedParameter.Items.Add(string.Format("Avg., DZ(I,J,K={0}) ", i));
                }
                cboBedParameter.Items.Add("Avg., RHO(I,J)");
                for (int j = 1; j <= bedLayers; j++)
                {
                    cboBedParameter.Items.Add(string.Format("Avg., SED(I,J,k={0}) ", j));
                }
                cboBedParameter.Items.Add("Avg., POROS(I,J)");
                cboBedParameter.SelectedIndex = 0;
            }
            else
            {
                // Any other version lists six entries. RHO and POROS are added as well unless the
                // version is 100, so a missing file (version 0) gives eight entries.
                cboBedParameter.Items.Add("DZIC(I,J)");
                cboBedParameter.Items.Add("HBED(I,J)");
                if (bedVersion != 100)
                {
                    cboBedParameter.Items.Add("RHO(I,J)");
                    cboBedParameter.Items.Add("POROS(I,J)");
                }
                cboBedParameter.Items.Add("BELV(I,J)");
                cboBedParameter.Items.Add("DXP(I,J)");
                cboBedParameter.Items.Add("HFR(I,J)");
                cboBedParameter.Items.Add("HP(I,J)");
                cboBedParameter.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// update the quantity list on group change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Gets the group's quantities for the current view, vertical slice or lateral profile,
            // and binds the options for that group. The wait cursor is shown around these calls
            // and restored before returning.
            if (cboGroup.SelectedItem != null)
            {
                Group group = GetSelectedGroup();
                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                cboQuantity.DataSource = m_model.Parameters.GetQuatities(group, VPSlice ? EVRALIX.EFDC.Parameter.Parameter.VIEW_2DV : EVRALIX.EFDC.Parameter.Parameter.VIEW_LP, false, false, false);
                this.BindWCOptions(group);
                Cursor = System.Windows.Forms.Cursors.Default;
                return;
            }
            // When no group is selected the quantity list is cleared.
            cboQuantity.DataSource = null;
        }

        #endregion Methods
    }
}
