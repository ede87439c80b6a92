/*
 * Edits a GridLayer's display settings in a modal dialog. The constructor builds the controls and
 * calls ShowValues, which copies the layer's properties into them and turns the layer's ViewType
 * into a View combo index plus Water, Sediment and Extrude check states. Clicking OK runs
 * ReadValues, which writes every control back, rebuilds ViewType from that combo index and those
 * check states, refreshes 3D data when the view type changed, and redraws. The combo's
 * SelectedIndexChanged handler rewrites the three check boxes, so ShowValues has to save and
 * restore them around its index change. Nothing is written back except through OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OpenTK.Graphics;

namespace EVRALIX.EFDC
{
  public class frmGridOptions : Form
  {
    /// <summary>
    /// Layer being edited; ShowValues and ReadValues do nothing while it is null.
    /// </summary>
    private GridLayer m_Layer = null;

    private System.ComponentModel.IContainer components = null;
    private TextBox m_nameTextBox;
    private Label m_nameLabel;
    private CheckBox m_visibleCheckBox;
    private CheckBox m_legendCheckBox;
    private CheckBox m_showEastCheckBox;
    private CheckBox m_showSouthCheckBox;
    private ColorRampComboBox m_colorRampComboBox;
    private Button okButton;
    private Button cancelButton;
    /// <summary>
    /// Style editor for grid lines; its Enabled state follows m_showGridCheckBox through that box's
    /// CheckedChanged handler.
    /// </summary>
    private LineSettings m_gridLineSettings;
    private CheckBox m_showGridCheckBox;
    private CheckBox m_showOutlineCheckBox;
    private CheckBox m_useCornersCheckBox;
    /// <summary>
    /// Style editor for the grid outline; the designer starts it disabled, matching the unchecked
    /// Show Outline box, and m_showOutlineCheckBox_CheckedChanged then keeps the two in step.
    /// </summary>
    private LineSettings m_outlineLineSettings;
    /// <summary>
    /// Holds six entries in order None, Top, Bottom, Layer, Column, Domain; ShowValues and
    /// ReadValues both rely on these positions 0 to 5.
    /// </summary>
    private ComboBox m_viewComboBox;
    private Label m_viewLabel;
    private Panel m_topPanel;
    private Panel m_buttonPanel;
    /// <summary>
    /// Holds the 3D group; ShowValues hides it and shrinks the form when the layer is not a 3D
    /// view.
    /// </summary>
    private Panel m_3dGridPanel;
    private GroupBox m_3dGroupBox;
    /// <summary>
    /// Water, Sediment and Extrude together pick which Layer, Column or Domain variant of GridView
    /// is stored.
    /// </summary>
    private CheckBox m_sedimentCheckBox;
    private CheckBox m_waterCheckBox;
    private CheckBox m_extrudeCheckBox;
    /// <summary>
    /// Hidden by the designer, yet its Checked value is still loaded from and saved to IsLabeled.
    /// </summary>
    private CheckBox m_showLabelsCheckBox;

    /// <summary>
    /// Initializes a new instance of the <see cref="frmGridOptions"/> class.
    /// </summary>
    public frmGridOptions(GridLayer layer)
    {
      // Controls must exist before the captions are set and ShowValues fills them, and m_Layer
      // must be assigned before ShowValues reads it.
      InitializeComponent();
      m_Layer = layer;

      m_gridLineSettings.Caption = "Grid Lines";
      m_outlineLineSettings.Caption = "Grid Outline";

      ShowValues();
    }
    /// <summary>
    /// Shows the values.
    /// </summary>
    public void ShowValues()
    {
      if (m_Layer != null)
      {
        m_nameTextBox.Text = m_Layer.Name;
        m_visibleCheckBox.Checked = m_Layer.IsVisible;
        m_legendCheckBox.Checked = m_Layer.IsLegendOn;

        m_showEastCheckBox.Checked = m_Layer.ShowEast;
        m_showSouthCheckBox.Checked = m_Layer.ShowSouth;
        m_showGridCheckBox.Checked = m_Layer.ShowGrid;
        m_showOutlineCheckBox.Checked = m_Layer.ShowOutline;
        m_useCornersCheckBox.Checked = m_Layer.UseCorners;
        m_showLabelsCheckBox.Checked = m_Layer.IsLabeled;

        // Line styles go straight to and from the LineSettings editors; ReadValues reads them back
        // from the same properties.
        m_gridLineSettings.Style = m_Layer.GridLine;
        m_outlineLineSettings.Style = m_Layer.GridOutline;

        // For a non-3D layer the 3D panel is hidden and the form's Height drops by the panel
        // height, 132 pixels as designed, so no blank space is left.
        if (!m_Layer.IsView3D)
        {
          m_3dGridPanel.Visible = false;
          Height -= m_3dGridPanel.Height;
        }

        // The three 3D boxes are cleared first so each case below only has to check the ones its
        // view type uses; Sediment is only usable when the model has sediment on.
        m_waterCheckBox.Checked = false;
        m_sedimentCheckBox.Checked = false;
        m_extrudeCheckBox.Checked = false;
        m_sedimentCheckBox.Enabled = m_Layer.Model.IsSedimentOn;

        // Layer variants map to index 3, Column variants to 4 and Domain outlines to 5. Solid
        // variants also check Extrude while Outline variants leave it clear. For example
        // BedColumnOutline gives index 4 with only Sediment checked. A ViewType not listed keeps
        // index 0.
        int index = 0;
        switch (m_Layer.ViewType)
        {
          case GridView.None:
            index = 0;
            break;
          case GridView.Top:
            index = 1;
            break;
          case GridView.Bottom:
            index = 2;
            break;
          case GridView.WaterLayer:
            index = 3;
            m_waterCheckBox.Checked = true;
            m_extrudeCheckBox.Checked = true;
            break;
          case GridView.WaterColumn:
            index = 4;
            m_waterCheckBox.Checked = true;
            m_extrudeCheckBox.Checked = true;
            break;
          case GridView.WaterLayerOutline:
            index = 3;
            m_waterCheckBox.Checked = true;
            break;
          case GridView.WaterColumnOutline:
            index = 4;
            m_waterCheckBox.Checked = true;
            break;
          case GridView.BedLayer:
            index = 3;
            m_sedimentCheckBox.Checked = true;
            m_extrudeCheckBox.Checked = true;
            break;
          case GridView.BedColumn:
            index = 4;
            m_sedimentCheckBox.Checked = true;
            m_extrudeCheckBox.Checked = true;
            break;
          case GridView.BedLayerOutline:
            index = 3;
            m_sedimentCheckBox.Checked = true;
            break;
          case GridView.BedColumnOutline:
            index = 4;
            m_sedimentCheckBox.Checked = true;
            break;
          case GridView.WaterBedLayer:
            index = 3;
            m_waterCheckBox.Checked = true;
            m_sedimentCheckBox.Checked = true;
            m_extrudeCheckBox.Checked = true;
            break;
          case GridView.WaterBedColumn:
            index = 4;
            m_waterCheckBox.Checked = true;
            m_sedimentCheckBox.Checked = true;
            m_extrudeCheckBox.Checked = true;
            break;
          case GridView.WaterBedLayerOutline:
            index = 3;
            m_waterCheckBox.Checked = true;
            m_sedimentCheckBox.Checked = true;
            break;
          case GridView.WaterBedColumnOutline:
            index = 4;
            m_waterCheckBox.Checked = true;
            m_sedimentCheckBox.Checked = true;
            break;
          case GridView.DomainWaterOutline:
            index = 5;
            m_waterCheckBox.Checked = true;
            break;
          case GridView.DomainBedOutline:
            index = 5;
            m_sedimentCheckBox.Checked = true;
            break;
          case GridView.DomainWaterBedOutline:
            index = 5;
            m_waterCheckBox.Checked = true;
            m_sedimentCheckBox.Checked = true;
            break;
        }
        if ((index >= 0) && (index < m_viewComboBox.Items.Count))
        {
          // Setting SelectedIndex raises SelectedIndexChanged, and that handler runs after the
          // checkbox states above have been set, so those states are restored afterwards.
          bool water = m_waterCheckBox.Checked;
          bool sediment = m_sedimentCheckBox.Checked;
          bool extrude = m_extrudeCheckBox.Checked;
          // Only Checked states are restored here; the Enabled states the handler just set remain
          // in force.
          m_viewComboBox.SelectedIndex = index;
          m_waterCheckBox.Checked = water;
          m_sedimentCheckBox.Checked = sediment;
          m_extrudeCheckBox.Checked = extrude;
        }
      }
    }
    /// <summary>
    /// This is called when the user clicks the OK button
    /// This puts the values in the dialog into the object.
    /// </summary>
    private void ReadValues()
    {
      if (m_Layer != null)
      {
        // IsUserChanged is set on every OK, even when no value differs.
        m_Layer.IsUserChanged = true;
        m_Layer.Name = m_nameTextBox.Text;
        m_Layer.IsVisible = m_visibleCheckBox.Checked;
        m_Layer.IsLegendOn = m_legendCheckBox.Checked;

        m_Layer.ShowEast = m_showEastCheckBox.Checked;
        m_Layer.ShowSouth = m_showSouthCheckBox.Checked;
        m_Layer.ShowGrid = m_showGridCheckBox.Checked;
        m_Layer.ShowOutline = m_showOutlineCheckBox.Checked;
        m_Layer.UseCorners = m_useCornersCheckBox.Checked;
        m_Layer.IsLabeled = m_showLabelsCheckBox.Checked;

        m_Layer.GridLine = m_gridLineSettings.Style;
        m_Layer.GridOutline = m_outlineLineSettings.Style;
        // LineStyle copies the grid line style, not the outline style.
        m_Layer.LineStyle = m_Layer.GridLine;

        // Stays None when Layer, Column or Domain is chosen with both Water and Sediment cleared,
        // so that combination ends up the same as picking None.
        GridView viewType = GridView.None;

        // Reverses the mapping in ShowValues. Extrude picks the solid or the outline variant for
        // Layer and Column, and Domain ignores it. For example, index 3 with Water checked,
        // Sediment cleared and Extrude checked gives WaterLayer.
        switch (m_viewComboBox.SelectedIndex)
        {
          case 0: // None
            viewType = GridView.None;
            break;
          case 1: // Top
            viewType = GridView.Top;
            break;
          case 2: // Bottom
            viewType = GridView.Bottom;
            break;
          case 3: // Layer
            if (m_extrudeCheckBox.Checked) // Slabs
            {
              if ((m_waterCheckBox.Checked) && m_sedimentCheckBox.Checked)
              {
                viewType = GridView.WaterBedLayer;
              }
              else if (m_waterCheckBox.Checked)
              {
                viewType = GridView.WaterLayer;
              }
              else if (m_sedimentCheckBox.Checked)
              {
                viewType = GridView.BedLayer;
              }
            }
            else // Outlines
            {
              if ((m_waterCheckBox.Checked) && m_sedimentCheckBox.Checked)
              {
                viewType = GridView.WaterBedLayerOutline;
              }
              else if (m_waterCheckBox.Checked)
              {
                viewType = GridView.WaterLayerOutline;
              }
              else if (m_sedimentCheckBox.Checked)
              {
                viewType = GridView.BedLayerOutline;
              }
            }
            break;
          case 4: // Column
            if (m_extrudeCheckBox.Checked) // Full column
            {
              if ((m_waterCheckBox.Checked) && m_sedimentCheckBox.Checked)
              {
                viewType = GridView.WaterBedColumn;
              }
              else if (m_waterCheckBox.Checked)
              {
                viewType = GridView.WaterColumn;
              }
              else if (m_sedimentCheckBox.Checked)
              {
                viewType = GridView.BedColumn;
              }
            }
            else // Outline
            {
              if ((m_waterCheckBox.Checked) && m_sedimentCheckBox.Checked)
              {
                viewType = GridView.WaterBedColumnOutline;
              }
              else if (m_waterCheckBox.Checked)
              {
                viewType = GridView.WaterColumnOutline;
              }
              else if (m_sedimentCheckBox.Checked)
              {
                viewType = GridView.BedColumnOutline;
              }
            }
            break;
          case 5: // Domain
            if ((m_waterCheckBox.Checked) && m_sedimentCheckBox.Checked)
            {
              viewType = GridView.DomainWaterBedOutline;
            }
            else if (m_waterCheckBox.Checked)
            {
              viewType = GridView.DomainWaterOutline;
            }
            else if (m_sedimentCheckBox.Checked)
            {
              viewType = GridView.DomainBedOutline;
            }
            break;
        }

        // Work is skipped when the view type is unchanged. The greater-than test relies on enum
        // order, so every GridView value ordered after None triggers Update3D with the layer's own
        // viewer, time and time index.
        if (m_Layer.ViewType != viewType)
        {
          m_Layer.ViewType = viewType;
          if (viewType > GridView.None) // 3D
          {
            m_Layer.Update3D(m_Layer.Viewer, m_Layer.Time, m_Layer.TimeIdx);
          }
        }

        // The redraw runs on every OK, whether or not anything changed.
        m_Layer.ReDraw();
      }
    }
    /// <summary>
    /// Handles the Paint event of the m_colorPaletteGroupBox control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void m_colorPaletteGroupBox_Paint(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Handles the Click event of the okButton control
    /// This calls ReadValues to update the object.
    /// </summary>
    private void okButton_Click(object sender, EventArgs e)
    {
      // okButton's DialogResult is OK, so the dialog closes after this handler has copied the
      // values into the layer.
      ReadValues();
    }
    /// <summary>
    /// Handles the CheckedChanged event of the m_showGridCheckBox control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void m_showGridCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      // CheckedChanged fires when ShowValues loads ShowGrid and the value differs from the
      // designer default, so the editor's Enabled state follows the layer's setting when the
      // dialog opens.
      m_gridLineSettings.Enabled = m_showGridCheckBox.Checked;
    }
    private void m_showOutlineCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      // Same coupling for the outline editor; it starts disabled because Show Outline starts
      // unchecked.
      m_outlineLineSettings.Enabled = m_showOutlineCheckBox.Checked;
    }
    /// <summary>
    /// Handles the SelectedIndexChanged event of the m_viewComboBox control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void m_viewComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Also runs when ShowValues sets the index. All three boxes are disabled first, so an index
      // of -1 leaves them disabled with their checks unchanged.
      int index = m_viewComboBox.SelectedIndex;

      m_sedimentCheckBox.Enabled = false;
      m_extrudeCheckBox.Enabled = false;
      m_waterCheckBox.Enabled = false;

      // None, Top and Bottom use no 3D variant, so all three boxes are cleared and stay disabled.
      if ((index == 0) || (index == 1) || (index == 2))
      {
        m_waterCheckBox.Checked = false;
        m_extrudeCheckBox.Checked = false;
        m_sedimentCheckBox.Checked = false;
      }
      else if ((index == 3) || (index == 4) || (index == 5))
      {
        m_waterCheckBox.Enabled = true;
        m_extrudeCheckBox.Enabled = true;
        // For Layer, Column and Domain, Water and Extrude become usable and checked by default,
        // Sediment is usable only when the model has sediment on, and Sediment's Checked state is
        // left as it was.
        m_sedimentCheckBox.Enabled = m_Layer.Model.IsSedimentOn;
        m_waterCheckBox.Checked = true;
        m_extrudeCheckBox.Checked = true;
      }
    }
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // The container is disposed only on an explicit dispose and only if it was created;
      // base.Dispose then releases the form's controls.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent()
    {
      this.m_nameTextBox = new System.Windows.Forms.TextBox();
      this.m_nameLabel = new System.Windows.Forms.Label();
      this.m_visibleCheckBox = new System.Windows.Forms.CheckBox();
      this.m_legendCheckBox = new System.Windows.Forms.CheckBox();
      this.m_showEastCheckBox = new System.Windows.Forms.CheckBox();
      this.m_showSouthCheckBox = new System.Windows.Forms.CheckBox();
      this.okButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      this.m_showGridCheckBox = new System.Windows.Forms.CheckBox();
      this.m_showOutlineCheckBox = new System.Windows.Forms.CheckBox();
      this.m_useCornersCheckBox = new System.Windows.Forms.CheckBox();
      this.m_viewComboBox = new System.Windows.Forms.ComboBox();
      this.m_viewLabel = new System.Windows.Forms.Label();
      this.m_topPanel = new System.Windows.Forms.Panel();
      this.m_buttonPanel = new System.Windows.Forms.Panel();
      this.m_3dGridPanel = new System.Windows.Forms.Panel();
      this.m_3dGroupBox = new System.Windows.Forms.GroupBox();
      this.m_extrudeCheckBox = new System.Windows.Forms.CheckBox();
      this.m_sedimentCheckBox = new System.Windows.Forms.CheckBox();
      this.m_waterCheckBox = new System.Windows.Forms.CheckBox();
      this.m_showLabelsCheckBox = new System.Windows.Forms.CheckBox();
      this.m_outlineLineSettings = new LineSettings();
      this.m_gridLineSettings = new LineSettings();
      this.m_topPanel.SuspendLayout();
      this.m_buttonPanel.SuspendLayout();
      this.m_3dGridPanel.SuspendLayout();
      this.m_3dGroupBox.SuspendLayout();
      this.SuspendLayout();
      //
      // m_nameTextBox
      //
      this.m_nameTextBox.Location = new System.Drawing.Point(101, 10);
      this.m_nameTextBox.Name = "m_nameTextBox";
      this.m_nameTextBox.Size = new System.Drawing.Size(166, 20);
      this.m_nameTextBox.TabIndex = 3;
      //
      // m_nameLabel
      //
      this.m_nameLabel.Location = new System.Drawing.Point(6, 10);
      this.m_nameLabel.Name = "m_nameLabel";
      this.m_nameLabel.Size = new System.Drawing.Size(92, 20);
      this.m_nameLabel.TabIndex = 2;
      this.m_nameLabel.Text = "Layer Name";
      this.m_nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // m_visibleCheckBox
      //
      this.m_visibleCheckBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.m_visibleCheckBox.Checked = true;
      this.m_visibleCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.m_visibleCheckBox.Location = new System.Drawing.Point(9, 32);
      this.m_visibleCheckBox.Name = "m_visibleCheckBox";
      this.m_visibleCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.m_visibleCheckBox.Size = new System.Drawing.Size(103, 20);
      this.m_visibleCheckBox.TabIndex = 4;
      this.m_visibleCheckBox.Text = "Visible";
      this.m_visibleCheckBox.UseVisualStyleBackColor = true;
      //
      // m_legendCheckBox
      //
      this.m_legendCheckBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.m_legendCheckBox.Checked = true;
      this.m_legendCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.m_legendCheckBox.Location = new System.Drawing.Point(130, 32);
      this.m_legendCheckBox.Name = "m_legendCheckBox";
      this.m_legendCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.m_legendCheckBox.Size = new System.Drawing.Size(135, 20);
      this.m_legendCheckBox.TabIndex = 12;
      this.m_legendCheckBox.Text = "Show Legend";
      this.m_legendCheckBox.UseVisualStyleBackColor = true;
      //
      // m_showEastCheckBox
      //
      this.m_showEastCheckBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.m_showEastCheckBox.Checked = true;
      this.m_showEastCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.m_showEastCheckBox.Location = new System.Drawing.Point(9, 77);
      this.m_showEastCheckBox.Name = "m_showEastCheckBox";
      this.m_showEastCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.m_showEastCheckBox.Size = new System.Drawing.Size(103, 20);
      this.m_showEastCheckBox.TabIndex = 13;
      this.m_showEastCheckBox.Text = "Show East";
      this.m_showEastCheckBox.UseVisualStyleBackColor = true;
      //
      // m_showSouthCheckBox
      //
      this.m_showSouthCheckBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.m_showSouthCheckBox.Checked = true;
      this.m_showSouthCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.m_showSouthCheckBox.Location = new System.Drawing.Point(130, 77);
      this.m_showSouthCheckBox.Name = "m_showSouthCheckBox";
      this.m_showSouthCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.m_showSouthCheckBox.Size = new System.Drawing.Size(135, 20);
      this.m_showSouthCheckBox.TabIndex = 14;
      this.m_showSouthCheckBox.Text = "Show South";
      this.m_showSouthCheckBox.UseVisualStyleBackColor = true;
      //
      // okButton
      //
      this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.okButton.Location = new System.Drawing.Point(67, 3);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(75, 23);
      this.okButton.TabIndex = 20;
      this.okButton.Text = "OK";
      this.okButton.UseVisualStyleBackColor = true;
      this.okButton.Click += new System.EventHandler(this.okButton_Click);
      //
      // cancelButton
      //
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(178, 3);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(75, 23);
      this.cancelButton.TabIndex = 21;
      this.cancelButton.Text = "Cancel";
      this.cancelButton.UseVisualStyleBackColor = true;
      //
      // m_showGridCheckBox
      //
      this.m_showGridCheckBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.m_showGridCheckBox.Checked = true;
      this.m_showGridCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.m_showGridCheckBox.Location = new System.Drawing.Point(10, 54);
      this.m_showGridCheckBox.Name = "m_showGridCheckBox";
      this.m_showGridCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.m_showGridCheckBox.Size = new System.Drawing.Size(102, 20);
      this.m_showGridCheckBox.TabIndex = 4;
      this.m_showGridCheckBox.Text = "Show Grid";
      this.m_showGridCheckBox.UseVisualStyleBackColor = true;
      this.m_showGridCheckBox.CheckedChanged += new System.EventHandler(this.m_showGridCheckBox_CheckedChanged);
      //
      // m_showOutlineCheckBox
      //
      this.m_showOutlineCheckBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.m_showOutlineCheckBox.Location = new System.Drawing.Point(130, 54);
      this.m_showOutlineCheckBox.Name = "m_showOutlineCheckBox";
      this.m_showOutlineCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.m_showOutlineCheckBox.Size = new System.Drawing.Size(135, 20);
      this.m_showOutlineCheckBox.TabIndex = 4;
      this.m_showOutlineCheckBox.Text = "Show Outline";
      this.m_showOutlineCheckBox.UseVisualStyleBackColor = true;
      this.m_showOutlineCheckBox.CheckedChanged += new System.EventHandler(this.m_showOutlineCheckBox_CheckedChanged);
      //
      // m_useCornersCheckBox
      //
      this.m_useCornersCheckBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.m_useCornersCheckBox.Checked = true;
      this.m_useCornersCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.m_useCornersCheckBox.Location = new System.Drawing.Point(130, 100);
      this.m_useCornersCheckBox.Name = "m_useCornersCheckBox";
      this.m_useCornersCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.m_useCornersCheckBox.Size = new System.Drawing.Size(135, 20);
      this.m_useCornersCheckBox.TabIndex = 24;
      this.m_useCornersCheckBox.Text = "Use Corners";
      this.m_useCornersCheckBox.UseVisualStyleBackColor = true;
      //
      // m_viewComboBox
      //
      this.m_viewComboBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.m_viewComboBox.FormattingEnabled = true;
      this.m_viewComboBox.Items.AddRange(new object[] {
            "None",
            "Top",
            "Bottom",
            "Layer",
            "Column",
            "Domain"});
      this.m_viewComboBox.Location = new System.Drawing.Point(109, 24);
      this.m_viewComboBox.Margin = new System.Windows.Forms.Padding(2);
      this.m_viewComboBox.Name = "m_viewComboBox";
      this.m_viewComboBox.Size = new System.Drawing.Size(158, 21);
      this.m_viewComboBox.TabIndex = 26;
      this.m_viewComboBox.SelectedIndexChanged += new System.EventHandler(this.m_viewComboBox_SelectedIndexChanged);
      //
      // m_viewLabel
      //
      this.m_viewLabel.Location = new System.Drawing.Point(10, 24);
      this.m_viewLabel.Name = "m_viewLabel";
      this.m_viewLabel.Size = new System.Drawing.Size(93, 20);
      this.m_viewLabel.TabIndex = 2;
      this.m_viewLabel.Text = "View";
      this.m_viewLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      //
      // m_topPanel
      //
      this.m_topPanel.Controls.Add(this.m_nameTextBox);
      this.m_topPanel.Controls.Add(this.m_nameLabel);
      this.m_topPanel.Controls.Add(this.m_outlineLineSettings);
      this.m_topPanel.Controls.Add(this.m_visibleCheckBox);
      this.m_topPanel.Controls.Add(this.m_useCornersCheckBox);
      this.m_topPanel.Controls.Add(this.m_showGridCheckBox);
      this.m_topPanel.Controls.Add(this.m_gridLineSettings);
      this.m_topPanel.Controls.Add(this.m_showOutlineCheckBox);
      this.m_topPanel.Controls.Add(this.m_legendCheckBox);
      this.m_topPanel.Controls.Add(this.m_showLabelsCheckBox);
      this.m_topPanel.Controls.Add(this.m_showEastCheckBox);
      this.m_topPanel.Controls.Add(this.m_showSouthCheckBox);
      this.m_topPanel.Dock = System.Windows.Forms.DockStyle.Top;
      this.m_topPanel.Location = new System.Drawing.Point(0, 0);
      this.m_topPanel.Margin = new System.Windows.Forms.Padding(2);
      this.m_topPanel.Name = "m_topPanel";
      this.m_topPanel.Size = new System.Drawing.Size(291, 289);
      this.m_topPanel.TabIndex = 27;
      //
      // m_buttonPanel
      //
      this.m_buttonPanel.Controls.Add(this.okButton);
      this.m_buttonPanel.Controls.Add(this.cancelButton);
      this.m_buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.m_buttonPanel.Location = new System.Drawing.Point(0, 421);
      this.m_buttonPanel.Margin = new System.Windows.Forms.Padding(2);
      this.m_buttonPanel.Name = "m_buttonPanel";
      this.m_buttonPanel.Size = new System.Drawing.Size(291, 37);
      this.m_buttonPanel.TabIndex = 28;
      //
      // m_3dGridPanel
      //
      this.m_3dGridPanel.Controls.Add(this.m_3dGroupBox);
      this.m_3dGridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_3dGridPanel.Location = new System.Drawing.Point(0, 289);
      this.m_3dGridPanel.Margin = new System.Windows.Forms.Padding(2);
      this.m_3dGridPanel.Name = "m_3dGridPanel";
      this.m_3dGridPanel.Size = new System.Drawing.Size(291, 132);
      this.m_3dGridPanel.TabIndex = 29;
      //
      // m_3dGroupBox
      //
      this.m_3dGroupBox.Controls.Add(this.m_viewComboBox);
      this.m_3dGroupBox.Controls.Add(this.m_viewLabel);
      this.m_3dGroupBox.Controls.Add(this.m_extrudeCheckBox);
      this.m_3dGroupBox.Controls.Add(this.m_sedimentCheckBox);
      this.m_3dGroupBox.Controls.Add(this.m_waterCheckBox);
      this.m_3dGroupBox.Location = new System.Drawing.Point(12, 2);
      this.m_3dGroupBox.Margin = new System.Windows.Forms.Padding(2);
      this.m_3dGroupBox.Name = "m_3dGroupBox";
      this.m_3dGroupBox.Padding = new System.Windows.Forms.Padding(2);
      this.m_3dGroupBox.Size = new System.Drawing.Size(275, 120);
      this.m_3dGroupBox.TabIndex = 0;
      this.m_3dGroupBox.TabStop = false;
      this.m_3dGroupBox.Text = "3D Grid";
      //
      // m_extrudeCheckBox
      //
      this.m_extrudeCheckBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.m_extrudeCheckBox.Checked = true;
      this.m_extrudeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.m_extrudeCheckBox.Location = new System.Drawing.Point(172, 97);
      this.m_extrudeCheckBox.Name = "m_extrudeCheckBox";
      this.m_extrudeCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.m_extrudeCheckBox.Size = new System.Drawing.Size(94, 20);
      this.m_extrudeCheckBox.TabIndex = 4;
      this.m_extrudeCheckBox.Text = "Extrude";
      this.m_extrudeCheckBox.UseVisualStyleBackColor = true;
      //
      // m_sedimentCheckBox
      //
      this.m_sedimentCheckBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.m_sedimentCheckBox.Checked = true;
      this.m_sedimentCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.m_sedimentCheckBox.Location = new System.Drawing.Point(149, 73);
      this.m_sedimentCheckBox.Name = "m_sedimentCheckBox";
      this.m_sedimentCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.m_sedimentCheckBox.Size = new System.Drawing.Size(116, 20);
      this.m_sedimentCheckBox.TabIndex = 4;
      this.m_sedimentCheckBox.Text = "Sediment Bed";
      this.m_sedimentCheckBox.UseVisualStyleBackColor = true;
      //
      // m_waterCheckBox
      //
      this.m_waterCheckBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.m_waterCheckBox.Checked = true;
      this.m_waterCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.m_waterCheckBox.Location = new System.Drawing.Point(52, 50);
      this.m_waterCheckBox.Name = "m_waterCheckBox";
      this.m_waterCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.m_waterCheckBox.Size = new System.Drawing.Size(213, 20);
      this.m_waterCheckBox.TabIndex = 4;
      this.m_waterCheckBox.Text = "Water Column";
      this.m_waterCheckBox.UseVisualStyleBackColor = true;
      //
      // m_showLabelsCheckBox
      //
      this.m_showLabelsCheckBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.m_showLabelsCheckBox.Checked = true;
      this.m_showLabelsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
      this.m_showLabelsCheckBox.Location = new System.Drawing.Point(9, 100);
      this.m_showLabelsCheckBox.Name = "m_showLabelsCheckBox";
      this.m_showLabelsCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.m_showLabelsCheckBox.Size = new System.Drawing.Size(103, 20);
      this.m_showLabelsCheckBox.TabIndex = 13;
      this.m_showLabelsCheckBox.Text = "Show Labels";
      this.m_showLabelsCheckBox.UseVisualStyleBackColor = true;
      this.m_showLabelsCheckBox.Visible = false;
      //
      // m_outlineLineSettings
      //
      this.m_outlineLineSettings.Caption = "Grid Outline";
      this.m_outlineLineSettings.Enabled = false;
      this.m_outlineLineSettings.Location = new System.Drawing.Point(12, 205);
      this.m_outlineLineSettings.Margin = new System.Windows.Forms.Padding(4);
      this.m_outlineLineSettings.Name = "m_outlineLineSettings";
      this.m_outlineLineSettings.SelectedIndex = -1;
      this.m_outlineLineSettings.Size = new System.Drawing.Size(275, 76);
      this.m_outlineLineSettings.TabIndex = 25;
      //
      // m_gridLineSettings
      //
      this.m_gridLineSettings.Caption = "Grid Lines";
      this.m_gridLineSettings.Location = new System.Drawing.Point(12, 120);
      this.m_gridLineSettings.Margin = new System.Windows.Forms.Padding(4);
      this.m_gridLineSettings.Name = "m_gridLineSettings";
      this.m_gridLineSettings.SelectedIndex = -1;
      this.m_gridLineSettings.Size = new System.Drawing.Size(275, 76);
      this.m_gridLineSettings.TabIndex = 22;
      //
      // frmGridOptions
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(291, 458);
      this.Controls.Add(this.m_3dGridPanel);
      this.Controls.Add(this.m_buttonPanel);
      this.Controls.Add(this.m_topPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmGridOptions";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Grid Options";
      this.m_topPanel.ResumeLayout(false);
      this.m_topPanel.PerformLayout();
      this.m_buttonPanel.ResumeLayout(false);
      this.m_3dGridPanel.ResumeLayout(false);
      this.m_3dGroupBox.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
