/*
 * A modal dialog that shows a bed core view layer's display settings and writes them back onto
 * that same layer object. The layer constructor fills the controls from the layer, and
 * btnOkay_Click copies the controls back onto it. Both colour radio buttons share one handler that
 * enables only the colour control in use. Label settings go through a separate frmLabelOptions
 * dialog. The only state these handlers share is the coreLayer reference.
 */
#nullable disable
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace EVRALIX.EFDC;

/// <summary>
/// Edits an EE_BedCoreViewLayer in place; nothing is copied.
/// </summary>
public class frmSedBedCoreOpt : Form
{
    private IContainer components;

    /// <summary>
    /// Holds the layer given to the constructor; it stays null with the parameterless constructor,
    /// and then OK writes nothing.
    /// </summary>
    private EE_BedCoreViewLayer coreLayer;

    private RadioButton chkAlternate;

    private RadioButton chkShowID;

    private GroupBox groupBox1;

    private GroupBox groupBox2;

    private Label label4;

    private Label label3;

    private TabControl tabControl1;

    private TextBox txtLayerName;

    private TabPage tabPage1;

    private TabPage tabPage2;

    private Button btnOkay;

    private Button btnCancel;

    private CheckBox chkShow;

    private CheckBox chkSmooth;

    private NumericUpDown numPointSize;

    private Label label6;

    private ColorRampComboBox cmbRamp;

    private RadioButton radRamp;

    private RadioButton radPoint;

    private ColorBox colorPoint;

    private Label label7;

    private Button btnLabelOptions;

    private TextBox txtMax;

    private TextBox txtMin;

    public frmSedBedCoreOpt()
    {
        InitializeComponent();
        // Uses the icon associated with the running executable as the window icon.
        base.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
    }

    /// <summary>
    /// Chains to the parameterless constructor first so the controls exist before they are filled;
    /// a null layer leaves the designer defaults such as point colour and ID shown.
    /// </summary>
    public frmSedBedCoreOpt(EE_BedCoreViewLayer layer)
        : this()
    {
        coreLayer = layer;
        if (coreLayer != null)
        {
            txtLayerName.Text = coreLayer.Name;
            chkShow.Checked = coreLayer.IsVisible;
            // NumericUpDown throws ArgumentOutOfRangeException if Size is outside 0 to 10, the
            // range set in the designer.
            numPointSize.Value = (decimal)coreLayer.Size;
            chkSmooth.Checked = coreLayer.IsSmooth;
            chkShowID.Checked = coreLayer.ShowID;
            // Both buttons are radio buttons in one group box, so exactly one ends up checked and
            // OK reads only chkShowID.
            chkAlternate.Checked = !coreLayer.ShowID;
            if (coreLayer.ColorRamp != null)
            {
                // A null ramp leaves the combo as it is, and the designer sets its ColorRamp to
                // null.
                cmbRamp.ColorRamp = coreLayer.ColorRamp;
            }
            colorPoint.Color = coreLayer.ColorPoint;
            radRamp.Checked = coreLayer.UseColorRamp;
            radPoint.Checked = !coreLayer.UseColorRamp;
            // Setting both radio buttons in code does not reliably fire CheckedChanged (e.g. when
            // the value is unchanged), so the enable state of the colour box and ramp combo is
            // synced explicitly here.
            radColor_CheckedChanged(null, null);
            // Min and max are read-only and never written back.
            txtMin.Text = coreLayer.Dmin.ToString();
            txtMax.Text = coreLayer.Dmax.ToString();
        }
    }

    private void btnOkay_Click(object sender, EventArgs e)
    {
        if (coreLayer != null)
        {
            // Runs before DialogResult.OK closes the dialog; Cancel leaves the layer untouched
            // except for label options, which are applied as soon as that sub-dialog returns OK.
            coreLayer.IsUserChanged = true;
            coreLayer.Name = txtLayerName.Text;
            coreLayer.IsVisible = chkShow.Checked;
            // The spinner has two decimal places, so a value such as 2.50 is saved as 2.5f.
            coreLayer.Size = (float)numPointSize.Value;
            coreLayer.IsSmooth = chkSmooth.Checked;
            coreLayer.ShowID = chkShowID.Checked;
            coreLayer.UseColorRamp = radRamp.Checked;
            // Only the colour source in use is written back, so the unused point colour or ramp
            // keeps its previous value on the layer.
            if (radRamp.Checked)
            {
                coreLayer.ColorRamp = cmbRamp.ColorRamp;
            }
            else
            {
                coreLayer.ColorPoint = colorPoint.Color;
            }
        }
    }

    private void radColor_CheckedChanged(object sender, EventArgs e)
    {
        // Exactly one of the two controls is enabled, and it matches the colour source OK will
        // save.
        colorPoint.Enabled = radPoint.Checked;
        cmbRamp.Enabled = !radPoint.Checked;
    }

    private void btnLabelOptions_Click(object sender, EventArgs e)
    {
        // Assumes a layer was supplied; with the parameterless constructor coreLayer is null and
        // this click throws.
        frmLabelOptions frmLabelOptions2 = new frmLabelOptions(coreLayer.Labels, null, 0);
        // Centres the sub-dialog over the layer manager's parent window and uses that window as
        // its owner.
        Utilities.SetControlCenter(coreLayer.Manager.Parent, frmLabelOptions2);
        if (frmLabelOptions2.ShowDialog(coreLayer.Manager.Parent) == System.Windows.Forms.DialogResult.OK)
        {
            // Replaces the layer's Labels with the object the sub-dialog hands back.
            coreLayer.Labels = frmLabelOptions2.Labels;
        }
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
    /// Both colour radio buttons raise radColor_CheckedChanged, and OK and Cancel carry a
    /// DialogResult, so clicking either closes the modal dialog.
    /// </summary>
    private void InitializeComponent()
    {
        chkShow = new CheckBox();
        txtLayerName = new TextBox();
        label4 = new Label();
        tabControl1 = new TabControl();
        tabPage1 = new TabPage();
        groupBox1 = new GroupBox();
        txtMax = new TextBox();
        txtMin = new TextBox();
        label7 = new Label();
        cmbRamp = new ColorRampComboBox();
        label6 = new Label();
        colorPoint = new ColorBox();
        radRamp = new RadioButton();
        radPoint = new RadioButton();
        label3 = new Label();
        chkSmooth = new CheckBox();
        numPointSize = new NumericUpDown();
        tabPage2 = new TabPage();
        btnLabelOptions = new Button();
        groupBox2 = new GroupBox();
        chkAlternate = new RadioButton();
        chkShowID = new RadioButton();
        btnOkay = new Button();
        btnCancel = new Button();
        tabControl1.SuspendLayout();
        tabPage1.SuspendLayout();
        groupBox1.SuspendLayout();
        numPointSize.BeginInit();
        tabPage2.SuspendLayout();
        groupBox2.SuspendLayout();
        SuspendLayout();
        chkShow.Location = new System.Drawing.Point(229, 34);
        chkShow.Name = "show";
        chkShow.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        chkShow.Size = new System.Drawing.Size(90, 17);
        chkShow.TabIndex = 15;
        chkShow.Text = "Show layer";
        chkShow.UseVisualStyleBackColor = true;
        txtLayerName.Location = new System.Drawing.Point(99, 8);
        txtLayerName.Name = "LayerName";
        txtLayerName.Size = new System.Drawing.Size(219, 20);
        txtLayerName.TabIndex = 14;
        label4.Location = new System.Drawing.Point(9, 8);
        label4.Name = "label4";
        label4.Size = new System.Drawing.Size(84, 20);
        label4.TabIndex = 13;
        label4.Text = "Core Name:";
        label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        tabControl1.Controls.Add(tabPage1);
        tabControl1.Controls.Add(tabPage2);
        tabControl1.Location = new System.Drawing.Point(9, 57);
        tabControl1.Margin = new System.Windows.Forms.Padding(2);
        tabControl1.Name = "tabControl1";
        tabControl1.SelectedIndex = 0;
        tabControl1.Size = new System.Drawing.Size(328, 184);
        tabControl1.TabIndex = 16;
        tabPage1.Controls.Add(groupBox1);
        tabPage1.Controls.Add(label3);
        tabPage1.Controls.Add(chkSmooth);
        tabPage1.Controls.Add(numPointSize);
        tabPage1.Location = new System.Drawing.Point(4, 22);
        tabPage1.Margin = new System.Windows.Forms.Padding(2);
        tabPage1.Name = "tabPage1";
        tabPage1.Padding = new System.Windows.Forms.Padding(2);
        tabPage1.Size = new System.Drawing.Size(320, 158);
        tabPage1.TabIndex = 0;
        tabPage1.Text = "Display";
        tabPage1.UseVisualStyleBackColor = true;
        groupBox1.Controls.Add(txtMax);
        groupBox1.Controls.Add(txtMin);
        groupBox1.Controls.Add(label7);
        groupBox1.Controls.Add(cmbRamp);
        groupBox1.Controls.Add(label6);
        groupBox1.Controls.Add(colorPoint);
        groupBox1.Controls.Add(radRamp);
        groupBox1.Controls.Add(radPoint);
        groupBox1.Location = new System.Drawing.Point(5, 37);
        groupBox1.Margin = new System.Windows.Forms.Padding(2);
        groupBox1.Name = "groupBox1";
        groupBox1.Padding = new System.Windows.Forms.Padding(2);
        groupBox1.Size = new System.Drawing.Size(311, 93);
        groupBox1.TabIndex = 25;
        groupBox1.TabStop = false;
        groupBox1.Text = "Color options";
        txtMax.Location = new System.Drawing.Point(250, 61);
        txtMax.Margin = new System.Windows.Forms.Padding(2);
        txtMax.Name = "txtMax";
        txtMax.ReadOnly = true;
        txtMax.Size = new System.Drawing.Size(57, 20);
        txtMax.TabIndex = 23;
        txtMax.Text = "200";
        txtMin.Location = new System.Drawing.Point(122, 61);
        txtMin.Margin = new System.Windows.Forms.Padding(2);
        txtMin.Name = "txtMin";
        txtMin.ReadOnly = true;
        txtMin.Size = new System.Drawing.Size(57, 20);
        txtMin.TabIndex = 23;
        txtMin.Text = "0";
        label7.Location = new System.Drawing.Point(182, 60);
        label7.Name = "label7";
        label7.Size = new System.Drawing.Size(63, 20);
        label7.TabIndex = 22;
        label7.Text = "Maximum:";
        label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        cmbRamp.ColorPalette = null;
        cmbRamp.ColorRamp = null;
        cmbRamp.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        cmbRamp.DropDownStyle = ComboBoxStyle.DropDownList;
        cmbRamp.FormattingEnabled = true;
        cmbRamp.Location = new System.Drawing.Point(122, 37);
        cmbRamp.Margin = new System.Windows.Forms.Padding(2);
        cmbRamp.Name = "cmbRamp";
        cmbRamp.Size = new System.Drawing.Size(185, 21);
        cmbRamp.TabIndex = 3;
        label6.Location = new System.Drawing.Point(24, 61);
        label6.Name = "label6";
        label6.Size = new System.Drawing.Size(93, 20);
        label6.TabIndex = 22;
        label6.Text = "Minimum:";
        label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        colorPoint.AnchorSize = new System.Drawing.Size(184, 17);
        colorPoint.BackColor = System.Drawing.Color.White;
        colorPoint.Color = System.Drawing.Color.White;
        colorPoint.DockSide = DropDownControl.DockSideStyle.Left;
        colorPoint.Location = new System.Drawing.Point(122, 17);
        colorPoint.Name = "colorPoint";
        colorPoint.Size = new System.Drawing.Size(184, 17);
        colorPoint.TabIndex = 2;
        radRamp.AutoSize = true;
        radRamp.Location = new System.Drawing.Point(14, 39);
        radRamp.Margin = new System.Windows.Forms.Padding(2);
        radRamp.Name = "radRamp";
        radRamp.Size = new System.Drawing.Size(83, 17);
        radRamp.TabIndex = 1;
        radRamp.Text = "Color ramp:";
        radRamp.UseVisualStyleBackColor = true;
        radRamp.CheckedChanged += new System.EventHandler(radColor_CheckedChanged);
        radPoint.AutoSize = true;
        radPoint.Checked = true;
        radPoint.Location = new System.Drawing.Point(14, 17);
        radPoint.Margin = new System.Windows.Forms.Padding(2);
        radPoint.Name = "radPoint";
        radPoint.Size = new System.Drawing.Size(84, 17);
        radPoint.TabIndex = 1;
        radPoint.TabStop = true;
        radPoint.Text = "Color point:";
        radPoint.UseVisualStyleBackColor = true;
        radPoint.CheckedChanged += new System.EventHandler(radColor_CheckedChanged);
        label3.Location = new System.Drawing.Point(7, 8);
        label3.Name = "label3";
        label3.Size = new System.Drawing.Size(78, 20);
        label3.TabIndex = 22;
        label3.Text = "Point size:";
        label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        chkSmooth.AutoSize = true;
        chkSmooth.Location = new System.Drawing.Point(234, 17);
        chkSmooth.Name = "chkSmooth";
        chkSmooth.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        chkSmooth.Size = new System.Drawing.Size(70, 17);
        chkSmooth.TabIndex = 24;
        chkSmooth.Text = "Antialias";
        chkSmooth.UseVisualStyleBackColor = true;
        numPointSize.DecimalPlaces = 2;
        numPointSize.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
        numPointSize.Location = new System.Drawing.Point(86, 12);
        numPointSize.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
        numPointSize.Name = "numPointSize";
        numPointSize.Size = new System.Drawing.Size(51, 20);
        numPointSize.TabIndex = 23;
        numPointSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        tabPage2.Controls.Add(btnLabelOptions);
        tabPage2.Controls.Add(groupBox2);
        tabPage2.Location = new System.Drawing.Point(4, 22);
        tabPage2.Margin = new System.Windows.Forms.Padding(2);
        tabPage2.Name = "tabPage2";
        tabPage2.Padding = new System.Windows.Forms.Padding(2);
        tabPage2.Size = new System.Drawing.Size(320, 158);
        tabPage2.TabIndex = 1;
        tabPage2.Text = "Labels";
        tabPage2.UseVisualStyleBackColor = true;
        btnLabelOptions.Location = new System.Drawing.Point(229, 61);
        btnLabelOptions.Name = "btnLabelOptions";
        btnLabelOptions.Size = new System.Drawing.Size(75, 23);
        btnLabelOptions.TabIndex = 21;
        btnLabelOptions.Text = "Options...";
        btnLabelOptions.UseVisualStyleBackColor = true;
        btnLabelOptions.Click += new System.EventHandler(btnLabelOptions_Click);
        groupBox2.Controls.Add(chkAlternate);
        groupBox2.Controls.Add(chkShowID);
        groupBox2.Location = new System.Drawing.Point(4, 12);
        groupBox2.Margin = new System.Windows.Forms.Padding(2);
        groupBox2.Name = "groupBox2";
        groupBox2.Padding = new System.Windows.Forms.Padding(2);
        groupBox2.Size = new System.Drawing.Size(302, 44);
        groupBox2.TabIndex = 0;
        groupBox2.TabStop = false;
        groupBox2.Text = "What to Show";
        chkAlternate.AutoSize = true;
        chkAlternate.Location = new System.Drawing.Point(165, 16);
        chkAlternate.Margin = new System.Windows.Forms.Padding(2);
        chkAlternate.Name = "chkAlternate";
        chkAlternate.Size = new System.Drawing.Size(45, 17);
        chkAlternate.TabIndex = 1;
        chkAlternate.Text = "Label";
        chkAlternate.UseVisualStyleBackColor = true;
        chkShowID.AutoSize = true;
        chkShowID.Checked = true;
        chkShowID.Location = new System.Drawing.Point(62, 15);
        chkShowID.Margin = new System.Windows.Forms.Padding(2);
        chkShowID.Name = "chkShowID";
        chkShowID.Size = new System.Drawing.Size(61, 17);
        chkShowID.TabIndex = 1;
        chkShowID.TabStop = true;
        chkShowID.Text = "ID String";
        chkShowID.UseVisualStyleBackColor = true;
        btnOkay.DialogResult = System.Windows.Forms.DialogResult.OK;
        btnOkay.Location = new System.Drawing.Point(125, 255);
        btnOkay.Name = "btnOkay";
        btnOkay.Size = new System.Drawing.Size(75, 23);
        btnOkay.TabIndex = 17;
        btnOkay.Text = "OK";
        btnOkay.UseVisualStyleBackColor = true;
        btnOkay.Click += new System.EventHandler(btnOkay_Click);
        btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        btnCancel.Location = new System.Drawing.Point(242, 254);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(75, 23);
        btnCancel.TabIndex = 18;
        btnCancel.Text = "Cancel";
        btnCancel.UseVisualStyleBackColor = true;
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(348, 290);
        base.Controls.Add(btnOkay);
        base.Controls.Add(btnCancel);
        base.Controls.Add(tabControl1);
        base.Controls.Add(chkShow);
        base.Controls.Add(txtLayerName);
        base.Controls.Add(label4);
        base.Margin = new System.Windows.Forms.Padding(2);
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.Name = "frmBedViewOptions";
        Text = "Bed Core Options";
        tabControl1.ResumeLayout(false);
        tabPage1.ResumeLayout(false);
        tabPage1.PerformLayout();
        groupBox1.ResumeLayout(false);
        groupBox1.PerformLayout();
        numPointSize.EndInit();
        tabPage2.ResumeLayout(false);
        groupBox2.ResumeLayout(false);
        groupBox2.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }
}
