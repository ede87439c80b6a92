/*
 * Turns a typed latitude in degrees into a Coriolis parameter for the model's hydro module. The
 * constructor first seeds both boxes by inverting the stored parameter. Each edit of the latitude
 * box then re-derives m_coriolis and switches OK on or off. The OK click copies m_coriolis into
 * the model, and both help entry points show the same help.
 */
namespace EVRALIX.EE.Hydrodynamics
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// Dialog that derives the Coriolis parameter f = 2·Ω·sin(latitude) from a typed latitude and
    /// writes it to the hydro module only when OK is clicked.
    /// </summary>
    public class frmCoriolis : System.Windows.Forms.Form
    {
        protected System.Windows.Forms.Form m_parent;
        protected EVRALIX.EFDC.Model m_model;
        protected bool m_ready;
        private double m_latitude;
        /// <summary>
        /// Starts as the model's stored value so the dialog opens unchanged; only the latitude
        /// handler updates it, and it is the value OK writes back.
        /// </summary>
        private double m_coriolis;
        private IContainer components;
        private TextBox txtCoriolis;
        private Label lblCoriolis;
        private TextBox txtLatitude;
        private Label lblLatitude;
        private Button btnCancel;
        private Button btnOK;

        public frmCoriolis(EVRALIX.EFDC.Model model)
        {
            m_model = model;
            m_coriolis = m_model.HydroModule.Coriolis;
            // Inverts f = 2·Ω·sin(lat) with Ω = 7.291e-5 rad/s to seed the latitude box; an f
            // above 2Ω in magnitude gives NaN from Asin.
            m_latitude = Math.Asin(m_model.HydroModule.Coriolis / 2.0 / 7.291e-5) * 180.0 / Math.PI;

            // Must run before the two Text assignments below, because the text boxes are null
            // until it creates them.
            InitializeComponent();
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            // Setting this text raises TextChanged, so the handler runs once here and recomputes
            // m_coriolis from the formatted latitude; if the format rounds, that value can differ
            // slightly from the stored one.
            txtLatitude.Text = m_latitude.ToString(HiddenStrings.EEStrings.Get(722003583 ^ 721956077));
            txtCoriolis.Text = m_coriolis.ToString(HiddenStrings.EEStrings.Get(54768780 ^ 55309892));
        }

        private void txtLatitude_TextChanged(object sender, EventArgs e)
        {
            var localLatitude = m_latitude;
            try
            {
                // Parsing uses the current culture, so the decimal separator the user must type
                // depends on the system settings.
                if (double.TryParse(txtLatitude.Text, out localLatitude))
                {
                    m_latitude = localLatitude;
                    // Latitudes at or beyond ±90 parse but leave the previous Coriolis value in
                    // place, so OK is disabled until the latitude is back in range.
                    btnOK.Enabled = m_latitude > -90.0 && m_latitude < 90.0;
                    // The bounds are strict, so 90 itself is rejected even though sin(90°) = 1
                    // would give exactly 2·Ω.
                    if (m_latitude > -90.0 && m_latitude < 90.0)
                    {
                        // From here m_latitude holds radians, not degrees, so it no longer matches
                        // the text box.
                        m_latitude = m_latitude * Math.PI / 180;
                        // 0.00014582 is 2·Ω; e.g. latitude 30 gives 0.00014582·0.5 = 7.291e-5.
                        m_coriolis =  0.00014582 * Math.Sin(m_latitude);
                        txtCoriolis.Text = m_coriolis.ToString(HiddenStrings.EEStrings.Get(946153512 << 5 ^ 212682696));
                    }
                }
                else
                {
                    // Runs on every keystroke, so a cleared box or a lone minus sign only
                    // disables OK instead of showing this message.
                    btnOK.Enabled = false;
                    if (txtLatitude.Text.Trim() != "" && txtLatitude.Text.Trim() != "-")
                        MessageBox.Show(HiddenStrings.EEStrings.Get(2130271355 ^ 2129731227), EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception ex)
            {
                // Any exception is only written to the console; the dialog stays open and OK keeps
                // its last enabled state.
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// The button's DialogResult closes the dialog after this handler runs, so the model is
        /// written before the caller sees OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Cancel never reaches here, so the model keeps its old value.
            m_model.HydroModule.Coriolis = m_coriolis;
        }

        private void frmCoriolis_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            EVRALIX.CommonLib.ShowHelp(this);
            // Cancelling the event stops the form from switching the cursor into context-help mode
            // after help is shown.
            e.Cancel = true;
        }

        private void frmCoriolis_HelpRequested(object sender, HelpEventArgs e)
        {
            EVRALIX.CommonLib.ShowHelp(this);
            // Marking the request handled stops it from passing on to parent controls.
            e.Handled = true;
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
        /// Builds the six controls and wires the TextChanged, Click and both help events. The
        /// Coriolis box is disabled so it only displays the derived value. The buttons'
        /// DialogResult settings are what close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            txtCoriolis = new TextBox();
            lblCoriolis = new Label();
            txtLatitude = new TextBox();
            lblLatitude = new Label();
            btnCancel = new Button();
            btnOK = new Button();
            SuspendLayout();
            txtCoriolis.Enabled = false;
            txtCoriolis.Font = new Font(HiddenStrings.EEStrings.Get(435681046 ^ 435680960), 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtCoriolis.Location = new Point(129, 53);
            txtCoriolis.Name = HiddenStrings.EEStrings.Get(unchecked(-(208256076)) ^ -207748930);
            txtCoriolis.Size = new Size(93, 20);
            txtCoriolis.TabIndex = 4;
            txtCoriolis.TextAlign = HorizontalAlignment.Center;
            lblCoriolis.Location = new Point(12, 53);
            lblCoriolis.Name = HiddenStrings.EEStrings.Get(1004576597 ^ 1004580141);
            lblCoriolis.Size = new Size(111, 20);
            lblCoriolis.TabIndex = 3;
            lblCoriolis.Text = HiddenStrings.EEStrings.Get(~129881141 ^ -129341202);
            lblCoriolis.TextAlign = ContentAlignment.MiddleRight;
            txtLatitude.Font = new Font(HiddenStrings.EEStrings.Get(-979539361 << 4 ^ 1507238950), 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            txtLatitude.Location = new Point(129, 24);
            txtLatitude.Name = HiddenStrings.EEStrings.Get(-111779355 ^ -111271251);
            txtLatitude.Size = new Size(93, 20);
            txtLatitude.TabIndex = 2;
            txtLatitude.TextAlign = HorizontalAlignment.Center;
            txtLatitude.TextChanged += new EventHandler(txtLatitude_TextChanged);
            lblLatitude.Location = new Point(12, 24);
            lblLatitude.Name = HiddenStrings.EEStrings.Get(-1888641184 >> 4 ^ -118044994);
            lblLatitude.Size = new Size(111, 20);
            lblLatitude.TabIndex = 1;
            lblLatitude.Text = HiddenStrings.EEStrings.Get(-1265281856 << 4 ^ 1230835554);
            lblLatitude.TextAlign = ContentAlignment.MiddleRight;
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(147, 112);
            btnCancel.Name = HiddenStrings.EEStrings.Get(1260025738 ^ 1260025026);
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 101;
            btnCancel.Text = HiddenStrings.EEStrings.Get(-710900204 ^ -710891012);
            btnCancel.UseVisualStyleBackColor = true;
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(66, 112);
            btnOK.Name = HiddenStrings.EEStrings.Get(-124136686 ^ -124137440);
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 100;
            btnOK.Text = HiddenStrings.EEStrings.Get(-753834057 ^ 2076477289 ^ -1462382848);
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new Size(234, 149);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(txtCoriolis);
            Controls.Add(lblCoriolis);
            Controls.Add(txtLatitude);
            Controls.Add(lblLatitude);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            HelpButton = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = HiddenStrings.EEStrings.Get(unchecked(-(1700524139)) ^ -1699984365);
            Tag = HiddenStrings.EEStrings.Get(-465711655 ^ -466252167);
            Text = HiddenStrings.EEStrings.Get(-996008377 ^ -995467791);
            HelpButtonClicked += new CancelEventHandler(frmCoriolis_HelpButtonClicked);
            HelpRequested += new HelpEventHandler(frmCoriolis_HelpRequested);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
