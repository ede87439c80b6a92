namespace EVRALIX
{
    partial class frmSeriesComments
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSeriesComments));
            this.tabHydro = new System.Windows.Forms.TabControl();
            this.tabDrnIMPV = new System.Windows.Forms.TabPage();
            this.CHK_DrnSraF = new System.Windows.Forms.CheckBox();
            this.gbDrnIMPV = new System.Windows.Forms.GroupBox();
            this.lblDrnVol5 = new System.Windows.Forms.Label();
            this.lblDrnVol4 = new System.Windows.Forms.Label();
            this.lblDrnVol3 = new System.Windows.Forms.Label();
            this.lblDrnVol2 = new System.Windows.Forms.Label();
            this.lblDrnVol1 = new System.Windows.Forms.Label();
            this.txtdrnIMPVc5 = new System.Windows.Forms.TextBox();
            this.txtdrnIMPVc4 = new System.Windows.Forms.TextBox();
            this.txtdrnIMPVc3 = new System.Windows.Forms.TextBox();
            this.txtdrnIMPVc2 = new System.Windows.Forms.TextBox();
            this.txtdrnIMPVc1 = new System.Windows.Forms.TextBox();
            this.tabWeather = new System.Windows.Forms.TabPage();
            this.CHK_WthrSraF = new System.Windows.Forms.CheckBox();
            this.gbWthrIMPV = new System.Windows.Forms.GroupBox();
            this.lblWthrTemp6 = new System.Windows.Forms.Label();
            this.lblWthrTemp5 = new System.Windows.Forms.Label();
            this.lblWthrTemp4 = new System.Windows.Forms.Label();
            this.lblWthrTemp3 = new System.Windows.Forms.Label();
            this.lblWthrTemp2 = new System.Windows.Forms.Label();
            this.TXT_WthrIMPV6 = new System.Windows.Forms.TextBox();
            this.TXT_WthrIMPV5 = new System.Windows.Forms.TextBox();
            this.TXT_WthrIMPV4 = new System.Windows.Forms.TextBox();
            this.TXT_WthrIMPV3 = new System.Windows.Forms.TextBox();
            this.TXT_WthrIMPV2 = new System.Windows.Forms.TextBox();
            this.tabGate = new System.Windows.Forms.TabPage();
            this.tabWells = new System.Windows.Forms.TabPage();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtGATEn = new System.Windows.Forms.TextBox();
            this.Lbl_CR = new System.Windows.Forms.Label();
            this.txtpmpName = new System.Windows.Forms.TextBox();
            this.lblPmpStatus = new System.Windows.Forms.Label();
            this.tabHydro.SuspendLayout();
            this.tabDrnIMPV.SuspendLayout();
            this.gbDrnIMPV.SuspendLayout();
            this.tabWeather.SuspendLayout();
            this.gbWthrIMPV.SuspendLayout();
            this.SuspendLayout();
            //
            // tabHydro
            //
            this.tabHydro.Controls.Add(this.tabDrnIMPV);
            this.tabHydro.Controls.Add(this.tabWeather);
            this.tabHydro.Controls.Add(this.tabGate);
            this.tabHydro.Controls.Add(this.tabWells);
            this.tabHydro.Location = new System.Drawing.Point(12, 12);
            this.tabHydro.Name = "tabHydro";
            this.tabHydro.SelectedIndex = 0;
            this.tabHydro.Size = new System.Drawing.Size(421, 225);
            this.tabHydro.TabIndex = 0;
            //
            // tabDrnIMPV
            //
            this.tabDrnIMPV.Controls.Add(this.CHK_DrnSraF);
            this.tabDrnIMPV.Controls.Add(this.gbDrnIMPV);
            this.tabDrnIMPV.Location = new System.Drawing.Point(4, 22);
            this.tabDrnIMPV.Name = "tabDrnIMPV";
            this.tabDrnIMPV.Padding = new System.Windows.Forms.Padding(3);
            this.tabDrnIMPV.Size = new System.Drawing.Size(413, 199);
            this.tabDrnIMPV.TabIndex = 0;
            this.tabDrnIMPV.Text = "Dr";
            this.tabDrnIMPV.UseVisualStyleBackColor = true;
            //
            // CHK_DrnSraF
            //
            this.CHK_DrnSraF.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CHK_DrnSraF.Location = new System.Drawing.Point(257, 6);
            this.CHK_DrnSraF.Name = "CHK_DrnSraF";
            this.CHK_DrnSraF.Size = new System.Drawing.Size(132, 20);
            this.CHK_DrnSraF.TabIndex = 1;
            this.CHK_DrnSraF.Text = "Special Rate Flag";
            this.CHK_DrnSraF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CHK_DrnSraF.UseVisualStyleBackColor = true;
            //
            // gbDrnIMPV
            //
            this.gbDrnIMPV.Controls.Add(this.lblDrnVol5);
            this.gbDrnIMPV.Controls.Add(this.lblDrnVol4);
            this.gbDrnIMPV.Controls.Add(this.lblDrnVol3);
            this.gbDrnIMPV.Controls.Add(this.lblDrnVol2);
            this.gbDrnIMPV.Controls.Add(this.lblDrnVol1);
            this.gbDrnIMPV.Controls.Add(this.txtdrnIMPVc5);
            this.gbDrnIMPV.Controls.Add(this.txtdrnIMPVc4);
            this.gbDrnIMPV.Controls.Add(this.txtdrnIMPVc3);
            this.gbDrnIMPV.Controls.Add(this.txtdrnIMPVc2);
            this.gbDrnIMPV.Controls.Add(this.txtdrnIMPVc1);
            this.gbDrnIMPV.Location = new System.Drawing.Point(12, 26);
            this.gbDrnIMPV.Name = "gbDrnIMPV";
            this.gbDrnIMPV.Size = new System.Drawing.Size(377, 153);
            this.gbDrnIMPV.TabIndex = 0;
            this.gbDrnIMPV.TabStop = false;
            this.gbDrnIMPV.Text = "Drn Variables";
            //
            // lblDrnVol5
            //
            this.lblDrnVol5.Location = new System.Drawing.Point(0, 117);
            this.lblDrnVol5.Name = "lblDrnVol5";
            this.lblDrnVol5.Size = new System.Drawing.Size(62, 20);
            this.lblDrnVol5.TabIndex = 1;
            this.lblDrnVol5.Text = "sFlag";
            this.lblDrnVol5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblDrnVol4
            //
            this.lblDrnVol4.Location = new System.Drawing.Point(0, 91);
            this.lblDrnVol4.Name = "lblDrnVol4";
            this.lblDrnVol4.Size = new System.Drawing.Size(62, 20);
            this.lblDrnVol4.TabIndex = 1;
            this.lblDrnVol4.Text = "Vol4";
            this.lblDrnVol4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDrnVol4.Click += new System.EventHandler(this.lblDrnVol4_Click);
            //
            // lblDrnVol3
            //
            this.lblDrnVol3.Location = new System.Drawing.Point(0, 65);
            this.lblDrnVol3.Name = "lblDrnVol3";
            this.lblDrnVol3.Size = new System.Drawing.Size(62, 20);
            this.lblDrnVol3.TabIndex = 1;
            this.lblDrnVol3.Text = "Vol3";
            this.lblDrnVol3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDrnVol3.Click += new System.EventHandler(this.lblDrnVol3_Click);
            //
            // lblDrnVol2
            //
            this.lblDrnVol2.Location = new System.Drawing.Point(0, 39);
            this.lblDrnVol2.Name = "lblDrnVol2";
            this.lblDrnVol2.Size = new System.Drawing.Size(62, 20);
            this.lblDrnVol2.TabIndex = 1;
            this.lblDrnVol2.Text = "Vol2";
            this.lblDrnVol2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDrnVol2.Click += new System.EventHandler(this.lblDrnVol2_Click);
            //
            // lblDrnVol1
            //
            this.lblDrnVol1.Location = new System.Drawing.Point(0, 13);
            this.lblDrnVol1.Name = "lblDrnVol1";
            this.lblDrnVol1.Size = new System.Drawing.Size(62, 20);
            this.lblDrnVol1.TabIndex = 1;
            this.lblDrnVol1.Text = "ID";
            this.lblDrnVol1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDrnVol1.Click += new System.EventHandler(this.lblDrnVol1_Click);
            //
            // txtdrnIMPVc5
            //
            this.txtdrnIMPVc5.Location = new System.Drawing.Point(64, 117);
            this.txtdrnIMPVc5.Name = "txtdrnIMPVc5";
            this.txtdrnIMPVc5.Size = new System.Drawing.Size(307, 20);
            this.txtdrnIMPVc5.TabIndex = 0;
            this.txtdrnIMPVc5.Text = "999";
            //
            // txtdrnIMPVc4
            //
            this.txtdrnIMPVc4.Location = new System.Drawing.Point(64, 91);
            this.txtdrnIMPVc4.Name = "txtdrnIMPVc4";
            this.txtdrnIMPVc4.Size = new System.Drawing.Size(307, 20);
            this.txtdrnIMPVc4.TabIndex = 0;
            this.txtdrnIMPVc4.Text = "0.0";
            //
            // txtdrnIMPVc3
            //
            this.txtdrnIMPVc3.Location = new System.Drawing.Point(64, 65);
            this.txtdrnIMPVc3.Name = "txtdrnIMPVc3";
            this.txtdrnIMPVc3.Size = new System.Drawing.Size(307, 20);
            this.txtdrnIMPVc3.TabIndex = 0;
            this.txtdrnIMPVc3.Text = "0.0";
            //
            // txtdrnIMPVc2
            //
            this.txtdrnIMPVc2.Location = new System.Drawing.Point(64, 39);
            this.txtdrnIMPVc2.Name = "txtdrnIMPVc2";
            this.txtdrnIMPVc2.Size = new System.Drawing.Size(307, 20);
            this.txtdrnIMPVc2.TabIndex = 0;
            this.txtdrnIMPVc2.Text = "0.0";
            //
            // txtdrnIMPVc1
            //
            this.txtdrnIMPVc1.Location = new System.Drawing.Point(64, 13);
            this.txtdrnIMPVc1.Name = "txtdrnIMPVc1";
            this.txtdrnIMPVc1.Size = new System.Drawing.Size(307, 20);
            this.txtdrnIMPVc1.TabIndex = 0;
            this.txtdrnIMPVc1.Text = "0.0";
            //
            // tabWeather
            //
            this.tabWeather.Controls.Add(this.CHK_WthrSraF);
            this.tabWeather.Controls.Add(this.gbWthrIMPV);
            this.tabWeather.Location = new System.Drawing.Point(4, 22);
            this.tabWeather.Name = "tabWeather";
            this.tabWeather.Padding = new System.Windows.Forms.Padding(3);
            this.tabWeather.Size = new System.Drawing.Size(413, 199);
            this.tabWeather.TabIndex = 1;
            this.tabWeather.Text = "Weather";
            this.tabWeather.UseVisualStyleBackColor = true;
            //
            // CHK_WthrSraF
            //
            this.CHK_WthrSraF.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CHK_WthrSraF.Location = new System.Drawing.Point(305, 13);
            this.CHK_WthrSraF.Name = "CHK_WthrSraF";
            this.CHK_WthrSraF.Size = new System.Drawing.Size(90, 20);
            this.CHK_WthrSraF.TabIndex = 3;
            this.CHK_WthrSraF.Text = "Radiation";
            this.CHK_WthrSraF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CHK_WthrSraF.UseVisualStyleBackColor = true;
            //
            // gbWthrIMPV
            //
            this.gbWthrIMPV.Controls.Add(this.lblPmpStatus);
            this.gbWthrIMPV.Controls.Add(this.Lbl_CR);
            this.gbWthrIMPV.Controls.Add(this.lblWthrTemp6);
            this.gbWthrIMPV.Controls.Add(this.lblWthrTemp5);
            this.gbWthrIMPV.Controls.Add(this.lblWthrTemp4);
            this.gbWthrIMPV.Controls.Add(this.lblWthrTemp3);
            this.gbWthrIMPV.Controls.Add(this.lblWthrTemp2);
            this.gbWthrIMPV.Controls.Add(this.txtpmpName);
            this.gbWthrIMPV.Controls.Add(this.txtGATEn);
            this.gbWthrIMPV.Controls.Add(this.TXT_WthrIMPV6);
            this.gbWthrIMPV.Controls.Add(this.TXT_WthrIMPV5);
            this.gbWthrIMPV.Controls.Add(this.TXT_WthrIMPV4);
            this.gbWthrIMPV.Controls.Add(this.TXT_WthrIMPV3);
            this.gbWthrIMPV.Controls.Add(this.TXT_WthrIMPV2);
            this.gbWthrIMPV.Location = new System.Drawing.Point(18, 33);
            this.gbWthrIMPV.Name = "gbWthrIMPV";
            this.gbWthrIMPV.Size = new System.Drawing.Size(377, 153);
            this.gbWthrIMPV.TabIndex = 2;
            this.gbWthrIMPV.TabStop = false;
            this.gbWthrIMPV.Text = "Weather Variables";
            //
            // lblWthrTemp6
            //
            this.lblWthrTemp6.Location = new System.Drawing.Point(4, 117);
            this.lblWthrTemp6.Name = "lblWthrTemp6";
            this.lblWthrTemp6.Size = new System.Drawing.Size(62, 20);
            this.lblWthrTemp6.TabIndex = 1;
            this.lblWthrTemp6.Text = "Air Temp";
            this.lblWthrTemp6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblWthrTemp5
            //
            this.lblWthrTemp5.Location = new System.Drawing.Point(4, 91);
            this.lblWthrTemp5.Name = "lblWthrTemp5";
            this.lblWthrTemp5.Size = new System.Drawing.Size(62, 20);
            this.lblWthrTemp5.TabIndex = 1;
            this.lblWthrTemp5.Text = "RAD";
            this.lblWthrTemp5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWthrTemp5.Click += new System.EventHandler(this.lblWthrTemp5_Click);
            //
            // lblWthrTemp4
            //
            this.lblWthrTemp4.Location = new System.Drawing.Point(4, 65);
            this.lblWthrTemp4.Name = "lblWthrTemp4";
            this.lblWthrTemp4.Size = new System.Drawing.Size(62, 20);
            this.lblWthrTemp4.TabIndex = 1;
            this.lblWthrTemp4.Text = "ET Depth";
            this.lblWthrTemp4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWthrTemp4.Click += new System.EventHandler(this.lblWthrTemp4_Click);
            //
            // lblWthrTemp3
            //
            this.lblWthrTemp3.Location = new System.Drawing.Point(4, 39);
            this.lblWthrTemp3.Name = "lblWthrTemp3";
            this.lblWthrTemp3.Size = new System.Drawing.Size(62, 20);
            this.lblWthrTemp3.TabIndex = 1;
            this.lblWthrTemp3.Text = "Sun Hrs";
            this.lblWthrTemp3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWthrTemp3.Click += new System.EventHandler(this.lblWthrTemp3_Click);
            //
            // lblWthrTemp2
            //
            this.lblWthrTemp2.Location = new System.Drawing.Point(4, 13);
            this.lblWthrTemp2.Name = "lblWthrTemp2";
            this.lblWthrTemp2.Size = new System.Drawing.Size(62, 20);
            this.lblWthrTemp2.TabIndex = 1;
            this.lblWthrTemp2.Text = "ID";
            this.lblWthrTemp2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblWthrTemp2.Click += new System.EventHandler(this.lblWthrTemp2_Click);
            //
            // TXT_WthrIMPV6
            //
            this.TXT_WthrIMPV6.Location = new System.Drawing.Point(70, 117);
            this.TXT_WthrIMPV6.Name = "TXT_WthrIMPV6";
            this.TXT_WthrIMPV6.Size = new System.Drawing.Size(301, 20);
            this.TXT_WthrIMPV6.TabIndex = 0;
            //
            // TXT_WthrIMPV5
            //
            this.TXT_WthrIMPV5.Location = new System.Drawing.Point(70, 91);
            this.TXT_WthrIMPV5.Name = "TXT_WthrIMPV5";
            this.TXT_WthrIMPV5.Size = new System.Drawing.Size(301, 20);
            this.TXT_WthrIMPV5.TabIndex = 0;
            //
            // TXT_WthrIMPV4
            //
            this.TXT_WthrIMPV4.Location = new System.Drawing.Point(70, 65);
            this.TXT_WthrIMPV4.Name = "TXT_WthrIMPV4";
            this.TXT_WthrIMPV4.Size = new System.Drawing.Size(301, 20);
            this.TXT_WthrIMPV4.TabIndex = 0;
            //
            // TXT_WthrIMPV3
            //
            this.TXT_WthrIMPV3.Location = new System.Drawing.Point(70, 39);
            this.TXT_WthrIMPV3.Name = "TXT_WthrIMPV3";
            this.TXT_WthrIMPV3.Size = new System.Drawing.Size(301, 20);
            this.TXT_WthrIMPV3.TabIndex = 0;
            //
            // TXT_WthrIMPV2
            //
            this.TXT_WthrIMPV2.Location = new System.Drawing.Point(70, 13);
            this.TXT_WthrIMPV2.Name = "TXT_WthrIMPV2";
            this.TXT_WthrIMPV2.Size = new System.Drawing.Size(301, 20);
            this.TXT_WthrIMPV2.TabIndex = 0;
            //
            // tabGate
            //
            this.tabGate.Location = new System.Drawing.Point(4, 22);
            this.tabGate.Name = "tabGate";
            this.tabGate.Size = new System.Drawing.Size(413, 199);
            this.tabGate.TabIndex = 2;
            this.tabGate.Text = "Gate";
            this.tabGate.UseVisualStyleBackColor = true;
            //
            // tabWells
            //
            this.tabWells.Location = new System.Drawing.Point(4, 22);
            this.tabWells.Name = "tabWells";
            this.tabWells.Size = new System.Drawing.Size(413, 199);
            this.tabWells.TabIndex = 3;
            this.tabWells.Text = "Wells";
            this.tabWells.UseVisualStyleBackColor = true;
            //
            // btnOK
            //
            this.btnOK.Location = new System.Drawing.Point(354, 243);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            //
            // btnCancel
            //
            this.btnCancel.Location = new System.Drawing.Point(273, 243);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            //
            // txtGATEn
            //
            this.txtGATEn.Location = new System.Drawing.Point(70, 117);
            this.txtGATEn.Name = "txtGATEn";
            this.txtGATEn.Size = new System.Drawing.Size(301, 20);
            this.txtGATEn.TabIndex = 0;
            //
            // Lbl_CR
            //
            this.Lbl_CR.Location = new System.Drawing.Point(4, 117);
            this.Lbl_CR.Name = "Lbl_CR";
            this.Lbl_CR.Size = new System.Drawing.Size(62, 20);
            this.Lbl_CR.TabIndex = 1;
            this.Lbl_CR.Text = "Coef. of Rate";
            this.Lbl_CR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtpmpName
            //
            this.txtpmpName.Location = new System.Drawing.Point(70, 118);
            this.txtpmpName.Name = "txtpmpName";
            this.txtpmpName.Size = new System.Drawing.Size(301, 20);
            this.txtpmpName.TabIndex = 0;
            //
            // lblPmpStatus
            //
            this.lblPmpStatus.Location = new System.Drawing.Point(4, 118);
            this.lblPmpStatus.Name = "lblPmpStatus";
            this.lblPmpStatus.Size = new System.Drawing.Size(62, 20);
            this.lblPmpStatus.TabIndex = 1;
            this.lblPmpStatus.Text = "Pump #";
            this.lblPmpStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // frmSeriesComments
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(441, 277);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabHydro);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSeriesComments";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Node Details";
            this.tabHydro.ResumeLayout(false);
            this.tabDrnIMPV.ResumeLayout(false);
            this.gbDrnIMPV.ResumeLayout(false);
            this.gbDrnIMPV.PerformLayout();
            this.tabWeather.ResumeLayout(false);
            this.gbWthrIMPV.ResumeLayout(false);
            this.gbWthrIMPV.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TabControl tabHydro;
        private System.Windows.Forms.TabPage tabDrnIMPV;
        private System.Windows.Forms.TabPage tabWeather;
        private System.Windows.Forms.TabPage tabGate;
        private System.Windows.Forms.CheckBox CHK_DrnSraF;
        private System.Windows.Forms.GroupBox gbDrnIMPV;
        private System.Windows.Forms.Label lblDrnVol5;
        private System.Windows.Forms.Label lblDrnVol4;
        private System.Windows.Forms.Label lblDrnVol3;
        private System.Windows.Forms.Label lblDrnVol2;
        private System.Windows.Forms.Label lblDrnVol1;
        private System.Windows.Forms.TextBox txtdrnIMPVc5;
        private System.Windows.Forms.TextBox txtdrnIMPVc4;
        private System.Windows.Forms.TextBox txtdrnIMPVc3;
        private System.Windows.Forms.TextBox txtdrnIMPVc2;
        private System.Windows.Forms.TextBox txtdrnIMPVc1;
        private System.Windows.Forms.CheckBox CHK_WthrSraF;
        private System.Windows.Forms.GroupBox gbWthrIMPV;
        private System.Windows.Forms.Label lblWthrTemp6;
        private System.Windows.Forms.Label lblWthrTemp5;
        private System.Windows.Forms.Label lblWthrTemp4;
        private System.Windows.Forms.Label lblWthrTemp3;
        private System.Windows.Forms.Label lblWthrTemp2;
        private System.Windows.Forms.TextBox TXT_WthrIMPV6;
        private System.Windows.Forms.TextBox TXT_WthrIMPV5;
        private System.Windows.Forms.TextBox TXT_WthrIMPV4;
        private System.Windows.Forms.TextBox TXT_WthrIMPV3;
        private System.Windows.Forms.TextBox TXT_WthrIMPV2;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtGATEn;
        private System.Windows.Forms.Label Lbl_CR;
        private System.Windows.Forms.TabPage tabWells;
        private System.Windows.Forms.TextBox txtpmpName;
        private System.Windows.Forms.Label lblPmpStatus;

    }
}
