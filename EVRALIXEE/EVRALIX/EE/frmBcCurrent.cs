/*
 * A fixed-size dialog, centered on its parent, that shows a "Boundary" group box of read-only text
 * boxes with labels, plus a read-only box for the number of boundaries in a group. The constructor
 * builds every control, then sets the window icon. The caller can set the public fields m_model
 * and group, but this form's own code reads neither and writes nothing into the text boxes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
	/// Summary description for frmBcCurrent.
	/// </summary>
	public class frmBcCurrent : System.Windows.Forms.Form
	{
        public EVRALIX.EFDC.Model m_model;
        public EVRALIX.EFDC.BoundaryGroup group;

		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBoxStation;
        private System.Windows.Forms.Label labelID;
        private System.Windows.Forms.Label labelCloud;
        private System.Windows.Forms.TextBox textCloudCover;
        private System.Windows.Forms.TextBox textWind;
        /// <summary>
        /// On screen this box lines up with the label reading "Wind", while textWind lines up with
        /// the label reading "Pressure".
        /// </summary>
        private System.Windows.Forms.TextBox textPressure;
        private System.Windows.Forms.TextBox textRain;
        private System.Windows.Forms.Label labelPressure;
        private System.Windows.Forms.Label labelWind;
        private System.Windows.Forms.Label labelRain;
        private System.Windows.Forms.TextBox textHumidity;
        private System.Windows.Forms.TextBox textEvaporation;
        private System.Windows.Forms.TextBox textSolarRadiation;
        private System.Windows.Forms.Label labelHumidity;
        private System.Windows.Forms.Label labelEvaporation;
        private System.Windows.Forms.Label labelSolarRadiation;
        private System.Windows.Forms.Label labelWindSpeed;
        private System.Windows.Forms.Label labelCloudCover;
        private System.Windows.Forms.Label labelAirTemp;
        private System.Windows.Forms.TextBox textAirtemp;
        private System.Windows.Forms.TextBox textWindSpeed;
        private System.Windows.Forms.TextBox textWindDirection;
        private System.Windows.Forms.TextBox textRelH;
        /// <summary>
        /// On screen this label reads "Wind Direction" and sits on the row of textWindDirection,
        /// while labelWindDirection reads "Rel Humidity" beside textRelH.
        /// </summary>
        private System.Windows.Forms.Label labelRelH;
        private System.Windows.Forms.Label labelWindDirection;
        private System.Windows.Forms.TextBox textBoxGroup;
        private System.Windows.Forms.Label labelGroupCount;

        public frmBcCurrent()
        {
            InitializeComponent();

            // Takes the icon associated with the running executable's file.
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
        }

        public void ShowData()
        {
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					// Releases components created for the designer; base.Dispose then disposes the
					// child controls.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.groupBoxStation = new System.Windows.Forms.GroupBox();
            this.textWind = new System.Windows.Forms.TextBox();
            this.textPressure = new System.Windows.Forms.TextBox();
            this.textRain = new System.Windows.Forms.TextBox();
            this.labelPressure = new System.Windows.Forms.Label();
            this.labelWind = new System.Windows.Forms.Label();
            this.labelRain = new System.Windows.Forms.Label();
            this.textHumidity = new System.Windows.Forms.TextBox();
            this.textEvaporation = new System.Windows.Forms.TextBox();
            this.textSolarRadiation = new System.Windows.Forms.TextBox();
            this.textWindSpeed = new System.Windows.Forms.TextBox();
            this.textWindDirection = new System.Windows.Forms.TextBox();
            this.textRelH = new System.Windows.Forms.TextBox();
            this.textAirtemp = new System.Windows.Forms.TextBox();
            this.textCloudCover = new System.Windows.Forms.TextBox();
            this.labelHumidity = new System.Windows.Forms.Label();
            this.labelEvaporation = new System.Windows.Forms.Label();
            this.labelSolarRadiation = new System.Windows.Forms.Label();
            this.labelCloud = new System.Windows.Forms.Label();
            this.labelRelH = new System.Windows.Forms.Label();
            this.labelWindSpeed = new System.Windows.Forms.Label();
            this.labelWindDirection = new System.Windows.Forms.Label();
            this.labelAirTemp = new System.Windows.Forms.Label();
            this.labelCloudCover = new System.Windows.Forms.Label();
            this.labelID = new System.Windows.Forms.Label();
            this.textBoxGroup = new System.Windows.Forms.TextBox();
            this.labelGroupCount = new System.Windows.Forms.Label();
            this.groupBoxStation.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxStation
            // 
            this.groupBoxStation.Controls.Add(this.textWind);
            this.groupBoxStation.Controls.Add(this.textPressure);
            this.groupBoxStation.Controls.Add(this.textRain);
            this.groupBoxStation.Controls.Add(this.labelPressure);
            this.groupBoxStation.Controls.Add(this.labelWind);
            this.groupBoxStation.Controls.Add(this.labelRain);
            this.groupBoxStation.Controls.Add(this.textHumidity);
            this.groupBoxStation.Controls.Add(this.textEvaporation);
            this.groupBoxStation.Controls.Add(this.textSolarRadiation);
            this.groupBoxStation.Controls.Add(this.textWindSpeed);
            this.groupBoxStation.Controls.Add(this.textWindDirection);
            this.groupBoxStation.Controls.Add(this.textRelH);
            this.groupBoxStation.Controls.Add(this.textAirtemp);
            this.groupBoxStation.Controls.Add(this.textCloudCover);
            this.groupBoxStation.Controls.Add(this.labelHumidity);
            this.groupBoxStation.Controls.Add(this.labelEvaporation);
            this.groupBoxStation.Controls.Add(this.labelSolarRadiation);
            this.groupBoxStation.Controls.Add(this.labelCloud);
            this.groupBoxStation.Controls.Add(this.labelRelH);
            this.groupBoxStation.Controls.Add(this.labelWindSpeed);
            this.groupBoxStation.Controls.Add(this.labelWindDirection);
            this.groupBoxStation.Controls.Add(this.labelAirTemp);
            this.groupBoxStation.Controls.Add(this.labelCloudCover);
            this.groupBoxStation.Controls.Add(this.labelID);
            this.groupBoxStation.Location = new System.Drawing.Point(12, 12);
            this.groupBoxStation.Name = "groupBoxStation";
            this.groupBoxStation.Size = new System.Drawing.Size(459, 228);
            this.groupBoxStation.TabIndex = 0;
            this.groupBoxStation.TabStop = false;
            this.groupBoxStation.Text = "Boundary";
            // 
            // textWind
            // 
            this.textWind.Location = new System.Drawing.Point(294, 185);
            this.textWind.Name = "textWind";
            this.textWind.ReadOnly = true;
            this.textWind.Size = new System.Drawing.Size(148, 20);
            this.textWind.TabIndex = 23;
            // 
            // textPressure
            // 
            this.textPressure.Location = new System.Drawing.Point(294, 157);
            this.textPressure.Name = "textPressure";
            this.textPressure.ReadOnly = true;
            this.textPressure.Size = new System.Drawing.Size(148, 20);
            this.textPressure.TabIndex = 21;
            // 
            // textRain
            // 
            this.textRain.Location = new System.Drawing.Point(294, 129);
            this.textRain.Name = "textRain";
            this.textRain.ReadOnly = true;
            this.textRain.Size = new System.Drawing.Size(148, 20);
            this.textRain.TabIndex = 19;
            // 
            // labelPressure
            // 
            this.labelPressure.Location = new System.Drawing.Point(166, 185);
            this.labelPressure.Name = "labelPressure";
            this.labelPressure.Size = new System.Drawing.Size(127, 20);
            this.labelPressure.TabIndex = 22;
            this.labelPressure.Text = "Pressure";
            this.labelPressure.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelWind
            // 
            this.labelWind.Location = new System.Drawing.Point(166, 157);
            this.labelWind.Name = "labelWind";
            this.labelWind.Size = new System.Drawing.Size(127, 20);
            this.labelWind.TabIndex = 20;
            this.labelWind.Text = "Wind";
            this.labelWind.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelRain
            // 
            this.labelRain.Location = new System.Drawing.Point(166, 129);
            this.labelRain.Name = "labelRain";
            this.labelRain.Size = new System.Drawing.Size(127, 20);
            this.labelRain.TabIndex = 18;
            this.labelRain.Text = "Rain";
            this.labelRain.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textHumidity
            // 
            this.textHumidity.Location = new System.Drawing.Point(294, 101);
            this.textHumidity.Name = "textHumidity";
            this.textHumidity.ReadOnly = true;
            this.textHumidity.Size = new System.Drawing.Size(148, 20);
            this.textHumidity.TabIndex = 17;
            // 
            // textEvaporation
            // 
            this.textEvaporation.Location = new System.Drawing.Point(294, 73);
            this.textEvaporation.Name = "textEvaporation";
            this.textEvaporation.ReadOnly = true;
            this.textEvaporation.Size = new System.Drawing.Size(148, 20);
            this.textEvaporation.TabIndex = 15;
            // 
            // textSolarRadiation
            // 
            this.textSolarRadiation.Location = new System.Drawing.Point(294, 45);
            this.textSolarRadiation.Name = "textSolarRadiation";
            this.textSolarRadiation.ReadOnly = true;
            this.textSolarRadiation.Size = new System.Drawing.Size(148, 20);
            this.textSolarRadiation.TabIndex = 13;
            // 
            // textWindSpeed
            // 
            this.textWindSpeed.Location = new System.Drawing.Point(10, 86);
            this.textWindSpeed.Name = "textWindSpeed";
            this.textWindSpeed.ReadOnly = true;
            this.textWindSpeed.Size = new System.Drawing.Size(151, 20);
            this.textWindSpeed.TabIndex = 5;
            // 
            // textWindDirection
            // 
            this.textWindDirection.Location = new System.Drawing.Point(94, 157);
            this.textWindDirection.Name = "textWindDirection";
            this.textWindDirection.ReadOnly = true;
            this.textWindDirection.Size = new System.Drawing.Size(66, 20);
            this.textWindDirection.TabIndex = 9;
            // 
            // textRelH
            // 
            this.textRelH.Location = new System.Drawing.Point(94, 129);
            this.textRelH.Name = "textRelH";
            this.textRelH.ReadOnly = true;
            this.textRelH.Size = new System.Drawing.Size(66, 20);
            this.textRelH.TabIndex = 7;
            // 
            // textAirtemp
            // 
            this.textAirtemp.Location = new System.Drawing.Point(94, 46);
            this.textAirtemp.Name = "textAirtemp";
            this.textAirtemp.ReadOnly = true;
            this.textAirtemp.Size = new System.Drawing.Size(66, 20);
            this.textAirtemp.TabIndex = 3;
            // 
            // textCloudCover
            // 
            this.textCloudCover.Location = new System.Drawing.Point(294, 17);
            this.textCloudCover.Name = "textCloudCover";
            this.textCloudCover.ReadOnly = true;
            this.textCloudCover.Size = new System.Drawing.Size(148, 20);
            this.textCloudCover.TabIndex = 11;
            // 
            // labelHumidity
            // 
            this.labelHumidity.Location = new System.Drawing.Point(166, 101);
            this.labelHumidity.Name = "labelHumidity";
            this.labelHumidity.Size = new System.Drawing.Size(127, 20);
            this.labelHumidity.TabIndex = 16;
            this.labelHumidity.Text = "Humidity";
            this.labelHumidity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelEvaporation
            // 
            this.labelEvaporation.Location = new System.Drawing.Point(166, 73);
            this.labelEvaporation.Name = "labelEvaporation";
            this.labelEvaporation.Size = new System.Drawing.Size(127, 20);
            this.labelEvaporation.TabIndex = 14;
            this.labelEvaporation.Text = "Evaporation";
            this.labelEvaporation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelSolarRadiation
            // 
            this.labelSolarRadiation.Location = new System.Drawing.Point(166, 45);
            this.labelSolarRadiation.Name = "labelSolarRadiation";
            this.labelSolarRadiation.Size = new System.Drawing.Size(127, 20);
            this.labelSolarRadiation.TabIndex = 12;
            this.labelSolarRadiation.Text = "Solar Radiation";
            this.labelSolarRadiation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelCloud
            // 
            this.labelCloud.Location = new System.Drawing.Point(166, 17);
            this.labelCloud.Name = "labelCloud";
            this.labelCloud.Size = new System.Drawing.Size(127, 20);
            this.labelCloud.TabIndex = 10;
            this.labelCloud.Text = "Cloud Cover";
            this.labelCloud.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelRelH
            // 
            this.labelRelH.Location = new System.Drawing.Point(6, 157);
            this.labelRelH.Name = "labelRelH";
            this.labelRelH.Size = new System.Drawing.Size(82, 20);
            this.labelRelH.TabIndex = 8;
            this.labelRelH.Text = "Wind Direction";
            this.labelRelH.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelWindSpeed
            // 
            this.labelWindSpeed.AutoSize = true;
            this.labelWindSpeed.Location = new System.Drawing.Point(108, 20);
            this.labelWindSpeed.Name = "labelWindSpeed";
            this.labelWindSpeed.Size = new System.Drawing.Size(29, 13);
            this.labelWindSpeed.TabIndex = 1;
            this.labelWindSpeed.Text = "MPS";
            // 
            // labelWindDirection
            // 
            this.labelWindDirection.Location = new System.Drawing.Point(12, 129);
            this.labelWindDirection.Name = "labelWindDirection";
            this.labelWindDirection.Size = new System.Drawing.Size(76, 20);
            this.labelWindDirection.TabIndex = 6;
            this.labelWindDirection.Text = "Rel Humidity";
            this.labelWindDirection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelAirTemp
            // 
            this.labelAirTemp.AutoSize = true;
            this.labelAirTemp.Location = new System.Drawing.Point(7, 70);
            this.labelAirTemp.Name = "labelAirTemp";
            this.labelAirTemp.Size = new System.Drawing.Size(106, 13);
            this.labelAirTemp.TabIndex = 4;
            this.labelAirTemp.Text = "Air Temp       (Deg C)";
            // 
            // labelCloudCover
            // 
            this.labelCloudCover.Location = new System.Drawing.Point(9, 46);
            this.labelCloudCover.Name = "labelCloudCover";
            this.labelCloudCover.Size = new System.Drawing.Size(79, 20);
            this.labelCloudCover.TabIndex = 2;
            this.labelCloudCover.Text = "Air Temp";
            this.labelCloudCover.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelID
            // 
            this.labelID.Location = new System.Drawing.Point(6, 16);
            this.labelID.Name = "labelID";
            this.labelID.Size = new System.Drawing.Size(96, 20);
            this.labelID.TabIndex = 0;
            this.labelID.Text = "Cloud Cover";
            this.labelID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxGroup
            // 
            this.textBoxGroup.Location = new System.Drawing.Point(406, 249);
            this.textBoxGroup.Name = "textBoxGroup";
            this.textBoxGroup.ReadOnly = true;
            this.textBoxGroup.Size = new System.Drawing.Size(48, 20);
            this.textBoxGroup.TabIndex = 2;
            // 
            // labelGroupCount
            // 
            this.labelGroupCount.Location = new System.Drawing.Point(2, 249);
            this.labelGroupCount.Name = "labelGroupCount";
            this.labelGroupCount.Size = new System.Drawing.Size(401, 20);
            this.labelGroupCount.TabIndex = 1;
            this.labelGroupCount.Text = "Number of Boundaries in this Group";
            this.labelGroupCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmBcCurrent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(482, 277);
            this.Controls.Add(this.textBoxGroup);
            this.Controls.Add(this.groupBoxStation);
            this.Controls.Add(this.labelGroupCount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBcCurrent";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Boundary Conditions (Current Boundary)";
            this.groupBoxStation.ResumeLayout(false);
            this.groupBoxStation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
    }
}
