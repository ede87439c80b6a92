/*
 * A modal dialog that sets the model's initial water depths per grid cell. SetControls loads two
 * per-cell arrays from the model: surface elevations and depths. It also shows their active-cell
 * mean and HMIN. Four source buttons can each replace one array: an elevation map, depth kriging,
 * an online download, or interpolation from level-boundary series. Each source also sets
 * m_ToUseWSE, which decides which array GetControls writes into the cells when OK is clicked, just
 * before the refresh callback runs. SetControls must bind a model before any button is used,
 * because every handler except help dereferences m_Model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public class frmIC_Depth : Form
    {
        #region Variables

        /// <summary>
        /// Bound by SetControls and left null when it is given null.
        /// </summary>
        private EVRALIX.EFDC.Model m_Model;
        /// <summary>
        /// Per-cell water depths. ResetWithNewCellDepths uses them as the active-cell mask, and
        /// GetControls writes them to the cells when m_ToUseWSE is false; kriging replaces the
        /// array.
        /// </summary>
        private float[] cellDepths;
        /// <summary>
        /// Per-cell surface elevations. The map and online sources replace this array, while the
        /// boundary interpolation overwrites it element by element; GetControls takes its length as
        /// the cell count in WSE mode.
        /// </summary>
        private float[] cellWSElev;
        /// <summary>
        /// Decided by whichever source action succeeded last; true until kriging is accepted.
        /// </summary>
        private bool m_ToUseWSE = true;
        private EventHandler m_OnRefreshEventHandler;
        /// <summary>
        /// Set only in SetControls, so it stays the baseline for the restart check in
        /// CheckforChangeinHMIN.
        /// </summary>
        private float m_UniformWSEL;
        private IContainer components = null;
        private Button btn_Cancel;
        private Button btn_OK;
        private GroupBox grp_RestrFlag;
        private TextBox txt_CONTINUE;
        private Label lbl_CONTINUE;
        private TextBox txt_ISRESTI;
        private Label lbl_ISRESTI;
        private GroupBox grp_UniformConstant;
        private TextBox txt_LEVEL;
        private Label lbl_DEPTH;
        private Button btn_Map;
        private TextBox txt_Uniform;
        private Label lbl_Uniform;
        private Button btn_Kriging;
        private TextBox txt_Const;
        private Label lbl_Const;
        private Button btn_GetOnlineData;
        private ToolTip toolTip1;
        private Button btn_FWW;
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves the form unbound; SetControls has to follow before the buttons can be used.
        /// </summary>
        public frmIC_Depth()
        {
            InitializeComponent();
            m_ToUseWSE = true;
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon (System.Windows.Forms.Application.ExecutablePath);
        }

        public frmIC_Depth(EVRALIX.EFDC.Model model, EventHandler OnRefreshEventHandler)
            :this()
        {
            // The chained this() call has already run InitializeComponent, so the text boxes exist
            // when SetControls fills them.
            SetControls(model);
            m_OnRefreshEventHandler = OnRefreshEventHandler;
        }

        #endregion

        #region Methods
        #region Public Methods
        public void SetControls(EVRALIX.EFDC.Model model)
        {
            // A null model leaves the dialog unbound; GetControls then returns without touching
            // anything.
            if (null == model) { return; }
            m_Model = model;

            // txt_LEVEL is disabled in the designer, so this HMIN text is what GetControls parses
            // as the minimum depth in WSE mode.
            txt_LEVEL.Text = m_Model.HydroModule.HMIN.ToString("0.000000");
            cellWSElev = m_Model.Grid.SurfaceElevation;
            // cellDepths must be loaded before ResetWithNewCellDepths, which reads it to find
            // active cells.
            cellDepths = m_Model.Results.GetWaterDepth(0, 0, null, false);
            m_UniformWSEL = ResetWithNewCellDepths(cellWSElev);
            // GetControls parses this box back into HMIN, so an unedited dialog writes HMIN back
            // unchanged.
            txt_Const.Text = m_Model.HydroModule.HMIN.ToString("0.000000");
            txt_Uniform.Text = string.Format("{0:0.0000}", m_UniformWSEL);
        }

        /// <summary>
        /// Writes depths into the grid cells from one of two sources. In WSE mode it uses
        /// cellWSElev minus bed elevation. Otherwise it uses cellDepths directly. m_ToUseWSE, set
        /// by the last source button, picks the branch.
        /// </summary>
        public void GetControls()
        {
            if (null == m_Model) { return; }           
            // The grid must hold at least this many cells, since Cells is indexed by the same i.
            int numCells = cellWSElev.Length;
            float cellRestrartDepth;
            float minDepth = 0.001f; // for roundoff error.
            if (m_ToUseWSE)
            {
                // On a parse failure TryParse sets minDepth to 0, so the 0.001 default applies
                // only in the depth branch.
                float.TryParse(txt_LEVEL.Text, out minDepth);
                for (int i = 0; i < numCells; i++)
                {
                    Cell cell = m_Model.Grid.Cells[i];
                    // For example, WSE 10.5 over bed 8.0 gives a depth of 2.5.
                    cellRestrartDepth = cellWSElev[i] - cell.BELV;
                    // Clamps dry or negative depths up to the minimum; for example, WSE 4.0 over
                    // bed 4.2 gives -0.2, raised to minDepth.
                    if (cellRestrartDepth < minDepth) { cellRestrartDepth = minDepth; }
                    cell.Depth = cellRestrartDepth;
                }
            }
            else
            {
                // Here the count comes from cellDepths, which after kriging is the length of the
                // interpolator's results.
                int numDepths = cellDepths.Length;
                float avgSurfElevation = 0;
                for (int i = 0; i < numDepths; i++)
                {
                    cellRestrartDepth = cellDepths[i];
                    // Uses the 0.001 default, so for example a kriged value of -0.02 becomes
                    // 0.001.
                    if (cellRestrartDepth < minDepth) { cellRestrartDepth = minDepth; }
                    m_Model.Grid.Cells[i].Depth = cellRestrartDepth;  
                    avgSurfElevation += m_Model.Grid.Cells[i].SurfaceElevation;
                }
            }
            // Keeps the current HMIN when the text does not parse.
            m_Model.HydroModule.HMIN = Utilities.ParseDbl(txt_Const.Text, m_Model.HydroModule.HMIN);
        }

        /// <summary>
        /// Averages the given per-cell values over active cells only, meaning cells whose entry in
        /// cellDepths exceeds HOFF. The argument is indexed alongside cellDepths, so cellDepths
        /// must be set and at least as long. Example: cellDepths {0.5, 0.0, 2.0}, HOFF 0.05, values
        /// {10, 9, 11} gives (10 + 11) / 2 = 10.5.
        /// </summary>
        private float ResetWithNewCellDepths(float[] depths)
        {
            // Summed as a double and cast to float only for the final division.
            double uniformWSEL = 0;
            int j = 0;
            // Loops over the argument's length, so cellDepths is read at every index the argument
            // has.
            for (int i = 0; i < depths.Length; i++)
            {
                // Just change the active cells
                if (cellDepths[i]>m_Model.HOFF)
                {
                    uniformWSEL += depths[i];
                    j++;
                }                
            }
            // With no active cell j is 0, and float division yields NaN or infinity rather than
            // throwing.
            return (float) uniformWSEL / j;
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// btn_OK has DialogResult.OK, so the form closes after this handler returns.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            // Cells are updated before the refresh callback so the callback sees the new depths.
            GetControls();
            if (m_OnRefreshEventHandler != null)
            {
                // Passes null for the EventArgs, so the callback must not rely on them.
                m_OnRefreshEventHandler(sender, null);
            }
        }

        private void btn_Map_Click(object sender, EventArgs e)
        {
            // Seeds the interpolation form with the current elevations.
            frmInterp2D frm = new frmInterp2D(m_Model.Grid, cellWSElev);
            frm.Text = string.Format("{0} Initial Water {1}", Constants.InterpolationFormTitle, "Surface Elevations");
            EVRALIX.Utilities.SetControlCenter(this, frm);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                TrackLogs.InsertCode(90001, "");

                // The form's result array replaces the elevations.
                cellWSElev = frm.Results;
                // Map results are elevations, so the active-cell average is recomputed and the
                // restart check is run against it.
                float uniformWSEL = ResetWithNewCellDepths(cellWSElev);
                txt_Uniform.Text = string.Format("{0:0.0000}", uniformWSEL);
                m_ToUseWSE = true;

                CheckforChangeinHMIN(uniformWSEL);
            }
            frm.Dispose();
        }

        private void btn_Kriging_Click(object sender, EventArgs e)
        {
            // Seeds the interpolation form with the current depths.
            frmInterp2D frm = new frmInterp2D(m_Model.Grid, cellDepths);
            frm.Text = string.Format("{0} Initial Water {1}", Constants.InterpolationFormTitle, "Depth");
            EVRALIX.Utilities.SetControlCenter(this, frm);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                TrackLogs.InsertCode(90002, "");

                // Kriged results are depths, so GetControls must skip the WSE-minus-bed path.
                m_ToUseWSE = false;
                // This branch does not call CheckforChangeinHMIN, so the restart flags are left as
                // they are.
                cellDepths = frm.Results;
                int numCells = cellDepths.Length;
                float minDepth = 0.001f; // for roundoff error.
                float.TryParse(txt_LEVEL.Text, out minDepth);
                float sum = 0;
                for (int i = 0; i < numCells; i++)
                {
                    sum += cellDepths[i];
                }
                // This is a plain mean over every cell, dry ones included, unlike
                // ResetWithNewCellDepths.
                txt_Uniform.Text = string.Format("{0:0.0000}", sum / numCells);
            }
            frm.Dispose();
        }

        #endregion

        /// <summary>
        /// Called only from the map handler, after the new active-cell average is known.
        /// </summary>
        private void CheckforChangeinHMIN(float newWSE)
        {
            // The tolerance band matches NTSPTC only when it is within 0.0001 of 86.4. In that
            // case it is replaced by the truncated grid CFL_Min and the user is told.
            if (m_Model.Timing.NTSPTC >= 86.3999 && m_Model.Timing.NTSPTC <= 86.4001)
            {
                // The cast truncates, so for example a CFL_Min of 57.9 sets NTSPTC to 57.
                m_Model.Timing.NTSPTC = (int)m_Model.Grid.CFL_Min;
                MessageBox.Show(string.Format("NTSPTC is set at global maximum = {0}", m_Model.Timing.NTSPTC), EE_Config.ApplicationName());
            }
            // m_UniformWSEL is the average from SetControls, so this compares against the level
            // the dialog opened with. A drift above 0.0001 clears ISRESTI and ICONTINUE on the
            // model at once, and Cancel does not undo that.
            if (m_Model.Restart.ISRESTI > 0 && Math.Abs(m_UniformWSEL - newWSE) > 0.0001)
            {
                MessageBox.Show("Changed Initial WSE - Restart = 0 is required", EE_Config.ApplicationName());
                m_Model.Restart.ISRESTI = 0;
                m_Model.Restart.ICONTINUE = 0;
            }

        }

        private void frmInterpolate2D_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Control ctrl = (Control)sender;
            CommonLib.ShowHelp(this);
            // Marking the event handled stops the default help handling from running as well.
            hlpevent.Handled = true;
        }
        private void frmInterpolate2D_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
        }

        private void btn_GetOnlineData_Click(object sender, EventArgs e)
        {
            // Wrapped in a jagged array so DownloadData can replace the row by ref. The copy
            // leaves cellWSElev untouched if the download fails.
            float[][] aa = new float[1][];
            aa[0] = new float[cellWSElev.Length];
            Array.Copy(cellWSElev, aa[0], cellWSElev.Length);
            // The model start date is passed as both the start and the end of the requested
            // period.
            DateTime dd = m_Model.Timing.DateBegin;
            if (EVRALIX.GetOnlineData.DownloadData(this, m_Model, ref aa, EVRALIX.FileNames.WaterLevel, TimeOption.StaticYear, dd, dd))
            {
                // Whatever array DownloadData left in the wrapper becomes the new elevations.
                cellWSElev = aa[0];
                m_ToUseWSE = true;
                // A plain mean over all cells, and no restart check is run on this path.
                txt_Uniform.Text = string.Format("{0:0.0000}", cellWSElev.Average());
                Console.WriteLine("Web Application Ext Water Level Time is in GMT");
                TrackLogs.InsertCode(90003,"");
            }
        }

        private void btn_FWW_Click(object sender, EventArgs e)
        {
            // Each boundary series is sampled at the model start time.
            double t = m_Model.Timing.TBEGIN;
            int NWQV = m_Model.Grid.KC;

            List<double> locX = new List<double>();
            List<double> locY = new List<double>();
            List<float> locDepth = new List<float>();
            // Builds one point for each level-boundary cell that maps to a grid cell and has a
            // valid series index.
            foreach (BoundaryGroup listBcLevelCell in m_Model.BcGroupLevel)
            {
                foreach (BcLevelCell cell in listBcLevelCell.Cells)
                {
                    // Boundary cells with no matching grid cell return null here and are skipped.
                    Cell c = m_Model.Grid.Cell(cell.IBBC, cell.JBBC);
                    if (c != null)
                    {
                        // NPSER[0] is a 1-based index into PSER; 0 or out-of-range entries add no
                        // point.
                        int ind = cell.NPSER[0];
                        if (ind > 0 && ind <= m_Model.PSER.Count)
                        {
                            // Only the first component of the series value at TBEGIN is used as
                            // the elevation.
                            double[] datarray = m_Model.PSER[ind - 1].Interpolate(t, 0);
                            locX.Add(c.Xc);
                            locY.Add(c.Yc);
                            locDepth.Add((float)datarray[0]);
                        }
                    }
                }
            }
            int numPts = locX.Count;
            // The form is told how many boundary points were gathered.
            frmInterpIC frm = new frmInterpIC("Initial Water Surface Elevation", numPts);
            // The dialog opens even when no boundary point was found (numPts 0).
            if (frm.ShowDialog() == DialogResult.OK)
            {
                double[] x = locX.ToArray();
                double[] y = locY.ToArray();
                float[] z = locDepth.ToArray();

                string resultMessage = "";
                // Interpolating and saving are separate options, so either one, both or neither
                // can run.
                if (frm.ToInterp)
                {
                    double power = frm.Power;
                    int neighbors = frm.Neighbours;
                    for (int i = 0; i < m_Model.Grid.Cells.Count; i++)
                    {
                        Cell cell = m_Model.Grid.Cells[i];
                        // The current cell value is passed as the fallback for Interpolate_XYZ;
                        // each result overwrites cellWSElev in place.
                        float depth = (cellWSElev != null) ? cellWSElev[i] : 0f;
                        // Each cell's own coordinates are passed, along with all boundary points
                        // and the chosen power and neighbour count.
                        cellWSElev[i] = Interpolation2D.Interpolate_XYZ(cell.Xc, cell.Yc, x, y, z, depth, power, neighbors);
                    }

                    m_ToUseWSE = true;
                    txt_Uniform.Text = string.Format("{0:0.0000}", cellWSElev.Average());
                    Console.WriteLine("Web Application Ext Water Level Time is in GMT");
                    resultMessage += "\nInterpolated based on Distance Weighted Parameters";
                }

                // The file gets the raw boundary points, not the interpolated grid.
                if (frm.ToSave && !String.IsNullOrEmpty(frm.FileName))
                {
                    using (StreamWriter wr = new StreamWriter(frm.FileName))
                    {
                        for (int i = 0; i < numPts; i++)
                        {
                            // For example, x 1200.5, y 340.25 and z 4.12 write "1200.5 340.25
                            // 4.120".
                            wr.WriteLine("{0} {1} {2:f3}", x[i], y[i], z[i]);
                        }
                    }
                    // Adds the export line to the summary, with an interpolation note first when
                    // that option also ran.
                    resultMessage += ((frm.ToInterp) ? "\nWrote interpolated file" : "") + "\nExported initial to " + frm.FileName;
                }
                if (!String.IsNullOrEmpty(resultMessage))
                {
                    MessageBox.Show("Results" + resultMessage);
                }

            }
            frm.Dispose();
        }


        #region Generated Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Frees designer-created components, such as the tooltip, only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_OK = new System.Windows.Forms.Button();
            this.grp_UniformConstant = new System.Windows.Forms.GroupBox();
            this.txt_Const = new System.Windows.Forms.TextBox();
            this.lbl_Const = new System.Windows.Forms.Label();
            this.txt_CONTINUE = new System.Windows.Forms.TextBox();
            this.lbl_CONTINUE = new System.Windows.Forms.Label();
            this.txt_ISRESTI = new System.Windows.Forms.TextBox();
            this.lbl_ISRESTI = new System.Windows.Forms.Label();
            this.grp_RestrFlag = new System.Windows.Forms.GroupBox();
            this.btn_FWW = new System.Windows.Forms.Button();
            this.btn_GetOnlineData = new System.Windows.Forms.Button();
            this.btn_Kriging = new System.Windows.Forms.Button();
            this.txt_LEVEL = new System.Windows.Forms.TextBox();
            this.lbl_DEPTH = new System.Windows.Forms.Label();
            this.btn_Map = new System.Windows.Forms.Button();
            this.txt_Uniform = new System.Windows.Forms.TextBox();
            this.lbl_Uniform = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.grp_UniformConstant.SuspendLayout();
            this.grp_RestrFlag.SuspendLayout();
            this.SuspendLayout();
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(320, 206);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 36;
            this.btn_Cancel.Text = "Ca&ncel";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // btn_OK
            // 
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Location = new System.Drawing.Point(210, 206);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 35;
            this.btn_OK.Text = "&OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // grp_UniformConstant
            // 
            this.grp_UniformConstant.Controls.Add(this.txt_Const);
            this.grp_UniformConstant.Controls.Add(this.lbl_Const);
            this.grp_UniformConstant.Controls.Add(this.txt_CONTINUE);
            this.grp_UniformConstant.Controls.Add(this.lbl_CONTINUE);
            this.grp_UniformConstant.Controls.Add(this.txt_ISRESTI);
            this.grp_UniformConstant.Controls.Add(this.lbl_ISRESTI);
            this.grp_UniformConstant.Location = new System.Drawing.Point(12, 101);
            this.grp_UniformConstant.Name = "grp_UniformConstant";
            this.grp_UniformConstant.Size = new System.Drawing.Size(454, 99);
            this.grp_UniformConstant.TabIndex = 34;
            this.grp_UniformConstant.TabStop = false;
            this.grp_UniformConstant.Text = "Initial Water Levels && Depths";
            // 
            // txt_Const
            // 
            this.txt_Const.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txt_Const.Location = new System.Drawing.Point(145, 19);
            this.txt_Const.Name = "txt_Const";
            this.txt_Const.Size = new System.Drawing.Size(76, 20);
            this.txt_Const.TabIndex = 2;
            this.txt_Const.Text = "0";
            this.txt_Const.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbl_Const
            // 
            this.lbl_Const.Location = new System.Drawing.Point(6, 19);
            this.lbl_Const.Name = "lbl_Const";
            this.lbl_Const.Size = new System.Drawing.Size(133, 20);
            this.lbl_Const.TabIndex = 1;
            this.lbl_Const.Text = "Min WS Elevation";
            this.lbl_Const.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt_CONTINUE
            // 
            this.txt_CONTINUE.Enabled = false;
            this.txt_CONTINUE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txt_CONTINUE.Location = new System.Drawing.Point(145, 69);
            this.txt_CONTINUE.Name = "txt_CONTINUE";
            this.txt_CONTINUE.Size = new System.Drawing.Size(76, 20);
            this.txt_CONTINUE.TabIndex = 6;
            this.txt_CONTINUE.Text = "0";
            this.txt_CONTINUE.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbl_CONTINUE
            // 
            this.lbl_CONTINUE.Location = new System.Drawing.Point(12, 69);
            this.lbl_CONTINUE.Name = "lbl_CONTINUE";
            this.lbl_CONTINUE.Size = new System.Drawing.Size(127, 20);
            this.lbl_CONTINUE.TabIndex = 5;
            this.lbl_CONTINUE.Text = "Water Levels to Read";
            this.lbl_CONTINUE.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt_ISRESTI
            // 
            this.txt_ISRESTI.Enabled = false;
            this.txt_ISRESTI.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txt_ISRESTI.Location = new System.Drawing.Point(145, 43);
            this.txt_ISRESTI.Name = "txt_ISRESTI";
            this.txt_ISRESTI.Size = new System.Drawing.Size(76, 20);
            this.txt_ISRESTI.TabIndex = 4;
            this.txt_ISRESTI.Text = "0";
            this.txt_ISRESTI.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbl_ISRESTI
            // 
            this.lbl_ISRESTI.Location = new System.Drawing.Point(24, 43);
            this.lbl_ISRESTI.Name = "lbl_ISRESTI";
            this.lbl_ISRESTI.Size = new System.Drawing.Size(115, 20);
            this.lbl_ISRESTI.TabIndex = 3;
            this.lbl_ISRESTI.Text = "Restart Initial";
            this.lbl_ISRESTI.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grp_RestrFlag
            // 
            this.grp_RestrFlag.Controls.Add(this.btn_FWW);
            this.grp_RestrFlag.Controls.Add(this.btn_GetOnlineData);
            this.grp_RestrFlag.Controls.Add(this.btn_Kriging);
            this.grp_RestrFlag.Controls.Add(this.txt_LEVEL);
            this.grp_RestrFlag.Controls.Add(this.lbl_DEPTH);
            this.grp_RestrFlag.Controls.Add(this.btn_Map);
            this.grp_RestrFlag.Controls.Add(this.txt_Uniform);
            this.grp_RestrFlag.Controls.Add(this.lbl_Uniform);
            this.grp_RestrFlag.Location = new System.Drawing.Point(12, 12);
            this.grp_RestrFlag.Name = "grp_RestrFlag";
            this.grp_RestrFlag.Size = new System.Drawing.Size(454, 82);
            this.grp_RestrFlag.TabIndex = 33;
            this.grp_RestrFlag.TabStop = false;
            this.grp_RestrFlag.Text = "Initial Water Surface Elevation";
            // 
            // btn_FWW
            // 
            this.btn_FWW.Location = new System.Drawing.Point(362, 44);
            this.btn_FWW.Name = "btn_FWW";
            this.btn_FWW.Size = new System.Drawing.Size(75, 23);
            this.btn_FWW.TabIndex = 37;
            this.btn_FWW.Text = "Flooded WW Elevation";
            this.btn_FWW.UseVisualStyleBackColor = true;
            this.btn_FWW.Click += new System.EventHandler(this.btn_FWW_Click);
            // 
            // btn_GetOnlineData
            // 
            this.btn_GetOnlineData.Location = new System.Drawing.Point(362, 18);
            this.btn_GetOnlineData.Name = "btn_GetOnlineData";
            this.btn_GetOnlineData.Size = new System.Drawing.Size(75, 23);
            this.btn_GetOnlineData.TabIndex = 4;
            this.btn_GetOnlineData.Text = "Online Data";
            this.btn_GetOnlineData.UseVisualStyleBackColor = true;
            this.btn_GetOnlineData.Click += new System.EventHandler(this.btn_GetOnlineData_Click);
            // 
            // btn_Kriging
            // 
            this.btn_Kriging.Location = new System.Drawing.Point(227, 44);
            this.btn_Kriging.Name = "btn_Kriging";
            this.btn_Kriging.Size = new System.Drawing.Size(129, 23);
            this.btn_Kriging.TabIndex = 7;
            this.btn_Kriging.Text = "Depth Kriging";
            this.btn_Kriging.UseVisualStyleBackColor = true;
            this.btn_Kriging.Click += new System.EventHandler(this.btn_Kriging_Click);
            // 
            // txt_LEVEL
            // 
            this.txt_LEVEL.Enabled = false;
            this.txt_LEVEL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txt_LEVEL.Location = new System.Drawing.Point(145, 46);
            this.txt_LEVEL.Name = "txt_LEVEL";
            this.txt_LEVEL.Size = new System.Drawing.Size(76, 20);
            this.txt_LEVEL.TabIndex = 6;
            this.txt_LEVEL.Text = "0";
            this.txt_LEVEL.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.txt_LEVEL, "Minimum water depth");
            // 
            // lbl_DEPTH
            // 
            this.lbl_DEPTH.Location = new System.Drawing.Point(7, 46);
            this.lbl_DEPTH.Name = "lbl_DEPTH";
            this.lbl_DEPTH.Size = new System.Drawing.Size(132, 20);
            this.lbl_DEPTH.TabIndex = 5;
            this.lbl_DEPTH.Text = "Uniform Water Depth";
            this.lbl_DEPTH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.lbl_DEPTH, "Only Uniform Depth. Use map for Surface Elevation");
            // 
            // btn_Map
            // 
            this.btn_Map.Location = new System.Drawing.Point(227, 18);
            this.btn_Map.Name = "btn_Map";
            this.btn_Map.Size = new System.Drawing.Size(129, 23);
            this.btn_Map.TabIndex = 3;
            this.btn_Map.Text = "Surface Elevation Map";
            this.btn_Map.UseVisualStyleBackColor = true;
            this.btn_Map.Click += new System.EventHandler(this.btn_Map_Click);
            // 
            // txt_Uniform
            // 
            this.txt_Uniform.Enabled = false;
            this.txt_Uniform.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txt_Uniform.Location = new System.Drawing.Point(145, 20);
            this.txt_Uniform.Name = "txt_Uniform";
            this.txt_Uniform.Size = new System.Drawing.Size(76, 20);
            this.txt_Uniform.TabIndex = 2;
            this.txt_Uniform.Text = "0";
            this.txt_Uniform.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lbl_Uniform
            // 
            this.lbl_Uniform.Location = new System.Drawing.Point(10, 20);
            this.lbl_Uniform.Name = "lbl_Uniform";
            this.lbl_Uniform.Size = new System.Drawing.Size(129, 20);
            this.lbl_Uniform.TabIndex = 1;
            this.lbl_Uniform.Text = "Uniform Surface Elevation";
            this.lbl_Uniform.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmIC_Depth
            // 
            this.AcceptButton = this.btn_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(478, 237);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.grp_UniformConstant);
            this.Controls.Add(this.grp_RestrFlag);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIC_Depth";
            this.Tag = "ic_depth";
            this.Text = "Restart Flags";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmInterpolate2D_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmInterpolate2D_HelpRequested);
            this.grp_UniformConstant.ResumeLayout(false);
            this.grp_UniformConstant.PerformLayout();
            this.grp_RestrFlag.ResumeLayout(false);
            this.grp_RestrFlag.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion

        #endregion

        #region Properties
        #endregion
    }
}
