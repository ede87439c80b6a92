namespace EVRALIX
{
	partial class frmCoordConvert
	{
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCoordConvert));
            this.grpSource = new System.Windows.Forms.GroupBox();
            this.cboSourceZone = new System.Windows.Forms.ComboBox();
            this.txtSourceHeight = new System.Windows.Forms.TextBox();
            this.lblSourceHeight = new System.Windows.Forms.Label();
            this.txtGeoLat = new System.Windows.Forms.TextBox();
            this.txtGeoLon = new System.Windows.Forms.TextBox();
            this.rbSourceGeo = new System.Windows.Forms.RadioButton();
            this.txtSourceScale = new System.Windows.Forms.TextBox();
            this.lblSourceScale = new System.Windows.Forms.Label();
            this.lblGeoLat = new System.Windows.Forms.Label();
            this.lblGeoLon = new System.Windows.Forms.Label();
            this.txtSourceMeridian = new System.Windows.Forms.TextBox();
            this.lblSourceMeridian = new System.Windows.Forms.Label();
            this.lblSourceZone = new System.Windows.Forms.Label();
            this.txtSourceY = new System.Windows.Forms.TextBox();
            this.lblSourceY = new System.Windows.Forms.Label();
            this.txtSourceX = new System.Windows.Forms.TextBox();
            this.lblSourceX = new System.Windows.Forms.Label();
            this.rbSourceFeet = new System.Windows.Forms.RadioButton();
            this.rbSourceUtm = new System.Windows.Forms.RadioButton();
            this.lblSourceType = new System.Windows.Forms.Label();
            this.cboSourceCoordSys = new System.Windows.Forms.ComboBox();
            this.lblSourceCoordSys = new System.Windows.Forms.Label();
            this.grpDestination = new System.Windows.Forms.GroupBox();
            this.cboDestZone = new System.Windows.Forms.ComboBox();
            this.txtDestHeight = new System.Windows.Forms.TextBox();
            this.lblDestHeight = new System.Windows.Forms.Label();
            this.txtDestLat = new System.Windows.Forms.TextBox();
            this.txtDestLon = new System.Windows.Forms.TextBox();
            this.txtDestScale = new System.Windows.Forms.TextBox();
            this.lblDestScale = new System.Windows.Forms.Label();
            this.lblDestLat = new System.Windows.Forms.Label();
            this.lblDestLon = new System.Windows.Forms.Label();
            this.txtDestMeridian = new System.Windows.Forms.TextBox();
            this.lblDestMeridian = new System.Windows.Forms.Label();
            this.lblDestZone = new System.Windows.Forms.Label();
            this.txtDestY = new System.Windows.Forms.TextBox();
            this.lblDestY = new System.Windows.Forms.Label();
            this.txtDestX = new System.Windows.Forms.TextBox();
            this.lblDestX = new System.Windows.Forms.Label();
            this.rbDestFeet = new System.Windows.Forms.RadioButton();
            this.rbDestUtm = new System.Windows.Forms.RadioButton();
            this.rbDestGeo = new System.Windows.Forms.RadioButton();
            this.lblDestType = new System.Windows.Forms.Label();
            this.cboDestCoordSys = new System.Windows.Forms.ComboBox();
            this.lblDestCoordSys = new System.Windows.Forms.Label();
            this.btnConvert = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpSource.SuspendLayout();
            this.grpDestination.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSource
            // 
            this.grpSource.Controls.Add(this.cboSourceZone);
            this.grpSource.Controls.Add(this.txtSourceHeight);
            this.grpSource.Controls.Add(this.lblSourceHeight);
            this.grpSource.Controls.Add(this.txtGeoLat);
            this.grpSource.Controls.Add(this.txtGeoLon);
            this.grpSource.Controls.Add(this.rbSourceGeo);
            this.grpSource.Controls.Add(this.txtSourceScale);
            this.grpSource.Controls.Add(this.lblSourceScale);
            this.grpSource.Controls.Add(this.lblGeoLat);
            this.grpSource.Controls.Add(this.lblGeoLon);
            this.grpSource.Controls.Add(this.txtSourceMeridian);
            this.grpSource.Controls.Add(this.lblSourceMeridian);
            this.grpSource.Controls.Add(this.lblSourceZone);
            this.grpSource.Controls.Add(this.txtSourceY);
            this.grpSource.Controls.Add(this.lblSourceY);
            this.grpSource.Controls.Add(this.txtSourceX);
            this.grpSource.Controls.Add(this.lblSourceX);
            this.grpSource.Controls.Add(this.rbSourceFeet);
            this.grpSource.Controls.Add(this.rbSourceUtm);
            this.grpSource.Controls.Add(this.lblSourceType);
            this.grpSource.Controls.Add(this.cboSourceCoordSys);
            this.grpSource.Controls.Add(this.lblSourceCoordSys);
            this.grpSource.Location = new System.Drawing.Point(12, 12);
            this.grpSource.Name = "grpSource";
            this.grpSource.Size = new System.Drawing.Size(510, 151);
            this.grpSource.TabIndex = 1;
            this.grpSource.TabStop = false;
            this.grpSource.Text = "Source";
            // 
            // cboSourceZone
            // 
            this.cboSourceZone.Enabled = false;
            this.cboSourceZone.FormattingEnabled = true;
            this.cboSourceZone.Location = new System.Drawing.Point(434, 22);
            this.cboSourceZone.Name = "cboSourceZone";
            this.cboSourceZone.Size = new System.Drawing.Size(70, 21);
            this.cboSourceZone.TabIndex = 4;
            this.cboSourceZone.SelectedIndexChanged += new System.EventHandler(this.SourceZone_SelectedIndexChanged);
            // 
            // txtSourceHeight
            // 
            this.txtSourceHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSourceHeight.Location = new System.Drawing.Point(90, 122);
            this.txtSourceHeight.Name = "txtSourceHeight";
            this.txtSourceHeight.Size = new System.Drawing.Size(71, 20);
            this.txtSourceHeight.TabIndex = 20;
            this.txtSourceHeight.Text = "0";
            this.txtSourceHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblSourceHeight
            // 
            this.lblSourceHeight.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblSourceHeight.Location = new System.Drawing.Point(3, 122);
            this.lblSourceHeight.Name = "lblSourceHeight";
            this.lblSourceHeight.Size = new System.Drawing.Size(84, 20);
            this.lblSourceHeight.TabIndex = 19;
            this.lblSourceHeight.Text = "Height";
            this.lblSourceHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtGeoLat
            // 
            this.txtGeoLat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGeoLat.Location = new System.Drawing.Point(404, 99);
            this.txtGeoLat.Name = "txtGeoLat";
            this.txtGeoLat.ReadOnly = true;
            this.txtGeoLat.Size = new System.Drawing.Size(100, 20);
            this.txtGeoLat.TabIndex = 18;
            this.txtGeoLat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtGeoLon
            // 
            this.txtGeoLon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGeoLon.Location = new System.Drawing.Point(404, 74);
            this.txtGeoLon.Name = "txtGeoLon";
            this.txtGeoLon.ReadOnly = true;
            this.txtGeoLon.Size = new System.Drawing.Size(100, 20);
            this.txtGeoLon.TabIndex = 14;
            this.txtGeoLon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // rbSourceGeo
            // 
            this.rbSourceGeo.AutoSize = true;
            this.rbSourceGeo.Checked = true;
            this.rbSourceGeo.Location = new System.Drawing.Point(90, 46);
            this.rbSourceGeo.Name = "rbSourceGeo";
            this.rbSourceGeo.Size = new System.Drawing.Size(60, 17);
            this.rbSourceGeo.TabIndex = 6;
            this.rbSourceGeo.TabStop = true;
            this.rbSourceGeo.Tag = "0";
            this.rbSourceGeo.Text = "Geo";
            this.rbSourceGeo.UseVisualStyleBackColor = true;
            this.rbSourceGeo.CheckedChanged += new System.EventHandler(this.SourceCoordSystem_CheckedChanged);
            // 
            // txtSourceScale
            // 
            this.txtSourceScale.Enabled = false;
            this.txtSourceScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSourceScale.Location = new System.Drawing.Point(433, 125);
            this.txtSourceScale.Name = "txtSourceScale";
            this.txtSourceScale.Size = new System.Drawing.Size(71, 20);
            this.txtSourceScale.TabIndex = 22;
            this.txtSourceScale.Text = "0.9996";
            this.txtSourceScale.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblSourceScale
            // 
            this.lblSourceScale.Location = new System.Drawing.Point(311, 125);
            this.lblSourceScale.Name = "lblSourceScale";
            this.lblSourceScale.Size = new System.Drawing.Size(117, 20);
            this.lblSourceScale.TabIndex = 21;
            this.lblSourceScale.Text = "Scale Factor";
            this.lblSourceScale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGeoLat
            // 
            this.lblGeoLat.Location = new System.Drawing.Point(305, 99);
            this.lblGeoLat.Name = "lblGeoLat";
            this.lblGeoLat.Size = new System.Drawing.Size(96, 20);
            this.lblGeoLat.TabIndex = 17;
            this.lblGeoLat.Text = "Latitude";
            this.lblGeoLat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblGeoLon
            // 
            this.lblGeoLon.Location = new System.Drawing.Point(296, 74);
            this.lblGeoLon.Name = "lblGeoLon";
            this.lblGeoLon.Size = new System.Drawing.Size(105, 20);
            this.lblGeoLon.TabIndex = 13;
            this.lblGeoLon.Text = "Longitude";
            this.lblGeoLon.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSourceMeridian
            // 
            this.txtSourceMeridian.Enabled = false;
            this.txtSourceMeridian.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSourceMeridian.Location = new System.Drawing.Point(434, 48);
            this.txtSourceMeridian.Name = "txtSourceMeridian";
            this.txtSourceMeridian.Size = new System.Drawing.Size(71, 20);
            this.txtSourceMeridian.TabIndex = 10;
            this.txtSourceMeridian.Text = "0";
            this.txtSourceMeridian.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblSourceMeridian
            // 
            this.lblSourceMeridian.Location = new System.Drawing.Point(293, 48);
            this.lblSourceMeridian.Name = "lblSourceMeridian";
            this.lblSourceMeridian.Size = new System.Drawing.Size(135, 20);
            this.lblSourceMeridian.TabIndex = 9;
            this.lblSourceMeridian.Text = "Central Meridian";
            this.lblSourceMeridian.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSourceZone
            // 
            this.lblSourceZone.Location = new System.Drawing.Point(334, 22);
            this.lblSourceZone.Name = "lblSourceZone";
            this.lblSourceZone.Size = new System.Drawing.Size(94, 20);
            this.lblSourceZone.TabIndex = 3;
            this.lblSourceZone.Text = "Zone";
            this.lblSourceZone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSourceY
            // 
            this.txtSourceY.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSourceY.Location = new System.Drawing.Point(90, 96);
            this.txtSourceY.Name = "txtSourceY";
            this.txtSourceY.Size = new System.Drawing.Size(176, 20);
            this.txtSourceY.TabIndex = 16;
            this.txtSourceY.TextChanged += new System.EventHandler(this.SourceLatTextBox_TextChanged);
            // 
            // lblSourceY
            // 
            this.lblSourceY.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblSourceY.Location = new System.Drawing.Point(1, 96);
            this.lblSourceY.Name = "lblSourceY";
            this.lblSourceY.Size = new System.Drawing.Size(86, 20);
            this.lblSourceY.TabIndex = 15;
            this.lblSourceY.Text = "Latitude";
            this.lblSourceY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSourceX
            // 
            this.txtSourceX.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSourceX.Location = new System.Drawing.Point(90, 70);
            this.txtSourceX.Name = "txtSourceX";
            this.txtSourceX.Size = new System.Drawing.Size(176, 20);
            this.txtSourceX.TabIndex = 12;
            this.txtSourceX.TextChanged += new System.EventHandler(this.SourceTextBox_TextChanged);
            // 
            // lblSourceX
            // 
            this.lblSourceX.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblSourceX.Location = new System.Drawing.Point(7, 70);
            this.lblSourceX.Name = "lblSourceX";
            this.lblSourceX.Size = new System.Drawing.Size(80, 20);
            this.lblSourceX.TabIndex = 11;
            this.lblSourceX.Text = "Longitude";
            this.lblSourceX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rbSourceFeet
            // 
            this.rbSourceFeet.AutoSize = true;
            this.rbSourceFeet.Location = new System.Drawing.Point(241, 46);
            this.rbSourceFeet.Name = "rbSourceFeet";
            this.rbSourceFeet.Size = new System.Drawing.Size(46, 17);
            this.rbSourceFeet.TabIndex = 8;
            this.rbSourceFeet.Tag = "2";
            this.rbSourceFeet.Text = "Feet";
            this.rbSourceFeet.UseVisualStyleBackColor = true;
            this.rbSourceFeet.CheckedChanged += new System.EventHandler(this.SourceCoordSystem_CheckedChanged);
            // 
            // rbSourceUtm
            // 
            this.rbSourceUtm.AutoSize = true;
            this.rbSourceUtm.Location = new System.Drawing.Point(164, 46);
            this.rbSourceUtm.Name = "rbSourceUtm";
            this.rbSourceUtm.Size = new System.Drawing.Size(52, 17);
            this.rbSourceUtm.TabIndex = 7;
            this.rbSourceUtm.Tag = "1";
            this.rbSourceUtm.Text = "UTM";
            this.rbSourceUtm.UseVisualStyleBackColor = true;
            this.rbSourceUtm.CheckedChanged += new System.EventHandler(this.SourceCoordSystem_CheckedChanged);
            // 
            // lblSourceType
            // 
            this.lblSourceType.Location = new System.Drawing.Point(47, 44);
            this.lblSourceType.Name = "lblSourceType";
            this.lblSourceType.Size = new System.Drawing.Size(40, 20);
            this.lblSourceType.TabIndex = 5;
            this.lblSourceType.Text = "Type";
            this.lblSourceType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboSourceCoordSys
            // 
            this.cboSourceCoordSys.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboSourceCoordSys.FormattingEnabled = true;
            this.cboSourceCoordSys.Location = new System.Drawing.Point(90, 19);
            this.cboSourceCoordSys.Name = "cboSourceCoordSys";
            this.cboSourceCoordSys.Size = new System.Drawing.Size(238, 21);
            this.cboSourceCoordSys.TabIndex = 2;
            // 
            // lblSourceCoordSys
            // 
            this.lblSourceCoordSys.Location = new System.Drawing.Point(6, 19);
            this.lblSourceCoordSys.Name = "lblSourceCoordSys";
            this.lblSourceCoordSys.Size = new System.Drawing.Size(81, 20);
            this.lblSourceCoordSys.TabIndex = 1;
            this.lblSourceCoordSys.Text = "System";
            this.lblSourceCoordSys.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpDestination
            // 
            this.grpDestination.Controls.Add(this.cboDestZone);
            this.grpDestination.Controls.Add(this.txtDestHeight);
            this.grpDestination.Controls.Add(this.lblDestHeight);
            this.grpDestination.Controls.Add(this.txtDestLat);
            this.grpDestination.Controls.Add(this.txtDestLon);
            this.grpDestination.Controls.Add(this.txtDestScale);
            this.grpDestination.Controls.Add(this.lblDestScale);
            this.grpDestination.Controls.Add(this.lblDestLat);
            this.grpDestination.Controls.Add(this.lblDestLon);
            this.grpDestination.Controls.Add(this.txtDestMeridian);
            this.grpDestination.Controls.Add(this.lblDestMeridian);
            this.grpDestination.Controls.Add(this.lblDestZone);
            this.grpDestination.Controls.Add(this.txtDestY);
            this.grpDestination.Controls.Add(this.lblDestY);
            this.grpDestination.Controls.Add(this.txtDestX);
            this.grpDestination.Controls.Add(this.lblDestX);
            this.grpDestination.Controls.Add(this.rbDestFeet);
            this.grpDestination.Controls.Add(this.rbDestUtm);
            this.grpDestination.Controls.Add(this.rbDestGeo);
            this.grpDestination.Controls.Add(this.lblDestType);
            this.grpDestination.Controls.Add(this.cboDestCoordSys);
            this.grpDestination.Controls.Add(this.lblDestCoordSys);
            this.grpDestination.Location = new System.Drawing.Point(12, 169);
            this.grpDestination.Name = "grpDestination";
            this.grpDestination.Size = new System.Drawing.Size(510, 152);
            this.grpDestination.TabIndex = 2;
            this.grpDestination.TabStop = false;
            this.grpDestination.Text = "Destination";
            // 
            // cboDestZone
            // 
            this.cboDestZone.FormattingEnabled = true;
            this.cboDestZone.Location = new System.Drawing.Point(434, 19);
            this.cboDestZone.Name = "cboDestZone";
            this.cboDestZone.Size = new System.Drawing.Size(70, 21);
            this.cboDestZone.TabIndex = 4;
            this.cboDestZone.SelectedIndexChanged += new System.EventHandler(this.DestinationZone_SelectedIndexChanged);
            // 
            // txtDestHeight
            // 
            this.txtDestHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDestHeight.Location = new System.Drawing.Point(90, 122);
            this.txtDestHeight.Name = "txtDestHeight";
            this.txtDestHeight.ReadOnly = true;
            this.txtDestHeight.Size = new System.Drawing.Size(71, 20);
            this.txtDestHeight.TabIndex = 20;
            this.txtDestHeight.Text = "0";
            this.txtDestHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblDestHeight
            // 
            this.lblDestHeight.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDestHeight.Location = new System.Drawing.Point(6, 122);
            this.lblDestHeight.Name = "lblDestHeight";
            this.lblDestHeight.Size = new System.Drawing.Size(81, 20);
            this.lblDestHeight.TabIndex = 19;
            this.lblDestHeight.Text = "Height";
            this.lblDestHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDestLat
            // 
            this.txtDestLat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDestLat.Location = new System.Drawing.Point(404, 97);
            this.txtDestLat.Name = "txtDestLat";
            this.txtDestLat.ReadOnly = true;
            this.txtDestLat.Size = new System.Drawing.Size(100, 20);
            this.txtDestLat.TabIndex = 18;
            this.txtDestLat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtDestLon
            // 
            this.txtDestLon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDestLon.Location = new System.Drawing.Point(404, 71);
            this.txtDestLon.Name = "txtDestLon";
            this.txtDestLon.ReadOnly = true;
            this.txtDestLon.Size = new System.Drawing.Size(100, 20);
            this.txtDestLon.TabIndex = 14;
            this.txtDestLon.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtDestScale
            // 
            this.txtDestScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDestScale.Location = new System.Drawing.Point(433, 122);
            this.txtDestScale.Name = "txtDestScale";
            this.txtDestScale.Size = new System.Drawing.Size(71, 20);
            this.txtDestScale.TabIndex = 22;
            this.txtDestScale.Text = "0.9996";
            this.txtDestScale.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblDestScale
            // 
            this.lblDestScale.Location = new System.Drawing.Point(320, 122);
            this.lblDestScale.Name = "lblDestScale";
            this.lblDestScale.Size = new System.Drawing.Size(108, 20);
            this.lblDestScale.TabIndex = 21;
            this.lblDestScale.Text = "Scale Factor";
            this.lblDestScale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDestLat
            // 
            this.lblDestLat.Location = new System.Drawing.Point(293, 97);
            this.lblDestLat.Name = "lblDestLat";
            this.lblDestLat.Size = new System.Drawing.Size(108, 20);
            this.lblDestLat.TabIndex = 17;
            this.lblDestLat.Text = "Latitude";
            this.lblDestLat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDestLon
            // 
            this.lblDestLon.Location = new System.Drawing.Point(293, 71);
            this.lblDestLon.Name = "lblDestLon";
            this.lblDestLon.Size = new System.Drawing.Size(108, 20);
            this.lblDestLon.TabIndex = 13;
            this.lblDestLon.Text = "Longitude";
            this.lblDestLon.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDestMeridian
            // 
            this.txtDestMeridian.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDestMeridian.Location = new System.Drawing.Point(433, 45);
            this.txtDestMeridian.Name = "txtDestMeridian";
            this.txtDestMeridian.Size = new System.Drawing.Size(71, 20);
            this.txtDestMeridian.TabIndex = 10;
            this.txtDestMeridian.Text = "0";
            this.txtDestMeridian.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblDestMeridian
            // 
            this.lblDestMeridian.Location = new System.Drawing.Point(320, 45);
            this.lblDestMeridian.Name = "lblDestMeridian";
            this.lblDestMeridian.Size = new System.Drawing.Size(108, 20);
            this.lblDestMeridian.TabIndex = 9;
            this.lblDestMeridian.Text = "Central Meridian";
            this.lblDestMeridian.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDestZone
            // 
            this.lblDestZone.Location = new System.Drawing.Point(336, 19);
            this.lblDestZone.Name = "lblDestZone";
            this.lblDestZone.Size = new System.Drawing.Size(92, 20);
            this.lblDestZone.TabIndex = 3;
            this.lblDestZone.Text = "Zone";
            this.lblDestZone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDestY
            // 
            this.txtDestY.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDestY.Location = new System.Drawing.Point(90, 97);
            this.txtDestY.Name = "txtDestY";
            this.txtDestY.ReadOnly = true;
            this.txtDestY.Size = new System.Drawing.Size(176, 20);
            this.txtDestY.TabIndex = 16;
            // 
            // lblDestY
            // 
            this.lblDestY.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDestY.Location = new System.Drawing.Point(6, 97);
            this.lblDestY.Name = "lblDestY";
            this.lblDestY.Size = new System.Drawing.Size(81, 20);
            this.lblDestY.TabIndex = 15;
            this.lblDestY.Text = "Northing";
            this.lblDestY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDestX
            // 
            this.txtDestX.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDestX.Location = new System.Drawing.Point(90, 71);
            this.txtDestX.Name = "txtDestX";
            this.txtDestX.ReadOnly = true;
            this.txtDestX.Size = new System.Drawing.Size(176, 20);
            this.txtDestX.TabIndex = 12;
            // 
            // lblDestX
            // 
            this.lblDestX.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblDestX.Location = new System.Drawing.Point(6, 71);
            this.lblDestX.Name = "lblDestX";
            this.lblDestX.Size = new System.Drawing.Size(81, 20);
            this.lblDestX.TabIndex = 11;
            this.lblDestX.Text = "Easting";
            this.lblDestX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rbDestFeet
            // 
            this.rbDestFeet.AutoSize = true;
            this.rbDestFeet.Location = new System.Drawing.Point(241, 45);
            this.rbDestFeet.Name = "rbDestFeet";
            this.rbDestFeet.Size = new System.Drawing.Size(46, 17);
            this.rbDestFeet.TabIndex = 8;
            this.rbDestFeet.Tag = "2";
            this.rbDestFeet.Text = "Feet";
            this.rbDestFeet.UseVisualStyleBackColor = true;
            this.rbDestFeet.CheckedChanged += new System.EventHandler(this.DestinationCoordSystem_CheckedChanged);
            // 
            // rbDestUtm
            // 
            this.rbDestUtm.AutoSize = true;
            this.rbDestUtm.Checked = true;
            this.rbDestUtm.Location = new System.Drawing.Point(164, 45);
            this.rbDestUtm.Name = "rbDestUtm";
            this.rbDestUtm.Size = new System.Drawing.Size(52, 17);
            this.rbDestUtm.TabIndex = 7;
            this.rbDestUtm.TabStop = true;
            this.rbDestUtm.Tag = "1";
            this.rbDestUtm.Text = "UTM";
            this.rbDestUtm.UseVisualStyleBackColor = true;
            this.rbDestUtm.CheckedChanged += new System.EventHandler(this.DestinationCoordSystem_CheckedChanged);
            // 
            // rbDestGeo
            // 
            this.rbDestGeo.AutoSize = true;
            this.rbDestGeo.Location = new System.Drawing.Point(90, 45);
            this.rbDestGeo.Name = "rbDestGeo";
            this.rbDestGeo.Size = new System.Drawing.Size(60, 17);
            this.rbDestGeo.TabIndex = 6;
            this.rbDestGeo.Tag = "0";
            this.rbDestGeo.Text = "Geo";
            this.rbDestGeo.UseVisualStyleBackColor = true;
            this.rbDestGeo.CheckedChanged += new System.EventHandler(this.DestinationCoordSystem_CheckedChanged);
            // 
            // lblDestType
            // 
            this.lblDestType.Location = new System.Drawing.Point(6, 43);
            this.lblDestType.Name = "lblDestType";
            this.lblDestType.Size = new System.Drawing.Size(81, 20);
            this.lblDestType.TabIndex = 5;
            this.lblDestType.Text = "Type";
            this.lblDestType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboDestCoordSys
            // 
            this.cboDestCoordSys.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboDestCoordSys.FormattingEnabled = true;
            this.cboDestCoordSys.Location = new System.Drawing.Point(90, 19);
            this.cboDestCoordSys.Name = "cboDestCoordSys";
            this.cboDestCoordSys.Size = new System.Drawing.Size(238, 21);
            this.cboDestCoordSys.TabIndex = 2;
            // 
            // lblDestCoordSys
            // 
            this.lblDestCoordSys.Location = new System.Drawing.Point(6, 19);
            this.lblDestCoordSys.Name = "lblDestCoordSys";
            this.lblDestCoordSys.Size = new System.Drawing.Size(81, 20);
            this.lblDestCoordSys.TabIndex = 1;
            this.lblDestCoordSys.Text = "System";
            this.lblDestCoordSys.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnConvert
            // 
            this.btnConvert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConvert.Location = new System.Drawing.Point(138, 327);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(75, 23);
            this.btnConvert.TabIndex = 3;
            this.btnConvert.Text = "Convert";
            this.btnConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Click += new System.EventHandler(this.DoConvert_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(265, 327);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmCoordConvert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(534, 357);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConvert);
            this.Controls.Add(this.grpDestination);
            this.Controls.Add(this.grpSource);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCoordConvert";
            this.Text = "Coordinate Converter";
            this.Load += new System.EventHandler(this.frmCoordConvert_Load);
            this.grpSource.ResumeLayout(false);
            this.grpSource.PerformLayout();
            this.grpDestination.ResumeLayout(false);
            this.grpDestination.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox grpSource;
        private System.Windows.Forms.TextBox txtSourceScale;
        private System.Windows.Forms.Label lblSourceScale;
        private System.Windows.Forms.Label lblGeoLat;
        private System.Windows.Forms.Label lblGeoLon;
        private System.Windows.Forms.TextBox txtSourceMeridian;
        private System.Windows.Forms.Label lblSourceMeridian;
        private System.Windows.Forms.Label lblSourceZone;
        private System.Windows.Forms.TextBox txtSourceY;
        private System.Windows.Forms.Label lblSourceY;
        private System.Windows.Forms.TextBox txtSourceX;
        private System.Windows.Forms.Label lblSourceX;
        private System.Windows.Forms.RadioButton rbSourceFeet;
        private System.Windows.Forms.RadioButton rbSourceUtm;
        private System.Windows.Forms.RadioButton rbSourceGeo;
        private System.Windows.Forms.Label lblSourceType;
        private System.Windows.Forms.ComboBox cboSourceCoordSys;
        private System.Windows.Forms.Label lblSourceCoordSys;
        private System.Windows.Forms.GroupBox grpDestination;
        private System.Windows.Forms.TextBox txtDestScale;
        private System.Windows.Forms.Label lblDestScale;
        private System.Windows.Forms.Label lblDestLat;
        private System.Windows.Forms.Label lblDestLon;
        private System.Windows.Forms.TextBox txtDestMeridian;
        private System.Windows.Forms.Label lblDestMeridian;
        private System.Windows.Forms.Label lblDestZone;
        private System.Windows.Forms.TextBox txtDestY;
        private System.Windows.Forms.Label lblDestY;
        private System.Windows.Forms.TextBox txtDestX;
        private System.Windows.Forms.Label lblDestX;
        private System.Windows.Forms.RadioButton rbDestFeet;
        private System.Windows.Forms.RadioButton rbDestUtm;
        private System.Windows.Forms.RadioButton rbDestGeo;
        private System.Windows.Forms.Label lblDestType;
        private System.Windows.Forms.ComboBox cboDestCoordSys;
        private System.Windows.Forms.Label lblDestCoordSys;
        private System.Windows.Forms.Button btnConvert;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtDestLat;
        private System.Windows.Forms.TextBox txtDestLon;
        private System.Windows.Forms.TextBox txtSourceHeight;
        private System.Windows.Forms.Label lblSourceHeight;
        private System.Windows.Forms.TextBox txtDestHeight;
        private System.Windows.Forms.Label lblDestHeight;
        private System.Windows.Forms.ComboBox cboSourceZone;
        private System.Windows.Forms.ComboBox cboDestZone;
        private System.Windows.Forms.TextBox txtGeoLat;
        private System.Windows.Forms.TextBox txtGeoLon;
	}
}
