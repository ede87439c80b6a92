namespace EVRALIX.EE {
    public class frmSplashScreen : System.Windows.Forms.Form {
        /// <summary>
        /// This may be null. Every use of it checks for null first, so a null licence just leaves
        /// the licence-dependent text and links inactive.
        /// </summary>
        private PelriRio.Act_License _license;
        /// <summary>
        /// When true, Load shows label2 and blanks laMod instead of showing the licence title.
        /// </summary>
        private bool _isLoading;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox PbxIcon;
        private System.Windows.Forms.Label laMod;
        private System.Windows.Forms.Label laVer;
        private System.Windows.Forms.Label laUpd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label laDemo;
        private System.Windows.Forms.PictureBox pbxWeb;
        private System.Windows.Forms.PictureBox pbxLogo;

        /// <summary>
        /// With a null lic, laVer and laMod keep their designer text and the demo notice stays
        /// hidden.
        /// </summary>
        public frmSplashScreen(PelriRio.Act_License lic, bool loading = false)
        {
            // This must run first because it creates the controls and hooks Load. The fields set
            // afterwards are still in place for Load, which fires only when the form is shown.
            InitializeComponent();
            _isLoading = loading;
            _license = lic;
        }
    
        /// <summary>
        /// Fits the form to the picture and stacks the labels upward from its bottom-left corner.
        /// There is a 10 px margin and 1 px gaps, then the centred notice and loading labels sit
        /// above with 5 px gaps. Example: a 413 px picture and a 15 px laUpd put laUpd's top at
        /// 388.
        /// </summary>
        private void ArrangeLabels() 
        {
            this.Width = PbxIcon.Width;
            this.Height = PbxIcon.Height;
    
            int a = 10;
            int c = 1;
            this.laUpd.Left = a;
            this.laUpd.Top = PbxIcon.Height - this.laUpd.Height - a;
            this.laVer.Left = this.laUpd.Left; 
            this.laVer.Top = this.laUpd.Top - this.laVer.Height - c;
            this.laMod.Left = this.laUpd.Left; 
            this.laMod.Top = this.laVer.Top - this.laMod.Height - c;
    
            c = 5;
            this.laDemo.Left = (PbxIcon.Width - this.laDemo.Width)/ 2;
            this.laDemo.Top = this.laMod.Top - this.laDemo.Height - c;
            this.label2.Left = (PbxIcon.Width - this.label2.Width)/ 2;
            this.label2.Top = this.laDemo.Top - this.label2.Height - c;
        }
    
        /// <summary>
        /// Any failure here is swallowed, and the remaining labels keep their designer text.
        /// </summary>
        private void frmSplashScreen_Load(object a, System.EventArgs c) 
        {
            try 
            {
                this.Text = Act_Program.ProdNameVersion;
                // Setting Parent moves each control out of the form's own Controls into PbxIcon's.
                // Because PbxIcon sits at (0,0), the controls keep the same on-screen positions.
                this.pbxWeb.BackColor = System.Drawing.Color.Transparent;
                // Each overlay is parented to the picture so that a Transparent back colour shows
                // the image, not the form background.
                this.pbxWeb.Parent = this.PbxIcon;
                this.pbxLogo.BackColor = System.Drawing.Color.Transparent;
                this.pbxLogo.Parent = this.PbxIcon;
                if (_license != null) this.laVer.Text = _license.ProdRelease;
                this.laVer.Parent = this.PbxIcon;
                this.laVer.BackColor = System.Drawing.Color.Transparent;
                // laDemo starts hidden. Only ShowDemoNotice makes it visible, after the licence
                // checks below.
                this.laDemo.Visible = false;
                this.laDemo.Parent = this.PbxIcon;
                this.laDemo.BackColor = System.Drawing.Color.Transparent;
                // The loading label is shown only when the form was built with loading set.
                this.label2.Visible = _isLoading;
                this.label2.Parent = this.PbxIcon;
                this.label2.BackColor = System.Drawing.Color.Transparent;
                this.laMod.Parent = this.PbxIcon;
                this.laMod.BackColor = System.Drawing.Color.Transparent;
                if (_license != null) {
                    // The licence title is left blank while loading.
                    this.laMod.Text = _isLoading ? "" : _license.LicenseTitle();
                    // Any one of these three licence kinds triggers the countdown. All other
                    // licences leave laDemo hidden.
                    if (_license.IsFeatTrial() || _license.IsFeatMultiTrial() || _license.IsFeatRental()) {
                        this.ShowDemoNotice();
                    }
                }
                // The year comes from the local clock each time the form loads.
                this.laUpd.Text = string.Format("© {0} Example Software Co.",  System.DateTime.Now.Year);
                this.laUpd.Parent = this.PbxIcon;
                this.laUpd.BackColor = System.Drawing.Color.Transparent;
            } 
            catch {
            }
        }
    
        /// <summary>
        /// This reads the expiry from the static PelriRio.LicInfo, not from _license. It is only
        /// reached when _license is non-null.
        /// </summary>
        private void ShowDemoNotice()
        {
            laDemo.Visible = true;
            // Licence dates are OLE Automation days, stored as doubles. The +1 counts today.
            // Example: an expiry 9.3 days ahead gives 10.3, which rounds to 10. Math.Round rounds
            // exact halves to even.
            double days = System.Math.Round(PelriRio.LicInfo.ExpirationDate - System.DateTime.Now.ToOADate() + 1);
            // More than one day gives the plural text and exactly one gives the singular. Zero or
            // less asks the user to buy a licence.
            if (days > 1) laDemo.Text = string.Format("This is a Demonstration version with {0} days remaining. License expires on {1}. ",
                days, System.DateTime.FromOADate(PelriRio.LicInfo.ExpirationDate).ToString("d"));
            else if (days == 1) laDemo.Text = string.Format("This is a Demonstration version with {0} day remaining. License expires on {1}. ",
                days, System.DateTime.FromOADate(PelriRio.LicInfo.ExpirationDate).ToString("d"));
            else laDemo.Text = string.Format("This is a Demonstration version with no time remaining. Please purchase a License.");
        }
    
        /// <summary>
        /// A click anywhere on the picture closes the splash.
        /// </summary>
        private void PbxIcon_Click(object a, System.EventArgs c)
        {
            this.Close();
        }
    
        private void pbxWeb_Click(object a, System.EventArgs c) 
        {
            // Without a licence, the web image does nothing when clicked.
            if (_license != null) System.Diagnostics.Process.Start(_license.webUrl);
        }
    
        /// <summary>
        /// This works like pbxWeb_Click but opens the licence's other URL. Without a licence it
        /// does nothing.
        /// </summary>
        private void pbxLogo_Click(object a, System.EventArgs c) 
        {
            if (_license != null) System.Diagnostics.Process.Start(_license.evralixUrl);
        }
    
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base class disposes the child
            // controls.
            if ( disposing && components != null) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
    
        /// <summary>
        /// PbxIcon is added to Controls last, so it sits behind the overlays in the z-order until
        /// Load reparents them onto it. Designer sizes and locations are later overwritten by
        /// Load's text changes, because most labels are AutoSize.
        /// </summary>
        private void InitializeComponent() 
        {
            System.ComponentModel.ComponentResourceManager a = new System.ComponentModel.ComponentResourceManager(typeof(frmSplashScreen));
            this.laMod = new System.Windows.Forms.Label();
            this.laVer = new System.Windows.Forms.Label();
            this.laUpd = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.laDemo = new System.Windows.Forms.Label();
            this.pbxLogo = new System.Windows.Forms.PictureBox();
            this.pbxWeb = new System.Windows.Forms.PictureBox();
            this.PbxIcon = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxWeb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbxIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // laMod
            // 
            this.laMod.AutoSize = true;
            this.laMod.BackColor = System.Drawing.Color.Transparent;
            this.laMod.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laMod.Location = new System.Drawing.Point(12, 341);
            this.laMod.Name = "laMod";
            this.laMod.Size = new System.Drawing.Size(75, 29);
            this.laMod.TabIndex = 12;
            this.laMod.Text = "label8";
            // 
            // laVer
            // 
            this.laVer.AutoSize = true;
            this.laVer.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laVer.Location = new System.Drawing.Point(13, 371);
            this.laVer.Name = "laVer";
            this.laVer.Size = new System.Drawing.Size(153, 19);
            this.laVer.TabIndex = 22;
            this.laVer.Text = "Version 0.0.26.0";
            // 
            // laUpd
            // 
            this.laUpd.AutoSize = true;
            this.laUpd.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.laUpd.Location = new System.Drawing.Point(14, 392);
            this.laUpd.Name = "laUpd";
            this.laUpd.Size = new System.Drawing.Size(104, 15);
            this.laUpd.TabIndex = 23;
            this.laUpd.Text = "Last updated: ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(261, 273);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 18);
            this.label2.TabIndex = 24;
            this.label2.Text = "Loading...";
            // 
            // laDemo
            // 
            this.laDemo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.laDemo.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.laDemo.ForeColor = System.Drawing.Color.Red;
            this.laDemo.Location = new System.Drawing.Point(156, 304);
            this.laDemo.Name = "laDemo";
            this.laDemo.Size = new System.Drawing.Size(290, 28);
            this.laDemo.TabIndex = 25;
            this.laDemo.Text = "label10";
            this.laDemo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pbxLogo
            // 
            this.pbxLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbxLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbxLogo.Location = new System.Drawing.Point(326, 12);
            this.pbxLogo.Name = "pbxLogo";
            this.pbxLogo.Size = new System.Drawing.Size(263, 70);
            this.pbxLogo.TabIndex = 27;
            this.pbxLogo.TabStop = false;
            this.pbxLogo.Click += new System.EventHandler(this.pbxLogo_Click);
            // 
            // pbxWeb
            // 
            this.pbxWeb.BackColor = System.Drawing.Color.Transparent;
            this.pbxWeb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbxWeb.Location = new System.Drawing.Point(148, 242);
            this.pbxWeb.Name = "pbxWeb";
            this.pbxWeb.Size = new System.Drawing.Size(305, 28);
            this.pbxWeb.TabIndex = 26;
            this.pbxWeb.TabStop = false;
            this.pbxWeb.Click += new System.EventHandler(this.pbxWeb_Click);
            // 
            // PbxIcon
            // 
            this.PbxIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.PbxIcon.Image = EVRALIX.EE.Properties.Resources.EEMS_small4;
            this.PbxIcon.Location = new System.Drawing.Point(0, 0);
            this.PbxIcon.Margin = new System.Windows.Forms.Padding(0);
            this.PbxIcon.Name = "PbxIcon";
            this.PbxIcon.Size = new System.Drawing.Size(600, 413);
            this.PbxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PbxIcon.TabIndex = 3;
            this.PbxIcon.TabStop = false;
            this.PbxIcon.Click += new System.EventHandler(this.PbxIcon_Click);
            // 
            // frmSplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(601, 413);
            this.Controls.Add(this.pbxLogo);
            this.Controls.Add(this.pbxWeb);
            this.Controls.Add(this.laDemo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.laUpd);
            this.Controls.Add(this.laVer);
            this.Controls.Add(this.laMod);
            this.Controls.Add(this.PbxIcon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(a.GetObject("$this.Icon")));
            this.Name = "frmSplashScreen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Splash";
            this.Load += new System.EventHandler(this.frmSplashScreen_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxWeb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PbxIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
