/*
 * Edits the contour settings of two EE_Contour objects, one for data and one for model, which the
 * caller passes in and keeps. On Load, each object's Zmin and Zmax fill read-only range boxes, the
 * first and last Levels entries fill the editable contour limits, and its color ramp and label
 * precision fill the matching controls. The link-mode combo copies values between the two sides.
 * The OK handler parses the boxes and writes limits, ramp and precision back into the same
 * objects. Cancel has no handler, so nothing in this form changes the objects when it is pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections.Generic;

using EVRALIX;
using EVRALIX.EFDC;

namespace EVRALIX
{
    public class frmCruiseOptions : System.Windows.Forms.Form
    {
        //@["declarations1","class","frmCruiseOptions","control"]
        protected EVRALIX.EFDC.EE_Contour m_cruiseData;
        /// <summary>
        /// Both contours are held by reference, so the changes made on OK land directly in the
        /// caller's objects.
        /// </summary>
        protected EVRALIX.EFDC.EE_Contour m_cruiseModel;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpDataRange;
        private System.Windows.Forms.TextBox txtDataMax;
        private System.Windows.Forms.TextBox txtDataMin;
        private System.Windows.Forms.Label lblDataMax;
        private System.Windows.Forms.Label lblDataMin;
        private System.Windows.Forms.GroupBox grpDataContour;
        private System.Windows.Forms.TextBox txtDataContourMin;
        private System.Windows.Forms.Label lblDataContourMin;
        private System.Windows.Forms.TextBox txtDataContourMax;
        private System.Windows.Forms.Label lblDataContourMax;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private ColorRampComboBox cboDataColorRamp;
        private System.Windows.Forms.Label lblDataColorRamp;
        private System.Windows.Forms.Label lblDataLabelPrec;
        private System.Windows.Forms.NumericUpDown nudDataLabelPrec;
        private System.Windows.Forms.GroupBox grpData;
        private System.Windows.Forms.GroupBox grpModel;
        private System.Windows.Forms.GroupBox grpModelRange;
        private System.Windows.Forms.TextBox txtModelMax;
        private System.Windows.Forms.TextBox txtModelMin;
        private System.Windows.Forms.Label lblModelMax;
        private System.Windows.Forms.Label lblModelMin;
        private System.Windows.Forms.GroupBox grpModelContour;
        private System.Windows.Forms.NumericUpDown nudModelLabelPrec;
        private System.Windows.Forms.Label lblModelLabelPrec;
        private ColorRampComboBox cboModelColorRamp;
        private System.Windows.Forms.Label lblModelColorRamp;
        private System.Windows.Forms.TextBox txtModelContourMin;
        private System.Windows.Forms.Label lblModelContourMin;
        private System.Windows.Forms.TextBox txtModelContourMax;
        private System.Windows.Forms.Label lblModelContourMax;
        private System.Windows.Forms.ComboBox cboLinkMode;
        private System.Windows.Forms.Label lblLinkMode;

        //@["constructors","class","frmCruiseOptions"]
        public frmCruiseOptions(EVRALIX.EFDC.EE_Contour cruiseData, EVRALIX.EFDC.EE_Contour cruiseModel)
        {
            // Controls are built first, and the two fields are only read by Load and later
            // handlers, which run after the constructor has stored them.
            InitializeComponent();
            m_cruiseModel = cruiseModel;
            m_cruiseData = cruiseData;
        }

        //@["methods","class","frmCruiseOptions"]
        private void btnOK_Click(object sender, EventArgs e)
        {
            // When float.TryParse fails it writes 0 to the out variable, so an empty or
            // non-numeric box falls back to the Zmin or Zmax read here.
            float zMin = m_cruiseData.Zmin;
            float zMax = m_cruiseData.Zmax;
            if (!float.TryParse(txtDataContourMax.Text, out zMax)) zMax = m_cruiseData.Zmax;
            if (!float.TryParse(txtDataContourMin.Text, out zMin)) zMin = m_cruiseData.Zmin;
            // The limits go through in min, max order as parsed, with no ordering check here; for
            // example a contour max of "abc" and a min of "2" send 2 and the data Zmax.
            m_cruiseData.UpdateCruiseLevels(zMin, zMax);
            // The ramp is read from the combo's SelectedItem, while Load and link mode set the
            // combo's ColorRamp property.
            m_cruiseData.ColorRamp = (ColorRamp)cboDataColorRamp.SelectedItem;
            // The spinner's Maximum is 10 and its Minimum keeps the default 0, so LabelPrec falls
            // within 0 to 10.
            m_cruiseData.LabelPrec = (int)nudDataLabelPrec.Value;
            // The model limits come only from the model boxes. A failed parse here falls back to
            // the model range, never the data values.
            if (!float.TryParse(txtModelContourMax.Text, out zMax)) zMax = m_cruiseModel.Zmax;
            if (!float.TryParse(txtModelContourMin.Text, out zMin)) zMin = m_cruiseModel.Zmin;
            m_cruiseModel.UpdateCruiseLevels(zMin, zMax);
            m_cruiseModel.ColorRamp = (ColorRamp)cboModelColorRamp.SelectedItem;
            m_cruiseModel.LabelPrec = (int)nudModelLabelPrec.Value;
        }

        /// <summary>
        /// Index 0 gives each side its own range as contour limits. Index 1 copies the data range,
        /// ramp and precision onto both sides, and index 2 does the same from the model side.
        /// Example: a data range of 0 to 5 and a model range of 1 to 9 with index 1 put 0 and 5 in
        /// all four contour boxes.
        /// </summary>
        private void cboLinkMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboLinkMode.SelectedIndex == 0)
            {
                txtDataContourMin.Text = txtDataMin.Text;
                txtDataContourMax.Text = txtDataMax.Text;
                txtModelContourMin.Text = txtModelMin.Text;
                txtModelContourMax.Text = txtModelMax.Text;
                return;
            }
            if (cboLinkMode.SelectedIndex == 1)
            {
                txtDataContourMin.Text = txtDataMin.Text;
                txtDataContourMax.Text = txtDataMax.Text;
                // The data contour boxes must be filled before these lines, because the model
                // boxes copy them rather than the data range directly.
                txtModelContourMin.Text = txtDataContourMin.Text;
                txtModelContourMax.Text = txtDataContourMax.Text;
                cboModelColorRamp.ColorRamp = cboDataColorRamp.ColorRamp;
                nudModelLabelPrec.Value = nudDataLabelPrec.Value;
                return;
            }
            if (cboLinkMode.SelectedIndex == 2)
            {
                txtModelContourMin.Text = txtModelMin.Text;
                txtModelContourMax.Text = txtModelMax.Text;
                txtDataContourMin.Text = txtModelContourMin.Text;
                txtDataContourMax.Text = txtModelContourMax.Text;
                cboDataColorRamp.ColorRamp = cboModelColorRamp.ColorRamp;
                nudDataLabelPrec.Value = nudModelLabelPrec.Value;
            }
        }

        private void frmCruiseOptions_Load(object sender, EventArgs e)
        {
            txtDataMin.Text = m_cruiseData.Zmin.ToString();
            txtDataMax.Text = m_cruiseData.Zmax.ToString();
            // When Levels is null the contour boxes keep their current text; otherwise its first
            // and last entries are shown as the contour limits.
            if (m_cruiseData.Levels != null)
            {
                txtDataContourMin.Text = m_cruiseData.Levels[0].ToString();
                txtDataContourMax.Text = m_cruiseData.Levels[m_cruiseData.Levels.Length - 1].ToString();
            }
            cboDataColorRamp.ColorRamp = m_cruiseData.ColorRamp;
            // A Value outside the spinner's 0 to 10 range makes NumericUpDown throw
            // ArgumentOutOfRangeException, so LabelPrec must already lie in that range.
            nudDataLabelPrec.Value = m_cruiseData.LabelPrec;
            txtModelMin.Text = m_cruiseModel.Zmin.ToString();
            txtModelMax.Text = m_cruiseModel.Zmax.ToString();
            if (m_cruiseModel.Levels != null)
            {
                txtModelContourMin.Text = m_cruiseModel.Levels[0].ToString();
                txtModelContourMax.Text = m_cruiseModel.Levels[m_cruiseModel.Levels.Length - 1].ToString();
            }
            cboModelColorRamp.ColorRamp = m_cruiseModel.ColorRamp;
            nudModelLabelPrec.Value = m_cruiseModel.LabelPrec;
            // Moving the selection from none to 0 raises SelectedIndexChanged, which replaces the
            // contour boxes filled above with each side's Zmin and Zmax text.
            cboLinkMode.SelectedIndex = 0;
        }

        #region controlMethods
        //Control methods
        private void lblDataLabelPrec_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// These empty handlers are subscribed to label Click events in InitializeComponent, so
        /// deleting one also means deleting its subscription or the form will not compile.
        /// </summary>
        private void lblDataContourMax_Click(object sender, EventArgs e)
        {
        }

        private void lblDataMax_Click(object sender, EventArgs e)
        {
        }

        private void lblDataMin_Click(object sender, EventArgs e)
        {
        }

        private void lblDataContourMin_Click(object sender, EventArgs e)
        {
        }

        private void lblDataColorRamp_Click(object sender, EventArgs e)
        {
        }

        private void lblModelMin_Click(object sender, EventArgs e)
        {
        }

        private void lblModelMax_Click(object sender, EventArgs e)
        {
        }

        private void lblModelContourMax_Click(object sender, EventArgs e)
        {
        }

        private void lblModelColorRamp_Click(object sender, EventArgs e)
        {
        }

        private void lblModelContourMin_Click(object sender, EventArgs e)
        {
        }

        private void lblLinkMode_Click(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, and then the base form
        /// disposes its child controls.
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
        /// Builds the controls with layout suspended. The range groups and their boxes are
        /// disabled, so Zmin and Zmax are display-only. The OK and Cancel buttons carry
        /// DialogResult values that close a modal dialog, the link combo gets three items for
        /// indices 0 to 2, and Load is hooked last.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpDataRange = new System.Windows.Forms.GroupBox();
            this.txtDataMax = new System.Windows.Forms.TextBox();
            this.txtDataMin = new System.Windows.Forms.TextBox();
            this.lblDataMax = new System.Windows.Forms.Label();
            this.lblDataMin = new System.Windows.Forms.Label();
            this.grpDataContour = new System.Windows.Forms.GroupBox();
            this.nudDataLabelPrec = new System.Windows.Forms.NumericUpDown();
            this.lblDataLabelPrec = new System.Windows.Forms.Label();
            this.cboDataColorRamp = new ColorRampComboBox();
            this.lblDataColorRamp = new System.Windows.Forms.Label();
            this.txtDataContourMin = new System.Windows.Forms.TextBox();
            this.lblDataContourMin = new System.Windows.Forms.Label();
            this.txtDataContourMax = new System.Windows.Forms.TextBox();
            this.lblDataContourMax = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpData = new System.Windows.Forms.GroupBox();
            this.grpModel = new System.Windows.Forms.GroupBox();
            this.grpModelRange = new System.Windows.Forms.GroupBox();
            this.txtModelMax = new System.Windows.Forms.TextBox();
            this.txtModelMin = new System.Windows.Forms.TextBox();
            this.lblModelMax = new System.Windows.Forms.Label();
            this.lblModelMin = new System.Windows.Forms.Label();
            this.grpModelContour = new System.Windows.Forms.GroupBox();
            this.nudModelLabelPrec = new System.Windows.Forms.NumericUpDown();
            this.lblModelLabelPrec = new System.Windows.Forms.Label();
            this.cboModelColorRamp = new ColorRampComboBox();
            this.lblModelColorRamp = new System.Windows.Forms.Label();
            this.txtModelContourMin = new System.Windows.Forms.TextBox();
            this.lblModelContourMin = new System.Windows.Forms.Label();
            this.txtModelContourMax = new System.Windows.Forms.TextBox();
            this.lblModelContourMax = new System.Windows.Forms.Label();
            this.cboLinkMode = new System.Windows.Forms.ComboBox();
            this.lblLinkMode = new System.Windows.Forms.Label();
            this.grpDataRange.SuspendLayout();
            this.grpDataContour.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDataLabelPrec)).BeginInit();
            this.grpData.SuspendLayout();
            this.grpModel.SuspendLayout();
            this.grpModelRange.SuspendLayout();
            this.grpModelContour.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudModelLabelPrec)).BeginInit();
            this.SuspendLayout();
            // 
            // grpDataRange
            // 
            this.grpDataRange.Controls.Add(this.txtDataMax);
            this.grpDataRange.Controls.Add(this.txtDataMin);
            this.grpDataRange.Controls.Add(this.lblDataMax);
            this.grpDataRange.Controls.Add(this.lblDataMin);
            this.grpDataRange.Enabled = false;
            this.grpDataRange.Location = new System.Drawing.Point(13, 19);
            this.grpDataRange.Name = "";
            this.grpDataRange.Size = new System.Drawing.Size(369, 42);
            this.grpDataRange.TabIndex = 2;
            this.grpDataRange.TabStop = false;
            this.grpDataRange.Text = "";
            // 
            // txtDataMax
            // 
            this.txtDataMax.Enabled = false;
            this.txtDataMax.Location = new System.Drawing.Point(275, 16);
            this.txtDataMax.Name = "";
            this.txtDataMax.Size = new System.Drawing.Size(86, 20);
            this.txtDataMax.TabIndex = 3;
            // 
            // txtDataMin
            // 
            this.txtDataMin.Enabled = false;
            this.txtDataMin.Location = new System.Drawing.Point(89, 16);
            this.txtDataMin.Name = "";
            this.txtDataMin.Size = new System.Drawing.Size(86, 20);
            this.txtDataMin.TabIndex = 2;
            // 
            // lblDataMax
            // 
            this.lblDataMax.Location = new System.Drawing.Point(181, 16);
            this.lblDataMax.Name = "";
            this.lblDataMax.Size = new System.Drawing.Size(91, 20);
            this.lblDataMax.TabIndex = 1;
            this.lblDataMax.Text = "";
            this.lblDataMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDataMax.Click += new System.EventHandler(this.lblDataMax_Click);
            // 
            // lblDataMin
            // 
            this.lblDataMin.Location = new System.Drawing.Point(6, 16);
            this.lblDataMin.Name = "";
            this.lblDataMin.Size = new System.Drawing.Size(80, 20);
            this.lblDataMin.TabIndex = 0;
            this.lblDataMin.Text = "";
            this.lblDataMin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDataMin.Click += new System.EventHandler(this.lblDataMin_Click);
            // 
            // grpDataContour
            // 
            this.grpDataContour.Controls.Add(this.nudDataLabelPrec);
            this.grpDataContour.Controls.Add(this.lblDataLabelPrec);
            this.grpDataContour.Controls.Add(this.cboDataColorRamp);
            this.grpDataContour.Controls.Add(this.lblDataColorRamp);
            this.grpDataContour.Controls.Add(this.txtDataContourMin);
            this.grpDataContour.Controls.Add(this.lblDataContourMin);
            this.grpDataContour.Controls.Add(this.txtDataContourMax);
            this.grpDataContour.Controls.Add(this.lblDataContourMax);
            this.grpDataContour.Location = new System.Drawing.Point(13, 66);
            this.grpDataContour.Name = "";
            this.grpDataContour.Size = new System.Drawing.Size(369, 68);
            this.grpDataContour.TabIndex = 3;
            this.grpDataContour.TabStop = false;
            this.grpDataContour.Text = "";
            // 
            // nudDataLabelPrec
            // 
            this.nudDataLabelPrec.Location = new System.Drawing.Point(316, 40);
            this.nudDataLabelPrec.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudDataLabelPrec.Name = "";
            this.nudDataLabelPrec.Size = new System.Drawing.Size(47, 20);
            this.nudDataLabelPrec.TabIndex = 21;
            this.nudDataLabelPrec.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblDataLabelPrec
            // 
            this.lblDataLabelPrec.Location = new System.Drawing.Point(181, 40);
            this.lblDataLabelPrec.Name = "";
            this.lblDataLabelPrec.Size = new System.Drawing.Size(133, 20);
            this.lblDataLabelPrec.TabIndex = 19;
            this.lblDataLabelPrec.Text = "";
            this.lblDataLabelPrec.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDataLabelPrec.Click += new System.EventHandler(this.lblDataLabelPrec_Click);
            // 
            // cboDataColorRamp
            // 
            this.cboDataColorRamp.ColorPalette = null;
            this.cboDataColorRamp.ColorRamp = null;
            this.cboDataColorRamp.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDataColorRamp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDataColorRamp.FormattingEnabled = true;
            this.cboDataColorRamp.Location = new System.Drawing.Point(89, 40);
            this.cboDataColorRamp.Name = "";
            this.cboDataColorRamp.Size = new System.Drawing.Size(86, 21);
            this.cboDataColorRamp.TabIndex = 6;
            // 
            // lblDataColorRamp
            // 
            this.lblDataColorRamp.Location = new System.Drawing.Point(6, 40);
            this.lblDataColorRamp.Name = "";
            this.lblDataColorRamp.Size = new System.Drawing.Size(80, 20);
            this.lblDataColorRamp.TabIndex = 7;
            this.lblDataColorRamp.Text = "";
            this.lblDataColorRamp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDataColorRamp.Click += new System.EventHandler(this.lblDataColorRamp_Click);
            // 
            // txtDataContourMin
            // 
            this.txtDataContourMin.Location = new System.Drawing.Point(89, 17);
            this.txtDataContourMin.Name = "";
            this.txtDataContourMin.Size = new System.Drawing.Size(86, 20);
            this.txtDataContourMin.TabIndex = 5;
            // 
            // lblDataContourMin
            // 
            this.lblDataContourMin.Location = new System.Drawing.Point(6, 17);
            this.lblDataContourMin.Name = "";
            this.lblDataContourMin.Size = new System.Drawing.Size(80, 20);
            this.lblDataContourMin.TabIndex = 4;
            this.lblDataContourMin.Text = "";
            this.lblDataContourMin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDataContourMin.Click += new System.EventHandler(this.lblDataContourMin_Click);
            // 
            // txtDataContourMax
            // 
            this.txtDataContourMax.Location = new System.Drawing.Point(275, 17);
            this.txtDataContourMax.Name = "";
            this.txtDataContourMax.Size = new System.Drawing.Size(86, 20);
            this.txtDataContourMax.TabIndex = 3;
            // 
            // lblDataContourMax
            // 
            this.lblDataContourMax.Location = new System.Drawing.Point(184, 17);
            this.lblDataContourMax.Name = "";
            this.lblDataContourMax.Size = new System.Drawing.Size(88, 20);
            this.lblDataContourMax.TabIndex = 1;
            this.lblDataContourMax.Text = "";
            this.lblDataContourMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDataContourMax.Click += new System.EventHandler(this.lblDataContourMax_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(330, 296);
            this.btnCancel.Name = "";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(248, 296);
            this.btnOK.Name = "";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpData
            // 
            this.grpData.Controls.Add(this.grpDataRange);
            this.grpData.Controls.Add(this.grpDataContour);
            this.grpData.Location = new System.Drawing.Point(12, 7);
            this.grpData.Name = "";
            this.grpData.Size = new System.Drawing.Size(393, 140);
            this.grpData.TabIndex = 11;
            this.grpData.TabStop = false;
            this.grpData.Text = "";
            // 
            // grpModel
            // 
            this.grpModel.Controls.Add(this.grpModelRange);
            this.grpModel.Controls.Add(this.grpModelContour);
            this.grpModel.Location = new System.Drawing.Point(12, 154);
            this.grpModel.Name = "";
            this.grpModel.Size = new System.Drawing.Size(393, 140);
            this.grpModel.TabIndex = 11;
            this.grpModel.TabStop = false;
            this.grpModel.Text = "";
            // 
            // grpModelRange
            // 
            this.grpModelRange.Controls.Add(this.txtModelMax);
            this.grpModelRange.Controls.Add(this.txtModelMin);
            this.grpModelRange.Controls.Add(this.lblModelMax);
            this.grpModelRange.Controls.Add(this.lblModelMin);
            this.grpModelRange.Enabled = false;
            this.grpModelRange.Location = new System.Drawing.Point(13, 19);
            this.grpModelRange.Name = "";
            this.grpModelRange.Size = new System.Drawing.Size(369, 42);
            this.grpModelRange.TabIndex = 2;
            this.grpModelRange.TabStop = false;
            this.grpModelRange.Text = "";
            // 
            // txtModelMax
            // 
            this.txtModelMax.Enabled = false;
            this.txtModelMax.Location = new System.Drawing.Point(275, 16);
            this.txtModelMax.Name = "";
            this.txtModelMax.Size = new System.Drawing.Size(86, 20);
            this.txtModelMax.TabIndex = 3;
            // 
            // txtModelMin
            // 
            this.txtModelMin.Enabled = false;
            this.txtModelMin.Location = new System.Drawing.Point(89, 16);
            this.txtModelMin.Name = "";
            this.txtModelMin.Size = new System.Drawing.Size(86, 20);
            this.txtModelMin.TabIndex = 2;
            // 
            // lblModelMax
            // 
            this.lblModelMax.Location = new System.Drawing.Point(181, 16);
            this.lblModelMax.Name = "";
            this.lblModelMax.Size = new System.Drawing.Size(91, 20);
            this.lblModelMax.TabIndex = 1;
            this.lblModelMax.Text = "";
            this.lblModelMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblModelMax.Click += new System.EventHandler(this.lblModelMax_Click);
            // 
            // lblModelMin
            // 
            this.lblModelMin.Location = new System.Drawing.Point(6, 16);
            this.lblModelMin.Name = "";
            this.lblModelMin.Size = new System.Drawing.Size(80, 20);
            this.lblModelMin.TabIndex = 0;
            this.lblModelMin.Text = "";
            this.lblModelMin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblModelMin.Click += new System.EventHandler(this.lblModelMin_Click);
            // 
            // grpModelContour
            // 
            this.grpModelContour.Controls.Add(this.nudModelLabelPrec);
            this.grpModelContour.Controls.Add(this.lblModelLabelPrec);
            this.grpModelContour.Controls.Add(this.cboModelColorRamp);
            this.grpModelContour.Controls.Add(this.lblModelColorRamp);
            this.grpModelContour.Controls.Add(this.txtModelContourMin);
            this.grpModelContour.Controls.Add(this.lblModelContourMin);
            this.grpModelContour.Controls.Add(this.txtModelContourMax);
            this.grpModelContour.Controls.Add(this.lblModelContourMax);
            this.grpModelContour.Location = new System.Drawing.Point(13, 64);
            this.grpModelContour.Name = "";
            this.grpModelContour.Size = new System.Drawing.Size(369, 68);
            this.grpModelContour.TabIndex = 3;
            this.grpModelContour.TabStop = false;
            this.grpModelContour.Text = "";
            // 
            // nudModelLabelPrec
            // 
            this.nudModelLabelPrec.Location = new System.Drawing.Point(314, 39);
            this.nudModelLabelPrec.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.nudModelLabelPrec.Name = "";
            this.nudModelLabelPrec.Size = new System.Drawing.Size(47, 20);
            this.nudModelLabelPrec.TabIndex = 21;
            this.nudModelLabelPrec.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblModelLabelPrec
            // 
            this.lblModelLabelPrec.Location = new System.Drawing.Point(181, 39);
            this.lblModelLabelPrec.Name = "";
            this.lblModelLabelPrec.Size = new System.Drawing.Size(133, 20);
            this.lblModelLabelPrec.TabIndex = 19;
            this.lblModelLabelPrec.Text = "";
            this.lblModelLabelPrec.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboModelColorRamp
            // 
            this.cboModelColorRamp.ColorPalette = null;
            this.cboModelColorRamp.ColorRamp = null;
            this.cboModelColorRamp.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboModelColorRamp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModelColorRamp.FormattingEnabled = true;
            this.cboModelColorRamp.Location = new System.Drawing.Point(89, 39);
            this.cboModelColorRamp.Name = "";
            this.cboModelColorRamp.Size = new System.Drawing.Size(86, 21);
            this.cboModelColorRamp.TabIndex = 6;
            // 
            // lblModelColorRamp
            // 
            this.lblModelColorRamp.Location = new System.Drawing.Point(6, 39);
            this.lblModelColorRamp.Name = "";
            this.lblModelColorRamp.Size = new System.Drawing.Size(80, 20);
            this.lblModelColorRamp.TabIndex = 7;
            this.lblModelColorRamp.Text = "";
            this.lblModelColorRamp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblModelColorRamp.Click += new System.EventHandler(this.lblModelColorRamp_Click);
            // 
            // txtModelContourMin
            // 
            this.txtModelContourMin.Location = new System.Drawing.Point(89, 16);
            this.txtModelContourMin.Name = "";
            this.txtModelContourMin.Size = new System.Drawing.Size(86, 20);
            this.txtModelContourMin.TabIndex = 5;
            // 
            // lblModelContourMin
            // 
            this.lblModelContourMin.Location = new System.Drawing.Point(9, 16);
            this.lblModelContourMin.Name = "";
            this.lblModelContourMin.Size = new System.Drawing.Size(77, 20);
            this.lblModelContourMin.TabIndex = 4;
            this.lblModelContourMin.Text = "";
            this.lblModelContourMin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblModelContourMin.Click += new System.EventHandler(this.lblModelContourMin_Click);
            // 
            // txtModelContourMax
            // 
            this.txtModelContourMax.Location = new System.Drawing.Point(275, 16);
            this.txtModelContourMax.Name = "";
            this.txtModelContourMax.Size = new System.Drawing.Size(86, 20);
            this.txtModelContourMax.TabIndex = 3;
            // 
            // lblModelContourMax
            // 
            this.lblModelContourMax.Location = new System.Drawing.Point(181, 16);
            this.lblModelContourMax.Name = "";
            this.lblModelContourMax.Size = new System.Drawing.Size(91, 20);
            this.lblModelContourMax.TabIndex = 1;
            this.lblModelContourMax.Text = "";
            this.lblModelContourMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblModelContourMax.Click += new System.EventHandler(this.lblModelContourMax_Click);
            // 
            // cboLinkMode
            // 
            this.cboLinkMode.FormattingEnabled = true;
            this.cboLinkMode.Items.AddRange(new object[] { "", "", "" });
            this.cboLinkMode.Location = new System.Drawing.Point(86, 297);
            this.cboLinkMode.Name = "";
            this.cboLinkMode.Size = new System.Drawing.Size(113, 21);
            this.cboLinkMode.TabIndex = 12;
            this.cboLinkMode.SelectedIndexChanged += new System.EventHandler(this.cboLinkMode_SelectedIndexChanged);
            // 
            // lblLinkMode
            // 
            this.lblLinkMode.Location = new System.Drawing.Point(12, 298);
            this.lblLinkMode.Name = "";
            this.lblLinkMode.Size = new System.Drawing.Size(74, 20);
            this.lblLinkMode.TabIndex = 13;
            this.lblLinkMode.Text = "";
            this.lblLinkMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLinkMode.Click += new System.EventHandler(this.lblLinkMode_Click);
            // 
            // frmCruiseOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 327);
            this.Controls.Add(this.lblLinkMode);
            this.Controls.Add(this.cboLinkMode);
            this.Controls.Add(this.grpModel);
            this.Controls.Add(this.grpData);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.Load += new System.EventHandler(this.frmCruiseOptions_Load);
            this.grpDataRange.ResumeLayout(false);
            this.grpDataRange.PerformLayout();
            this.grpDataContour.ResumeLayout(false);
            this.grpDataContour.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDataLabelPrec)).EndInit();
            this.grpData.ResumeLayout(false);
            this.grpModel.ResumeLayout(false);
            this.grpModelRange.ResumeLayout(false);
            this.grpModelRange.PerformLayout();
            this.grpModelContour.ResumeLayout(false);
            this.grpModelContour.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudModelLabelPrec)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
