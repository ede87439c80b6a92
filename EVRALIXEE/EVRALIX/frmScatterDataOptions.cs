/*
 * Lets the user edit a ScatterLayer's name, visibility, smoothing, legend flag, fill colours,
 * scale factor and datum, and the style of its text label, and writes those choices back to the
 * layer. The constructor copies layer values into the controls, then LoadLabelSettings fills the
 * label controls. OK calls SaveLabelSettings first and then copies the remaining controls onto the
 * layer. The fields m_layer, m_label, m_list and m_symbol are shared by these steps and by the
 * sub-dialog buttons, which apply their font, symbol or label results at once rather than at OK.
 * Cancel runs no handler, so only those immediate changes survive it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
	/// <summary>
	/// Dialog that edits a ScatterLayer in place. Changes are written back in btnOK_Click, although
	/// the font and symbol buttons change labels immediately.
	/// </summary>
	public class frmScatterDataOptions : System.Windows.Forms.Form
	{
		private ScatterLayer m_layer;

		/// <summary>
		/// Holds the layer's Labels list as read in the constructor. btnLabels_Click replaces
		/// m_layer.Labels but not this field, so the font and label-symbol buttons keep updating
		/// the list read at construction.
		/// </summary>
		protected LabelList m_list;

		protected TextLabel m_label;

		/// <summary>
		/// Starts as the layer symbol and is replaced by the label's symbol in LoadLabelSettings
		/// whenever the layer has label text. Its Size is what OK copies into the layer's Size.
		/// </summary>
		private SymbolObject m_symbol;

		/// <summary>
		/// m_oldFont and m_newFont are set only by btnFont_Click and compared by reference in
		/// SaveLabelSettings. Both stay null until a font is picked.
		/// </summary>
		private Font m_oldFont;

		private Font m_newFont;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.CheckBox chkVisible;

		private System.Windows.Forms.TextBox txtName;

		private System.Windows.Forms.Label lblName;

		private FillSettings fillSettings;

		private System.Windows.Forms.Button btnCancel;

		private System.Windows.Forms.Button btnOK;

		private System.Windows.Forms.CheckBox chkSmooth;

		private System.Windows.Forms.CheckBox chkLegend;

		private System.Windows.Forms.Button btnLabels;

		private System.Windows.Forms.Button btnSymbol;

		private System.Windows.Forms.GroupBox grpScale;

		private System.Windows.Forms.TextBox txtDatum;

		private System.Windows.Forms.TextBox txtFactor;

		private System.Windows.Forms.Label lblDatum;

		private System.Windows.Forms.Label lblFactor;

		private System.Windows.Forms.TextBox txtAngle;

		private System.Windows.Forms.Label lblAngle;

		private System.Windows.Forms.GroupBox grpBox;

		private ColorBox cbBoxFill;

		private ColorBox cbBoxOutline;

		private System.Windows.Forms.Label lblBoxOutline;

		private System.Windows.Forms.Label lblBoxFill;

		private System.Windows.Forms.GroupBox grpFont;

		private System.Windows.Forms.Label lblFontSample;

		private System.Windows.Forms.GroupBox grpText;

		private System.Windows.Forms.Label lblTextColor;

		private ColorBox cbTextOutline;

		private System.Windows.Forms.Label lblTextOutline;

		private ColorBox cbTextColor;

		private System.Windows.Forms.Button btnLabelSymbol;

		private System.Windows.Forms.Button btnFont;

		private System.Windows.Forms.CheckBox chkLabeled;

		private System.Windows.Forms.GroupBox grpAlignment;

		private System.Windows.Forms.ComboBox cboVAlign;

		private System.Windows.Forms.ComboBox cboHAlign;

		private System.Windows.Forms.Label lblHAlign;

		private System.Windows.Forms.Label lblVAlign;

		private System.Windows.Forms.GroupBox grpLabel;

		private System.Windows.Forms.CheckBox chkAngle;

		/// <summary>
		/// Used directly and through this() by the layer constructor, so InitializeComponent has
		/// created every control before any of them is filled.
		/// </summary>
		public frmScatterDataOptions()
		{
			HiddenStrings.CoreRuntime.Initialize();
			InitializeComponent();
		}

		/// <summary>
		/// With a null layer, every control keeps its designer default and OK changes nothing.
		/// </summary>
		public frmScatterDataOptions(ScatterLayer layer)
			: this()
		{
			HiddenStrings.CoreRuntime.Initialize();
			m_layer = layer;
			if (m_layer != null)
			{
				m_list = m_layer.Labels;
				m_symbol = m_layer.Symbol;
				// The symbol fill is matched to the layer point colour before any editing starts.
				m_symbol.FillColor = m_layer.ColorPoint;
				m_label = m_layer.LableText;
				txtName.Text = m_layer.Name;
				chkVisible.Checked = m_layer.IsVisible;
				chkSmooth.Checked = m_layer.IsSmooth;
				fillSettings.ColorRamp = m_layer.ColorRamp;
				fillSettings.Color = m_layer.ColorPoint;
				fillSettings.ShadingStyle = m_layer.ShadingStyle;
				chkLegend.Checked = m_layer.IsLegendOn;
				txtFactor.Text = m_layer.Factor.ToString();
				txtDatum.Text = m_layer.Datum.ToString();
				// Runs last because it overwrites chkVisible and m_symbol, which were set above.
				LoadLabelSettings();
			}
		}

		/// <summary>
		/// The designer gives btnOK DialogResult.OK, so the dialog closes once this handler
		/// returns. With a null layer nothing is written.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (m_layer != null)
			{
				// Label settings are saved first, so m_symbol and m_label are current before the
				// layer copies the symbol size and the label is assigned back.
				SaveLabelSettings(applyFont: true);
				m_layer.Name = txtName.Text;
				m_layer.IsVisible = chkVisible.Checked;
				// With label text present this is the label symbol's size, otherwise the layer
				// symbol's size.
				m_layer.Size = m_symbol.Size;
				m_layer.IsSmooth = chkSmooth.Checked;
				m_layer.ColorRamp = fillSettings.ColorRamp;
				m_layer.ColorPoint = fillSettings.Color;
				m_layer.ShadingStyle = fillSettings.ShadingStyle;
				m_layer.IsLegendOn = chkLegend.Checked;
				// The point colour chosen in fillSettings becomes the symbol fill, so the two
				// agree after OK.
				m_symbol.FillColor = m_layer.ColorPoint;
				if (m_label != null)
				{
					m_label.Symbol = m_symbol;
				}
				// When a field does not parse, TryParse returns false and the layer keeps its old
				// Factor or Datum. The initial 1 is never used.
				float result = 1f;
				if (float.TryParse(txtFactor.Text, out result))
				{
					m_layer.Factor = result;
				}
				if (float.TryParse(txtDatum.Text, out result))
				{
					m_layer.Datum = result;
				}
				// Writes back the same TextLabel object the constructor read, now edited in place.
				// With no label text this reassigns the null that was read.
				m_layer.LableText = m_label;
			}
		}

		/// <summary>
		/// Copies the label controls into m_label and the layer's label flags. Nothing happens when
		/// the layer has no label text.
		/// </summary>
		private void SaveLabelSettings(bool applyFont = false)
		{
			if (m_label != null)
			{
				m_label.Symbol = m_symbol;
				// If the angle text does not parse, result is 0, so the label angle becomes 0.
				float.TryParse(txtAngle.Text, out var result);
				m_label.Angle = result;
				m_label.Visible = chkVisible.Checked;
				// m_layer is non-null here because m_label is only ever taken from
				// m_layer.LableText.
				m_layer.IsLabeled = chkLabeled.Checked;
				m_layer.isTextAngle = chkAngle.Checked;
				int num = 0;
				LabelStyle labelStyle = m_label.Style;
				// A label without a style gets a fresh LabelStyle, so the colour and alignment
				// writes below have a target.
				labelStyle = labelStyle ?? new LabelStyle();
				// The sample font is written to the style only when saving from OK and the font
				// dialog has changed it. Both font fields start null, so without a font change the
				// style keeps its own font.
				if (applyFont && m_oldFont != m_newFont)
				{
					labelStyle.Font = lblFontSample.Font;
				}
				labelStyle.TextColor = cbTextColor.Color;
				labelStyle.FillColor = cbBoxFill.Color;
				labelStyle.TextOutline = cbTextOutline.Color;
				labelStyle.BoxOutline.Color = cbBoxOutline.Color;
				// A Transparent colour means the matching part is off. Picking Transparent for the
				// box fill clears IsBgFilled, and the same holds for the text outline and box
				// outline.
				labelStyle.IsBgFilled = cbBoxFill.Color != Color.Transparent;
				labelStyle.IsOutlined = cbTextOutline.Color != Color.Transparent;
				labelStyle.IsBoxVisible = cbBoxOutline.Color != Color.Transparent;
				num = cboHAlign.SelectedIndex;
				// Only indices 0 to 2 are cast to the enum. SelectedIndex is -1 when nothing is
				// chosen, and then the style keeps its previous alignment.
				if (num >= 0 && num < 3)
				{
					labelStyle.HAlign = (HorizontalAlignment)num;
				}
				num = cboVAlign.SelectedIndex;
				if (num >= 0 && num < 3)
				{
					labelStyle.VAlign = (System.Windows.Forms.VisualStyles.VerticalAlignment)num;
				}
				m_label.Style = labelStyle;
				// Keeps the sample text coloured like the saved text colour.
				lblFontSample.ForeColor = labelStyle.TextColor;
			}
		}

		/// <summary>
		/// Fills the label controls from m_label. It gives the label a new LabelStyle when it has
		/// none, so later reads of Style are not null.
		/// </summary>
		private void LoadLabelSettings()
		{
			if (m_label != null)
			{
				chkLabeled.Checked = m_layer.IsLabeled;
				// The one checkbox shows the layer visibility, as the constructor loaded it. On save,
				// it drives both the label's Visible and the layer's IsVisible.
				chkVisible.Checked = m_layer.IsVisible;
				chkAngle.Checked = m_layer.isTextAngle;
				m_symbol = m_label.Symbol;
				// Set directly because assigning Checked the value it already has raises no
				// CheckedChanged, so chkAngle_CheckedChanged would not update the box.
				txtAngle.Enabled = m_layer.isTextAngle;
				txtAngle.Text = m_label.Angle.ToString(HiddenStrings.CoreStrings.Get(313918051 + 1404598871 ^ 1718501160));
				m_label.Style = m_label.Style ?? new LabelStyle();
				LabelStyle labelStyle = m_label.Style;
				if (labelStyle != null)
				{
					cbTextColor.Color = labelStyle.TextColor;
					cbBoxFill.Color = labelStyle.FillColor;
					cbTextOutline.Color = labelStyle.TextOutline;
					cbBoxOutline.Color = labelStyle.BoxOutline.Color;
					lblFontSample.ForeColor = labelStyle.TextColor;
					// Setting SelectedIndex to a value outside 0 to 2 throws. The catch leaves the
					// combo boxes as they were instead of failing the load.
					try
					{
						cboHAlign.SelectedIndex = (int)labelStyle.HAlign;
						cboVAlign.SelectedIndex = (int)labelStyle.VAlign;
					}
					catch
					{
					}
				}
			}
			else
			{
				// Without label text the angle box is emptied. SaveLabelSettings also skips all
				// its work in this case, so the label controls are never read.
				txtAngle.Text = string.Empty;
			}
		}

		private void frmScatterDataOptions_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Applies the label options dialog's result to m_layer.Labels immediately. Any exception,
		/// including one from a null m_layer, is swallowed, and the click then does nothing.
		/// </summary>
		private void btnLabels_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (m_layer.Labels != null)
				{
					frmLabelOptions frmLabelOptions = new frmLabelOptions(m_layer.Labels, null, 1);
					if (frmLabelOptions.ShowDialog(this) == DialogResult.OK)
					{
						m_layer.Labels = frmLabelOptions.Labels;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The designer hides this button. On OK the new symbol goes onto the layer at once, but
		/// m_symbol is not updated, so OK still copies the size from m_symbol.
		/// </summary>
		private void btnSymbol_Click(object sender, System.EventArgs e)
		{
			// A clone is edited, so cancelling the symbol dialog leaves the layer symbol
			// unchanged.
			frmSymbolOptions frmSymbolOptions = new frmSymbolOptions(m_layer.Symbol.Clone(), false);
			Utilities.SetControlCenter(this, frmSymbolOptions);
			if (frmSymbolOptions.ShowDialog(this) == DialogResult.OK)
			{
				m_layer.Symbol = frmSymbolOptions.Symbol;
			}
		}

		private void fillSettings_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Seeds the dialog with the current label font. m_label.Style is non-null here because
		/// LoadLabelSettings creates a style for any label.
		/// </summary>
		private void btnFont_Click(object sender, System.EventArgs e)
		{
			FontDialog fontDialog = new FontDialog();
			if (m_label != null)
			{
				fontDialog.Font = m_label.Style.Font;
			}
			if (fontDialog.ShowDialog(this) == DialogResult.OK)
			{
				// The chosen font goes into every label in the list right away, before OK. Cancel
				// does not undo it.
				if (m_list != null)
				{
					foreach (TextLabel textLabel in m_list)
					{
						if (textLabel.Style == null)
						{
							textLabel.Style = new LabelStyle();
						}
						textLabel.Style.Font = fontDialog.Font;
					}
				}
				if (this.m_label != null)
				{
					if (this.m_label.Style == null)
					{
						this.m_label.Style = new LabelStyle();
					}
					this.m_label.Style.Font = fontDialog.Font;
				}
				// Trace: picking a font stores the sample's previous Font in m_oldFont and the
				// picked Font in m_newFont. When these references differ,
				// SaveLabelSettings(applyFont: true) copies lblFontSample.Font, which is now the
				// picked font, into the style.
				m_oldFont = lblFontSample.Font;
				m_newFont = fontDialog.Font;
				lblFontSample.Font = fontDialog.Font;
			}
		}

		private void btnLabelSymbol_Click(object sender, System.EventArgs e)
		{
			if (m_label != null)
			{
				// The label symbol is edited as a clone. On OK, one symbol instance is shared by
				// every label, the current label and m_symbol.
				frmSymbolOptions frmSymbolOptions = new frmSymbolOptions(m_label.Symbol.Clone(), true);
				Utilities.SetControlCenter(this, frmSymbolOptions);
				if (frmSymbolOptions.ShowDialog(this) == DialogResult.OK)
				{
					if (m_list != null)
					{
						foreach (TextLabel label in m_list)
						{
							label.Symbol = frmSymbolOptions.Symbol;
						}
					}
					if (this.m_label != null)
					{
						this.m_label.Symbol = frmSymbolOptions.Symbol;
					}
					m_symbol = frmSymbolOptions.Symbol;
					// The new symbol fill colour is pushed to the layer point colour immediately,
					// without waiting for OK, and to the fill settings that OK reads it back from.
					m_layer.ColorPoint = m_symbol.FillColor;
					fillSettings.Color = m_layer.ColorPoint;
				}
			}
		}

		/// <summary>
		/// Keeps the angle box editable only while chkAngle is checked.
		/// </summary>
		private void chkAngle_CheckedChanged(object sender, System.EventArgs e)
		{
			txtAngle.Enabled = chkAngle.Checked;
		}

		/// <summary>
		/// Releases the designer components when disposing, then lets the base Form release its own
		/// resources.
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
		/// Builds and lays out the controls. Each alignment combo gets three items, matching the 0
		/// to 2 range that LoadLabelSettings and SaveLabelSettings accept. The four ColorBox
		/// controls start Transparent, and btnCancel has DialogResult.Cancel and no handler. The
		/// ColorRamp built here is replaced in the constructor when a layer is given.
		/// </summary>
		private void InitializeComponent()
		{
			ColorRamp colorRamp = new ColorRamp();
			chkVisible = new System.Windows.Forms.CheckBox();
			txtName = new System.Windows.Forms.TextBox();
			lblName = new System.Windows.Forms.Label();
			btnCancel = new System.Windows.Forms.Button();
			btnOK = new System.Windows.Forms.Button();
			chkSmooth = new System.Windows.Forms.CheckBox();
			btnLabels = new System.Windows.Forms.Button();
			chkLegend = new System.Windows.Forms.CheckBox();
			btnSymbol = new System.Windows.Forms.Button();
			fillSettings = new FillSettings();
			grpScale = new System.Windows.Forms.GroupBox();
			txtDatum = new System.Windows.Forms.TextBox();
			txtFactor = new System.Windows.Forms.TextBox();
			lblDatum = new System.Windows.Forms.Label();
			lblFactor = new System.Windows.Forms.Label();
			txtAngle = new System.Windows.Forms.TextBox();
			lblAngle = new System.Windows.Forms.Label();
			grpBox = new System.Windows.Forms.GroupBox();
			cbBoxFill = new ColorBox();
			cbBoxOutline = new ColorBox();
			lblBoxOutline = new System.Windows.Forms.Label();
			lblBoxFill = new System.Windows.Forms.Label();
			grpFont = new System.Windows.Forms.GroupBox();
			lblFontSample = new System.Windows.Forms.Label();
			grpText = new System.Windows.Forms.GroupBox();
			lblTextColor = new System.Windows.Forms.Label();
			cbTextOutline = new ColorBox();
			lblTextOutline = new System.Windows.Forms.Label();
			cbTextColor = new ColorBox();
			btnLabelSymbol = new System.Windows.Forms.Button();
			btnFont = new System.Windows.Forms.Button();
			chkLabeled = new System.Windows.Forms.CheckBox();
			grpAlignment = new System.Windows.Forms.GroupBox();
			cboVAlign = new System.Windows.Forms.ComboBox();
			cboHAlign = new System.Windows.Forms.ComboBox();
			lblHAlign = new System.Windows.Forms.Label();
			lblVAlign = new System.Windows.Forms.Label();
			grpLabel = new System.Windows.Forms.GroupBox();
			chkAngle = new System.Windows.Forms.CheckBox();
			grpScale.SuspendLayout();
			grpBox.SuspendLayout();
			grpFont.SuspendLayout();
			grpText.SuspendLayout();
			grpAlignment.SuspendLayout();
			grpLabel.SuspendLayout();
			SuspendLayout();
			chkVisible.Location = new System.Drawing.Point(118, 39);
			chkVisible.Name = HiddenStrings.CoreStrings.Get(128374093 ^ 128336483);
			chkVisible.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			chkVisible.Size = new System.Drawing.Size(108, 17);
			chkVisible.TabIndex = 12;
			chkVisible.Text = HiddenStrings.CoreStrings.Get(-2130204973 ^ -2130232031);
			chkVisible.UseVisualStyleBackColor = true;
			txtName.Location = new System.Drawing.Point(98, 12);
			txtName.Name = HiddenStrings.CoreStrings.Get(1951455934 ^ 1951460786);
			txtName.Size = new System.Drawing.Size(267, 20);
			txtName.TabIndex = 11;
			lblName.Location = new System.Drawing.Point(10, 12);
			lblName.Name = HiddenStrings.CoreStrings.Get(~129881141 ^ -129883498);
			lblName.Size = new System.Drawing.Size(85, 20);
			lblName.TabIndex = 10;
			lblName.Text = HiddenStrings.CoreStrings.Get(1947294410 ^ -1481966143 ^ -742707123);
			lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Location = new System.Drawing.Point(379, 488);
			btnCancel.Name = HiddenStrings.CoreStrings.Get(-1904949066 ^ 1251708884 ^ -990946876);
			btnCancel.Size = new System.Drawing.Size(75, 23);
			btnCancel.TabIndex = 14;
			btnCancel.Text = HiddenStrings.CoreStrings.Get(1258307930 ^ 1258315750);
			btnCancel.UseVisualStyleBackColor = true;
			btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			btnOK.Location = new System.Drawing.Point(379, 447);
			btnOK.Name = HiddenStrings.CoreStrings.Get(-748495839 ^ -748502351);
			btnOK.Size = new System.Drawing.Size(75, 23);
			btnOK.TabIndex = 13;
			btnOK.Text = HiddenStrings.CoreStrings.Get(unchecked(1846382877 - -1512613015) ^ -935974102);
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += new System.EventHandler(btnOK_Click);
			chkSmooth.Location = new System.Drawing.Point(12, 38);
			chkSmooth.Name = HiddenStrings.CoreStrings.Get(unchecked(1004306901 + -166119206) ^ 838174729);
			chkSmooth.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			chkSmooth.Size = new System.Drawing.Size(100, 17);
			chkSmooth.TabIndex = 18;
			chkSmooth.Text = HiddenStrings.CoreStrings.Get(-1265281856 << 4 ^ 1230252180);
			chkSmooth.UseVisualStyleBackColor = true;
			btnLabels.Location = new System.Drawing.Point(264, 243);
			btnLabels.Name = HiddenStrings.CoreStrings.Get(1142169957 ^ 1142244803);
			btnLabels.Size = new System.Drawing.Size(101, 23);
			btnLabels.TabIndex = 21;
			btnLabels.Text = HiddenStrings.CoreStrings.Get(-36108237 ^ -36091865);
			btnLabels.UseVisualStyleBackColor = true;
			btnLabels.Click += new System.EventHandler(btnLabels_Click);
			chkLegend.Location = new System.Drawing.Point(232, 38);
			chkLegend.Name = HiddenStrings.CoreStrings.Get(~-1144502855 ^ 1144464982);
			chkLegend.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			chkLegend.Size = new System.Drawing.Size(133, 17);
			chkLegend.TabIndex = 20;
			chkLegend.Text = HiddenStrings.CoreStrings.Get(-324982385 ^ -324973315);
			chkLegend.UseVisualStyleBackColor = true;
			btnSymbol.Location = new System.Drawing.Point(379, 409);
			btnSymbol.Name = HiddenStrings.CoreStrings.Get(2131573345 ^ -1795189775 ^ -336460674);
			btnSymbol.Size = new System.Drawing.Size(75, 23);
			btnSymbol.TabIndex = 22;
			btnSymbol.Text = HiddenStrings.CoreStrings.Get(279283912 ^ 279258844);
			btnSymbol.UseVisualStyleBackColor = true;
			btnSymbol.Visible = false;
			btnSymbol.Click += new System.EventHandler(btnSymbol_Click);
			fillSettings.Caption = HiddenStrings.CoreStrings.Get(unchecked(-1503228310 - 337923221) ^ -1841093345);
			fillSettings.Color = System.Drawing.Color.Black;
			colorRamp.ID = 0;
			colorRamp.IsAuto = false;
			colorRamp.IsReverse = false;
			colorRamp.IsVisible = true;
			colorRamp.MissingColor = System.Drawing.Color.Transparent;
			colorRamp.Name = HiddenStrings.CoreStrings.Get(279283912 ^ 279218626);
			colorRamp.Opacity = 255;
			colorRamp.OverColor = System.Drawing.Color.FromArgb(255, 0, 0);
			colorRamp.SingleColor = System.Drawing.Color.Gray;
			colorRamp.Type = ColorFillStyle.Gradient;
			colorRamp.UnderColor = System.Drawing.Color.FromArgb(0, 0, 255);
			fillSettings.ColorRamp = colorRamp;
			fillSettings.Location = new System.Drawing.Point(13, 62);
			fillSettings.Margin = new System.Windows.Forms.Padding(4);
			fillSettings.Name = HiddenStrings.CoreStrings.Get(435681046 ^ 435590114);
			fillSettings.ShadingStyle = ShadingStyle.NodeGradient;
			fillSettings.Size = new System.Drawing.Size(352, 126);
			fillSettings.TabIndex = 15;
			fillSettings.Load += new System.EventHandler(fillSettings_Load);
			grpScale.Controls.Add(txtDatum);
			grpScale.Controls.Add(txtFactor);
			grpScale.Controls.Add(lblDatum);
			grpScale.Controls.Add(lblFactor);
			grpScale.Location = new System.Drawing.Point(13, 194);
			grpScale.Margin = new System.Windows.Forms.Padding(2);
			grpScale.Name = HiddenStrings.CoreStrings.Get(-1700524139 ^ -1700515273);
			grpScale.Padding = new System.Windows.Forms.Padding(2);
			grpScale.Size = new System.Drawing.Size(246, 73);
			grpScale.TabIndex = 23;
			grpScale.TabStop = false;
			grpScale.Text = HiddenStrings.CoreStrings.Get(-979539361 << 4 ^ 1507197142);
			txtDatum.Location = new System.Drawing.Point(170, 42);
			txtDatum.Name = HiddenStrings.CoreStrings.Get(-710900204 ^ -710925400);
			txtDatum.Size = new System.Drawing.Size(71, 20);
			txtDatum.TabIndex = 2;
			txtFactor.Location = new System.Drawing.Point(170, 18);
			txtFactor.Name = HiddenStrings.CoreStrings.Get(~204069436 ^ -204046125);
			txtFactor.Size = new System.Drawing.Size(71, 20);
			txtFactor.TabIndex = 2;
			lblDatum.Location = new System.Drawing.Point(19, 42);
			lblDatum.Name = HiddenStrings.CoreStrings.Get(unchecked(-814769718 + 260628345) ^ -554148187);
			lblDatum.Size = new System.Drawing.Size(145, 20);
			lblDatum.TabIndex = 1;
			lblDatum.Text = HiddenStrings.CoreStrings.Get(unchecked(679318654 + -360028858) ^ 319250382);
			lblDatum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			lblFactor.Location = new System.Drawing.Point(5, 18);
			lblFactor.Name = HiddenStrings.CoreStrings.Get(802676743 ^ 802668687);
			lblFactor.Size = new System.Drawing.Size(159, 20);
			lblFactor.TabIndex = 1;
			lblFactor.Text = HiddenStrings.CoreStrings.Get(902842452 ^ 902884532);
			lblFactor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			txtAngle.Location = new System.Drawing.Point(246, 19);
			txtAngle.Name = HiddenStrings.CoreStrings.Get(1381170779 ^ 1381127601);
			txtAngle.Size = new System.Drawing.Size(47, 20);
			txtAngle.TabIndex = 27;
			lblAngle.Location = new System.Drawing.Point(174, 19);
			lblAngle.Name = HiddenStrings.CoreStrings.Get(841039941 ^ 841050361);
			lblAngle.Size = new System.Drawing.Size(68, 20);
			lblAngle.TabIndex = 26;
			lblAngle.Text = HiddenStrings.CoreStrings.Get(802676743 ^ 802638855);
			lblAngle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			grpBox.Controls.Add(cbBoxFill);
			grpBox.Controls.Add(cbBoxOutline);
			grpBox.Controls.Add(lblBoxOutline);
			grpBox.Controls.Add(lblBoxFill);
			grpBox.Location = new System.Drawing.Point(185, 101);
			grpBox.Margin = new System.Windows.Forms.Padding(2);
			grpBox.Name = HiddenStrings.CoreStrings.Get(-1662272793 ^ -1662272011);
			grpBox.Padding = new System.Windows.Forms.Padding(2);
			grpBox.Size = new System.Drawing.Size(171, 72);
			grpBox.TabIndex = 31;
			grpBox.TabStop = false;
			grpBox.Text = HiddenStrings.CoreStrings.Get(unchecked(-2029942482 - 2071907510) ^ 193073256);
			cbBoxFill.AnchorSize = new System.Drawing.Size(76, 21);
			cbBoxFill.BackColor = System.Drawing.Color.White;
			cbBoxFill.Color = System.Drawing.Color.Transparent;
			cbBoxFill.DockSide = DropDownControl.DockSideStyle.Left;
			cbBoxFill.Location = new System.Drawing.Point(86, 15);
			cbBoxFill.Margin = new System.Windows.Forms.Padding(2, 2, 2, 4);
			cbBoxFill.Name = HiddenStrings.CoreStrings.Get(-1285479248 ^ -1040590850 ^ 1922581126);
			cbBoxFill.Padding = new System.Windows.Forms.Padding(0, 0, 2, 3);
			cbBoxFill.Size = new System.Drawing.Size(76, 21);
			cbBoxFill.TabIndex = 2;
			cbBoxOutline.AnchorSize = new System.Drawing.Size(76, 21);
			cbBoxOutline.BackColor = System.Drawing.Color.White;
			cbBoxOutline.Color = System.Drawing.Color.Transparent;
			cbBoxOutline.DockSide = DropDownControl.DockSideStyle.Left;
			cbBoxOutline.Location = new System.Drawing.Point(86, 42);
			cbBoxOutline.Margin = new System.Windows.Forms.Padding(2, 2, 2, 4);
			cbBoxOutline.Name = HiddenStrings.CoreStrings.Get(-942801692 << 5 ^ -104911520);
			cbBoxOutline.Padding = new System.Windows.Forms.Padding(0, 0, 2, 3);
			cbBoxOutline.Size = new System.Drawing.Size(76, 21);
			cbBoxOutline.TabIndex = 4;
			lblBoxOutline.Location = new System.Drawing.Point(10, 43);
			lblBoxOutline.Name = HiddenStrings.CoreStrings.Get(-681744763 ^ -681751271);
			lblBoxOutline.Size = new System.Drawing.Size(71, 21);
			lblBoxOutline.TabIndex = 3;
			lblBoxOutline.Text = HiddenStrings.CoreStrings.Get(-1700524139 ^ -1700486221);
			lblBoxOutline.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			lblBoxFill.Location = new System.Drawing.Point(4, 16);
			lblBoxFill.Name = HiddenStrings.CoreStrings.Get(722003583 ^ 721996101);
			lblBoxFill.Size = new System.Drawing.Size(77, 21);
			lblBoxFill.TabIndex = 1;
			lblBoxFill.Text = HiddenStrings.CoreStrings.Get(~-635665781 ^ 635687246);
			lblBoxFill.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			grpFont.Controls.Add(lblFontSample);
			grpFont.Location = new System.Drawing.Point(10, 178);
			grpFont.Name = HiddenStrings.CoreStrings.Get(~1582417295 ^ -1582393820);
			grpFont.Size = new System.Drawing.Size(345, 61);
			grpFont.TabIndex = 32;
			grpFont.TabStop = false;
			grpFont.Text = HiddenStrings.CoreStrings.Get(1947294410 ^ -1481966143 ^ -742716557);
			lblFontSample.AutoSize = true;
			lblFontSample.Location = new System.Drawing.Point(12, 24);
			lblFontSample.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			lblFontSample.Name = HiddenStrings.CoreStrings.Get(-710900204 ^ -710923642);
			lblFontSample.Size = new System.Drawing.Size(66, 13);
			lblFontSample.TabIndex = 9;
			lblFontSample.Text = HiddenStrings.CoreStrings.Get(unchecked(669550058 - -2125352678) ^ -1500088152);
			grpText.Controls.Add(lblTextColor);
			grpText.Controls.Add(cbTextOutline);
			grpText.Controls.Add(lblTextOutline);
			grpText.Controls.Add(cbTextColor);
			grpText.Location = new System.Drawing.Point(10, 100);
			grpText.Margin = new System.Windows.Forms.Padding(2);
			grpText.Name = HiddenStrings.CoreStrings.Get(unchecked(1189073019 + 299803130) ^ 1488855021);
			grpText.Padding = new System.Windows.Forms.Padding(2);
			grpText.Size = new System.Drawing.Size(171, 72);
			grpText.TabIndex = 30;
			grpText.TabStop = false;
			grpText.Text = HiddenStrings.CoreStrings.Get(128374093 ^ 128350457);
			lblTextColor.Location = new System.Drawing.Point(8, 16);
			lblTextColor.Name = HiddenStrings.CoreStrings.Get(429474004 ^ 429484962);
			lblTextColor.Size = new System.Drawing.Size(80, 21);
			lblTextColor.TabIndex = 1;
			lblTextColor.Text = HiddenStrings.CoreStrings.Get(1396931732 ^ 1396915022);
			lblTextColor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			cbTextOutline.AnchorSize = new System.Drawing.Size(72, 21);
			cbTextOutline.BackColor = System.Drawing.Color.White;
			cbTextOutline.Color = System.Drawing.Color.Transparent;
			cbTextOutline.DockSide = DropDownControl.DockSideStyle.Left;
			cbTextOutline.Location = new System.Drawing.Point(93, 43);
			cbTextOutline.Margin = new System.Windows.Forms.Padding(2, 2, 2, 4);
			cbTextOutline.Name = HiddenStrings.CoreStrings.Get(1128854551 ^ 1128809961);
			cbTextOutline.Padding = new System.Windows.Forms.Padding(0, 0, 2, 3);
			cbTextOutline.Size = new System.Drawing.Size(72, 21);
			cbTextOutline.TabIndex = 4;
			lblTextOutline.Location = new System.Drawing.Point(3, 43);
			lblTextOutline.Name = HiddenStrings.CoreStrings.Get(-1607504012 >> 4 ^ -100476925);
			lblTextOutline.Size = new System.Drawing.Size(85, 21);
			lblTextOutline.TabIndex = 3;
			lblTextOutline.Text = HiddenStrings.CoreStrings.Get(-78597962 >> 4 ^ -4895867);
			lblTextOutline.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			cbTextColor.AnchorSize = new System.Drawing.Size(72, 21);
			cbTextColor.BackColor = System.Drawing.Color.White;
			cbTextColor.Color = System.Drawing.Color.Transparent;
			cbTextColor.DockSide = DropDownControl.DockSideStyle.Left;
			cbTextColor.Location = new System.Drawing.Point(93, 16);
			cbTextColor.Margin = new System.Windows.Forms.Padding(2, 2, 2, 4);
			cbTextColor.Name = HiddenStrings.CoreStrings.Get(1142169957 ^ 1142199163);
			cbTextColor.Padding = new System.Windows.Forms.Padding(0, 0, 2, 3);
			cbTextColor.Size = new System.Drawing.Size(72, 21);
			cbTextColor.TabIndex = 2;
			btnLabelSymbol.Location = new System.Drawing.Point(264, 204);
			btnLabelSymbol.Name = HiddenStrings.CoreStrings.Get(-1700524139 ^ -1700435321);
			btnLabelSymbol.Size = new System.Drawing.Size(101, 23);
			btnLabelSymbol.TabIndex = 28;
			btnLabelSymbol.Text = HiddenStrings.CoreStrings.Get(1095179205 >> 2 ^ 273778223);
			btnLabelSymbol.UseVisualStyleBackColor = true;
			btnLabelSymbol.Click += new System.EventHandler(btnLabelSymbol_Click);
			btnFont.Location = new System.Drawing.Point(113, 19);
			btnFont.Name = HiddenStrings.CoreStrings.Get(-1750658569 ^ 627969585 ^ -1295425596);
			btnFont.Size = new System.Drawing.Size(52, 23);
			btnFont.TabIndex = 25;
			btnFont.Text = HiddenStrings.CoreStrings.Get(785308945 >> 5 ^ 24534862);
			btnFont.UseVisualStyleBackColor = true;
			btnFont.Click += new System.EventHandler(btnFont_Click);
			chkLabeled.AutoSize = true;
			chkLabeled.Location = new System.Drawing.Point(10, 23);
			chkLabeled.Name = HiddenStrings.CoreStrings.Get(-324982385 ^ -325038933);
			chkLabeled.Size = new System.Drawing.Size(77, 17);
			chkLabeled.TabIndex = 24;
			chkLabeled.Text = HiddenStrings.CoreStrings.Get(-715007528 ^ -715032940);
			chkLabeled.UseVisualStyleBackColor = true;
			grpAlignment.Controls.Add(cboVAlign);
			grpAlignment.Controls.Add(cboHAlign);
			grpAlignment.Controls.Add(lblHAlign);
			grpAlignment.Controls.Add(lblVAlign);
			grpAlignment.Location = new System.Drawing.Point(10, 48);
			grpAlignment.Name = HiddenStrings.CoreStrings.Get(unchecked(1189073019 + 299803130) ^ 1488903447);
			grpAlignment.Size = new System.Drawing.Size(345, 46);
			grpAlignment.TabIndex = 29;
			grpAlignment.TabStop = false;
			grpAlignment.Text = HiddenStrings.CoreStrings.Get(unchecked(1004306901 + -166119206) ^ 838173623);
			cboVAlign.FormattingEnabled = true;
			cboVAlign.Items.AddRange(new object[3]
			{
				HiddenStrings.CoreStrings.Get(-667032687 ^ 1318815818 ^ -1767455659),
				HiddenStrings.CoreStrings.Get(995032106 ^ 994987788),
				HiddenStrings.CoreStrings.Get(-324982385 ^ -324979553)
			});
			cboVAlign.Location = new System.Drawing.Point(248, 15);
			cboVAlign.Name = HiddenStrings.CoreStrings.Get(778933192 ^ 778910806);
			cboVAlign.Size = new System.Drawing.Size(75, 21);
			cboVAlign.TabIndex = 3;
			cboHAlign.FormattingEnabled = true;
			cboHAlign.Items.AddRange(new object[3]
			{
				HiddenStrings.CoreStrings.Get(~129881141 ^ -129858434),
				HiddenStrings.CoreStrings.Get(-564937786 ^ -564980552),
				HiddenStrings.CoreStrings.Get(-1308978409 ^ -1308979693)
			});
			cboHAlign.Location = new System.Drawing.Point(76, 15);
			cboHAlign.Name = HiddenStrings.CoreStrings.Get(-1607504012 >> 4 ^ -100509387);
			cboHAlign.Size = new System.Drawing.Size(78, 21);
			cboHAlign.TabIndex = 1;
			lblHAlign.Location = new System.Drawing.Point(5, 15);
			lblHAlign.Name = HiddenStrings.CoreStrings.Get(1424425023 ^ 1424427077);
			lblHAlign.Size = new System.Drawing.Size(68, 20);
			lblHAlign.TabIndex = 0;
			lblHAlign.Text = HiddenStrings.CoreStrings.Get(1413307526 ^ 1413346142);
			lblHAlign.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			lblVAlign.Location = new System.Drawing.Point(161, 15);
			lblVAlign.Name = HiddenStrings.CoreStrings.Get(unchecked(488909907 - -2145286189) ^ -1660777304);
			lblVAlign.Size = new System.Drawing.Size(86, 20);
			lblVAlign.TabIndex = 2;
			lblVAlign.Text = HiddenStrings.CoreStrings.Get(755366490 ^ 755324328);
			lblVAlign.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			grpLabel.Controls.Add(grpBox);
			grpLabel.Controls.Add(btnFont);
			grpLabel.Controls.Add(grpAlignment);
			grpLabel.Controls.Add(txtAngle);
			grpLabel.Controls.Add(chkAngle);
			grpLabel.Controls.Add(chkLabeled);
			grpLabel.Controls.Add(grpFont);
			grpLabel.Controls.Add(grpText);
			grpLabel.Controls.Add(lblAngle);
			grpLabel.Location = new System.Drawing.Point(12, 272);
			grpLabel.Name = HiddenStrings.CoreStrings.Get(1381170779 ^ 1381210981);
			grpLabel.Size = new System.Drawing.Size(361, 248);
			grpLabel.TabIndex = 29;
			grpLabel.TabStop = false;
			grpLabel.Text = HiddenStrings.CoreStrings.Get(755366490 ^ 755277582);
			chkAngle.AutoSize = true;
			chkAngle.Location = new System.Drawing.Point(302, 22);
			chkAngle.Name = HiddenStrings.CoreStrings.Get(~1418312919 ^ -1418254778);
			chkAngle.Size = new System.Drawing.Size(45, 17);
			chkAngle.TabIndex = 24;
			chkAngle.Text = HiddenStrings.CoreStrings.Get(1335921129 << 6 ^ -400351294);
			chkAngle.UseVisualStyleBackColor = true;
			chkAngle.CheckedChanged += new System.EventHandler(chkAngle_CheckedChanged);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(466, 528);
			base.Controls.Add(grpLabel);
			base.Controls.Add(btnLabels);
			base.Controls.Add(btnLabelSymbol);
			base.Controls.Add(grpScale);
			base.Controls.Add(btnSymbol);
			base.Controls.Add(chkLegend);
			base.Controls.Add(chkSmooth);
			base.Controls.Add(chkVisible);
			base.Controls.Add(fillSettings);
			base.Controls.Add(btnOK);
			base.Controls.Add(txtName);
			base.Controls.Add(btnCancel);
			base.Controls.Add(lblName);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = HiddenStrings.CoreStrings.Get(-710900204 ^ -710810728);
			base.Text = HiddenStrings.CoreStrings.Get(-289089772 ^ -289033554);
			base.Load += new System.EventHandler(frmScatterDataOptions_Load);
			grpScale.ResumeLayout(performLayout: false);
			grpScale.PerformLayout();
			grpBox.ResumeLayout(performLayout: false);
			grpFont.ResumeLayout(performLayout: false);
			grpFont.PerformLayout();
			grpText.ResumeLayout(performLayout: false);
			grpAlignment.ResumeLayout(performLayout: false);
			grpLabel.ResumeLayout(performLayout: false);
			grpLabel.PerformLayout();
			ResumeLayout(performLayout: false);
			PerformLayout();
		}
	}
}
