/*
 * Edits a ColorBar's title, title font, number format, value font and tick count in a modal
 * dialog. The constructor that takes a ColorBar copies its values into the controls through
 * PopulateFields. The font buttons change only the text boxes' fonts, and ReadFields later copies
 * the text and fonts back onto the same ColorBar. Min and Max appear in the chosen format in
 * disabled boxes and are never written back.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace EVRALIX
{
    public class frmColorBarSettings : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared by PopulateFields and ReadFields. The parameterless constructor leaves it null,
        /// so those methods rely on the other constructor having set it.
        /// </summary>
        protected ColorBar m_colorbar;
        private Label label1;
        private System.ComponentModel.IContainer components;

        public frmColorBarSettings()
        {
            InitializeComponent();
        }

        public frmColorBarSettings(ColorBar colorbar) : this()
        {
            m_colorbar = colorbar;
            // Runs after InitializeComponent, so every text box and nudCount already exists.
            PopulateFields();
        }


        private void frmColorBarSettings_Load(object sender, System.EventArgs e)
        {

        }

        private void PopulateFields()
        {
            txtTitle.Text = m_colorbar.Text;
            txtTitle.Font = m_colorbar.TitleFont;
            // An empty format is replaced on the ColorBar itself, before the user confirms
            // anything.
            if (String.IsNullOrEmpty(m_colorbar.Format))
            {
                m_colorbar.Format = "0.0";
            }
            txtFormat.Text = m_colorbar.Format;
            txtFormat.Font = m_colorbar.ValueFont;
            // With format "0.0", a MinValue of 12.34 is shown as "12.3".
            txtMin.Text = m_colorbar.ColorRamp.MinValue.ToString(m_colorbar.Format);
            txtMax.Text = m_colorbar.ColorRamp.MaxValue.ToString(m_colorbar.Format);
            // nudCount accepts only 1 to 50, so a Count outside that range makes this assignment
            // throw.
            nudCount.Value = m_colorbar.Count;
        }

        private void ReadFields()
        {
            // IsUpdated stays false while the title, fonts and format are set, and becomes true
            // before Count is set.
            m_colorbar.IsUpdated = false;
            m_colorbar.Text = txtTitle.Text;
            m_colorbar.TitleFont = txtTitle.Font;
            // Uses the same "0.0" fallback as PopulateFields and also writes it back into the text
            // box.
            if (String.IsNullOrEmpty(txtFormat.Text))
            {
                txtFormat.Text = "0.0";
            }
            m_colorbar.Format = txtFormat.Text;
            m_colorbar.ValueFont = txtFormat.Font;
            m_colorbar.IsUpdated = true;
            m_colorbar.Count = (int)nudCount.Value;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // The only path that writes the edited values to the ColorBar.
            ReadFields();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {

        }

        private void btnTitleFont_Click(object sender, System.EventArgs e)
        {
            FontDialog dialog = new FontDialog();
            dialog.Font = txtTitle.Font;
            // Cancelling the font dialog keeps the current font.
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                txtTitle.Font = dialog.Font;
            }
        }

        private void btnValueFont_Click(object sender, System.EventArgs e)
        {
            FontDialog dialog = new FontDialog();
            dialog.Font = txtFormat.Font;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                txtFormat.Font = dialog.Font;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmColorBarSettings));
            txtTitle = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            txtFormat = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            groupBox1 = new System.Windows.Forms.GroupBox();
            btnValueFont = new System.Windows.Forms.Button();
            label4 = new System.Windows.Forms.Label();
            nudCount = new System.Windows.Forms.NumericUpDown();
            txtMax = new System.Windows.Forms.TextBox();
            txtMin = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            btnTitleFont = new System.Windows.Forms.Button();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudCount).BeginInit();
            this.SuspendLayout();
            // 
            // txtTitle
            // 
            txtTitle.Location = new System.Drawing.Point(84, 11);
            txtTitle.Name = "txtTitle";
            txtTitle.Size = new System.Drawing.Size(302, 20);
            txtTitle.TabIndex = 2;
            // 
            // label5
            // 
            label5.Location = new System.Drawing.Point(5, 11);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(77, 20);
            label5.TabIndex = 1;
            label5.Text = "Title";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtFormat
            // 
            txtFormat.Location = new System.Drawing.Point(95, 45);
            txtFormat.Name = "txtFormat";
            txtFormat.Size = new System.Drawing.Size(60, 20);
            txtFormat.TabIndex = 6;
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(11, 45);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(83, 20);
            label3.TabIndex = 5;
            label3.Text = "Format";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOK
            // 
            btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnOK.Location = new System.Drawing.Point(372, 120);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 6;
            btnOK.Text = "Cancel";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnCancel_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnCancel.Location = new System.Drawing.Point(278, 117);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "OK";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnOK_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(btnValueFont);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(nudCount);
            groupBox1.Controls.Add(txtMax);
            groupBox1.Controls.Add(txtMin);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(txtFormat);
            groupBox1.Controls.Add(label3);
            groupBox1.Location = new System.Drawing.Point(12, 39);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(443, 75);
            groupBox1.TabIndex = 4;
            groupBox1.TabStop = false;
            groupBox1.Text = "Tick";
            // 
            // btnValueFont
            // 
            btnValueFont.Location = new System.Drawing.Point(161, 44);
            btnValueFont.Name = "btnValueFont";
            btnValueFont.Size = new System.Drawing.Size(55, 23);
            btnValueFont.TabIndex = 7;
            btnValueFont.Text = "Font...";
            btnValueFont.UseVisualStyleBackColor = true;
            btnValueFont.Click += new System.EventHandler(btnValueFont_Click);
            // 
            // label4
            // 
            label4.Location = new System.Drawing.Point(276, 45);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(106, 20);
            label4.TabIndex = 8;
            label4.Text = "Count";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nudCount
            // 
            nudCount.Location = new System.Drawing.Point(388, 45);
            nudCount.Maximum = new decimal(50.0);
            nudCount.Minimum = new decimal(1.0);
            nudCount.Name = "nudCount";
            nudCount.Size = new System.Drawing.Size(48, 20);
            nudCount.TabIndex = 9;
            nudCount.Value = new decimal(1.0);
            // 
            // txtMax
            // 
            txtMax.Enabled = false;
            txtMax.Location = new System.Drawing.Point(318, 19);
            txtMax.Name = "txtMax";
            txtMax.Size = new System.Drawing.Size(119, 20);
            txtMax.TabIndex = 4;
            // 
            // txtMin
            // 
            txtMin.Enabled = false;
            txtMin.Location = new System.Drawing.Point(95, 19);
            txtMin.Name = "txtMin";
            txtMin.Size = new System.Drawing.Size(121, 20);
            txtMin.TabIndex = 2;
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(222, 19);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(90, 20);
            label2.TabIndex = 3;
            label2.Text = "Max";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(7, 19);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(87, 20);
            label1.TabIndex = 1;
            label1.Text = "Min";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnTitleFont
            // 
            btnTitleFont.Location = new System.Drawing.Point(395, 9);
            btnTitleFont.Name = "btnTitleFont";
            btnTitleFont.Size = new System.Drawing.Size(55, 23);
            btnTitleFont.TabIndex = 3;
            btnTitleFont.Text = "Font...";
            btnTitleFont.UseVisualStyleBackColor = true;
            btnTitleFont.Click += new System.EventHandler(btnTitleFont_Click);
            // 
            // frmColorBarSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 152);
            this.Controls.Add(btnTitleFont);
            this.Controls.Add(groupBox1);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.Controls.Add(txtTitle);
            this.Controls.Add(label5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmColorBarSettings";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Colorbar Settings";
            this.Load += new System.EventHandler(frmColorBarSettings_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudCount).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TextBox txtTitle;
        private Label label5;
        private TextBox txtFormat;
        private Label label3;
        private Button btnOK;
        private Button btnCancel;
        private GroupBox groupBox1;
        private Label label4;
        private Label label2;
        private TextBox txtMax;
        private TextBox txtMin;
        private Button btnTitleFont;
        private NumericUpDown nudCount;
        private Button btnValueFont;
    }
}
