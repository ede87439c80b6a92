/*
 * Lets the user edit the settings of a rose chart held by a parent frmRose. Form_Load copies the
 * parent's values into the controls. The parent's properties are written back only in btnOk_Click.
 * The break list in m_breaks is bound to dgvBreaks, and three handlers can replace or recolor it:
 * btnCreate_Click builds a new list from the chosen scale, the color-ramp combo recolors it, and
 * clicking a Color cell edits a single color. m_ready keeps the ramp handler idle until loading
 * has finished.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;

namespace EVRALIX
{
    /// <summary>
    /// Settings dialog for the wind rose chart.
    /// </summary>
    public class frmRoseSettings : Form
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Builds the controls and a default ramp without a parent, so m_parent and m_breaks stay
        /// null.
        /// </summary>
        public frmRoseSettings()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            m_colors = new ColorRamp();
        }

        public frmRoseSettings(frmRose parent)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Gives m_colors a default value; the parent's ramp on the next lines replaces it.
            m_colors = new ColorRamp();

            m_parent = parent;
            // This list is bound to the grid in Form_Load and handed back to the parent in
            // btnOk_Click unless btnCreate_Click replaces it first.
            m_breaks = parent.Breaks;
            m_colors = m_parent.ColorRamp;
        }

        #region Data
        protected frmRose m_parent;
        protected List<Break> m_breaks;
        protected ColorRamp m_colors;
        /// <summary>
        /// Stays false until the end of Form_Load, so ramp selection changes raised while the
        /// controls are filled are ignored.
        /// </summary>
        protected bool m_ready;
        #endregion

        #region Events

        /// <summary>
        /// Form startup
        /// </summary>
        private void Form_Load(object sender, System.EventArgs e)
        {
            // Dates are written with this format here and read back with DateTime.TryParse in
            // btnOk_Click.
            string format = StringConstants.FormatDate;

            this.txtMainTitle.Text = m_parent.MainTitle.Text;
            this.txtSubTitle.Text = m_parent.SubTitle.Text;
            this.txtPar.Text = m_parent.Parameter;
            this.txtUnits.Text = m_parent.Units;

            // Changing either date text raises OnDateChanged, which rebuilds txtSubTitle, so the
            // subtitle loaded just above is replaced by the generated one.
            this.txtFromDate.Text = m_parent.StartTime.ToString(format);
            this.txtToDate.Text = m_parent.EndTime.ToString(format);

            this.txtMinWS.Text = m_parent.MinVal.ToString();
            this.txtMaxWS.Text = m_parent.MaxVal.ToString();

            // Start and End are seeded from the first and last break values, for example breaks 0,
            // 2, 4, 6 give "0" and "6". With no breaks they fall back to the data min and max.
            if (m_breaks != null && m_breaks.Count > 0)
            {
                this.txtStartWS.Text = m_breaks[0].Value.ToString();
                this.txtEndWS.Text = m_breaks[m_breaks.Count - 1].Value.ToString();
            }
            else
            {
                this.txtStartWS.Text = this.txtMinWS.Text;
                this.txtEndWS.Text = this.txtMaxWS.Text;
            }

            int dir = (int)m_parent.Direction;
            // The direction is matched by its numeric text among "-45", "0" and "45". Any other
            // value gives -1, which leaves the combo with no selection.
            this.cmbDir.SelectedIndex = this.cmbDir.FindStringExact(dir.ToString());
            // DirOpt is used directly as an index into "From" and "To", so it must be -1, 0 or 1.
            this.cmbDataType.SelectedIndex = m_parent.DirOpt;
            this.txtGap.Text = m_parent.Gap.ToString();

            this.txtBreaks.Text = m_parent.Breaks.Count.ToString();
            this.txtCalmRadius.Text = m_parent.CalmRadius.ToString();
            this.txtLabelDir.Text = m_parent.LabelDirection.ToString();
            this.chkInfo.Checked = m_parent.ShowInfo;
            this.chkShowLegend.Checked = m_parent.ShowLegend;
            this.chkRemoveSmallPerc.Checked = m_parent.RemoveSmallPercen;

            try
            {
                // An index outside the three break types throws ArgumentOutOfRangeException, which
                // is swallowed here. A valid index raises OnTypeChange, which enables or disables
                // txtBreaks.
                this.cmbBreakType.SelectedIndex = m_parent.BreakType;
            }
            catch
            {
                // Nothing here
            }

            //
            // Populate the color ramp combo box
            //
            cmbColorRamp.ColorRamp = m_colors;

            //
            // Line Style
            //
            lnLine.Style = m_parent.LineStyle;

            //
            // Setup grid
            //
            dgvBreaks.AutoGenerateColumns = false;
            // With AutoGenerateColumns off, only the designer columns bound to LowFormatted,
            // HighFormatted and Color appear. Index 2 is the Color column, and it is read-only, so
            // colors change only through the dialog in dgvBreaks_CellClick.
            dgvBreaks.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dgvBreaks.Columns[2].ReadOnly = true;
            dgvBreaks.DataSource = m_breaks;

            m_ready = true;
        }

        /// <summary>
        /// OK button
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Properties
            m_parent.MainTitle.Text = this.txtMainTitle.Text;
            m_parent.SubTitle.Text = this.txtSubTitle.Text;
            m_parent.Parameter = txtPar.Text;
            m_parent.Units = txtUnits.Text;

            DateTime t1, t2;
            // A date that fails to parse leaves DateTime.MinValue, and that value is still written
            // to the parent.
            DateTime.TryParse(txtFromDate.Text, out t1);
            DateTime.TryParse(txtToDate.Text, out t2);
            m_parent.StartTime = t1;
            m_parent.EndTime = t2;
            m_parent.BreakType = this.cmbBreakType.SelectedIndex;
            // The direction is parsed from the combo's text rather than its index, because the
            // items are the degree values themselves.
            m_parent.Direction = (RoseDirection)Utilities.ParseInt(this.cmbDir.Text, 0, "");
            // With no selection (-1), the data option falls back to 0, the "From" item.
            m_parent.DirOpt = (this.cmbDataType.SelectedIndex >= 0) ? this.cmbDataType.SelectedIndex : 0;

            float x;
            // x is reused for each field. Text that fails to parse sets x to 0, so calm radius and
            // label direction become 0.
            float.TryParse(this.txtCalmRadius.Text, out x);
            m_parent.CalmRadius = x;
            float.TryParse(this.txtLabelDir.Text, out x);
            m_parent.LabelDirection = x;
            float.TryParse(this.txtGap.Text, out x);
            // A gap that is not positive, such as "abc" or "-5", becomes 10.
            m_parent.Gap = (x > 0) ? x : 10;

            m_parent.ShowInfo = chkInfo.Checked;
            m_parent.ShowLegend = chkShowLegend.Checked;
            m_parent.RemoveSmallPercen = chkRemoveSmallPerc.Checked;

            // Breaks
            m_parent.Breaks = this.m_breaks;
            // Takes the ramp the combo currently holds, which may differ from m_colors.
            m_parent.ColorRamp = this.cmbColorRamp.ColorRamp;

            //
            // Line Style
            //
            m_parent.LineStyle = this.lnLine.Style;
        }

        /// <summary>
        /// Key Press
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Create breaks from interval
        /// </summary>
        private void btnCreate_Click(object sender, System.EventArgs e)
        {
            int n = 0;
            int type = this.cmbBreakType.SelectedIndex;
            Int32.TryParse(this.txtBreaks.Text, out n);
            // Nothing happens unless the count parses to a positive number and a break type is
            // selected. txtBreaks is read even when it is disabled for Beaufort or Douglas.
            if ( n > 0 && type >= 0)
            {
                float min = m_parent.MinVal;
                float max = m_parent.MaxVal;

                // float.TryParse sets its output to 0 on failure, so Start or End text that cannot
                // be parsed gives 0, not the parent's MinVal or MaxVal.
                float.TryParse(this.txtStartWS.Text, out min);
                float.TryParse(this.txtEndWS.Text, out max);

                // Create breaks depending on specified break type
                float step = 0.5f;
                switch (type)
                {
                    case (int)RoseBreaks.Regular:
                        m_breaks = Break.RegularScale(min, max, n);
                        break;
                    case (int)RoseBreaks.Beaufort:
                        m_breaks = Break.BeaufortScale(min, max, n);
                        break;
                    case (int)RoseBreaks.Douglas:
                        m_breaks = Break.DouglasScale(min, max, n);
                        break;
                    default:
                        m_breaks = Break.RegularScale(min, max, n);
                        break;
                }

                // interpolate color ramp
                n = m_breaks.Count;
                if (n > 1)
                {
                    // Spreads the breaks evenly along the ramp. For example, 5 breaks give step
                    // 0.25 and positions 0, 0.25, 0.5, 0.75 and 1.
                    step = (1f / (n - 1));
                }
                for (int i = 0; i < n; i++)
                {
                    // interpolate
                    m_breaks[i].Color = m_colors.Interpolate(i * step, false);
                }

                // reset grid datasource
                dgvBreaks.DataSource = null;
                dgvBreaks.DataSource = m_breaks;
            }
        }

        private void OnTypeChange(object sender, System.EventArgs e)
        {
            int type = this.cmbBreakType.SelectedIndex;
            // Only the Regular scale uses a typed count, so the box is enabled only for that type.
            this.txtBreaks.Enabled = type == (int)RoseBreaks.Regular;
        }

        private void OnFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Every cell formatted in a row reads the row's Color cell, so the whole row is
            // painted in the break's color. This relies on that cell holding a Color.
            var cell = dgvBreaks.Rows[e.RowIndex].Cells[2];
            cell.Style.BackColor = (Color)cell.Value;
        }

        private void OnDateChanged(object sender, EventArgs e)
        {
            this.txtSubTitle.Text = "Observations From " + this.txtFromDate.Text + " To " + this.txtToDate.Text;
        }

        private void cmbColorRamp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips selection changes raised before Form_Load has set m_ready.
            if (!m_ready)
            {
                return;
            }

            m_colors = (ColorRamp)this.cmbColorRamp.SelectedItem;
            int n = m_breaks.Count;
            // With one break or none, nothing is recolored, whereas btnCreate_Click gives a single
            // break the ramp's start color.
            if (n > 1)
            {
                float step = (1f / (n - 1));
                for (int i = 0; i < n; i++)
                {
                    // interpolate
                    m_breaks[i].Color = m_colors.Interpolate(i * step, false);
                }

                // reset grid datasource
                dgvBreaks.DataSource = null;
                dgvBreaks.DataSource = m_breaks;
            }
        }

        private void dgvBreaks_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            //
            // Color Cell (not its header)
            //
            if (e.ColumnIndex == 2 && e.RowIndex >= 0)
            {
                var tb = (DataGridViewTextBoxCell)((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex];
                var color = (Color)tb.Value;

                var dlg = new ColorDialog();
                dlg.Color = color;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Setting the cell value updates the Color of the bound Break through the grid
                    // binding.
                    tb.Value = dlg.Color;
                }

            }
        }

        /// <summary>
        /// These label click handlers are wired in InitializeComponent and do nothing, as does
        /// OnKeyDown on txtBreaks.
        /// </summary>
        private void lbColorRamp_Click(object sender, EventArgs e)
        {

        }

        private void lbBreakType_Click(object sender, EventArgs e)
        {

        }

        private void lbStartWS_Click(object sender, EventArgs e)
        {

        }

        private void lbEndWS_Click(object sender, EventArgs e)
        {

        }

        private void lbMaxWS_Click(object sender, EventArgs e)
        {

        }

        private void lbMinWS_Click(object sender, EventArgs e)
        {

        }

        private void lbDirOpt_Click(object sender, EventArgs e)
        {

        }

        private void lbDir_Click(object sender, EventArgs e)
        {

        }

        private void lbGap_Click(object sender, EventArgs e)
        {

        }

        private void lbCalmRad_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region Clean up code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // InitializeComponent never assigns components, so this check keeps Dispose from
                // dereferencing null.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private System.Windows.Forms.Label lbDir;
        private System.Windows.Forms.ComboBox cmbDir;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lbGap;
        private System.Windows.Forms.TextBox txtGap;
        private System.Windows.Forms.Label lbFromDate;
        private System.Windows.Forms.TextBox txtFromDate;
        private System.Windows.Forms.Label lbToDate;
        private System.Windows.Forms.TextBox txtToDate;
        private System.Windows.Forms.DataGridView dgvBreaks;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLabel;
        private System.Windows.Forms.Label lbMainTitle;
        private System.Windows.Forms.TextBox txtMainTitle;
        private System.Windows.Forms.Label lbSubTitle;
        private System.Windows.Forms.TextBox txtSubTitle;
        private System.Windows.Forms.Label lbDirOpt;
        private System.Windows.Forms.ComboBox cmbDataType;
        private System.Windows.Forms.Label lbLabelDir;
        private System.Windows.Forms.TextBox txtLabelDir;
        private System.Windows.Forms.Label lbCalmRad;
        private System.Windows.Forms.TextBox txtCalmRadius;
        private System.Windows.Forms.Button btnCreateTitle;
        private System.Windows.Forms.Button btnCreateSubTitle;
        private System.Windows.Forms.Label lbBreaks;
        private System.Windows.Forms.TextBox txtBreaks;
        private System.Windows.Forms.GroupBox grdBreaks;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Label lbBreakType;
        private System.Windows.Forms.ComboBox cmbBreakType;
        private System.Windows.Forms.Label lbMinWS;
        private System.Windows.Forms.TextBox txtStartWS;
        private System.Windows.Forms.Label lbMaxWS;
        private System.Windows.Forms.TextBox txtEndWS;
        private System.Windows.Forms.TabControl tabProp;
        private System.Windows.Forms.TabPage tpMain;
        private System.Windows.Forms.GroupBox grpPeriod;
        private System.Windows.Forms.GroupBox grpTitle;
        private System.Windows.Forms.TabPage tpWS;
        private System.Windows.Forms.GroupBox grpData;
        private System.Windows.Forms.TabPage tpAppe;
        private System.Windows.Forms.GroupBox grpRoseStyle;
        private System.Windows.Forms.TextBox txtMinWS;
        private System.Windows.Forms.Label lbStartWS;
        private System.Windows.Forms.TextBox txtMaxWS;
        private System.Windows.Forms.Label lbEndWS;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox grdProp;
        private System.Windows.Forms.TextBox txtPar;
        private System.Windows.Forms.Label lbParam;
        private System.Windows.Forms.Label lbUnits;
        private System.Windows.Forms.TextBox txtUnits;
        private ColorRampComboBox cmbColorRamp;
        private System.Windows.Forms.Label lbColorRamp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLow;
        private System.Windows.Forms.DataGridViewTextBoxColumn colHigh;
        /// <summary>
        /// Only colLow, colHigh and colColor are added to dgvBreaks, in that order, which makes
        /// colColor index 2 for the code above. colValue, colLabel and colName are created but
        /// never added to the grid.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn colColor;
        private LineSettings lnLine;
        private System.Windows.Forms.CheckBox chkInfo;
        private System.Windows.Forms.CheckBox chkShowLegend;
        private System.Windows.Forms.CheckBox chkRemoveSmallPerc;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;

        /// <summary>
        /// Builds three tabs: titles, description, period and line style; breaks and color ramp;
        /// and rose style. It wires the load, button, grid, date and combo handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRoseSettings));
            this.lbDir = new System.Windows.Forms.Label();
            this.cmbDir = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lbGap = new System.Windows.Forms.Label();
            this.txtGap = new System.Windows.Forms.TextBox();
            this.lbFromDate = new System.Windows.Forms.Label();
            this.txtFromDate = new System.Windows.Forms.TextBox();
            this.lbToDate = new System.Windows.Forms.Label();
            this.txtToDate = new System.Windows.Forms.TextBox();
            this.dgvBreaks = new System.Windows.Forms.DataGridView();
            this.colLow = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colHigh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colColor = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lbMainTitle = new System.Windows.Forms.Label();
            this.txtMainTitle = new System.Windows.Forms.TextBox();
            this.lbSubTitle = new System.Windows.Forms.Label();
            this.txtSubTitle = new System.Windows.Forms.TextBox();
            this.lbDirOpt = new System.Windows.Forms.Label();
            this.cmbDataType = new System.Windows.Forms.ComboBox();
            this.lbLabelDir = new System.Windows.Forms.Label();
            this.txtLabelDir = new System.Windows.Forms.TextBox();
            this.lbCalmRad = new System.Windows.Forms.Label();
            this.txtCalmRadius = new System.Windows.Forms.TextBox();
            this.btnCreateTitle = new System.Windows.Forms.Button();
            this.btnCreateSubTitle = new System.Windows.Forms.Button();
            this.lbBreaks = new System.Windows.Forms.Label();
            this.txtBreaks = new System.Windows.Forms.TextBox();
            this.grdBreaks = new System.Windows.Forms.GroupBox();
            this.btnCreate = new System.Windows.Forms.Button();
            this.lbBreakType = new System.Windows.Forms.Label();
            this.cmbBreakType = new System.Windows.Forms.ComboBox();
            this.lbMinWS = new System.Windows.Forms.Label();
            this.txtStartWS = new System.Windows.Forms.TextBox();
            this.lbMaxWS = new System.Windows.Forms.Label();
            this.txtEndWS = new System.Windows.Forms.TextBox();
            this.tabProp = new System.Windows.Forms.TabControl();
            this.tpMain = new System.Windows.Forms.TabPage();
            this.lnLine = new LineSettings();
            this.grdProp = new System.Windows.Forms.GroupBox();
            this.chkInfo = new System.Windows.Forms.CheckBox();
            this.chkShowLegend = new System.Windows.Forms.CheckBox();
            this.txtPar = new System.Windows.Forms.TextBox();
            this.lbParam = new System.Windows.Forms.Label();
            this.lbUnits = new System.Windows.Forms.Label();
            this.txtUnits = new System.Windows.Forms.TextBox();
            this.grpPeriod = new System.Windows.Forms.GroupBox();
            this.grpTitle = new System.Windows.Forms.GroupBox();
            this.tpWS = new System.Windows.Forms.TabPage();
            this.grpData = new System.Windows.Forms.GroupBox();
            this.chkRemoveSmallPerc = new System.Windows.Forms.CheckBox();
            this.cmbColorRamp = new ColorRampComboBox();
            this.lbColorRamp = new System.Windows.Forms.Label();
            this.txtMinWS = new System.Windows.Forms.TextBox();
            this.lbStartWS = new System.Windows.Forms.Label();
            this.txtMaxWS = new System.Windows.Forms.TextBox();
            this.lbEndWS = new System.Windows.Forms.Label();
            this.tpAppe = new System.Windows.Forms.TabPage();
            this.grpRoseStyle = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBreaks)).BeginInit();
            this.grdBreaks.SuspendLayout();
            this.tabProp.SuspendLayout();
            this.tpMain.SuspendLayout();
            this.grdProp.SuspendLayout();
            this.grpPeriod.SuspendLayout();
            this.grpTitle.SuspendLayout();
            this.tpWS.SuspendLayout();
            this.grpData.SuspendLayout();
            this.tpAppe.SuspendLayout();
            this.grpRoseStyle.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbDir
            // 
            this.lbDir.Location = new System.Drawing.Point(6, 44);
            this.lbDir.Name = "lbDir";
            this.lbDir.Size = new System.Drawing.Size(183, 20);
            this.lbDir.TabIndex = 0;
            this.lbDir.Text = "Direction references (degrees)";
            this.lbDir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbDir.Click += new System.EventHandler(this.lbDir_Click);
            // 
            // cmbDir
            // 
            this.cmbDir.FormattingEnabled = true;
            this.cmbDir.Items.AddRange(new object[] {
            "-45",
            "0",
            "45"});
            this.cmbDir.Location = new System.Drawing.Point(192, 44);
            this.cmbDir.Name = "cmbDir";
            this.cmbDir.Size = new System.Drawing.Size(61, 21);
            this.cmbDir.TabIndex = 2;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(34, 7);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(84, 26);
            this.btnOk.TabIndex = 60;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(136, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 26);
            this.btnCancel.TabIndex = 61;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lbGap
            // 
            this.lbGap.Location = new System.Drawing.Point(9, 70);
            this.lbGap.Name = "lbGap";
            this.lbGap.Size = new System.Drawing.Size(179, 20);
            this.lbGap.TabIndex = 0;
            this.lbGap.Text = "Gap (degrees)";
            this.lbGap.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbGap.Click += new System.EventHandler(this.lbGap_Click);
            // 
            // txtGap
            // 
            this.txtGap.Location = new System.Drawing.Point(192, 70);
            this.txtGap.Name = "txtGap";
            this.txtGap.Size = new System.Drawing.Size(61, 20);
            this.txtGap.TabIndex = 3;
            // 
            // lbFromDate
            // 
            this.lbFromDate.Location = new System.Drawing.Point(11, 18);
            this.lbFromDate.Name = "lbFromDate";
            this.lbFromDate.Size = new System.Drawing.Size(84, 20);
            this.lbFromDate.TabIndex = 3;
            this.lbFromDate.Text = "Data From";
            this.lbFromDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFromDate
            // 
            this.txtFromDate.Location = new System.Drawing.Point(98, 18);
            this.txtFromDate.Name = "txtFromDate";
            this.txtFromDate.Size = new System.Drawing.Size(114, 20);
            this.txtFromDate.TabIndex = 9;
            this.txtFromDate.TextChanged += new System.EventHandler(this.OnDateChanged);
            // 
            // lbToDate
            // 
            this.lbToDate.Location = new System.Drawing.Point(8, 41);
            this.lbToDate.Name = "lbToDate";
            this.lbToDate.Size = new System.Drawing.Size(87, 20);
            this.lbToDate.TabIndex = 3;
            this.lbToDate.Text = "To";
            this.lbToDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtToDate
            // 
            this.txtToDate.Location = new System.Drawing.Point(98, 41);
            this.txtToDate.Name = "txtToDate";
            this.txtToDate.Size = new System.Drawing.Size(114, 20);
            this.txtToDate.TabIndex = 10;
            this.txtToDate.TextChanged += new System.EventHandler(this.OnDateChanged);
            // 
            // dgvBreaks
            // 
            this.dgvBreaks.AllowUserToAddRows = false;
            this.dgvBreaks.AllowUserToDeleteRows = false;
            this.dgvBreaks.AllowUserToResizeRows = false;
            this.dgvBreaks.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvBreaks.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic), System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvBreaks.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvBreaks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBreaks.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLow,
            this.colHigh,
            this.colColor});
            this.dgvBreaks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvBreaks.Location = new System.Drawing.Point(2, 15);
            this.dgvBreaks.Name = "dgvBreaks";
            this.dgvBreaks.RowHeadersVisible = false;
            this.dgvBreaks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvBreaks.Size = new System.Drawing.Size(339, 149);
            this.dgvBreaks.TabIndex = 29;
            this.dgvBreaks.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvBreaks_CellClick);
            this.dgvBreaks.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.OnFormatting);
            // 
            // colLow
            // 
            this.colLow.DataPropertyName = "LowFormatted";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colLow.DefaultCellStyle = dataGridViewCellStyle2;
            this.colLow.HeaderText = "From";
            this.colLow.MaxInputLength = 20;
            this.colLow.Name = "colLow";
            this.colLow.Width = 150;
            // 
            // colHigh
            // 
            this.colHigh.DataPropertyName = "HighFormatted";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colHigh.DefaultCellStyle = dataGridViewCellStyle3;
            this.colHigh.HeaderText = "To";
            this.colHigh.MaxInputLength = 50;
            this.colHigh.Name = "colHigh";
            this.colHigh.Width = 150;
            // 
            // colColor
            // 
            this.colColor.DataPropertyName = "Color";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colColor.DefaultCellStyle = dataGridViewCellStyle4;
            this.colColor.HeaderText = "Color";
            this.colColor.Name = "colColor";
            // 
            // lbMainTitle
            // 
            this.lbMainTitle.Location = new System.Drawing.Point(5, 18);
            this.lbMainTitle.Name = "lbMainTitle";
            this.lbMainTitle.Size = new System.Drawing.Size(90, 20);
            this.lbMainTitle.TabIndex = 1;
            this.lbMainTitle.Text = "Main Title";
            this.lbMainTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtMainTitle
            // 
            this.txtMainTitle.Location = new System.Drawing.Point(98, 18);
            this.txtMainTitle.Name = "txtMainTitle";
            this.txtMainTitle.Size = new System.Drawing.Size(204, 20);
            this.txtMainTitle.TabIndex = 2;
            this.txtMainTitle.Tag = "";
            // 
            // lbSubTitle
            // 
            this.lbSubTitle.Location = new System.Drawing.Point(9, 42);
            this.lbSubTitle.Name = "lbSubTitle";
            this.lbSubTitle.Size = new System.Drawing.Size(86, 20);
            this.lbSubTitle.TabIndex = 4;
            this.lbSubTitle.Text = "Sub Title";
            this.lbSubTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSubTitle
            // 
            this.txtSubTitle.Location = new System.Drawing.Point(98, 42);
            this.txtSubTitle.Name = "txtSubTitle";
            this.txtSubTitle.Size = new System.Drawing.Size(204, 20);
            this.txtSubTitle.TabIndex = 5;
            this.txtSubTitle.Tag = "";
            // 
            // lbDirOpt
            // 
            this.lbDirOpt.Location = new System.Drawing.Point(6, 18);
            this.lbDirOpt.Name = "lbDirOpt";
            this.lbDirOpt.Size = new System.Drawing.Size(183, 20);
            this.lbDirOpt.TabIndex = 0;
            this.lbDirOpt.Text = "Data";
            this.lbDirOpt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbDirOpt.Click += new System.EventHandler(this.lbDirOpt_Click);
            // 
            // cmbDataType
            // 
            this.cmbDataType.FormattingEnabled = true;
            this.cmbDataType.Items.AddRange(new object[] {
            "From",
            "To"});
            this.cmbDataType.Location = new System.Drawing.Point(192, 18);
            this.cmbDataType.Name = "cmbDataType";
            this.cmbDataType.Size = new System.Drawing.Size(171, 21);
            this.cmbDataType.TabIndex = 1;
            // 
            // lbLabelDir
            // 
            this.lbLabelDir.Location = new System.Drawing.Point(6, 119);
            this.lbLabelDir.Name = "lbLabelDir";
            this.lbLabelDir.Size = new System.Drawing.Size(181, 20);
            this.lbLabelDir.TabIndex = 0;
            this.lbLabelDir.Text = "Label Direction (degrees)";
            this.lbLabelDir.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLabelDir
            // 
            this.txtLabelDir.Location = new System.Drawing.Point(192, 119);
            this.txtLabelDir.Name = "txtLabelDir";
            this.txtLabelDir.Size = new System.Drawing.Size(61, 20);
            this.txtLabelDir.TabIndex = 5;
            // 
            // lbCalmRad
            // 
            this.lbCalmRad.Location = new System.Drawing.Point(6, 95);
            this.lbCalmRad.Name = "lbCalmRad";
            this.lbCalmRad.Size = new System.Drawing.Size(181, 20);
            this.lbCalmRad.TabIndex = 0;
            this.lbCalmRad.Text = "Calm Radius";
            this.lbCalmRad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbCalmRad.Click += new System.EventHandler(this.lbCalmRad_Click);
            // 
            // txtCalmRadius
            // 
            this.txtCalmRadius.Location = new System.Drawing.Point(192, 94);
            this.txtCalmRadius.Name = "txtCalmRadius";
            this.txtCalmRadius.Size = new System.Drawing.Size(61, 20);
            this.txtCalmRadius.TabIndex = 4;
            // 
            // btnCreateTitle
            // 
            this.btnCreateTitle.Location = new System.Drawing.Point(306, 16);
            this.btnCreateTitle.Margin = new System.Windows.Forms.Padding(2);
            this.btnCreateTitle.Name = "btnCreateTitle";
            this.btnCreateTitle.Size = new System.Drawing.Size(56, 22);
            this.btnCreateTitle.TabIndex = 3;
            this.btnCreateTitle.Tag = "";
            this.btnCreateTitle.Text = "Create";
            this.btnCreateTitle.UseVisualStyleBackColor = true;
            // 
            // btnCreateSubTitle
            // 
            this.btnCreateSubTitle.Location = new System.Drawing.Point(306, 41);
            this.btnCreateSubTitle.Margin = new System.Windows.Forms.Padding(2);
            this.btnCreateSubTitle.Name = "btnCreateSubTitle";
            this.btnCreateSubTitle.Size = new System.Drawing.Size(56, 22);
            this.btnCreateSubTitle.TabIndex = 6;
            this.btnCreateSubTitle.Text = "Create";
            this.btnCreateSubTitle.UseVisualStyleBackColor = true;
            // 
            // lbBreaks
            // 
            this.lbBreaks.Location = new System.Drawing.Point(30, 119);
            this.lbBreaks.Name = "lbBreaks";
            this.lbBreaks.Size = new System.Drawing.Size(178, 20);
            this.lbBreaks.TabIndex = 13;
            this.lbBreaks.Text = "Regular scale - Number of breaks;";
            this.lbBreaks.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBreaks
            // 
            this.txtBreaks.Location = new System.Drawing.Point(212, 119);
            this.txtBreaks.Name = "txtBreaks";
            this.txtBreaks.Size = new System.Drawing.Size(56, 20);
            this.txtBreaks.TabIndex = 14;
            this.txtBreaks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // grdBreaks
            // 
            this.grdBreaks.Controls.Add(this.dgvBreaks);
            this.grdBreaks.Location = new System.Drawing.Point(5, 171);
            this.grdBreaks.Margin = new System.Windows.Forms.Padding(2);
            this.grdBreaks.Name = "grdBreaks";
            this.grdBreaks.Padding = new System.Windows.Forms.Padding(2);
            this.grdBreaks.Size = new System.Drawing.Size(343, 166);
            this.grdBreaks.TabIndex = 9;
            this.grdBreaks.TabStop = false;
            this.grdBreaks.Text = "Categories";
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new System.Drawing.Point(300, 117);
            this.btnCreate.Margin = new System.Windows.Forms.Padding(2);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(61, 22);
            this.btnCreate.TabIndex = 15;
            this.btnCreate.Text = "Create";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // lbBreakType
            // 
            this.lbBreakType.Location = new System.Drawing.Point(5, 43);
            this.lbBreakType.Name = "lbBreakType";
            this.lbBreakType.Size = new System.Drawing.Size(173, 20);
            this.lbBreakType.TabIndex = 3;
            this.lbBreakType.Text = "Intervals";
            this.lbBreakType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbBreakType.Click += new System.EventHandler(this.lbBreakType_Click);
            // 
            // cmbBreakType
            // 
            this.cmbBreakType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBreakType.FormattingEnabled = true;
            this.cmbBreakType.Items.AddRange(new object[] {
            "Regular",
            "Beaufort",
            "Douglas"});
            this.cmbBreakType.Location = new System.Drawing.Point(181, 43);
            this.cmbBreakType.Name = "cmbBreakType";
            this.cmbBreakType.Size = new System.Drawing.Size(180, 21);
            this.cmbBreakType.TabIndex = 4;
            this.cmbBreakType.SelectedIndexChanged += new System.EventHandler(this.OnTypeChange);
            // 
            // lbMinWS
            // 
            this.lbMinWS.Location = new System.Drawing.Point(212, 69);
            this.lbMinWS.Name = "lbMinWS";
            this.lbMinWS.Size = new System.Drawing.Size(86, 20);
            this.lbMinWS.TabIndex = 7;
            this.lbMinWS.Text = "Data min";
            this.lbMinWS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbMinWS.Click += new System.EventHandler(this.lbMinWS_Click);
            // 
            // txtStartWS
            // 
            this.txtStartWS.Location = new System.Drawing.Point(130, 69);
            this.txtStartWS.Name = "txtStartWS";
            this.txtStartWS.Size = new System.Drawing.Size(61, 20);
            this.txtStartWS.TabIndex = 6;
            // 
            // lbMaxWS
            // 
            this.lbMaxWS.Location = new System.Drawing.Point(210, 93);
            this.lbMaxWS.Name = "lbMaxWS";
            this.lbMaxWS.Size = new System.Drawing.Size(88, 20);
            this.lbMaxWS.TabIndex = 11;
            this.lbMaxWS.Text = "Data max";
            this.lbMaxWS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbMaxWS.Click += new System.EventHandler(this.lbMaxWS_Click);
            // 
            // txtEndWS
            // 
            this.txtEndWS.Location = new System.Drawing.Point(130, 93);
            this.txtEndWS.Name = "txtEndWS";
            this.txtEndWS.Size = new System.Drawing.Size(61, 20);
            this.txtEndWS.TabIndex = 10;
            // 
            // tabProp
            // 
            this.tabProp.Controls.Add(this.tpMain);
            this.tabProp.Controls.Add(this.tpWS);
            this.tabProp.Controls.Add(this.tpAppe);
            this.tabProp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabProp.Location = new System.Drawing.Point(0, 0);
            this.tabProp.Margin = new System.Windows.Forms.Padding(2);
            this.tabProp.Name = "tabProp";
            this.tabProp.SelectedIndex = 0;
            this.tabProp.Size = new System.Drawing.Size(383, 398);
            this.tabProp.TabIndex = 10;
            // 
            // tpMain
            // 
            this.tpMain.Controls.Add(this.lnLine);
            this.tpMain.Controls.Add(this.grdProp);
            this.tpMain.Controls.Add(this.grpPeriod);
            this.tpMain.Controls.Add(this.grpTitle);
            this.tpMain.Location = new System.Drawing.Point(4, 22);
            this.tpMain.Margin = new System.Windows.Forms.Padding(2);
            this.tpMain.Name = "tpMain";
            this.tpMain.Padding = new System.Windows.Forms.Padding(2);
            this.tpMain.Size = new System.Drawing.Size(375, 372);
            this.tpMain.TabIndex = 0;
            this.tpMain.Text = "Main Options";
            this.tpMain.UseVisualStyleBackColor = true;
            // 
            // lnLine
            // 
            this.lnLine.Caption = "Line:";
            this.lnLine.Location = new System.Drawing.Point(4, 261);
            this.lnLine.Margin = new System.Windows.Forms.Padding(4);
            this.lnLine.Name = "lnLine";
            this.lnLine.SelectedIndex = -1;
            this.lnLine.Size = new System.Drawing.Size(367, 72);
            this.lnLine.TabIndex = 10;
            // 
            // grdProp
            // 
            this.grdProp.Controls.Add(this.chkInfo);
            this.grdProp.Controls.Add(this.chkShowLegend);
            this.grdProp.Controls.Add(this.txtPar);
            this.grdProp.Controls.Add(this.lbParam);
            this.grdProp.Controls.Add(this.lbUnits);
            this.grdProp.Controls.Add(this.txtUnits);
            this.grdProp.Location = new System.Drawing.Point(4, 91);
            this.grdProp.Margin = new System.Windows.Forms.Padding(2);
            this.grdProp.Name = "grdProp";
            this.grdProp.Padding = new System.Windows.Forms.Padding(2);
            this.grdProp.Size = new System.Drawing.Size(367, 86);
            this.grdProp.TabIndex = 2;
            this.grdProp.TabStop = false;
            this.grdProp.Text = "Description";
            // 
            // chkInfo
            // 
            this.chkInfo.Location = new System.Drawing.Point(98, 65);
            this.chkInfo.Margin = new System.Windows.Forms.Padding(2);
            this.chkInfo.Name = "chkInfo";
            this.chkInfo.Size = new System.Drawing.Size(212, 20);
            this.chkInfo.TabIndex = 6;
            this.chkInfo.Text = "&Show Information";
            this.chkInfo.UseVisualStyleBackColor = true;
            // 
            // chkShowLegend
            // 
            this.chkShowLegend.Location = new System.Drawing.Point(214, 20);
            this.chkShowLegend.Margin = new System.Windows.Forms.Padding(2);
            this.chkShowLegend.Name = "chkShowLegend";
            this.chkShowLegend.Size = new System.Drawing.Size(148, 20);
            this.chkShowLegend.TabIndex = 3;
            this.chkShowLegend.Text = "&Show Legend";
            this.chkShowLegend.UseVisualStyleBackColor = true;
            // 
            // txtPar
            // 
            this.txtPar.Location = new System.Drawing.Point(98, 18);
            this.txtPar.Name = "txtPar";
            this.txtPar.Size = new System.Drawing.Size(114, 20);
            this.txtPar.TabIndex = 2;
            // 
            // lbParam
            // 
            this.lbParam.Location = new System.Drawing.Point(24, 18);
            this.lbParam.Name = "lbParam";
            this.lbParam.Size = new System.Drawing.Size(71, 20);
            this.lbParam.TabIndex = 1;
            this.lbParam.Text = "Parameter";
            this.lbParam.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbUnits
            // 
            this.lbUnits.Location = new System.Drawing.Point(36, 42);
            this.lbUnits.Name = "lbUnits";
            this.lbUnits.Size = new System.Drawing.Size(59, 20);
            this.lbUnits.TabIndex = 4;
            this.lbUnits.Text = "Units";
            this.lbUnits.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUnits
            // 
            this.txtUnits.Enabled = false;
            this.txtUnits.Location = new System.Drawing.Point(98, 42);
            this.txtUnits.Name = "txtUnits";
            this.txtUnits.Size = new System.Drawing.Size(114, 20);
            this.txtUnits.TabIndex = 5;
            // 
            // grpPeriod
            // 
            this.grpPeriod.Controls.Add(this.txtFromDate);
            this.grpPeriod.Controls.Add(this.lbFromDate);
            this.grpPeriod.Controls.Add(this.lbToDate);
            this.grpPeriod.Controls.Add(this.txtToDate);
            this.grpPeriod.Location = new System.Drawing.Point(4, 181);
            this.grpPeriod.Margin = new System.Windows.Forms.Padding(2);
            this.grpPeriod.Name = "grpPeriod";
            this.grpPeriod.Padding = new System.Windows.Forms.Padding(2);
            this.grpPeriod.Size = new System.Drawing.Size(367, 74);
            this.grpPeriod.TabIndex = 9;
            this.grpPeriod.TabStop = false;
            this.grpPeriod.Text = "Period";
            // 
            // grpTitle
            // 
            this.grpTitle.Controls.Add(this.txtMainTitle);
            this.grpTitle.Controls.Add(this.btnCreateTitle);
            this.grpTitle.Controls.Add(this.txtSubTitle);
            this.grpTitle.Controls.Add(this.lbMainTitle);
            this.grpTitle.Controls.Add(this.btnCreateSubTitle);
            this.grpTitle.Controls.Add(this.lbSubTitle);
            this.grpTitle.Location = new System.Drawing.Point(4, 5);
            this.grpTitle.Margin = new System.Windows.Forms.Padding(2);
            this.grpTitle.Name = "grpTitle";
            this.grpTitle.Padding = new System.Windows.Forms.Padding(2);
            this.grpTitle.Size = new System.Drawing.Size(367, 81);
            this.grpTitle.TabIndex = 1;
            this.grpTitle.TabStop = false;
            this.grpTitle.Text = "Title";
            // 
            // tpWS
            // 
            this.tpWS.Controls.Add(this.grpData);
            this.tpWS.Controls.Add(this.grdBreaks);
            this.tpWS.Location = new System.Drawing.Point(4, 22);
            this.tpWS.Margin = new System.Windows.Forms.Padding(2);
            this.tpWS.Name = "tpWS";
            this.tpWS.Padding = new System.Windows.Forms.Padding(2);
            this.tpWS.Size = new System.Drawing.Size(375, 372);
            this.tpWS.TabIndex = 1;
            this.tpWS.Text = "Breaks";
            this.tpWS.UseVisualStyleBackColor = true;
            // 
            // grpData
            // 
            this.grpData.Controls.Add(this.chkRemoveSmallPerc);
            this.grpData.Controls.Add(this.cmbColorRamp);
            this.grpData.Controls.Add(this.lbColorRamp);
            this.grpData.Controls.Add(this.txtMinWS);
            this.grpData.Controls.Add(this.txtStartWS);
            this.grpData.Controls.Add(this.lbStartWS);
            this.grpData.Controls.Add(this.btnCreate);
            this.grpData.Controls.Add(this.lbBreaks);
            this.grpData.Controls.Add(this.lbMinWS);
            this.grpData.Controls.Add(this.txtBreaks);
            this.grpData.Controls.Add(this.txtMaxWS);
            this.grpData.Controls.Add(this.lbEndWS);
            this.grpData.Controls.Add(this.txtEndWS);
            this.grpData.Controls.Add(this.lbMaxWS);
            this.grpData.Controls.Add(this.cmbBreakType);
            this.grpData.Controls.Add(this.lbBreakType);
            this.grpData.Location = new System.Drawing.Point(5, 6);
            this.grpData.Margin = new System.Windows.Forms.Padding(2);
            this.grpData.Name = "grpData";
            this.grpData.Padding = new System.Windows.Forms.Padding(2);
            this.grpData.Size = new System.Drawing.Size(366, 161);
            this.grpData.TabIndex = 1;
            this.grpData.TabStop = false;
            this.grpData.Text = "Data";
            // 
            // chkRemoveSmallPerc
            // 
            this.chkRemoveSmallPerc.Location = new System.Drawing.Point(12, 140);
            this.chkRemoveSmallPerc.Margin = new System.Windows.Forms.Padding(2);
            this.chkRemoveSmallPerc.Name = "chkRemoveSmallPerc";
            this.chkRemoveSmallPerc.Size = new System.Drawing.Size(284, 20);
            this.chkRemoveSmallPerc.TabIndex = 16;
            this.chkRemoveSmallPerc.Text = "Remove categories less than 1%";
            this.chkRemoveSmallPerc.UseVisualStyleBackColor = true;
            // 
            // cmbColorRamp
            // 
            this.cmbColorRamp.ColorPalette = null;
            this.cmbColorRamp.ColorRamp = null;
            this.cmbColorRamp.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbColorRamp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColorRamp.FormattingEnabled = true;
            this.cmbColorRamp.Location = new System.Drawing.Point(181, 18);
            this.cmbColorRamp.Name = "cmbColorRamp";
            this.cmbColorRamp.Size = new System.Drawing.Size(180, 21);
            this.cmbColorRamp.TabIndex = 2;
            this.cmbColorRamp.SelectedIndexChanged += new System.EventHandler(this.cmbColorRamp_SelectedIndexChanged);
            // 
            // lbColorRamp
            // 
            this.lbColorRamp.Location = new System.Drawing.Point(8, 18);
            this.lbColorRamp.Name = "lbColorRamp";
            this.lbColorRamp.Size = new System.Drawing.Size(170, 20);
            this.lbColorRamp.TabIndex = 1;
            this.lbColorRamp.Text = "Color ramp";
            this.lbColorRamp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbColorRamp.Click += new System.EventHandler(this.lbColorRamp_Click);
            // 
            // txtMinWS
            // 
            this.txtMinWS.Location = new System.Drawing.Point(300, 69);
            this.txtMinWS.Name = "txtMinWS";
            this.txtMinWS.ReadOnly = true;
            this.txtMinWS.Size = new System.Drawing.Size(61, 20);
            this.txtMinWS.TabIndex = 8;
            // 
            // lbStartWS
            // 
            this.lbStartWS.Location = new System.Drawing.Point(10, 69);
            this.lbStartWS.Name = "lbStartWS";
            this.lbStartWS.Size = new System.Drawing.Size(114, 20);
            this.lbStartWS.TabIndex = 5;
            this.lbStartWS.Text = "Start";
            this.lbStartWS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbStartWS.Click += new System.EventHandler(this.lbStartWS_Click);
            // 
            // txtMaxWS
            // 
            this.txtMaxWS.Location = new System.Drawing.Point(300, 93);
            this.txtMaxWS.Name = "txtMaxWS";
            this.txtMaxWS.ReadOnly = true;
            this.txtMaxWS.Size = new System.Drawing.Size(61, 20);
            this.txtMaxWS.TabIndex = 12;
            // 
            // lbEndWS
            // 
            this.lbEndWS.Location = new System.Drawing.Point(7, 93);
            this.lbEndWS.Name = "lbEndWS";
            this.lbEndWS.Size = new System.Drawing.Size(117, 20);
            this.lbEndWS.TabIndex = 9;
            this.lbEndWS.Text = "End";
            this.lbEndWS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbEndWS.Click += new System.EventHandler(this.lbEndWS_Click);
            // 
            // tpAppe
            // 
            this.tpAppe.Controls.Add(this.grpRoseStyle);
            this.tpAppe.Location = new System.Drawing.Point(4, 22);
            this.tpAppe.Margin = new System.Windows.Forms.Padding(2);
            this.tpAppe.Name = "tpAppe";
            this.tpAppe.Padding = new System.Windows.Forms.Padding(2);
            this.tpAppe.Size = new System.Drawing.Size(375, 372);
            this.tpAppe.TabIndex = 2;
            this.tpAppe.Text = "Appearence";
            this.tpAppe.UseVisualStyleBackColor = true;
            // 
            // grpRoseStyle
            // 
            this.grpRoseStyle.Controls.Add(this.cmbDataType);
            this.grpRoseStyle.Controls.Add(this.lbDirOpt);
            this.grpRoseStyle.Controls.Add(this.txtLabelDir);
            this.grpRoseStyle.Controls.Add(this.lbLabelDir);
            this.grpRoseStyle.Controls.Add(this.txtCalmRadius);
            this.grpRoseStyle.Controls.Add(this.lbCalmRad);
            this.grpRoseStyle.Controls.Add(this.cmbDir);
            this.grpRoseStyle.Controls.Add(this.lbDir);
            this.grpRoseStyle.Controls.Add(this.txtGap);
            this.grpRoseStyle.Controls.Add(this.lbGap);
            this.grpRoseStyle.Location = new System.Drawing.Point(2, 2);
            this.grpRoseStyle.Margin = new System.Windows.Forms.Padding(2);
            this.grpRoseStyle.Name = "grpRoseStyle";
            this.grpRoseStyle.Padding = new System.Windows.Forms.Padding(2);
            this.grpRoseStyle.Size = new System.Drawing.Size(369, 154);
            this.grpRoseStyle.TabIndex = 11;
            this.grpRoseStyle.TabStop = false;
            this.grpRoseStyle.Text = "Rose Style";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 361);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(383, 37);
            this.panel1.TabIndex = 11;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOk);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(159, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(224, 37);
            this.panel2.TabIndex = 12;
            // 
            // colValue
            // 
            this.colValue.DataPropertyName = "Value";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colValue.DefaultCellStyle = dataGridViewCellStyle5;
            this.colValue.HeaderText = "Value";
            this.colValue.MaxInputLength = 50;
            this.colValue.Name = "colValue";
            this.colValue.ReadOnly = true;
            this.colValue.Width = 150;
            // 
            // colLabel
            // 
            this.colLabel.DataPropertyName = "Label";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colLabel.DefaultCellStyle = dataGridViewCellStyle6;
            this.colLabel.HeaderText = "Label";
            this.colLabel.MaxInputLength = 20;
            this.colLabel.Name = "colLabel";
            this.colLabel.Width = 150;
            // 
            // colName
            // 
            this.colName.DataPropertyName = "Name";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colName.DefaultCellStyle = dataGridViewCellStyle7;
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            // 
            // frmRoseSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(383, 398);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabProp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRoseSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "JALRENOR";
            this.Load += new System.EventHandler(this.Form_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBreaks)).EndInit();
            this.grdBreaks.ResumeLayout(false);
            this.tabProp.ResumeLayout(false);
            this.tpMain.ResumeLayout(false);
            this.grdProp.ResumeLayout(false);
            this.grdProp.PerformLayout();
            this.grpPeriod.ResumeLayout(false);
            this.grpPeriod.PerformLayout();
            this.grpTitle.ResumeLayout(false);
            this.grpTitle.PerformLayout();
            this.tpWS.ResumeLayout(false);
            this.grpData.ResumeLayout(false);
            this.grpData.PerformLayout();
            this.tpAppe.ResumeLayout(false);
            this.grpRoseStyle.ResumeLayout(false);
            this.grpRoseStyle.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
