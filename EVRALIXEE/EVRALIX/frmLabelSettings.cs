/*
 * Lets the user build a label style in a fixed dialog. The Font, Text Color and Fill Color buttons
 * each open a standard picker, and on OK the choice is applied both to the rich text preview and
 * to one LabelStyle object. That object is created in the Load handler and exposed through
 * DefaultStyle, so the caller shows the form and reads DefaultStyle after it closes. Cancel only
 * closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    public class frmLabelSettings : Form
    {

        /// <summary>
        /// Null from construction until the Load handler assigns a new LabelStyle. The colour and
        /// font handlers write into this object, directly or through DefaultStyle.
        /// </summary>
        private LabelStyle defaultStyle;
        private IContainer components = null;
        private System.Windows.Forms.Button fontButton;
        private System.Windows.Forms.Button backColor;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        /// <summary>
        /// Preview of the label. The picker handlers set its font, foreground and background at the
        /// same moment they update defaultStyle, so it shows what the style holds.
        /// </summary>
        private AdvRichTextBox richTextBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox fillStyleGrouBox;
        private System.Windows.Forms.RadioButton fgrid;
        private System.Windows.Forms.RadioButton frect;
        private System.Windows.Forms.RadioButton forw;
        private System.Windows.Forms.RadioButton fcol;
        private System.Windows.Forms.RadioButton fdiaground;
        private System.Windows.Forms.RadioButton fdia;
        private System.Windows.Forms.RadioButton fvsh;
        private System.Windows.Forms.RadioButton fhsh;
        private System.Windows.Forms.RadioButton fsolid;
        private System.Windows.Forms.Button btnLoadSetting;
        private System.Windows.Forms.GroupBox borderStyleGoupBox;

        /// <summary>
        /// The style chosen in this form, for the caller to read once the dialog closes.
        /// </summary>
        public LabelStyle DefaultStyle
        {
            get { return defaultStyle; }
            // Load assigns a fresh LabelStyle, so a value set here before the form is first shown
            // is replaced.
            set { defaultStyle = value; }
        }

        public frmLabelSettings()
        {
            // Only builds the controls and wires their handlers, and defaultStyle stays null until
            // Load runs.
            InitializeComponent();
        }

        #region Control Events

        /// <summary>
        /// Handles Cancel. It closes without touching defaultStyle, and any picks made so far stay
        /// in that instance.
        /// </summary>
        private void theButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Wired to the "Fill Color" button (btnOk). It paints the preview's background and stores
        /// the colour as the style's fill. Cancelling the dialog leaves both unchanged.
        /// </summary>
        private void textColor_Click(object sender, EventArgs e)
        {
            // A new dialog is made on each click, so it does not open on the colour picked last
            // time.
            ColorDialog textColorDialog = new System.Windows.Forms.ColorDialog();

            if (textColorDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                this.richTextBox1.BackColor = textColorDialog.Color;
                // Goes through DefaultStyle, which returns the same object as the defaultStyle
                // field that the text colour handler writes to directly.
                this.DefaultStyle.FillColor = textColorDialog.Color;
            }
        }

        /// <summary>
        /// Runs after InitializeComponent, so this centring replaces the left alignment set in the
        /// designer. The style is created here, and the colour and font handlers dereference it, so
        /// they rely on Load having run first.
        /// </summary>
        private void frmLabelSettings_Load(object sender, EventArgs e)
        {
            this.richTextBox1.SelectionAlignment = TextAlign.MiddleCenter;
            // Each Load gives the form a new style with LabelStyle's own defaults, and every pick
            // made afterwards lands in this instance.
            this.defaultStyle = new LabelStyle();
        }

        /// <summary>
        /// Wired to the "Text Color" button. It sets the preview's foreground and the style's text
        /// colour together, so the preview keeps matching the stored style.
        /// </summary>
        private void backColor_Click(object sender, EventArgs e)
        {
            ColorDialog fillColorDialog = new ColorDialog();

            if (fillColorDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.richTextBox1.ForeColor = fillColorDialog.Color;
                this.defaultStyle.TextColor = fillColorDialog.Color;
            }
        }

        /// <summary>
        /// The chosen Font object is shared by the preview box and the style, not copied.
        /// </summary>
        private void fontButton_Click(object sender, EventArgs e)
        {
            // As with the colour pickers, a fresh dialog is made on each click.
            FontDialog fontDialog = new FontDialog();

            if (fontDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.richTextBox1.Font = fontDialog.Font;
                this.DefaultStyle.Font = fontDialog.Font;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {

        }

        #endregion Control Events

        #region Dispose and Designer Code

        /// <summary>
        /// Disposes the designer's component container only when called from Dispose(), not from
        /// the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether disposing is true or false, so the Form's own teardown happens even
            // when components is null.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.fontButton = new System.Windows.Forms.Button();
            this.backColor = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.fillStyleGrouBox = new System.Windows.Forms.GroupBox();
            this.fgrid = new System.Windows.Forms.RadioButton();
            this.frect = new System.Windows.Forms.RadioButton();
            this.forw = new System.Windows.Forms.RadioButton();
            this.fcol = new System.Windows.Forms.RadioButton();
            this.fdiaground = new System.Windows.Forms.RadioButton();
            this.fdia = new System.Windows.Forms.RadioButton();
            this.fvsh = new System.Windows.Forms.RadioButton();
            this.fhsh = new System.Windows.Forms.RadioButton();
            this.fsolid = new System.Windows.Forms.RadioButton();
            this.btnLoadSetting = new System.Windows.Forms.Button();
            this.borderStyleGoupBox = new System.Windows.Forms.GroupBox();
            this.richTextBox1 = new EVRALIX.AdvRichTextBox();
            this.fillStyleGrouBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(233, 227);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.theButton_Click);
            // 
            // fontButton
            // 
            this.fontButton.Location = new System.Drawing.Point(170, 54);
            this.fontButton.Name = "fontButton";
            this.fontButton.Size = new System.Drawing.Size(87, 23);
            this.fontButton.TabIndex = 4;
            this.fontButton.Text = "Font";
            this.fontButton.UseVisualStyleBackColor = true;
            this.fontButton.Click += new System.EventHandler(this.fontButton_Click);
            // 
            // backColor
            // 
            this.backColor.Location = new System.Drawing.Point(170, 98);
            this.backColor.Name = "backColor";
            this.backColor.Size = new System.Drawing.Size(87, 23);
            this.backColor.TabIndex = 6;
            this.backColor.Text = "Text Color";
            this.backColor.UseVisualStyleBackColor = true;
            this.backColor.Click += new System.EventHandler(this.backColor_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(273, 54);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(87, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "Fill Color";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.textColor_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(90, 227);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save...";
            this.btnSave.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = " Label Text";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fillStyleGrouBox
            // 
            this.fillStyleGrouBox.Controls.Add(this.fgrid);
            this.fillStyleGrouBox.Controls.Add(this.frect);
            this.fillStyleGrouBox.Controls.Add(this.forw);
            this.fillStyleGrouBox.Controls.Add(this.fcol);
            this.fillStyleGrouBox.Controls.Add(this.fdiaground);
            this.fillStyleGrouBox.Controls.Add(this.fdia);
            this.fillStyleGrouBox.Controls.Add(this.fvsh);
            this.fillStyleGrouBox.Controls.Add(this.fhsh);
            this.fillStyleGrouBox.Controls.Add(this.fsolid);
            this.fillStyleGrouBox.Location = new System.Drawing.Point(15, 38);
            this.fillStyleGrouBox.Name = "fillStyleGrouBox";
            this.fillStyleGrouBox.Size = new System.Drawing.Size(142, 88);
            this.fillStyleGrouBox.TabIndex = 3;
            this.fillStyleGrouBox.TabStop = false;
            this.fillStyleGrouBox.Text = "Fill Style";
            // 
            // fgrid
            // 
            this.fgrid.AutoSize = true;
            this.fgrid.Location = new System.Drawing.Point(95, 63);
            this.fgrid.Name = "fgrid";
            this.fgrid.Size = new System.Drawing.Size(40, 17);
            this.fgrid.TabIndex = 9;
            this.fgrid.TabStop = true;
            this.fgrid.Text = "Grid";
            this.fgrid.UseVisualStyleBackColor = true;
            // 
            // frect
            // 
            this.frect.AutoSize = true;
            this.frect.Location = new System.Drawing.Point(95, 41);
            this.frect.Name = "frect";
            this.frect.Size = new System.Drawing.Size(42, 17);
            this.frect.TabIndex = 6;
            this.frect.TabStop = true;
            this.frect.Text = "Rect";
            this.frect.UseVisualStyleBackColor = true;
            // 
            // forw
            // 
            this.forw.AutoSize = true;
            this.forw.Location = new System.Drawing.Point(95, 19);
            this.forw.Name = "forw";
            this.forw.Size = new System.Drawing.Size(40, 17);
            this.forw.TabIndex = 3;
            this.forw.TabStop = true;
            this.forw.Text = "Row";
            this.forw.UseVisualStyleBackColor = true;
            // 
            // fcol
            // 
            this.fcol.AutoSize = true;
            this.fcol.Location = new System.Drawing.Point(50, 63);
            this.fcol.Name = "fcol";
            this.fcol.Size = new System.Drawing.Size(39, 17);
            this.fcol.TabIndex = 8;
            this.fcol.TabStop = true;
            this.fcol.Text = "Col";
            this.fcol.UseVisualStyleBackColor = true;
            // 
            // fdiaground
            // 
            this.fdiaground.AutoSize = true;
            this.fdiaground.Location = new System.Drawing.Point(50, 41);
            this.fdiaground.Name = "fdiaground";
            this.fdiaground.Size = new System.Drawing.Size(41, 17);
            this.fdiaground.TabIndex = 5;
            this.fdiaground.TabStop = true;
            this.fdiaground.Text = "Dia <>";
            this.fdiaground.UseVisualStyleBackColor = true;
            // 
            // fdia
            // 
            this.fdia.AutoSize = true;
            this.fdia.Location = new System.Drawing.Point(50, 19);
            this.fdia.Name = "fdia";
            this.fdia.Size = new System.Drawing.Size(39, 17);
            this.fdia.TabIndex = 2;
            this.fdia.TabStop = true;
            this.fdia.Text = "Dia \\";
            this.fdia.UseVisualStyleBackColor = true;
            // 
            // fvsh
            // 
            this.fvsh.AutoSize = true;
            this.fvsh.Location = new System.Drawing.Point(6, 63);
            this.fvsh.Name = "fvsh";
            this.fvsh.Size = new System.Drawing.Size(38, 17);
            this.fvsh.TabIndex = 7;
            this.fvsh.TabStop = true;
            this.fvsh.Text = "Vsh";
            this.fvsh.UseVisualStyleBackColor = true;
            // 
            // fhsh
            // 
            this.fhsh.AutoSize = true;
            this.fhsh.Location = new System.Drawing.Point(6, 41);
            this.fhsh.Name = "fhsh";
            this.fhsh.Size = new System.Drawing.Size(40, 17);
            this.fhsh.TabIndex = 4;
            this.fhsh.TabStop = true;
            this.fhsh.Text = "Hsh";
            this.fhsh.UseVisualStyleBackColor = true;
            // 
            // fsolid
            // 
            this.fsolid.AutoSize = true;
            this.fsolid.Location = new System.Drawing.Point(6, 19);
            this.fsolid.Name = "fsolid";
            this.fsolid.Size = new System.Drawing.Size(38, 17);
            this.fsolid.TabIndex = 1;
            this.fsolid.TabStop = true;
            this.fsolid.Text = "Sld";
            this.fsolid.UseVisualStyleBackColor = true;
            // 
            // btnLoadSetting
            // 
            this.btnLoadSetting.Location = new System.Drawing.Point(273, 98);
            this.btnLoadSetting.Name = "btnLoadSetting";
            this.btnLoadSetting.Size = new System.Drawing.Size(87, 23);
            this.btnLoadSetting.TabIndex = 7;
            this.btnLoadSetting.Text = "Load Setting...";
            this.btnLoadSetting.UseVisualStyleBackColor = true;
            // 
            // borderStyleGoupBox
            // 
            this.borderStyleGoupBox.Location = new System.Drawing.Point(15, 132);
            this.borderStyleGoupBox.Name = "borderStyleGoupBox";
            this.borderStyleGoupBox.Size = new System.Drawing.Size(348, 89);
            this.borderStyleGoupBox.TabIndex = 8;
            this.borderStyleGoupBox.TabStop = false;
            this.borderStyleGoupBox.Text = "Outline Style";
            // 
            // richTextBox1
            // 
            this.richTextBox1.Location = new System.Drawing.Point(100, 8);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.SelectionAlignment = TextAlign.MiddleLeft;
            this.richTextBox1.Size = new System.Drawing.Size(263, 24);
            this.richTextBox1.TabIndex = 2;
            this.richTextBox1.Text = "";
            // 
            // frmLabelSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 262);
            this.Controls.Add(this.btnLoadSetting);
            this.Controls.Add(this.fontButton);
            this.Controls.Add(this.backColor);
            this.Controls.Add(this.borderStyleGoupBox);
            this.Controls.Add(this.fillStyleGrouBox);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLabelSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Label Settings";
            this.Load += new System.EventHandler(this.frmLabelSettings_Load);
            this.fillStyleGrouBox.ResumeLayout(false);
            this.fillStyleGrouBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion Dispose and Designer Code
    }
}
