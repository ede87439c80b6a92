/*
 * Provides a Windows Forms panel that edits a SymbolObject's style, size, fill color, outline
 * color and outline width, with an optional preview beside it. Each editor's change handler copies
 * its value into the held symbol, invalidates the style list and preview so both repaint from the
 * editors' current values, then raises SettingChanged. The Symbol getter reads every editor back
 * into the same instance, and the setter swaps in a new instance and pushes its values into the
 * editors. The code treats a style's position in the combo box and its SymbolStyle value as the
 * same number.
 */
namespace EVRALIX
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  public class SymbolSettings : UserControl
  {
    /// <summary>
    /// The instance handed out by Symbol and edited in place by the change handlers; only a
    /// non-null value passed to the Symbol setter replaces it.
    /// </summary>
    private SymbolObject symbol;
    private IContainer components;
    private System.Windows.Forms.GroupBox previewGroupBox;
    private System.Windows.Forms.Panel previewPanel;
    private System.Windows.Forms.NumericUpDown sizeUpDown;
    private System.Windows.Forms.Label outlineColorLabel;
    private System.Windows.Forms.Label styleLabel;
    private System.Windows.Forms.Label sizeLabel;
    private System.Windows.Forms.ComboBox styleComboBox;
    private System.Windows.Forms.GroupBox symbolGroupBox;
    private System.Windows.Forms.NumericUpDown outlineWidthUpDown;
    private System.Windows.Forms.Label outlineWidthLabel;
    private System.Windows.Forms.Label fillColorLabel;
    private ColorBox outlineColorBox;
    private ColorBox fillColorBox;

    public event EventHandler SettingChanged;

    public SymbolSettings()
    {
      symbol = new SymbolObject();
      InitializeComponent();
      styleComboBox.DataSource = Utilities.GetDescriptionOfType(typeof(SymbolStyle));
      fillColorBox.ColorChanged += new EventHandler(FillColorBox_ColorChanged);
    }

    /// <summary>
    /// Passing true disables the style list so the style cannot be changed; false enables it again.
    /// </summary>
    public void noStyle(bool show)
    {
      styleComboBox.Enabled = !show;
    }

    public SymbolObject Symbol
    {
      get
      {
        // Returns the same instance on every call, so a caller holding it also sees later edits.
        symbol.Style = (SymbolStyle)styleComboBox.SelectedIndex;
        symbol.Size = (float)sizeUpDown.Value;
        symbol.Outline.Color = outlineColorBox.Color;
        // If setting the outline width throws, the exception is swallowed and the symbol keeps its
        // previous width.
        try
        {
          symbol.Outline.Width = (float)outlineWidthUpDown.Value;
        }
        catch
        {
        }
        symbol.FillColor = fillColorBox.Color;
        return symbol;
      }
      set
      {
        // A null value is ignored. Each editor assignment below raises that editor's change
        // handler, which writes into the new symbol and can fire SettingChanged several times.
        if (value != null)
        {
          symbol = value;
          sizeUpDown.Value = (decimal)symbol.Size;
          try
          {
            outlineWidthUpDown.Value = (decimal)symbol.Outline.Width;
          }
          catch
          {
          }
          fillColorBox.Color = symbol.FillColor;
          outlineColorBox.Color = symbol.Outline.Color;
          styleComboBox.SelectedIndex = (int)symbol.Style;
          styleComboBox.Invalidate();
        }
      }
    }

    public void ShowPreview(bool show)
    {
      if (show)
      {
        previewGroupBox.Visible = true;
        // With the designer sizes this gives 103 + 276 + 4 = 383 pixels; hiding the preview
        // shrinks the control to 276.
        Width = previewGroupBox.Width + symbolGroupBox.Width + 4;
        return;
      }
      previewGroupBox.Visible = false;
      Width = symbolGroupBox.Width;
    }

    private void OnSettingChanged(object sender, EventArgs e)
    {
      if (SettingChanged != null)
      {
        SettingChanged(sender, e);
      }
    }

    /// <summary>
    /// Caps the swatch at 20 pixels and the outline at 5 so the shape fits the row. Size 9 centres
    /// the shape 4.5 pixels in from the row's corner and starts the text at Left + 20; size 30 is
    /// capped to 20, putting the text at Left + 42.
    /// </summary>
    private void StyleComboBox_DrawItem(object sender, DrawItemEventArgs e)
    {
      // The index is negative when there is no item to draw.
      if (e.Index < 0)
      {
        return;
      }
      e.DrawBackground();
      Rectangle bounds = e.Bounds;
      float size = (float)sizeUpDown.Value;
      using (SolidBrush fill = new SolidBrush(fillColorBox.Color))
      {
        if (size > 20f)
        {
          size = 20f;
        }
        float outlineWidth = outlineWidthUpDown.Value > 5m ? 5f : (float)outlineWidthUpDown.Value;
        using (Pen outlinePen = new Pen(outlineColorBox.Color, outlineWidth))
        {
          SymbolShape.DrawShape(e.Graphics, outlinePen, fill, e.Index, bounds.Left + size / 2f, bounds.Top + size / 2f, size);
        }
        ComboBox comboBox = (ComboBox)sender;
        using (SolidBrush textBrush = new SolidBrush(e.ForeColor))
        {
          e.Graphics.DrawString(comboBox.Items[e.Index].ToString(), e.Font, textBrush, e.Bounds.Left + 2 * ((int)size + 1), e.Bounds.Top + 2);
        }
      }
      e.DrawFocusRectangle();
    }

    private void StyleComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      symbol.Style = (SymbolStyle)styleComboBox.SelectedIndex;
      styleComboBox.Invalidate();
      previewPanel.Invalidate();
      OnSettingChanged(sender, e);
    }

    private void FillColorBox_ColorChanged(object sender, EventArgs e)
    {
      symbol.FillColor = fillColorBox.Color;
      styleComboBox.Invalidate();
      previewPanel.Invalidate();
      OnSettingChanged(sender, e);
    }

    private void SizeUpDown_ValueChanged(object sender, EventArgs e)
    {
      symbol.Size = (float)sizeUpDown.Value;
      styleComboBox.Invalidate();
      previewPanel.Invalidate();
      OnSettingChanged(sender, e);
    }

    private void PreviewPanel_Paint(object sender, PaintEventArgs e)
    {
      float size = (float)sizeUpDown.Value;
      int style = styleComboBox.SelectedIndex;
      // With no style selected or a size of zero, the handler returns without clearing or drawing.
      if (style < 0 || size <= 0f)
      {
        return;
      }
      e.Graphics.Clear(Color.White);
      using (Pen pen = new Pen(outlineColorBox.Color, (float)outlineWidthUpDown.Value))
      using (Brush brush = new SolidBrush(fillColorBox.Color))
      {
        Size area = previewPanel.ClientSize;
        // Unlike the list swatch, size and width are not capped here. The centre uses integer
        // division, so the 97 by 82 panel centres at (48, 41).
        SymbolShape.DrawShape(e.Graphics, pen, brush, style, area.Width / 2, area.Height / 2, size);
      }
    }

    private void FillColorBox_Load(object sender, EventArgs e)
    {
    }

    private void OutlineColorBox_Load(object sender, EventArgs e)
    {
    }

    private void FillColorBox_SystemColorsChanged(object sender, EventArgs e)
    {
    }

    private void OutlineColorBox_SystemColorsChanged(object sender, EventArgs e)
    {
    }

    private void OutlineColorBox_ColorChanged(object sender, EventArgs e)
    {
      symbol.Outline.Color = outlineColorBox.Color;
      styleComboBox.Invalidate();
      previewPanel.Invalidate();
      OnSettingChanged(sender, e);
    }

    private void OutlineWidthUpDown_ValueChanged(object sender, EventArgs e)
    {
      symbol.Outline.Width = (float)outlineWidthUpDown.Value;
      styleComboBox.Invalidate();
      previewPanel.Invalidate();
      OnSettingChanged(sender, e);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Sets the defaults of size 9 and outline width 1. The fill box's ColorChanged handler is
    /// attached in the constructor, not here.
    /// </summary>
    private void InitializeComponent()
    {
      previewGroupBox = new System.Windows.Forms.GroupBox();
      previewPanel = new System.Windows.Forms.Panel();
      sizeUpDown = new System.Windows.Forms.NumericUpDown();
      outlineColorLabel = new System.Windows.Forms.Label();
      styleLabel = new System.Windows.Forms.Label();
      sizeLabel = new System.Windows.Forms.Label();
      styleComboBox = new System.Windows.Forms.ComboBox();
      symbolGroupBox = new System.Windows.Forms.GroupBox();
      outlineColorBox = new ColorBox();
      fillColorBox = new ColorBox();
      outlineWidthUpDown = new System.Windows.Forms.NumericUpDown();
      outlineWidthLabel = new System.Windows.Forms.Label();
      fillColorLabel = new System.Windows.Forms.Label();
      previewGroupBox.SuspendLayout();
      ((ISupportInitialize)sizeUpDown).BeginInit();
      symbolGroupBox.SuspendLayout();
      ((ISupportInitialize)outlineWidthUpDown).BeginInit();
      SuspendLayout();
      // 
      // previewGroupBox
      // 
      previewGroupBox.Controls.Add(previewPanel);
      previewGroupBox.Dock = DockStyle.Right;
      previewGroupBox.Location = new Point(281, 0);
      previewGroupBox.Name = "previewGroupBox";
      previewGroupBox.Size = new Size(103, 101);
      previewGroupBox.TabIndex = 65;
      previewGroupBox.TabStop = false;
      previewGroupBox.Text = "";
      // 
      // previewPanel
      // 
      previewPanel.Dock = DockStyle.Fill;
      previewPanel.Location = new Point(3, 16);
      previewPanel.Name = "previewPanel";
      previewPanel.Size = new Size(97, 82);
      previewPanel.TabIndex = 0;
      previewPanel.Paint += new PaintEventHandler(PreviewPanel_Paint);
      // 
      // sizeUpDown
      // 
      sizeUpDown.DecimalPlaces = 1;
      sizeUpDown.Location = new Point(76, 45);
      sizeUpDown.Name = "sizeUpDown";
      sizeUpDown.Size = new Size(43, 20);
      sizeUpDown.TabIndex = 63;
      sizeUpDown.Value = new decimal(new int[] { 9, 0, 0, 0 });
      sizeUpDown.ValueChanged += new EventHandler(SizeUpDown_ValueChanged);
      // 
      // outlineColorLabel
      // 
      outlineColorLabel.Location = new Point(135, 69);
      outlineColorLabel.Name = "outlineColorLabel";
      outlineColorLabel.Size = new Size(89, 20);
      outlineColorLabel.TabIndex = 61;
      outlineColorLabel.Text = "";
      outlineColorLabel.TextAlign = ContentAlignment.MiddleRight;
      // 
      // styleLabel
      // 
      styleLabel.Location = new Point(3, 16);
      styleLabel.Name = "styleLabel";
      styleLabel.Size = new Size(70, 20);
      styleLabel.TabIndex = 59;
      styleLabel.Text = "";
      styleLabel.TextAlign = ContentAlignment.MiddleRight;
      // 
      // sizeLabel
      // 
      sizeLabel.Location = new Point(3, 44);
      sizeLabel.Name = "sizeLabel";
      sizeLabel.Size = new Size(70, 20);
      sizeLabel.TabIndex = 60;
      sizeLabel.Text = "";
      sizeLabel.TextAlign = ContentAlignment.MiddleRight;
      // 
      // styleComboBox
      // 
      styleComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
      styleComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      styleComboBox.FormattingEnabled = true;
      styleComboBox.Location = new Point(76, 16);
      styleComboBox.Name = "styleComboBox";
      styleComboBox.Size = new Size(195, 21);
      styleComboBox.TabIndex = 58;
      styleComboBox.DrawItem += new DrawItemEventHandler(StyleComboBox_DrawItem);
      styleComboBox.SelectedIndexChanged += new EventHandler(StyleComboBox_SelectedIndexChanged);
      // 
      // symbolGroupBox
      // 
      symbolGroupBox.Controls.Add(outlineColorBox);
      symbolGroupBox.Controls.Add(fillColorBox);
      symbolGroupBox.Controls.Add(styleComboBox);
      symbolGroupBox.Controls.Add(styleLabel);
      symbolGroupBox.Controls.Add(outlineWidthUpDown);
      symbolGroupBox.Controls.Add(sizeUpDown);
      symbolGroupBox.Controls.Add(outlineWidthLabel);
      symbolGroupBox.Controls.Add(sizeLabel);
      symbolGroupBox.Controls.Add(fillColorLabel);
      symbolGroupBox.Controls.Add(outlineColorLabel);
      symbolGroupBox.Dock = DockStyle.Left;
      symbolGroupBox.Location = new Point(0, 0);
      symbolGroupBox.Margin = new Padding(0, 0, 2, 2);
      symbolGroupBox.Name = "symbolGroupBox";
      symbolGroupBox.Padding = new Padding(0, 0, 2, 2);
      symbolGroupBox.Size = new Size(276, 101);
      symbolGroupBox.TabIndex = 68;
      symbolGroupBox.TabStop = false;
      symbolGroupBox.Text = "";
      // 
      // outlineColorBox
      // 
      outlineColorBox.AnchorSize = new Size(43, 21);
      outlineColorBox.BackColor = Color.White;
      outlineColorBox.Color = Color.White;
      outlineColorBox.DockSide = DropDownControl.DockSideStyle.Left;
      outlineColorBox.Location = new Point(228, 70);
      outlineColorBox.Margin = new Padding(2, 2, 2, 3);
      outlineColorBox.Name = "outlineColorBox";
      outlineColorBox.Size = new Size(43, 21);
      outlineColorBox.TabIndex = 0;
      outlineColorBox.ColorChanged += new EventHandler(OutlineColorBox_ColorChanged);
      outlineColorBox.Load += new EventHandler(OutlineColorBox_Load);
      outlineColorBox.SystemColorsChanged += new EventHandler(OutlineColorBox_SystemColorsChanged);
      // 
      // fillColorBox
      // 
      fillColorBox.AnchorSize = new Size(43, 21);
      fillColorBox.BackColor = Color.White;
      fillColorBox.Color = Color.White;
      fillColorBox.DockSide = DropDownControl.DockSideStyle.Left;
      fillColorBox.Location = new Point(76, 70);
      fillColorBox.Margin = new Padding(2, 2, 2, 3);
      fillColorBox.Name = "fillColorBox";
      fillColorBox.Size = new Size(43, 21);
      fillColorBox.TabIndex = 0;
      fillColorBox.Load += new EventHandler(FillColorBox_Load);
      fillColorBox.SystemColorsChanged += new EventHandler(FillColorBox_SystemColorsChanged);
      // 
      // outlineWidthUpDown
      // 
      outlineWidthUpDown.DecimalPlaces = 1;
      outlineWidthUpDown.Location = new Point(228, 45);
      outlineWidthUpDown.Name = "outlineWidthUpDown";
      outlineWidthUpDown.Size = new Size(43, 20);
      outlineWidthUpDown.TabIndex = 63;
      outlineWidthUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
      outlineWidthUpDown.ValueChanged += new EventHandler(OutlineWidthUpDown_ValueChanged);
      // 
      // outlineWidthLabel
      // 
      outlineWidthLabel.Location = new Point(125, 44);
      outlineWidthLabel.Name = "outlineWidthLabel";
      outlineWidthLabel.Size = new Size(99, 20);
      outlineWidthLabel.TabIndex = 60;
      outlineWidthLabel.Text = "";
      outlineWidthLabel.TextAlign = ContentAlignment.MiddleRight;
      // 
      // fillColorLabel
      // 
      fillColorLabel.Location = new Point(5, 69);
      fillColorLabel.Name = "fillColorLabel";
      fillColorLabel.Size = new Size(68, 20);
      fillColorLabel.TabIndex = 61;
      fillColorLabel.Text = "";
      fillColorLabel.TextAlign = ContentAlignment.MiddleRight;
      // 
      // SymbolSettings
      // 
      AutoScaleDimensions = new SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(symbolGroupBox);
      Controls.Add(previewGroupBox);
      Margin = new Padding(2);
      Name = "SymbolSettings";
      Size = new Size(384, 101);
      previewGroupBox.ResumeLayout(false);
      ((ISupportInitialize)sizeUpDown).EndInit();
      symbolGroupBox.ResumeLayout(false);
      ((ISupportInitialize)outlineWidthUpDown).EndInit();
      ResumeLayout(false);
    }
  }
}
