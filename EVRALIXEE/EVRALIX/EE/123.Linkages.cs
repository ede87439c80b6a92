/*
 * Three small Windows Forms dialogs, each titled "Linkage Properties", show one group box holding
 * a "Use" check box, a "Resuspension Fraction" label and a text box; they differ in the group's
 * title and in what a check change does. Each form builds its controls in the constructor through
 * its designer method. A caller then hands it a model through SetControls, which stores the model
 * in a private field without reading from it or writing to it. Only the first two forms wire a
 * check-change handler, and each handler sends its own numeric code to TrackLogs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// Summary description for frmLinkageRPEM.
    /// </summary>
    public class frmLinkageRPEM : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the model passed through SetControls and stays null until a non-null model
        /// arrives.
        /// </summary>
        private EVRALIX.EFDC.Model _model;
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox GroupBox2;
        private System.Windows.Forms.Label Label17;
        private System.Windows.Forms.CheckBox checkBoxUseRpem;
        private System.Windows.Forms.TextBox textBoxRpemKhg;

        public frmLinkageRPEM()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Takes the icon associated with the running executable file, so the dialog shows the
            // program's own icon.
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }


        public void SetControls(EVRALIX.EFDC.Model model)
        {
            // A null argument is ignored, so an earlier model stays in place rather than being
            // cleared.
            if (model == null) { return; }
            _model = model;
        }


        private void frmOptions_Closed(System.Object sender, System.EventArgs e)
        {
            _ = _model;
        }

        private void checkBox1_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // Runs on both checking and unchecking; the new state is never read, and only the
            // fixed code with an empty text is logged.
            TrackLogs.InsertCode(116003, "");
        }

        #region Dispose
        /// <summary>
        /// Releases the designer container only on an explicit Dispose (disposing true), never from
        /// the finalizer; base cleanup runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The designer method here never assigns a container, so components stays null and
                // this check prevents a null dereference.
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxRpemKhg = new System.Windows.Forms.TextBox();
            this.checkBoxUseRpem = new System.Windows.Forms.CheckBox();
            this.Label17 = new System.Windows.Forms.Label();
            this.GroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.textBoxRpemKhg);
            this.GroupBox2.Controls.Add(this.checkBoxUseRpem);
            this.GroupBox2.Controls.Add(this.Label17);
            this.GroupBox2.Enabled = false;
            this.GroupBox2.Location = new System.Drawing.Point(12, 12);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(312, 54);
            this.GroupBox2.TabIndex = 28;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "RPEM";
            // 
            // textBoxRpemKhg
            // 
            this.textBoxRpemKhg.Location = new System.Drawing.Point(271, 17);
            this.textBoxRpemKhg.Name = "textBoxRpemKhg";
            this.textBoxRpemKhg.Size = new System.Drawing.Size(35, 20);
            this.textBoxRpemKhg.TabIndex = 5;
            // 
            // checkBoxUseRpem
            // 
            this.checkBoxUseRpem.AutoSize = true;
            this.checkBoxUseRpem.Location = new System.Drawing.Point(6, 19);
            this.checkBoxUseRpem.Name = "checkBoxUseRpem";
            this.checkBoxUseRpem.Size = new System.Drawing.Size(45, 17);
            this.checkBoxUseRpem.TabIndex = 4;
            this.checkBoxUseRpem.Text = "Use";
            this.checkBoxUseRpem.UseVisualStyleBackColor = true;
            this.checkBoxUseRpem.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // Label17
            // 
            this.Label17.AutoSize = true;
            this.Label17.Location = new System.Drawing.Point(167, 20);
            this.Label17.Name = "Label17";
            this.Label17.Size = new System.Drawing.Size(98, 13);
            this.Label17.TabIndex = 3;
            this.Label17.Text = "Resuspension Fraction";
            // 
            // frmLinkageRPEM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 77);
            this.Controls.Add(this.GroupBox2);
            this.Name = "frmLinkageRPEM";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Linkage Properties";
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }



    /// <summary>
    /// Summary description for frmLinkageSedBed.
    /// </summary>
    public class frmLinkageSedBed : System.Windows.Forms.Form
    {
        private EVRALIX.EFDC.Model _model;
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label Label17;
        private System.Windows.Forms.CheckBox checkBoxUse;
        private System.Windows.Forms.TextBox textBoxSedbedKhg;

        public frmLinkageSedBed()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }


        public void SetControls(EVRALIX.EFDC.Model model)
        {
            if (model == null) { return; }
            // Same rule as the RPEM form: a null model leaves the previously stored one untouched.
            _model = model;
        }


        private void frmOptions_Closed(System.Object sender, System.EventArgs e)
        {
            _ = _model;
        }


        private void checkBox2_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // Logs this form's own code on every check change, whatever the new state.
            TrackLogs.InsertCode(84002, "");
        }



        #region Dispose
        /// <summary>
        /// Same disposal pattern as the RPEM form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxSedbedKhg = new System.Windows.Forms.TextBox();
            this.checkBoxUse = new System.Windows.Forms.CheckBox();
            this.Label17 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxSedbedKhg);
            this.groupBox1.Controls.Add(this.checkBoxUse);
            this.groupBox1.Controls.Add(this.Label17);
            this.groupBox1.Enabled = false;
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(312, 54);
            this.groupBox1.TabIndex = 28;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sediment Bed";
            // 
            // textBoxSedbedKhg
            // 
            this.textBoxSedbedKhg.Location = new System.Drawing.Point(271, 17);
            this.textBoxSedbedKhg.Name = "textBoxSedbedKhg";
            this.textBoxSedbedKhg.Size = new System.Drawing.Size(35, 20);
            this.textBoxSedbedKhg.TabIndex = 5;
            // 
            // checkBoxUse
            // 
            this.checkBoxUse.AutoSize = true;
            this.checkBoxUse.Location = new System.Drawing.Point(6, 19);
            this.checkBoxUse.Name = "checkBoxUse";
            this.checkBoxUse.Size = new System.Drawing.Size(45, 17);
            this.checkBoxUse.TabIndex = 4;
            this.checkBoxUse.Text = "Use";
            this.checkBoxUse.UseVisualStyleBackColor = true;
            this.checkBoxUse.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // Label17
            // 
            this.Label17.AutoSize = true;
            this.Label17.Location = new System.Drawing.Point(167, 20);
            this.Label17.Name = "Label17";
            this.Label17.Size = new System.Drawing.Size(98, 13);
            this.Label17.TabIndex = 3;
            this.Label17.Text = "Resuspension Fraction";
            // 
            // frmLinkageSedBed
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(342, 79);
            this.Controls.Add(this.groupBox1);
            this.Name = "frmLinkageSedBed";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Linkage Properties";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }



    /// <summary>
    /// Summary description for frmLinkageSD.
    /// </summary>
    public class frmLinkageSD : System.Windows.Forms.Form
    {
        private EVRALIX.EFDC.Model _model;
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label Label17;
        private System.Windows.Forms.CheckBox checkBoxUse;
        private System.Windows.Forms.TextBox textBoxSdKhg;


        public frmLinkageSD()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Same executable icon as the other linkage dialogs.
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }



        public void SetControls(EVRALIX.EFDC.Model model)
        {
            // A null model is ignored; a non-null one is only stored, and no control is filled
            // from it.
            if (model == null) { return; }
            _model = model;
        }


        private void frmOptions_Closed(System.Object sender, System.EventArgs e)
        {
            _ = _model;
        }



        #region Dispose
        /// <summary>
        /// Same disposal pattern as the other two forms.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxSdKhg = new System.Windows.Forms.TextBox();
            this.checkBoxUse = new System.Windows.Forms.CheckBox();
            this.Label17 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxSdKhg);
            this.groupBox1.Controls.Add(this.checkBoxUse);
            this.groupBox1.Controls.Add(this.Label17);
            this.groupBox1.Enabled = false;
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(312, 54);
            this.groupBox1.TabIndex = 28;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sediment Diffusion";
            // 
            // textBoxSdKhg
            // 
            this.textBoxSdKhg.Location = new System.Drawing.Point(271, 16);
            this.textBoxSdKhg.Name = "textBoxSdKhg";
            this.textBoxSdKhg.Size = new System.Drawing.Size(35, 20);
            this.textBoxSdKhg.TabIndex = 5;
            // 
            // checkBoxUse
            // 
            this.checkBoxUse.AutoSize = true;
            this.checkBoxUse.Location = new System.Drawing.Point(6, 19);
            this.checkBoxUse.Name = "checkBoxUse";
            this.checkBoxUse.Size = new System.Drawing.Size(45, 17);
            this.checkBoxUse.TabIndex = 4;
            this.checkBoxUse.Text = "Use";
            this.checkBoxUse.UseVisualStyleBackColor = true;
            // 
            // Label17
            // 
            this.Label17.AutoSize = true;
            this.Label17.Location = new System.Drawing.Point(167, 20);
            this.Label17.Name = "Label17";
            this.Label17.Size = new System.Drawing.Size(98, 13);
            this.Label17.TabIndex = 3;
            this.Label17.Text = "Resuspension Fraction";
            // 
            // frmLinkageSD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 83);
            this.Controls.Add(this.groupBox1);
            this.Name = "frmLinkageSD";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Linkage Properties";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
