using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmRatingTable : Form
    {
        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRatingTable));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblSeriesCount = new System.Windows.Forms.Label();
            this.txtSeriesCount = new System.Windows.Forms.TextBox();
            this.nudSeries = new System.Windows.Forms.NumericUpDown();
            this.grpInputType = new System.Windows.Forms.GroupBox();
            this.radValues = new System.Windows.Forms.RadioButton();
            this.radStageFlow = new System.Windows.Forms.RadioButton();
            this.txtSeriesName = new System.Windows.Forms.TextBox();
            this.lblSeriesName = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCreateNew = new System.Windows.Forms.Button();
            this.cboSeries = new System.Windows.Forms.ComboBox();
            this.chk_Total = new System.Windows.Forms.CheckBox();
            this.nudLayer = new System.Windows.Forms.NumericUpDown();
            this.lblLayer = new System.Windows.Forms.Label();
            this.tsEdit = new System.Windows.Forms.ToolStrip();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnPaste = new System.Windows.Forms.ToolStripButton();
            this.tsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnInsert = new System.Windows.Forms.ToolStripButton();
            this.btnDeleteRows = new System.Windows.Forms.ToolStripButton();
            this.tsSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnSubtract = new System.Windows.Forms.ToolStripButton();
            this.btnMultiply = new System.Windows.Forms.ToolStripButton();
            this.btnDivide = new System.Windows.Forms.ToolStripButton();
            this.btnExponent = new System.Windows.Forms.ToolStripButton();
            this.txtMathValue = new System.Windows.Forms.ToolStripTextBox();
            this.tsSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPlot = new System.Windows.Forms.ToolStripButton();
            this.btnConvertToMetric = new System.Windows.Forms.ToolStripButton();
            this.btnConvertToEnglish = new System.Windows.Forms.ToolStripButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblLoadSeries = new System.Windows.Forms.Label();
            this.tabHeader = new System.Windows.Forms.TabPage();
            this.txt_Header = new System.Windows.Forms.TextBox();
            this.tabFormats = new System.Windows.Forms.TabPage();
            this.dgvFormats = new System.Windows.Forms.DataGridView();
            this.tabValues = new System.Windows.Forms.TabPage();
            this.dgvValues = new System.Windows.Forms.DataGridView();
            this.tab_optionsDetails = new System.Windows.Forms.TabControl();
            this.tabParams = new System.Windows.Forms.TabPage();
            this.dgv_ValueParams = new System.Windows.Forms.DataGridView();
            this.colParamName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParamValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParamName2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParamValue2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSeries)).BeginInit();
            this.grpInputType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLayer)).BeginInit();
            this.tsEdit.SuspendLayout();
            this.tabHeader.SuspendLayout();
            this.tabFormats.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFormats)).BeginInit();
            this.tabValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvValues)).BeginInit();
            this.tab_optionsDetails.SuspendLayout();
            this.tabParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ValueParams)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblSeriesCount);
            this.pnlTop.Controls.Add(this.txtSeriesCount);
            this.pnlTop.Controls.Add(this.nudSeries);
            this.pnlTop.Controls.Add(this.grpInputType);
            this.pnlTop.Controls.Add(this.txtSeriesName);
            this.pnlTop.Controls.Add(this.lblSeriesName);
            this.pnlTop.Controls.Add(this.btnDelete);
            this.pnlTop.Controls.Add(this.btnCreateNew);
            this.pnlTop.Controls.Add(this.cboSeries);
            this.pnlTop.Controls.Add(this.chk_Total);
            this.pnlTop.Controls.Add(this.nudLayer);
            this.pnlTop.Controls.Add(this.lblLayer);
            this.pnlTop.Controls.Add(this.tsEdit);
            this.pnlTop.Controls.Add(this.btnOK);
            this.pnlTop.Controls.Add(this.btnCancel);
            this.pnlTop.Controls.Add(this.lblLoadSeries);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(706, 114);
            this.pnlTop.TabIndex = 1;
            // 
            // lblSeriesCount
            // 
            this.lblSeriesCount.AutoSize = true;
            this.lblSeriesCount.Location = new System.Drawing.Point(435, 6);
            this.lblSeriesCount.Name = "lblSeriesCount";
            this.lblSeriesCount.Size = new System.Drawing.Size(22, 13);
            this.lblSeriesCount.TabIndex = 3;
            this.lblSeriesCount.Text = "of 0";
            // 
            // txtSeriesCount
            // 
            this.txtSeriesCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSeriesCount.Location = new System.Drawing.Point(459, 4);
            this.txtSeriesCount.Name = "txtSeriesCount";
            this.txtSeriesCount.Size = new System.Drawing.Size(57, 20);
            this.txtSeriesCount.TabIndex = 3;
            this.txtSeriesCount.Text = "0";
            this.txtSeriesCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSeriesCount_KeyDown);
            // 
            // nudSeries
            // 
            this.nudSeries.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudSeries.Location = new System.Drawing.Point(367, 5);
            this.nudSeries.Name = "nudSeries";
            this.nudSeries.Size = new System.Drawing.Size(62, 20);
            this.nudSeries.TabIndex = 2;
            this.nudSeries.ValueChanged += new System.EventHandler(this.nudSeries_ValueChanged);
            this.nudSeries.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudSeries_KeyDown);
            // 
            // grpInputType
            // 
            this.grpInputType.Controls.Add(this.radValues);
            this.grpInputType.Controls.Add(this.radStageFlow);
            this.grpInputType.Location = new System.Drawing.Point(367, 25);
            this.grpInputType.Name = "grpInputType";
            this.grpInputType.Size = new System.Drawing.Size(169, 28);
            this.grpInputType.TabIndex = 9;
            this.grpInputType.TabStop = false;
            // 
            // radValues
            // 
            this.radValues.AutoSize = true;
            this.radValues.Checked = true;
            this.radValues.Location = new System.Drawing.Point(6, 8);
            this.radValues.Name = "radValues";
            this.radValues.Size = new System.Drawing.Size(64, 17);
            this.radValues.TabIndex = 5;
            this.radValues.TabStop = true;
            this.radValues.Text = "Values";
            this.radValues.UseVisualStyleBackColor = true;
            this.radValues.CheckedChanged += new System.EventHandler(this.radValues_CheckedChanged);
            // 
            // radStageFlow
            // 
            this.radStageFlow.AutoSize = true;
            this.radStageFlow.Location = new System.Drawing.Point(86, 8);
            this.radStageFlow.Name = "radStageFlow";
            this.radStageFlow.Size = new System.Drawing.Size(79, 17);
            this.radStageFlow.TabIndex = 6;
            this.radStageFlow.Text = "Stage - Flow";
            this.radStageFlow.UseVisualStyleBackColor = true;
            this.radStageFlow.CheckedChanged += new System.EventHandler(this.radStageFlow_CheckedChanged);
            // 
            // txtSeriesName
            // 
            this.txtSeriesName.Location = new System.Drawing.Point(87, 32);
            this.txtSeriesName.Name = "txtSeriesName";
            this.txtSeriesName.Size = new System.Drawing.Size(262, 20);
            this.txtSeriesName.TabIndex = 4;
            this.txtSeriesName.TextChanged += new System.EventHandler(this.txtSeriesName_TextChanged);
            this.txtSeriesName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSeriesName_KeyDown);
            // 
            // lblSeriesName
            // 
            this.lblSeriesName.Location = new System.Drawing.Point(4, 32);
            this.lblSeriesName.Name = "lblSeriesName";
            this.lblSeriesName.Size = new System.Drawing.Size(80, 20);
            this.lblSeriesName.TabIndex = 7;
            this.lblSeriesName.Text = "Series Name";
            this.lblSeriesName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(367, 57);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Text = "Duplicate";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.CmdDelete_Click);
            // 
            // btnCreateNew
            // 
            this.btnCreateNew.Location = new System.Drawing.Point(273, 57);
            this.btnCreateNew.Name = "btnCreateNew";
            this.btnCreateNew.Size = new System.Drawing.Size(75, 23);
            this.btnCreateNew.TabIndex = 9;
            this.btnCreateNew.Text = "Create New";
            this.btnCreateNew.UseVisualStyleBackColor = true;
            this.btnCreateNew.Click += new System.EventHandler(this.CmdCreateNew_Click);
            // 
            // cboSeries
            // 
            this.cboSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSeries.FormattingEnabled = true;
            this.cboSeries.Location = new System.Drawing.Point(87, 4);
            this.cboSeries.Name = "cboSeries";
            this.cboSeries.Size = new System.Drawing.Size(262, 21);
            this.cboSeries.TabIndex = 1;
            this.cboSeries.SelectedIndexChanged += new System.EventHandler(this.cboSeries_SelectedIndexChanged);
            // 
            // chk_Total
            // 
            this.chk_Total.AutoSize = true;
            this.chk_Total.Checked = true;
            this.chk_Total.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chk_Total.Location = new System.Drawing.Point(154, 61);
            this.chk_Total.Name = "chk_Total";
            this.chk_Total.Size = new System.Drawing.Size(66, 17);
            this.chk_Total.TabIndex = 8;
            this.chk_Total.Text = "All Layer";
            this.chk_Total.UseVisualStyleBackColor = true;
            this.chk_Total.CheckedChanged += new System.EventHandler(this.chk_Total_CheckedChanged);
            // 
            // nudLayer
            // 
            this.nudLayer.Enabled = false;
            this.nudLayer.Location = new System.Drawing.Point(87, 60);
            this.nudLayer.Name = "nudLayer";
            this.nudLayer.Size = new System.Drawing.Size(49, 20);
            this.nudLayer.TabIndex = 7;
            this.nudLayer.ValueChanged += new System.EventHandler(this.nudLayer_ValueChanged);
            this.nudLayer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.nudLayer_KeyDown);
            // 
            // lblLayer
            // 
            this.lblLayer.Location = new System.Drawing.Point(21, 60);
            this.lblLayer.Name = "lblLayer";
            this.lblLayer.Size = new System.Drawing.Size(63, 20);
            this.lblLayer.TabIndex = 12;
            this.lblLayer.Text = "Layer :";
            this.lblLayer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tsEdit
            // 
            this.tsEdit.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tsEdit.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCopy,
            this.btnPaste,
            this.tsSeparator1,
            this.btnInsert,
            this.btnDeleteRows,
            this.tsSeparator2,
            this.btnAdd,
            this.btnSubtract,
            this.btnMultiply,
            this.btnDivide,
            this.btnExponent,
            this.txtMathValue,
            this.tsSeparator3,
            this.btnPlot,
            this.btnConvertToMetric,
            this.btnConvertToEnglish});
            this.tsEdit.Location = new System.Drawing.Point(0, 87);
            this.tsEdit.Name = "tsEdit";
            this.tsEdit.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.tsEdit.Size = new System.Drawing.Size(706, 27);
            this.tsEdit.TabIndex = 17;
            this.tsEdit.Text = "toolStrip1";
            // 
            // btnCopy
            // 
            this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
            this.btnCopy.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(23, 24);
            this.btnCopy.Text = "Copy Selected Table Data";
            this.btnCopy.Click += new System.EventHandler(this.CmdEditCopy_Click);
            // 
            // btnPaste
            // 
            this.btnPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPaste.Image = ((System.Drawing.Image)(resources.GetObject("btnPaste.Image")));
            this.btnPaste.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.Size = new System.Drawing.Size(23, 24);
            this.btnPaste.Text = "Paste Data";
            this.btnPaste.Click += new System.EventHandler(this.CmdEditPaste_Click);
            // 
            // tsSeparator1
            // 
            this.tsSeparator1.Name = "tsSeparator1";
            this.tsSeparator1.Size = new System.Drawing.Size(6, 27);
            // 
            // btnInsert
            // 
            this.btnInsert.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnInsert.Image = ((System.Drawing.Image)(resources.GetObject("btnInsert.Image")));
            this.btnInsert.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnInsert.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(23, 24);
            this.btnInsert.Text = "Insert Rows to Selected Location";
            this.btnInsert.Click += new System.EventHandler(this.CmdEditInsert_Click);
            // 
            // btnDeleteRows
            // 
            this.btnDeleteRows.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeleteRows.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteRows.Image")));
            this.btnDeleteRows.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDeleteRows.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDeleteRows.Name = "btnDeleteRows";
            this.btnDeleteRows.Size = new System.Drawing.Size(23, 24);
            this.btnDeleteRows.Text = "Delete Selected  Rows";
            this.btnDeleteRows.Click += new System.EventHandler(this.CmdEditDelete_Click);
            // 
            // tsSeparator2
            // 
            this.tsSeparator2.Name = "tsSeparator2";
            this.tsSeparator2.Size = new System.Drawing.Size(6, 27);
            // 
            // btnAdd
            // 
            this.btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(23, 24);
            this.btnAdd.Tag = "0";
            this.btnAdd.Text = "Add a Constant, or Multiply the Series By a Constant";
            this.btnAdd.Click += new System.EventHandler(this.CmdEditMath_Click);
            // 
            // btnSubtract
            // 
            this.btnSubtract.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSubtract.Image = ((System.Drawing.Image)(resources.GetObject("btnSubtract.Image")));
            this.btnSubtract.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSubtract.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSubtract.Name = "btnSubtract";
            this.btnSubtract.Size = new System.Drawing.Size(23, 24);
            this.btnSubtract.Tag = "1";
            this.btnSubtract.Text = "Subtract a Constant";
            this.btnSubtract.Click += new System.EventHandler(this.CmdEditMath_Click);
            // 
            // btnMultiply
            // 
            this.btnMultiply.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMultiply.Image = ((System.Drawing.Image)(resources.GetObject("btnMultiply.Image")));
            this.btnMultiply.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnMultiply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMultiply.Name = "btnMultiply";
            this.btnMultiply.Size = new System.Drawing.Size(23, 24);
            this.btnMultiply.Tag = "2";
            this.btnMultiply.Text = "Multiply by a Constant";
            this.btnMultiply.Click += new System.EventHandler(this.CmdEditMath_Click);
            // 
            // btnDivide
            // 
            this.btnDivide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDivide.Image = ((System.Drawing.Image)(resources.GetObject("btnDivide.Image")));
            this.btnDivide.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnDivide.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDivide.Name = "btnDivide";
            this.btnDivide.Size = new System.Drawing.Size(23, 24);
            this.btnDivide.Tag = "3";
            this.btnDivide.Text = "Divide by a Constant";
            this.btnDivide.Click += new System.EventHandler(this.CmdEditMath_Click);
            // 
            // btnExponent
            // 
            this.btnExponent.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnExponent.Image = ((System.Drawing.Image)(resources.GetObject("btnExponent.Image")));
            this.btnExponent.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnExponent.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExponent.Name = "btnExponent";
            this.btnExponent.Size = new System.Drawing.Size(23, 24);
            this.btnExponent.Tag = "4";
            this.btnExponent.Text = "Raise to an Exponent";
            this.btnExponent.Click += new System.EventHandler(this.CmdEditMath_Click);
            // 
            // txtMathValue
            // 
            this.txtMathValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.txtMathValue.Name = "txtMathValue";
            this.txtMathValue.Size = new System.Drawing.Size(100, 27);
            this.txtMathValue.Text = "0";
            this.txtMathValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMathValue_KeyDown);
            // 
            // tsSeparator3
            // 
            this.tsSeparator3.Name = "tsSeparator3";
            this.tsSeparator3.Size = new System.Drawing.Size(6, 27);
            // 
            // btnPlot
            // 
            this.btnPlot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPlot.Image = ((System.Drawing.Image)(resources.GetObject("btnPlot.Image")));
            this.btnPlot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPlot.Name = "btnPlot";
            this.btnPlot.Size = new System.Drawing.Size(24, 24);
            this.btnPlot.Text = "Plot Selected Table";
            this.btnPlot.Click += new System.EventHandler(this.CmdPlot_Click);
            // 
            // btnConvertToMetric
            // 
            this.btnConvertToMetric.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnConvertToMetric.Image = ((System.Drawing.Image)(resources.GetObject("btnConvertToMetric.Image")));
            this.btnConvertToMetric.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnConvertToMetric.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnConvertToMetric.Name = "btnConvertToMetric";
            this.btnConvertToMetric.Size = new System.Drawing.Size(23, 24);
            this.btnConvertToMetric.Text = "Convert to SI Units";
            this.btnConvertToMetric.Visible = false;
            this.btnConvertToMetric.Click += new System.EventHandler(this.btnConvertToMetric_Click);
            // 
            // btnConvertToEnglish
            // 
            this.btnConvertToEnglish.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnConvertToEnglish.Image = ((System.Drawing.Image)(resources.GetObject("btnConvertToEnglish.Image")));
            this.btnConvertToEnglish.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnConvertToEnglish.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnConvertToEnglish.Name = "btnConvertToEnglish";
            this.btnConvertToEnglish.Size = new System.Drawing.Size(23, 24);
            this.btnConvertToEnglish.Text = "Convert to English Units";
            this.btnConvertToEnglish.Visible = false;
            this.btnConvertToEnglish.Click += new System.EventHandler(this.btnConvertToEnglish_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(542, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(623, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.CancelClick);
            // 
            // lblLoadSeries
            // 
            this.lblLoadSeries.Location = new System.Drawing.Point(4, 4);
            this.lblLoadSeries.Name = "lblLoadSeries";
            this.lblLoadSeries.Size = new System.Drawing.Size(80, 20);
            this.lblLoadSeries.TabIndex = 0;
            this.lblLoadSeries.Text = "Load Series";
            this.lblLoadSeries.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabHeader
            // 
            this.tabHeader.Controls.Add(this.txt_Header);
            this.tabHeader.Location = new System.Drawing.Point(4, 22);
            this.tabHeader.Name = "tabHeader";
            this.tabHeader.Padding = new System.Windows.Forms.Padding(3);
            this.tabHeader.Size = new System.Drawing.Size(698, 426);
            this.tabHeader.TabIndex = 2;
            this.tabHeader.Text = "Table Header";
            this.tabHeader.UseVisualStyleBackColor = true;
            // 
            // txt_Header
            // 
            this.txt_Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txt_Header.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Header.Location = new System.Drawing.Point(3, 3);
            this.txt_Header.Multiline = true;
            this.txt_Header.Name = "txt_Header";
            this.txt_Header.Size = new System.Drawing.Size(692, 420);
            this.txt_Header.TabIndex = 0;
            this.txt_Header.WordWrap = false;
            // 
            // tabFormats
            // 
            this.tabFormats.Controls.Add(this.dgvFormats);
            this.tabFormats.Location = new System.Drawing.Point(4, 22);
            this.tabFormats.Name = "tabFormats";
            this.tabFormats.Padding = new System.Windows.Forms.Padding(3);
            this.tabFormats.Size = new System.Drawing.Size(698, 426);
            this.tabFormats.TabIndex = 3;
            this.tabFormats.Text = "Formats";
            this.tabFormats.UseVisualStyleBackColor = true;
            // 
            // dgvFormats
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFormats.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvFormats.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvFormats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFormats.Location = new System.Drawing.Point(3, 3);
            this.dgvFormats.Name = "dgvFormats";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFormats.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvFormats.RowHeadersWidth = 72;
            this.dgvFormats.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvFormats.Size = new System.Drawing.Size(692, 420);
            this.dgvFormats.TabIndex = 1;
            this.dgvFormats.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFormats_CellEndEdit);
            this.dgvFormats.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFormats_CellValueChanged);
            this.dgvFormats.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvFormats_KeyDown);
            // 
            // tabValues
            // 
            this.tabValues.Controls.Add(this.dgvValues);
            this.tabValues.Location = new System.Drawing.Point(4, 22);
            this.tabValues.Name = "tabValues";
            this.tabValues.Padding = new System.Windows.Forms.Padding(3);
            this.tabValues.Size = new System.Drawing.Size(698, 426);
            this.tabValues.TabIndex = 0;
            this.tabValues.Text = "Table Data";
            this.tabValues.UseVisualStyleBackColor = true;
            // 
            // dgvValues
            // 
            this.dgvValues.AllowUserToResizeColumns = false;
            this.dgvValues.AllowUserToResizeRows = false;
            this.dgvValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvValues.Location = new System.Drawing.Point(3, 3);
            this.dgvValues.Name = "dgvValues";
            this.dgvValues.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.dgvValues.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvValues.Size = new System.Drawing.Size(692, 420);
            this.dgvValues.TabIndex = 0;
            this.dgvValues.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvValues_CellEndEdit);
            this.dgvValues.SelectionChanged += new System.EventHandler(this.dgvValues_SelectionChanged);
            this.dgvValues.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvValues_KeyDown);
            this.dgvValues.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dgvValues_MouseClick);
            // 
            // tab_optionsDetails
            // 
            this.tab_optionsDetails.Controls.Add(this.tabValues);
            this.tab_optionsDetails.Controls.Add(this.tabFormats);
            this.tab_optionsDetails.Controls.Add(this.tabHeader);
            this.tab_optionsDetails.Controls.Add(this.tabParams);
            this.tab_optionsDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab_optionsDetails.Location = new System.Drawing.Point(0, 114);
            this.tab_optionsDetails.Name = "tab_optionsDetails";
            this.tab_optionsDetails.SelectedIndex = 0;
            this.tab_optionsDetails.Size = new System.Drawing.Size(706, 452);
            this.tab_optionsDetails.TabIndex = 18;
            this.tab_optionsDetails.SelectedIndexChanged += new System.EventHandler(this.tab_optionsDetails_SelectedIndexChanged);
            // 
            // tabParams
            // 
            this.tabParams.Controls.Add(this.dgv_ValueParams);
            this.tabParams.Location = new System.Drawing.Point(4, 22);
            this.tabParams.Name = "tabParams";
            this.tabParams.Padding = new System.Windows.Forms.Padding(3);
            this.tabParams.Size = new System.Drawing.Size(698, 426);
            this.tabParams.TabIndex = 4;
            this.tabParams.Text = "Series Params";
            this.tabParams.UseVisualStyleBackColor = true;
            // 
            // dgv_ValueParams
            // 
            this.dgv_ValueParams.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colParamName,
            this.colParamValue});
            this.dgv_ValueParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_ValueParams.Location = new System.Drawing.Point(3, 3);
            this.dgv_ValueParams.Name = "dgv_ValueParams";
            this.dgv_ValueParams.RowHeadersWidth = 60;
            this.dgv_ValueParams.Size = new System.Drawing.Size(692, 420);
            this.dgv_ValueParams.TabIndex = 3;
            // 
            // colParamName
            // 
            this.colParamName.HeaderText = "Name/Value";
            this.colParamName.MinimumWidth = 6;
            this.colParamName.Name = "colParamName";
            this.colParamName.ReadOnly = true;
            this.colParamName.Width = 270;
            // 
            // colParamValue
            // 
            this.colParamValue.HeaderText = "Value";
            this.colParamValue.MinimumWidth = 6;
            this.colParamValue.Name = "colParamValue";
            this.colParamValue.Width = 90;
            // 
            // colParamName2
            // 
            this.colParamName2.HeaderText = "Name/Value";
            this.colParamName2.MinimumWidth = 6;
            this.colParamName2.Name = "colParamName2";
            this.colParamName2.ReadOnly = true;
            this.colParamName2.Width = 270;
            // 
            // colParamValue2
            // 
            this.colParamValue2.HeaderText = "Value";
            this.colParamValue2.MinimumWidth = 6;
            this.colParamValue2.Name = "colParamValue2";
            this.colParamValue2.Width = 90;
            // 
            // frmRatingTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(706, 566);
            this.Controls.Add(this.tab_optionsDetails);
            this.Controls.Add(this.pnlTop);
            this.HelpButton = true;
            this.MinimizeBox = false;
            this.Name = "frmRatingTable";
            this.Tag = "frmRatingTable";
            this.Text = "Rating Curve Tables";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmRatingTable_HelpButtonClicked);
            this.Load += new System.EventHandler(this.frmRatingCurve_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmRatingTable_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRatingTable_KeyDown);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudSeries)).EndInit();
            this.grpInputType.ResumeLayout(false);
            this.grpInputType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLayer)).EndInit();
            this.tsEdit.ResumeLayout(false);
            this.tsEdit.PerformLayout();
            this.tabHeader.ResumeLayout(false);
            this.tabHeader.PerformLayout();
            this.tabFormats.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFormats)).EndInit();
            this.tabValues.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvValues)).EndInit();
            this.tab_optionsDetails.ResumeLayout(false);
            this.tabParams.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_ValueParams)).EndInit();
            this.ResumeLayout(false);

        }

        private Panel pnlTop;
        private Label lblLoadSeries;
        private Button btnOK;
        private Button btnCancel;
        private ToolStrip tsEdit;
        private ToolStripButton btnCopy;
        private ToolStripButton btnPaste;
        private ToolStripSeparator tsSeparator2;
        private ToolStripButton btnAdd;
        private ToolStripButton btnMultiply;
        private ToolStripButton btnSubtract;
        private ToolStripButton btnDivide;
        private ToolStripTextBox txtMathValue;
        private ToolStripSeparator tsSeparator3;
        private ToolStripButton btnConvertToMetric;
        private ToolStripButton btnConvertToEnglish;
        private ToolStripSeparator tsSeparator1;
        private ToolStripButton btnInsert;
        private ToolStripButton btnDeleteRows;
        private ToolStripButton btnExponent;
        private DataGridView dgv_ValueParams;
        private TabPage tabHeader;
        private TextBox txt_Header;
        private TabPage tabFormats;
        private DataGridView dgvFormats;
        private TabPage tabValues;
        private TabControl tab_optionsDetails;
        private Label lblLayer;
        private RadioButton radStageFlow;
        private RadioButton radValues;
        private NumericUpDown nudLayer;
        private CheckBox chk_Total;
        private ComboBox cboSeries;
        private TabPage tabParams;
        private Button btnDelete;
        private Button btnCreateNew;
        private Label lblSeriesName;
        private TextBox txtSeriesName;
        private DataGridViewTextBoxColumn colParamName;
        private DataGridViewTextBoxColumn colParamValue;
        private GroupBox grpInputType;
        private Label lblSeriesCount;
        private TextBox txtSeriesCount;
        private NumericUpDown nudSeries;
        private DataGridView dgvValues;
        private ToolStripButton btnPlot;
        private DataGridViewTextBoxColumn colParamName2;
        private DataGridViewTextBoxColumn colParamValue2;
    }
}
