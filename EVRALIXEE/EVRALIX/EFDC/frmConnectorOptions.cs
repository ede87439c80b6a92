/*
 * Edits one connector layer's name, visibility, legend and label flags, buffer cell count, ConnOpt
 * choice and two line styles through a modal form. The constructor builds the controls, stores the
 * layer, and then ShowValues copies the layer's values into the controls. SetValues reverses that
 * copy and redraws the layer. A single LineSettings editor is shared by both orientations, so the
 * orientation handlers swap styles between it and the layer's StyleNS and StyleEW each time the
 * user toggles. The layer object is modified in place, so the caller sees every change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
	/// <summary>
	/// Dialog for one connector layer. OK (btnApply) writes every field back to the layer and
	/// redraws it; Cancel only closes, though toggling orientation has already written one style to
	/// the layer.
	/// </summary>
	public class frmConnectorOptions : Form
	{
		/// <summary>
		/// ShowValues and SetValues skip all work while this is null, which leaves the designer
		/// defaults on screen and writes nothing back.
		/// </summary>
		private ConnectionLayer oLayer = null;
		private SymbolObject SymObjPortrait;
		private SymbolObject SymObjLandscape;
		private IContainer components;
		private LineSettings layerStyle;
		private Button btnCancel;
		private Button btnApply;
		private CheckBox chkLabels;
		private CheckBox chkLegend;
		private CheckBox chkVisible;
		private TextBox txtName;
		private Label label3;
		private GroupBox grpStyle;
		private RadioButton optLandscape;
		private RadioButton optPortrait;
		private ToolTip toolTip1;
		private Label label1;
		private GroupBox grpFindingOp;
		private RadioButton radioButton1;
		private RadioButton radioButton3;
		private NumericUpDown numBufferCells;
		private RadioButton radioButton2;
		public frmConnectorOptions(ConnectionLayer layer)
		{
			// The controls must exist before ShowValues fills them, and ShowValues needs oLayer,
			// so these three steps must run in this order.
			this.InitializeComponent();
			this.SymObjPortrait = new SymbolObject();
			this.SymObjLandscape = new SymbolObject();
			oLayer = layer;
			this.ShowValues();
			SetToolTips();
		}

		private void SetToolTips()
		{
			ToolTip tip = this.toolTip1;
			tip.SetToolTip(this.optPortrait, "Elements found vertically through adjacent graphic elements.");
			tip.SetToolTip(this.optLandscape, "Elements found horizontally through adjacent graphic elements.");
			tip.SetToolTip(this.numBufferCells, "Determines number of cells around point to find matching element in the active grid system.");
			tip.SetToolTip(this.radioButton3, "Center of cells (nearest to center of cell will attempt to match)");
			tip.SetToolTip(this.radioButton1, "Center of horizontal pipe or centerline of channel");
		}

		public void ShowValues()
		{
			if (oLayer != null)
			{
				this.txtName.Text = this.oLayer.Name;
				this.chkVisible.Checked = this.oLayer.IsVisible;
				this.chkLegend.Checked = this.oLayer.IsLegendOn;
				this.chkLabels.Checked = this.oLayer.IsLabeled;

				// NumericUpDown throws ArgumentOutOfRangeException when FindCells lies outside its
				// Minimum..Maximum, which is 0..100 by default.
				this.numBufferCells.Value = this.oLayer.FindCells;
				// ConnOpt: 0 nearest center cell, 1 middle rule, 2 first matched cell. Any other
				// value leaves all three unchecked.
				this.radioButton2.Checked = this.oLayer.ConnOpt == 0;
				this.radioButton1.Checked = this.oLayer.ConnOpt == 1;
				this.radioButton3.Checked = this.oLayer.ConnOpt == 2;

				// Portrait is checked at design time and nothing unchecks it before this runs, so
				// the editor starts on the north-south style.
				if (this.optPortrait.Checked)
				{
					this.layerStyle.Style = this.oLayer.StyleNS;
				}
				else
				{
					this.layerStyle.Style = this.oLayer.StyleEW;
				}
			}
		}

		private void SetValues()
		{
			if (oLayer != null)
			{
				this.oLayer.Name = this.txtName.Text;
				this.oLayer.IsVisible = this.chkVisible.Checked;
				this.oLayer.IsLegendOn = this.chkLegend.Checked;
				this.oLayer.IsLabeled = this.chkLabels.Checked;
				// The decimal value is truncated to int; DecimalPlaces is 0, so nothing is lost.
				this.oLayer.FindCells = (int)this.numBufferCells.Value;
				// With no button checked, ConnOpt keeps its old value.
				if (this.radioButton2.Checked)
				{
					this.oLayer.ConnOpt = 0;
				}
				else if (this.radioButton1.Checked)
				{
					this.oLayer.ConnOpt = 1;
				}
				else if (this.radioButton3.Checked)
				{
					this.oLayer.ConnOpt = 2;
				}

				// The editor holds only the orientation on screen; the other one was already
				// stored when the radio buttons were toggled.
				if (this.optPortrait.Checked)
				{
					this.oLayer.StyleNS = this.layerStyle.Style;
				}
				else
				{
					this.oLayer.StyleEW = this.layerStyle.Style;
				}

				// Runs last so the redraw sees every field assigned above, including the style
				// just saved from the editor.
				this.oLayer.ReDraw();
			}
		}

		private void radioButton1_CheckedChanged(object a, EventArgs b)
		{

		}

		private void btnApply_Click(object a, EventArgs b)
		{
			// The button's DialogResult is OK, so the form closes after this handler returns.
			this.SetValues();
		}

		private void btnSymbolOptions1_Click(object a, EventArgs b)
		{
			frmSymbolOptions form = new frmSymbolOptions(this.SymObjPortrait, false);
			// The layer manager's Parent is passed to Utilities.SetControlCenter and also owns the
			// modal symbol dialog.
			Utilities.SetControlCenter(this.oLayer.Manager.Parent, form);
			form.ShowDialog(this.oLayer.Manager.Parent);
		}

		private void btnSymbolOptions2_Click(object a, EventArgs b)
		{
			frmSymbolOptions form = new frmSymbolOptions(this.SymObjLandscape, false);
			Utilities.SetControlCenter(this.oLayer.Manager.Parent, form);
			form.ShowDialog(this.oLayer.Manager.Parent);
		}

		private void optLandscape_CheckedChanged(object a, EventArgs b)
		{
			// Both orientations share one style editor, so the outgoing north-south style is saved
			// before the east-west one is loaded. Reversing these two lines would lose the edit.
			if (this.optLandscape.Checked)
			{
				this.oLayer.StyleNS = this.layerStyle.Style;
				this.layerStyle.Style = this.oLayer.StyleEW;
			}
		}

		/// <summary>
		/// Mirrors the landscape handler: the editor is saved into StyleEW before StyleNS is
		/// loaded. Moving the check raises CheckedChanged on both buttons, and only the newly
		/// checked one acts, so each toggle swaps exactly once.
		/// </summary>
		private void optPortrait_CheckedChanged(object a, EventArgs b)
		{
			if (this.optPortrait.Checked)
			{
				this.oLayer.StyleEW = this.layerStyle.Style;
				this.layerStyle.Style = this.oLayer.StyleNS;
			}
		}

		protected override void Dispose(bool disposing)
		{

			// The components container owns toolTip1, so disposing it releases the tooltip.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// The three ConnOpt buttons sit in grpFindingOp and the two orientation buttons sit in
		/// grpStyle, so each set is checked independently. The orientation handlers are attached
		/// after optPortrait.Checked is set, so no swap runs during setup. These defaults (the
		/// middle rule, two buffer cells, portrait) remain on screen when oLayer is null.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.btnCancel = new Button();
			this.btnApply = new Button();
			this.chkLabels = new CheckBox();
			this.chkLegend = new CheckBox();
			this.chkVisible = new CheckBox();
			this.txtName = new TextBox();
			this.label3 = new Label();
			this.grpStyle = new GroupBox();
			this.grpFindingOp = new GroupBox();
			this.numBufferCells = new NumericUpDown();
			this.radioButton1 = new RadioButton();
			this.label1 = new Label();
			this.radioButton2 = new RadioButton();
			this.radioButton3 = new RadioButton();
			this.optLandscape = new RadioButton();
			this.optPortrait = new RadioButton();
			this.layerStyle = new LineSettings();
			this.toolTip1 = new ToolTip(components);
			this.grpStyle.SuspendLayout();
			this.grpFindingOp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numBufferCells)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(305, 267);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 36;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnApply
			// 
			this.btnApply.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.btnApply.DialogResult = DialogResult.OK;
			this.btnApply.Location = new System.Drawing.Point(224, 267);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(75, 23);
			this.btnApply.TabIndex = 35;
			this.btnApply.Text = "OK";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// chkLabels
			// 
			this.chkLabels.Checked = true;
			this.chkLabels.CheckState = CheckState.Checked;
			this.chkLabels.Location = new System.Drawing.Point(125, 31);
			this.chkLabels.Name = "chkLabels";
			this.chkLabels.RightToLeft = RightToLeft.Yes;
			this.chkLabels.Size = new System.Drawing.Size(109, 17);
			this.chkLabels.TabIndex = 33;
			this.chkLabels.Text = "Labels On";
			this.chkLabels.UseVisualStyleBackColor = true;
			// 
			// chkLegend
			// 
			this.chkLegend.Checked = true;
			this.chkLegend.CheckState = CheckState.Checked;
			this.chkLegend.Location = new System.Drawing.Point(240, 31);
			this.chkLegend.Name = "chkLegend";
			this.chkLegend.RightToLeft = RightToLeft.Yes;
			this.chkLegend.Size = new System.Drawing.Size(140, 17);
			this.chkLegend.TabIndex = 32;
			this.chkLegend.Text = "Include in legend";
			this.chkLegend.UseVisualStyleBackColor = true;
			// 
			// chkVisible
			// 
			this.chkVisible.Checked = true;
			this.chkVisible.CheckState = CheckState.Checked;
			this.chkVisible.Location = new System.Drawing.Point(15, 31);
			this.chkVisible.Name = "chkVisible";
			this.chkVisible.RightToLeft = RightToLeft.Yes;
			this.chkVisible.Size = new System.Drawing.Size(104, 17);
			this.chkVisible.TabIndex = 31;
			this.chkVisible.Text = "Visible layer";
			this.chkVisible.UseVisualStyleBackColor = true;
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(105, 5);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(275, 20);
			this.txtName.TabIndex = 30;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(4, 4);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(97, 20);
			this.label3.TabIndex = 29;
			this.label3.Text = "Layer Name:";
			this.label3.TextAlign = ContentAlignment.MiddleRight;
			// 
			// grpStyle
			// 
			this.grpStyle.Controls.Add(this.grpFindingOp);
			this.grpStyle.Controls.Add(this.optLandscape);
			this.grpStyle.Controls.Add(this.optPortrait);
			this.grpStyle.Controls.Add(this.layerStyle);
			this.grpStyle.Location = new System.Drawing.Point(12, 54);
			this.grpStyle.Name = "grpStyle";
			this.grpStyle.Size = new System.Drawing.Size(368, 207);
			this.grpStyle.TabIndex = 39;
			this.grpStyle.TabStop = false;
			this.grpStyle.Text = "Style";
			// 
			// grpFindingOp
			// 
			this.grpFindingOp.Controls.Add(this.numBufferCells);
			this.grpFindingOp.Controls.Add(this.radioButton1);
			this.grpFindingOp.Controls.Add(this.label1);
			this.grpFindingOp.Controls.Add(this.radioButton2);
			this.grpFindingOp.Controls.Add(this.radioButton3);
			this.grpFindingOp.Location = new System.Drawing.Point(7, 125);
			this.grpFindingOp.Name = "grpFindingOp";
			this.grpFindingOp.Size = new System.Drawing.Size(354, 70);
			this.grpFindingOp.TabIndex = 41;
			this.grpFindingOp.TabStop = false;
			this.grpFindingOp.Text = "Finding Cells Options";
			// 
			// numBufferCells
			// 
			this.numBufferCells.Location = new System.Drawing.Point(305, 19);
			this.numBufferCells.Name = "numBufferCells";
			this.numBufferCells.Size = new System.Drawing.Size(43, 20);
			this.numBufferCells.TabIndex = 41;
			this.numBufferCells.Value = new Decimal(new int[] {
            2,
            0,
            0,
            0});
			// 
			// radioButton1
			// 
			this.radioButton1.AutoSize = true;
			this.radioButton1.Checked = true;
			this.radioButton1.Location = new System.Drawing.Point(12, 20);
			this.radioButton1.Name = "radioButton1";
			this.radioButton1.Size = new System.Drawing.Size(111, 17);
			this.radioButton1.TabIndex = 40;
			this.radioButton1.TabStop = true;
			this.radioButton1.Text = "New rule: middle";
			this.radioButton1.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(176, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(127, 20);
			this.label1.TabIndex = 29;
			this.label1.Text = "Number buffer cells";
			this.label1.TextAlign = ContentAlignment.MiddleRight;
			// 
			// radioButton2
			// 
			this.radioButton2.AutoSize = true;
			this.radioButton2.Location = new System.Drawing.Point(187, 43);
			this.radioButton2.Name = "radioButton2";
			this.radioButton2.Size = new System.Drawing.Size(116, 17);
			this.radioButton2.TabIndex = 40;
			this.radioButton2.Text = "Nearest center cell";
			this.radioButton2.UseVisualStyleBackColor = true;
			// 
			// radioButton3
			// 
			this.radioButton3.AutoSize = true;
			this.radioButton3.Location = new System.Drawing.Point(12, 43);
			this.radioButton3.Name = "radioButton3";
			this.radioButton3.Size = new System.Drawing.Size(113, 17);
			this.radioButton3.TabIndex = 40;
			this.radioButton3.Text = "First matced cell";
			this.radioButton3.UseVisualStyleBackColor = true;
			// 
			// optLandscape
			// 
			this.optLandscape.AutoSize = true;
			this.optLandscape.Location = new System.Drawing.Point(201, 19);
			this.optLandscape.Name = "optLandscape";
			this.optLandscape.Size = new System.Drawing.Size(103, 17);
			this.optLandscape.TabIndex = 40;
			this.optLandscape.Text = "Landscape ( => )";
			this.optLandscape.UseVisualStyleBackColor = true;
			this.optLandscape.CheckedChanged += new System.EventHandler(this.optLandscape_CheckedChanged);
			// 
			// optPortrait
			// 
			this.optPortrait.AutoSize = true;
			this.optPortrait.Checked = true;
			this.optPortrait.Location = new System.Drawing.Point(55, 19);
			this.optPortrait.Name = "optPortrait";
			this.optPortrait.Size = new System.Drawing.Size(100, 17);
			this.optPortrait.TabIndex = 40;
			this.optPortrait.TabStop = true;
			this.optPortrait.Text = "Portrait ( | )";
			this.optPortrait.UseVisualStyleBackColor = true;
			this.optPortrait.CheckedChanged += new System.EventHandler(this.optPortrait_CheckedChanged);
			// 
			// layerStyle
			// 
			this.layerStyle.Caption = "Preview";
			this.layerStyle.Location = new System.Drawing.Point(7, 42);
			this.layerStyle.Margin = new Padding(4);
			this.layerStyle.Name = "layerStyle";
			this.layerStyle.SelectedIndex = -1;
			this.layerStyle.Size = new System.Drawing.Size(354, 76);
			this.layerStyle.TabIndex = 37;
			// 
			// frmConnectorOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(392, 302);
			this.Controls.Add(this.grpStyle);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.chkLabels);
			this.Controls.Add(this.chkLegend);
			this.Controls.Add(this.chkVisible);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label3);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmConnectorOptions";
			this.Text = "Symbol Options";
			this.grpStyle.ResumeLayout(false);
			this.grpStyle.PerformLayout();
			this.grpFindingOp.ResumeLayout(false);
			this.grpFindingOp.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numBufferCells)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
