/*
 * Shows a dialog for editing zooplankton classes in a grid, with one column per class and one row
 * per parameter. SetControls deep-copies the module's classes into m_classes, and InitializeGrid
 * builds the grid from them through SpeciesTable. The class-count box grows or trims m_classes,
 * resizes the module's arrays and rebuilds the grid. The Edit button opens a detail dialog on the
 * same list. OK copies the grid back into m_classes, hands the list to the module and updates
 * NZOOP and NWQV on the model. SetGridData runs before every grid rebuild and before every dialog,
 * so values typed in the grid are kept across those steps.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using Microsoft.VisualBasic;
using EVRALIX.EFDC;
using EVRALIX;
using static EVRALIX.TrackLogs;

namespace EVRALIX.EE
{
    /// <summary>
    /// Holds the edited class list and the class count, which the grid, the count box and the class
    /// picker all depend on.
    /// </summary>
    public class frmZooplankton : Form
    {
        protected Form m_parent;
        protected EFDC.Model m_model;
        /// <summary>
        /// Number of class columns in the grid. The count handlers keep it equal to
        /// m_classes.Count, and both InitializeGrid and SetGridData loop over it.
        /// </summary>
        private int m_numClasses;
        /// <summary>
        /// Gives NWQZ to the constructor of each new class and is passed on to the detail dialog.
        /// </summary>
        private WaterQualityModule m_wq;
        private ZooplanktonModule m_module;
        /// <summary>
        /// Working copy of the module's classes; the grid columns follow its order.
        /// </summary>
        private List<ZooplanktonClass> m_classes;
        private EventHandler m_aOnRefreshRequest;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.TextBox txtNumClasses;
        private System.Windows.Forms.Button btnEditClass;
        private System.Windows.Forms.NumericUpDown updClass;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage m_tpDOC;
        private System.Windows.Forms.TabPage m_tpClasses;
        private System.Windows.Forms.GroupBox grpClasses;
        private System.Windows.Forms.DataGridView gridData;
        private System.Windows.Forms.TabPage m_tpParameters;
        private System.Windows.Forms.GroupBox grpPeriphyton;
        private System.Windows.Forms.DataGridView dgvPeriphyton;
        private System.Windows.Forms.TabPage m_tpOther;
        private System.Windows.Forms.Label lblTransport;
        private System.Windows.Forms.ComboBox cboTransport;
        private System.Windows.Forms.Label lblNumClasses;
        private System.Windows.Forms.Label lblClass;

        #region FORM_DESIGN

        #region FORM_CONSTRUCTORS
        /// <summary>
        /// Builds the controls and the tooltip only. The other constructors chain to this one
        /// before they load any data.
        /// </summary>
        public frmZooplankton()
        {
            InitializeComponent();
            m_aToolTip();
        }

        /// <summary>
        /// Takes the module directly. If the module is null it returns before SetControls, so
        /// m_model stays unset and the grid stays empty.
        /// </summary>
        public frmZooplankton(Form parent, EventHandler OnRefreshEventHandler, WaterQualityModule wq, ZooplanktonModule module, MainMenuItems item) : this()
        {
            this.m_parent = parent;
            m_wq = wq;
            m_module = module;
            if (m_module == null)
                return;

            this.m_model = m_module.Model;
            SetControls(item);
            this.m_aOnRefreshRequest = OnRefreshEventHandler;
        }
		
        /// <summary>
        /// Takes both modules from the model, which is dereferenced before the null check and so
        /// must not be null.
        /// </summary>
        public frmZooplankton(Form parent, EventHandler OnRefreshEventHandler,  EFDC.Model model, MainMenuItems item) : this()
        {
            this.m_parent = parent;
            this.m_model = model;
            this.m_wq = this.m_model.WQModule;
            this.m_module = model.ZoopModule;
            if (this.m_module == null)
                return;
            SetControls(item);
            this.m_aOnRefreshRequest = OnRefreshEventHandler;
        }
        #endregion

        public void SetControls(MainMenuItems item)
        {
            // Working copy: edits go to m_classes and reach the module only in GetControls, so
            // cancelling the dialog leaves the module's classes untouched.
            this.m_numClasses = this.m_module.Classes.Count;
            this.m_classes = DeepCopyByExpressionTrees.DeepClone(this.m_module.Classes);
            this.txtNumClasses.Text = this.m_numClasses.ToString();

            // Value is set before Minimum so the control never holds a Value below its Minimum.
            // With zero classes both are 0 and the class picker points at no class.
            if (this.m_numClasses > 0)
            {
                this.updClass.Value = 1;
                this.updClass.Minimum = 1;
            }
            else
            {
                this.updClass.Value = 0;
                this.updClass.Minimum = 0;
            }
            // With zero classes Maximum keeps its designer value of 1000. The Edit button handler
            // bounds the class number by m_classes.Count instead.
            if (this.m_numClasses > 0)
                this.updClass.Maximum = this.m_numClasses;

            // Runs after m_classes and m_numClasses are set above, because the grid's columns are
            // built from both.
            InitializeGrid();
            // Only the classes tab is shown; the other tab pages are built by the designer but
            // removed here.
            this.tabControl.TabPages.Remove(this.m_tpDOC);
            this.tabControl.TabPages.Remove(this.m_tpParameters);
            this.tabControl.TabPages.Remove(this.m_tpOther);

        }
        /// <summary>
        /// Runs from the OK button. Any count change has already set the module's NZOOP in
        /// txtFSClasses_Leave, and that value is copied to the model below.
        /// </summary>
        public void GetControls()
        {
            // SetGridData writes the grid values into the edited list, m_classes, which the
            // module takes here.
            this.m_module.Classes = m_classes;
            this.SetGridData();
            if (this.m_model != null)
            {
                // The state-variable count is 19 fixed variables plus one per algae group and one
                // per zooplankton class, e.g. 3 algae and 2 classes give 19 + 3 + 2 = 24.
                this.m_model.WQModule.NWQV = 19 + this.m_model.NALGAE + this.m_module.NZOOP;
                // Keeps the model's class count equal to the module's, which txtFSClasses_Leave
                // set from the count box.
                this.m_model.NZOOP = this.m_module.NZOOP;
            }
        }
        /// <summary>
        /// Disposes the designer container when it exists, then releases the form's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires their events. OK runs GetControls. Edit runs
        /// burrowGroup_Click. Return in the count box, or leaving it, runs txtFSClasses_Leave. The
        /// grid's end-edit, data-error and key events run the numeric checks. Cancel only sets
        /// DialogResult.Cancel and has no handler, so closing with it never reaches GetControls.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmZooplankton));
            this.panelBottom = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblClass = new System.Windows.Forms.Label();
            this.lblNumClasses = new System.Windows.Forms.Label();
            this.btnEditClass = new System.Windows.Forms.Button();
            this.updClass = new System.Windows.Forms.NumericUpDown();
            this.txtNumClasses = new System.Windows.Forms.TextBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.m_tpDOC = new System.Windows.Forms.TabPage();
            this.m_tpClasses = new System.Windows.Forms.TabPage();
            this.grpClasses = new System.Windows.Forms.GroupBox();
            this.gridData = new System.Windows.Forms.DataGridView();
            this.m_tpParameters = new System.Windows.Forms.TabPage();
            this.grpPeriphyton = new System.Windows.Forms.GroupBox();
            this.dgvPeriphyton = new System.Windows.Forms.DataGridView();
            this.m_tpOther = new System.Windows.Forms.TabPage();
            this.cboTransport = new System.Windows.Forms.ComboBox();
            this.lblTransport = new System.Windows.Forms.Label();
            this.panelBottom.SuspendLayout();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updClass)).BeginInit();
            this.tabControl.SuspendLayout();
            this.m_tpClasses.SuspendLayout();
            this.grpClasses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).BeginInit();
            this.m_tpParameters.SuspendLayout();
            this.grpPeriphyton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPeriphyton)).BeginInit();
            this.m_tpOther.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.btnCancel);
            this.panelBottom.Controls.Add(this.btnOK);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 343);
            this.panelBottom.Margin = new System.Windows.Forms.Padding(2);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(511, 28);
            this.panelBottom.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(444, 2);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 22);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(375, 2);
            this.btnOK.Margin = new System.Windows.Forms.Padding(2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(60, 22);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.lblClass);
            this.panelTop.Controls.Add(this.lblNumClasses);
            this.panelTop.Controls.Add(this.btnEditClass);
            this.panelTop.Controls.Add(this.updClass);
            this.panelTop.Controls.Add(this.txtNumClasses);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Margin = new System.Windows.Forms.Padding(2);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(511, 67);
            this.panelTop.TabIndex = 2;
            // 
            // lblClass
            // 
            this.lblClass.Location = new System.Drawing.Point(12, 37);
            this.lblClass.Name = "lblClass";
            this.lblClass.Size = new System.Drawing.Size(171, 13);
            this.lblClass.TabIndex = 41;
            this.lblClass.Text = "";
            this.lblClass.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblNumClasses
            // 
            this.lblNumClasses.Location = new System.Drawing.Point(4, 12);
            this.lblNumClasses.Name = "lblNumClasses";
            this.lblNumClasses.Size = new System.Drawing.Size(179, 13);
            this.lblNumClasses.TabIndex = 41;
            this.lblNumClasses.Text = "";
            this.lblNumClasses.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnEditClass
            // 
            this.btnEditClass.Location = new System.Drawing.Point(260, 32);
            this.btnEditClass.Margin = new System.Windows.Forms.Padding(2);
            this.btnEditClass.Name = "btnEditClass";
            this.btnEditClass.Size = new System.Drawing.Size(75, 23);
            this.btnEditClass.TabIndex = 40;
            this.btnEditClass.Text = "";
            this.btnEditClass.UseVisualStyleBackColor = true;
            this.btnEditClass.Click += new System.EventHandler(this.burrowGroup_Click);
            // 
            // updClass
            // 
            this.updClass.Location = new System.Drawing.Point(188, 33);
            this.updClass.Margin = new System.Windows.Forms.Padding(2);
            this.updClass.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.updClass.Name = "updClass";
            this.updClass.Size = new System.Drawing.Size(61, 20);
            this.updClass.TabIndex = 39;
            this.updClass.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // txtNumClasses
            // 
            this.txtNumClasses.Location = new System.Drawing.Point(188, 9);
            this.txtNumClasses.Margin = new System.Windows.Forms.Padding(2);
            this.txtNumClasses.Name = "txtNumClasses";
            this.txtNumClasses.Size = new System.Drawing.Size(61, 20);
            this.txtNumClasses.TabIndex = 1;
            this.txtNumClasses.TextChanged += new System.EventHandler(this.txtNumClasses_TextChanged);
            this.txtNumClasses.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFSClasses_KeyDown);
            this.txtNumClasses.Leave += new System.EventHandler(this.txtFSClasses_Leave);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.m_tpDOC);
            this.tabControl.Controls.Add(this.m_tpClasses);
            this.tabControl.Controls.Add(this.m_tpParameters);
            this.tabControl.Controls.Add(this.m_tpOther);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 67);
            this.tabControl.Margin = new System.Windows.Forms.Padding(2);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(511, 276);
            this.tabControl.TabIndex = 40;
            // 
            // m_tpDOC
            // 
            this.m_tpDOC.Location = new System.Drawing.Point(4, 22);
            this.m_tpDOC.Margin = new System.Windows.Forms.Padding(2);
            this.m_tpDOC.Name = "m_tpDOC";
            this.m_tpDOC.Padding = new System.Windows.Forms.Padding(2);
            this.m_tpDOC.Size = new System.Drawing.Size(503, 250);
            this.m_tpDOC.TabIndex = 1;
            this.m_tpDOC.Text = "";
            this.m_tpDOC.UseVisualStyleBackColor = true;
            // 
            // m_tpClasses
            // 
            this.m_tpClasses.Controls.Add(this.grpClasses);
            this.m_tpClasses.Location = new System.Drawing.Point(4, 22);
            this.m_tpClasses.Margin = new System.Windows.Forms.Padding(2);
            this.m_tpClasses.Name = "m_tpClasses";
            this.m_tpClasses.Padding = new System.Windows.Forms.Padding(2);
            this.m_tpClasses.Size = new System.Drawing.Size(503, 250);
            this.m_tpClasses.TabIndex = 0;
            this.m_tpClasses.Text = "";
            this.m_tpClasses.UseVisualStyleBackColor = true;
            // 
            // grpClasses
            // 
            this.grpClasses.Controls.Add(this.gridData);
            this.grpClasses.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpClasses.Location = new System.Drawing.Point(2, 2);
            this.grpClasses.Name = "grpClasses";
            this.grpClasses.Size = new System.Drawing.Size(499, 246);
            this.grpClasses.TabIndex = 32;
            this.grpClasses.TabStop = false;
            this.grpClasses.Text = "";
            // 
            // gridData
            // 
            this.gridData.AllowUserToAddRows = false;
            this.gridData.AllowUserToDeleteRows = false;
            this.gridData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridData.Location = new System.Drawing.Point(3, 16);
            this.gridData.Margin = new System.Windows.Forms.Padding(2);
            this.gridData.Name = "gridData";
            this.gridData.RowTemplate.Height = 24;
            this.gridData.Size = new System.Drawing.Size(493, 227);
            this.gridData.TabIndex = 0;
            this.gridData.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridData_CellEndEdit);
            this.gridData.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridData_DataError);
            this.gridData.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvData_KeyDown);
            // 
            // m_tpParameters
            // 
            this.m_tpParameters.Controls.Add(this.grpPeriphyton);
            this.m_tpParameters.Location = new System.Drawing.Point(4, 22);
            this.m_tpParameters.Name = "m_tpParameters";
            this.m_tpParameters.Size = new System.Drawing.Size(503, 250);
            this.m_tpParameters.TabIndex = 4;
            this.m_tpParameters.Text = "";
            this.m_tpParameters.UseVisualStyleBackColor = true;
            // 
            // grpPeriphyton
            // 
            this.grpPeriphyton.Controls.Add(this.dgvPeriphyton);
            this.grpPeriphyton.Location = new System.Drawing.Point(7, 2);
            this.grpPeriphyton.Margin = new System.Windows.Forms.Padding(2);
            this.grpPeriphyton.Name = "grpPeriphyton";
            this.grpPeriphyton.Padding = new System.Windows.Forms.Padding(2);
            this.grpPeriphyton.Size = new System.Drawing.Size(489, 277);
            this.grpPeriphyton.TabIndex = 16;
            this.grpPeriphyton.TabStop = false;
            this.grpPeriphyton.Text = "";
            // 
            // dgvPeriphyton
            // 
            this.dgvPeriphyton.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPeriphyton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPeriphyton.Location = new System.Drawing.Point(2, 15);
            this.dgvPeriphyton.Margin = new System.Windows.Forms.Padding(2);
            this.dgvPeriphyton.Name = "dgvPeriphyton";
            this.dgvPeriphyton.RowTemplate.Height = 24;
            this.dgvPeriphyton.Size = new System.Drawing.Size(485, 260);
            this.dgvPeriphyton.TabIndex = 0;
            // 
            // m_tpOther
            // 
            this.m_tpOther.Controls.Add(this.cboTransport);
            this.m_tpOther.Controls.Add(this.lblTransport);
            this.m_tpOther.Location = new System.Drawing.Point(4, 22);
            this.m_tpOther.Name = "m_tpOther";
            this.m_tpOther.Size = new System.Drawing.Size(503, 250);
            this.m_tpOther.TabIndex = 5;
            this.m_tpOther.Text = "";
            this.m_tpOther.UseVisualStyleBackColor = true;
            // 
            // cboTransport
            // 
            this.cboTransport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTransport.FormattingEnabled = true;
            this.cboTransport.Location = new System.Drawing.Point(60, 11);
            this.cboTransport.Name = "cboTransport";
            this.cboTransport.Size = new System.Drawing.Size(299, 21);
            this.cboTransport.TabIndex = 52;
            // 
            // lblTransport
            // 
            this.lblTransport.AutoSize = true;
            this.lblTransport.Location = new System.Drawing.Point(8, 14);
            this.lblTransport.Name = "lblTransport";
            this.lblTransport.Size = new System.Drawing.Size(46, 13);
            this.lblTransport.TabIndex = 0;
            this.lblTransport.Text = "";
            // 
            // frmZooplankton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(511, 371);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "frmZooplankton";
            this.Text = "";
            this.panelBottom.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updClass)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.m_tpClasses.ResumeLayout(false);
            this.grpClasses.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridData)).EndInit();
            this.m_tpParameters.ResumeLayout(false);
            this.grpPeriphyton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPeriphyton)).EndInit();
            this.m_tpOther.ResumeLayout(false);
            this.m_tpOther.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private void InitializeGrid()
        {
            // Row 0 holds the class names and column 0 the row labels. Columns 1..m_numClasses
            // hold one class each, in list order.
            DataTable dt = this.m_module.SpeciesTable(this.m_classes);
            //send the datasource to the grid as a datasource
            this.gridData.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            // Setting DataSource generates the columns from the table. The loop below expects the
            // table to hold m_numClasses + 1 columns: the label column plus one per class.
            gridData.DataSource = dt;
            // Fixed width for each class column. Column 0 is set wider below for the row labels.
            int width = 80;
            for (int i = 0; i < this.m_numClasses; i++)
            {
                this.gridData.Columns[i+1].Width = width;
                this.gridData.Columns[i + 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }

            // The label column is read-only, so the user can edit only class values.
            this.gridData.Columns[0].ReadOnly = true;
            this.gridData.Columns[0].Width = 310;
            // Sorting is disabled because SetGridData reads each value by fixed row index. A
            // re-sorted grid would write values into the wrong fields.
            this.gridData.Columns.Cast<DataGridViewColumn>().ToList().ForEach(f => f.SortMode = DataGridViewColumnSortMode.NotSortable);
        }

       

        /// <summary>
        /// Attaches a hover hint to the class-count box. Only that control gets one.
        /// </summary>
        private void m_aToolTip()
        {
            ToolTip toolTip = new ToolTip();
            toolTip.SetToolTip(this.txtNumClasses, @"Number of classes that will be simulated among all the Zooplankton state variables.");
        }

        /// <summary>
        /// Return in the count box applies the new count the same way as leaving the box.
        /// </summary>
        private void txtFSClasses_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                txtFSClasses_Leave(sender, e);
        }

        private void burrowGroup_Click(object sender, EventArgs e)
        {
            // The picker holds a decimal, and Convert turns it into the 1-based class number.
            int classId = Convert.ToInt32(updClass.Value);
            // The class number must lie in 1..Count. With zero classes the picker sits at 0 and
            // nothing opens.
            if (classId > 0 && classId <= m_classes.Count)
            {
                // Saves the grid into m_classes first. Otherwise, values typed in the grid would
                // be lost when the grid is rebuilt after the dialog.
                SetGridData();
                // The detail dialog is given the same m_classes list the grid is built from.
                frmZooplanktonGroup frm = new frmZooplanktonGroup(this.m_model, this.m_wq, this.m_module, this.m_classes, m_model.PhytoModule.NALGAE);
                // Centers the detail dialog over this form before it is shown.
                Utilities.SetControlCenter(this, frm);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    TrackLogs.InsertCode(1290002, "");
                    // The grid is rebuilt from m_classes so it shows the values as they stand
                    // after the detail dialog.
                    InitializeGrid();
                }
                // Runs whether the detail dialog returned OK or not, so the dialog is always
                // released.
                frm.Dispose();
            }

        }

        /// <summary>
        /// Copies the grid back into the edited list, m_classes, one column per class. A cell that
        /// fails to parse leaves 0 in its field, because float.TryParse writes 0 on failure.
        /// </summary>
        private void SetGridData()
        {
            // Holds each algae value before it is stored. A failed parse resets it to 0, so a bad
            // cell never carries over the value from the row before it.
            float ftemp = 0;
            // Populate the classes from the cells
            for (int c = 0; c < m_numClasses; c++)
            {
                // Refers to the same list object as m_classes, so each write below changes the
                // edited classes in place.
                List<ZooplanktonClass> classes = m_classes;
                // Row 0 holds the name text, which is taken as it stands without parsing.
                classes[c].Name = gridData.Rows[0].Cells[c + 1].Value.ToString();
                // Rows 1 to 3 hold the nitrogen, phosphorus and silica to carbon ratios.
                float.TryParse(gridData.Rows[1].Cells[c + 1].Value.ToString(), out classes[c].stoichiometry.nitrogen_to_carbon_ratio);
                float.TryParse(gridData.Rows[2].Cells[c + 1].Value.ToString(), out classes[c].stoichiometry.phosphorus_to_carbon_ratio);
                float.TryParse(gridData.Rows[3].Cells[c + 1].Value.ToString(), out classes[c].stoichiometry.silica_to_carbon_ratio);

                // Rows 4 and 5 hold the grazing threshold and the prey density at which grazing is
                // halved.
                float.TryParse(gridData.Rows[4].Cells[c + 1].Value.ToString(), out classes[c].grazing.carbon_threshold);
                float.TryParse(gridData.Rows[5].Cells[c + 1].Value.ToString(), out classes[c].grazing.halved_grazing_prey_density);

                // Rows 6 and 7 hold the death parameters for low dissolved oxygen.
                float.TryParse(gridData.Rows[6].Cells[c + 1].Value.ToString(), out classes[c].death.critical_DO);
                float.TryParse(gridData.Rows[7].Cells[c + 1].Value.ToString(), out classes[c].death.zero_DO_rate);

                // Rows 8 to 11 hold the utilization of LPOC, RPOC, DOC and zooplankton. These rows
                // do not depend on NALGAE.
                float.TryParse(gridData.Rows[8].Cells[c + 1].Value.ToString(), out classes[c].grazing.utilization_of_LPOC);
                float.TryParse(gridData.Rows[9].Cells[c + 1].Value.ToString(), out classes[c].grazing.utilization_of_RPOC);
                float.TryParse(gridData.Rows[10].Cells[c + 1].Value.ToString(), out classes[c].grazing.utilization_of_DOC);
                float.TryParse(gridData.Rows[11].Cells[c + 1].Value.ToString(), out classes[c].grazing.utilization_of_ZOOPL);

                // Rows 12 .. 11 + NALGAE hold one algae-utilization value per algae group, so the
                // rows after them shift with NALGAE.
                for (int a = 0; a < m_model.NALGAE; a++)
                {
                    float.TryParse(gridData.Rows[12 + a].Cells[c + 1].Value.ToString(), out ftemp);
                    classes[c].grazing.utilization_of_algae[a] = ftemp;
                }

                // index for reading table
                int indx;
                // maximum_ration sits in the row just after the algae rows. With NALGAE = 3 the
                // algae use rows 12-14 and maximum_ration is row 15.
                indx = m_model.NALGAE;

                float.TryParse(gridData.Rows[indx + 12].Cells[c + 1].Value.ToString(), out classes[c].grazing.maximum_ration);

                // From here indx = NALGAE + 1, so indx + 12 is the row after maximum_ration. With
                // NALGAE = 3 lower_temperature is row 16 and the last silica row (indx + 51) is
                // row 55. This layout must match the order of rows built by SpeciesTable.
                indx = m_model.NALGAE + 1;
                float.TryParse(gridData.Rows[indx + 12].Cells[c + 1].Value.ToString(), out classes[c].grazing.optimal_grazing.lower_temperature);
                float.TryParse(gridData.Rows[indx + 13].Cells[c + 1].Value.ToString(), out classes[c].grazing.optimal_grazing.upper_temperature);
                float.TryParse(gridData.Rows[indx + 14].Cells[c + 1].Value.ToString(), out classes[c].grazing.optimal_grazing.lower_coefficient);
                float.TryParse(gridData.Rows[indx + 15].Cells[c + 1].Value.ToString(), out classes[c].grazing.optimal_grazing.upper_coefficient);

                // The three metabolism rows follow the four optimal-grazing rows. With NALGAE = 3
                // they are rows 20 to 22.
                float.TryParse(gridData.Rows[indx + 16].Cells[c + 1].Value.ToString(), out classes[c].metabolism.reference_temperature);
                float.TryParse(gridData.Rows[indx + 17].Cells[c + 1].Value.ToString(), out classes[c].metabolism.effect_of_temperature);
                float.TryParse(gridData.Rows[indx + 18].Cells[c + 1].Value.ToString(), out classes[c].metabolism.reference_rate);

                // The three predation rows follow. With NALGAE = 3 they are rows 23 to 25.
                float.TryParse(gridData.Rows[indx + 19].Cells[c + 1].Value.ToString(), out classes[c].predation.reference_temperature);
                float.TryParse(gridData.Rows[indx + 20].Cells[c + 1].Value.ToString(), out classes[c].predation.effect_of_temperature);
                float.TryParse(gridData.Rows[indx + 21].Cells[c + 1].Value.ToString(), out classes[c].predation.reference_rate);
                
                // Six carbon-split rows follow: three for death and three for predation. With
                // NALGAE = 3 they are rows 26 to 31.
                float.TryParse(gridData.Rows[indx + 22].Cells[c + 1].Value.ToString(), out classes[c].death.fraction_of_carbon.DOC);
                float.TryParse(gridData.Rows[indx + 23].Cells[c + 1].Value.ToString(), out classes[c].death.fraction_of_carbon.LPOC);
                float.TryParse(gridData.Rows[indx + 24].Cells[c + 1].Value.ToString(), out classes[c].death.fraction_of_carbon.RPOC);
                float.TryParse(gridData.Rows[indx + 25].Cells[c + 1].Value.ToString(), out classes[c].predation.fraction_of_carbon.DOC);
                float.TryParse(gridData.Rows[indx + 26].Cells[c + 1].Value.ToString(), out classes[c].predation.fraction_of_carbon.LPOC);
                float.TryParse(gridData.Rows[indx + 27].Cells[c + 1].Value.ToString(), out classes[c].predation.fraction_of_carbon.RPOC);

                // Ten phosphorus-split rows follow, for metabolism, death and predation. With
                // NALGAE = 3 they are rows 32 to 41.
                float.TryParse(gridData.Rows[indx + 28].Cells[c + 1].Value.ToString(), out classes[c].metabolism.fraction_of_phosphorus.DOP);
                float.TryParse(gridData.Rows[indx + 29].Cells[c + 1].Value.ToString(), out classes[c].metabolism.fraction_of_phosphorus.PO4);
                float.TryParse(gridData.Rows[indx + 30].Cells[c + 1].Value.ToString(), out classes[c].death.fraction_of_phosphorus.LPOP);
                float.TryParse(gridData.Rows[indx + 31].Cells[c + 1].Value.ToString(), out classes[c].death.fraction_of_phosphorus.RPOP);
                float.TryParse(gridData.Rows[indx + 32].Cells[c + 1].Value.ToString(), out classes[c].death.fraction_of_phosphorus.DOP);
                float.TryParse(gridData.Rows[indx + 33].Cells[c + 1].Value.ToString(), out classes[c].death.fraction_of_phosphorus.PO4);
                float.TryParse(gridData.Rows[indx + 34].Cells[c + 1].Value.ToString(), out classes[c].predation.fraction_of_phosphorus.LPOP);
                float.TryParse(gridData.Rows[indx + 35].Cells[c + 1].Value.ToString(), out classes[c].predation.fraction_of_phosphorus.RPOP);
                float.TryParse(gridData.Rows[indx + 36].Cells[c + 1].Value.ToString(), out classes[c].predation.fraction_of_phosphorus.DOP);
                float.TryParse(gridData.Rows[indx + 37].Cells[c + 1].Value.ToString(), out classes[c].predation.fraction_of_phosphorus.PO4);

                // Ten nitrogen-split rows follow in the same order as the phosphorus rows. With
                // NALGAE = 3 they are rows 42 to 51.
                float.TryParse(gridData.Rows[indx + 38].Cells[c + 1].Value.ToString(), out classes[c].metabolism.fraction_of_nitrogen.DON);
                float.TryParse(gridData.Rows[indx + 39].Cells[c + 1].Value.ToString(), out classes[c].metabolism.fraction_of_nitrogen.NH4);
                float.TryParse(gridData.Rows[indx + 40].Cells[c + 1].Value.ToString(), out classes[c].death.fraction_of_nitrogen.LPON);
                float.TryParse(gridData.Rows[indx + 41].Cells[c + 1].Value.ToString(), out classes[c].death.fraction_of_nitrogen.RPON);
                float.TryParse(gridData.Rows[indx + 42].Cells[c + 1].Value.ToString(), out classes[c].death.fraction_of_nitrogen.DON);
                float.TryParse(gridData.Rows[indx + 43].Cells[c + 1].Value.ToString(), out classes[c].death.fraction_of_nitrogen.NH4);
                float.TryParse(gridData.Rows[indx + 44].Cells[c + 1].Value.ToString(), out classes[c].predation.fraction_of_nitrogen.LPON);
                float.TryParse(gridData.Rows[indx + 45].Cells[c + 1].Value.ToString(), out classes[c].predation.fraction_of_nitrogen.RPON);
                float.TryParse(gridData.Rows[indx + 46].Cells[c + 1].Value.ToString(), out classes[c].predation.fraction_of_nitrogen.DON);
                float.TryParse(gridData.Rows[indx + 47].Cells[c + 1].Value.ToString(), out classes[c].predation.fraction_of_nitrogen.NH4);

                // The four silica rows come last, so the grid needs NALGAE + 53 rows in all. With
                // NALGAE = 3 that is 56 rows, indexed 0 to 55.
                float.TryParse(gridData.Rows[indx + 48].Cells[c + 1].Value.ToString(), out classes[c].death.fraction_of_silica.SU);
                float.TryParse(gridData.Rows[indx + 49].Cells[c + 1].Value.ToString(), out classes[c].death.fraction_of_silica.SA);
                float.TryParse(gridData.Rows[indx + 50].Cells[c + 1].Value.ToString(), out classes[c].predation.fraction_of_silica.SU);
                float.TryParse(gridData.Rows[indx + 51].Cells[c + 1].Value.ToString(), out classes[c].predation.fraction_of_silica.SA);
            }

        }

        /// <summary>
        /// The button's DialogResult is OK, so the form closes after GetControls has written the
        /// edits into the module.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        { 
            GetControls();
        }


        #region GRID EVENTS
        private void gridData_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Cancelling the error keeps the cell in edit mode instead of raising the grid's
            // default error dialog.
            if (!DataGrid.ValidateNumericDataGridView<float>(gridData, e.RowIndex, e.ColumnIndex, null))
                e.Cancel = true;
        }

        private void gridData_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Row 0 holds class names, which are text, so numeric validation starts at row 1.
            if (e.RowIndex > 0)
                DataGrid.ValidateNumericDataGridView<float>(gridData, e.RowIndex, e.ColumnIndex, null);
        }
        private void dgvData_KeyDown(object sender, KeyEventArgs e)
        {
            // Key handling is skipped on the name row so the numeric handler never acts on class
            // names.
            if (gridData.CurrentRow == null || gridData.CurrentRow.Index == 0)
                return;            
                // Leaves copy and paste and the other key handling on numeric rows to the shared
                // grid helper.
                DataGrid.dgvData_KeyDown(sender, e, gridData, null);
        }
        #endregion

        private void txtNumClasses_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs on leaving the box or on Return. Text that does not parse gives n = 0, which goes
        /// through the reduction prompt like an explicit 0.
        /// </summary>
        private void txtFSClasses_Leave(object sender, EventArgs e)
        {

            // Saves the current grid values into m_classes before the column count changes,
            // because the grid is rebuilt at the end of this method.
            SetGridData();
            int n = 0;
            // Text that does not parse leaves n at 0.
            int.TryParse(this.txtNumClasses.Text, out n);
            // Growing path, for example from 2 classes to 4.
            if (n > this.m_numClasses)
            {
                // Parses the text again, this time into the count itself. It succeeds here because
                // n > m_numClasses ≥ 0 needs a parsed positive value.
                if (int.TryParse(this.txtNumClasses.Text, out this.m_numClasses) && this.m_numClasses >= 0)
                {
                    // Starts an empty list if there is none, so the loops below can run.
                    this.m_classes = this.m_classes ?? new List<ZooplanktonClass>();
                    // When growing, Count is at most the new number, so this trimming loop does
                    // not run.
                    for (int i = this.m_classes.Count; i > this.m_numClasses; i--)
                    {
                        this.m_classes.RemoveAt(i - 1);
                    }
                    // Going from 2 to 4 classes adds Z3 and Z4, with ids 3 and 4.
                    for (int i = this.m_classes.Count; i < this.m_numClasses; i++)
                    {
                        // New classes are numbered from 1 and named Z1, Z2, … after their
                        // position, sized for the current NWQZ and NALGAE.
                        this.m_classes.Add(new ZooplanktonClass(i + 1, m_wq.NWQZ, m_model.NALGAE) { Name = "Z" + (i + 1).ToString() });
                    }
                }
            }
            else if (n < this.m_numClasses && n >= 0)
            {
                if (System.Windows.Forms.MessageBox.Show(string.Format(@"Are you sure you want to reduce the number of channels to {0}?", n),
                    EE_Config.ApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question).Equals(DialogResult.OK))
                {
                    // Classes are removed from the end, so the remaining classes keep their
                    // positions and grid columns. If the prompt is cancelled, m_numClasses and the
                    // list stay as they were.
                    int num = this.m_classes.Count - n;
                    // Keeps the first n classes. With 4 classes and n = 1, this removes 3 classes
                    // starting at index 1.
                    this.m_classes.RemoveRange(n, num);
                    this.m_numClasses = this.m_classes.Count;
                }
                else
                {
                    // On cancel the box shows the unchanged count again.
                    this.txtNumClasses.Text = this.m_numClasses.ToString();
                }
            }
            // NZOOP and the module arrays are resized here, before OK, while the module's Classes
            // list is replaced only in GetControls.
            m_module.NZOOP = this.m_numClasses;

            // Resizes the module's arrays to the new NZOOP, which is set just above.
            this.m_module.ResizeArrays();

            // Rebuilds the grid from the resized m_classes, so the columns match m_numClasses.
            InitializeGrid();
            // Minimum is lowered before Value is clamped, so a count of 0 can bring Value down to
            // 0 without falling below Minimum.
            if (updClass.Minimum > this.m_numClasses)
                updClass.Minimum = this.m_numClasses;
            if (updClass.Value > this.m_numClasses)
                updClass.Value = this.m_numClasses;
            if (this.m_numClasses > 0)
                this.updClass.Maximum = this.m_numClasses;
            // With zero classes the picker is disabled, so the Edit button finds class 0 and opens
            // nothing.
            updClass.Enabled = m_numClasses > 0;
            // After growing from zero classes the picker is moved to class 1 and 0 is no longer
            // allowed.
            if (updClass.Value == 0 && m_numClasses > 0)
            {
                updClass.Value = 1;
                updClass.Minimum = 1;
            }
            // With no classes both grids are disabled, since there are no class columns to edit.
            gridData.Enabled = m_numClasses > 0;
            dgvPeriphyton.Enabled = m_numClasses > 0;
        }
    }
}
