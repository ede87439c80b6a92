/*
 * Builds sediment-bed initial conditions for the model's grid cells from one of two inputs: a
 * sediment map file, which holds polygons with sample lists, or a bed core file, which holds cores
 * at X,Y points. SetControls must run before any handler, because the handlers use the model
 * objects it stores. Apply reads the class maxima from the grid and loads the chosen file. It
 * turns cumulative passing curves into per-class fractions, picks the target cells (all cells, or
 * those inside the loaded polygons) and resets their IC arrays. It then fills them either by
 * polygon lookup or by resampling each core vertically, interpolating over the domain and tidying
 * the layers. OK stores the class maxima in the sediment module and raises the caller's refresh
 * handler.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Linq;

using EVRALIX;
using EVRALIX.EFDC;
using EVRALIX.EE;

namespace EVRALIX.EE
{
    /// <summary>
    /// The dialog writes directly into the model's sediment module arrays, so any change made by
    /// Apply or Uniform is already in the model before the dialog closes.
    /// </summary>
    public class frmIC_SedBed : Form
    {
        /// <summary>
        /// These four references are set only in SetControls, and handlers dereference them
        /// directly, so SetControls with a non-null model must come before any user action.
        /// </summary>
        Model m_Model;
        SedOrigModule m_SedOrig;
        SedimentBed m_SedBed;
        SedimentModule m_SedModule;

        /// <summary>
        /// Overlay layers added through the Add button. Only their Polyline3D objects are used, to
        /// decide which cells are active when the polygon option is chosen.
        /// </summary>
        protected List<OverlayLayer> m_polygons;

        /// <summary>
        /// One flag per grid cell (Grid.LC entries), rebuilt on each Apply or Uniform run and then
        /// read by the interpolation and layer-cleanup steps.
        /// </summary>
        private bool[] m_ActiveCells;

        private int m_LayerControls;
        /// <summary>
        /// Bed layer count passed in as KB. It sets the per-cell layer loops and caps the layer
        /// count typed in the dialog, and it is replaced after a Uniform run.
        /// </summary>
        private int m_NumLayers;
        /// <summary>
        /// NSED and NSND are the two class counts whose sum is NumSedClasses; the Uniform handler
        /// compares NSED with the model's cohesive count and NSND with the non-cohesive count.
        /// </summary>
        private int m_NSED;
        private int m_NSND;
        private bool m_ControlsSet;
        /// <summary>
        /// Deep copy of the caller's class maxima, so Apply can overwrite entries from the grid
        /// without touching the caller's array.
        /// </summary>
        private float[] m_ClassMax;
        /// <summary>
        /// Raised by OK with the OK button as sender and null event args.
        /// </summary>
        private EventHandler m_RefreshHandler;

        /** Required designer variable. */
        private System.ComponentModel.IContainer components;

        private Button btnCancel;
        private Button btnOK;
        private GroupBox grpBedCores;
        private TextBox txtMaxBedDepth;
        private Label lblMaxBedDepth;
        private Button btnApply;
        private Button btnInterpOptions;
        private Button btnGrainSizeReport;
        private CheckBox chkOffset;
        private TextBox txtMinDepth;
        private Label lblOffset;
        private Label lblMinDepth;
        private TextBox txtOffset;
        private TextBox txtNumLayers;
        private Label lblNumLayers;
        private DataGridView dgvClasses;
        private Button btnBrowse;
        private TextBox txtCorePath;
        private Button btnUniform;
        private RadioButton rdoCores;
        private RadioButton rdoDSM;
        private Label lblFile;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel tsslStatus1;
        private ToolStripStatusLabel tsslStatus2;
        private ToolStripStatusLabel tsslMessage;
        private ToolStripProgressBar tspbProgress;
        private ErrorProvider errorProvider;
        private ToolTip toolTip;
        private GroupBox grpApplyTo;
        private GroupBox grpPolygons;
        private ListBox lstPolygons;
        private Panel pnlPolygonButtons;
        private Button btnRemovePolygon;
        private Button btnAddPolygon;
        private RadioButton rdoPolygons;
        private RadioButton rdoAllCells;
        private TextBox txtTopLayerDepth;
        private Label lblTopLayerDepth;

        /// <summary>
        /// Total class count. It sizes the first dimension of every fraction array built here and
        /// bounds the grid rows that Apply reads.
        /// </summary>
        private int NumSedClasses { get { return m_NSED + m_NSND; } }

        /// <summary>
        /// Reverses the layer order of every cell's mass, thickness, density, porosity and void
        /// ratio arrays, so index 0 swaps with the last index. Enumerable.Reverse(...).ToArray()
        /// builds new arrays and stores them back, so other references to the old per-cell arrays
        /// keep the old order.
        /// </summary>
        void FlipMajorIndex()
        {
            SedimentModule SedBed = m_Model.SedimentModule;
            for (int j = 0; j < m_Model.Grid.LC; j++)
            {
                for (int jj = 0; jj < m_Model.NSXD; jj++)
                {
                    SedBed.MassIC[jj][j]
                                  = Enumerable.Reverse(SedBed.MassIC[jj][j]).ToArray();
                }
                SedBed.ThicknessIC[j] = Enumerable.Reverse(SedBed.ThicknessIC[j]).ToArray();
                SedBed.WetDensityIC[j] = Enumerable.Reverse(SedBed.WetDensityIC[j]).ToArray();
                SedBed.PorosityIC[j] = Enumerable.Reverse(SedBed.PorosityIC[j]).ToArray();
                SedBed.VoidRatioIC[j] = Enumerable.Reverse(SedBed.VoidRatioIC[j]).ToArray();
            }
        }

        /// <summary>
        /// Creates the controls and an empty polygon list; the model fields stay unset until
        /// SetControls is called.
        /// </summary>
        public frmIC_SedBed()
        {
            // Required designer function.
            InitializeComponent();

            m_polygons = new List<OverlayLayer>();
        }

        /// <summary>
        /// Attaches hover text to the path box, the class grid, the offset checkbox and the depth
        /// boxes. Each call creates its own ToolTip instance instead of using the designer's
        /// toolTip field.
        /// </summary>
        private void SetErrorProviderTips()
        {
            ToolTip tt = new ToolTip();
            
            tt.SetToolTip(txtCorePath, "Full path to sediment bed core file. Click Edit to launch Excel and edit the file" + Environment.NewLine + "Click View to graphically view the cores" + Environment.NewLine + "Click Params button to view bed core summary");
            tt.SetToolTip(dgvClasses, "Sediment classes defined for this model.  Cannot Edit");

            tt.SetToolTip(chkOffset, "Full bed core layer thickness offset, used to adjust bed depths necesary for this simulation."
                                               + Environment.NewLine + "\tUse case 1: IC_metal layers too thick for this run, or" 
                                               + Environment.NewLine + "\tUse case 2: Ignore overlying layers from JD2 (i.e. TetraTech) run IC_metal file"
                                               + Environment.NewLine + "Create subsurface layers unless checked. Unchecked maintains the specified layers from the Core file"
                                               );

            tt.SetToolTip(txtTopLayerDepth, "un-compacted depth used when selecting subsurface layers from the Core file");
            tt.SetToolTip(txtMinDepth, "Min depth allowed for active, depositional or erosional sedimentation cellsm is relative to current max layer thickness");
            tt.SetToolTip(txtMaxBedDepth, "Min depth allowed for active, depositional or erosional sedimentation cellsm is relative to current max layer thickness");
        }

        /// <summary>
        /// Chains to the default constructor so the controls exist before SetControls fills them,
        /// then keeps the handler that OK will raise.
        /// </summary>
        public frmIC_SedBed(Model model, int KB,
                                    int NSED, int NSND,
                                    float[] ClassMax, EventHandler OnRefreshEventHandler)
            : this()
        {
            SetControls(model, KB, NSED, NSND, ClassMax);

            m_RefreshHandler = OnRefreshEventHandler;
        }

        /// <summary>
        /// Apply is enabled only when the map option is selected and the path names an existing
        /// file. In map mode the depth box shows MinDepthApply, which UpdateArrays uses to skip
        /// shallow cells; otherwise it shows 10% of HBEDMAX. The layer count box is hidden in map
        /// mode because map samples are copied straight onto the model's layers.
        /// </summary>
        private void rdoDSM_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled =         rdoDSM.Checked &&          File.Exists(txtCorePath.Text);
            if (rdoDSM.Checked)
            {
                lblMinDepth.Text = "Minimum Bed Depth:";
                txtMinDepth.Text = m_SedBed.MinDepthApply.ToString();
            }
            else
            {
                lblMinDepth.Text = "Max bed layer depth:";
                txtMinDepth.Text = (0.1 * m_SedOrig.HBEDMAX).ToString();
            }
            txtNumLayers.Visible = !rdoDSM.Checked;
            lblNumLayers.Visible = !rdoDSM.Checked;
        }

        /// <summary>
        /// Both radio handlers write the same label and depth box when the mode changes. In cores
        /// mode the box shows 10% of HBEDMAX, for example 0.2 when HBEDMAX is 2, which the core
        /// resampling uses as its minimum depth.
        /// </summary>
        private void rdoCores_CheckedChanged(object sender, EventArgs e)
        {   
            btnApply.Enabled =           rdoCores.Checked && File.Exists(txtCorePath.Text);
            if (rdoCores.Checked)
            {
                lblMinDepth.Text = "Input bed depth:";
                txtMinDepth.Text = (0.1 * m_SedOrig.HBEDMAX).ToString();
            }
            else
            {
                lblMinDepth.Text = "Layer#1 depth :";
                txtMinDepth.Text = m_SedBed.MinDepthApply.ToString();
            }
        }

        /// <summary>
        /// A null model returns at once and leaves every field unset. Otherwise it stores the
        /// sediment objects and counts, builds the class grid, and fills the depth boxes from
        /// HBEDMAX: top layer and minimum depth at 10%, maximum bed depth at 90%. For example,
        /// HBEDMAX 1.5 gives 0.15 and 1.35.
        /// </summary>
        public void SetControls(Model model, int KB,
                                    int NSED, int NSND,
                                    float[] ClassMax)
        {
            if (model == null) return;

            m_ControlsSet = true;

            this.m_Model = model;
            this.m_SedModule = this.m_Model.SedimentModule;
            this.m_SedOrig = this.m_Model.SedORG;
            this.m_SedBed = this.m_Model.SedimentBed;

            this.m_NumLayers = KB;
            this.m_NSED  = NSED;
            this.m_NSND = NSND;
            this.m_ClassMax     = (float[]) DeepCopyByExpressionTrees.DeepClone(ClassMax);

            makeDataTable();
            SetErrorProviderTips();

            txtTopLayerDepth.Text = (0.1 * m_SedOrig.HBEDMAX).ToString();

            // The designer checks neither rdoDSM nor rdoCores, so on first setup the else branch
            // runs.
            if (rdoDSM.Checked)
            {
                lblMinDepth.Text = "Minimum Bed Depth:";
                txtMinDepth.Text = m_SedBed.MinDepthApply.ToString();
            }
            else
            {
                lblMinDepth.Text = "Max bed layer depth ";
                txtMinDepth.Text = (0.1 * m_SedOrig.HBEDMAX).ToString();
            }

            txtMaxBedDepth.Text =  (0.9 * m_SedOrig.HBEDMAX).ToString();

            // The path shown comes from the module, but Apply stays disabled until Browse runs or
            // a mode is selected, because only those handlers re-enable it.
            txtCorePath.Text = this.m_SedModule.CorePath;
            btnApply.Enabled = false;

            txtOffset.Enabled = false;
        }

        /// <summary>
        /// Builds one grid row per class maximum, holding a one-based class number and the maximum
        /// size. Row index equals class index, and Apply and SaveSedClassDataTable read rows by
        /// that index, which is why column sorting is turned off below.
        /// </summary>
        private void makeDataTable()
        {
            System.Data.DataTable table = new System.Data.DataTable("SedClassData");
			table.Columns.Add("Class Number");
            table.Columns.Add("Max (um)");
			System.Data.DataRow row = null;
            for (int i = 0; i < m_ClassMax.Length; i++)
            {
                row = table.NewRow();
                row[0] = i + 1; // one based class number
                row[1] = m_ClassMax[i]; // current value

                table.Rows.Add(row);
            }
            dgvClasses.DataSource = table;
            dgvClasses.Columns[0].ReadOnly = true;
            dgvClasses.Columns[0].Width = 30;
            dgvClasses.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            dgvClasses.Columns[1].Width = 60;
            dgvClasses.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // lock off column sorting capability
            dgvClasses.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);
        }

        /// <summary>
        /// Checks four text boxes in order and stops at the first failure. The allowed range is the
        /// full float range, so only non-numeric text fails.
        /// </summary>
        private bool ValidateControls()
        {
            int ttab = 6;
            if (!DataValid.NumericTextValid(errorProvider, txtNumLayers, "Bed Core File Path", null, ttab, float.MinValue, float.MaxValue))
                return false;

            if (!DataValid.NumericTextValid(errorProvider, txtOffset, "Max Bed Depth", null, ttab, float.MinValue, float.MaxValue))
                return false;

            if (!DataValid.NumericTextValid(errorProvider, txtTopLayerDepth, "Max Bed Depth", null, ttab, float.MinValue, float.MaxValue))
                return false;

            if (!DataValid.NumericTextValid(errorProvider, txtMinDepth, "Min Bed Depth", null, ttab, float.MinValue, float.MaxValue))
                return false;

            return true;
        }

        /// <summary>
        /// Invalid input leaves the dialog open. The button's DialogResult is None in the designer,
        /// so the dialog closes only through the assignment at the end. The bed arrays were already
        /// written by Apply; OK adds the class maxima and refreshes.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!this.ValidateControls())
                return;

            SaveSedClassDataTable();

            this.m_Model.Parameters.ActivateQuantities();

            if (this.m_RefreshHandler != null)
                this.m_RefreshHandler(sender, null);

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The file filter follows the selected mode. A chosen path goes into both the text box and
        /// the module's CorePath straight away. Apply enablement is checked again whether or not a
        /// file was picked, and any exception is shown in a message box instead of escaping the
        /// handler.
        /// </summary>
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = rdoDSM.Checked ? "Open Bed Core File (*.dat)" : "Open IC_Metal File (*.inp)";
                if (rdoDSM.Checked)
                    ofd.Filter = "SFM (*.dat)|*.dat|XYZ (*.xyz)|*.xyz;*.xyz|All files (*.*)|*.*";
                else
                    ofd.Filter = "Input Source(*.inp)|*.inp|Dat Source (*.dat)|*.dat|All files (*.*)|*.*";
                ofd.InitialDirectory = FolderSettings.GetWorkingFolder("");

                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    txtCorePath.Text = ofd.FileName;
                    m_SedModule.CorePath = txtCorePath.Text;
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(ofd.FileName));
                }
                btnApply.Enabled = (File.Exists(txtCorePath.Text) && (rdoDSM.Checked || rdoCores.Checked));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "EFDC_Explorer",
												MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Needs an existing file and a selected mode, then asks for a percent finer. Text that
        /// fails to parse leaves percent at 0, which passes the 0 to 100 check; values outside that
        /// range end the handler with no message.
        /// </summary>
        private void btnGrainSizeReport_Click(object sender, EventArgs e)
        {
            string layerLabel = "";
            float percent = 0f;
            if (!File.Exists(txtCorePath.Text))
            {
                MessageBox.Show("Error: file does not exist");
                return;
            }

            if (!rdoDSM.Checked && !rdoCores.Checked)
            {
                MessageBox.Show("Please specify new depositional layer/initial offset height");
                return;
            }

            double size;
            InputBoxResult result = InputBox.Show("Enter percent finer (0 - 100):", "Grain Size", "");
            if (result.ReturnCode == DialogResult.OK)
            {
                float.TryParse(result.Text, out percent);
                if (percent < 0f || percent > 100f)
                    return;

                ScatterLayer coreLayer = null;
                List<Polyline3D> polygons = null;
                List<List<BedSample>> samples = null;
                string report;
                frmTextReport frm;

                if (rdoDSM.Checked)
                {
                    BedSediment.ReadDSM(txtCorePath.Text, out polygons, out samples);
                    if (coreLayer != null)
                        coreLayer.Type = LayerType.SEDLAYER_DSM;
                }
                else
                {
                    float offsetValue = 0f;
                    float.TryParse(txtOffset.Text, out offsetValue);
                    // As in Apply, the typed offset reaches the core reader only while the
                    // checkbox is ticked.
                    float offset = chkOffset.Checked ? offsetValue : 0f;
                    coreLayer = BedSediment.ReadSedimentBedCores(txtCorePath.Text, offset);
                    if (coreLayer != null)
                        coreLayer.Type = LayerType.SEDLAYER_DSM;
                }

                // Header such as "X\tY\tD50" for 50 percent. Each line that follows is one core
                // layer, tagged with its layer number only when that core has more than one layer.
                report = string.Format("{0}\t{1}\tD{2}\r\n", "X", "Y", percent);
                if (coreLayer == null)
                    return;

                for (int i = 0; i < coreLayer.Count; i++)
                {
                    BedCore core = (BedCore)coreLayer.Objects[i];
                    for (int j = 0; j < core.Count; j++)
                    {
                        size = core.Layers[j].GrainSize(percent);
                        layerLabel = core.Count > 1 ? string.Format(" (Layer {0})", j + 1) : "";
                        report += string.Format("{0}\t{1}\t{2}{3}\r\n", core.X, core.Y, size, layerLabel);
                    }
                }

                frm = new frmTextReport(report);
                frm.Text = "Grain Size Summary";
                frm.Width = 300;
                Utilities.SetControlCenter(this, frm);
                frm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Fills the shared GenOpts fields with two prompts whose defaults come from
        /// Interpolation2D's static settings. After OK it parses the edited values back into those
        /// static fields, which affect later uses elsewhere in the process. Text that fails to
        /// parse sets them to 0, because TryParse assigns the default value on failure.
        /// </summary>
        private void btnInterpOptions_Click(object sender, EventArgs e)
        {
            EE_General.GenOpts.Caption = "GSD Summary parameters";

            EE_General.GenOpts.nOpts = 2;
            EE_General.GenOpts.Prompt = new string[EE_General.GenOpts.nOpts];
            EE_General.GenOpts.Def = new string[EE_General.GenOpts.nOpts];
            EE_General.GenOpts.DefToolTips = new string[EE_General.GenOpts.nOpts];

            EE_General.GenOpts.Prompt[0] = "U.S. Geological Survey weighted average min error: weighting parameter ";
            EE_General.GenOpts.Def[0] = Interpolation2D.PowerInvDist.ToString();

            EE_General.GenOpts.Prompt[1] = "U.S. Geological Survey weighted average min error: # of neighbors to include ";
            EE_General.GenOpts.Def[1] = Interpolation2D.nQuads.ToString();

            frmOptionView optvw = new frmOptionView(null);
            Utilities.SetControlCenter(this, optvw);
            if (optvw.ShowDialog(this) == DialogResult.OK)
            {
                Double.TryParse(EE_General.GenOpts.Def[0], out Interpolation2D.PowerInvDist);
                Int32.TryParse(EE_General.GenOpts.Def[1], out Interpolation2D.nQuads);
            }
        }

        /// <summary>
        /// A null list marks every cell active. Otherwise a cell becomes active when its centre
        /// lies inside any non-null polyline. Cells already marked are skipped, so each cell is
        /// tested only until its first hit.
        /// </summary>
        private bool[] GetActiveCellsFromPolylines(Model model, List<Polyline3D> polygons = null)
        {
            Console.WriteLine("GetActiveCellsFromPolylines");

            int count = model.Grid.LC;

            bool[] activecells = new bool[count];
            Array.Clear(activecells, 0, count);

            if (null == polygons) // include all as active cells
            {
                for (int i = 0; i < count; i++)
                    activecells[i] = true;
            }
            else
            {
                foreach (Polyline3D pl in polygons)
                {
                    if (pl != null)
                    {
                        Polyline3D p = pl;
                        for (int i = 0; i < count; i++)
                        {
                            if (!activecells[i]) // already included - save time, don't bother doing this computation!
                            {
                                Cell c = model.Grid.Cells[i];
                                Point3D pt3d = new Point3D(c.Xc, c.Yc, 0);

                                if (PointInPolygon.CrossingsTest(pt3d, p.Points, false))
                                    activecells[i] = true;
                            }
                        }
                    }
                }/// end foreach
            }/// end if

            return activecells;
        }

        /// <summary>
        /// Returns the zero-based position of the first polyline that contains the cell centre, so
        /// where polygons overlap the earlier one wins. It returns -1 for a null list or a cell
        /// outside all of them. UpdateArrays uses the result to choose both the sample list and the
        /// fraction table.
        /// </summary>
        private int GetPolygonIndex(Model mdl, Cell cell, List<Polyline3D> polygons)
        {
            int counter = 0;
            if (null == polygons) return -1;

            foreach (Polyline3D pl in polygons)
            {

                if (PointInPolygon.CrossingsTest(new Point3D(cell.Xc, cell.Yc, 0), pl.Points, false))
                    return counter;

                counter++;
            }// end foreach

            return -1;
        }

        /// <summary>
        /// Works like GetActiveCellsFromPolylines, but walks overlay layers and tests only their
        /// Polyline3D objects. A null list marks all cells active, while an empty list (no polygons
        /// loaded) marks none.
        /// </summary>
        private bool[] GetActiveCells(Model model, List<OverlayLayer> polygons = null)
        {
            System.Console.WriteLine("GetActiveCells");

            int count = model.Grid.LC;

            bool[] activecells = new bool[count];
            Array.Clear(activecells, 0, count);

            if (null == polygons) // include all as active cells
            {
                for (int i = 0; i < count; i++)
                    activecells[i] = true;
            }
            else
            {
                foreach (OverlayLayer ln in polygons)
                {
                    foreach (Object o in ln.Objects)
                    {
                        if (o is Polyline3D)
                        {
                            Polyline3D p = o as Polyline3D;
                            for (int i = 0; i < count; i++)
                            {
                                if (!activecells[i]) // already included - save time, don't bother doing this computation!
                                {
                                    Cell c = model.Grid.Cells[i];
                                    Point3D pt3d = new Point3D(c.Xc, c.Yc, 0);

                                    if (PointInPolygon.CrossingsTest(pt3d, p.Points, false))
                                        activecells[i] = true;
                                }
                            }
                        }
                    }
                }/// end foreach 
            }/// end if

            return activecells;
        }

        /// <summary>
        /// Runs the whole import: checks inputs, reads the file, computes class fractions, picks
        /// the active cells, resets their IC arrays and fills them by mode. For cores with
        /// NSEDFLUME set, it then reverses the layer order.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if (!System.IO.File.Exists(txtCorePath.Text))
            {
                MessageBox.Show("Error: file does not exist");
                return;
            }

            if (!rdoDSM.Checked && !rdoCores.Checked)
            {
                MessageBox.Show("Please specify new depositional layer/initial offset height");
                return;
            }

            List<Polyline3D> polygons;
            List<List<BedSample>> samples;
            ScatterLayer SedBedCorelyr;
            float[][,] fractions;
            int num;

            // Each class maximum read from the grid must be strictly larger than the one before.
            // For example, 10, 62, 2000 passes, while 10, 10 stops at row 2. A cell that fails to
            // parse becomes 0. Entries before the failing row are already overwritten in
            // m_ClassMax.
            for (int j = 0; j < NumSedClasses; j++)
            {
                float.TryParse(dgvClasses.Rows[j].Cells[1].Value.ToString(), out m_ClassMax[j]);
                if (j != 0 && m_ClassMax[j] <= m_ClassMax[j - 1])
                {
                    MessageBox.Show("Class maximum sizes must increase with the class number");
                    dgvClasses.Rows[j].Cells[1].ErrorText = "Must be larger than the previous class maximum";
                    return;
                }
            }

            // The layer count is checked only in cores mode and must lie between 1 and
            // m_NumLayers; map mode ignores the box.
            int layerCount = 0;
            Int32.TryParse(txtNumLayers.Text, out layerCount);
            if (rdoCores.Checked && (layerCount < 1 || layerCount > m_NumLayers))
            {
                MessageBox.Show("Number of layers must be between 1 and the current model layer count");
                txtNumLayers.Focus(); return;
            }

            Cursor = Cursors.WaitCursor;

            polygons = null;
            samples = null;
            SedBedCorelyr = null;

            if (rdoDSM.Checked)
            {
                // Either output being null ends the run here with the cursor restored.
                BedSediment.ReadDSM(txtCorePath.Text, out polygons, out samples);
                if (polygons == null || samples == null)
                {
                    Cursor = Cursors.Default;
                    return;
                }
            }
            else
            {
                float cWDL = 0f;
                Single.TryParse(txtOffset.Text, out cWDL);
                // The offset is passed to the core reader only when the offset box is checked.
                // When it is unchecked, 0 is passed.
                Single offset = chkOffset.Checked ? cWDL : 0f;

                SedBedCorelyr = BedSediment.ReadSedimentBedCores(txtCorePath.Text, offset);
                if (SedBedCorelyr != null)
                {
                    SedBedCorelyr.Type = LayerType.SEDLAYER_DSM;
                    // The core summary is shown modally, so processing waits until the user closes
                    // it.
                    frmTextReport report = new frmTextReport(BedSediment.BedCoresInfo((EE_BedCoreViewLayer)SedBedCorelyr));
                    Utilities.SetControlCenter(this, report);
                    report.ShowDialog(this);
                }
                if (SedBedCorelyr == null)
                {
                    Cursor = Cursors.Default;
                    return;
                }
            }

            Cursor = Cursors.WaitCursor;
            // The form is disabled during processing so its buttons cannot start a second run,
            // while the helpers' DoEvents calls keep the status text repainting.
            this.Enabled = false;

            fractions = null;
            // Map mode builds fraction tables per polygon. Cores mode sorts each core's passing
            // curve and stores fractions on the core itself.
            if (rdoDSM.Checked)
            {
                SortDsmCore(samples);
                fractions = GenerateFractions(samples);
            }
            else
            {
               SortCorePassing(SedBedCorelyr);
               UpdateCoreFractions(SedBedCorelyr);
            }

            num = 0;
            // With the polygon option and no polygons loaded, every flag is false and nothing
            // below changes.
            if (rdoAllCells.Checked)
            {
                m_ActiveCells = GetActiveCells(m_Model, null);
                num = m_Model.Grid.LC;
            }
            else
            {
                tsslMessage.Text = String.Format("Actively editing cells.  Please wait ");

                m_ActiveCells = GetActiveCells(m_Model, m_polygons);
                num = m_ActiveCells.Where(s => s).ToArray().Length;

                tsslMessage.Text = String.Format("Actively editing {0} cells", num);                
            }

            // make sure all initial arrays are reset for the active cells
            for (int j = 0; j < m_Model.Grid.LC; j++)
            {
                if (m_ActiveCells == null || m_ActiveCells[j])
                {
                    for (int i = 0; i < m_NumLayers; i++)
                    {
                        for (int jj = 0; jj < m_Model.NSXD; jj++)
                        {
                            m_SedModule.FractionIC[jj][j][i] = 0f;
                            m_SedModule.MassIC[jj][j][i] = 0f;
                        }

                        m_SedModule.ThicknessIC[j][i] = 0f;
                        m_SedModule.WetDensityIC[j][i] = 1990f;
                        m_SedModule.PorosityIC[j][i] = 0.4f;
                        m_SedModule.VoidRatioIC[j][i] = 0.6667f;                       
                    }   
                }
            }

            if (rdoDSM.Checked)
            {
                UpdateArrays(fractions, polygons, samples, m_ActiveCells, out num);
            }
            else
            {
               Scatter3Dto3DInterpolation(SedBedCorelyr);          
            }
     
            // Example with 5 layers a,b,c,d,e: the reverse gives e,d,c,b,a, and the loop below
            // then resets indices 0 and 1, leaving default, default, c, b, a.
            if (m_SedBed.NSEDFLUME > 0 && m_NumLayers > 2)
            {
                for (int j = 0; j < m_Model.Grid.LC; j++)
                {
                    if (m_ActiveCells == null || m_ActiveCells[j])
                    {

                        m_SedModule.ThicknessIC[j] = Enumerable.Reverse(m_SedModule.ThicknessIC[j]).ToArray();
                        m_SedModule.WetDensityIC[j] = Enumerable.Reverse(m_SedModule.WetDensityIC[j]).ToArray();
                        m_SedModule.PorosityIC[j] = Enumerable.Reverse(m_SedModule.PorosityIC[j]).ToArray();
                        m_SedModule.VoidRatioIC[j] = Enumerable.Reverse(m_SedModule.VoidRatioIC[j]).ToArray();

                        for (int jj = 0; jj < m_Model.NSXD; jj++)
                        {
                            m_SedModule.MassIC[jj][j] = Enumerable.Reverse(m_SedModule.MassIC[jj][j]).ToArray();
                            m_SedModule.FractionIC[jj][j] = Enumerable.Reverse(m_SedModule.FractionIC[jj][j]).ToArray();
                        }

                        for (int i = 0; i < 2; i++)
                        {
                            for (int jj = 0; jj < m_Model.NSXD; jj++)
                            {
                                m_SedModule.FractionIC[jj][j][i] = 0f;
                                m_SedModule.MassIC[jj][j][i] = 0f;
                            }

                            m_SedModule.ThicknessIC[j][i] = 0f;
                            m_SedModule.WetDensityIC[j][i] = 1990f;
                            m_SedModule.PorosityIC[j][i] = 0.4f;
                            m_SedModule.VoidRatioIC[j][i] = 0.6667f;
                        }
                    }
                }
            }

            m_SedBed.SetTopLayer(null);

            // After UpdateArrays, num counts only the cells that passed the depth and polygon
            // tests; in cores mode it is still the active-cell count.
            tsslMessage.Text = String.Format("Added bed properties for all {0} active cells", num);
            Application.DoEvents();

            this.Enabled = true;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sorts a sample's points by ascending passing when its first point's passing exceeds its
        /// last. Only the two end points are compared, so a list whose ends already ascend is left
        /// as it is. Objects that are not BedCore are skipped.
        /// </summary>
        private void SortCorePassing(ScatterLayer layer)
        {
            tsslMessage.Text = "looking for irregularities in passing...";
            Application.DoEvents();

            if (layer.Objects == null) return;

            for (int k = 0; k < layer.Objects.Count; k++)
            {
                if (layer.Objects[k] is BedCore)
                {
                    BedCore core = (BedCore)layer.Objects[k];

                    for (int i = 0; i < core.Count; i++)
                    {
                        BedSample s = core.Layers[i];
                        if (s.Data != null && s.Data[0].Passing > s.Data[s.Count - 1].Passing)
                            s.Data = s.Data.OrderBy(x => x.Passing).ToList<SamplePoint>();
                    }
                }
            }// end for layer
        }

        /// <summary>
        /// The trigger here compares diameters, first against last, while the reorder is by
        /// ascending passing. A null list returns after the status text is set.
        /// </summary>
        private void SortDsmCore(List<List<BedSample>> cores)
        {
            tsslMessage.Text = "looking for irregularities in passing...";
            Application.DoEvents();

            if (cores == null) return;

            for (int k = 0; k < cores.Count; k++)
            {
               foreach( BedSample sample in cores[k])
                {
                     if (sample.Data != null && sample.Data[0].Diameter > sample.Data[sample.Count - 1].Diameter)
                        sample.Data = sample.Data.OrderBy(x => x.Passing).ToList<SamplePoint>();

                }//end foreach
            }// end for
        }

        /// <summary>
        /// Casts every object in the layer to BedCore and gives each its class fraction table.
        /// </summary>
        private void UpdateCoreFractions(ScatterLayer layer)
        {
            tsslMessage.Text = "populating % fractions from passing...";
            Application.DoEvents();

            if (layer.Objects == null) return;

            for (int k = 0; k < layer.Objects.Count; k++)
            {
                BedCore SedCoreAtStation = (BedCore)layer.Objects[k];

                UpdateCoreByClass(SedCoreAtStation);
            
            }// end for layer
        }

        /// <summary>
        /// Builds a classes-by-layers table for one core. When a layer's last passing exceeds 1.05
        /// the curve is taken as percent and divided by 100 in place, changing the sample data.
        /// Each class gets the cumulative fraction finer than its maximum minus that of the class
        /// below, and the last class is given cumulative 1.0. For example, 0.3 finer than 62 and
        /// 0.8 finer than 250 give 0.3, 0.5 and 0.2, each rounded to four decimals.
        /// </summary>
        private void UpdateCoreByClass(BedCore core)
        {
            float[] passesToGrainsize = new float[NumSedClasses];

            core.Fractions = new float[NumSedClasses, core.Count];

            for (int i = 0; i < core.Count; i++)
            {
                BedSample s = core.Layers[i];
                if(s.Data[s.Count-1].Passing>1.05)
                {
                    for (int jj = 0; jj < s.Count; jj++)
                        s.Data[jj].Passing /= 100.0F;
                }

                for (int r = 0; r < NumSedClasses; r++)
                {
                    if (r == NumSedClasses - 1)
                        passesToGrainsize[r] =1.0F;
                    else
                        passesToGrainsize[r] = s.GrainSizeFraction(m_ClassMax[r]);

                    if (r == 0)
                        core.Fractions[r, i] = passesToGrainsize[r];
                    else
                        core.Fractions[r, i] = passesToGrainsize[r] - passesToGrainsize[r - 1];

                    core.Fractions[r, i] =(float)Math.Round(core.Fractions[r, i], 4);
                }
            }// end for
        }

        /// <summary>
        /// Resamples each core onto newLayerCount layers, using depths normalised by the core's
        /// total thickness. It then spreads the resampled cores over the active cells and tidies
        /// each cell's layers in SetFractionToClasses.
        /// </summary>
        private void Scatter3Dto3DInterpolation(ScatterLayer SedBedCorelyr)
        {
            Single mindepth = 0f;
            Single.TryParse(txtMinDepth.Text, out mindepth);
            Single depth = 0f;
            Single.TryParse(txtTopLayerDepth.Text, out depth);

            int numqy = 0;

            tsslMessage.Text = "Interpolating data ...";
            Application.DoEvents();

            int newLayerCount = 0;
            Int32.TryParse(txtNumLayers.Text, out newLayerCount);
            // Only the upper bound is checked here; Apply has already required at least 1 in cores
            // mode.
            if (newLayerCount > m_NumLayers)
            {
                MessageBox.Show("Number of layers is greater then current model layer count");
                txtNumLayers.Focus(); return;
            }

            tsslMessage.Text = "creating core profiles...";
            Application.DoEvents();

            // The depth and value buffers are sized to the deepest core and reused for every core.
            // Only the first layeri.Count entries are refreshed each time, and that count is what
            // the interpolator receives.
            int newcount = 0;
            for (int i = 0; i < SedBedCorelyr.Count; i++)
            {
                BedCore core = (BedCore)SedBedCorelyr.Objects[i];
                if (newcount < core.Count)
                    newcount = core.Count;
            }

            double[] coreDepths = new double[newcount];
            double[] coreValues = new double[newcount];

            int corecount = SedBedCorelyr.Count;

            double[] coreX = new double[corecount];
            double[] coreY = new double[corecount];
            // Caps single-layer cores at layer count times minimum depth, for example 7 × 0.2 =
            // 1.4.
            float maxSingleThickness = newLayerCount * mindepth;
            double minx, miny, maxx, maxy, midx, midy, maxmid;
            minx =  miny =  double.MaxValue;
            maxx = maxy = double.MinValue;

            // get coordinates and limit the thickness of single layer cores
            for (int i = 0; i < corecount; i++)
            {
                BedCore core = (BedCore)SedBedCorelyr.Objects[i];

                coreX[i] = core.X;
                coreY[i] = core.Y;

                minx = Math.Min(minx, coreX[i]);
                miny = Math.Min(miny, coreY[i]);
                maxx = Math.Max(maxx, coreX[i]);
                maxy = Math.Max(maxy, coreY[i]);

                if (core.Count == 1 && core.Layers[0].Thickness > maxSingleThickness)
                    core.Layers[0].Thickness = maxSingleThickness;
            }

            midx = (maxx - minx) / 2;
            midy = (maxy - miny) / 2;
            maxmid = midx < midy ? midy : midx;

            // One empty output core per input core, in the same order. The output cores share
            // index i with the input objects and the coordinate arrays.
            ScatterLayer newLayer = new ScatterLayer(null, 1, false);
            // create empty core array to fill    
            for (int i = 0; i < SedBedCorelyr.Count; i++)
            {
                BedCore core = new BedCore(i + 1);
                core.Fractions = new float[NumSedClasses, newLayerCount];
                for (int j = 0; j < newLayerCount; j++)
                {
                    BedSample bsample = new BedSample(j + 1);
                    core.Layers.Add(bsample);
                }

                newLayer.Objects.Add(core);
            }

            for (int i = 0; i < newLayer.Count; i++)
            {
                if (i % 2 == 0)
                {
                    tsslMessage.Text = String.Format("Interpolating core profile #{0}", i + 1);
                    Application.DoEvents();
                }
                
                BedCore layeri = (BedCore)SedBedCorelyr.Objects[i];
                BedCore layern = (BedCore)newLayer.Objects[i];

                float maxVal = layeri.TotalThickness;
                if (maxVal > 0)
                {
                    float runningTotal = 0;

                    // Mid-depths as fractions of the total. For example, thicknesses 0.2, 0.3 and
                    // 0.5 give 0.1, 0.35 and 0.75.
                    for (int i2 = 0; i2 < layeri.Count; i2++) // normalize cores to 0 to 1
                    {
                        if (i2 == 0)
                        {
                            coreDepths[i2] = (layeri.Layers[i2].Thickness / 2) / maxVal;
                            runningTotal = layeri.Layers[i2].Thickness;
                        }
                        else
                        {
                            coreDepths[i2] = (runningTotal + (layeri.Layers[i2].Thickness / 2)) / maxVal;
                            runningTotal += layeri.Layers[i2].Thickness;
                        }
                    }

                    // The top output layer is the highest index, thick at least as much as the
                    // top-layer box. The other layers share the rest evenly but are never thinner
                    // than minimumThickness. For example, total 1.0, top 0.2 and 5 layers give
                    // index 4 at 0.2 (mid-depth 0.1), then indices 3 to 0 at 0.2 each with
                    // mid-depths 0.3, 0.5, 0.7 and 0.9.
                    float minimumThickness = (layeri.Count == 1) ? mindepth : 0.001f;
                    
                    runningTotal = layeri.Layers[0].Thickness; // top thickness
                    runningTotal = Math.Max(runningTotal,depth);
                    layern.Layers[newLayerCount - 1].Thickness = runningTotal;

                    float[] newDepths = new float[newLayerCount];
                    newDepths[newLayerCount - 1] = 0.5f * runningTotal / maxVal;

                    float layerThickness = (maxVal - runningTotal) / (newLayerCount - 1);
                    layerThickness = Math.Max(layerThickness, minimumThickness);

                    runningTotal += layerThickness / 2;
                    for (int i2 = newLayerCount - 2; i2 > -1; i2--)
                    {
                        // uniform subsurface layers
                        layern.Layers[i2].Thickness = layerThickness;
                        newDepths[i2] = runningTotal / maxVal;
                        runningTotal += layerThickness;
                    }

                    for (int k = 0; k < NumSedClasses; k++)
                    {
                        for (int i2 = 0; i2 < layeri.Count; i2++)
                        {
                            coreValues[i2] = layeri.Fractions[k, i2];
                        }
                        for (int i2 = 0; i2 < newLayerCount; i2++)
                        {
                            // Class fractions are interpolated at each new mid-depth and clamped
                            // to the range 0 to 1. Porosity, specific gravity and bulk density
                            // below use the same depths with the last flag set to false.
                            layern.Fractions[k, i2] = (float)Interpolation2D.Interpolate_Array_S(newDepths[i2],
                                                            coreDepths, coreValues, layeri.Count, ref numqy, true);
                            // Normalize to between 0 and 1
                            if (layern.Fractions[k, i2] < 0)
                                layern.Fractions[k, i2] = 0;
                            if (layern.Fractions[k, i2] > 1)
                                layern.Fractions[k, i2] = 1;
                        }
                    }

                    for (int k = 0; k < layeri.Count; k++)
                    {
                        coreValues[k] = layeri.Layers[k].Porosity;
                    }

                    for (int i2 = 0; i2 < newLayerCount; i2++)
                    {
                        layern.Layers[i2].Porosity = (float)Interpolation2D.Interpolate_Array_S(newDepths[i2],
                            coreDepths, coreValues, layeri.Count, ref numqy, false);
                    }

                    for (int k = 0; k < layeri.Count; k++)
                    {
                        coreValues[k] = layeri.Layers[k].SpecGrav;
                    }

                    for (int i2 = 0; i2 < newLayerCount; i2++)
                    {
                        layern.Layers[i2].SpecGrav = (float)Interpolation2D.Interpolate_Array_S(newDepths[i2],
                            coreDepths, coreValues, layeri.Count, ref numqy, false);
                    }

                    for (int k = 0; k < layeri.Count; k++)
                    {
                        coreValues[k] = layeri.Layers[k].BulkDen;
                    }

                    for (int i2 = 0; i2 < newLayerCount; i2++)
                    {
                        layern.Layers[i2].BulkDen = (float)Interpolation2D.Interpolate_Array_S(newDepths[i2],
                            coreDepths, coreValues, layeri.Count, ref numqy, false);
                    }
                }
                else // core is empty
                {
                    // A core with no thickness gets default properties and zero fractions from the
                    // top index down to index 1; index 0 keeps the values it was built with.
                    for (int i2 = newLayerCount - 1; i2 > 0; i2--)
                    {
                        layern.Layers[i2].Thickness = 0f;
                        layern.Layers[i2].SpecGrav = 2.65f;
                        layern.Layers[i2].BulkDen = 1907.5f;
                        layern.Layers[i2].Porosity = 0.45f;
                        for (int k = 0; k < layern.Layers[i2].Data.Count; k++)
                            layern.Fractions[k, i2] = 0.0f;
                    }
                }// end else if (maxval>0)  
            }// end for

            // The domain interpolation receives this fixed 1e7, not the half-extent computed from
            // the core bounds above.
            maxmid = 1e7;

            if (m_ActiveCells != null)
            {
                global::Interpolations.InterpolateDomain(m_Model, m_ActiveCells, m_SedModule, newLayer, newLayerCount, coreX, coreY, maxmid, tsslMessage);

                SetFractionToClasses(mindepth, m_ActiveCells);
            }
        }

        /// <summary>
        /// Copies each polygon's samples onto the active cells whose centre lies inside that
        /// polygon. The first sample in the list lands on the highest layer index: with 7 layers
        /// and 3 samples they go to indices 6, 5 and 4. Extra samples are dropped, and missing ones
        /// leave the lower layers as they are.
        /// </summary>
        private void UpdateArrays(float[][,] fractions, List<Polyline3D> polygons, List<List<BedSample>> dsm, bool[] activeCells, out int numcells)
        {    
            numcells = 0;

            tsslMessage.Text = "Updating cells...";
            Application.DoEvents();

            int cellCount = m_Model.Grid.LC;
            Application.DoEvents();

            float interpDist = 0f;
            float.TryParse(txtMinDepth.Text, out interpDist);
            // Negative input is stored as 0. The reallocation test below uses the raw value,
            // though, so only an exact 0 reallocates.
            m_Model.SedimentBed.MinDepthApply = interpDist < 0f ? 0f : interpDist;

            // With 0, every IC array is rebuilt as fresh zeros of size Grid.LC × m_NumLayers. This
            // discards the defaults Apply just wrote and the values of inactive cells, and it is
            // the only place TopLayerIC is allocated.
            if (interpDist == 0f)
            {
                m_SedModule.ThicknessIC = new float[cellCount][];
                m_SedModule.PorosityIC = new float[cellCount][];
                m_SedModule.WetDensityIC = new float[cellCount][];
                m_SedModule.VoidRatioIC = new float[cellCount][];
                m_SedModule.TopLayerIC = new int[cellCount];// top layer with mass

                m_SedModule.FractionIC = new float[m_Model.NSXD][][];
                m_SedModule.MassIC = new float[m_Model.NSXD][][];

                for (int i = 0; i < m_Model.NSXD; i++)
                {
                    m_SedModule.FractionIC[i] = new float[cellCount][];
                    m_SedModule.MassIC[i] = new float[cellCount][];

                    for (int j = 0; j < cellCount; j++)
                    {
                        m_SedModule.FractionIC[i][j] = new float[m_NumLayers];
                        m_SedModule.MassIC[i][j] = new float[m_NumLayers];
                    }
                }

                for (int j = 0; j < cellCount; j++)
                {
                    m_SedModule.ThicknessIC[j] = new float[m_NumLayers];
                    m_SedModule.PorosityIC[j] = new float[m_NumLayers];
                    m_SedModule.WetDensityIC[j] = new float[m_NumLayers];
                    m_SedModule.VoidRatioIC[j] = new float[m_NumLayers];
                }
            }

            int n = 0;
            int k;

            for (int j = 0; j < m_Model.Grid.LC; j++)
            {                        
                if (activeCells == null || activeCells[j])
                {
                    // Cell is called with j + 1 for the zero-based loop index j.
                    Cell c = m_Model.Grid.Cell(j + 1);

                    if ((m_Model.SedimentBed.MinDepthApply == 0f) || (c.Depth > m_Model.SedimentBed.MinDepthApply))
                    {
                        n = GetPolygonIndex(m_Model, c, polygons);

                        // polygons is non-null here because Apply returns early in map mode when
                        // the reader gives null.
                        if (Utilities.IsBetween(n, 0, polygons.Count - 1))
                        {
                            numcells++;

                            int n_ActiveLayers = 0;
                            List<BedSample> samples = dsm[n];
                            k = 0;
                            for (int i = m_NumLayers - 1; i >= 0; i--)
                            {
                                if (k < samples.Count)
                                {
                                    m_SedModule.ThicknessIC[j][i] = samples[k].Thickness;
                                    m_SedModule.PorosityIC[j][i] = samples[k].Porosity;
                                    m_SedModule.WetDensityIC[j][i] = samples[k].BulkDen;
                                    // Void ratio is porosity / (1 - porosity); for example, 0.4
                                    // gives 0.6667.
                                    m_SedModule.VoidRatioIC[j][i] = m_SedModule.PorosityIC[j][i] / (1.0f - m_SedModule.PorosityIC[j][i]);

                                    for (int jj = 0; jj < m_Model.NSXD; jj++)
                                    {
                                        m_SedModule.FractionIC[jj][j][i] = fractions[n][jj, k];
                                        // Mass is fraction × thickness × (bulk density - porosity
                                        // × 1000) × 1000. For example, 0.5 × 0.1 × (1900 - 400) ×
                                        // 1000 = 75000. The class loop runs to NSXD, so each
                                        // fraction table needs at least that many class rows.
                                        m_SedModule.MassIC[jj][j][i] = fractions[n][jj, k] * samples[k].Thickness * (samples[k].BulkDen - samples[k].Porosity * 1000.0f) * 1000.0f;
                                        if (m_SedModule.MassIC[jj][j][i] > 0)
                                            n_ActiveLayers = Math.Max(n_ActiveLayers, i);
                                    }
                                }
                                k++;
                            }

                            // Records the highest layer index holding any mass, or 0 when none
                            // does.
                            m_SedModule.TopLayerIC[j] = n_ActiveLayers;
                        }
                    }// end depth test
                } // end active cell
            }// end for cells
        }

        /// <summary>
        /// Selecting a class-number cell is undone at once, so only the maximum column can be
        /// selected.
        /// </summary>
        private void dgvClasses_CellStateChanged(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            if (e.Cell == null || e.StateChanged != DataGridViewElementStates.Selected) 
                return;
            
            if (e.Cell.ColumnIndex == 0) // row #
                e.Cell.Selected = false;

        }

        private void dgvClasses_KeyDown(object sender, KeyEventArgs e)
        {
            DataGrid.dgvData_KeyDown(sender, e, dgvClasses, null);
        }

        /// <summary>
        /// Writes the grid values into the module's ClassMax, up to the shorter of row count and
        /// array length. No increasing-order check is made here, and text that fails to parse
        /// stores 0.
        /// </summary>
        private void SaveSedClassDataTable()
        {
            int len = Math.Min(dgvClasses.Rows.Count, m_SedModule.ClassMax.Length);
            for (int i = 0; i < len; i++)
                float.TryParse(dgvClasses.Rows[i].Cells[1].Value.ToString(), out m_SedModule.ClassMax[i]);
        }

        /// <summary>
        /// The offset value is also ignored by Apply and the grain report while the checkbox is
        /// clear.
        /// </summary>
        private void chkOffset_CheckedChanged(object sender, EventArgs e)
        {
            txtOffset.Enabled = (chkOffset.Checked);
        }

        private void txtNumLayers_TextChanged(object sender, EventArgs e)
        {
         
        }

        private void rdoPolygons_CheckedChanged(object sender, EventArgs e)
        {
            grpPolygons.Enabled = rdoPolygons.Checked;
        }

        /// <summary>
        /// Each mismatch between model and dialog counts asks before resizing. Cancelling at a
        /// later prompt keeps the counts and arrays already changed, and ResizeSedimentArrays may
        /// run up to three times.
        /// </summary>
        private void btnUniform_Click(object sender, EventArgs e)
        {
            if (m_Model.KB != m_NumLayers)
            {
                if (MessageBox.Show("The number of bed layers differs from the model. Resize the sediment arrays?", EE_Config.ApplicationName(), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    return;

                m_Model.KB = m_NumLayers;
                ResizeSedimentArrays();
            }

            if (m_Model.NSED != m_NSED)
            {
                if (MessageBox.Show("The number of cohesive classes differs from the model. Resize the sediment arrays?", EE_Config.ApplicationName(), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    return;

                m_Model.NSED = m_NSED;
                ResizeSedimentArrays();
            }

            if (m_Model.NSND != m_NSND)
            {
                if (MessageBox.Show("The number of non-cohesive classes differs from the model. Resize the sediment arrays?", EE_Config.ApplicationName(), MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    return;

                m_Model.NSND = m_NSND;
                ResizeSedimentArrays();
            }

            frmSedBedUniform frm = new frmSedBedUniform(this, m_Model);
            Utilities.SetControlCenter(this, frm);
            // After the uniform dialog, the layer count comes from MaxUniformLayers and the class
            // counts from the model. The ISTRAN entries are switched on only for class types
            // present.
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                m_NumLayers = m_Model.SedimentBed.MaxUniformLayers;
                m_NSED = m_Model.NSED;
                m_NSND = m_Model.NSND;

                if (m_NSED > 0)
                    m_Model.ISTRAN[6] = 1;
                if (m_NSND > 0)
                    m_Model.ISTRAN[7] = 1;

                m_SedOrig.ISEDBINT = 1;
                m_SedOrig.IBMECH = 1;
                m_SedOrig.SEDVRDT = -1d;

                float maxThickness = -1f;
                int num;
                for (int i = 0; i < m_NumLayers; i++)
                    maxThickness = Math.Max(maxThickness, m_SedBed.LayerData[i].Thickness);

                // HBEDMAX is raised when unset or exceeded by the thickest uniform layer. For
                // example, 1.0 gives HBEDMAX 1.54, maximum bed depth 1.386, and top and minimum
                // depth 0.154.
                if (m_SedOrig.HBEDMAX == 0d || maxThickness > m_SedOrig.HBEDMAX)
                {
                    m_SedOrig.HBEDMAX = maxThickness * 1.54f;
                    txtMaxBedDepth.Text = (0.9 * m_SedOrig.HBEDMAX).ToString();
                    txtTopLayerDepth.Text = (0.1 * m_SedOrig.HBEDMAX).ToString();
                    txtMinDepth.Text = (0.1 * m_SedOrig.HBEDMAX).ToString();
                }

                // The bed porosity comes from the last uniform layer entry.
                m_SedBed.BEDPORC = m_SedBed.LayerData[m_NumLayers - 1].Porosity;

                num = 0;
                if (rdoAllCells.Checked)
                {
                    m_ActiveCells = GetActiveCells(m_Model, null);
                    num = m_Model.Grid.LC;
                }
                else
                {
                    tsslMessage.Text = String.Format("Actively editing cells.  Please wait ");

                    m_ActiveCells = GetActiveCells(m_Model, m_polygons);
                    num = m_ActiveCells.Where(s => s).ToArray().Length;

                    tsslMessage.Text = String.Format("Actively editing {0} cells", num);
                }

                m_SedBed.CreateSedimentBeds(m_NumLayers, m_ActiveCells);
            }
        }

        /// <summary>
        /// The SedZLJ path takes its sizes from the model and the other path from the dialog. The
        /// Uniform handler copies the dialog values into the model before calling, so at that point
        /// both give the same sizes.
        /// </summary>
        private void ResizeSedimentArrays()
        {
            if (m_SedModule.IsSedZLJ)
                m_SedModule.ResizeArrays(m_Model.Grid.LC, m_Model.KB, m_Model.NSED, m_Model.NSND, m_Model.SedZLJ.Bedload_Cutoff);
            else
                m_SedModule.ResizeArrays(m_Model.Grid.LC, m_NumLayers, m_NSED, m_NSND, -1f);

            if (m_SedBed != null)
                m_SedBed.ResizeArrays(m_Model.Grid.LC, m_Model.KB, m_Model.NSXD);

            if (m_Model.SedZLJ != null)
                m_Model.SedZLJ.ResizeArray();

            if (m_Model.IsToxicsOn && m_Model.ToxicModule != null)
                m_Model.ToxicModule.ResizeArrays();
        }

        /// <summary>
        /// Each selected file becomes a new overlay layer numbered by list position. A file that
        /// throws stops the loop, but files read before it stay in the list. Clearing DataSource
        /// before rebinding makes the list box show the current items.
        /// </summary>
        private void btnAddPolygon_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Title = "Open UDS File (s)";
                ofd.Filter = "UDS (*.uds)|*.uds|All files (*.*)|*.*";
                ofd.FilterIndex = 1;
                ofd.Multiselect = true;
                ofd.InitialDirectory = FolderSettings.GetWorkingFolder("");

                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (string file in ofd.FileNames)
                    {
                        OverlayLayer newlayer = new OverlayLayer(m_polygons.Count + 1, false);
                        newlayer.ReadFromFile(file, true);
                        m_polygons.Add(newlayer);
                    }

                    lstPolygons.DataSource = null;
                    lstPolygons.DataSource = m_polygons;

                    // The working folder follows FileName, which is the first of the selected
                    // files.
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(ofd.FileName));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "EFDC_Explorer", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Removes from the highest selected index down so earlier removals do not shift indices
        /// still waiting. For example, with 1 and 3 selected, 3 goes before 1.
        /// </summary>
        private void btnRemovePolygon_Click(object sender, EventArgs e)
        {
            for (int delIndex = lstPolygons.SelectedIndices.Count - 1; delIndex >= 0; delIndex--)
            {
                int selectedIndex = lstPolygons.SelectedIndices[delIndex];
                m_polygons.RemoveAt(selectedIndex);
            }

            lstPolygons.DataSource = null;
            lstPolygons.DataSource = m_polygons;
            lstPolygons.Refresh();
        }

        /// <summary>
        /// The designer gives this button DialogResult Cancel, so it closes the dialog; arrays
        /// changed by Apply or Uniform stay changed.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        private void frmIC_SedBed_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
        }

        private void frmIC_SedBed_HelpRequested(object sender, HelpEventArgs e)
        {
            CommonLib.ShowHelp(this);
            e.Handled = true;
        }

        /// <summary>
        /// For each active cell with positive total thickness: drops empty layers, recomputes void
        /// ratio and mass, merges very thin layers into the neighbour below, then sets TopLayerIC.
        /// Cells with no thickness are cleared from index 1 up.
        /// </summary>
        private void SetFractionToClasses(Single minDepth, bool[] activeCells)
        {
            int i, j, k, n, m;
            float surface;
            int iterations = 1;
            tsslMessage.Text = "Setting bed fractions to each class";
            Application.DoEvents();

            for (j = 0; j < m_Model.Grid.LC; j++)
            {
                if (activeCells == null || activeCells[j])
                {
                    surface = 0.0f;
                    for (i = 0; i < m_NumLayers; i++) // zero based
                        surface += m_SedModule.ThicknessIC[j][i];

                    float massSum;
                    if (surface > 0)
                    {
                        // remove empty layers by shifting the layers above down
                        iterations = 0;
                        i = 0;
                        while (i < m_NumLayers)
                        {
                            if (m_SedModule.ThicknessIC[j][i] <= 0)
                            {
                                for (n = i; n < m_NumLayers - 1; n++)
                                {
                                    m_SedModule.ThicknessIC[j][n] = m_SedModule.ThicknessIC[j][n + 1];
                                    m_SedModule.WetDensityIC[j][n] = m_SedModule.WetDensityIC[j][n + 1];
                                    m_SedModule.PorosityIC[j][n] = m_SedModule.PorosityIC[j][n + 1];
                                    m_SedModule.VoidRatioIC[j][n] = m_SedModule.VoidRatioIC[j][n + 1];
                                    for (k = 0; k < NumSedClasses; k++)
                                    {
                                        m_SedModule.FractionIC[k][j][n] = m_SedModule.FractionIC[k][j][n + 1];
                                        m_SedModule.MassIC[k][j][n] = m_SedModule.MassIC[k][j][n + 1];
                                    }
                                }

                                m_SedModule.ThicknessIC[j][n] = 0.0f;
                                m_SedModule.WetDensityIC[j][n] = 1990.0f;
                                m_SedModule.PorosityIC[j][n] = 0.4f;
                                m_SedModule.VoidRatioIC[j][n] = 0.6667f;

                                iterations++;
                                if (iterations >= m_NumLayers) break;
                            }
                            else
                            {
                                i++;
                                iterations++;
                            }
                        }

                        // Mass uses the same formula as UpdateArrays, with wet density in place of
                        // bulk density. TopLayerIC ends as the highest non-empty index, and empty
                        // layers copy the void ratio of index i - 1.
                        for (i = 0; i < m_NumLayers; i++)
                        {
                            if (m_SedModule.ThicknessIC[j][i] > 0)
                            {
                                m_SedModule.TopLayerIC[j] = i;

                                m_SedModule.VoidRatioIC[j][i] = m_SedModule.PorosityIC[j][i] / (1.0f - m_SedModule.PorosityIC[j][i]);
                                for (k = 0; k < NumSedClasses; k++)
                                {
                                    m_SedModule.MassIC[k][j][i] = m_SedModule.FractionIC[k][j][i] * m_SedModule.ThicknessIC[j][i] * (m_SedModule.WetDensityIC[j][i] - m_SedModule.PorosityIC[j][i] * 1000.0f) * 1000.0f;
                                }
                            }
                            else
                            {
                                if (i > 0) // set empty layer void ratio to void ratio of layer above for dewatering calcs
                                    m_SedModule.VoidRatioIC[j][i] = m_SedModule.VoidRatioIC[j][i - 1];

                                for (k = 0; k < NumSedClasses; k++)
                                {
                                    m_SedModule.MassIC[k][j][i] = 0.0f;
                                }
                            }
                        }// end for

                        // compact bed
                        i = m_SedModule.TopLayerIC[j] - 1; // top layer
                        n = i - 1;

                        while (n > 0 && i < m_NumLayers)
                        {
                            if (m_SedModule.ThicknessIC[j][i] > 0 && m_SedModule.ThicknessIC[j][i] < 0.005)
                            {
                                if (i == 1 && m_NumLayers > 1)
                                {
                                    i = 2;
                                    n = 1;
                                }

                                Utilities.Swap(ref i, ref n);

                                surface = m_SedModule.ThicknessIC[j][i] + m_SedModule.ThicknessIC[j][n];
                                double surface2 = m_SedModule.ThicknessIC[j][i] / surface;
                                double surface3 = m_SedModule.ThicknessIC[j][n] / surface;

                                m_SedModule.ThicknessIC[j][i] = surface;
                                m_SedModule.WetDensityIC[j][i] = (float)(m_SedModule.WetDensityIC[j][i] * surface2 + m_SedModule.WetDensityIC[j][n] * surface3);
                                m_SedModule.PorosityIC[j][i] = (float)(m_SedModule.PorosityIC[j][i] * surface2 + m_SedModule.PorosityIC[j][n] * surface3);
                                m_SedModule.VoidRatioIC[j][i] = (float)(m_SedModule.VoidRatioIC[j][i] * surface2 + m_SedModule.VoidRatioIC[j][n] * surface3);

                                massSum = 0.0f;
                                for (m = 0; m < NumSedClasses; m++)
                                {
                                    m_SedModule.MassIC[m][j][i] = m_SedModule.MassIC[m][j][i] + m_SedModule.MassIC[m][j][n];
                                    massSum += m_SedModule.MassIC[m][j][i];
                                }

                                if (massSum > 0)
                                {
                                    for (k = 0; k < NumSedClasses; k++)
                                    {
                                        m_SedModule.FractionIC[k][j][i] = m_SedModule.MassIC[k][j][i] / massSum;
                                    }
                                }
                                else
                                {
                                    for (k = 0; k < NumSedClasses; k++)
                                    {
                                        m_SedModule.FractionIC[k][j][i] = 0.0f;
                                    }
                                }

                                // shrink - start at empty layer and overwrite/ collapase the layer     
                                n = i + 1;
                                for (; n < m_NumLayers - 1; n++)
                                {
                                    m_SedModule.ThicknessIC[j][n] = m_SedModule.ThicknessIC[j][n + 1];
                                    m_SedModule.WetDensityIC[j][n] = m_SedModule.WetDensityIC[j][n + 1];
                                    m_SedModule.PorosityIC[j][n] = m_SedModule.PorosityIC[j][n + 1];
                                    m_SedModule.VoidRatioIC[j][n] = m_SedModule.VoidRatioIC[j][n + 1];
                                    for (k = 0; k < NumSedClasses; k++)
                                    {
                                        m_SedModule.FractionIC[k][j][n] = m_SedModule.FractionIC[k][j][n + 1];
                                        m_SedModule.MassIC[k][j][n] = m_SedModule.MassIC[k][j][n + 1];
                                    }
                                }

                                m_SedModule.ThicknessIC[j][n] = 0.0f;
                                m_SedModule.WetDensityIC[j][n] = 1907.5f;
                                m_SedModule.PorosityIC[j][n] = 0.4f;
                                m_SedModule.VoidRatioIC[j][n] = 0.6667f;
                                for (k = 0; k < NumSedClasses; k++)
                                {
                                    m_SedModule.FractionIC[k][j][n] = 0.0f;
                                    m_SedModule.MassIC[k][j][n] = 0.0f;
                                }

                                n = i - 1;
                            }
                            else
                            {
                                i--;
                                n--;
                            }
                        }// end while

                        // Counts up from index 0 and stops at the first empty layer; if index 0 is
                        // empty, TopLayerIC keeps its earlier value.
                        for (i = 0; i < m_NumLayers; i++)
                        {
                            if (m_SedModule.ThicknessIC[j][i] <= 0)
                                break;

                            m_SedModule.TopLayerIC[j] = i;
                        }
                    }
                    else // active cell, but no thickness 
                    {
                        // Index 0 is left untouched in this branch.
                        m_SedModule.TopLayerIC[j] = 1;
                        for (i = 1; i < m_NumLayers; i++)
                        {
                            m_SedModule.ThicknessIC[j][i] = 0.0f;
                            m_SedModule.WetDensityIC[j][i] = 1990.0f;
                            m_SedModule.PorosityIC[j][i] = 0.4f;
                            m_SedModule.VoidRatioIC[j][i] = 0.6667f;
                            for (k = 0; k < NumSedClasses; k++)
                            {
                                m_SedModule.FractionIC[k][j][i] = 0.0f;
                                m_SedModule.MassIC[k][j][i] = 0.0f;
                            }
                        }
                    }

                    // Layer totals run from index 1 up to the model's KB, not m_NumLayers, and
                    // index 0 is never written.
                    massSum = 0.0f;
                    for (i = 1; i < m_Model.KB; i++)
                    {
                        massSum = 0.0f;
                        for (k = 0; k < NumSedClasses; k++)
                        {
                            massSum += m_SedModule.MassIC[k][j][i];
                        }

                        m_SedModule.MassLayerIC[j][i] = massSum;
                    }                  
                }// end if activecells
            }// end for cells
        }

        /// <summary>
        /// Returns one classes-by-samples table per polygon's sample list, or null for a null
        /// input. The percent detection and class differencing match UpdateCoreByClass, and column
        /// j follows list order, which UpdateArrays maps onto layers.
        /// </summary>
        private float[][,] GenerateFractions(List<List<BedSample>> cores)
        {
            tsslMessage.Text = "Generating % fractions from passing...";
            Application.DoEvents();

            if (cores == null) return null;

            float[] passesToGrainsize = new float[NumSedClasses];

            float[][,] fraction = new float[cores.Count][,];
            for (int k = 0; k < cores.Count; k++)
            {
                fraction[k] = new float[NumSedClasses, cores[k].Count];

                int j = 0;
                foreach(BedSample s in cores[k])
                {
                    if (s.Data[s.Data.Count - 1].Passing > 1.05)
                    {
                        for (int jj = 0; jj < s.Count; jj++)
                            s.Data[jj].Passing /= 100.0F;
                    }

                    for (int i = 0; i < NumSedClasses; i++)
                    {
                        if (i == NumSedClasses - 1)
                            passesToGrainsize[i] = 1.0F;
                        else
                            passesToGrainsize[i] = s.GrainSizeFraction(m_ClassMax[i]);

                        if (i == 0)
                            fraction[k][i, j] = passesToGrainsize[i];
                        else
                            fraction[k][i, j] = passesToGrainsize[i] - passesToGrainsize[i - 1];

                        fraction[k][i, j] = (float)Math.Round(fraction[k][i, j],4);
                    }

                    ++j;
                }// end for
            }// end for layer

            return fraction;
        }

        /// <summary>
        /// Disposes the designer container, which owns the error provider and tooltip, before the
        /// base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. rdoAllCells starts checked and the polygon group disabled, txtNumLayers
        /// defaults to 7, and the maximum bed depth controls are hidden. The cancel button alone
        /// carries a closing DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIC_SedBed));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpBedCores = new System.Windows.Forms.GroupBox();
            this.txtTopLayerDepth = new System.Windows.Forms.TextBox();
            this.lblTopLayerDepth = new System.Windows.Forms.Label();
            this.txtMaxBedDepth = new System.Windows.Forms.TextBox();
            this.lblMaxBedDepth = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnInterpOptions = new System.Windows.Forms.Button();
            this.btnGrainSizeReport = new System.Windows.Forms.Button();
            this.chkOffset = new System.Windows.Forms.CheckBox();
            this.txtMinDepth = new System.Windows.Forms.TextBox();
            this.lblOffset = new System.Windows.Forms.Label();
            this.lblMinDepth = new System.Windows.Forms.Label();
            this.txtOffset = new System.Windows.Forms.TextBox();
            this.txtNumLayers = new System.Windows.Forms.TextBox();
            this.lblNumLayers = new System.Windows.Forms.Label();
            this.dgvClasses = new System.Windows.Forms.DataGridView();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtCorePath = new System.Windows.Forms.TextBox();
            this.btnUniform = new System.Windows.Forms.Button();
            this.rdoCores = new System.Windows.Forms.RadioButton();
            this.rdoDSM = new System.Windows.Forms.RadioButton();
            this.lblFile = new System.Windows.Forms.Label();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.tsslStatus1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslStatus2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspbProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.grpPolygons = new System.Windows.Forms.GroupBox();
            this.lstPolygons = new System.Windows.Forms.ListBox();
            this.pnlPolygonButtons = new System.Windows.Forms.Panel();
            this.btnRemovePolygon = new System.Windows.Forms.Button();
            this.btnAddPolygon = new System.Windows.Forms.Button();
            this.grpApplyTo = new System.Windows.Forms.GroupBox();
            this.rdoPolygons = new System.Windows.Forms.RadioButton();
            this.rdoAllCells = new System.Windows.Forms.RadioButton();
            this.grpBedCores.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvClasses)).BeginInit();
            this.statusStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.grpPolygons.SuspendLayout();
            this.pnlPolygonButtons.SuspendLayout();
            this.grpApplyTo.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(615, 362);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.Location = new System.Drawing.Point(520, 362);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 26;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpBedCores
            // 
            this.grpBedCores.Controls.Add(this.txtTopLayerDepth);
            this.grpBedCores.Controls.Add(this.lblTopLayerDepth);
            this.grpBedCores.Controls.Add(this.txtMaxBedDepth);
            this.grpBedCores.Controls.Add(this.lblMaxBedDepth);
            this.grpBedCores.Controls.Add(this.btnApply);
            this.grpBedCores.Controls.Add(this.btnInterpOptions);
            this.grpBedCores.Controls.Add(this.btnGrainSizeReport);
            this.grpBedCores.Controls.Add(this.chkOffset);
            this.grpBedCores.Controls.Add(this.txtMinDepth);
            this.grpBedCores.Controls.Add(this.lblOffset);
            this.grpBedCores.Controls.Add(this.lblMinDepth);
            this.grpBedCores.Controls.Add(this.txtOffset);
            this.grpBedCores.Controls.Add(this.txtNumLayers);
            this.grpBedCores.Controls.Add(this.lblNumLayers);
            this.grpBedCores.Controls.Add(this.dgvClasses);
            this.grpBedCores.Controls.Add(this.btnBrowse);
            this.grpBedCores.Controls.Add(this.txtCorePath);
            this.grpBedCores.Controls.Add(this.btnUniform);
            this.grpBedCores.Controls.Add(this.rdoCores);
            this.grpBedCores.Controls.Add(this.rdoDSM);
            this.grpBedCores.Controls.Add(this.lblFile);
            this.grpBedCores.Location = new System.Drawing.Point(10, 158);
            this.grpBedCores.Name = "grpBedCores";
            this.grpBedCores.Size = new System.Drawing.Size(680, 191);
            this.grpBedCores.TabIndex = 13;
            this.grpBedCores.TabStop = false;
            this.grpBedCores.Text = "Sediment Bed Data";
            // 
            // txtTopLayerDepth
            // 
            this.txtTopLayerDepth.Location = new System.Drawing.Point(620, 79);
            this.txtTopLayerDepth.Name = "txtTopLayerDepth";
            this.txtTopLayerDepth.Size = new System.Drawing.Size(56, 20);
            this.txtTopLayerDepth.TabIndex = 11;
            this.txtTopLayerDepth.Text = "0";
            // 
            // lblTopLayerDepth
            // 
            this.lblTopLayerDepth.Location = new System.Drawing.Point(335, 79);
            this.lblTopLayerDepth.Name = "lblTopLayerDepth";
            this.lblTopLayerDepth.Size = new System.Drawing.Size(279, 20);
            this.lblTopLayerDepth.TabIndex = 10;
            this.lblTopLayerDepth.Text = "Top layer thickness:";
            this.lblTopLayerDepth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMaxBedDepth
            // 
            this.txtMaxBedDepth.Location = new System.Drawing.Point(620, 129);
            this.txtMaxBedDepth.Name = "txtMaxBedDepth";
            this.txtMaxBedDepth.Size = new System.Drawing.Size(56, 20);
            this.txtMaxBedDepth.TabIndex = 18;
            this.txtMaxBedDepth.Text = "0";
            this.txtMaxBedDepth.Visible = false;
            // 
            // lblMaxBedDepth
            // 
            this.lblMaxBedDepth.Location = new System.Drawing.Point(419, 129);
            this.lblMaxBedDepth.Name = "lblMaxBedDepth";
            this.lblMaxBedDepth.Size = new System.Drawing.Size(195, 20);
            this.lblMaxBedDepth.TabIndex = 17;
            this.lblMaxBedDepth.Text = "Max bed depth:";
            this.lblMaxBedDepth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblMaxBedDepth.Visible = false;
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(558, 161);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(116, 23);
            this.btnApply.TabIndex = 32;
            this.btnApply.Text = "Apply Bed Data";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnInterpOptions
            // 
            this.btnInterpOptions.Location = new System.Drawing.Point(262, 158);
            this.btnInterpOptions.Name = "btnInterpOptions";
            this.btnInterpOptions.Size = new System.Drawing.Size(116, 23);
            this.btnInterpOptions.TabIndex = 29;
            this.btnInterpOptions.Text = "Interp Options";
            this.btnInterpOptions.UseVisualStyleBackColor = true;
            this.btnInterpOptions.Click += new System.EventHandler(this.btnInterpOptions_Click);
            // 
            // btnGrainSizeReport
            // 
            this.btnGrainSizeReport.Location = new System.Drawing.Point(139, 158);
            this.btnGrainSizeReport.Name = "btnGrainSizeReport";
            this.btnGrainSizeReport.Size = new System.Drawing.Size(116, 23);
            this.btnGrainSizeReport.TabIndex = 19;
            this.btnGrainSizeReport.Text = "Grain Size Report";
            this.btnGrainSizeReport.UseVisualStyleBackColor = true;
            this.btnGrainSizeReport.Click += new System.EventHandler(this.btnGrainSizeReport_Click);
            // 
            // chkOffset
            // 
            this.chkOffset.AutoSize = true;
            this.chkOffset.Location = new System.Drawing.Point(200, 127);
            this.chkOffset.Name = "chkOffset";
            this.chkOffset.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkOffset.Size = new System.Drawing.Size(130, 17);
            this.chkOffset.TabIndex = 16;
            this.chkOffset.Text = "Offset bed layers";
            this.chkOffset.UseVisualStyleBackColor = true;
            this.chkOffset.CheckedChanged += new System.EventHandler(this.chkOffset_CheckedChanged);
            // 
            // txtMinDepth
            // 
            this.txtMinDepth.Location = new System.Drawing.Point(620, 103);
            this.txtMinDepth.Name = "txtMinDepth";
            this.txtMinDepth.Size = new System.Drawing.Size(56, 20);
            this.txtMinDepth.TabIndex = 15;
            this.txtMinDepth.Text = "0";
            // 
            // lblOffset
            // 
            this.lblOffset.Location = new System.Drawing.Point(142, 100);
            this.lblOffset.Name = "lblOffset";
            this.lblOffset.Size = new System.Drawing.Size(148, 20);
            this.lblOffset.TabIndex = 12;
            this.lblOffset.Text = "Layer offset:";
            this.lblOffset.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMinDepth
            // 
            this.lblMinDepth.Location = new System.Drawing.Point(365, 103);
            this.lblMinDepth.Name = "lblMinDepth";
            this.lblMinDepth.Size = new System.Drawing.Size(249, 20);
            this.lblMinDepth.TabIndex = 14;
            this.lblMinDepth.Text = "Minimum Bed Depth:";
            this.lblMinDepth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtOffset
            // 
            this.txtOffset.Location = new System.Drawing.Point(292, 100);
            this.txtOffset.Name = "txtOffset";
            this.txtOffset.Size = new System.Drawing.Size(37, 20);
            this.txtOffset.TabIndex = 13;
            this.txtOffset.Text = "0";
            // 
            // txtNumLayers
            // 
            this.txtNumLayers.Location = new System.Drawing.Point(292, 76);
            this.txtNumLayers.Name = "txtNumLayers";
            this.txtNumLayers.Size = new System.Drawing.Size(37, 20);
            this.txtNumLayers.TabIndex = 9;
            this.txtNumLayers.Text = "7";
            this.txtNumLayers.TextChanged += new System.EventHandler(this.txtNumLayers_TextChanged);
            // 
            // lblNumLayers
            // 
            this.lblNumLayers.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblNumLayers.Location = new System.Drawing.Point(135, 76);
            this.lblNumLayers.Name = "lblNumLayers";
            this.lblNumLayers.Size = new System.Drawing.Size(155, 20);
            this.lblNumLayers.TabIndex = 8;
            this.lblNumLayers.Text = "Number of layers:";
            this.lblNumLayers.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgvClasses
            // 
            this.dgvClasses.AllowUserToAddRows = false;
            this.dgvClasses.AllowUserToDeleteRows = false;
            this.dgvClasses.AllowUserToResizeRows = false;
            this.dgvClasses.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvClasses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvClasses.Location = new System.Drawing.Point(16, 75);
            this.dgvClasses.Name = "dgvClasses";
            this.dgvClasses.RowHeadersVisible = false;
            this.dgvClasses.RowHeadersWidth = 51;
            this.dgvClasses.Size = new System.Drawing.Size(114, 106);
            this.dgvClasses.TabIndex = 7;
            this.dgvClasses.CellStateChanged += new System.Windows.Forms.DataGridViewCellStateChangedEventHandler(this.dgvClasses_CellStateChanged);
            this.dgvClasses.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvClasses_KeyDown);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(620, 49);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(55, 23);
            this.btnBrowse.TabIndex = 6;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // txtCorePath
            // 
            this.txtCorePath.Location = new System.Drawing.Point(45, 48);
            this.txtCorePath.Name = "txtCorePath";
            this.txtCorePath.Size = new System.Drawing.Size(526, 20);
            this.txtCorePath.TabIndex = 5;
            // 
            // btnUniform
            // 
            this.btnUniform.Location = new System.Drawing.Point(539, 21);
            this.btnUniform.Name = "btnUniform";
            this.btnUniform.Size = new System.Drawing.Size(135, 21);
            this.btnUniform.TabIndex = 3;
            this.btnUniform.Text = "Uniform Bed...";
            this.btnUniform.UseVisualStyleBackColor = true;
            this.btnUniform.Click += new System.EventHandler(this.btnUniform_Click);
            // 
            // rdoCores
            // 
            this.rdoCores.AutoSize = true;
            this.rdoCores.Location = new System.Drawing.Point(206, 20);
            this.rdoCores.Name = "rdoCores";
            this.rdoCores.Size = new System.Drawing.Size(189, 17);
            this.rdoCores.TabIndex = 2;
            this.rdoCores.TabStop = true;
            this.rdoCores.Text = "Sediment bed core file";
            this.rdoCores.UseVisualStyleBackColor = true;
            this.rdoCores.CheckedChanged += new System.EventHandler(this.rdoCores_CheckedChanged);
            // 
            // rdoDSM
            // 
            this.rdoDSM.AutoSize = true;
            this.rdoDSM.Location = new System.Drawing.Point(16, 20);
            this.rdoDSM.Name = "rdoDSM";
            this.rdoDSM.Size = new System.Drawing.Size(112, 17);
            this.rdoDSM.TabIndex = 1;
            this.rdoDSM.TabStop = true;
            this.rdoDSM.Text = "Sediment map file";
            this.rdoDSM.UseVisualStyleBackColor = true;
            this.rdoDSM.CheckedChanged += new System.EventHandler(this.rdoDSM_CheckedChanged);
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(16, 50);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(26, 13);
            this.lblFile.TabIndex = 4;
            this.lblFile.Text = "File:";
            // 
            // statusStrip
            // 
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslStatus1,
            this.tsslStatus2,
            this.tsslMessage,
            this.tspbProgress});
            this.statusStrip.Location = new System.Drawing.Point(0, 392);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(717, 22);
            this.statusStrip.TabIndex = 99;
            this.statusStrip.Text = "statusStrip";
            // 
            // tsslStatus1
            // 
            this.tsslStatus1.Name = "tsslStatus1";
            this.tsslStatus1.Size = new System.Drawing.Size(0, 17);
            // 
            // tsslStatus2
            // 
            this.tsslStatus2.Name = "tsslStatus2";
            this.tsslStatus2.Size = new System.Drawing.Size(0, 17);
            // 
            // tsslMessage
            // 
            this.tsslMessage.Name = "tsslMessage";
            this.tsslMessage.Size = new System.Drawing.Size(702, 17);
            this.tsslMessage.Spring = true;
            // 
            // tspbProgress
            // 
            this.tspbProgress.Name = "tspbProgress";
            this.tspbProgress.Size = new System.Drawing.Size(180, 16);
            this.tspbProgress.Visible = false;
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // grpPolygons
            // 
            this.grpPolygons.Controls.Add(this.lstPolygons);
            this.grpPolygons.Controls.Add(this.pnlPolygonButtons);
            this.grpPolygons.Enabled = false;
            this.grpPolygons.Location = new System.Drawing.Point(244, 13);
            this.grpPolygons.Name = "grpPolygons";
            this.grpPolygons.Size = new System.Drawing.Size(396, 121);
            this.grpPolygons.TabIndex = 3;
            this.grpPolygons.TabStop = false;
            this.grpPolygons.Text = "Polygons";
            // 
            // lstPolygons
            // 
            this.lstPolygons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstPolygons.FormattingEnabled = true;
            this.lstPolygons.Location = new System.Drawing.Point(3, 16);
            this.lstPolygons.Name = "lstPolygons";
            this.lstPolygons.Size = new System.Drawing.Size(390, 73);
            this.lstPolygons.TabIndex = 1;
            // 
            // pnlPolygonButtons
            // 
            this.pnlPolygonButtons.Controls.Add(this.btnRemovePolygon);
            this.pnlPolygonButtons.Controls.Add(this.btnAddPolygon);
            this.pnlPolygonButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPolygonButtons.Location = new System.Drawing.Point(3, 89);
            this.pnlPolygonButtons.Name = "pnlPolygonButtons";
            this.pnlPolygonButtons.Size = new System.Drawing.Size(390, 29);
            this.pnlPolygonButtons.TabIndex = 6;
            // 
            // btnRemovePolygon
            // 
            this.btnRemovePolygon.Location = new System.Drawing.Point(101, 3);
            this.btnRemovePolygon.Name = "btnRemovePolygon";
            this.btnRemovePolygon.Size = new System.Drawing.Size(75, 23);
            this.btnRemovePolygon.TabIndex = 3;
            this.btnRemovePolygon.Text = "Remove";
            this.btnRemovePolygon.UseVisualStyleBackColor = true;
            this.btnRemovePolygon.Click += new System.EventHandler(this.btnRemovePolygon_Click);
            // 
            // btnAddPolygon
            // 
            this.btnAddPolygon.Location = new System.Drawing.Point(7, 3);
            this.btnAddPolygon.Name = "btnAddPolygon";
            this.btnAddPolygon.Size = new System.Drawing.Size(75, 23);
            this.btnAddPolygon.TabIndex = 2;
            this.btnAddPolygon.Text = "Add";
            this.btnAddPolygon.UseVisualStyleBackColor = true;
            this.btnAddPolygon.Click += new System.EventHandler(this.btnAddPolygon_Click);
            // 
            // grpApplyTo
            // 
            this.grpApplyTo.Controls.Add(this.grpPolygons);
            this.grpApplyTo.Controls.Add(this.rdoPolygons);
            this.grpApplyTo.Controls.Add(this.rdoAllCells);
            this.grpApplyTo.Location = new System.Drawing.Point(10, 12);
            this.grpApplyTo.Name = "grpApplyTo";
            this.grpApplyTo.Size = new System.Drawing.Size(680, 140);
            this.grpApplyTo.TabIndex = 1;
            this.grpApplyTo.TabStop = false;
            this.grpApplyTo.Text = "Apply To";
            // 
            // rdoPolygons
            // 
            this.rdoPolygons.Location = new System.Drawing.Point(10, 42);
            this.rdoPolygons.Name = "rdoPolygons";
            this.rdoPolygons.Size = new System.Drawing.Size(228, 20);
            this.rdoPolygons.TabIndex = 2;
            this.rdoPolygons.Tag = "Polygons";
            this.rdoPolygons.Text = "Cells inside the selected polygons";
            this.rdoPolygons.UseVisualStyleBackColor = true;
            this.rdoPolygons.CheckedChanged += new System.EventHandler(this.rdoPolygons_CheckedChanged);
            // 
            // rdoAllCells
            // 
            this.rdoAllCells.Checked = true;
            this.rdoAllCells.Location = new System.Drawing.Point(10, 19);
            this.rdoAllCells.Name = "rdoAllCells";
            this.rdoAllCells.Size = new System.Drawing.Size(80, 20);
            this.rdoAllCells.TabIndex = 1;
            this.rdoAllCells.TabStop = true;
            this.rdoAllCells.Tag = "All";
            this.rdoAllCells.Text = "All cells";
            this.rdoAllCells.UseVisualStyleBackColor = true;
            // 
            // frmIC_SedBed
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(717, 414);
            this.Controls.Add(this.grpApplyTo);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.grpBedCores);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIC_SedBed";
            this.Tag = "Sediment Bed";
            this.Text = "Sediment Bed Initial Conditions";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmIC_SedBed_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmIC_SedBed_HelpRequested);
            this.grpBedCores.ResumeLayout(false);
            this.grpBedCores.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvClasses)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.grpPolygons.ResumeLayout(false);
            this.pnlPolygonButtons.ResumeLayout(false);
            this.grpApplyTo.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
