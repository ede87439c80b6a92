/*
 * Shows the parameters that a base model and a check model have in common in a grid, each with a
 * threshold and a use flag, and writes the user's edits back into a list it shares with the
 * caller. The constructor stores both models and the caller's list. CreateVarList then builds each
 * model's parameter list through VarList, keeps the base entries whose Index also appears in the
 * check list, appends one row per kept parameter and binds the list to the grid through m_bs.
 * After binding, DataBindingComplete copies each row's flag into its check box cell by position.
 * Pressing OK runs mnuExit_Click, which commits pending edits and has savedata copy each grid row
 * back to the list item at the same position.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using EVRALIX.EFDC;
using System.Data;
using System.Drawing;

namespace EVRALIX.EE
{
     
    /// <summary>
    /// Edits land on the CheckingValues objects themselves, so after the dialog closes the caller
    /// reads the results from the list it passed to the constructor.
    /// </summary>
    public class frmEECheckParamSetting : Form
    {
        /// <summary>
        /// Supplies the parameter objects, so each row's Name and ParID come from this model. If it
        /// is null, the grid gets no rows.
        /// </summary>
        private EVRALIX.EFDC.Model m_basemodel;
        /// <summary>
        /// Used only to filter the base model's parameters by Index. No row data is read from it.
        /// </summary>
        private EVRALIX.EFDC.Model m_checkmodel;
        /// <summary>
        /// VarList replaces this with a new list on each call and returns it. After CreateVarList
        /// finishes, it holds the filtered list that the rows were built from.
        /// </summary>
        private List<EVRALIX.EFDC.Parameter.Parameter> m_pars = null;
        /// <summary>
        /// Sits between the shared list and the grid, and mnuExit_Click reads the list back from
        /// its DataSource.
        /// </summary>
        protected BindingSource m_bs = new BindingSource();
        private double[] thevalues = new double[1];
        /// <summary>
        /// The constructor replaces this default list with the caller's list. The caller's list
        /// must not be null when both models are given and a common parameter exists, because rows
        /// are added to it.
        /// </summary>
        protected List<EVRALIX.EFDC.CheckingValues> m_checkingoutput = new List<EFDC.CheckingValues>();

        private System.ComponentModel.IContainer components = null;
        private DataGridView dgvData;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel lblStatus;
        private ToolStripStatusLabel lblMessage;
        private ToolStripProgressBar progressBar;
        private Panel pnlTop;
        private Button btnOK;
        private Button btnCancel;
        private ToolStrip toolStrip;
        private ToolStripButton toolButton1;
        private ToolStripButton toolButton2;
        private ToolStripSeparator toolSeparator1;
        private ToolStripButton toolButton3;
        private ToolStripButton toolButton4;
        private ToolStripSeparator toolSeparator2;
        private ToolStripButton toolButton5;
        private ToolStripButton toolButton6;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colThreshold;
        /// <summary>
        /// The designer adds only colName, colThreshold and colIsUsed to the grid. The "2" columns
        /// are created but never added.
        /// </summary>
        private frmViewSeriesOptions.GridViewCheckBoxColumn colIsUsed;
        private DataGridViewTextBoxColumn colName2;
        private DataGridViewTextBoxColumn colThreshold2;
        private frmViewSeriesOptions.GridViewCheckBoxColumn colIsUsed2;

        public frmEECheckParamSetting(EVRALIX.EFDC.Model basemodel, EVRALIX.EFDC.Model checkmodel,
                    List<EVRALIX.EFDC.CheckingValues> checkingoutput)
        {
 
            // This has to run before CreateVarList, because it creates dgvData, which
            // CreateVarList configures and binds.
            this.InitializeComponent();
            // Uses the running executable's own icon as the form icon.
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
 
            m_basemodel = basemodel;
            m_checkmodel = checkmodel;
            // This stores the caller's list itself, so this form and the caller share one list.
            // CreateVarList must run after this assignment, or its rows would go to the field's
            // default list instead.
            m_checkingoutput = checkingoutput;

            this.CreateVarList();

        }

        

        /// <summary>
        /// Builds rows from the base model's parameters alone, in the same group order as VarList,
        /// without comparing them against the check model. It then binds the list to the grid in
        /// the same way as CreateVarList.
        /// </summary>
        private void  CreateData()
        {
           // Rows are built only when both models are present.
           if (m_basemodel == null || m_checkmodel == null) return;
           
           m_pars = new List<EFDC.Parameter.Parameter>();

           // The order is fixed: the IC entry, the decay group, bottom elevation and the internal
           // momentum group come first, and the optional groups follow.
           m_pars.Add(m_basemodel.Parameters[EFDC.Parameters.IC]);
           m_pars.AddRange(m_basemodel.Parameters.GetQuantityByGroup(EFDC.Group.RadioactiveDecay));
           m_pars.Add(m_basemodel.Parameters[EFDC.Parameters.Bottom_Elevation]);
           m_pars.AddRange(m_basemodel.Parameters.GetQuantityByGroup(EFDC.Group.InternalMomentum));
           if (m_basemodel.IsSedimentOn == true)
           {
               m_pars.AddRange(m_basemodel.Parameters.GetQuantityByGroup(EFDC.Group.SedimentBed).Where(q => q.ID != EFDC.Parameters.SalinityDependTemperature && q.ID != EFDC.Parameters.TemperatureDependSalinity).ToList());
               m_pars.AddRange(m_basemodel.Parameters.GetQuantityByGroup(EFDC.Group.SedimentTransportGroup));
               m_pars.AddRange(m_basemodel.Parameters.GetQuantityByGroup(EFDC.Group.TurbidityGroup));
               m_pars.AddRange(m_basemodel.Parameters.GetQuantityByGroup(EFDC.Group.SandTransportGroup));

           }
           if (m_basemodel.IsToxicsOn == true)
           {
               m_pars.AddRange(m_basemodel.Parameters.GetQuantityByGroup(EFDC.Group.Toxics));
           }
           if (m_basemodel.IsWaterQualityOn == true)
           {
               m_pars.AddRange(m_basemodel.Parameters.GetQuantityByGroup(EFDC.Group.WaterQuality));
               m_pars.AddRange(m_basemodel.Parameters.GetQuantityByGroup(EFDC.Group.WaterQualityTimeSeriesGroup));
           }
           if (m_basemodel.IsIceOn == true)
           {
               m_pars.Add(m_basemodel.Parameters[EFDC.Parameters.IceThickness]);
           }

           if (m_basemodel.IsWaveOn == true)
           {
               m_pars.AddRange(m_basemodel.Parameters.GetQuantityByGroup(EFDC.Group.WaveParams));
           }

           // As in CreateVarList, the counter is increased before use, so IDs start at 2.
           int i = 0;
           foreach (EFDC.Parameter.Parameter par in m_pars)
           {
               i += 1;
                // Make a temporary row
                EFDC.CheckingValues git_loc = new EFDC.CheckingValues();
                git_loc.Name = par.Desc;
                git_loc.ID = i + 1;
                git_loc.IsUsed = true;
                git_loc.ParID = par.ID;
                git_loc.ValueCheck = 0.01F;
 
                m_checkingoutput.Add(git_loc);
           }

            // Columns come only from the designer's DataPropertyName bindings, not from the list's
            // properties.
            dgvData.AutoGenerateColumns = false;
            dgvData.TopLeftHeaderCell.Value = "#";
            m_bs.DataSource = m_checkingoutput;
            dgvData.DataSource = m_bs;
        }

        /// <summary>
        /// Builds the candidate parameter list for one model in a fixed group order. As a side
        /// effect it stores that list in m_pars and returns the same object.
        /// </summary>
        private List<EVRALIX.EFDC.Parameter.Parameter> VarList(EFDC.Model m)
        {
            // A null model yields null rather than an empty list.
            if (m == null) return null;

            m_pars = new List<EFDC.Parameter.Parameter>();

            // Later code allows for null entries here: CreateVarList compares them with ?. and
            // skips null rows.
            m_pars.Add(m.Parameters[EFDC.Parameters.IC]);
            m_pars.AddRange(m.Parameters.GetQuantityByGroup(EFDC.Group.RadioactiveDecay));
            m_pars.Add(m.Parameters[EFDC.Parameters.Bottom_Elevation]);
            m_pars.AddRange(m.Parameters.GetQuantityByGroup(EFDC.Group.InternalMomentum));
            // Each optional group is added only when its module is switched on in that model.
            // Because of this, the two models can differ and the intersection above matters.
            if (m.IsSedimentOn == true)
            {
                // Two parameter IDs are excluded from the sediment group.
                m_pars.AddRange(m.Parameters.GetQuantityByGroup(EFDC.Group.SedimentBed).Where(q => q.ID != EFDC.Parameters.SalinityDependTemperature && q.ID != EFDC.Parameters.TemperatureDependSalinity).ToList());
                m_pars.AddRange(m.Parameters.GetQuantityByGroup(EFDC.Group.SedimentTransportGroup));
                m_pars.AddRange(m.Parameters.GetQuantityByGroup(EFDC.Group.TurbidityGroup));
                m_pars.AddRange(m.Parameters.GetQuantityByGroup(EFDC.Group.SandTransportGroup));

            }
            if (m.IsToxicsOn == true)
            {
                m_pars.AddRange(m.Parameters.GetQuantityByGroup(EFDC.Group.Toxics));
            }
            if (m.IsWaterQualityOn == true)
            {
                m_pars.AddRange(m.Parameters.GetQuantityByGroup(EFDC.Group.WaterQuality));
                m_pars.AddRange(m.Parameters.GetQuantityByGroup(EFDC.Group.WaterQualityTimeSeriesGroup));
            }
            if (m.IsIceOn == true)
            {
                m_pars.Add(m.Parameters[EFDC.Parameters.IceThickness]);
            }

            if (m.IsWaveOn == true)
            {
                m_pars.AddRange(m.Parameters.GetQuantityByGroup(EFDC.Group.WaveParams));
            }
            // Returns the field itself. The caller holds the same object until the next call puts
            // a fresh list into m_pars.
            return m_pars;

        }

        /// <summary>
        /// Builds the grid rows from the parameters the two models share and binds them to the
        /// grid. Each call appends rows to the shared list.
        /// </summary>
        private void CreateVarList()
        {
            // If either model is null, the grid is left unbound with no rows.
            if (m_basemodel == null || m_checkmodel == null) return;

            List<EVRALIX.EFDC.Parameter.Parameter> parlist1 = VarList(m_basemodel);

            // This second call puts a new list into m_pars, so parlist1 keeps the base model's
            // entries unchanged.
            List<EVRALIX.EFDC.Parameter.Parameter> parlist2 = VarList(m_checkmodel);


            m_pars = new List<EFDC.Parameter.Parameter>();

            // Only parameters whose Index also appears in the check model's list are kept. The
            // order follows the base model's list, and a base entry repeated there stays repeated.
            m_pars = parlist1.Where(s=>parlist2.Any(a=>a?.Index == s?.Index)).ToList();

             
            // For example, if the base list has Index values 5, 7 and 9 and the check list has 9
            // and 5, m_pars holds 5 then 9, and the rows get IDs 2 and 3. A null base entry
            // matches a null check entry, because both sides give null, and is then skipped below.
            int i = 0;
            foreach (EFDC.Parameter.Parameter par in m_pars)
            {
                // Null entries get no row. Because i counts only the rows that are added, IDs stay
                // consecutive.
                if (par != null)
                {
                    i += 1;
                    // Make a temporary row
                    EFDC.CheckingValues git_loc = new EFDC.CheckingValues();
                    git_loc.Name = par.Desc;
                    // IDs start at 2, not 1. The first added row gets 2 and the third gets 4.
                    git_loc.ID = i + 1;
                    git_loc.IsUsed = true;
                    git_loc.ParID = par.ID;
                    // Every new row starts enabled with a threshold of 0.01.
                    git_loc.ValueCheck = 0.01F;

                    // Rows are appended to the list the caller passed in, so the caller sees them.
                    // Rows already in that list are kept, and the new ones go after them.
                    m_checkingoutput.Add(git_loc);
                }
            }

            // Set before DataSource, so binding adds no columns beyond the three from the
            // designer.
            dgvData.AutoGenerateColumns = false;
            dgvData.TopLeftHeaderCell.Value = "#";
            // The binding source and the grid both point at the same shared list, so grid edits
            // land in it.
            m_bs.DataSource = m_checkingoutput;
            dgvData.DataSource = m_bs;
        }

        /// <summary>
        /// Passes the grid and the row paint event to the shared row-number drawing helper.
        /// </summary>
        private void dataalignself(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            EVRALIX.CustomDraw.DataGridViewRowID((DataGridView)sender, e);
        }

                 /// <summary>
                 /// Hands the grid to the shared clipboard copy helper.
                 /// </summary>
                 private void mnuCopy_Click(object sender, System.EventArgs e) {
            EVRALIX.DataGrid.CopyToClipboard(dgvData);
        }

        /// <summary>
        /// Hands the grid to the shared clipboard paste helper. Ctrl+V also reaches this method
        /// through dgvData_KeyUp.
        /// </summary>
        private void mnuPaste_Click(object sender, System.EventArgs e) {
            EVRALIX.DataGrid.PasteFromClipboard(dgvData, null);
        }

        /// <summary>
        /// The cells are looked up by the column name "colIsUsed", so that designer name must not
        /// change.
        /// </summary>
        private void dgvData_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            for(int i = 0; i < dgvData.Rows.Count && i < m_checkingoutput.Count ;i++)
            {
                // After binding, the check box cells are set from the list by position. The loop
                // stops at the shorter of the row count and the list count.
                dgvData.Rows[i].Cells["colIsUsed"].Value = m_checkingoutput[i].IsUsed; 
            }

        }

        /// <summary>
        /// Each of the three shortcuts is tested separately, and only one can match a given key.
        /// </summary>
        private void dgvData_KeyUp(object sender, KeyEventArgs e)
        { 
            if (e.Control && e.KeyCode == Keys.V)
            {
                // Ctrl+V is handled on key release and goes through the same paste path as the
                // menu.
                mnuPaste_Click(sender, null);
            }
            if (e.Control && e.KeyCode == Keys.F)
            {
                // A new search dialog is created for each key press, so earlier search text is not
                // kept.
                frmDataSearch findfrm = new frmDataSearch();

  
                bool bfound = false;
                // Centres the dialog over this form before it is shown.
                EVRALIX.Utilities.SetControlCenter(this, findfrm);

                // Cancelling the dialog leaves the grid untouched.
                if (findfrm.ShowDialog(this) == DialogResult.OK)
                {
                    // For example, with the default thresholds, searching 0.01 highlights the
                    // Threshold cell of every row. Each float 0.01 prints as "0.01" and parses
                    // back to the same double.
                    Double strfind = 0;
                    // Search text that does not parse matches nothing, and cells whose text does
                    // not parse as a number, such as a name, are skipped.
                    bool findIsNumber = Double.TryParse(findfrm.strFind, out strfind);

                    for (int i = 0; i < dgvData.Rows.Count; i++)
                    {
                        for (int j = 0; j < dgvData.ColumnCount; j++)
                        {
                            if (dgvData.Rows[i].Cells[j].Value != null)
                            {
                                Double cell = 0;
                                if (findIsNumber && Double.TryParse(dgvData.Rows[i].Cells[j].Value.ToString(), out cell) && cell == strfind)
                                {
                                    bfound = true;

                                    dgvData.Rows[i].Cells[j].Style.BackColor = Color.Black;
                                    dgvData.Rows[i].Cells[j].Style.ForeColor = Color.White;
                                    // Only the first match in each row is highlighted, and the
                                    // search then moves on to the next row. Highlights are not
                                    // cleared between searches.
                                    break;
                                }
                            }
                        }
                    }
                    if (bfound == false)
                    {
                        // The message box shows only when no cell in the whole grid matched.
                        MessageBox.Show("Find what cannot be found.", EE_Config.ApplicationName());
                    }

                }
            }
            // Finds matches the same numeric way as Ctrl+F, but shows no message when nothing
            // matches.
            if (e.Control && e.KeyCode == Keys.H)
            {
                frmDataSearch findfrm = new frmDataSearch();

 

                EVRALIX.Utilities.SetControlCenter(this, findfrm);

                // Cancelling the dialog leaves the grid untouched.
                if (findfrm.ShowDialog(this) == DialogResult.OK)
                {
                    Double strfind = 0;
                    // Search text that does not parse as a number makes this shortcut change
                    // nothing.
                    bool findIsNumber = Double.TryParse(findfrm.strFind, out strfind);

                    for (int i = 0; i < dgvData.Rows.Count; i++)
                    {
                        for (int j = 0; j < dgvData.ColumnCount; j++)
                        {
                            if (dgvData.Rows[i].Cells[j].Value != null)
                            {
                                Double cell = 0;
                                if (findIsNumber && Double.TryParse(dgvData.Rows[i].Cells[j].Value.ToString(), out cell) && cell == strfind)
                                {
                                    // The replacement is written as the raw string from the
                                    // dialog.
                                    dgvData.Rows[i].Cells[j].Value = findfrm.strReplace;
                                    if (findfrm.replaceAll == false)
                                    {
                                        // Without "replace all", the first match in each row is
                                        // replaced, as in the program's other grids.
                                        break;
                                    }

                                }
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Runs when OK is clicked. The button's DialogResult then closes the dialog once this
        /// handler returns.
        /// </summary>
        private void mnuExit_Click(object sender, EventArgs e)
        {
             
                // Pending cell edits are committed before the values are read back.
                m_bs.EndEdit();
                // When CreateVarList returned early, no DataSource was ever set, so nothing is
                // saved.
                if (m_bs.DataSource == null) return;
                // This is the same list that was bound in CreateVarList, so savedata updates the
                // shared list in place.
                m_checkingoutput = (List<EFDC.CheckingValues>)m_bs.DataSource;
                savedata(ref m_checkingoutput);

 

        }

        /// <summary>
        /// arr is only indexed, never reassigned, so the items change in place and the caller's
        /// list keeps its identity. For example, if row 0 shows 0.05 with its box cleared, arr[0]
        /// gets ValueCheck 0.05 and IsUsed false.
        /// </summary>
        private void savedata(ref List<EFDC.CheckingValues> arr)
        {
            // Grid row i is written back to list item i, so the grid rows must stay in the same
            // order as the list.
            for (int i = 0; i < dgvData.Rows.Count && i < arr.Count; i++)
            {
                DataGridViewRow row = dgvData.Rows[i];
                // This is a direct unboxing cast, so the threshold cell must hold a boxed float.
                arr[i].ValueCheck = (float)row.Cells["colThreshold"].Value;
                // An empty check box cell is saved as not used.
                arr[i].IsUsed = row.Cells["colIsUsed"].Value == null ? false : (bool)row.Cells["colIsUsed"].Value;
            }
        }

        /// <summary>
        /// Hands every key press to the shared grid key handler, which gets this grid and a null
        /// last argument.
        /// </summary>
        private void dgvData_KeyDown(object sender, KeyEventArgs e)
        {

            // This runs on key press, while the Ctrl+V, Ctrl+F and Ctrl+H shortcuts are handled on
            // key release in dgvData_KeyUp.
            EVRALIX.DataGrid.dgvData_KeyDown(sender, e, dgvData, null);

        }

        /// <summary>
        /// This releases the designer components, then the base form's resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The grid gets three columns, bound by DataPropertyName to Name,
        /// ValueCheck and IsUsed. The grid's binding and key events and the OK button's Click are
        /// wired to this form's handlers.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle nameStyle = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEECheckParamSetting));
            DataGridViewCellStyle name2Style = new DataGridViewCellStyle();
            dgvData = new DataGridView();
            colName = new DataGridViewTextBoxColumn();
            colThreshold = new DataGridViewTextBoxColumn();
            colIsUsed = new frmViewSeriesOptions.GridViewCheckBoxColumn();
            statusStrip = new StatusStrip();
            lblStatus = new ToolStripStatusLabel();
            lblMessage = new ToolStripStatusLabel();
            progressBar = new ToolStripProgressBar();
            pnlTop = new Panel();
            btnOK = new Button();
            btnCancel = new Button();
            toolStrip = new ToolStrip();
            toolButton1 = new ToolStripButton();
            toolButton2 = new ToolStripButton();
            toolSeparator1 = new ToolStripSeparator();
            toolButton3 = new ToolStripButton();
            toolButton4 = new ToolStripButton();
            toolSeparator2 = new ToolStripSeparator();
            toolButton5 = new ToolStripButton();
            toolButton6 = new ToolStripButton();
            colName2 = new DataGridViewTextBoxColumn();
            colThreshold2 = new DataGridViewTextBoxColumn();
            colIsUsed2 = new frmViewSeriesOptions.GridViewCheckBoxColumn();
            ((System.ComponentModel.ISupportInitialize)dgvData).BeginInit();
            statusStrip.SuspendLayout();
            pnlTop.SuspendLayout();
            toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvData
            // 
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            dgvData.ColumnHeadersDefaultCellStyle = headerStyle;
            dgvData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvData.Columns.AddRange(new DataGridViewColumn[] { colName, colThreshold, colIsUsed });
            dgvData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cellStyle.ForeColor = SystemColors.ControlText;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.HighlightText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            dgvData.DefaultCellStyle = cellStyle;
            dgvData.Dock = DockStyle.Fill;
            dgvData.Location = new Point(0, 55);
            dgvData.Name = "dgvData";
            dgvData.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvData.Size = new Size(888, 345);
            dgvData.TabIndex = 4;
            dgvData.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(dgvData_DataBindingComplete);
            dgvData.KeyDown += new KeyEventHandler(dgvData_KeyDown);
            dgvData.KeyUp += new KeyEventHandler(dgvData_KeyUp);
            // 
            // colName
            // 
            colName.DataPropertyName = "Name";
            nameStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            colName.DefaultCellStyle = nameStyle;
            colName.HeaderText = "Parameter";
            colName.Name = "colName";
            colName.Width = 103;
            // 
            // colThreshold
            // 
            colThreshold.DataPropertyName = "ValueCheck";
            colThreshold.HeaderText = "Threshold";
            colThreshold.Name = "colThreshold";
            colThreshold.Width = 104;
            // 
            // colIsUsed
            // 
            colIsUsed.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            colIsUsed.DataPropertyName = "IsUsed";
            colIsUsed.HeaderText = "";
            colIsUsed.Name = "colIsUsed";
            colIsUsed.ToolTipText = "Use";
            colIsUsed.Width = 21;
            // 
            // statusStrip
            // 
            statusStrip.ImageScalingSize = new Size(20, 20);
            statusStrip.Items.AddRange(new ToolStripItem[] { lblStatus, lblMessage, progressBar });
            statusStrip.Location = new Point(0, 400);
            statusStrip.Name = "statusStrip";
            statusStrip.Size = new Size(888, 23);
            statusStrip.TabIndex = 5;
            statusStrip.Text = "statusStrip";
            // 
            // lblStatus
            // 
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(42, 18);
            lblStatus.Text = "Status";
            // 
            // lblMessage
            // 
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(649, 18);
            lblMessage.Spring = true;
            lblMessage.Text = "";
            lblMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // progressBar
            // 
            progressBar.Name = "progressBar";
            progressBar.Size = new Size(180, 17);
            // 
            // pnlTop
            // 
            pnlTop.Controls.Add(btnOK);
            pnlTop.Controls.Add(btnCancel);
            pnlTop.Controls.Add(toolStrip);
            pnlTop.Dock = DockStyle.Top;
            pnlTop.Location = new Point(0, 0);
            pnlTop.Name = "pnlTop";
            pnlTop.Size = new Size(888, 55);
            pnlTop.TabIndex = 0;
            // 
            // btnOK
            // 
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(389, 12);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 2;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(mnuExit_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(481, 12);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // toolStrip
            // 
            toolStrip.Dock = DockStyle.None;
            toolStrip.ImageScalingSize = new Size(20, 20);
            toolStrip.Items.AddRange(new ToolStripItem[] { toolButton1, toolButton2, toolSeparator1, toolButton3, toolButton4, toolSeparator2, toolButton5, toolButton6 });
            toolStrip.Location = new Point(9, 8);
            toolStrip.Name = "toolStrip";
            toolStrip.Size = new Size(168, 27);
            toolStrip.TabIndex = 1;
            toolStrip.Text = "toolStrip";
            // 
            // toolButton1
            // 
            toolButton1.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolButton1.Image = (Image)resources.GetObject("toolButton1.Image");
            toolButton1.ImageTransparentColor = Color.Magenta;
            toolButton1.Name = "toolButton1";
            toolButton1.Size = new Size(24, 24);
            toolButton1.Text = "toolButton1";
            // 
            // toolButton2
            // 
            toolButton2.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolButton2.Image = (Image)resources.GetObject("toolButton2.Image");
            toolButton2.ImageTransparentColor = Color.Magenta;
            toolButton2.Name = "toolButton2";
            toolButton2.Size = new Size(24, 24);
            toolButton2.Text = "toolButton2";
            // 
            // toolSeparator1
            // 
            toolSeparator1.Name = "toolSeparator1";
            toolSeparator1.Size = new Size(6, 27);
            // 
            // toolButton3
            // 
            toolButton3.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolButton3.Image = (Image)resources.GetObject("toolButton3.Image");
            toolButton3.ImageTransparentColor = Color.Magenta;
            toolButton3.Name = "toolButton3";
            toolButton3.Size = new Size(24, 24);
            toolButton3.Text = "toolButton3";
            // 
            // toolButton4
            // 
            toolButton4.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolButton4.Image = (Image)resources.GetObject("toolButton4.Image");
            toolButton4.ImageTransparentColor = Color.Magenta;
            toolButton4.Name = "toolButton4";
            toolButton4.Size = new Size(24, 24);
            toolButton4.Text = "toolButton4";
            // 
            // toolSeparator2
            // 
            toolSeparator2.Name = "toolSeparator2";
            toolSeparator2.Size = new Size(6, 27);
            // 
            // toolButton5
            // 
            toolButton5.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolButton5.Image = (Image)resources.GetObject("toolButton5.Image");
            toolButton5.ImageTransparentColor = Color.Magenta;
            toolButton5.Name = "toolButton5";
            toolButton5.Size = new Size(24, 24);
            toolButton5.Text = "toolButton5";
            // 
            // toolButton6
            // 
            toolButton6.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolButton6.Image = (Image)resources.GetObject("toolButton6.Image");
            toolButton6.ImageTransparentColor = Color.Magenta;
            toolButton6.Name = "toolButton6";
            toolButton6.Size = new Size(24, 24);
            toolButton6.Text = "toolButton6";
            // 
            // colName2
            // 
            colName2.DataPropertyName = "Name";
            name2Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            colName2.DefaultCellStyle = name2Style;
            colName2.HeaderText = "Parameter";
            colName2.Name = "colName2";
            colName2.Width = 500;
            // 
            // colThreshold2
            // 
            colThreshold2.DataPropertyName = "ValueCheck";
            colThreshold2.HeaderText = "Threshold";
            colThreshold2.Name = "colThreshold2";
            colThreshold2.Width = 150;
            // 
            // colIsUsed2
            // 
            colIsUsed2.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            colIsUsed2.DataPropertyName = "IsUsed";
            colIsUsed2.HeaderText = "";
            colIsUsed2.Name = "colIsUsed2";
            colIsUsed2.ToolTipText = "Use";
            colIsUsed2.Width = 50;
            // 
            // frmEECheckParamSetting
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(888, 423);
            this.Controls.Add(dgvData);
            this.Controls.Add(pnlTop);
            this.Controls.Add(statusStrip);
            this.Name = "frmEECheckParamSetting";
            this.Text = "Check Parameter Settings";
            ((System.ComponentModel.ISupportInitialize)dgvData).EndInit();
            statusStrip.ResumeLayout(false);
            statusStrip.PerformLayout();
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            toolStrip.ResumeLayout(false);
            toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }

}
