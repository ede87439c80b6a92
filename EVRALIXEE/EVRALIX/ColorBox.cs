/*
 * A drop-down colour picker: a swatch or a "Transparent" label shows the current colour, and
 * clicking either opens a panel holding a Transparent button, a colour grid and a Custom button
 * that opens the system ColorDialog. Each pick path sets Color, chooses whether the swatch or the
 * label is visible, sets PropertiesChanged and closes the drop-down. The Color setter pushes the
 * value into the swatch and the grid and raises ColorChanged. The constructor must run
 * InitializeComponent before InitializeDropDown, which receives the panel built there.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace EVRALIX
{
	public class ColorBox : DropDownControl
	{
		private System.Drawing.Color m_Color;
		private bool updating;
		/// <summary>
		/// Set to true by every user pick path and never cleared in this class.
		/// </summary>
		public bool PropertiesChanged;
		private System.ComponentModel.IContainer components;
		private ColorPanel colorPanel;
		private System.Windows.Forms.Panel dropDownContent;
		private System.Windows.Forms.Button buttonSelectCustom;
		private ColorGrid colorGridNamed;
		private System.Windows.Forms.Button buttonTransparent;
		private System.Windows.Forms.Label labelTransparent;
		public event System.EventHandler ColorChanged;
		/// <summary>
		/// The updating flag is held for the whole assignment so that the grid's
		/// SelectedIndexChange handler ignores the change made here. Without it, setting the grid
		/// would re-enter this setter.
		/// </summary>
		public System.Drawing.Color Color { get { return m_Color; } set { updating = true; m_Color = value; if (value == System.Drawing.Color.Empty || value == System.Drawing.Color.Transparent) { buttonTransparent.Focus(); } colorPanel.Color = m_Color; colorGridNamed.Color = value; OnColorChanged(); updating = false; } }
		public ColorBox()
		{
			// Assigned to the field rather than through Color, so no ColorChanged event fires, and
			// the swatch keeps the Lime set in InitializeComponent until Color is first assigned.
			m_Color = System.Drawing.Color.White;
			// Raising updating here makes ColorGrid_SelectedIndexChange ignore any grid change
			// event raised while the controls are built.
			updating = true;
			updating = true;
			InitializeComponent();
			InitializeDropDown(dropDownContent);
			buttonTransparent.Focus();
			updating = false;
		}
		private void ColorPanel_Click(System.Object sender, System.EventArgs e)
		{
			OpenDropDown();
		}
		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);
			// The swatch and the transparent label share the same bounds. The click handlers keep
			// only one of them visible at a time.
			colorPanel.Bounds = AnchorClientBounds;
			labelTransparent.Bounds = AnchorClientBounds;
		}
		/// <summary>
		/// Hover highlight for both drop-down buttons. MouseLeave restores the panel's background,
		/// which matches the buttons' initial BackColor.
		/// </summary>
		private void Button_MouseEnter(System.Object sender, System.EventArgs e)
		{
			((Control)sender).BackColor = System.Drawing.Color.FromArgb(193, 210, 238);
		}
		private void Button_MouseLeave(System.Object sender, System.EventArgs e)
		{
			((Control)sender).BackColor = dropDownContent.BackColor;
		}
		private void ColorGrid_SelectedIndexChange(System.Object sender, System.EventArgs e)
		{
			// Skip changes made while Color is being assigned in code. Only user picks close the
			// drop-down.
			if (updating) return;
			Color = colorGridNamed.Color;
			colorPanel.Visible = true;
			PropertiesChanged = true;
			CloseDropDown();
		}
		protected void OnColorChanged()
		{
			// Subscribers get a null sender and null args, so they must not rely on either.
			if (ColorChanged != null) ColorChanged.Invoke(null, null);
		}
		private void ButtonTransparent_Click(System.Object sender, System.EventArgs e)
		{
			Color = System.Drawing.Color.Transparent;
			colorPanel.Color = Color;
			// The swatch and the label share bounds, so the label replaces the swatch to show the
			// transparent state.
			colorPanel.Visible = false;
			labelTransparent.Visible = true;
			PropertiesChanged = true;
			CloseDropDown();
		}
		private void ButtonSelectCustom_Click(System.Object sender, System.EventArgs e)
		{
			if (updating) return;
			// The drop-down is frozen while the modal dialog is open. It is unfrozen only if the
			// dialog is cancelled or returns the same colour.
			FreezeDropDown(false);
			System.Windows.Forms.ColorDialog colorDialog = new System.Windows.Forms.ColorDialog();
			System.Int32[] customColors = new int[16];
			colorDialog.Color = m_Color;
			System.Int32 i = 1;
			while (i <= 16)
			{
				// Seeds the sixteen custom slots with greys. For example, i=1 gives 16, and i=16
				// gives 256, which is capped to 255, so 0xFFFFFF is white. Equal channels make the
				// byte order irrelevant.
				System.Int32 shade = 16 * i > 255 ? 255 : 16 * i;
				// The three terms repeat one byte value in each channel, so i=2 gives shade 32,
				// which is 0x202020.
				customColors[i - 1] = ((shade * 65536) + (shade * 256)) + shade;
				i++;
			}
			colorDialog.CustomColors = customColors;
			if (colorDialog.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
			{
				// A dialog result that equals the current colour is not a change, so the code
				// falls through to unfreeze the still-open drop-down.
				if (!colorDialog.Color.Equals(m_Color))
				{
					Color = colorDialog.Color;
					colorPanel.Visible = true;
					labelTransparent.Visible = false;
					PropertiesChanged = true;
					CloseDropDown();
					colorDialog.Dispose();
					// The drop-down is closed here, so the unfreeze below is skipped.
					return;
				}
			}
			colorDialog.Dispose();
			UnFreezeDropDown();
		}
		/// <summary>
		/// The child controls added in InitializeComponent are released with this control by
		/// base.Dispose.
		/// </summary>
		protected override void Dispose(System.Boolean disposing)
		{
			if (disposing)
			{
				if ((components != null))
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Clicking the label and clicking the swatch both run ColorPanel_Click, so either one
		/// opens the drop-down.
		/// </summary>
		private void InitializeComponent()
		{
			colorPanel = new ColorPanel();
			dropDownContent = new System.Windows.Forms.Panel();
			buttonTransparent = new System.Windows.Forms.Button();
			colorGridNamed = new ColorGrid();
			buttonSelectCustom = new System.Windows.Forms.Button();
			labelTransparent = new System.Windows.Forms.Label();
			dropDownContent.SuspendLayout();
			this.SuspendLayout();
			colorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			colorPanel.Color = System.Drawing.Color.Lime;
			colorPanel.Location = new System.Drawing.Point(2, 2);
			colorPanel.Name = "colorPanel";
			colorPanel.PaintColor = true;
			colorPanel.Size = new System.Drawing.Size(164, 17);
			colorPanel.TabIndex = 0;
			colorPanel.Text = "colorPanel1";
			colorPanel.Click += ColorPanel_Click;
			dropDownContent.BackColor = System.Drawing.SystemColors.ControlLightLight;
			dropDownContent.Controls.Add(buttonTransparent);
			dropDownContent.Controls.Add(colorGridNamed);
			dropDownContent.Controls.Add(buttonSelectCustom);
			dropDownContent.Location = new System.Drawing.Point(14, 20);
			dropDownContent.Name = "dropDownContent";
			dropDownContent.Size = new System.Drawing.Size(160, 179);
			dropDownContent.TabIndex = 1;
			buttonTransparent.BackColor = System.Drawing.SystemColors.ControlLightLight;
			buttonTransparent.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			buttonTransparent.Location = new System.Drawing.Point(-1, 0);
			buttonTransparent.Name = "buttonTransparent";
			buttonTransparent.Size = new System.Drawing.Size(163, 26);
			buttonTransparent.TabIndex = 3;
			buttonTransparent.Text = "Transparent";
			buttonTransparent.UseVisualStyleBackColor = false;
			buttonTransparent.MouseLeave += Button_MouseLeave;
			buttonTransparent.Click += ButtonTransparent_Click;
			buttonTransparent.MouseEnter += Button_MouseEnter;
			colorGridNamed.ClipColors = false;
			colorGridNamed.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			colorGridNamed.GridPadding = 5;
			colorGridNamed.GridSize = new System.Drawing.Size(16, 12);
			colorGridNamed.Location = new System.Drawing.Point(3, 24);
			colorGridNamed.Name = "colorGridNamed";
			colorGridNamed.SelectedIndex = 0;
			colorGridNamed.Size = new System.Drawing.Size(157, 124);
			colorGridNamed.TabIndex = 2;
			colorGridNamed.SelectedIndexChange += ColorGrid_SelectedIndexChange;
			buttonSelectCustom.BackColor = System.Drawing.SystemColors.ControlLightLight;
			buttonSelectCustom.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			buttonSelectCustom.Location = new System.Drawing.Point(-1, 154);
			buttonSelectCustom.Name = "buttonSelectCustom";
			buttonSelectCustom.Size = new System.Drawing.Size(163, 26);
			buttonSelectCustom.TabIndex = 1;
			buttonSelectCustom.Text = "Custom...";
			buttonSelectCustom.UseVisualStyleBackColor = false;
			buttonSelectCustom.MouseLeave += Button_MouseLeave;
			buttonSelectCustom.Click += ButtonSelectCustom_Click;
			buttonSelectCustom.MouseEnter += Button_MouseEnter;
			labelTransparent.Location = new System.Drawing.Point(7, 7);
			labelTransparent.Name = "labelTransparent";
			labelTransparent.Size = new System.Drawing.Size(158, 10);
			labelTransparent.TabIndex = 2;
			labelTransparent.Text = "Transparent";
			labelTransparent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			labelTransparent.Click += ColorPanel_Click;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			Controls.Add(dropDownContent);
			Controls.Add(colorPanel);
			Controls.Add(labelTransparent);
			this.Name = "ColorBox";
			this.Size = new System.Drawing.Size(185, 228);
			dropDownContent.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
