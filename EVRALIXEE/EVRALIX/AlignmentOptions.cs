/*
 * A user control that lets the user pick one of nine alignment positions from a grid of radio
 * buttons in a group box. Each button's Tag holds an index from 0 to 8, which SetIndex splits into
 * a horizontal part (index mod 3) and a vertical part (index div 3). Setting Value from code
 * checks the matching button with change handling suppressed, so only user clicks raise
 * AlignmentChanged.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;
using System.Drawing;

namespace EVRALIX
{
    public class AlignmentOptions : UserControl
    {

        public AlignmentOptions()
        {
            InitializeComponent();
        }

        public string Caption
        {
            get
            {
                return grp_Align.Text;
            }
            set
            {
                grp_Align.Text = value;
            }
        }

        /// <summary>
        /// Setting this never raises AlignmentChanged, because SetChecks suppresses the handler
        /// while it updates the buttons.
        /// </summary>
        public int Value
        {

            get
            {
                return m_val;
            }
            set
            {
                SetIndex(value);
                SetChecks();
            }
        }

        public HorizontalAlignment Horizontal
        {
            get
            {
                return m_Halign;
            }
            set
            {
                m_Halign = value;
            }
        }

        public VerticalAlignment Vertical
        {
            get
            {
                return m_Valign;
            }
            set
            {
                m_Valign = value;
            }
        }

        /// <summary>
        /// Example: idx 5 gives horizontal 5 % 3 = 2 and vertical 5 / 3 = 1 as enum values, while
        /// idx 0 gives 0 and 0.
        /// </summary>
        public void SetIndex(int idx)
        {
            m_val = idx;
            m_Halign = (HorizontalAlignment)(m_val % 3);
            m_Valign = (VerticalAlignment)(m_val  / 3);
        }

        public void SetChecks()
        {
            // Changing Checked below raises CheckedChanged on each affected button, and this flag
            // makes RD_other_Changed return early so no event goes out.
            m_suppresChanged = true;
            foreach (var control in grp_Align.Controls)
            {
                if (control is RadioButton)
                {
                    RadioButton radio = (RadioButton)control;
                    // The button whose Tag equals m_val is checked and every other one cleared; an
                    // index outside the tags leaves none checked.
                    int n = Utilities.ParseInt(radio.Tag.ToString(), 0, "");
                    radio.Checked = (m_val == n);
                }
            }
            m_suppresChanged = false;
        }

        bool m_suppresChanged = false;
        private int m_val;
        private HorizontalAlignment m_Halign;
        private VerticalAlignment m_Valign;

        public event EventHandler AlignmentChanged;

        

        #region align
        /// <summary>
        /// Shared CheckedChanged handler for all nine buttons; it takes the index from the sender's
        /// Tag and passes the sender and args on to AlignmentChanged subscribers.
        /// </summary>
        private void RD_other_Changed(object sender, EventArgs e)
        {
            if (m_suppresChanged)
            {
                return;
            }
            int n = Utilities.ParseInt(((RadioButton)sender).Tag.ToString(), 0, "");
            SetIndex(n);

            if (this.AlignmentChanged != null)
            {
                AlignmentChanged(sender, e);
            } 
        }
        #endregion

        #region auto-generated form
        private IContainer components;
        private RadioButton RD_C;
        private RadioButton RD_T;
        private RadioButton RD_L;
        private RadioButton RD_BL;
        private RadioButton RD_B;
        private RadioButton RD_CR;
        private RadioButton RD_BR;
        private RadioButton RD_TR;
        private RadioButton RD_TL;
        private Label label2;
        private Label label4;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label3;
        private GroupBox grp_Align;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Each radio button's Tag string is the index that SetIndex and SetChecks expect.
        /// </summary>
        private void InitializeComponent()
        {
            this.RD_C = new RadioButton();
            this.RD_T = new RadioButton();
            this.RD_L = new RadioButton();
            this.RD_BL = new RadioButton();
            this.RD_B = new RadioButton();
            this.RD_CR = new RadioButton();
            this.RD_BR = new RadioButton();
            this.RD_TR = new RadioButton();
            this.RD_TL = new RadioButton();
            this.label2 = new Label();
            this.label4 = new Label();
            this.label8 = new Label();
            this.label7 = new Label();
            this.label6 = new Label();
            this.label3 = new Label();
            this.grp_Align = new GroupBox();
            this.grp_Align.SuspendLayout();
            this.SuspendLayout();

            this.RD_C.AutoSize = true;
            this.RD_C.Location = new Point(36, 40);
            this.RD_C.Margin = new Padding(2, 2, 2, 2);
            this.RD_C.Name = "RD_C";
            this.RD_C.Size = new Size(14, 13);
            this.RD_C.TabIndex = 0;
            this.RD_C.TabStop = true;
            this.RD_C.Tag = "4";
            this.RD_C.UseVisualStyleBackColor = true;
            this.RD_C.CheckedChanged += new EventHandler(RD_other_Changed);

            this.RD_T.AutoSize = true;
            this.RD_T.Location = new Point(62, 40);
            this.RD_T.Margin = new Padding(2, 2, 2, 2);
            this.RD_T.Name = "RD_T";
            this.RD_T.Size = new Size(14, 13);
            this.RD_T.TabIndex = 0;
            this.RD_T.TabStop = true;
            this.RD_T.Tag = "7";
            this.RD_T.UseVisualStyleBackColor = true;
            this.RD_T.CheckedChanged += new EventHandler(RD_other_Changed);

            this.RD_L.AutoSize = true;
            this.RD_L.Location = new Point(86, 40);
            this.RD_L.Margin = new Padding(2, 2, 2, 2);
            this.RD_L.Name = "RD_L";
            this.RD_L.Size = new Size(14, 13);
            this.RD_L.TabIndex = 0;
            this.RD_L.TabStop = true;
            this.RD_L.Tag = "1";
            this.RD_L.UseVisualStyleBackColor = true;
            this.RD_L.CheckedChanged += new EventHandler(RD_other_Changed);

            this.RD_BL.AutoSize = true;
            this.RD_BL.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.RD_BL.Location = new Point(9, 56);
            this.RD_BL.Margin = new Padding(2, 2, 2, 2);
            this.RD_BL.Name = "RD_BL";
            this.RD_BL.Size = new Size(40, 17);
            this.RD_BL.TabIndex = 0;
            this.RD_BL.TabStop = true;
            this.RD_BL.Tag = "6";
            this.RD_BL.Text = "BL";
            this.RD_BL.UseVisualStyleBackColor = true;
            this.RD_BL.CheckedChanged += new EventHandler(RD_other_Changed);

            this.RD_B.AutoSize = true;
            this.RD_B.Location = new Point(62, 58);
            this.RD_B.Margin = new Padding(2, 2, 2, 2);
            this.RD_B.Name = "RD_B";
            this.RD_B.Size = new Size(14, 13);
            this.RD_B.TabIndex = 0;
            this.RD_B.TabStop = true;
            this.RD_B.Tag = "3";
            this.RD_B.UseVisualStyleBackColor = true;
            this.RD_B.CheckedChanged += new EventHandler(RD_other_Changed);

            this.RD_CR.AutoSize = true;
            this.RD_CR.Location = new Point(86, 56);
            this.RD_CR.Margin = new Padding(2, 2, 2, 2);
            this.RD_CR.Name = "RD_CR";
            this.RD_CR.Size = new Size(42, 17);
            this.RD_CR.TabIndex = 0;
            this.RD_CR.TabStop = true;
            this.RD_CR.Tag = "5";
            this.RD_CR.Text = "CR";
            this.RD_CR.UseVisualStyleBackColor = true;
            this.RD_CR.CheckedChanged += new EventHandler(RD_other_Changed);

            this.RD_BR.AutoSize = true;
            this.RD_BR.Location = new Point(36, 76);
            this.RD_BR.Margin = new Padding(2, 2, 2, 2);
            this.RD_BR.Name = "RD_BR";
            this.RD_BR.Size = new Size(14, 13);
            this.RD_BR.TabIndex = 0;
            this.RD_BR.TabStop = true;
            this.RD_BR.Tag = "8";
            this.RD_BR.UseVisualStyleBackColor = true;
            this.RD_BR.CheckedChanged += new EventHandler(RD_other_Changed);

            this.RD_TR.AutoSize = true;
            this.RD_TR.Location = new Point(62, 76);
            this.RD_TR.Margin = new Padding(2, 2, 2, 2);
            this.RD_TR.Name = "RD_TR";
            this.RD_TR.Size = new Size(14, 13);
            this.RD_TR.TabIndex = 0;
            this.RD_TR.TabStop = true;
            this.RD_TR.Tag = "2";
            this.RD_TR.UseVisualStyleBackColor = true;
            this.RD_TR.CheckedChanged += new EventHandler(RD_other_Changed);

            this.RD_TL.AutoSize = true;
            this.RD_TL.Location = new Point(86, 76);
            this.RD_TL.Margin = new Padding(2, 2, 2, 2);
            this.RD_TL.Name = "RD_TL";
            this.RD_TL.Size = new Size(14, 13);
            this.RD_TL.TabIndex = 0;
            this.RD_TL.TabStop = true;
            this.RD_TL.Tag = "0";
            this.RD_TL.UseVisualStyleBackColor = true;
            this.RD_TL.CheckedChanged += new EventHandler(RD_other_Changed);

            this.label2.AutoSize = true;
            this.label2.Location = new Point(17, 24);
            this.label2.Margin = new Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(20, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Horizontal";

            this.label4.AutoSize = true;
            this.label4.Location = new Point(60, 24);
            this.label4.Margin = new Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(21, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Top";

            this.label8.AutoSize = true;
            this.label8.Location = new Point(96, 24);
            this.label8.Margin = new Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new Size(22, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Left";

            this.label7.AutoSize = true;
            this.label7.Location = new Point(60, 91);
            this.label7.Margin = new Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new Size(21, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Bot";

            this.label6.AutoSize = true;
            this.label6.Location = new Point(17, 91);
            this.label6.Margin = new Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new Size(20, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Vertical";

            this.label3.AutoSize = true;
            this.label3.Location = new Point(96, 91);
            this.label3.Margin = new Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(22, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Right";

            this.grp_Align.Controls.Add(this.RD_BL);
            this.grp_Align.Controls.Add(this.RD_B);
            this.grp_Align.Controls.Add(this.RD_C);
            this.grp_Align.Controls.Add(this.label8);
            this.grp_Align.Controls.Add(this.RD_BR);
            this.grp_Align.Controls.Add(this.label4);
            this.grp_Align.Controls.Add(this.RD_TR);
            this.grp_Align.Controls.Add(this.label3);
            this.grp_Align.Controls.Add(this.RD_TL);
            this.grp_Align.Controls.Add(this.label6);
            this.grp_Align.Controls.Add(this.RD_CR);
            this.grp_Align.Controls.Add(this.label7);
            this.grp_Align.Controls.Add(this.RD_T);
            this.grp_Align.Controls.Add(this.label2);
            this.grp_Align.Controls.Add(this.RD_L);
            this.grp_Align.Dock = DockStyle.Fill;
            this.grp_Align.Location = new Point(0, 0);
            this.grp_Align.Margin = new Padding(2, 2, 2, 2);
            this.grp_Align.Name = "grp_Align";
            this.grp_Align.Padding = new Padding(2, 2, 2, 2);
            this.grp_Align.Size = new Size(135, 126);
            this.grp_Align.TabIndex = 2;
            this.grp_Align.TabStop = false;
            this.grp_Align.Text = "Horizontal";

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grp_Align);
            this.Margin = new Padding(2, 2, 2, 2);
            this.Name = "AlignmentOptions";
            this.Size = new Size(135, 126);
            this.grp_Align.ResumeLayout(false);
            this.grp_Align.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion


    }
}
