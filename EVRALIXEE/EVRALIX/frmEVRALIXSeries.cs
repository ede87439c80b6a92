/*
 * Edits a set of chart series in a modal dialog. The list constructor makes a working copy of each
 * caller series and of the legend, and binds the copies to a multi-select list box. Each control
 * handler writes its value to every selected copy. A shared `loading` flag turns those handlers
 * off while SetPropForm fills the controls from one series. Axis handlers change the scale of the
 * axes on each series' Parent chart straight away. On OK, cmd_OK_Click applies the controls to the
 * selection, copies each working series onto the caller series recorded in m_original, rebuilds
 * the caller's list in the working order and pushes the legend copy back.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using EVRALIX;

namespace EVRALIX
{
	public class frmEVRALIXSeries : System.Windows.Forms.Form
	{
		#region "Global Variables"

		/// <summary>
		/// Working copies in display order. This list is the list box's data source, so a list box
		/// index is also an index into this list, and every reorder or removal must rebind the list
		/// box.
		/// </summary>
		List<ChartSeries> m_list_series;
		/// <summary>
		/// Set by each handler to the series it is working on, so after a loop it holds the last
		/// selected series. The Symbol and Style getters read it to set ShowSymbol and ShowLine.
		/// </summary>
		ChartSeries current_series;
		/// <summary>
		/// Legend copy made by the list constructor. LegendButton_Click hands it to the legend
		/// dialog, and only cmd_OK_Click copies it back to current_legend_org.
		/// </summary>
		ChartLegend current_legend;
		/// <summary>
		/// The caller's legend. Nothing writes to it except the SetProperties call in cmd_OK_Click.
		/// </summary>
		ChartLegend current_legend_org;

		/// <summary>
		/// The object last passed to the Symbol setter; the Symbol getter writes the symbol
		/// controls into it. cmdOK_Click also points it at each selected series' Symbol.
		/// </summary>
		SymbolObject symbol;
		/// <summary>
		/// The pen last passed to the Style setter; the Style getter writes the line controls into
		/// it. cmdOK_Click also points it at each selected series' LineStyle.
		/// </summary>
		Pen linepen;

		/// <summary>
		/// Set to true by the parameterless constructor, which the list constructor chains to. Read
		/// only by cmdOK_Click, where it gates the axis docking and autoscale block.
		/// </summary>
		bool first_time;
		/// <summary>
		/// Static, so one value is shared by every instance of this form. Each list constructor
		/// call overwrites it, and cmd_OK_Click clears and refills whichever list was stored last.
		/// </summary>
		public static List<ChartSeries> m_series_org;
		// The caller's series each working copy was made from.
		Dictionary<ChartSeries, ChartSeries> m_original = new Dictionary<ChartSeries, ChartSeries>();
		/// <summary>
		/// When true, every control handler except the draw handlers returns early, apart from the
		/// Invalidate and Enabled lines placed before the check. The list constructor and
		/// listBox1_SelectedIndexChanged set it and clear it around code that assigns control
		/// values.
		/// </summary>
		bool loading;

		#endregion
		#region "Private Sub"

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion
		#region Windows Form Designer generated code
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtXMin;
		private System.Windows.Forms.TextBox txtXMax;
		private System.Windows.Forms.TextBox txtYMax;
		private System.Windows.Forms.TextBox txtYMin;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Despite its prefix this is a CheckBox ("Show Line"). chkLine_CheckedChanged copies its
		/// state to ShowLine, and cmdOK_Click copies it again for the whole selection.
		/// </summary>
		private System.Windows.Forms.CheckBox cmdLine;
		private System.Windows.Forms.CheckBox chkSymbol;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button btnUp;
		private System.Windows.Forms.Button btnDown;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Read-only box beside the "Number of Points" label. SetPropForm fills it with the point
		/// count.
		/// </summary>
		private System.Windows.Forms.TextBox txtSymbSkip;
		/// <summary>
		/// X math toolbar. Each of its buttons carries a MathOperator number in Tag and is wired to
		/// cmd_MathX_Click; tlMathY is the same for Y and cmd_MathY_Click.
		/// </summary>
		private System.Windows.Forms.ToolStrip tlMathX;
		private System.Windows.Forms.ToolStripLabel ToolStripLabel1;
		private System.Windows.Forms.ToolStripTextBox ToolStripTextBox1;
		private System.Windows.Forms.ToolStripButton ToolStripButton1;
		private System.Windows.Forms.ToolStripButton ToolStripButton2;
		private System.Windows.Forms.ToolStripButton ToolStripButton3;
		private System.Windows.Forms.ToolStripButton ToolStripButton4;
		private System.Windows.Forms.ToolStripButton ToolStripButton5;
		private System.Windows.Forms.ToolStrip tlMathY;
		private System.Windows.Forms.ToolStripLabel ToolStripLabel2;
		private System.Windows.Forms.ToolStripTextBox ToolStripTextBox2;
		private System.Windows.Forms.ToolStripButton ToolStripButton6;
		private System.Windows.Forms.ToolStripButton ToolStripButton7;
		private System.Windows.Forms.ToolStripButton ToolStripButton8;
		private System.Windows.Forms.ToolStripButton ToolStripButton9;
		private System.Windows.Forms.ToolStripButton ToolStripButton10;
		/// <summary>
		/// Hidden in the designer, so the user never sees it. SetPropForm sets it from bTranform,
		/// and cmdOK_Click copies it back.
		/// </summary>
		private System.Windows.Forms.RadioButton optTransform;
		private System.Windows.Forms.RadioButton optSerie;
		private System.Windows.Forms.TabControl TabControl1;
		private System.Windows.Forms.TabPage TabPage3;
		private System.Windows.Forms.GroupBox grpYAxisType;
		private System.Windows.Forms.RadioButton optRightY;
		private System.Windows.Forms.RadioButton optLeftY;
		private System.Windows.Forms.CheckBox chkBarVisible;
		private System.Windows.Forms.CheckBox chkVisible;
		private System.Windows.Forms.GroupBox grpXAxisType;
		private System.Windows.Forms.RadioButton optBottomX;
		private System.Windows.Forms.RadioButton optTopX;
		private System.Windows.Forms.TextBox txtBadFlag;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TabPage TabPage7;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem LoadStyleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SaveStyleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SortSeriesToolStripMenuItem;
		/// <summary>
		/// Its text is "Legend..." and its Click is wired to LegendButton_Click, which opens the
		/// legend dialog.
		/// </summary>
		private System.Windows.Forms.Button btnMathAll;
		private System.Windows.Forms.ToolTip m_toolTip;
		private System.Windows.Forms.Label lblIndex;
		private System.Windows.Forms.TextBox txtIndex;
		private System.Windows.Forms.GroupBox gbLine;
		private ColorBox cbLineColor;
		private System.Windows.Forms.ComboBox cmbLineStyle;
		private System.Windows.Forms.Label Label3;
		private System.Windows.Forms.NumericUpDown nbrLineWidth;
		private System.Windows.Forms.Label lblStyle;
		private System.Windows.Forms.Label Label5;
		private System.Windows.Forms.GroupBox gbSymbol;
		private ColorBox cbSymbColor;
		private System.Windows.Forms.Label lblSymbSkip;
		private System.Windows.Forms.NumericUpDown nbrSymbOutline;
		private System.Windows.Forms.Label lbl5;
		private ColorBox cbSymbFill;
		private System.Windows.Forms.NumericUpDown nbrSymbolSkip;
		private System.Windows.Forms.ComboBox cmbStyleBox;
		private System.Windows.Forms.CheckBox chkSkipSymbolLine;
		private System.Windows.Forms.Label lbl1;
		private System.Windows.Forms.NumericUpDown nbrSymbolSize;
		private System.Windows.Forms.Label lbl2;
		private System.Windows.Forms.Label lbl3;
		private System.Windows.Forms.Label lbl4;
		private System.Windows.Forms.TabPage tpFilter;
		private System.Windows.Forms.Button btnRegress;
		private System.Windows.Forms.CheckBox chkBoxX;

		/// <summary>
		/// Designer-built layout. listBox1 is MultiExtended, so most handlers loop over
		/// SelectedIndices. btnOK and btnCancel carry DialogResult values, so either button closes
		/// the modal form after its Click handler runs. The math toolbar buttons get their operator
		/// from the string Tags "1" to "5", which match MathOperator.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEVRALIXSeries));
			this.label1 = new System.Windows.Forms.Label();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtXMin = new System.Windows.Forms.TextBox();
			this.txtXMax = new System.Windows.Forms.TextBox();
			this.txtYMax = new System.Windows.Forms.TextBox();
			this.txtYMin = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cmdLine = new System.Windows.Forms.CheckBox();
			this.chkSymbol = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.gbSymbol = new System.Windows.Forms.GroupBox();
			this.cbSymbColor = new ColorBox();
			this.lblSymbSkip = new System.Windows.Forms.Label();
			this.nbrSymbOutline = new System.Windows.Forms.NumericUpDown();
			this.lbl5 = new System.Windows.Forms.Label();
			this.cbSymbFill = new ColorBox();
			this.nbrSymbolSkip = new System.Windows.Forms.NumericUpDown();
			this.cmbStyleBox = new System.Windows.Forms.ComboBox();
			this.chkSkipSymbolLine = new System.Windows.Forms.CheckBox();
			this.lbl1 = new System.Windows.Forms.Label();
			this.nbrSymbolSize = new System.Windows.Forms.NumericUpDown();
			this.lbl2 = new System.Windows.Forms.Label();
			this.lbl3 = new System.Windows.Forms.Label();
			this.lbl4 = new System.Windows.Forms.Label();
			this.gbLine = new System.Windows.Forms.GroupBox();
			this.cbLineColor = new ColorBox();
			this.cmbLineStyle = new System.Windows.Forms.ComboBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.nbrLineWidth = new System.Windows.Forms.NumericUpDown();
			this.lblStyle = new System.Windows.Forms.Label();
			this.Label5 = new System.Windows.Forms.Label();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lblIndex = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txtIndex = new System.Windows.Forms.TextBox();
			this.txtSymbSkip = new System.Windows.Forms.TextBox();
			this.tlMathX = new System.Windows.Forms.ToolStrip();
			this.ToolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.ToolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
			this.ToolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButton2 = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButton4 = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButton5 = new System.Windows.Forms.ToolStripButton();
			this.tlMathY = new System.Windows.Forms.ToolStrip();
			this.ToolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.ToolStripTextBox2 = new System.Windows.Forms.ToolStripTextBox();
			this.ToolStripButton6 = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButton7 = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButton8 = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButton9 = new System.Windows.Forms.ToolStripButton();
			this.ToolStripButton10 = new System.Windows.Forms.ToolStripButton();
			this.optTransform = new System.Windows.Forms.RadioButton();
			this.optSerie = new System.Windows.Forms.RadioButton();
			this.TabControl1 = new System.Windows.Forms.TabControl();
			this.TabPage3 = new System.Windows.Forms.TabPage();
			this.btnMathAll = new System.Windows.Forms.Button();
			this.grpYAxisType = new System.Windows.Forms.GroupBox();
			this.optRightY = new System.Windows.Forms.RadioButton();
			this.optLeftY = new System.Windows.Forms.RadioButton();
			this.chkBoxX = new System.Windows.Forms.CheckBox();
			this.chkBarVisible = new System.Windows.Forms.CheckBox();
			this.chkVisible = new System.Windows.Forms.CheckBox();
			this.grpXAxisType = new System.Windows.Forms.GroupBox();
			this.optBottomX = new System.Windows.Forms.RadioButton();
			this.optTopX = new System.Windows.Forms.RadioButton();
			this.txtBadFlag = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.TabPage7 = new System.Windows.Forms.TabPage();
			this.tpFilter = new System.Windows.Forms.TabPage();
			this.btnRegress = new System.Windows.Forms.Button();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.LoadStyleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveStyleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SortSeriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox1.SuspendLayout();
			this.gbSymbol.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nbrSymbOutline)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nbrSymbolSkip)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nbrSymbolSize)).BeginInit();
			this.gbLine.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nbrLineWidth)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.tlMathX.SuspendLayout();
			this.tlMathY.SuspendLayout();
			this.TabControl1.SuspendLayout();
			this.TabPage3.SuspendLayout();
			this.grpYAxisType.SuspendLayout();
			this.grpXAxisType.SuspendLayout();
			this.TabPage7.SuspendLayout();
			this.tpFilter.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Data Series";
			// 
			// listBox1
			// 
			this.listBox1.FormattingEnabled = true;
			this.listBox1.HorizontalScrollbar = true;
			this.listBox1.Location = new System.Drawing.Point(14, 25);
			this.listBox1.Name = "listBox1";
			this.listBox1.ScrollAlwaysVisible = true;
			this.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listBox1.Size = new System.Drawing.Size(214, 225);
			this.listBox1.TabIndex = 30;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			this.listBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBox1_MouseDown);
			this.listBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listBox1_MouseUp);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(2, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(77, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Title:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtTitle
			// 
			this.txtTitle.Location = new System.Drawing.Point(79, 20);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(233, 20);
			this.txtTitle.TabIndex = 1;
			this.txtTitle.TextChanged += new System.EventHandler(this.txtTitle_TextChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(2, 49);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(77, 20);
			this.label3.TabIndex = 4;
			this.label3.Text = "X Range:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtXMin
			// 
			this.txtXMin.Enabled = false;
			this.txtXMin.Location = new System.Drawing.Point(79, 49);
			this.txtXMin.Name = "txtXMin";
			this.txtXMin.ReadOnly = true;
			this.txtXMin.Size = new System.Drawing.Size(112, 20);
			this.txtXMin.TabIndex = 5;
			// 
			// txtXMax
			// 
			this.txtXMax.Enabled = false;
			this.txtXMax.Location = new System.Drawing.Point(200, 49);
			this.txtXMax.Name = "txtXMax";
			this.txtXMax.ReadOnly = true;
			this.txtXMax.Size = new System.Drawing.Size(112, 20);
			this.txtXMax.TabIndex = 6;
			// 
			// txtYMax
			// 
			this.txtYMax.Enabled = false;
			this.txtYMax.Location = new System.Drawing.Point(200, 72);
			this.txtYMax.Name = "txtYMax";
			this.txtYMax.ReadOnly = true;
			this.txtYMax.Size = new System.Drawing.Size(112, 20);
			this.txtYMax.TabIndex = 9;
			// 
			// txtYMin
			// 
			this.txtYMin.Enabled = false;
			this.txtYMin.Location = new System.Drawing.Point(79, 72);
			this.txtYMin.Name = "txtYMin";
			this.txtYMin.ReadOnly = true;
			this.txtYMin.Size = new System.Drawing.Size(112, 20);
			this.txtYMin.TabIndex = 8;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(436, 412);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 22);
			this.btnOK.TabIndex = 26;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.cmd_OK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(517, 412);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 22);
			this.btnCancel.TabIndex = 27;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// cmdLine
			// 
			this.cmdLine.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmdLine.Location = new System.Drawing.Point(236, 9);
			this.cmdLine.Name = "cmdLine";
			this.cmdLine.Size = new System.Drawing.Size(76, 20);
			this.cmdLine.TabIndex = 2;
			this.cmdLine.Text = "Show Line";
			this.cmdLine.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmdLine.UseVisualStyleBackColor = true;
			this.cmdLine.CheckedChanged += new System.EventHandler(this.chkLine_CheckedChanged);
			// 
			// chkSymbol
			// 
			this.chkSymbol.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkSymbol.Location = new System.Drawing.Point(185, 102);
			this.chkSymbol.Name = "chkSymbol";
			this.chkSymbol.Size = new System.Drawing.Size(127, 20);
			this.chkSymbol.TabIndex = 6;
			this.chkSymbol.Text = "Show Symbols";
			this.chkSymbol.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkSymbol.UseVisualStyleBackColor = true;
			this.chkSymbol.CheckedChanged += new System.EventHandler(this.chkSymbol_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.gbSymbol);
			this.groupBox1.Controls.Add(this.gbLine);
			this.groupBox1.Controls.Add(this.cmdLine);
			this.groupBox1.Controls.Add(this.chkSymbol);
			this.groupBox1.Location = new System.Drawing.Point(287, 136);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(334, 270);
			this.groupBox1.TabIndex = 36;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Style";
			// 
			// gbSymbol
			// 
			this.gbSymbol.Controls.Add(this.cbSymbColor);
			this.gbSymbol.Controls.Add(this.lblSymbSkip);
			this.gbSymbol.Controls.Add(this.nbrSymbOutline);
			this.gbSymbol.Controls.Add(this.lbl5);
			this.gbSymbol.Controls.Add(this.cbSymbFill);
			this.gbSymbol.Controls.Add(this.nbrSymbolSkip);
			this.gbSymbol.Controls.Add(this.cmbStyleBox);
			this.gbSymbol.Controls.Add(this.chkSkipSymbolLine);
			this.gbSymbol.Controls.Add(this.lbl1);
			this.gbSymbol.Controls.Add(this.nbrSymbolSize);
			this.gbSymbol.Controls.Add(this.lbl2);
			this.gbSymbol.Controls.Add(this.lbl3);
			this.gbSymbol.Controls.Add(this.lbl4);
			this.gbSymbol.Location = new System.Drawing.Point(6, 120);
			this.gbSymbol.Margin = new System.Windows.Forms.Padding(0, 0, 2, 2);
			this.gbSymbol.Name = "gbSymbol";
			this.gbSymbol.Padding = new System.Windows.Forms.Padding(0, 0, 2, 2);
			this.gbSymbol.Size = new System.Drawing.Size(311, 127);
			this.gbSymbol.TabIndex = 72;
			this.gbSymbol.TabStop = false;
			this.gbSymbol.Text = "Symbol";
			// 
			// cbSymbColor
			// 
			this.cbSymbColor.AnchorSize = new System.Drawing.Size(54, 21);
			this.cbSymbColor.BackColor = System.Drawing.Color.White;
			this.cbSymbColor.Color = System.Drawing.Color.White;
			this.cbSymbColor.DockSide = DropDownControl.DockSideStyle.Left;
			this.cbSymbColor.Location = new System.Drawing.Point(84, 65);
			this.cbSymbColor.Margin = new System.Windows.Forms.Padding(2, 2, 2, 3);
			this.cbSymbColor.Name = "cbSymbColor";
			this.cbSymbColor.Size = new System.Drawing.Size(54, 21);
			this.cbSymbColor.TabIndex = 12;
			this.cbSymbColor.ColorChanged += new System.EventHandler(this.SymbolColorChanged);
			// 
			// lblSymbSkip
			// 
			this.lblSymbSkip.Location = new System.Drawing.Point(155, 91);
			this.lblSymbSkip.Name = "lblSymbSkip";
			this.lblSymbSkip.Size = new System.Drawing.Size(101, 20);
			this.lblSymbSkip.TabIndex = 10;
			this.lblSymbSkip.Text = "Symbols to Skip:";
			this.lblSymbSkip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// nbrSymbOutline
			// 
			this.nbrSymbOutline.DecimalPlaces = 1;
			this.nbrSymbOutline.Location = new System.Drawing.Point(259, 64);
			this.nbrSymbOutline.Name = "nbrSymbOutline";
			this.nbrSymbOutline.Size = new System.Drawing.Size(47, 20);
			this.nbrSymbOutline.TabIndex = 10;
			this.nbrSymbOutline.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.nbrSymbOutline.ValueChanged += new System.EventHandler(this.Nud_Outline_Symbol_ValueChanged);
			// 
			// lbl5
			// 
			this.lbl5.Location = new System.Drawing.Point(143, 64);
			this.lbl5.Name = "lbl5";
			this.lbl5.Size = new System.Drawing.Size(113, 20);
			this.lbl5.TabIndex = 60;
			this.lbl5.Text = "Outline Width:";
			this.lbl5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbSymbFill
			// 
			this.cbSymbFill.AnchorSize = new System.Drawing.Size(53, 21);
			this.cbSymbFill.BackColor = System.Drawing.Color.White;
			this.cbSymbFill.Color = System.Drawing.Color.White;
			this.cbSymbFill.DockSide = DropDownControl.DockSideStyle.Left;
			this.cbSymbFill.Location = new System.Drawing.Point(85, 38);
			this.cbSymbFill.Margin = new System.Windows.Forms.Padding(2, 2, 2, 3);
			this.cbSymbFill.Name = "cbSymbFill";
			this.cbSymbFill.Size = new System.Drawing.Size(53, 21);
			this.cbSymbFill.TabIndex = 8;
			this.cbSymbFill.ColorChanged += new System.EventHandler(this.FillColorChanged);
			// 
			// nbrSymbolSkip
			// 
			this.nbrSymbolSkip.Enabled = false;
			this.nbrSymbolSkip.Location = new System.Drawing.Point(259, 91);
			this.nbrSymbolSkip.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
			this.nbrSymbolSkip.Name = "nbrSymbolSkip";
			this.nbrSymbolSkip.Size = new System.Drawing.Size(47, 20);
			this.nbrSymbolSkip.TabIndex = 11;
			this.nbrSymbolSkip.Value = new decimal(new int[] { 9, 0, 0, 0 });
			this.nbrSymbolSkip.ValueChanged += new System.EventHandler(this.txt_SymbSkip_ValueChanged);
			// 
			// cmbStyleBox
			// 
			this.cmbStyleBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.cmbStyleBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStyleBox.FormattingEnabled = true;
			this.cmbStyleBox.Location = new System.Drawing.Point(84, 13);
			this.cmbStyleBox.Name = "cmbStyleBox";
			this.cmbStyleBox.Size = new System.Drawing.Size(222, 21);
			this.cmbStyleBox.TabIndex = 7;
			this.cmbStyleBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.Cmb_Symbol_Style_DrawItem);
			this.cmbStyleBox.SelectedIndexChanged += new System.EventHandler(this.Cmb_Symbol_Style_SelectedIndexChanged);
			// 
			// chkSkipSymbolLine
			// 
			this.chkSkipSymbolLine.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkSkipSymbolLine.Location = new System.Drawing.Point(8, 93);
			this.chkSkipSymbolLine.Name = "chkSkipSymbolLine";
			this.chkSkipSymbolLine.Size = new System.Drawing.Size(130, 17);
			this.chkSkipSymbolLine.TabIndex = 13;
			this.chkSkipSymbolLine.Text = "Skip Symbols";
			this.chkSkipSymbolLine.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkSkipSymbolLine.UseVisualStyleBackColor = true;
			this.chkSkipSymbolLine.CheckedChanged += new System.EventHandler(this.chkSymb_SkipSymb_CheckedChanged);
			// 
			// lbl1
			// 
			this.lbl1.Location = new System.Drawing.Point(25, 13);
			this.lbl1.Name = "lbl1";
			this.lbl1.Size = new System.Drawing.Size(57, 20);
			this.lbl1.TabIndex = 59;
			this.lbl1.Text = "Style:";
			this.lbl1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// nbrSymbolSize
			// 
			this.nbrSymbolSize.DecimalPlaces = 1;
			this.nbrSymbolSize.Location = new System.Drawing.Point(259, 38);
			this.nbrSymbolSize.Name = "nbrSymbolSize";
			this.nbrSymbolSize.Size = new System.Drawing.Size(47, 20);
			this.nbrSymbolSize.TabIndex = 9;
			this.nbrSymbolSize.Value = new decimal(new int[] { 9, 0, 0, 0 });
			this.nbrSymbolSize.ValueChanged += new System.EventHandler(this.Nud_Size_Symbol_ValueChanged);
			// 
			// lbl2
			// 
			this.lbl2.Location = new System.Drawing.Point(226, 38);
			this.lbl2.Name = "lbl2";
			this.lbl2.Size = new System.Drawing.Size(30, 20);
			this.lbl2.TabIndex = 60;
			this.lbl2.Text = "Size:";
			this.lbl2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbl3
			// 
			this.lbl3.Location = new System.Drawing.Point(25, 38);
			this.lbl3.Name = "lbl3";
			this.lbl3.Size = new System.Drawing.Size(57, 20);
			this.lbl3.TabIndex = 61;
			this.lbl3.Text = "Fill:";
			this.lbl3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbl4
			// 
			this.lbl4.Location = new System.Drawing.Point(5, 65);
			this.lbl4.Name = "lbl4";
			this.lbl4.Size = new System.Drawing.Size(77, 20);
			this.lbl4.TabIndex = 61;
			this.lbl4.Text = "Outline:";
			this.lbl4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// gbLine
			// 
			this.gbLine.Controls.Add(this.cbLineColor);
			this.gbLine.Controls.Add(this.cmbLineStyle);
			this.gbLine.Controls.Add(this.Label3);
			this.gbLine.Controls.Add(this.nbrLineWidth);
			this.gbLine.Controls.Add(this.lblStyle);
			this.gbLine.Controls.Add(this.Label5);
			this.gbLine.Location = new System.Drawing.Point(8, 27);
			this.gbLine.Name = "gbLine";
			this.gbLine.Size = new System.Drawing.Size(309, 72);
			this.gbLine.TabIndex = 71;
			this.gbLine.TabStop = false;
			this.gbLine.Text = "Line";
			// 
			// cbLineColor
			// 
			this.cbLineColor.AnchorSize = new System.Drawing.Size(62, 21);
			this.cbLineColor.BackColor = System.Drawing.Color.White;
			this.cbLineColor.Color = System.Drawing.Color.White;
			this.cbLineColor.DockSide = DropDownControl.DockSideStyle.Left;
			this.cbLineColor.Location = new System.Drawing.Point(83, 43);
			this.cbLineColor.Margin = new System.Windows.Forms.Padding(2, 2, 2, 3);
			this.cbLineColor.Name = "cbLineColor";
			this.cbLineColor.Size = new System.Drawing.Size(62, 21);
			this.cbLineColor.TabIndex = 4;
			this.cbLineColor.ColorChanged += new System.EventHandler(this.LineColorChanged);
			this.cbLineColor.Load += new System.EventHandler(this.cbLineColor_Load);
			// 
			// cmbLineStyle
			// 
			this.cmbLineStyle.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.cmbLineStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbLineStyle.FormattingEnabled = true;
			this.cmbLineStyle.Location = new System.Drawing.Point(83, 19);
			this.cmbLineStyle.Name = "cmbLineStyle";
			this.cmbLineStyle.Size = new System.Drawing.Size(202, 21);
			this.cmbLineStyle.TabIndex = 3;
			this.cmbLineStyle.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.Cmb_Line_Style_DrawItem);
			this.cmbLineStyle.SelectedIndexChanged += new System.EventHandler(this.Cmb_Line_Style_SelectedIndexChanged);
			// 
			// Label3
			// 
			this.Label3.Location = new System.Drawing.Point(12, 19);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(68, 20);
			this.Label3.TabIndex = 8;
			this.Label3.Text = "Style:";
			this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// nbrLineWidth
			// 
			this.nbrLineWidth.DecimalPlaces = 1;
			this.nbrLineWidth.Location = new System.Drawing.Point(238, 44);
			this.nbrLineWidth.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
			this.nbrLineWidth.Name = "nbrLineWidth";
			this.nbrLineWidth.Size = new System.Drawing.Size(47, 20);
			this.nbrLineWidth.TabIndex = 5;
			this.nbrLineWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.nbrLineWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.nbrLineWidth.ValueChanged += new System.EventHandler(this.Cmb_Width_Style_ValueChanged);
			// 
			// lblStyle
			// 
			this.lblStyle.Location = new System.Drawing.Point(194, 42);
			this.lblStyle.Name = "lblStyle";
			this.lblStyle.Size = new System.Drawing.Size(38, 20);
			this.lblStyle.TabIndex = 5;
			this.lblStyle.Text = "Width:";
			this.lblStyle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Label5
			// 
			this.Label5.Location = new System.Drawing.Point(13, 43);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(67, 20);
			this.Label5.TabIndex = 3;
			this.Label5.Text = "Color:";
			this.Label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// btnUp
			// 
			this.btnUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.btnUp.Location = new System.Drawing.Point(235, 25);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(29, 90);
			this.btnUp.TabIndex = 28;
			this.btnUp.Text = "Up";
			this.btnUp.UseVisualStyleBackColor = true;
			this.btnUp.Click += new System.EventHandler(this.cmd1Up_Click);
			// 
			// btnDown
			// 
			this.btnDown.Location = new System.Drawing.Point(235, 160);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(29, 90);
			this.btnDown.TabIndex = 29;
			this.btnDown.Text = "Dn";
			this.btnDown.UseVisualStyleBackColor = true;
			this.btnDown.Click += new System.EventHandler(this.cmd1Down_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.txtTitle);
			this.groupBox2.Controls.Add(this.lblIndex);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.txtXMin);
			this.groupBox2.Controls.Add(this.txtIndex);
			this.groupBox2.Controls.Add(this.txtSymbSkip);
			this.groupBox2.Controls.Add(this.txtYMin);
			this.groupBox2.Controls.Add(this.txtXMax);
			this.groupBox2.Controls.Add(this.txtYMax);
			this.groupBox2.Location = new System.Drawing.Point(287, 9);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(334, 127);
			this.groupBox2.TabIndex = 36;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Series";
			// 
			// lblIndex
			// 
			this.lblIndex.Location = new System.Drawing.Point(2, 100);
			this.lblIndex.Name = "lblIndex";
			this.lblIndex.Size = new System.Drawing.Size(77, 20);
			this.lblIndex.TabIndex = 4;
			this.lblIndex.Text = "Index:";
			this.lblIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(132, 100);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(127, 20);
			this.label4.TabIndex = 4;
			this.label4.Text = "Number of Points:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(2, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(77, 20);
			this.label5.TabIndex = 4;
			this.label5.Text = "Y Range:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// txtIndex
			// 
			this.txtIndex.Enabled = false;
			this.txtIndex.Location = new System.Drawing.Point(79, 100);
			this.txtIndex.Name = "txtIndex";
			this.txtIndex.ReadOnly = true;
			this.txtIndex.Size = new System.Drawing.Size(47, 20);
			this.txtIndex.TabIndex = 8;
			// 
			// txtSymbSkip
			// 
			this.txtSymbSkip.Enabled = false;
			this.txtSymbSkip.Location = new System.Drawing.Point(265, 100);
			this.txtSymbSkip.Name = "txtSymbSkip";
			this.txtSymbSkip.ReadOnly = true;
			this.txtSymbSkip.Size = new System.Drawing.Size(47, 20);
			this.txtSymbSkip.TabIndex = 8;
			// 
			// tlMathX
			// 
			this.tlMathX.Dock = System.Windows.Forms.DockStyle.None;
			this.tlMathX.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ToolStripLabel1,
				this.ToolStripTextBox1,
				this.ToolStripButton1,
				this.ToolStripButton2,
				this.ToolStripButton3,
				this.ToolStripButton4,
				this.ToolStripButton5});
			this.tlMathX.Location = new System.Drawing.Point(3, 68);
			this.tlMathX.Name = "tlMathX";
			this.tlMathX.Size = new System.Drawing.Size(247, 25);
			this.tlMathX.TabIndex = 37;
			this.tlMathX.Text = "ToolStrip1";
			// 
			// ToolStripLabel1
			// 
			this.ToolStripLabel1.Name = "ToolStripLabel1";
			this.ToolStripLabel1.Size = new System.Drawing.Size(48, 22);
			this.ToolStripLabel1.Text = "X Math";
			// 
			// ToolStripTextBox1
			// 
			this.ToolStripTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.ToolStripTextBox1.Name = "ToolStripTextBox1";
			this.ToolStripTextBox1.Size = new System.Drawing.Size(70, 25);
			this.ToolStripTextBox1.Text = "1";
			this.ToolStripTextBox1.ToolTipText = "Math operation to apply to selected items  a= user constant ";
			// 
			// ToolStripButton1
			// 
			this.ToolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton1.Image")));
			this.ToolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButton1.Name = "ToolStripButton1";
			this.ToolStripButton1.Size = new System.Drawing.Size(23, 22);
			this.ToolStripButton1.Tag = "5";
			this.ToolStripButton1.Text = "Division";
			this.ToolStripButton1.ToolTipText = "Division (/)  X=X / a";
			this.ToolStripButton1.Click += new System.EventHandler(this.cmd_MathX_Click);
			// 
			// ToolStripButton2
			// 
			this.ToolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton2.Image")));
			this.ToolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButton2.Name = "ToolStripButton2";
			this.ToolStripButton2.Size = new System.Drawing.Size(23, 22);
			this.ToolStripButton2.Tag = "4";
			this.ToolStripButton2.Text = "Multiplication";
			this.ToolStripButton2.ToolTipText = "Multiplication (x)  X=X * a";
			this.ToolStripButton2.Click += new System.EventHandler(this.cmd_MathX_Click);
			// 
			// ToolStripButton3
			// 
			this.ToolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton3.Image")));
			this.ToolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButton3.Name = "ToolStripButton3";
			this.ToolStripButton3.Size = new System.Drawing.Size(23, 22);
			this.ToolStripButton3.Tag = "3";
			this.ToolStripButton3.Text = "Subtraction";
			this.ToolStripButton3.ToolTipText = "Subtraction (-)  X=X - a";
			this.ToolStripButton3.Click += new System.EventHandler(this.cmd_MathX_Click);
			// 
			// ToolStripButton4
			// 
			this.ToolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton4.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton4.Image")));
			this.ToolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButton4.Name = "ToolStripButton4";
			this.ToolStripButton4.Size = new System.Drawing.Size(23, 22);
			this.ToolStripButton4.Tag = "2";
			this.ToolStripButton4.Text = "Addition";
			this.ToolStripButton4.ToolTipText = "Addition (+)  X=X + a";
			this.ToolStripButton4.Click += new System.EventHandler(this.cmd_MathX_Click);
			// 
			// ToolStripButton5
			// 
			this.ToolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton5.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton5.Image")));
			this.ToolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButton5.Name = "ToolStripButton5";
			this.ToolStripButton5.Size = new System.Drawing.Size(23, 22);
			this.ToolStripButton5.Tag = "1";
			this.ToolStripButton5.Text = "Assignment";
			this.ToolStripButton5.ToolTipText = "Assignment (=)  X=a";
			this.ToolStripButton5.Click += new System.EventHandler(this.cmd_MathX_Click);
			// 
			// tlMathY
			// 
			this.tlMathY.Dock = System.Windows.Forms.DockStyle.None;
			this.tlMathY.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ToolStripLabel2,
				this.ToolStripTextBox2,
				this.ToolStripButton6,
				this.ToolStripButton7,
				this.ToolStripButton8,
				this.ToolStripButton9,
				this.ToolStripButton10});
			this.tlMathY.Location = new System.Drawing.Point(3, 30);
			this.tlMathY.Name = "tlMathY";
			this.tlMathY.Size = new System.Drawing.Size(247, 25);
			this.tlMathY.TabIndex = 37;
			this.tlMathY.Text = "ToolStrip2";
			// 
			// ToolStripLabel2
			// 
			this.ToolStripLabel2.Name = "ToolStripLabel2";
			this.ToolStripLabel2.Size = new System.Drawing.Size(48, 22);
			this.ToolStripLabel2.Text = "Y Math";
			// 
			// ToolStripTextBox2
			// 
			this.ToolStripTextBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.ToolStripTextBox2.Name = "ToolStripTextBox2";
			this.ToolStripTextBox2.Size = new System.Drawing.Size(70, 25);
			this.ToolStripTextBox2.Text = "1";
			this.ToolStripTextBox2.ToolTipText = "Math operation to apply to selected items a= user constant ";
			// 
			// ToolStripButton6
			// 
			this.ToolStripButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton6.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton6.Image")));
			this.ToolStripButton6.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButton6.Name = "ToolStripButton6";
			this.ToolStripButton6.Size = new System.Drawing.Size(23, 22);
			this.ToolStripButton6.Tag = "1";
			this.ToolStripButton6.Text = "Assignment";
			this.ToolStripButton6.ToolTipText = "Assignment (=)  Y=a";
			this.ToolStripButton6.Click += new System.EventHandler(this.cmd_MathY_Click);
			// 
			// ToolStripButton7
			// 
			this.ToolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton7.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton7.Image")));
			this.ToolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButton7.Name = "ToolStripButton7";
			this.ToolStripButton7.Size = new System.Drawing.Size(23, 22);
			this.ToolStripButton7.Tag = "2";
			this.ToolStripButton7.Text = "Addition";
			this.ToolStripButton7.ToolTipText = "Addition (+) Y= Y + a";
			this.ToolStripButton7.Click += new System.EventHandler(this.cmd_MathY_Click);
			// 
			// ToolStripButton8
			// 
			this.ToolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton8.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton8.Image")));
			this.ToolStripButton8.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButton8.Name = "ToolStripButton8";
			this.ToolStripButton8.Size = new System.Drawing.Size(23, 22);
			this.ToolStripButton8.Tag = "3";
			this.ToolStripButton8.Text = "Subtraction";
			this.ToolStripButton8.ToolTipText = "Subtraction (-)   Y= Y - a";
			this.ToolStripButton8.Click += new System.EventHandler(this.cmd_MathY_Click);
			// 
			// ToolStripButton9
			// 
			this.ToolStripButton9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton9.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton9.Image")));
			this.ToolStripButton9.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButton9.Name = "ToolStripButton9";
			this.ToolStripButton9.Size = new System.Drawing.Size(23, 22);
			this.ToolStripButton9.Tag = "4";
			this.ToolStripButton9.Text = "Multiplication";
			this.ToolStripButton9.ToolTipText = "Multiplication (x)   Y= Y * a";
			this.ToolStripButton9.Click += new System.EventHandler(this.cmd_MathY_Click);
			// 
			// ToolStripButton10
			// 
			this.ToolStripButton10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ToolStripButton10.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripButton10.Image")));
			this.ToolStripButton10.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ToolStripButton10.Name = "ToolStripButton10";
			this.ToolStripButton10.Size = new System.Drawing.Size(23, 22);
			this.ToolStripButton10.Tag = "5";
			this.ToolStripButton10.Text = "Division";
			this.ToolStripButton10.ToolTipText = "Division (/)  Y=Y /a";
			this.ToolStripButton10.Click += new System.EventHandler(this.cmd_MathY_Click);
			// 
			// optTransform
			// 
			this.optTransform.AutoSize = true;
			this.optTransform.Checked = true;
			this.optTransform.Location = new System.Drawing.Point(6, 6);
			this.optTransform.Name = "optTransform";
			this.optTransform.Size = new System.Drawing.Size(113, 17);
			this.optTransform.TabIndex = 23;
			this.optTransform.TabStop = true;
			this.optTransform.Text = "Axis Transform";
			this.optTransform.UseVisualStyleBackColor = true;
			this.optTransform.Visible = false;
			this.optTransform.CheckedChanged += new System.EventHandler(this.optTransform_CheckedChanged);
			// 
			// optSerie
			// 
			this.optSerie.AutoSize = true;
			this.optSerie.Location = new System.Drawing.Point(150, 6);
			this.optSerie.Name = "optSerie";
			this.optSerie.Size = new System.Drawing.Size(89, 17);
			this.optSerie.TabIndex = 24;
			this.optSerie.Text = "Series Data";
			this.optSerie.UseVisualStyleBackColor = true;
			this.optSerie.Visible = false;
			this.optSerie.CheckedChanged += new System.EventHandler(this.optSerie_CheckedChanged);
			// 
			// TabControl1
			// 
			this.TabControl1.Controls.Add(this.TabPage3);
			this.TabControl1.Controls.Add(this.TabPage7);
			this.TabControl1.Controls.Add(this.tpFilter);
			this.TabControl1.Location = new System.Drawing.Point(12, 256);
			this.TabControl1.Name = "TabControl1";
			this.TabControl1.SelectedIndex = 0;
			this.TabControl1.Size = new System.Drawing.Size(269, 150);
			this.TabControl1.TabIndex = 38;
			// 
			// TabPage3
			// 
			this.TabPage3.Controls.Add(this.btnMathAll);
			this.TabPage3.Controls.Add(this.grpYAxisType);
			this.TabPage3.Controls.Add(this.chkBoxX);
			this.TabPage3.Controls.Add(this.chkBarVisible);
			this.TabPage3.Controls.Add(this.chkVisible);
			this.TabPage3.Controls.Add(this.grpXAxisType);
			this.TabPage3.Controls.Add(this.txtBadFlag);
			this.TabPage3.Controls.Add(this.label6);
			this.TabPage3.Location = new System.Drawing.Point(4, 22);
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.Padding = new System.Windows.Forms.Padding(3);
			this.TabPage3.Size = new System.Drawing.Size(261, 124);
			this.TabPage3.TabIndex = 0;
			this.TabPage3.Text = "General";
			this.TabPage3.UseVisualStyleBackColor = true;
			// 
			// btnMathAll
			// 
			this.btnMathAll.Location = new System.Drawing.Point(6, 29);
			this.btnMathAll.Name = "btnMathAll";
			this.btnMathAll.Size = new System.Drawing.Size(93, 23);
			this.btnMathAll.TabIndex = 17;
			this.btnMathAll.Text = "Legend...";
			this.btnMathAll.UseVisualStyleBackColor = true;
			this.btnMathAll.Click += new System.EventHandler(this.LegendButton_Click);
			// 
			// grpYAxisType
			// 
			this.grpYAxisType.Controls.Add(this.optRightY);
			this.grpYAxisType.Controls.Add(this.optLeftY);
			this.grpYAxisType.Location = new System.Drawing.Point(139, 55);
			this.grpYAxisType.Name = "grpYAxisType";
			this.grpYAxisType.Size = new System.Drawing.Size(115, 39);
			this.grpYAxisType.TabIndex = 43;
			this.grpYAxisType.TabStop = false;
			this.grpYAxisType.Text = "Y Axis";
			// 
			// optRightY
			// 
			this.optRightY.AutoSize = true;
			this.optRightY.Location = new System.Drawing.Point(55, 13);
			this.optRightY.Name = "optRightY";
			this.optRightY.Size = new System.Drawing.Size(50, 17);
			this.optRightY.TabIndex = 21;
			this.optRightY.TabStop = true;
			this.optRightY.Text = "Right";
			this.optRightY.UseVisualStyleBackColor = true;
			this.optRightY.CheckedChanged += new System.EventHandler(this.optRightY_CheckedChanged);
			// 
			// optLeftY
			// 
			this.optLeftY.AutoSize = true;
			this.optLeftY.Location = new System.Drawing.Point(6, 13);
			this.optLeftY.Name = "optLeftY";
			this.optLeftY.Size = new System.Drawing.Size(43, 17);
			this.optLeftY.TabIndex = 20;
			this.optLeftY.TabStop = true;
			this.optLeftY.Text = "Left";
			this.optLeftY.UseVisualStyleBackColor = true;
			this.optLeftY.CheckedChanged += new System.EventHandler(this.optLeftY_CheckedChanged);
			// 
			// chkBoxX
			// 
			this.chkBoxX.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkBoxX.Location = new System.Drawing.Point(98, 100);
			this.chkBoxX.Name = "chkBoxX";
			this.chkBoxX.Size = new System.Drawing.Size(156, 17);
			this.chkBoxX.TabIndex = 22;
			this.chkBoxX.Text = "Box Whisker Plot";
			this.chkBoxX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkBoxX.UseVisualStyleBackColor = true;
			this.chkBoxX.CheckedChanged += new System.EventHandler(this.chkBoxX_CheckedChanged);
			// 
			// chkBarVisible
			// 
			this.chkBarVisible.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkBarVisible.Location = new System.Drawing.Point(125, 7);
			this.chkBarVisible.Name = "chkBarVisible";
			this.chkBarVisible.Size = new System.Drawing.Size(131, 17);
			this.chkBarVisible.TabIndex = 15;
			this.chkBarVisible.Text = "Bar Graph";
			this.chkBarVisible.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkBarVisible.UseVisualStyleBackColor = true;
			this.chkBarVisible.CheckedChanged += new System.EventHandler(this.chkBarVisible_CheckedChanged);
			// 
			// chkVisible
			// 
			this.chkVisible.AutoSize = true;
			this.chkVisible.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkVisible.Location = new System.Drawing.Point(6, 7);
			this.chkVisible.Name = "chkVisible";
			this.chkVisible.Size = new System.Drawing.Size(56, 17);
			this.chkVisible.TabIndex = 14;
			this.chkVisible.Text = "Visible";
			this.chkVisible.UseVisualStyleBackColor = true;
			this.chkVisible.CheckedChanged += new System.EventHandler(this.chkVisible_CheckedChanged);
			// 
			// grpXAxisType
			// 
			this.grpXAxisType.Controls.Add(this.optBottomX);
			this.grpXAxisType.Controls.Add(this.optTopX);
			this.grpXAxisType.Location = new System.Drawing.Point(6, 54);
			this.grpXAxisType.Name = "grpXAxisType";
			this.grpXAxisType.Size = new System.Drawing.Size(115, 39);
			this.grpXAxisType.TabIndex = 42;
			this.grpXAxisType.TabStop = false;
			this.grpXAxisType.Text = "X Axis";
			// 
			// optBottomX
			// 
			this.optBottomX.AutoSize = true;
			this.optBottomX.Location = new System.Drawing.Point(56, 13);
			this.optBottomX.Name = "optBottomX";
			this.optBottomX.Size = new System.Drawing.Size(58, 17);
			this.optBottomX.TabIndex = 19;
			this.optBottomX.TabStop = true;
			this.optBottomX.Text = "Bottom";
			this.optBottomX.UseVisualStyleBackColor = true;
			this.optBottomX.CheckedChanged += new System.EventHandler(this.optBottomX_CheckedChanged);
			// 
			// optTopX
			// 
			this.optTopX.AutoSize = true;
			this.optTopX.Location = new System.Drawing.Point(6, 13);
			this.optTopX.Name = "optTopX";
			this.optTopX.Size = new System.Drawing.Size(44, 17);
			this.optTopX.TabIndex = 18;
			this.optTopX.TabStop = true;
			this.optTopX.Text = "Top";
			this.optTopX.UseVisualStyleBackColor = true;
			this.optTopX.CheckedChanged += new System.EventHandler(this.optTopX_CheckedChanged);
			// 
			// txtBadFlag
			// 
			this.txtBadFlag.Location = new System.Drawing.Point(202, 30);
			this.txtBadFlag.Name = "txtBadFlag";
			this.txtBadFlag.Size = new System.Drawing.Size(53, 20);
			this.txtBadFlag.TabIndex = 16;
			this.txtBadFlag.TextChanged += new System.EventHandler(this.txtBadFlag_TextChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(105, 30);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(94, 20);
			this.label6.TabIndex = 38;
			this.label6.Text = "Invalid Flag:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// TabPage7
			// 
			this.TabPage7.Controls.Add(this.optTransform);
			this.TabPage7.Controls.Add(this.tlMathX);
			this.TabPage7.Controls.Add(this.tlMathY);
			this.TabPage7.Controls.Add(this.optSerie);
			this.TabPage7.Location = new System.Drawing.Point(4, 22);
			this.TabPage7.Name = "TabPage7";
			this.TabPage7.Padding = new System.Windows.Forms.Padding(3);
			this.TabPage7.Size = new System.Drawing.Size(261, 124);
			this.TabPage7.TabIndex = 1;
			this.TabPage7.Text = "Math";
			this.TabPage7.UseVisualStyleBackColor = true;
			// 
			// tpFilter
			// 
			this.tpFilter.Controls.Add(this.btnRegress);
			this.tpFilter.Location = new System.Drawing.Point(4, 22);
			this.tpFilter.Name = "tpFilter";
			this.tpFilter.Padding = new System.Windows.Forms.Padding(3);
			this.tpFilter.Size = new System.Drawing.Size(261, 124);
			this.tpFilter.TabIndex = 2;
			this.tpFilter.Text = "Regression";
			this.tpFilter.UseVisualStyleBackColor = true;
			// 
			// btnRegress
			// 
			this.btnRegress.Location = new System.Drawing.Point(84, 51);
			this.btnRegress.Name = "btnRegress";
			this.btnRegress.Size = new System.Drawing.Size(93, 23);
			this.btnRegress.TabIndex = 25;
			this.btnRegress.Text = "Regression";
			this.btnRegress.UseVisualStyleBackColor = true;
			this.btnRegress.Click += new System.EventHandler(this.btnRegress_Click);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.LoadStyleToolStripMenuItem,
				this.SaveStyleToolStripMenuItem,
				this.SortSeriesToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(146, 70);
			// 
			// LoadStyleToolStripMenuItem
			// 
			this.LoadStyleToolStripMenuItem.Name = "LoadStyleToolStripMenuItem";
			this.LoadStyleToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
			this.LoadStyleToolStripMenuItem.Text = "Load Style";
			this.LoadStyleToolStripMenuItem.Click += new System.EventHandler(this.LoadStyleToolStripMenuItem_Click);
			// 
			// SaveStyleToolStripMenuItem
			// 
			this.SaveStyleToolStripMenuItem.Name = "SaveStyleToolStripMenuItem";
			this.SaveStyleToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
			this.SaveStyleToolStripMenuItem.Text = "Save Style";
			this.SaveStyleToolStripMenuItem.Click += new System.EventHandler(this.SaveStyleToolStripMenuItem_Click);
			// 
			// SortSeriesToolStripMenuItem
			// 
			this.SortSeriesToolStripMenuItem.Name = "SortSeriesToolStripMenuItem";
			this.SortSeriesToolStripMenuItem.Size = new System.Drawing.Size(145, 22);
			this.SortSeriesToolStripMenuItem.Text = "Remove Series";
			this.SortSeriesToolStripMenuItem.Click += new System.EventHandler(this.SortSeriesToolStripMenuItem_Click);
			// 
			// frmEVRALIXSeries
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(633, 441);
			this.Controls.Add(this.TabControl1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnDown);
			this.Controls.Add(this.btnUp);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEVRALIXSeries";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Series Properties";
			this.groupBox1.ResumeLayout(false);
			this.gbSymbol.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nbrSymbOutline)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nbrSymbolSkip)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nbrSymbolSize)).EndInit();
			this.gbLine.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nbrLineWidth)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.tlMathX.ResumeLayout(false);
			this.tlMathX.PerformLayout();
			this.tlMathY.ResumeLayout(false);
			this.tlMathY.PerformLayout();
			this.TabControl1.ResumeLayout(false);
			this.TabPage3.ResumeLayout(false);
			this.TabPage3.PerformLayout();
			this.grpYAxisType.ResumeLayout(false);
			this.grpYAxisType.PerformLayout();
			this.grpXAxisType.ResumeLayout(false);
			this.grpXAxisType.PerformLayout();
			this.TabPage7.ResumeLayout(false);
			this.TabPage7.PerformLayout();
			this.tpFilter.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// The components container holds only the context menu and m_toolTip. Child controls are
		/// disposed by Form's own Dispose in base.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// The numeric values must stay in step with the Tag strings on the math toolbar buttons,
		/// which are turned into this enum with Convert.ToInt32.
		/// </summary>
		public enum MathOperator : int
		{
			Assignment = 1,
			Addition = 2,
			Subtraction = 3,
			Multiply = 4,
			Division = 5,
		}

		/// <summary>
		/// Used on its own, it leaves m_list_series null and listBox1 empty, so handlers that loop
		/// over the selection find nothing to do.
		/// </summary>
		public frmEVRALIXSeries()
		{
			first_time = true;
			InitializeComponent();
		}

		#region "Init Value"

		/// <summary>
		/// Builds working copies of every series so edits can be discarded on Cancel; the caller's
		/// list is only written back by the OK handler. The legend is copied the same way and only
		/// pushed back on OK.
		/// </summary>
		public frmEVRALIXSeries(ref List<ChartSeries> m_series, ChartLegend legend) : this()
		{
			// Fresh list, so reordering or removing series here never changes the caller's list
			// until OK.
			m_list_series = new List<ChartSeries>();
			// Only a reference is kept; this object is written once, in cmd_OK_Click.
			current_legend_org = legend;
			// The copy is built with the same parent, location and dock, and SetProperties then
			// copies the rest of the source legend into it.
			current_legend = new ChartLegend(legend.Parent, legend.Location, legend.Dock);
			current_legend.SetProperties(legend, true, false);
			// Kept true through the copy and InitForm so control events raised while the form is
			// being filled do not write half-set values into the series.
			loading = true;
			// The caller's list object itself is stored. cmd_OK_Click later clears and refills it,
			// so the caller sees the result through its own variable.
			m_series_org = m_series;

			// One working series per caller series, kept in the caller's order so that positions
			// match the list box.
			foreach (ChartSeries m_chart_series in m_series)
			{
				ChartSeries m_chart_new = new ChartSeries();
				// The copy gets its own axis objects, built from the source's axis type and
				// visibility, before any properties are copied onto it.
				m_chart_new.XAxis = new ChartAxis(m_chart_series.Parent, m_chart_series.XAxis.Type, m_chart_series.XAxis.Visible);
				m_chart_new.YAxis = new ChartAxis(m_chart_series.Parent, m_chart_series.YAxis.Type, m_chart_series.YAxis.Visible);
				// Parent is taken from the source series, so the axis handlers and the nSeries
				// counts below reach the chart that the source series belongs to.
				m_chart_new.Parent = m_chart_series.Parent;
				// Set_Properties is called both before and after the axis values are copied, so
				// properties that depend on the axes are applied again once the axes hold the
				// source values.
				m_chart_new.Set_Properties(m_chart_series, true);
				m_chart_new.XAxis.SetValues(m_chart_series.XAxis);
				m_chart_new.YAxis.SetValues(m_chart_series.YAxis);
				m_chart_new.Set_Properties(m_chart_series, true);
				// The point list is assigned by reference, not cloned, so math applied to a
				// working copy changes the caller's points even if the dialog is cancelled.
				m_chart_new.Points = m_chart_series.Points;
				// Recomputes Xmin, Xmax, Ymin and Ymax from the points, which SetPropForm shows in
				// the range boxes and the axis handlers use to scale.
				m_chart_new.UpdateMinMax();
				// Title is copied again after Set_Properties, so the copy shows the source title
				// in the list box.
				m_chart_new.Title = m_chart_series.Title;
				// Adding in loop order keeps working index k paired with caller index k until the
				// user reorders.
				m_list_series.Add(m_chart_new);
				// The copy is the key, and cmd_OK_Click uses it to find the caller series. A copy
				// removed from m_list_series stays in this map but is never looked up.
				m_original[m_chart_new] = m_chart_series;
			}
			// Binding while loading is true, so any selection events it raises are ignored by
			// listBox1_SelectedIndexChanged.
			listBox1.DataSource = m_list_series;

			// Counts the visible series per dock side on the parent chart's axes. The counts are
			// added to whatever nSeries already holds, so opening the dialog twice raises them
			// twice.
			foreach (ChartSeries chartSeries in m_list_series)
			{
				// A non-short-circuit & is used, so both operands are always evaluated; the result
				// is the same as && here because both sides are plain comparisons.
				if (chartSeries.Visible == true
					& chartSeries.YDockType == DockStyle.Right)
					chartSeries.Parent.RightAxis.nSeries = chartSeries.Parent.RightAxis.nSeries + 1;
				// The four tests are independent, so a visible series adds one to a Y-side count
				// and one to an X-side count. For example, a series docked Left and Bottom adds 1
				// to LeftAxis and 1 to BottomAxis.
				if (chartSeries.Visible == true
					& chartSeries.YDockType == DockStyle.Left)
					chartSeries.Parent.LeftAxis.nSeries = chartSeries.Parent.LeftAxis.nSeries + 1;
				if (chartSeries.Visible == true
					& chartSeries.XDockType == DockStyle.Top)
					chartSeries.Parent.TopAxis.nSeries = chartSeries.Parent.TopAxis.nSeries + 1;
				if (chartSeries.Visible == true
					& chartSeries.XDockType == DockStyle.Bottom)
					chartSeries.Parent.BottomAxis.nSeries = chartSeries.Parent.BottomAxis.nSeries + 1;
			}

			// Fills the two style combos before any series is shown, so SetPropForm can set their
			// SelectedIndex.
			InitForm();

			// Cleared before the first selection so listBox1_SelectedIndexChanged is not skipped
			// by its loading guard.
			loading = false;
			// With no series there is nothing to select, and tooltips are never set up in this
			// case.
			if (this.listBox1.Items.Count < 1)
			{
				// The constructor ends here with controls at their designer defaults.
				return;
			}
			// With loading now false, this assignment and the call below both go through
			// listBox1_SelectedIndexChanged, which sets loading again around SetPropForm.
			listBox1.SelectedIndex = 0;
			// Called by hand with null arguments so the controls are filled even if setting
			// SelectedIndex to 0 raised no change event.
			listBox1_SelectedIndexChanged(null, null);
			// Reached only when there is at least one series.
			SetToolTips();
		}

		/// <summary>
		/// Builds a new ToolTip each call rather than using m_toolTip. The constructor calls it
		/// once, after the first series is shown.
		/// </summary>
		private void SetToolTips()
		{
			// Create the ToolTip and associate with the Form container.
			ToolTip toolTip1 = new ToolTip();

			toolTip1.SetToolTip(this.txtTitle, "Description used for legend");
			toolTip1.SetToolTip(this.btnUp, "Move selection up");
			toolTip1.SetToolTip(this.btnDown, "Move selection down");
			toolTip1.SetToolTip(this.chkVisible, "If series should be visible");
			toolTip1.SetToolTip(this.chkBoxX, "Whisker plot");
			toolTip1.SetToolTip(this.btnMathAll, "Perform math function on all series");
			toolTip1.SetToolTip(this.chkBarVisible, "Bar graph instead of points");
			toolTip1.SetToolTip(this.txtBadFlag, "Any points with this value will not plot Default=-999  Set=[empty] for none");
			toolTip1.SetToolTip(this.optBottomX, "Plot series on the bottom X axis");
			toolTip1.SetToolTip(this.optLeftY, "Plot series on the left Y axis");
			toolTip1.SetToolTip(this.optRightY, "Plot series on the right Y axis");
			toolTip1.SetToolTip(this.optTopX, "Plot series on the top X axis");
			toolTip1.SetToolTip(this.chkSkipSymbolLine, "show and skip symbols");
			toolTip1.SetToolTip(this.nbrSymbolSkip, "number of symbols to skip");
		}

		/// <summary>
		/// Line style items are added in a fixed order: index 0 is "None" and index n maps to
		/// DashStyle n-1. The draw and apply code depends on that offset, so new entries must go at
		/// the end.
		/// </summary>
		private void InitForm()
		{
			// Clearing first keeps repeated calls from adding a second set of items and shifting
			// nothing else.
			cmbLineStyle.Items.Clear();
			cmbLineStyle.Items.Add("None");
			cmbLineStyle.Items.Add("Solid");
			cmbLineStyle.Items.Add("Dash");
			cmbLineStyle.Items.Add("Dot");
			cmbLineStyle.Items.Add("DashDot");
			cmbLineStyle.Items.Add("DashDotDot");

			// The symbol combo index is cast straight to SymbolStyle elsewhere, so this list must
			// stay in the enum's order.
			cmbStyleBox.DataSource = Utilities.GetDescriptionOfType(typeof(SymbolStyle));
		}

		/// <summary>
		/// Copies one series into the controls. The caller sets loading, so the change handlers
		/// fired by these assignments do not write back to the selected series.
		/// </summary>
		private void SetPropForm(ChartSeries lSerie)
		{
			// Skip count is capped at Points.Count - 1. A series with zero points gives a maximum
			// of -1, and NumericUpDown then raises Minimum to -1 as well.
			nbrSymbolSkip.Maximum = lSerie.Points.Count - 1;
			// Clamped to the new maximum because assigning a Value above Maximum throws
			// ArgumentOutOfRangeException.
			nbrSymbolSkip.Value = lSerie.SkipPoints > nbrSymbolSkip.Maximum ? nbrSymbolSkip.Maximum : lSerie.SkipPoints;
			// This assignment and the ones after it raise CheckedChanged and TextChanged events.
			// The handlers return because loading is already true when
			// listBox1_SelectedIndexChanged calls this method.
			chkSkipSymbolLine.Checked = lSerie.IsSkipSymb;
			// The hidden Transform radio holds bTranform, so cmdOK_Click can copy it back
			// unchanged.
			optTransform.Checked = lSerie.bTranform;
			chkBarVisible.Checked = lSerie.ShowBar;
			// Shown with float's default ToString, so a flag of -999 appears as "-999".
			txtBadFlag.Text = lSerie.InvalidFlag.ToString();
			txtTitle.Text = lSerie.Title;
			// When the chart has no primary X axis, the X range boxes keep the text of the series
			// shown before.
			if (lSerie.Parent.PrimaryXAxis() != null)
			{
				// Ranges are shown in the primary axis' display units, not the model units the
				// series stores. The same conversion is used for every series, whatever axis it is
				// docked on.
				this.txtXMin.Text = lSerie.Parent.PrimaryXAxis().ModelUnits.ConvertTo(lSerie.Xmin, lSerie.Parent.PrimaryXAxis().DisplayUnits).ToString();
				this.txtXMax.Text = lSerie.Parent.PrimaryXAxis().ModelUnits.ConvertTo(lSerie.Xmax, lSerie.Parent.PrimaryXAxis().DisplayUnits).ToString();
			}
			if (lSerie.Parent.PrimaryYAxis() != null)
			{
				this.txtYMin.Text = lSerie.Parent.PrimaryYAxis().ModelUnits.ConvertTo(lSerie.Ymin, lSerie.Parent.PrimaryYAxis().DisplayUnits).ToString();
				this.txtYMax.Text = lSerie.Parent.PrimaryYAxis().ModelUnits.ConvertTo(lSerie.Ymax, lSerie.Parent.PrimaryYAxis().DisplayUnits).ToString();
			}
			// Visible is shown for this series only; when several are selected, editing the box
			// applies to all of them.
			chkVisible.Checked = lSerie.Visible;
			chkBoxX.Checked = lSerie.isBoxW2;
			// The caller has already set loading, and listBox1_SelectedIndexChanged clears it
			// after this method returns.
			loading = true;
			// Anything other than Right is shown as Left, and anything other than Top as Bottom,
			// so each radio pair always has one button checked.
			optLeftY.Checked = !(lSerie.YDockType == DockStyle.Right);
			optRightY.Checked = lSerie.YDockType == DockStyle.Right;
			optTopX.Checked = lSerie.XDockType == DockStyle.Top;
			optBottomX.Checked = !(lSerie.XDockType == DockStyle.Top);
			// Only ShowLine and ShowSymbol are copied into these boxes. The symbol and line style
			// controls are filled later through listBox1_Update.
			cmdLine.Checked = lSerie.ShowLine;
			chkSymbol.Checked = lSerie.ShowSymbol;
			// The txtSymbSkip box sits next to the "Number of Points" label and is filled with the
			// point count, not a skip value.
			txtSymbSkip.Text = lSerie.Points.Count.ToString();
			// Shown one-based, so the first item in the list shows 1. With several items selected,
			// SelectedIndex is the first selected one.
			txtIndex.Text = (listBox1.SelectedIndex + 1).ToString();
			// listBox1_Update runs the symbol and line setters while loading is still set, so the
			// style handlers do not write back to the selected series.
			listBox1_Update(current_series);
		}

		/// <summary>
		/// Moves each selected series up one place. A series already at the top wraps to the
		/// bottom: its index is set to Count + 1, so it is inserted at Count. For example, with 4
		/// series and index 0 selected, it is removed (Count 3) and inserted at 3.
		/// </summary>
		private void MoveSelectionUp()
		{
			// Shared loop counter for the copy, move and reselect passes.
			int kk;
			if (loading == true)
			{
				return;
			}
			// Sized from the selection count, so an empty selection makes every loop below do
			// nothing apart from the rebind.
			int[] selectedIndex = new int[listBox1.SelectedIndices.Count];
			// Indices are copied before the list is changed, because SelectedIndices follows the
			// list box and changes as items move.
			for (kk = 0; kk < selectedIndex.Length; kk++)
			{
				selectedIndex[kk] = listBox1.SelectedIndices[kk];
			}
			// SelectedIndices comes in ascending order, so moving the upper items first leaves the
			// positions of later items valid. For example, with items 1 and 2 selected, item 1
			// moves to 0 and then item 2 moves to 1.
			for (kk = 0; kk < selectedIndex.Length; kk++)
			{
				// current_series is left pointing at the last series moved.
				current_series = m_list_series[selectedIndex[kk]];
				m_list_series.Remove(current_series);
				if (selectedIndex[kk] < 1)
				{
					selectedIndex[kk] = m_list_series.Count + 1;
				}
				// A normal move removes the item at k and inserts it at k-1. For example, the item
				// at 2 is inserted at 1, so it swaps places with the item that was above it.
				m_list_series.Insert(selectedIndex[kk] - 1, current_series);
				// The stored index now points at the new position, and it is used to reselect the
				// item after rebinding.
				selectedIndex[kk] -= 1;
			}
			// The data source is cleared and set again because List<T> raises no change
			// notifications, so the list box would not redraw the new order otherwise.
			listBox1.DataSource = null;
			listBox1.DataSource = m_list_series;
			listBox1.ClearSelected();
			// Set again before indices are re-added, because adding several SelectedIndices needs
			// a multi-select mode.
			listBox1.SelectionMode = SelectionMode.MultiExtended;
			for (kk = 0; kk < selectedIndex.Length; kk++)
			{
				// Each Add can raise SelectedIndexChanged, and with loading false the controls are
				// refilled from the first selected series.
				listBox1.SelectedIndices.Add(selectedIndex[kk]);
			}
		}

		/// <summary>
		/// Mirrors MoveSelectionUp but walks the selection from the end so moving one item does not
		/// shift the next one still to be moved. The last series wraps to index 0 through the -1
		/// sentinel.
		/// </summary>
		private void MoveSelectionDown()
		{
			int kk;
			if (loading == true)
			{
				return;
			}
			// Indices are copied before the list changes, for the same reason as in
			// MoveSelectionUp.
			int[] selectedIndex = new int[listBox1.SelectedIndices.Count];
			for (kk = 0; kk < selectedIndex.Length; kk++)
			{
				selectedIndex[kk] = listBox1.SelectedIndices[kk];
			}
			// Walking from the end means a lower selected item does not shift the position of a
			// higher one still waiting to move.
			for (kk = selectedIndex.Length - 1; kk >= 0; kk--)
			{
				current_series = m_list_series[selectedIndex[kk]];
				m_list_series.Remove(current_series);
				// After removal, Count is one less than before, so the test matches only the item
				// that was last. For example, with 4 series the item at 3 is removed, Count
				// becomes 3, and it is inserted at 0.
				if (selectedIndex[kk] >= m_list_series.Count)
				{
					selectedIndex[kk] = -1;
				}
				// For a middle item, the one at k is inserted at k+1. For example, with 4 series
				// the item at 1 goes to 2.
				m_list_series.Insert(selectedIndex[kk] + 1, current_series);
				selectedIndex[kk] += 1;
			}
			listBox1.DataSource = null;
			listBox1.DataSource = m_list_series;
			listBox1.ClearSelected();
			listBox1.SelectionMode = SelectionMode.MultiExtended;
			for (kk = 0; kk < selectedIndex.Length; kk++)
			{
				// Each Add may refill the controls through listBox1_SelectedIndexChanged, just as
				// in MoveSelectionUp.
				listBox1.SelectedIndices.Add(selectedIndex[kk]);
			}
		}

		#endregion
		#region "Control Events"

		/// <summary>
		/// Applies the shared control values to every selected series. Axis docking and autoscale
		/// are only reworked while first_time is true; nothing shown here ever clears that flag.
		/// </summary>
		private void cmdOK_Click(System.Object sender, System.EventArgs e)
		{
			// Loop index over the current selection.
			int i;
			if (loading == true)
			{
				return;
			}
			// Only the selected series are changed, so unselected series keep whatever their own
			// handlers set.
			for (i = 0; i < listBox1.SelectedIndices.Count; i++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[i]];
				if (current_series != null)
				{
					// The shared check boxes are copied onto each selected series, so every one of
					// them ends up with the same flags.
					current_series.Visible = chkVisible.Checked;
					current_series.bTranform = optTransform.Checked;
					current_series.ShowBar = chkBarVisible.Checked;
					// An unparsable flag text, such as an empty box, leaves the current flag in place.
					if (float.TryParse(txtBadFlag.Text, out var val))
						current_series.InvalidFlag = val;
					// The pen and symbol fields are pointed at this series' own objects; nothing
					// in this loop reads them afterwards.
					linepen = current_series.LineStyle;
					symbol = current_series.Symbol;
					current_series.isBoxW2 = chkBoxX.Checked;
					current_series.ShowLine = cmdLine.Checked;
					current_series.ShowSymbol = chkSymbol.Checked;
					// Hidden series skip axis docking and scaling entirely, so their axes keep the
					// ranges they already had.
					if (first_time && (current_series.Visible))
					{
						// The two radios form one group: anything not Right is docked Left. The X
						// block below treats Top and Bottom the same way.
						if (optRightY.Checked)
						{
							current_series.YDockType = DockStyle.Right;
							if (current_series.Parent.RightAxis.AutoScale)
							{
								// The first series on an axis (nSeries 0) sets MinVal and MaxVal
								// outright. Later series only widen the range, for example 0..10
								// widened by a series spanning -5..3 gives -5..10.
								if (current_series.Parent.RightAxis.nSeries == 0 || current_series.Parent.RightAxis.MinVal > current_series.Ymin)
									current_series.Parent.RightAxis.MinVal = current_series.Ymin;
								if (current_series.Parent.RightAxis.nSeries == 0 || current_series.Parent.RightAxis.MaxVal < current_series.Ymax)
									current_series.Parent.RightAxis.MaxVal = current_series.Ymax;
								// nSeries is raised only from 0 to 1 here, so it records that the
								// axis has at least one series rather than counting every series.
								if (current_series.Parent.RightAxis.nSeries == 0)
									current_series.Parent.RightAxis.nSeries = 1;
								if (!current_series.Parent.RightAxis.Title.Visible)
									current_series.Parent.RightAxis.Title.Visible = true;
							}
						}
						else
						{
							current_series.YDockType = DockStyle.Left;
							if (current_series.Parent.LeftAxis.AutoScale)
							{
								if (current_series.Parent.LeftAxis.nSeries == 0 || current_series.Parent.LeftAxis.MinVal > current_series.Ymin)
									current_series.Parent.LeftAxis.MinVal = current_series.Ymin;
								if (current_series.Parent.LeftAxis.nSeries == 0 || current_series.Parent.LeftAxis.MaxVal < current_series.Ymax)
									current_series.Parent.LeftAxis.MaxVal = current_series.Ymax;
								if (current_series.Parent.LeftAxis.nSeries == 0)
									current_series.Parent.LeftAxis.nSeries = 1;
								if (!current_series.Parent.LeftAxis.Title.Visible)
									current_series.Parent.LeftAxis.Title.Visible = true;
							}
						}
						// X docking follows the same widen-only rule, using Xmin and Xmax and the
						// top or bottom axis.
						if (optTopX.Checked)
						{
							current_series.XDockType = DockStyle.Top;
							if (current_series.Parent.TopAxis.AutoScale)
							{
								if (current_series.Parent.TopAxis.nSeries == 0 || current_series.Parent.TopAxis.MinVal > current_series.Xmin)
									current_series.Parent.TopAxis.MinVal = current_series.Xmin;
								if (current_series.Parent.TopAxis.nSeries == 0 || current_series.Parent.TopAxis.MaxVal < current_series.Xmax)
									current_series.Parent.TopAxis.MaxVal = current_series.Xmax;
								if (current_series.Parent.TopAxis.nSeries == 0)
									current_series.Parent.TopAxis.nSeries = 1;
								if (!current_series.Parent.TopAxis.Title.Visible)
									current_series.Parent.TopAxis.Title.Visible = true;
							}
						}
						else
						{
							current_series.XDockType = DockStyle.Bottom;
							if (current_series.Parent.BottomAxis.AutoScale)
							{
								if (current_series.Parent.BottomAxis.nSeries == 0 || current_series.Parent.BottomAxis.MinVal > current_series.Xmin)
									current_series.Parent.BottomAxis.MinVal = current_series.Xmin;
								if (current_series.Parent.BottomAxis.nSeries == 0 || current_series.Parent.BottomAxis.MaxVal < current_series.Xmax)
									current_series.Parent.BottomAxis.MaxVal = current_series.Xmax;
								if (current_series.Parent.BottomAxis.nSeries == 0)
									current_series.Parent.BottomAxis.nSeries = 1;
								if (!current_series.Parent.BottomAxis.Title.Visible)
									current_series.Parent.BottomAxis.Title.Visible = true;
							}
						}
						// The axis title is replaced by the series' own axis title, so the last
						// selected series on an axis decides the title shown.
						if (current_series.YDockType == DockStyle.Left)
						{
							// The chosen axis is made visible and given the matching dock type,
							// whether or not autoscale ran above.
							current_series.Parent.LeftAxis.Type = DockStyle.Left;
							current_series.Parent.LeftAxis.Visible = true;
							if (current_series.YAxis != null)
								current_series.Parent.LeftAxis.Title = current_series.YAxis.Title;
						}
						if (current_series.YDockType == DockStyle.Right)
						{
							current_series.Parent.RightAxis.Type = DockStyle.Right;
							current_series.Parent.RightAxis.Visible = true;
							if (current_series.YAxis != null)
								current_series.Parent.RightAxis.Title = current_series.YAxis.Title;
						}
						if (current_series.XDockType == DockStyle.Bottom)
						{
							current_series.Parent.BottomAxis.Type = DockStyle.Bottom;
							current_series.Parent.BottomAxis.Visible = true;
							if (current_series.XAxis != null)
								current_series.Parent.BottomAxis.Title = current_series.XAxis.Title;
						}
						if (current_series.XDockType == DockStyle.Top)
						{
							current_series.Parent.TopAxis.Type = DockStyle.Top;
							current_series.Parent.TopAxis.Visible = true;
							if (current_series.XAxis != null)
								current_series.Parent.TopAxis.Title = current_series.XAxis.Title;
						}
					}
				}
			}
			// The data source is set again so changed titles and visibility show in the list.
			this.listBox1.DataSource = null;
			// Rebinding can reset the selection, but the OK path that follows reads only the list,
			// not the selection.
			this.listBox1.DataSource = m_list_series;
		}

		/// <summary>
		/// OK handler. It first applies the controls to the selection, then publishes the working
		/// list and legend.
		/// </summary>
		private void cmd_OK_Click(object sender, EventArgs e)
		{
			// If loading is still set, nothing is written back, but btnOK's DialogResult still
			// closes the form.
			if (loading == true)
			{
				return;
			}
			// Controls are applied first, so the selected series hold the values on screen before
			// they are copied out.
			cmdOK_Click(sender, e);
			// Each working series is copied back onto the caller's series it was made from, and the
			// caller's list takes the working order; series removed here leave it. The caller's
			// ref list variable is not replaced, only its contents are updated.
			m_series_org.Clear();
			for (int kk = 0; kk < m_list_series.Count; kk++)
			{
				// Every series in m_list_series was added to m_original by the constructor, so
				// this lookup finds an entry for each one.
				ChartSeries org = m_original[m_list_series[kk]];
				// Title is set before Set_Properties, in the same order the constructor uses when
				// it makes the copy.
				org.Title = m_list_series[kk].Title;
				org.Set_Properties(m_list_series[kk], true);
				m_series_org.Add(org);
			}
			// Pushes the working legend, with any edits made in the legend dialog, back to the
			// caller's legend.
			current_legend_org.SetProperties(current_legend, true, false);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
		}

		private void cmd1Up_Click(System.Object sender, System.EventArgs e)
		{
			// MoveSelectionUp has its own loading check, so this handler does not need one.
			MoveSelectionUp();
		}

		private void cmd1Down_Click(System.Object sender, System.EventArgs e)
		{
			if (loading == true)
			{
				return;
			}
			MoveSelectionDown();
		}

		/// <summary>
		/// Applies one operator and constant to every X (bYVal false) or Y value of a series, then
		/// recomputes the min and max. An empty series is left unchanged.
		/// </summary>
		public static void MathManipulation(ChartSeries series, MathOperator opt, double value, bool bYVal)
		{
			// Holds the current X or Y value for one point, then its new value.
			double lVal;
			// Returns before the wait cursor is set, so an empty series never leaves the cursor
			// stuck.
			if (series.Points.Count == 0)
				return;

			// Set only after the empty check, and reset at the end even when the catch below runs.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			try
			{
				// Points are visited in order and replaced one at a time, so an exception partway
				// through leaves the earlier points changed.
				for (int i = 0; i < series.Points.Count; i++)
				{
					if (bYVal)
					{
						// Each value goes through its string form and is parsed back, with 0 as
						// the fallback, so a value that does not round-trip becomes 0.
						lVal = Utilities.ParseDbl(series.Points[i].Y.ToString(), 0, "");
					}
					else
					{
						lVal = Utilities.ParseDbl(series.Points[i].X.ToString(), 0, "");
					}
					// For example, with value 2 and Y = 5: Assignment gives 2, Addition 7,
					// Subtraction 3, Multiply 10, Division 2.5.
					switch (opt)
					{
						case MathOperator.Assignment:
							lVal = value;
							break;
						case MathOperator.Addition:
							lVal = lVal + value;
							break;
						case MathOperator.Subtraction:
							lVal = lVal - value;
							break;
						case MathOperator.Multiply:
							lVal = lVal * (double)value;
							break;
						// Dividing by 0 does not throw for double; it gives Infinity or NaN, and
						// those are stored in the points.
						case MathOperator.Division:
							lVal = (double)(lVal / value);
							break;
					}
					if (bYVal)
					{
						// The point is replaced with a new DataPoint that keeps the other
						// coordinate.
						series.Points[i] = new DataPoint(series.Points[i].X, lVal);
					}
					else
					{
						series.Points[i] = new DataPoint(lVal, series.Points[i].Y);
					}
				}
				// Skipped if any point throws, because the empty catch swallows it. Points already
				// changed stay changed, but the min and max are not recomputed.
				series.UpdateMinMax();
			}
			catch
			{
			}

			// Runs after both the normal path and the swallowed exception.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		private void cmd_MathY_Click(System.Object sender, System.EventArgs e)
		{
			// Both math handlers return while loading is set, like the other handlers.
			if (loading == true)
			{
				return;
			}
			// The button's Tag holds the MathOperator number set in the designer (1 to 5); a Tag
			// outside that range falls through the switch and only re-stores each value.
			MathOperator lOperator = (MathOperator)Convert.ToInt32(((ToolStripButton)sender).Tag);
			try
			{
				// Text that cannot be parsed gives 0, so for example Division with bad input
				// divides by zero.
				double lValue = Utilities.ParseDbl(ToolStripTextBox2.Text, 0, "");

				// Only the first selected series (SelectedItem) is changed, even with more than
				// one selected.
				current_series = (ChartSeries)listBox1.SelectedItem;
				if (current_series != null)
				{
					// Y is changed because the last argument is true.
					MathManipulation(current_series, lOperator, lValue, true);
					// Refreshes the range boxes from the recalculated min and max.
					listBox1_SelectedIndexChanged(sender, e);
				}
			}
			catch
			{
			}
		}

		private void cmd_MathX_Click(System.Object sender, System.EventArgs e)
		{
			if (loading == true)
			{
				return;
			}
			// Same as cmd_MathY_Click, but it reads the X box, ToolStripTextBox1, and changes X
			// values. With the box's default text "1", Multiply and Division leave the values as
			// they were.
			MathOperator lOperator = (MathOperator)Convert.ToInt32(((ToolStripButton)sender).Tag);
			try
			{
				double lValue = Utilities.ParseDbl(ToolStripTextBox1.Text, 0, "");

				current_series = (ChartSeries)listBox1.SelectedItem;
				if (current_series != null)
				{
					// Passing false makes MathManipulation change X and keep Y.
					MathManipulation(current_series, lOperator, lValue, false);
					// Called to refresh the X range boxes from the new min and max.
					listBox1_SelectedIndexChanged(sender, e);
				}
			}
			catch
			{
			}
		}

		private void optTransform_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (loading == true)
			{
				return;
			}
			// Both radios are hidden in the designer, so they change only through code, such as
			// SetPropForm, which runs while loading is set and so returns early here.
			if (optTransform.Checked)
			{
				tlMathX.Visible = true;
			}
		}

		private void optSerie_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (loading == true)
			{
				return;
			}
			// The two radios share TabPage7, so checking one unchecks the other, and only the
			// newly checked one acts.
			if (optSerie.Checked)
			{
				tlMathX.Visible = false;
			}
		}

		private void LoadStyleToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			if (loading == true)
			{
				return;
			}
			try
			{
				OpenFileDialog openDialog = new OpenFileDialog();
				openDialog.Filter = "INI Files *.ini|*.ini";
				openDialog.Title = "Open/Load Style";
				// The dialog starts in the working folder, which SaveStyleToolStripMenuItem_Click
				// updates after a save.
				openDialog.InitialDirectory = FolderSettings.GetWorkingFolder("");

				// The dialog result is not checked. A cancelled dialog leaves FileName empty, so
				// the empty-name test is what skips the load.
				openDialog.ShowDialog(this);
				if (openDialog.FileName != "")
				{
					// The using block disposes the IniFile once every section has been read.
					using (IniFile ini = new IniFile(openDialog.FileName))
					{
						// Only as many sections as there are series are read. Extra sections in
						// the file are ignored, and the controls are not refreshed here, so they
						// show the loaded values only after the next selection change.
						for (int kk = 0; kk < m_list_series.Count; kk++)
						{
							// Section names are "Series# 1", "Series# 2", and so on, matched by
							// list position; the file must use the same numbering the save writes.
							m_list_series[kk].ReadIniFile(ini, "Series# " + (kk + 1).ToString(), "", false);
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void SaveStyleToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (loading == true)
			{
				return;
			}
			try
			{
				SaveFileDialog saveDialog = new SaveFileDialog();
				saveDialog.Filter = "INI Files *.ini|*.ini";
				saveDialog.Title = "Save Style";
				// Save starts in the model folder's EVRALIX subfolder, unlike Load, which starts
				// in the working folder.
				saveDialog.InitialDirectory = Path.Combine(FolderSettings.ModelFolder, "EVRALIX");
				saveDialog.ShowDialog(this);
				// This text is placed inside the "[Dataset ...]" header written below.
				var bufferedMessage = "#EVRALIX Dataset File V1.0";
				if (saveDialog.FileName != "")
				{
					// Stores the folder of the saved file as the working folder, where the next
					// Load dialog opens.
					FolderSettings.SetWorkingFolder(Path.GetDirectoryName(saveDialog.FileName));
					try
					{
						// A StreamWriter built from a path overwrites any existing file.
						using (StreamWriter outputFile = new StreamWriter(saveDialog.FileName))
						{
							// The header is written as "[Dataset #EVRALIX Dataset File V1.0]"
							// on one line.
							outputFile.WriteLine(@"[Dataset " + bufferedMessage + "]");
							for (int kk = 0; kk < m_list_series.Count; kk++)
							{
								// Sections are numbered from 1 in the working list order, which is
								// the numbering Load expects.
								m_list_series[kk].WriteIniFile(outputFile, "Series# " + (kk + 1).ToString());
							}
						}
					}
					catch (Exception exc)
					{
						// File write errors go through this handler; errors from the dialog itself
						// reach the outer catch.
						CommonLib.ShowReadWriteFileError(saveDialog.FileName, exc, true);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Despite the name, this removes the selected series from the working list. The parent
		/// axes' nSeries counts are not lowered.
		/// </summary>
		private void SortSeriesToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			if (loading == true)
			{
				return;
			}
			// Collects the series objects themselves, so each one is removed by reference rather
			// than by position.
			List<ChartSeries> m_series = new List<ChartSeries>();
			// The series objects are collected first, because removing by index while reading
			// SelectedIndices would shift the remaining indices.
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				m_series.Add(m_list_series[listBox1.SelectedIndices[kk]]);
			}
			foreach (ChartSeries z in m_series)
			{
				m_list_series.Remove(z);
			}

			listBox1.DataSource = null;
			// Rebinding is needed for the removal to show, because List<T> raises no change
			// notifications.
			listBox1.DataSource = m_list_series;
		}

		private void listBox1_MouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		private void listBox1_MouseUp(object sender, MouseEventArgs e)
		{
			if (loading)
			{
				return;
			}
			// Only a right-button release opens the menu, placed at the click point in list box
			// coordinates. The menu actions use whatever is selected at that moment.
			if (e.Button == MouseButtons.Right)
			{
				contextMenuStrip1.Show(listBox1, new Point(e.X, e.Y));
			}
		}

		private void LegendButton_Click(System.Object sender, System.EventArgs e)
		{
			// Uses the same loading guard as the other handlers.
			if (loading)
				return;
			// The dialog is given the working legend copy, so its changes reach the caller only if
			// OK is pressed here.
			frmChartLegend lLeg = new frmChartLegend(current_legend);
			// Centres the legend dialog over this form before it is shown modally.
			Utilities.SetControlCenter(this, lLeg);
			lLeg.ShowDialog(this);
		}

		private void chkVisible_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (loading == true)
			{
				return;
			}
			// Visibility changes here do not touch the axes' nSeries counts or ranges; only
			// cmdOK_Click and the axis radios do that.
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					current_series.Visible = chkVisible.Checked;
				}
			}
		}

		private void chkBarVisible_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (loading == true)
			{
				return;
			}
			// Like the other check boxes, the new state goes to every selected series at once.
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					current_series.ShowBar = chkBarVisible.Checked;
				}
			}
		}

		private void optTopX_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			// Changing a radio pair raises CheckedChanged on both buttons, and the !Checked test
			// lets only the newly checked one act.
			if (loading == true || !optTopX.Checked)
			{
				return;
			}
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					current_series.XDockType = DockStyle.Top;
					// Scaling uses the same widen-only rule as cmdOK_Click. For example, an axis
					// at 0..10 with nSeries 1 and a series over 2..12 becomes 0..12.
					if (current_series.Parent.TopAxis.AutoScale)
					{
						// The top X axis is scaled here from the series' X range, as the bottom
						// axis handler does.
						if (current_series.Parent.TopAxis.nSeries == 0 || current_series.Parent.TopAxis.MinVal > current_series.Xmin)
							current_series.Parent.TopAxis.MinVal = current_series.Xmin;
						if (current_series.Parent.TopAxis.nSeries == 0 || current_series.Parent.TopAxis.MaxVal < current_series.Xmax)
							current_series.Parent.TopAxis.MaxVal = current_series.Xmax;
						if (current_series.Parent.TopAxis.nSeries == 0)
							current_series.Parent.TopAxis.nSeries = 1;
						if (!current_series.Parent.TopAxis.Title.Visible)
							current_series.Parent.TopAxis.Title.Visible = true;
					}
				}
			}
		}

		private void optBottomX_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			// Same guard as for Top, so unchecking Bottom does nothing here.
			if (loading == true || !optBottomX.Checked)
			{
				return;
			}
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					current_series.XDockType = DockStyle.Bottom;
					if (current_series.Parent.BottomAxis.AutoScale)
					{
						if (current_series.Parent.BottomAxis.nSeries == 0 || current_series.Parent.BottomAxis.MinVal > current_series.Xmin)
							current_series.Parent.BottomAxis.MinVal = current_series.Xmin;
						if (current_series.Parent.BottomAxis.nSeries == 0 || current_series.Parent.BottomAxis.MaxVal < current_series.Xmax)
							current_series.Parent.BottomAxis.MaxVal = current_series.Xmax;
						if (current_series.Parent.BottomAxis.nSeries == 0)
							current_series.Parent.BottomAxis.nSeries = 1;
						if (!current_series.Parent.BottomAxis.Title.Visible)
							current_series.Parent.BottomAxis.Title.Visible = true;
					}
				}
			}
		}

		private void optLeftY_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			// Returns for the button being unchecked, so only the newly checked Left button runs
			// the loop.
			if (loading == true || !optLeftY.Checked)
			{
				return;
			}
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					// Sets YDockType to Left and scales the left axis from the Y range.
					current_series.YDockType = DockStyle.Left;
					if (current_series.Parent.LeftAxis.AutoScale)
					{
						if (current_series.Parent.LeftAxis.nSeries == 0 || current_series.Parent.LeftAxis.MinVal > current_series.Ymin)
							current_series.Parent.LeftAxis.MinVal = current_series.Ymin;
						if (current_series.Parent.LeftAxis.nSeries == 0 || current_series.Parent.LeftAxis.MaxVal < current_series.Ymax)
							current_series.Parent.LeftAxis.MaxVal = current_series.Ymax;
						if (current_series.Parent.LeftAxis.nSeries == 0)
							current_series.Parent.LeftAxis.nSeries = 1;
						if (!current_series.Parent.LeftAxis.Title.Visible)
							current_series.Parent.LeftAxis.Title.Visible = true;
					}
				}
			}
		}

		private void optRightY_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			// Returns for the button being unchecked, so only the newly checked Right button runs
			// the loop.
			if (loading == true || !optRightY.Checked)
			{
				return;
			}
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					// Sets YDockType to Right and scales the right axis from the Y range.
					current_series.YDockType = DockStyle.Right;
					if (current_series.Parent.RightAxis.AutoScale)
					{
						if (current_series.Parent.RightAxis.nSeries == 0 || current_series.Parent.RightAxis.MinVal > current_series.Ymin)
							current_series.Parent.RightAxis.MinVal = current_series.Ymin;
						if (current_series.Parent.RightAxis.nSeries == 0 || current_series.Parent.RightAxis.MaxVal < current_series.Ymax)
							current_series.Parent.RightAxis.MaxVal = current_series.Ymax;
						if (current_series.Parent.RightAxis.nSeries == 0)
							current_series.Parent.RightAxis.nSeries = 1;
						if (!current_series.Parent.RightAxis.Title.Visible)
							current_series.Parent.RightAxis.Title.Visible = true;
					}
				}
			}
		}

		private void txtBadFlag_TextChanged(System.Object sender, System.EventArgs e)
		{
			if (loading == true)
			{
				return;
			}
			// Raised on every keystroke, so partial text is tried each time. For example, typing
			// "-12" fails to parse on "-" and leaves the flag, sets -1 on "-1", then -12.
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					// Text that does not parse, such as an empty box, leaves each series' current
					// flag in place.
					if (float.TryParse(txtBadFlag.Text, out var val))
					{
						current_series.InvalidFlag = val;
					}
				}
			}
		}

		/// <summary>
		/// Raised on every keystroke, and each one rebinds the list below.
		/// </summary>
		private void txtTitle_TextChanged(System.Object sender, System.EventArgs e)
		{
			if (loading == true)
			{
				return;
			}
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					// Every selected series gets the same title.
					current_series.Title = txtTitle.Text;
				}
			}
			// The selection is saved, and the list is rebound so the new title shows, then the
			// selection is restored. Without this, rebinding would reset it to the first item.
			int[] selectedIndex = new int[listBox1.SelectedIndices.Count];
			// SelectedIndices is read after the titles are written but before the rebind clears
			// it.
			for (int kk = 0; kk < selectedIndex.Length; kk++)
			{
				selectedIndex[kk] = listBox1.SelectedIndices[kk];
			}
			listBox1.DataSource = null;
			listBox1.DataSource = m_list_series;
			listBox1.ClearSelected();
			listBox1.SelectionMode = SelectionMode.MultiExtended;
			for (int kk = 0; kk < selectedIndex.Length; kk++)
			{
				// Each Add can raise listBox1_SelectedIndexChanged, which reloads txtTitle from
				// the series. The series already holds this text, so the box keeps its value.
				listBox1.SelectedIndices.Add(selectedIndex[kk]);
			}
		}

		private void Cmb_Symbol_Style_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			if (loading == true)
			{
				return;
			}
			// Every selected series gets the same style.
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					// The combo index is used as the SymbolStyle value, so index 0 is taken to
					// mean no symbol.
					current_series.Symbol.Style = (SymbolStyle)cmbStyleBox.SelectedIndex;
					// ShowSymbol follows the symbol: it is true only for a nonzero size and a
					// style other than 0.
					current_series.ShowSymbol = (current_series.Symbol.Size != 0f && current_series.Symbol.Style != 0);
				}
			}
		}

		/// <summary>
		/// This handler and the outline, colour and width handlers return while loading is set, so
		/// setting the controls from a series does not write back to the selected series.
		/// </summary>
		private void Nud_Size_Symbol_ValueChanged(System.Object sender, System.EventArgs e)
		{
			// Invalidated before the loading check, so the symbol previews redraw at the new size
			// even while a series is being loaded.
			cmbStyleBox.Invalidate();
			if (loading == true)
			{
				return;
			}

			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					// For example, a size of 0 turns ShowSymbol off in the next line, whatever the
					// Show Symbols box says.
					current_series.Symbol.Size = (float)nbrSymbolSize.Value;
					current_series.ShowSymbol = (current_series.Symbol.Size != 0f && current_series.Symbol.Style != 0);
				}
			}
		}

		private void Nud_Outline_Symbol_ValueChanged(System.Object sender, System.EventArgs e)
		{
			// Redraws the previews with the new outline width before the loading check.
			cmbStyleBox.Invalidate();
			if (loading == true)
			{
				return;
			}
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					// Only the outline width changes; ShowSymbol is left as it is.
					current_series.Symbol.Outline.Width = (float)nbrSymbOutline.Value;
				}
			}
		}

		private void Cmb_Symbol_Style_DrawItem(object sender, DrawItemEventArgs e)
		{
			// A negative index is raised for an empty or unselected combo, and there is nothing to
			// draw.
			if (e.Index < 0)
			{
				return;
			}
			e.DrawBackground();
			Rectangle bounds = e.Bounds;
			// The preview uses the current control values rather than the selected series, so
			// every item shows the same size and colours.
			float symbolSize = (float)nbrSymbolSize.Value;
			SolidBrush fillBrush = new SolidBrush(cbSymbFill.Color);
			// The preview is capped at 20 px so large symbols do not overflow the item row; the
			// outline is capped at 5.
			if (symbolSize > 20f)
			{
				symbolSize = 20f;
			}
			// For example, an outline of 7.5 is drawn at 5 and one of 2.5 at 2.5.
			float outlineWidth = nbrSymbOutline.Value > 5 ? 5f : (float)nbrSymbOutline.Value;
			using (Pen outlinePen = new Pen(cbSymbColor.Color, outlineWidth))
			{
				// The item index is passed as the shape number, which relies on the combo items
				// being in SymbolStyle order. The shape is centred half a size in from the item's
				// top-left corner.
				SymbolShape.DrawShape(e.Graphics, outlinePen, fillBrush, e.Index, bounds.Left + symbolSize / 2f, bounds.Top + symbolSize / 2f, symbolSize);
			}
			// Disposed by hand because it was created outside a using block.
			fillBrush.Dispose();
			ComboBox combo = (ComboBox)sender;
			// Text starts at 2*(size+1) px. For example, a size of 9 starts the text 20 px from
			// the left, clear of the symbol.
			using (SolidBrush textBrush = new SolidBrush(e.ForeColor))
			{
				e.Graphics.DrawString(combo.Items[e.Index].ToString(), e.Font, textBrush, e.Bounds.Left + 2 * ((int)symbolSize + 1), e.Bounds.Top + 2);
			}
			e.DrawFocusRectangle();
		}

		private void Cmb_Line_Style_DrawItem(object sender, DrawItemEventArgs e)
		{
			int index = e.Index;
			// A negative index means there is no item to draw.
			if (index < 0)
			{
				return;
			}
			Rectangle bounds = e.Bounds;
			// The row is split into two halves: the sample line is drawn in the left half and the
			// name in the right. For example, a 202 px row draws the line up to x 101, and the
			// text starts 101 px in.
			int halfWidth = e.Bounds.Width / 2;
			int middle = bounds.Top + bounds.Height / 2;
			bounds.Width = halfWidth;
			ComboBox combo = (ComboBox)sender;
			e.DrawBackground();
			// Item 0 ("None") draws no sample line. Index n draws DashStyle n-1, for example
			// "Dash" at 2 draws DashStyle 1.
			if (index > 0)
			{
				Pen pen = new Pen(cbLineColor.Color, 1f);
				// The sample uses the width box, which allows up to 10.
				pen.Width = (float)nbrLineWidth.Value;
				pen.DashStyle = (DashStyle)(index - 1);
				e.Graphics.DrawLine(pen, bounds.Left + 2, middle, halfWidth, middle);
				pen.Dispose();
			}
			// Moves the text rectangle into the right half, past the sample line.
			bounds.Offset(halfWidth, 0);
			e.Graphics.DrawString(combo.Items[index].ToString(), combo.Font, Brushes.Black, bounds);
			e.DrawFocusRectangle();
		}

		private void FillColorChanged(System.Object sender, EventArgs e)
		{
			// Redraws the symbol previews in the new fill colour, even while loading.
			cmbStyleBox.Invalidate();
			if (loading == true)
			{
				return;
			}
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					// Only the fill changes; the outline colour is set by SymbolColorChanged.
					current_series.Symbol.FillColor = cbSymbFill.Color;
				}
			}
		}

		private void SymbolColorChanged(System.Object sender, EventArgs e)
		{
			// Redraws the previews with the new outline colour, even while loading.
			cmbStyleBox.Invalidate();
			if (loading == true)
			{
				return;
			}
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					// Writes the outline colour of each selected series' symbol.
					current_series.Symbol.Outline.Color = cbSymbColor.Color;
				}
			}
		}

		private void LineColorChanged(System.Object sender, EventArgs e)
		{
			// The line samples are drawn in this colour, so the combo is redrawn.
			cmbLineStyle.Invalidate();
			if (loading == true)
			{
				return;
			}
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					// Changes the existing pen object of each selected series.
					current_series.LineStyle.Color = cbLineColor.Color;
				}
			}
		}

		private void Cmb_Width_Style_ValueChanged(System.Object sender, System.EventArgs e)
		{
			// Redraws the line samples at the new width, even while loading.
			cmbLineStyle.Invalidate();
			if (loading == true)
			{
				return;
			}
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					// The value becomes a float pen width, 0 to 10 as the designer allows.
					current_series.LineStyle.Width = (float)nbrLineWidth.Value;
				}
			}
		}

		private void Cmb_Line_Style_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			// Redraws the combo, even while loading.
			cmbLineStyle.Invalidate();
			if (loading == true)
			{
				return;
			}
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				// ShowLine is not changed here, even for "None"; only the Show Line box,
				// cmdOK_Click and the Style getter set it.
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					// The same offset of one as in drawing; item 0 ("None") leaves the dash style.
					if (cmbLineStyle.SelectedIndex > 0)
						current_series.LineStyle.DashStyle = (DashStyle)(cmbLineStyle.SelectedIndex - 1);
				}
			}
		}

		/// <summary>
		/// The getter reads the controls into the stored symbol, and the setter loads a symbol into
		/// the controls. Within this form, only listBox1_Update uses the setter.
		/// </summary>
		public SymbolObject Symbol
		{
			get
			{
				// The getter copies the controls onto the stored symbol; it needs symbol and
				// current_series set, or it throws.
				symbol.Style = (SymbolStyle)cmbStyleBox.SelectedIndex;
				symbol.Size = (float)nbrSymbolSize.Value;
				symbol.Outline.Color = cbSymbColor.Color;
				symbol.Outline.Width = (float)nbrSymbOutline.Value;
				symbol.FillColor = cbSymbFill.Color;
				// ShowSymbol is set from size and style, in the same way as in the style and size
				// handlers.
				current_series.ShowSymbol = (current_series.Symbol.Size != 0f && current_series.Symbol.Style != 0);
				return symbol;
			}
			set
			{
				if ((value != null))
				{
					symbol = value;
					// Each assignment must fall inside the control's range, or NumericUpDown
					// throws. No Maximum is set for these two controls, so the default of 100
					// applies.
					nbrSymbolSize.Value = (decimal)symbol.Size;
					nbrSymbOutline.Value = (decimal)symbol.Outline.Width;
					cbSymbFill.Color = symbol.FillColor;
					cbSymbColor.Color = symbol.Outline.Color;
					// The enum value is used as the combo index, the reverse of the cast in
					// Cmb_Symbol_Style_SelectedIndexChanged.
					cmbStyleBox.SelectedIndex = (int)symbol.Style;
					// Forces the previews to redraw in the newly loaded colours and size.
					cmbStyleBox.Invalidate();
				}
			}
		}

		public Pen Style
		{
			get
			{
				// The getter writes the control values into the stored pen and returns that same
				// pen.
				linepen.Color = cbLineColor.Color;
				// The same offset of one as the selection handler; item 0 ("None") leaves the dash style.
				if (cmbLineStyle.SelectedIndex > 0)
					linepen.DashStyle = (DashStyle)(cmbLineStyle.SelectedIndex - 1);
				linepen.Width = (float)nbrLineWidth.Value;
				// ShowLine comes out false when the series width is 0 or when "None" is selected.
				current_series.ShowLine = (current_series.Width != 0 && cmbLineStyle.SelectedIndex != 0);
				return linepen;
			}
			set
			{
				if ((value != null))
				{
					linepen = value;
					// These assignments raise the colour, style and width handlers, which are
					// guarded by the loading flag that SetPropForm's caller sets.
					cbLineColor.Color = linepen.Color;
					// Adds one to the dash style because combo item 0 is "None".
					cmbLineStyle.SelectedIndex = (int)linepen.DashStyle + 1;
					// Must lie within nbrLineWidth's range of 0 to 10, or NumericUpDown throws.
					nbrLineWidth.Value = (decimal)linepen.Width;
				}
			}
		}

		private void chkLine_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (loading == true)
			{
				return;
			}
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					// The last writer wins: the style and size handlers also set ShowSymbol, and
					// this box sets ShowLine.
					current_series.ShowLine = cmdLine.Checked;
				}
			}
		}

		private void chkSymb_SkipSymb_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			// Enabling runs before the loading check, so the skip count box follows each series'
			// setting as series are loaded.
			nbrSymbolSkip.Enabled = chkSkipSymbolLine.Checked;
			lblSymbSkip.Enabled = chkSkipSymbolLine.Checked;
			if (loading == true)
			{
				return;
			}
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					// Only the flag is changed; the skip count keeps its own value.
					current_series.IsSkipSymb = chkSkipSymbolLine.Checked;
				}
			}
		}

		private void txt_SymbSkip_ValueChanged(System.Object sender, System.EventArgs e)
		{
			if (loading == true)
			{
				return;
			}
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					// Whole numbers only, capped by SetPropForm at one less than the first
					// selected series' point count.
					current_series.SkipPoints = (int)nbrSymbolSkip.Value;
				}
			}
		}

		private void chkSymbol_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			if (loading == true)
			{
				return;
			}
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					// This overrides the value that the style and size handlers derive from the
					// symbol.
					current_series.ShowSymbol = chkSymbol.Checked;
				}
			}
		}

		private void cbLineColor_Load(object sender, EventArgs e)
		{
		}

		private void btnRegress_Click(object sender, EventArgs e)
		{
		}

		private void listBox1_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			if (loading)
				return;
			// A negative index means nothing is selected.
			if (listBox1.SelectedIndex < 0)
				return;
			// With several items selected, SelectedIndex is the first of them, so the controls
			// show that series while edits go to the whole selection.
			current_series = m_list_series[listBox1.SelectedIndex];
			if (current_series != null)
			{
				// Suppresses the handlers fired while SetPropForm fills the controls.
				loading = true;
				SetPropForm(current_series);
				// Cleared again so the user's next edits reach the selected series.
				loading = false;
			}
		}

		private void listBox1_Update(ChartSeries lSeries)
		{
			// The symbol and line setters push the series' symbol and pen into the style controls
			// so the previews match the selected series.
			if ((lSeries.Symbol != null))
			{
				// Goes through the Symbol setter, which also stores this symbol in the symbol
				// field.
				Symbol = lSeries.Symbol;
			}
			if (lSeries.LineStyle != null)
			{
				// Goes through the Style setter, which stores this pen in linepen.
				Style = lSeries.LineStyle;
			}
		}
		#endregion

		private void chkBoxX_CheckedChanged(object sender, EventArgs e)
		{
			if (loading == true)
			{
				return;
			}
			for (int kk = 0; kk < listBox1.SelectedIndices.Count; kk++)
			{
				current_series = m_list_series[listBox1.SelectedIndices[kk]];
				if (current_series != null)
				{
					// Every selected series gets the same setting.
					current_series.isBoxW2 = chkBoxX.Checked;
				}
			}
		}
	}
}
