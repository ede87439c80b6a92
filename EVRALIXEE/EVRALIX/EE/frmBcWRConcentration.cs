/*
 * Shows a fixed-size modal dialog with a two-column grid of constituent names and values for one
 * withdrawal/return cell. The three-argument constructor stores the model, fills the grid through
 * EE_BoundaryDataEdit.BindConstantConcentration, and then sizes the grid to its content. Clicking
 * OK passes the edited grid to EE_BoundaryDataEdit.updateConstant. Both buttons carry a
 * DialogResult, so either one closes the dialog when it is shown modally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// Modal dialog that edits the constant constituent concentrations of one withdrawal/return
    /// cell; OK writes the grid back to the boundary group.
    /// </summary>
    public class frmBcWRConcentration : Form
    {

        /// <summary>
        /// Leaves the model, group and cell fields null and the grid without data rows.
        /// </summary>
        public frmBcWRConcentration()
        {
            InitializeComponent();

            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

        }
        /// <summary>
        /// The cell defaults to null, and BindData then binds with a null cell.
        /// </summary>
        public frmBcWRConcentration(Model model, BoundaryGroup group, BcWRCell cell = null)
        {
            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            m_model = model;
            // m_model must be assigned before this call, because BindData reads the field and
            // ignores its own model argument.
            BindData(model, group, cell);

            ResizeGrid();
        }
        public void BindData(Model model, BoundaryGroup group, BcWRCell cell)
        {
            m_group = group;
            m_cell = cell;
            // The title shows the cell's I, J, K indices; without a cell the grid edits the whole
            // group and the title stays as designed.
            if (m_cell != null) this.Text = string.Format("{0}, {1}, {2}", m_cell.IWRU, m_cell.JWRU, m_cell.KWRU);

            // Must run before ResizeGrid, which sizes the grid from the columns and rows this
            // fills.
            EE_BoundaryDataEdit.BindConstantConcentration(m_model, m_cell, dgvData, false);
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Writes on every OK click; Cancel writes nothing, so the group keeps its old values.
            EE_BoundaryDataEdit.updateConstant(m_group, dgvData, m_cell);
            
        }



        private void btnCancel_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The width is the sum of the column widths, plus the row-header width when row headers
        /// are shown, minus 1. The height is the header height, plus the height of every row (the
        /// None filter matches all rows), plus 2.
        /// </summary>
        private void ResizeGrid()
        {
            int gridWidth = 0;

            // AllCells makes column widths fit every row's content, so the widths read below are
            // final.
            dgvData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            foreach (DataGridViewColumn dgvc in dgvData.Columns)
            {
                // Each column adds 2 pixels for borders; two columns of 85 and 59 give 148.
                gridWidth = gridWidth + dgvc.Width + 2;
            }
            if (dgvData.RowHeadersVisible)
                dgvData.Width = gridWidth + dgvData.RowHeadersWidth - 1;
            else
                dgvData.Width = gridWidth - 1;

            //set the height of the DataGridView
            dgvData.Height = dgvData.ColumnHeadersHeight + dgvData.Rows.GetRowsHeight(DataGridViewElementStates.None) + 2;

            // Caps the grid at 500 pixels tall so a long constituent list scrolls instead of
            // growing further.
            if (dgvData.Height > 500)
                dgvData.Height = 500;
        }

        /// <summary>
        /// Every key press in the grid goes to the shared DataGrid handler, with null as its last
        /// argument.
        /// </summary>
        private void dgvData_KeyDown(object sender, KeyEventArgs e)
        {
            EVRALIX.DataGrid.dgvData_KeyDown(sender, e, this.dgvData, null);
        }
        
        #region Variables

        protected Model m_model;
        protected BoundaryGroup m_group;
        protected BcWRCell m_cell;

        #endregion
        #region Designer

        private IContainer components = null;
        private GroupBox groupBox1;
        private DataGridView dgvData;
        private Button btnCancel;
        private Button btnOk;
        private DataGridViewTextBoxColumn clmName;
        private DataGridViewTextBoxColumn clmValue;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter triggers OK through AcceptButton. The Constituent column is frozen and read-only,
        /// so only the Value column can be edited, and each value is limited to 15 characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.dgvData = new DataGridView();
            this.clmName = new DataGridViewTextBoxColumn();
            this.clmValue = new DataGridViewTextBoxColumn();
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.dgvData)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvData);
            this.groupBox1.Location = new Point(19, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(317, 226);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Concentrations";
            // 
            // dgvData
            // 
            this.dgvData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dgvData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvData.Columns.AddRange(new DataGridViewColumn[] {
            this.clmName,
            this.clmValue});
            this.dgvData.Dock = DockStyle.Fill;
            this.dgvData.Location = new Point(3, 16);
            this.dgvData.Name = "dgvData";
            this.dgvData.RowHeadersWidth = 51;
            this.dgvData.Size = new Size(311, 207);
            this.dgvData.TabIndex = 0;
            this.dgvData.KeyDown += new KeyEventHandler(this.dgvData_KeyDown);
            // 
            // clmName
            // 
            this.clmName.Frozen = true;
            this.clmName.HeaderText = "Constituent";
            this.clmName.MinimumWidth = 6;
            this.clmName.Name = "clmName";
            this.clmName.ReadOnly = true;
            this.clmName.Width = 85;
            // 
            // clmValue
            // 
            this.clmValue.HeaderText = "Value";
            this.clmValue.MaxInputLength = 15;
            this.clmValue.MinimumWidth = 6;
            this.clmValue.Name = "clmValue";
            this.clmValue.Width = 59;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(257, 244);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(153, 244);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // frmBcWRConcentration
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(354, 279);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBcWRConcentration";
            this.Text = "Withdrawal/Return Concentration";
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvData)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
