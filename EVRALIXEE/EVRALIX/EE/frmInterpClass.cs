/*
 * Lets a user fill or interpolate values in a three-level array indexed by class, cell and layer
 * over a model grid, for one class or all and one layer or all. Each constructor records the
 * grid's cell and layer counts and the class count, then calls PopulateArrays, which stores the
 * cell centres and makes the working array m_Z. The add and remove handlers build m_data, m_files
 * and m_polygons, and Apply reads them, reduces the chosen slice to one value per cell, runs the
 * chosen operation and writes the result back into m_Z. For toxic data Apply also stores the
 * chosen treatment code on each class and hands m_Z to the toxic module, and OK then exposes m_Z
 * through Results.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;


namespace EVRALIX.EE
{
    /// <summary>Interpolation form. Generic type used to support interpolation of 2D toxic-class data as well as 2D sediment data</summary>
    /// <typeparam name="T">2D sediment class or 2D toxic data class</typeparam>
    public class frmInterpClass<T> : Form
    {
        #region Class Properties
        /// <summary>
        /// Source entries in list-box order: a file path string for files added while Vertical
        /// Profile was checked, otherwise an OverlayLayer read from the file.
        /// </summary>
        protected List<object>                m_data;
        protected List<OverlayLayer>               m_polygons;
        /// <summary>
        /// FileItem per non-profile source file, passed to Interpolations.Interpolate by the first
        /// XYZ method.
        /// </summary>
        protected List<FileItem>              m_files;
        /// <summary>
        /// Cell centre X per grid cell, filled by PopulateArrays and used as the point for every
        /// per-cell calculation and polygon test.
        /// </summary>
        protected double[]                    m_X;
        protected double[]                    m_Y;
        /// <summary>
        /// Working array, read and written as [class][cell][layer] by every loop in btnApply_Click
        /// and InterpolateProfile.
        /// </summary>
        protected float[][][]                 m_Z;
        /// <summary>
        /// Holds the caller's array until OK, then the same instance as m_Z; Results returns it.
        /// </summary>
        protected float[][][]                 m_Z_origin;
        /// <summary>
        /// Depth per cell, copied from the grid cells in PopulateArrays.
        /// </summary>
        protected float[]                     m_depth;
        /// <summary>
        /// Method index 0, 1 or 2, taken from the Tag of the method radio buttons; it picks the
        /// case in SetValues and InterpolateXYZ.
        /// </summary>
        protected int                         m_method;
        protected EFDC.Grid                   m_grid;
        /// <summary>
        /// Cell count from grid.LC; it bounds the per-cell loops in Apply and InterpolateProfile.
        /// </summary>
        protected int                         m_celcnt;
        /// <summary>
        /// Layer count from grid.KC, used as the divisor for layer means and as the bound for the
        /// fill-down loops.
        /// </summary>
        protected int                         m_lyrcnt;
        /// <summary>
        /// Number of entries in the list given to the constructor, used as the class dimension of
        /// m_Z.
        /// </summary>
        protected int                         m_clscnt;
        /// <summary>
        /// Selected class index, or -1 for all classes; Apply sets it again on every run from the
        /// class radio buttons.
        /// </summary>
        protected int                         m_clsId;
        /// <summary>
        /// Quadrant limit, neighbour count and decay power start at 8, 3 and 3.0, can be edited in
        /// Settings, and are passed to the interpolation calls.
        /// </summary>
        protected int                         m_quads;
        protected int                         m_neighbours;
        protected double                      m_power;
        /// <summary>
        /// The first constructor takes this from iGrp and the toxic constructor fixes it at 5.
        /// Apply and the class combo handler run their toxic steps only for 5.
        /// </summary>
        protected int                         m_type;          // 5 = toxics
        /// <summary>
        /// Pixels added to the form width when the constructors size the form.
        /// </summary>
        protected int                         gap;
        /// <summary>
        /// Toxic class objects, indexed the same way as the class combo. Their ITXBDUT code drives
        /// the Operation Type radio buttons and is written back by Apply.
        /// </summary>
        protected List<EFDC.ToxicClass>       m_Classes;
        /// <summary>
        /// Setting the count also sets the layer spinner's maximum, so the user cannot pick a layer
        /// number above it.
        /// </summary>
        public int LyrCnt
        {
            get { return m_lyrcnt; }
            set
            { 
                m_lyrcnt = value;
                nupLayer.Maximum = m_lyrcnt;

            }
        }

        /// <summary>
        /// Set only by the toxic constructor; Apply calls ConvertSLayTox on it when m_type is 5.
        /// </summary>
        private EFDC.ToxicModule m_toxModule;
        #endregion
        #region Winform Class
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbxMethod;
        private System.Windows.Forms.RadioButton radMethod2;
        private System.Windows.Forms.RadioButton radMethod1;
        private System.Windows.Forms.RadioButton radMethod0;
        private System.Windows.Forms.GroupBox gbxAction;
        private System.Windows.Forms.TextBox txtLevel;
        private System.Windows.Forms.RadioButton radXYZ;
        private System.Windows.Forms.RadioButton radLevel;
        private System.Windows.Forms.GroupBox gbxRegion;
        private System.Windows.Forms.RadioButton radPolygons;
        private System.Windows.Forms.RadioButton radNoGPM;
        private System.Windows.Forms.GroupBox gbxClasses;
        private System.Windows.Forms.ComboBox cboClasses;
        private System.Windows.Forms.RadioButton radSingleClass;
        private System.Windows.Forms.RadioButton radAllClasses;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.GroupBox gbxTarget;
        private System.Windows.Forms.ListBox lbxTarget;
        private System.Windows.Forms.Panel pnlPolygonsFrom;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.GroupBox gbxLayers;
        private System.Windows.Forms.NumericUpDown nupLayer;
        private System.Windows.Forms.RadioButton radSingleLayer;
        private System.Windows.Forms.RadioButton radAllLayers;
        private System.Windows.Forms.RadioButton radProfile;
        private System.Windows.Forms.Panel pnlLayers;
        private System.Windows.Forms.Panel pnlPolygons;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.GroupBox gbxProgress;
        private System.Windows.Forms.GroupBox gbxSource;
        private System.Windows.Forms.ListBox lbxSource;
        private System.Windows.Forms.Panel pnlSourcefile;
        private System.Windows.Forms.Button btnRemovefile;
        private System.Windows.Forms.Button btnAddfile;
        private System.Windows.Forms.GroupBox gbxOperation;
        private System.Windows.Forms.RadioButton RX_RD;
        private System.Windows.Forms.RadioButton RX_FD;
        private System.Windows.Forms.RadioButton RX_EX;
        #endregion
        #region frmInterpClass constructor and intialization
        /// <summary>Main constructor for the frmInterpClass form. Generic type used to support interpolation of 2D toxic-class data as well as 2D sediment data</summary>
        public frmInterpClass()
        {
            // The lists start empty so the add and remove handlers and the interpolation methods
            // can use them before any file is loaded.
            m_data     = new List<object>();
            m_polygons = new List<OverlayLayer>();
            m_files = new List<FileItem>();
            m_quads      = 8;
            m_neighbours = 3;
            m_power      = 3.0;
            gap          = 16;
            // InitializeComponent has to run first, because InitToolTips and the constructors that
            // chain here use the controls it creates.
            InitializeComponent();
            // The window icon is taken from the running executable.
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            InitToolTips();
        }
        /// <summary>
        /// Constructor for non-toxic data. iGrp is stored as m_type, and neither m_Classes nor
        /// m_toxModule is set here.
        /// </summary>
        public frmInterpClass(EFDC.Grid grid, float[][][] Z, List<T> list, int clsId, int iGrp) 
            : this()
        {
            // grid.LC and grid.KC are taken as the cell and layer sizes of Z, so Z is expected to
            // match those counts.
            m_celcnt     = grid.LC;
            m_clscnt     = list.Count;
            m_lyrcnt     = grid.KC;
            m_clsId      = clsId;
            m_grid = grid;
            m_type       = iGrp;
            nupLayer.Maximum = m_lyrcnt;
            // The operation box is hidden and the form narrowed. With the designer widths this
            // gives 739 - 246 + 16 = 509 pixels.
            gbxMethod.Visible = true;

            gbxOperation.Visible = false;
            // Without the operation box, the width is reduced by that box so the form does not
            // leave empty space on the right.
            Width = gbxClasses.Width - gbxOperation.Width + gap;
            cboClasses.DataSource = list;
            // A negative clsId leaves the combo on whatever item the binding selects.
            if (clsId >= 0) cboClasses.SelectedIndex = clsId;
            // Done last, so the working copy starts from Z once the counts and the combo are set.
            PopulateArrays(grid, Z);
        }
        /// <summary>
        /// Constructor for toxic data. tmpclasses has to line up with list, because both the combo
        /// handler and Apply index m_Classes with the combo index.
        /// </summary>
        public frmInterpClass(EFDC.Grid grid, float[][][] Z, List<T> list, int clsId, EFDC.ToxicModule toxmod, List<EVRALIX.EFDC.ToxicClass> tmpclasses)
            : this()
        {
            m_celcnt = grid.LC;
            m_clscnt = list.Count;
            m_lyrcnt = grid.KC;
            m_clsId = clsId;
            m_grid = grid;
            m_toxModule = toxmod;
            m_Classes = tmpclasses;
            // m_type is set to 5 and m_Classes is assigned before the DataSource, so a
            // SelectedIndexChanged raised by binding takes the toxic branch with the class list
            // already in place.
            m_type = 5;
            cboClasses.DataSource = list;
            if (clsId >= 0) cboClasses.SelectedIndex = clsId;
            nupLayer.Maximum = m_lyrcnt;
            // Called after the class is selected, so the operation radios show that class's code.
            setGBxOperation();
            gbxMethod.Visible = true;
            PopulateArrays(grid, Z);
            
        }

        /// <summary>
        /// Shows the Operation Type box and widens the form to the class box width plus gap, 739 +
        /// 16 = 755 pixels with the designer sizes. It then checks the radio for the selected
        /// class's ITXBDUT: 0 is mass, 1 is general concentration, 2 is hydrologic link. Any other
        /// code leaves the designer default, general concentration, checked.
        /// </summary>
        private void setGBxOperation()
        {
            gbxOperation.Visible = true;
            Width = gbxClasses.Width + gap;
            // Index 0 is skipped here even though the selection handler accepts it. m_Classes has
            // to be at least as long as the combo list.
            if (cboClasses.Items.Count > 0 && cboClasses.SelectedIndex > 0 && cboClasses.SelectedIndex < cboClasses.Items.Count)
            {
                var Toxclass = m_Classes[cboClasses.SelectedIndex];
                if (Toxclass.ITXBDUT == 0)
                    RX_EX.Checked = true;
                if (Toxclass.ITXBDUT == 1)
                    RX_FD.Checked = true;
                if (Toxclass.ITXBDUT == 2)
                    RX_RD.Checked = true;
            }

        }

        /// <summary>
        /// Before OK this is the caller's own array; after OK it is the working array that Apply
        /// changed.
        /// </summary>
        public float[][][] Results
        {
            get { return m_Z_origin; }
        }

        /// <summary>
        /// Fills the cell coordinate and depth arrays from the first grid.LC grid cells and keeps a
        /// reference to Z. If grid or Z is null it returns at once and leaves the arrays unset.
        /// </summary>
        public void PopulateArrays(EFDC.Grid grid, float[][][] Z)
        {
            if (grid == null || Z == null) return;

            m_X     = new double[grid.LC];
            m_Y     = new double[grid.LC];
            m_depth = new float[grid.LC];
            m_Z_origin  = Z;

            for (int i=0; i < grid.LC; ++i)
            { m_X[i] = grid.Cells[i].Xc; m_Y[i] = grid.Cells[i].Yc; m_depth[i] = grid.Cells[i].Depth; }

            // m_Z is the working copy that Apply edits. m_Z_origin keeps the caller's array until
            // OK is pressed.
            m_Z = Utilities.CopyArray(Z);
        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// Both region radios share this handler, so the target polygon box is enabled only while
        /// Group by polygons is checked.
        /// </summary>
        private void radPolygons_CheckedChanged(object sender, System.EventArgs e)
        {
            gbxTarget.Enabled = radPolygons.Checked;
        }
        /// <summary>
        /// The three operation radios share this handler. The source box is enabled for XYZ or
        /// profile input and disabled for Set value, which needs no files.
        /// </summary>
        private void radLevel_CheckedChanged(object sender, System.EventArgs e)
        {
            gbxSource.Enabled = (radXYZ.Checked || radProfile.Checked);
            // Profile files carry every layer, so a single layer cannot be picked and the choice
            // is forced to all layers.
            if (radProfile.Checked == true)
            {
                radAllLayers.Checked = true;
                radSingleLayer.Enabled = false;
                nupLayer.Enabled = false;
            }
            else
            { 
                // Leaving profile mode enables single-layer choice again but keeps all layers
                // checked until the user changes it.
                radSingleLayer.Enabled = true;
                nupLayer.Enabled = true;
            }
        }
        /// <summary>
        /// Stores the Tag of the button that raised CheckedChanged. Only the three method radios
        /// are wired to this handler, and their Tags are 0, 1 and 2.
        /// </summary>
        private void rb_CheckedChanged(object sender, System.EventArgs e)
        {
            m_method = Convert.ToInt32(((RadioButton)sender).Tag);
        }
        /// <summary>
        /// Adds source data files. Each file is stored as a path in profile mode and otherwise read
        /// into an OverlayLayer at once. Any exception, including one from reading a file, is shown
        /// in a message box, and entries added earlier in the loop stay in the lists.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title            = "Select verical profile file";
                dlg.Filter           = "Text Files (*.PRF)|*.PRF;*.TXT;*.PRF";
                dlg.FilterIndex      = 1;
                dlg.Multiselect      = true;
                dlg.InitialDirectory = FolderSettings.GetWorkingFolder();
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (string file in dlg.FileNames)
                    {
                        if (radProfile.Checked)
                            m_data.Add(file);
                        else
                        {
                            // Only non-profile files go into m_files, so m_data and m_files line
                            // up index for index only while the two kinds are not mixed.
                            OverlayLayer layer = new OverlayLayer(m_data.Count + 1, false);
                            layer.ReadFromFile(file, true);
                            m_data.Add(layer);
                            m_files.Add(new FileItem(file));
                        }
                    }

                    // The DataSource is set to null first so the ListBox rebinds to the same List
                    // instance and shows the new items.
                    lbxSource.DataSource = null;
                    lbxSource.DataSource = m_data;
                    // The working folder is taken from the first selected file.
                    FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(dlg.FileName));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Adds target polygon files. Each one is read into an OverlayLayer numbered from the
        /// current polygon count plus one, and errors are shown the same way as for source files.
        /// </summary>
        private void btnAddPolygons_Click(object sender, System.EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title            = "Select polygon layer files";
                dlg.Filter           = "Text Files (*.POL)|*.POL;*.TXT;*.POL";
                dlg.FilterIndex      = 1;
                dlg.Multiselect      = true;
                dlg.InitialDirectory = FolderSettings.GetWorkingFolder();
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (string file in dlg.FileNames)
                    {
                        OverlayLayer layer = new OverlayLayer(m_polygons.Count+1, false);
                        layer.ReadFromFile(file, true);
                        m_polygons.Add(layer);
                    }

                    lbxTarget.DataSource = null;
                    lbxTarget.DataSource = m_polygons;
                    FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(dlg.FileName));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Removes the selected source entries. For example, with m_data holding a path, layer A
        /// and layer B, removing index 2 counts one layer before it and so removes m_files[1].
        /// </summary>
        private void btnRemove_Click(object sender, System.EventArgs e)
        {
            for (int i = lbxSource.SelectedIndices.Count - 1; i >= 0; i--)
            {
                var index = lbxSource.SelectedIndices[i];
                // Profile entries exist in m_data but not in m_files, so the file index is the
                // count of layer entries before this one. Going from the last selection down keeps
                // the earlier indices valid as items are removed.
                if (m_data[index] is OverlayLayer)
                    m_files.RemoveAt(m_data.Take(index).Count(o => o is OverlayLayer));
                m_data.RemoveAt(index);
            }
            lbxSource.DataSource      = null;
            lbxSource.DataSource      = m_data;
            lbxSource.Refresh();
        }
        /// <summary>
        /// Removes selected polygon layers from the last selection down, so the earlier indices
        /// still point at the right entries.
        /// </summary>
        private void btnRemovePolygons_Click(object sender, System.EventArgs e)
        {
            for (int i = lbxTarget.SelectedIndices.Count - 1; i >= 0; i--)
            {
                var index = lbxTarget.SelectedIndices[i];
                m_polygons.RemoveAt(index);
            }
            lbxTarget.DataSource = null;
            lbxTarget.DataSource = m_polygons;
            lbxTarget.Refresh();
        }
        /// <summary>
        /// The button's DialogResult is OK, so after this assignment the dialog closes with Results
        /// pointing at the working array.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Accepting copies the work array into Results; Cancel leaves the caller's array as it
            // was.
            m_Z_origin = m_Z;
        }
        /// <summary>
        /// Shows the interpolation settings through the shared EE_General.GenOpts structure. The
        /// current values go in as defaults and are read back from Def only when the option dialog
        /// returns OK.
        /// </summary>
        private void btnSettings_Click(object sender, System.EventArgs e)
        {
            // The three slots are decay power, neighbour count and quadrant limit, and they are
            // read back at the same indices.
            int nOpts = 3;
            EE_General.GenOpts.Caption = "Settings";
            EE_General.GenOpts.nOpts   = nOpts;
            EE_General.GenOpts.Prompt     = new string[nOpts];
            EE_General.GenOpts.Def        = new string[nOpts];
            EE_General.GenOpts.DefToolTips = new string[nOpts];

            EE_General.GenOpts.Prompt[0]      = "Decay power";
            EE_General.GenOpts.Def[0]         = m_power.ToString();
            EE_General.GenOpts.Prompt[1]      = "Number of neighbors";
            EE_General.GenOpts.Def[1]         = m_neighbours.ToString();
            EE_General.GenOpts.Prompt[2]      = "Maximum quadrants";
            EE_General.GenOpts.Def[2]         = m_quads.ToString();

            frmOptionView frmOpt = new frmOptionView(null);
            if (frmOpt.ShowDialog(this) == DialogResult.OK)
            {
                // If a value fails to parse, the field keeps its previous setting.
                m_power = Utilities.ParseDbl(EE_General.GenOpts.Def[0], m_power);
                m_neighbours = Utilities.ParseInt(EE_General.GenOpts.Def[1], m_neighbours);
                m_quads = Utilities.ParseInt(EE_General.GenOpts.Def[2], m_quads);
            }
        }

        /// <summary>
        /// The tooltip object is created once per form and attaches text to the controls listed.
        /// </summary>
        private void InitToolTips()
        {
            var tip = new ToolTip();
            tip.SetToolTip(radNoGPM, "INTERPOLATION: Check to turn off group polygons");
            tip.SetToolTip(radPolygons, "INTERPOLATION: Limit the interpolation to the cells inside the target region polygons");
            tip.SetToolTip(radLevel, "INTERPOLATION: Set the cells to the value given in the box");
            tip.SetToolTip(txtLevel, "INTERPOLATION: LInter-/Ex-polate vertical distribution by specifying a number (between 0 and 1) to multiply with surface concentration");
            tip.SetToolTip(radAllClasses, "INTERPOLATION: interpolate all sediment classes");
            tip.SetToolTip(radSingleClass, "INTERPOLATION: Sediment class identifier");
            tip.SetToolTip(cboClasses, "INTERPOLATION: Class to interpolate");
            tip.SetToolTip(radAllLayers, "INTERPOLATION: interpolate all layers");
            tip.SetToolTip(radSingleLayer, "INTERPOLATION: Layer identifier");
            tip.SetToolTip(radProfile, "INTERPOLATION: Filling data by vertical profile files");
            tip.SetToolTip(radXYZ, "INTERPOLATION: Filling data by data value - Extract data from shape layer");
            tip.SetToolTip(radMethod0, "INTERPOLATION: Interpolation method");
            tip.SetToolTip(radMethod1, "INTERPOLATION: Interpolation method");
            tip.SetToolTip(radMethod2, "INTERPOLATION: Interpolation method");
            tip.SetToolTip(lbxTarget, "INTERPOLATION: Polygons of the target region");
            tip.SetToolTip(btnAdd, "INTERPOLATION: Add polygon files to the target region");
            tip.SetToolTip(btnRemove, "INTERPOLATION: Remove the selected polygon file");
            tip.SetToolTip(lbxSource, "INTERPOLATION: Source data files");
            tip.SetToolTip(btnAddfile, "INTERPOLATION: Add source data files");
            tip.SetToolTip(btnRemovefile, "INTERPOLATION: Remove the selected source data file");
            tip.SetToolTip(btnApply, "INTERPOLATION: Start interprolation process with settings chosen");
            tip.SetToolTip(btnOK, "INTERPOLATION: Save results and/or close without saving");
            tip.SetToolTip(btnCancel, "INTERPOLATION: Do not save anything from this form and close");
            tip.SetToolTip(btnSettings, "INTERPOLATION: Settings for the interpolation");
        }
        /// <summary>
        /// In toxic mode, changing the class checks the operation radio that matches the new
        /// class's code, using the same mapping as setGBxOperation.
        /// </summary>
        private void cboClasses_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(m_type == 5) // if it is toxics then select the correct toxic type in the group box and make it available for changes
            {
                // The dialog treats m_Classes as indexed the same way as the combo list. An index
                // of -1 during rebinding would throw.
                var Toxclass = m_Classes[cboClasses.SelectedIndex];
                if (Toxclass.ITXBDUT == 0)
                    RX_EX.Checked = true;
                if (Toxclass.ITXBDUT == 1)
                    RX_FD.Checked = true;
                if (Toxclass.ITXBDUT == 2)
                    RX_RD.Checked = true;
            }

        }

        /// <summary>
        /// The handler acts only on the button being checked, disabling the combo;
        /// radSingleClass_CheckedChanged enables it again.
        /// </summary>
        private void radAllClasses_CheckedChanged(object sender, EventArgs e)
        {
            if(radAllClasses.Checked)
            cboClasses.Enabled = !radAllClasses.Checked;

        }
        
        private void radSingleClass_CheckedChanged(object sender, EventArgs e)
        {
            if(radSingleClass.Checked)
            cboClasses.Enabled = radSingleClass.Checked;

        }

        /// <summary>
        /// Both layer radios set the spinner from radSingleLayer, so the result is the same
        /// whichever one raises the event.
        /// </summary>
        private void radAllLayers_CheckedChanged(object sender, EventArgs e)
        {
            nupLayer.Enabled = radSingleLayer.Checked;
        }

        private void radSingleLayer_CheckedChanged(object sender, EventArgs e)
        {
            nupLayer.Enabled = radSingleLayer.Checked;
        }
        #endregion
        #region Dispose and InitializeComponent method
        /// <summary>
        /// The container is disposed only on an explicit dispose, before the base form releases its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls. The defaults are Set value, no polygon grouping, all
        /// layers, single class and method 0. OK starts disabled, the target and source boxes start
        /// disabled, and Apply is the AcceptButton, so Enter runs Apply.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbxMethod = new System.Windows.Forms.GroupBox();
            this.btnSettings = new System.Windows.Forms.Button();
            this.radMethod2 = new System.Windows.Forms.RadioButton();
            this.radMethod1 = new System.Windows.Forms.RadioButton();
            this.radMethod0 = new System.Windows.Forms.RadioButton();
            this.gbxAction = new System.Windows.Forms.GroupBox();
            this.radProfile = new System.Windows.Forms.RadioButton();
            this.txtLevel = new System.Windows.Forms.TextBox();
            this.radXYZ = new System.Windows.Forms.RadioButton();
            this.radLevel = new System.Windows.Forms.RadioButton();
            this.gbxRegion = new System.Windows.Forms.GroupBox();
            this.radPolygons = new System.Windows.Forms.RadioButton();
            this.radNoGPM = new System.Windows.Forms.RadioButton();
            this.gbxClasses = new System.Windows.Forms.GroupBox();
            this.cboClasses = new System.Windows.Forms.ComboBox();
            this.radSingleClass = new System.Windows.Forms.RadioButton();
            this.radAllClasses = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.gbxTarget = new System.Windows.Forms.GroupBox();
            this.lbxTarget = new System.Windows.Forms.ListBox();
            this.pnlPolygonsFrom = new System.Windows.Forms.Panel();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.gbxLayers = new System.Windows.Forms.GroupBox();
            this.nupLayer = new System.Windows.Forms.NumericUpDown();
            this.radSingleLayer = new System.Windows.Forms.RadioButton();
            this.radAllLayers = new System.Windows.Forms.RadioButton();
            this.pnlLayers = new System.Windows.Forms.Panel();
            this.gbxOperation = new System.Windows.Forms.GroupBox();
            this.RX_RD = new System.Windows.Forms.RadioButton();
            this.RX_FD = new System.Windows.Forms.RadioButton();
            this.RX_EX = new System.Windows.Forms.RadioButton();
            this.pnlPolygons = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.gbxProgress = new System.Windows.Forms.GroupBox();
            this.gbxSource = new System.Windows.Forms.GroupBox();
            this.lbxSource = new System.Windows.Forms.ListBox();
            this.pnlSourcefile = new System.Windows.Forms.Panel();
            this.btnRemovefile = new System.Windows.Forms.Button();
            this.btnAddfile = new System.Windows.Forms.Button();
            this.gbxMethod.SuspendLayout();
            this.gbxAction.SuspendLayout();
            this.gbxRegion.SuspendLayout();
            this.gbxClasses.SuspendLayout();
            this.gbxTarget.SuspendLayout();
            this.pnlPolygonsFrom.SuspendLayout();
            this.gbxLayers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupLayer)).BeginInit();
            this.pnlLayers.SuspendLayout();
            this.gbxOperation.SuspendLayout();
            this.pnlPolygons.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.gbxProgress.SuspendLayout();
            this.gbxSource.SuspendLayout();
            this.pnlSourcefile.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxMethod
            // 
            this.gbxMethod.Controls.Add(this.btnSettings);
            this.gbxMethod.Controls.Add(this.radMethod2);
            this.gbxMethod.Controls.Add(this.radMethod1);
            this.gbxMethod.Controls.Add(this.radMethod0);
            this.gbxMethod.Location = new System.Drawing.Point(232, 78);
            this.gbxMethod.Name = "gbxMethod";
            this.gbxMethod.Size = new System.Drawing.Size(248, 88);
            this.gbxMethod.TabIndex = 4;
            this.gbxMethod.TabStop = false;
            this.gbxMethod.Text = "Method";
            // 
            // btnSettings
            // 
            this.btnSettings.Location = new System.Drawing.Point(170, 16);
            this.btnSettings.Margin = new System.Windows.Forms.Padding(2);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(63, 22);
            this.btnSettings.TabIndex = 4;
            this.btnSettings.Text = "Settings";
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // radMethod2
            // 
            this.radMethod2.AutoSize = true;
            this.radMethod2.Location = new System.Drawing.Point(10, 65);
            this.radMethod2.Name = "radMethod2";
            this.radMethod2.Size = new System.Drawing.Size(95, 17);
            this.radMethod2.TabIndex = 2;
            this.radMethod2.Tag = "2";
            this.radMethod2.Text = "Method 3";
            this.radMethod2.UseVisualStyleBackColor = true;
            this.radMethod2.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // radMethod1
            // 
            this.radMethod1.AutoSize = true;
            this.radMethod1.Location = new System.Drawing.Point(10, 42);
            this.radMethod1.Name = "radMethod1";
            this.radMethod1.Size = new System.Drawing.Size(98, 17);
            this.radMethod1.TabIndex = 1;
            this.radMethod1.Tag = "1";
            this.radMethod1.Text = "Method 2";
            this.radMethod1.UseVisualStyleBackColor = true;
            this.radMethod1.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // radMethod0
            // 
            this.radMethod0.AutoSize = true;
            this.radMethod0.Checked = true;
            this.radMethod0.Location = new System.Drawing.Point(10, 19);
            this.radMethod0.Name = "radMethod0";
            this.radMethod0.Size = new System.Drawing.Size(88, 17);
            this.radMethod0.TabIndex = 0;
            this.radMethod0.TabStop = true;
            this.radMethod0.Tag = "0";
            this.radMethod0.Text = "Method 1";
            this.radMethod0.UseVisualStyleBackColor = true;
            this.radMethod0.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // gbxAction
            // 
            this.gbxAction.Controls.Add(this.radProfile);
            this.gbxAction.Controls.Add(this.txtLevel);
            this.gbxAction.Controls.Add(this.radXYZ);
            this.gbxAction.Controls.Add(this.radLevel);
            this.gbxAction.Location = new System.Drawing.Point(3, 78);
            this.gbxAction.Name = "gbxAction";
            this.gbxAction.Size = new System.Drawing.Size(223, 88);
            this.gbxAction.TabIndex = 3;
            this.gbxAction.TabStop = false;
            this.gbxAction.Text = "Operation";
            // 
            // radProfile
            // 
            this.radProfile.AutoSize = true;
            this.radProfile.Location = new System.Drawing.Point(10, 65);
            this.radProfile.Name = "radProfile";
            this.radProfile.Size = new System.Drawing.Size(106, 17);
            this.radProfile.TabIndex = 4;
            this.radProfile.Tag = "2";
            this.radProfile.Text = "Vertical Profile";
            this.radProfile.UseVisualStyleBackColor = true;
            this.radProfile.CheckedChanged += new System.EventHandler(this.radLevel_CheckedChanged);
            // 
            // txtLevel
            // 
            this.txtLevel.Location = new System.Drawing.Point(141, 19);
            this.txtLevel.Name = "txtLevel";
            this.txtLevel.Size = new System.Drawing.Size(70, 20);
            this.txtLevel.TabIndex = 4;
            this.txtLevel.Text = "1.2";
            this.txtLevel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // radXYZ
            // 
            this.radXYZ.AutoSize = true;
            this.radXYZ.Location = new System.Drawing.Point(10, 42);
            this.radXYZ.Name = "radXYZ";
            this.radXYZ.Size = new System.Drawing.Size(141, 17);
            this.radXYZ.TabIndex = 1;
            this.radXYZ.Tag = "1";
            this.radXYZ.Text = "XYZ shape input file";
            this.radXYZ.UseVisualStyleBackColor = true;
            this.radXYZ.CheckedChanged += new System.EventHandler(this.radLevel_CheckedChanged);
            // 
            // radLevel
            // 
            this.radLevel.AutoSize = true;
            this.radLevel.Checked = true;
            this.radLevel.Location = new System.Drawing.Point(10, 19);
            this.radLevel.Name = "radLevel";
            this.radLevel.Size = new System.Drawing.Size(67, 17);
            this.radLevel.TabIndex = 0;
            this.radLevel.TabStop = true;
            this.radLevel.Tag = "0";
            this.radLevel.Text = "Set value";
            this.radLevel.UseVisualStyleBackColor = true;
            this.radLevel.CheckedChanged += new System.EventHandler(this.radLevel_CheckedChanged);
            // 
            // gbxRegion
            // 
            this.gbxRegion.Controls.Add(this.radPolygons);
            this.gbxRegion.Controls.Add(this.radNoGPM);
            this.gbxRegion.Location = new System.Drawing.Point(3, 3);
            this.gbxRegion.Name = "gbxRegion";
            this.gbxRegion.Size = new System.Drawing.Size(223, 69);
            this.gbxRegion.TabIndex = 1;
            this.gbxRegion.TabStop = false;
            this.gbxRegion.Text = "Region";
            // 
            // radPolygons
            // 
            this.radPolygons.AutoSize = true;
            this.radPolygons.Location = new System.Drawing.Point(10, 42);
            this.radPolygons.Name = "radPolygons";
            this.radPolygons.Size = new System.Drawing.Size(165, 17);
            this.radPolygons.TabIndex = 3;
            this.radPolygons.Tag = "4";
            this.radPolygons.Text = "Group by polygons";
            this.radPolygons.UseVisualStyleBackColor = true;
            this.radPolygons.CheckedChanged += new System.EventHandler(this.radPolygons_CheckedChanged);
            // 
            // radNoGPM
            // 
            this.radNoGPM.AutoSize = true;
            this.radNoGPM.Checked = true;
            this.radNoGPM.Location = new System.Drawing.Point(10, 19);
            this.radNoGPM.Name = "radNoGPM";
            this.radNoGPM.Size = new System.Drawing.Size(80, 17);
            this.radNoGPM.TabIndex = 2;
            this.radNoGPM.TabStop = true;
            this.radNoGPM.Tag = "3";
            this.radNoGPM.Text = "Do not group by polygons";
            this.radNoGPM.UseVisualStyleBackColor = true;
            this.radNoGPM.CheckedChanged += new System.EventHandler(this.radPolygons_CheckedChanged);
            // 
            // gbxClasses
            // 
            this.gbxClasses.Controls.Add(this.cboClasses);
            this.gbxClasses.Controls.Add(this.radSingleClass);
            this.gbxClasses.Controls.Add(this.radAllClasses);
            this.gbxClasses.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbxClasses.Location = new System.Drawing.Point(0, 174);
            this.gbxClasses.Name = "gbxClasses";
            this.gbxClasses.Size = new System.Drawing.Size(739, 45);
            this.gbxClasses.TabIndex = 5;
            this.gbxClasses.TabStop = false;
            this.gbxClasses.Text = "Sediment class";
            // 
            // cboClasses
            // 
            this.cboClasses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboClasses.FormattingEnabled = true;
            this.cboClasses.Location = new System.Drawing.Point(266, 19);
            this.cboClasses.Name = "cboClasses";
            this.cboClasses.Size = new System.Drawing.Size(214, 21);
            this.cboClasses.TabIndex = 3;
            this.cboClasses.SelectedIndexChanged += new System.EventHandler(this.cboClasses_SelectedIndexChanged);
            // 
            // radSingleClass
            // 
            this.radSingleClass.Checked = true;
            this.radSingleClass.Location = new System.Drawing.Point(129, 19);
            this.radSingleClass.Name = "radSingleClass";
            this.radSingleClass.Size = new System.Drawing.Size(135, 20);
            this.radSingleClass.TabIndex = 2;
            this.radSingleClass.TabStop = true;
            this.radSingleClass.Tag = "0";
            this.radSingleClass.Text = "Single class";
            this.radSingleClass.UseVisualStyleBackColor = true;
            this.radSingleClass.CheckedChanged += new System.EventHandler(this.radSingleClass_CheckedChanged);
            // 
            // radAllClasses
            // 
            this.radAllClasses.Location = new System.Drawing.Point(10, 19);
            this.radAllClasses.Name = "radAllClasses";
            this.radAllClasses.Size = new System.Drawing.Size(113, 20);
            this.radAllClasses.TabIndex = 1;
            this.radAllClasses.Tag = "0";
            this.radAllClasses.Text = "All classes";
            this.radAllClasses.UseVisualStyleBackColor = true;
            this.radAllClasses.CheckedChanged += new System.EventHandler(this.radAllClasses_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(377, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 52;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(277, 6);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 51;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(27, 6);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(163, 23);
            this.btnApply.TabIndex = 50;
            this.btnApply.Text = "Apply Interpolation";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // gbxTarget
            // 
            this.gbxTarget.Controls.Add(this.lbxTarget);
            this.gbxTarget.Controls.Add(this.pnlPolygonsFrom);
            this.gbxTarget.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbxTarget.Enabled = false;
            this.gbxTarget.Location = new System.Drawing.Point(0, 0);
            this.gbxTarget.Name = "gbxTarget";
            this.gbxTarget.Size = new System.Drawing.Size(739, 123);
            this.gbxTarget.TabIndex = 48;
            this.gbxTarget.TabStop = false;
            this.gbxTarget.Text = "Target region";
            // 
            // lbxTarget
            // 
            this.lbxTarget.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxTarget.FormattingEnabled = true;
            this.lbxTarget.Location = new System.Drawing.Point(3, 16);
            this.lbxTarget.Name = "lbxTarget";
            this.lbxTarget.Size = new System.Drawing.Size(733, 75);
            this.lbxTarget.TabIndex = 6;
            // 
            // pnlPolygonsFrom
            // 
            this.pnlPolygonsFrom.Controls.Add(this.btnRemove);
            this.pnlPolygonsFrom.Controls.Add(this.btnAdd);
            this.pnlPolygonsFrom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPolygonsFrom.Location = new System.Drawing.Point(3, 91);
            this.pnlPolygonsFrom.Name = "pnlPolygonsFrom";
            this.pnlPolygonsFrom.Size = new System.Drawing.Size(733, 29);
            this.pnlPolygonsFrom.TabIndex = 6;
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(112, 3);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 6;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemovePolygons_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(24, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAddPolygons_Click);
            // 
            // gbxLayers
            // 
            this.gbxLayers.Controls.Add(this.nupLayer);
            this.gbxLayers.Controls.Add(this.radSingleLayer);
            this.gbxLayers.Controls.Add(this.radAllLayers);
            this.gbxLayers.Location = new System.Drawing.Point(232, 3);
            this.gbxLayers.Name = "gbxLayers";
            this.gbxLayers.Size = new System.Drawing.Size(248, 69);
            this.gbxLayers.TabIndex = 2;
            this.gbxLayers.TabStop = false;
            this.gbxLayers.Text = "Layer";
            // 
            // nupLayer
            // 
            this.nupLayer.Enabled = false;
            this.nupLayer.Location = new System.Drawing.Point(174, 43);
            this.nupLayer.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nupLayer.Name = "nupLayer";
            this.nupLayer.Size = new System.Drawing.Size(60, 20);
            this.nupLayer.TabIndex = 3;
            this.nupLayer.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // radSingleLayer
            // 
            this.radSingleLayer.AutoSize = true;
            this.radSingleLayer.Location = new System.Drawing.Point(10, 42);
            this.radSingleLayer.Name = "radSingleLayer";
            this.radSingleLayer.Size = new System.Drawing.Size(105, 17);
            this.radSingleLayer.TabIndex = 2;
            this.radSingleLayer.Tag = "4";
            this.radSingleLayer.Text = "Single layer";
            this.radSingleLayer.UseVisualStyleBackColor = true;
            this.radSingleLayer.CheckedChanged += new System.EventHandler(this.radSingleLayer_CheckedChanged);
            // 
            // radAllLayers
            // 
            this.radAllLayers.AutoSize = true;
            this.radAllLayers.Checked = true;
            this.radAllLayers.Location = new System.Drawing.Point(10, 19);
            this.radAllLayers.Name = "radAllLayers";
            this.radAllLayers.Size = new System.Drawing.Size(88, 17);
            this.radAllLayers.TabIndex = 1;
            this.radAllLayers.TabStop = true;
            this.radAllLayers.Tag = "5";
            this.radAllLayers.Text = "All layers (fill down)";
            this.radAllLayers.UseVisualStyleBackColor = true;
            this.radAllLayers.CheckedChanged += new System.EventHandler(this.radAllLayers_CheckedChanged);
            // 
            // pnlLayers
            // 
            this.pnlLayers.Controls.Add(this.gbxRegion);
            this.pnlLayers.Controls.Add(this.gbxOperation);
            this.pnlLayers.Controls.Add(this.gbxAction);
            this.pnlLayers.Controls.Add(this.gbxMethod);
            this.pnlLayers.Controls.Add(this.gbxClasses);
            this.pnlLayers.Controls.Add(this.gbxLayers);
            this.pnlLayers.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlLayers.Location = new System.Drawing.Point(0, 0);
            this.pnlLayers.Margin = new System.Windows.Forms.Padding(2);
            this.pnlLayers.Name = "pnlLayers";
            this.pnlLayers.Size = new System.Drawing.Size(739, 219);
            this.pnlLayers.TabIndex = 0;
            // 
            // gbxOperation
            // 
            this.gbxOperation.Controls.Add(this.RX_RD);
            this.gbxOperation.Controls.Add(this.RX_FD);
            this.gbxOperation.Controls.Add(this.RX_EX);
            this.gbxOperation.Location = new System.Drawing.Point(486, 80);
            this.gbxOperation.Name = "gbxOperation";
            this.gbxOperation.Size = new System.Drawing.Size(246, 88);
            this.gbxOperation.TabIndex = 3;
            this.gbxOperation.TabStop = false;
            this.gbxOperation.Text = "Operation Type";
            this.gbxOperation.Visible = false;
            // 
            // RX_RD
            // 
            this.RX_RD.AutoSize = true;
            this.RX_RD.Location = new System.Drawing.Point(12, 42);
            this.RX_RD.Name = "RX_RD";
            this.RX_RD.Size = new System.Drawing.Size(168, 17);
            this.RX_RD.TabIndex = 17;
            this.RX_RD.Tag = "2";
            this.RX_RD.Text = "Concentration (Hydrologic link)";
            this.RX_RD.UseVisualStyleBackColor = true;
            // 
            // RX_FD
            // 
            this.RX_FD.AutoSize = true;
            this.RX_FD.Checked = true;
            this.RX_FD.Location = new System.Drawing.Point(12, 65);
            this.RX_FD.Name = "RX_FD";
            this.RX_FD.Size = new System.Drawing.Size(135, 17);
            this.RX_FD.TabIndex = 16;
            this.RX_FD.TabStop = true;
            this.RX_FD.Tag = "1";
            this.RX_FD.Text = "Concentration (General)";
            this.RX_FD.UseVisualStyleBackColor = true;
            // 
            // RX_EX
            // 
            this.RX_EX.AutoSize = true;
            this.RX_EX.Location = new System.Drawing.Point(12, 19);
            this.RX_EX.Name = "RX_EX";
            this.RX_EX.Size = new System.Drawing.Size(181, 17);
            this.RX_EX.TabIndex = 15;
            this.RX_EX.Tag = "0";
            this.RX_EX.Text = "Mass (Extensive Property)";
            this.RX_EX.UseVisualStyleBackColor = true;
            // 
            // pnlPolygons
            // 
            this.pnlPolygons.Controls.Add(this.gbxTarget);
            this.pnlPolygons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPolygons.Location = new System.Drawing.Point(0, 219);
            this.pnlPolygons.Margin = new System.Windows.Forms.Padding(2);
            this.pnlPolygons.Name = "pnlPolygons";
            this.pnlPolygons.Size = new System.Drawing.Size(739, 123);
            this.pnlPolygons.TabIndex = 1;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnApply);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 524);
            this.pnlButtons.Margin = new System.Windows.Forms.Padding(2);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(739, 35);
            this.pnlButtons.TabIndex = 9;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.Location = new System.Drawing.Point(3, 16);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(733, 18);
            this.progressBar.TabIndex = 0;
            // 
            // gbxProgress
            // 
            this.gbxProgress.Controls.Add(this.progressBar);
            this.gbxProgress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gbxProgress.Location = new System.Drawing.Point(0, 487);
            this.gbxProgress.Name = "gbxProgress";
            this.gbxProgress.Size = new System.Drawing.Size(739, 37);
            this.gbxProgress.TabIndex = 5;
            this.gbxProgress.TabStop = false;
            this.gbxProgress.Text = "Progress";
            // 
            // gbxSource
            // 
            this.gbxSource.Controls.Add(this.lbxSource);
            this.gbxSource.Controls.Add(this.pnlSourcefile);
            this.gbxSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxSource.Enabled = false;
            this.gbxSource.Location = new System.Drawing.Point(0, 342);
            this.gbxSource.Name = "gbxSource";
            this.gbxSource.Size = new System.Drawing.Size(739, 145);
            this.gbxSource.TabIndex = 3;
            this.gbxSource.TabStop = false;
            this.gbxSource.Text = "Source data";
            // 
            // lbxSource
            // 
            this.lbxSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbxSource.FormattingEnabled = true;
            this.lbxSource.Location = new System.Drawing.Point(3, 16);
            this.lbxSource.Name = "lbxSource";
            this.lbxSource.Size = new System.Drawing.Size(733, 97);
            this.lbxSource.TabIndex = 8;
            // 
            // pnlSourcefile
            // 
            this.pnlSourcefile.Controls.Add(this.btnRemovefile);
            this.pnlSourcefile.Controls.Add(this.btnAddfile);
            this.pnlSourcefile.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSourcefile.Location = new System.Drawing.Point(3, 113);
            this.pnlSourcefile.Name = "pnlSourcefile";
            this.pnlSourcefile.Size = new System.Drawing.Size(733, 29);
            this.pnlSourcefile.TabIndex = 9;
            // 
            // btnRemovefile
            // 
            this.btnRemovefile.Location = new System.Drawing.Point(112, 3);
            this.btnRemovefile.Name = "btnRemovefile";
            this.btnRemovefile.Size = new System.Drawing.Size(75, 23);
            this.btnRemovefile.TabIndex = 6;
            this.btnRemovefile.Text = "Remove";
            this.btnRemovefile.UseVisualStyleBackColor = true;
            this.btnRemovefile.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAddfile
            // 
            this.btnAddfile.Location = new System.Drawing.Point(24, 3);
            this.btnAddfile.Name = "btnAddfile";
            this.btnAddfile.Size = new System.Drawing.Size(75, 23);
            this.btnAddfile.TabIndex = 0;
            this.btnAddfile.Text = "Add";
            this.btnAddfile.UseVisualStyleBackColor = true;
            this.btnAddfile.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // frmInterpClass
            // 
            this.AcceptButton = this.btnApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(739, 559);
            this.Controls.Add(this.gbxSource);
            this.Controls.Add(this.gbxProgress);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlPolygons);
            this.Controls.Add(this.pnlLayers);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInterpClass";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Interpolation";
            this.gbxMethod.ResumeLayout(false);
            this.gbxMethod.PerformLayout();
            this.gbxAction.ResumeLayout(false);
            this.gbxAction.PerformLayout();
            this.gbxRegion.ResumeLayout(false);
            this.gbxRegion.PerformLayout();
            this.gbxClasses.ResumeLayout(false);
            this.gbxTarget.ResumeLayout(false);
            this.pnlPolygonsFrom.ResumeLayout(false);
            this.gbxLayers.ResumeLayout(false);
            this.gbxLayers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nupLayer)).EndInit();
            this.pnlLayers.ResumeLayout(false);
            this.gbxOperation.ResumeLayout(false);
            this.gbxOperation.PerformLayout();
            this.pnlPolygons.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.gbxProgress.ResumeLayout(false);
            this.gbxSource.ResumeLayout(false);
            this.pnlSourcefile.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region Interpolation
        /// <summary>
        /// Runs one apply pass. It picks the class and layer scope, builds a per-cell seed Z from
        /// m_Z, runs Set value, XYZ interpolation or profile interpolation on Z, and writes Z back
        /// into the chosen part of m_Z. Toxic data then gets its treatment codes and conversion.
        /// Each call works on the m_Z left by earlier applies.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            var celcnt = m_Z.Length;
            List<int> ChangeIndices = null;

            // A negative class id means "all classes"; the combo index is only read when a single
            // class is chosen, so every later branch keys off m_clsId < 0 rather than the radio
            // button.
            m_clsId    = radAllClasses.Checked ? -1 : cboClasses.SelectedIndex;
            // The spinner is 1-based (minimum 1) while the arrays are 0-based, so layer 1 maps to
            // index 0; -1 means all layers.
            int layerId = radAllLayers.Checked ? -1 : (int)nupLayer.Value - 1;
            // Outside Set value mode a failed parse is not an error: TryParse leaves level at 0,
            // and the second and third XYZ methods use that value.
            float level = 0.0f;
            // In Set value mode, text that does not parse stops the apply.
            if (!float.TryParse(txtLevel.Text, out level) && radLevel.Checked)
            {
                MessageBox.Show("Invalid value: " + txtLevel.Text, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                Cursor = Cursors.Default;
                return;
            }

            // Times only the chosen operation; the elapsed time is shown for the XYZ and profile
            // paths.
            Stopwatch sw = new Stopwatch();

            // Z is a per-cell seed built from the current data before the chosen operation
            // overwrites it. With several layers or classes it holds their mean, e.g. three layers
            // of 2, 4 and 6 give 4.
            float[] Z      = new float[m_celcnt];
            if (m_clsId >= 0)
            {
                if (layerId >= 0)
                    for (int i = 0; i < m_celcnt; ++i) Z[i] = m_Z[m_clsId][i][layerId];
                else
                    for (int i = 0; i < m_celcnt; ++i)
                    {
                        Z[i] = 0.0f;
                        for (int j = 0; j < m_lyrcnt; ++j) Z[i] += m_Z[m_clsId][i][j];
                        // Dividing by m_lyrcnt assumes at least one layer; with zero layers the
                        // float division gives NaN rather than throwing.
                        Z[i] /= m_lyrcnt;
                    }
            }
            else
            {
                // All classes in one layer: the seed is the mean across classes, so classes
                // holding 1, 2 and 6 in that layer give 3.
                if (layerId >= 0)
                {
                    for (int i = 0; i < m_celcnt; ++i)
                    {
                        Z[i] = 0.0f;
                        for (int j = 0; j < m_clscnt; ++j) Z[i] += m_Z[j][i][layerId];
                        Z[i] /= m_clscnt;
                    }
                }
                else
                {
                    for (int i = 0; i < m_celcnt; ++i)
                    {
                        Z[i] = 0.0f;
                        for (int j = 0; j < m_clscnt; ++j)
                            for (int k = 0; k < m_lyrcnt; ++k)
                                Z[i] += m_Z[j][i][k];
                    }
                    // The sum runs over classes times layers, so 2 classes by 3 layers divide by
                    // 6. The product is taken in int before the float division.
                    for (int i = 0; i < m_celcnt; ++i) Z[i] /= (m_clscnt * m_lyrcnt);
                }
            }

            // Exactly one operation radio is checked. The last branch therefore means Vertical
            // Profile, and it is skipped when no grid was given.
            if (radLevel.Checked)
            {
                sw.Start();
                ChangeIndices = SetValues(layerId, level, ref Z);
                // The progress bar is set to full after the call, whatever the called routine left
                // it at.
                progressBar.Value = progressBar.Maximum;
                sw.Stop();
            }
            else if (radXYZ.Checked)
            {
                sw.Start();
                ChangeIndices = InterpolateXYZ(layerId, level, ref Z);
                progressBar.Value = progressBar.Maximum;
                sw.Stop();
                // The count falls back to the whole cell array when the interpolation returns no
                // index list.
                MessageBox.Show(string.Format("{0} elements interpolated successfully.  Elapsed time: {1}", ChangeIndices != null ? ChangeIndices.Count : Z.Length, sw.Elapsed), EE_Config.ApplicationName());
            }
            else if (m_grid != null)
            {
                sw.Start();
                InterpolateProfile(ref Z);
                progressBar.Value = progressBar.Maximum;
                sw.Stop();
                MessageBox.Show(string.Format("{0} elements interpolated successfully.  Elapsed time: {1}", Z.Length, sw.Elapsed), EE_Config.ApplicationName());
            }

            // The profile path writes m_Z itself layer by layer inside InterpolateProfile, so
            // copying Z back here would flatten every layer to the last one written.
            if (!radProfile.Checked)
            {
                // Write-back depends on scope: one class and one layer, one class in all layers,
                // one layer in all classes, or everything. Each scope writes either all cells or
                // only ChangeIndices.
                if (m_clsId >= 0)
                {
                    if (layerId >= 0)
                    {
                        // A null index list means every cell was changed; otherwise only the
                        // listed cells are written back and the rest keep their earlier values.
                        if (ChangeIndices == null)
                        {
                            for (int i=0; i < m_celcnt; ++i) m_Z[m_clsId][i][layerId] = Z[i];
                        }
                        else
                        {
                            for (int I = 0; I < ChangeIndices.Count; I++)
                            {
                                int i = ChangeIndices[I];
                                m_Z[m_clsId][i][layerId] = Z[i];
                            }
                        }
                    }
                    else
                    {
                        // With all layers the single per-cell value is copied into every layer,
                        // which is the "fill down" shown on the layer radio button.
                        if (ChangeIndices == null)
                        {
                            for (int i = 0; i < m_celcnt; ++i)
                                for (int j = 0; j < m_lyrcnt; ++j)
                                    m_Z[m_clsId][i][j] = Z[i];
                        }
                        else
                        {
                            for (int I = 0; I < ChangeIndices.Count; I++)
                            {
                                int i = ChangeIndices[I];
                                for (int j = 0; j < m_lyrcnt; ++j)
                                    m_Z[m_clsId][i][j] = Z[i];
                            }
                        }

                    }
                }
                else
                {
                    // With all classes chosen, each class gets the same per-cell value, so any
                    // differences between classes in the written cells are lost.
                    if (layerId >= 0)
                    {
                        if (ChangeIndices == null)
                        {
                            for (int i = 0; i < m_celcnt; ++i)
                                for (int j = 0; j < m_clscnt; ++j)
                                    m_Z[j][i][layerId] = Z[i];
                        }
                        else
                        {
                            for (int I = 0; I < ChangeIndices.Count; I++)
                            {
                                int i = ChangeIndices[I];
                                for (int j = 0; j < m_clscnt; ++j)
                                    m_Z[j][i][layerId] = Z[i];
                            }
                        }
                    }
                    else
                    {
                        if (ChangeIndices == null)
                        {
                            for (int i = 0; i < m_celcnt; ++i)
                                for (int j = 0; j < m_clscnt; ++j)
                                    for (int k = 0; k < m_lyrcnt; ++k)
                                        m_Z[j][i][k] = Z[i];
                        }
                        else
                        {
                            for (int I = 0; I < ChangeIndices.Count; I++)
                            {
                                int i = ChangeIndices[I];
                                for (int j = 0; j < m_clscnt; ++j)
                                    for (int k = 0; k < m_lyrcnt; ++k)
                                        m_Z[j][i][k] = Z[i];
                            }
                        }
                    }
                }
            }
            // The treatment code is written to the class objects before ConvertSLayTox runs, so
            // the conversion sees the values picked in this dialog.
            if(m_type == 5) // is toxics
            {
                // With all classes, every object in m_Classes gets the code, including any beyond
                // the combo's entries.
                if (m_clsId < 0) // all classes
                {
                    foreach (var Toxclass in m_Classes)
                    {
                        if (RX_EX.Checked == true)
                            Toxclass.ITXBDUT = 0;
                        if (RX_FD.Checked == true)
                            Toxclass.ITXBDUT = 1;
                        if (RX_RD.Checked == true)
                            Toxclass.ITXBDUT = 2;
                    }
                }
                else
                {
                    // A single class is looked up in m_Classes by the same index used for the
                    // combo.
                    var Toxclass = m_Classes[m_clsId];
                    if (RX_EX.Checked == true)
                        Toxclass.ITXBDUT = 0;
                    if (RX_FD.Checked == true)
                        Toxclass.ITXBDUT = 1;
                    if (RX_RD.Checked == true)
                        Toxclass.ITXBDUT = 2;
                }
                // m_Z is passed by ref, so the module may replace the array. Results only picks
                // this up after OK copies m_Z into m_Z_origin.
                m_toxModule.ConvertSLayTox(ChangeIndices, m_clsId, layerId, m_Classes, ref m_Z);
            }
            // OK stays disabled until at least one apply has run, so closing with OK always
            // follows an apply.
            btnOK.Enabled = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sets Z through Interpolation2D.SetValue using the cell centres, the level value and the
        /// optional target polygons. It returns SetValue's list of changed cells and shows how many
        /// were changed. If m_method were outside 0 to 2, no case runs and the list stays null.
        /// </summary>
        public List<int> SetValues(int layerId, float level, ref float[] Z)
        {
            // Polygons are passed only when Group by polygons is checked; otherwise null is
            // passed.
            List<OverlayLayer> poly = radPolygons.Checked ? m_polygons : null;
            List<int> ChangeIndices = null;

            switch(m_method)
            {
                // The menu order does not match the mode argument: the second radio button sends 2
                // and the third sends 1.
                case 0  : ChangeIndices = Interpolation2D.SetValue(m_X, m_Y, ref Z, poly, progressBar, level, 0);
                    break;
                case 1  : ChangeIndices = Interpolation2D.SetValue(m_X, m_Y, ref Z, poly, progressBar, level, 2); 
                    break;
                case 2  : ChangeIndices = Interpolation2D.SetValue(m_X, m_Y, ref Z, poly, progressBar, level, 1); 
                    break;
            } 
            
            // When SetValue returns no index list, the count shown is the whole cell array.
            int celcnt = ChangeIndices != null ? ChangeIndices.Count : Z.Length;
            MessageBox.Show(String.Format("{0} elements interpolated successfully", celcnt), EE_Config.ApplicationName());
            return ChangeIndices;
        }

        /// <summary>
        /// Returns the changed-cell list for Apply to write back and leaves the message to Apply.
        /// The polygon choice is passed the same way as in SetValues.
        /// </summary>
        public List<int> InterpolateXYZ(int layerId, float level, ref float[] Z)
        {
            List<int>           ChangeIndices = null;
            List<OverlayLayer>  poly          = radPolygons.Checked ? m_polygons : null;

            switch(m_method)
            {
                // Only the first method draws on the XYZ files in m_files. The other two ignore
                // the files and set the level value the same way SetValues does.
                case 0  : ChangeIndices = global::Interpolations.Interpolate(m_grid, ref Z, m_files, poly, progressBar, m_quads, m_neighbours, m_power);
                    break;
                case 1  : ChangeIndices = Interpolation2D.SetValue(m_X, m_Y, ref Z, poly, progressBar, level, 2); 
                    break;
                case 2  : ChangeIndices = Interpolation2D.SetValue(m_X, m_Y, ref Z, poly, progressBar, level, 1); 
                    break;
            } 

            return ChangeIndices;
        }

        /// <summary>
        /// Returns one flag per grid cell, true when the cell centre, tested at z = 0, lies inside
        /// any Polyline3D of any given layer. Objects of other kinds are ignored. Every polyline is
        /// tested against every cell, so the cost grows with cells times polylines.
        /// </summary>
        private bool[] FindPolygonCells(List<OverlayLayer> polygons)
        {
            bool[] isPolygonCells= new bool[m_grid.Cells.Count];
            // This replaces the array allocated on the line above; both start all false.
            isPolygonCells      = Enumerable.Repeat(false, m_grid.Cells.Count).ToArray();
            // Records whether at least one polyline was seen, which decides the fallback below.
            bool hasPolygon = false;
            if (polygons != null)
                foreach (OverlayLayer layer in polygons)
                    foreach (var obj in layer.Objects)
                    {
                        if (obj is Polyline3D)
                        {
                            if (!hasPolygon) hasPolygon = true;
                            Polyline3D pls = obj as Polyline3D;
                            for(int j=0; j<m_grid.Cells.Count; ++j)
                            {
                                if (PointInPolygon.CrossingsTest(new Point3D(m_X[j],m_Y[j],0.0), pls.Points, false))
                                    isPolygonCells[j]= true;
                            }
                        }
                    }
            // With no polylines at all, every cell counts as inside, so the profile step is not
            // restricted.
            if (!hasPolygon) 
            {
                isPolygonCells = Enumerable.Repeat(true, m_grid.Cells.Count).ToArray(); 
            }
            return isPolygonCells;
        }

        /// <summary>
        /// Reads the profile files, links each cell to one profile, lets the profile set prepare
        /// those links, then interpolates every layer at every cell centre. The result goes
        /// straight into m_Z for the selected class or for all classes. Z is reused as scratch
        /// space.
        /// </summary>
        public void InterpolateProfile(ref float[] Z)
        {
            VerticalProfileData vpds = new VerticalProfileData();
            // In profile mode m_data holds file paths; in other modes it holds OverlayLayer
            // objects, which are skipped here. Without any profile the values are left as they
            // are, rather than set to NaN.
            foreach (object obj in m_data)
                if (obj is string)
                    vpds.ReadFromFile((string)obj);
            if (vpds.Count == 0) return;

            List<OverlayLayer> poly = radPolygons.Checked ? m_polygons : null;
            bool[] isPolygonCells = FindPolygonCells(poly);
            // Runs in step with the foreach over m_grid.Cells, so it indexes isPolygonCells by the
            // same position as the current cell.
            int quad = 0;
            // Earlier links are cleared first, so each run starts from only the links made in this
            // pass.
            vpds.ClearUses();
            foreach (var cell in m_grid.Cells)
            {
                foreach (var vp in vpds.Profiles)
                {
                    // A cell inside a polygon takes the first profile in the list. A cell outside
                    // takes the first profile whose point lies within that cell. quad is just the
                    // running cell index, kept in step with the foreach.
                    if (isPolygonCells[quad] || (!isPolygonCells[quad] && cell.Contains(vp.X, vp.Y, false)))
                    {
                        // When IGRIDV is 0 the profile is mapped using the cell depth and a
                        // 0-based cell index (ID - 1); otherwise the cell and the layer count KC
                        // are passed instead.
                        if (m_grid.IGRIDV == 0)
                        {
                            vpds.AddUses(vp, m_grid, cell.ID - 1, cell.Depth);
                            break;
                        }
                        else
                        {
                            vpds.AddUses(vp, m_grid, cell, m_grid.KC);
                            break;
                        }
                    }
                }
                quad++;
            }

            // Called once, after every cell has been linked and before any Interpolate call reads
            // the links.
            vpds.PrepareUses();

            // Layers form the outer loop, so all cells of layer k are done before layer k + 1.
            // With 2 layers and 3 cells there are 6 Interpolate calls.
            for (int k = 0; k < m_lyrcnt; ++k)
            {
                for (int i = 0; i < m_celcnt; ++i)
                {
                    // Each layer is interpolated on its own, using m_power and m_neighbours from
                    // Settings. Z ends up holding only the last layer.
                    Z[i] = vpds.Interpolate(m_X[i], m_Y[i], k, m_power, m_neighbours);
                    if(m_clsId >= 0)
                        m_Z[m_clsId][i][k] = Z[i];
                    else
                        for (int j=0; j < m_clscnt; ++j)
                            m_Z[j][i][k] = Z[i];
                }
            }
        }
        #endregion
    }
}
