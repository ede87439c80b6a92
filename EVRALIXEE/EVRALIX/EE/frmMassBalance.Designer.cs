using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmMassBalance
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox gbCalculationTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtExtEnd;
        private System.Windows.Forms.Label lbTimeEnd;
        private System.Windows.Forms.TextBox txtExtBegin;
        private System.Windows.Forms.Label lbTimeBegin;
        private System.Windows.Forms.Button btCalculate;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.GroupBox gbCalSource;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbCalWQTime;
        private System.Windows.Forms.Label lbCalBedTime;
        private System.Windows.Forms.Label lbCalVelocityTime;
        private System.Windows.Forms.Label lbCalSalinityTime;
        private System.Windows.Forms.Label lbCalHydroTime;
        private System.Windows.Forms.TextBox txtHydroCount2;
        private System.Windows.Forms.TextBox txtHydroCount4;
        private System.Windows.Forms.TextBox txtHydroCount3;
        private System.Windows.Forms.TextBox txtHydroCount1;
        private System.Windows.Forms.TextBox txtHydroCount;
        private System.Windows.Forms.TextBox upperHydroExtTime2;
        private System.Windows.Forms.TextBox upperHydroExtTime4;
        private System.Windows.Forms.TextBox upperHydroExtTime3;
        private System.Windows.Forms.TextBox upperHydroExtTime1;
        private System.Windows.Forms.TextBox upperHydroExtTime;
        private System.Windows.Forms.TextBox lowHydroExtTime2;
        private System.Windows.Forms.TextBox lowHydroExtTime4;
        private System.Windows.Forms.TextBox lowHydroExtTime3;
        private System.Windows.Forms.TextBox lowHydroExtTime1;
        private System.Windows.Forms.TextBox lowHydroExtTime;
        private System.Windows.Forms.ComboBox cbBy;
        private System.Windows.Forms.NumericUpDown numNth;
        private System.Windows.Forms.Label lbNth;
        private System.Windows.Forms.Label lbCount;
        private System.Windows.Forms.CheckBox cbDisplayTimeSeries;
        private System.Windows.Forms.ComboBox cbMeasureBy;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel statusLabel;
        private ToolStripStatusLabel infoLabel;
        private ToolStripProgressBar progressBar1;
        

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region ID
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(frmMassBalance));
            this.gbCalculationTime = new System.Windows.Forms.GroupBox();
            this.cbMeasureBy = new System.Windows.Forms.ComboBox();
            this.lbCount = new System.Windows.Forms.Label();
            this.numNth = new System.Windows.Forms.NumericUpDown();
            this.cbBy = new System.Windows.Forms.ComboBox();
            this.txtExtEnd = new System.Windows.Forms.TextBox();
            this.lbNth = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbTimeEnd = new System.Windows.Forms.Label();
            this.txtExtBegin = new System.Windows.Forms.TextBox();
            this.lbTimeBegin = new System.Windows.Forms.Label();
            this.btCalculate = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.gbCalSource = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lbCalWQTime = new System.Windows.Forms.Label();
            this.lbCalBedTime = new System.Windows.Forms.Label();
            this.lbCalVelocityTime = new System.Windows.Forms.Label();
            this.lbCalSalinityTime = new System.Windows.Forms.Label();
            this.lbCalHydroTime = new System.Windows.Forms.Label();
            this.txtHydroCount2 = new System.Windows.Forms.TextBox();
            this.txtHydroCount4 = new System.Windows.Forms.TextBox();
            this.txtHydroCount3 = new System.Windows.Forms.TextBox();
            this.txtHydroCount1 = new System.Windows.Forms.TextBox();
            this.txtHydroCount = new System.Windows.Forms.TextBox();
            this.upperHydroExtTime2 = new System.Windows.Forms.TextBox();
            this.upperHydroExtTime4 = new System.Windows.Forms.TextBox();
            this.upperHydroExtTime3 = new System.Windows.Forms.TextBox();
            this.upperHydroExtTime1 = new System.Windows.Forms.TextBox();
            this.upperHydroExtTime = new System.Windows.Forms.TextBox();
            this.lowHydroExtTime2 = new System.Windows.Forms.TextBox();
            this.lowHydroExtTime4 = new System.Windows.Forms.TextBox();
            this.lowHydroExtTime3 = new System.Windows.Forms.TextBox();
            this.lowHydroExtTime1 = new System.Windows.Forms.TextBox();
            this.lowHydroExtTime = new System.Windows.Forms.TextBox();
            this.cbDisplayTimeSeries = new System.Windows.Forms.CheckBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.infoLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.progressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.gbCalculationTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNth)).BeginInit();
            this.gbCalSource.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbCalculationTime
            // 
            this.gbCalculationTime.Controls.Add(this.cbMeasureBy);
            this.gbCalculationTime.Controls.Add(this.lbCount);
            this.gbCalculationTime.Controls.Add(this.numNth);
            this.gbCalculationTime.Controls.Add(this.cbBy);
            this.gbCalculationTime.Controls.Add(this.txtExtEnd);
            this.gbCalculationTime.Controls.Add(this.lbNth);
            this.gbCalculationTime.Controls.Add(this.label1);
            this.gbCalculationTime.Controls.Add(this.lbTimeEnd);
            this.gbCalculationTime.Controls.Add(this.txtExtBegin);
            this.gbCalculationTime.Controls.Add(this.lbTimeBegin);
            this.gbCalculationTime.Location = new System.Drawing.Point(10, 169);
            this.gbCalculationTime.Name = "gbCalculationTime";
            this.gbCalculationTime.Size = new System.Drawing.Size(445, 101);
            this.gbCalculationTime.TabIndex = 1;
            this.gbCalculationTime.TabStop = false;
            this.gbCalculationTime.Text = "Calculation";
            // 
            // cbMeasureBy
            // 
            this.cbMeasureBy.FormattingEnabled = true;
            this.cbMeasureBy.Location = new System.Drawing.Point(251, 72);
            this.cbMeasureBy.Margin = new System.Windows.Forms.Padding(2);
            this.cbMeasureBy.Name = "cbMeasureBy";
            this.cbMeasureBy.Size = new System.Drawing.Size(189, 21);
            this.cbMeasureBy.TabIndex = 13;
            this.cbMeasureBy.SelectedIndexChanged += new System.EventHandler(this.cbMeasureBy_SelectedIndexChanged);
            // 
            // lbCount
            // 
            this.lbCount.Location = new System.Drawing.Point(196, 72);
            this.lbCount.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbCount.Name = "lbCount";
            this.lbCount.Size = new System.Drawing.Size(51, 20);
            this.lbCount.TabIndex = 12;
            this.lbCount.Text = "Count";
            this.lbCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // numNth
            // 
            this.numNth.Location = new System.Drawing.Point(150, 73);
            this.numNth.Margin = new System.Windows.Forms.Padding(2);
            this.numNth.Name = "numNth";
            this.numNth.Size = new System.Drawing.Size(42, 20);
            this.numNth.TabIndex = 11;
            this.numNth.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // cbBy
            // 
            this.cbBy.FormattingEnabled = true;
            this.cbBy.Items.AddRange(new object[] {
            "FlowVolume",
            "Salinity",
            "Temperature",
            "DYE",
            "Sand / Silt",
            "CLAY",
            "WaterQuality",
            "BedORG",
            "All"});
            this.cbBy.Location = new System.Drawing.Point(150, 46);
            this.cbBy.Margin = new System.Windows.Forms.Padding(2);
            this.cbBy.Name = "cbBy";
            this.cbBy.Size = new System.Drawing.Size(290, 21);
            this.cbBy.TabIndex = 10;
            this.cbBy.SelectedIndexChanged += new System.EventHandler(this.cbBy_SelectedIndexChanged);
            // 
            // txtExtEnd
            // 
            this.txtExtEnd.Location = new System.Drawing.Point(364, 21);
            this.txtExtEnd.Name = "txtExtEnd";
            this.txtExtEnd.Size = new System.Drawing.Size(76, 20);
            this.txtExtEnd.TabIndex = 7;
            this.txtExtEnd.Text = "7002";
            // 
            // lbNth
            // 
            this.lbNth.Location = new System.Drawing.Point(69, 73);
            this.lbNth.Name = "lbNth";
            this.lbNth.Size = new System.Drawing.Size(79, 20);
            this.lbNth.TabIndex = 4;
            this.lbNth.Text = "Use Nth";
            this.lbNth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(41, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(107, 20);
            this.label1.TabIndex = 4;
            this.label1.Text = "Calculate by";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbTimeEnd
            // 
            this.lbTimeEnd.Location = new System.Drawing.Point(232, 20);
            this.lbTimeEnd.Name = "lbTimeEnd";
            this.lbTimeEnd.Size = new System.Drawing.Size(126, 20);
            this.lbTimeEnd.TabIndex = 6;
            this.lbTimeEnd.Text = "Time &End";
            this.lbTimeEnd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtExtBegin
            // 
            this.txtExtBegin.Location = new System.Drawing.Point(150, 21);
            this.txtExtBegin.Name = "txtExtBegin";
            this.txtExtBegin.Size = new System.Drawing.Size(76, 20);
            this.txtExtBegin.TabIndex = 3;
            this.txtExtBegin.Text = "6830";
            // 
            // lbTimeBegin
            // 
            this.lbTimeBegin.Location = new System.Drawing.Point(10, 21);
            this.lbTimeBegin.Name = "lbTimeBegin";
            this.lbTimeBegin.Size = new System.Drawing.Size(138, 20);
            this.lbTimeBegin.TabIndex = 2;
            this.lbTimeBegin.Text = "Time &Begin";
            this.lbTimeBegin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btCalculate
            // 
            this.btCalculate.Location = new System.Drawing.Point(197, 282);
            this.btCalculate.Name = "btCalculate";
            this.btCalculate.Size = new System.Drawing.Size(75, 23);
            this.btCalculate.TabIndex = 10;
            this.btCalculate.Text = "&Calculate";
            this.btCalculate.UseVisualStyleBackColor = true;
            this.btCalculate.Click += new System.EventHandler(this.btCalculate_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(308, 282);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 11;
            this.btCancel.Text = "Close";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btClose_Click);
            // 
            // gbCalSource
            // 
            this.gbCalSource.Controls.Add(this.label5);
            this.gbCalSource.Controls.Add(this.label8);
            this.gbCalSource.Controls.Add(this.label7);
            this.gbCalSource.Controls.Add(this.lbCalWQTime);
            this.gbCalSource.Controls.Add(this.lbCalBedTime);
            this.gbCalSource.Controls.Add(this.lbCalVelocityTime);
            this.gbCalSource.Controls.Add(this.lbCalSalinityTime);
            this.gbCalSource.Controls.Add(this.lbCalHydroTime);
            this.gbCalSource.Controls.Add(this.txtHydroCount2);
            this.gbCalSource.Controls.Add(this.txtHydroCount4);
            this.gbCalSource.Controls.Add(this.txtHydroCount3);
            this.gbCalSource.Controls.Add(this.txtHydroCount1);
            this.gbCalSource.Controls.Add(this.txtHydroCount);
            this.gbCalSource.Controls.Add(this.upperHydroExtTime2);
            this.gbCalSource.Controls.Add(this.upperHydroExtTime4);
            this.gbCalSource.Controls.Add(this.upperHydroExtTime3);
            this.gbCalSource.Controls.Add(this.upperHydroExtTime1);
            this.gbCalSource.Controls.Add(this.upperHydroExtTime);
            this.gbCalSource.Controls.Add(this.lowHydroExtTime2);
            this.gbCalSource.Controls.Add(this.lowHydroExtTime4);
            this.gbCalSource.Controls.Add(this.lowHydroExtTime3);
            this.gbCalSource.Controls.Add(this.lowHydroExtTime1);
            this.gbCalSource.Controls.Add(this.lowHydroExtTime);
            this.gbCalSource.Location = new System.Drawing.Point(10, 10);
            this.gbCalSource.Margin = new System.Windows.Forms.Padding(2);
            this.gbCalSource.Name = "gbCalSource";
            this.gbCalSource.Padding = new System.Windows.Forms.Padding(2);
            this.gbCalSource.Size = new System.Drawing.Size(440, 154);
            this.gbCalSource.TabIndex = 12;
            this.gbCalSource.TabStop = false;
            this.gbCalSource.Text = "Source";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(351, 14);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(45, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Records";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(268, 14);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(20, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "&End";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(175, 14);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(30, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "&Begin";
            // 
            // lbCalWQTime
            // 
            this.lbCalWQTime.Location = new System.Drawing.Point(7, 129);
            this.lbCalWQTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbCalWQTime.Name = "lbCalWQTime";
            this.lbCalWQTime.Size = new System.Drawing.Size(141, 20);
            this.lbCalWQTime.TabIndex = 0;
            this.lbCalWQTime.Text = "Water Quality";
            this.lbCalWQTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbCalBedTime
            // 
            this.lbCalBedTime.Location = new System.Drawing.Point(7, 105);
            this.lbCalBedTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbCalBedTime.Name = "lbCalBedTime";
            this.lbCalBedTime.Size = new System.Drawing.Size(141, 20);
            this.lbCalBedTime.TabIndex = 0;
            this.lbCalBedTime.Text = "Bed Organics";
            this.lbCalBedTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbCalVelocityTime
            // 
            this.lbCalVelocityTime.Location = new System.Drawing.Point(7, 80);
            this.lbCalVelocityTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbCalVelocityTime.Name = "lbCalVelocityTime";
            this.lbCalVelocityTime.Size = new System.Drawing.Size(141, 20);
            this.lbCalVelocityTime.TabIndex = 0;
            this.lbCalVelocityTime.Text = "Velocity";
            this.lbCalVelocityTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbCalSalinityTime
            // 
            this.lbCalSalinityTime.Location = new System.Drawing.Point(7, 56);
            this.lbCalSalinityTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbCalSalinityTime.Name = "lbCalSalinityTime";
            this.lbCalSalinityTime.Size = new System.Drawing.Size(141, 20);
            this.lbCalSalinityTime.TabIndex = 0;
            this.lbCalSalinityTime.Text = "Salinity";
            this.lbCalSalinityTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbCalHydroTime
            // 
            this.lbCalHydroTime.Location = new System.Drawing.Point(7, 31);
            this.lbCalHydroTime.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbCalHydroTime.Name = "lbCalHydroTime";
            this.lbCalHydroTime.Size = new System.Drawing.Size(141, 20);
            this.lbCalHydroTime.TabIndex = 0;
            this.lbCalHydroTime.Text = "Dynamics";
            this.lbCalHydroTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtHydroCount2
            // 
            this.txtHydroCount2.Location = new System.Drawing.Point(332, 129);
            this.txtHydroCount2.Name = "txtHydroCount2";
            this.txtHydroCount2.ReadOnly = true;
            this.txtHydroCount2.Size = new System.Drawing.Size(76, 20);
            this.txtHydroCount2.TabIndex = 3;
            this.txtHydroCount2.Text = "7203000";
            // 
            // txtHydroCount4
            // 
            this.txtHydroCount4.Location = new System.Drawing.Point(332, 105);
            this.txtHydroCount4.Name = "txtHydroCount4";
            this.txtHydroCount4.ReadOnly = true;
            this.txtHydroCount4.Size = new System.Drawing.Size(76, 20);
            this.txtHydroCount4.TabIndex = 3;
            this.txtHydroCount4.Text = "7203000";
            // 
            // txtHydroCount3
            // 
            this.txtHydroCount3.Location = new System.Drawing.Point(332, 80);
            this.txtHydroCount3.Name = "txtHydroCount3";
            this.txtHydroCount3.ReadOnly = true;
            this.txtHydroCount3.Size = new System.Drawing.Size(76, 20);
            this.txtHydroCount3.TabIndex = 3;
            this.txtHydroCount3.Text = "7203000";
            // 
            // txtHydroCount1
            // 
            this.txtHydroCount1.Location = new System.Drawing.Point(332, 54);
            this.txtHydroCount1.Name = "txtHydroCount1";
            this.txtHydroCount1.ReadOnly = true;
            this.txtHydroCount1.Size = new System.Drawing.Size(76, 20);
            this.txtHydroCount1.TabIndex = 3;
            this.txtHydroCount1.Text = "7203000";
            // 
            // txtHydroCount
            // 
            this.txtHydroCount.Location = new System.Drawing.Point(332, 31);
            this.txtHydroCount.Name = "txtHydroCount";
            this.txtHydroCount.ReadOnly = true;
            this.txtHydroCount.Size = new System.Drawing.Size(76, 20);
            this.txtHydroCount.TabIndex = 3;
            this.txtHydroCount.Text = "7203000";
            // 
            // upperHydroExtTime2
            // 
            this.upperHydroExtTime2.Location = new System.Drawing.Point(241, 129);
            this.upperHydroExtTime2.Name = "upperHydroExtTime2";
            this.upperHydroExtTime2.ReadOnly = true;
            this.upperHydroExtTime2.Size = new System.Drawing.Size(76, 20);
            this.upperHydroExtTime2.TabIndex = 3;
            this.upperHydroExtTime2.Text = "720.0";
            // 
            // upperHydroExtTime4
            // 
            this.upperHydroExtTime4.Location = new System.Drawing.Point(241, 105);
            this.upperHydroExtTime4.Name = "upperHydroExtTime4";
            this.upperHydroExtTime4.ReadOnly = true;
            this.upperHydroExtTime4.Size = new System.Drawing.Size(76, 20);
            this.upperHydroExtTime4.TabIndex = 3;
            this.upperHydroExtTime4.Text = "720.3";
            // 
            // upperHydroExtTime3
            // 
            this.upperHydroExtTime3.Location = new System.Drawing.Point(241, 80);
            this.upperHydroExtTime3.Name = "upperHydroExtTime3";
            this.upperHydroExtTime3.ReadOnly = true;
            this.upperHydroExtTime3.Size = new System.Drawing.Size(76, 20);
            this.upperHydroExtTime3.TabIndex = 3;
            this.upperHydroExtTime3.Text = "7203.0";
            // 
            // upperHydroExtTime1
            // 
            this.upperHydroExtTime1.Location = new System.Drawing.Point(241, 56);
            this.upperHydroExtTime1.Name = "upperHydroExtTime1";
            this.upperHydroExtTime1.ReadOnly = true;
            this.upperHydroExtTime1.Size = new System.Drawing.Size(76, 20);
            this.upperHydroExtTime1.TabIndex = 3;
            this.upperHydroExtTime1.Text = "7203.0";
            // 
            // upperHydroExtTime
            // 
            this.upperHydroExtTime.Location = new System.Drawing.Point(241, 31);
            this.upperHydroExtTime.Name = "upperHydroExtTime";
            this.upperHydroExtTime.ReadOnly = true;
            this.upperHydroExtTime.Size = new System.Drawing.Size(76, 20);
            this.upperHydroExtTime.TabIndex = 3;
            this.upperHydroExtTime.Text = "7203.0";
            // 
            // lowHydroExtTime2
            // 
            this.lowHydroExtTime2.Location = new System.Drawing.Point(150, 129);
            this.lowHydroExtTime2.Name = "lowHydroExtTime2";
            this.lowHydroExtTime2.ReadOnly = true;
            this.lowHydroExtTime2.Size = new System.Drawing.Size(76, 20);
            this.lowHydroExtTime2.TabIndex = 3;
            this.lowHydroExtTime2.Text = "720.0";
            // 
            // lowHydroExtTime4
            // 
            this.lowHydroExtTime4.Location = new System.Drawing.Point(150, 105);
            this.lowHydroExtTime4.Name = "lowHydroExtTime4";
            this.lowHydroExtTime4.ReadOnly = true;
            this.lowHydroExtTime4.Size = new System.Drawing.Size(76, 20);
            this.lowHydroExtTime4.TabIndex = 3;
            this.lowHydroExtTime4.Text = "720.0";
            // 
            // lowHydroExtTime3
            // 
            this.lowHydroExtTime3.Location = new System.Drawing.Point(150, 80);
            this.lowHydroExtTime3.Name = "lowHydroExtTime3";
            this.lowHydroExtTime3.ReadOnly = true;
            this.lowHydroExtTime3.Size = new System.Drawing.Size(76, 20);
            this.lowHydroExtTime3.TabIndex = 3;
            this.lowHydroExtTime3.Text = "720.0";
            // 
            // lowHydroExtTime1
            // 
            this.lowHydroExtTime1.Location = new System.Drawing.Point(150, 56);
            this.lowHydroExtTime1.Name = "lowHydroExtTime1";
            this.lowHydroExtTime1.ReadOnly = true;
            this.lowHydroExtTime1.Size = new System.Drawing.Size(76, 20);
            this.lowHydroExtTime1.TabIndex = 3;
            this.lowHydroExtTime1.Text = "720.0";
            // 
            // lowHydroExtTime
            // 
            this.lowHydroExtTime.Location = new System.Drawing.Point(150, 31);
            this.lowHydroExtTime.Name = "lowHydroExtTime";
            this.lowHydroExtTime.ReadOnly = true;
            this.lowHydroExtTime.Size = new System.Drawing.Size(76, 20);
            this.lowHydroExtTime.TabIndex = 3;
            this.lowHydroExtTime.Text = "0.000";
            // 
            // cbDisplayTimeSeries
            // 
            this.cbDisplayTimeSeries.AutoSize = true;
            this.cbDisplayTimeSeries.Location = new System.Drawing.Point(10, 282);
            this.cbDisplayTimeSeries.Margin = new System.Windows.Forms.Padding(2);
            this.cbDisplayTimeSeries.Name = "cbDisplayTimeSeries";
            this.cbDisplayTimeSeries.Size = new System.Drawing.Size(132, 17);
            this.cbDisplayTimeSeries.TabIndex = 13;
            this.cbDisplayTimeSeries.Text = "Display time-series";
            this.cbDisplayTimeSeries.UseVisualStyleBackColor = true;
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel,
            this.infoLabel,
            this.progressBar1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 310);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(467, 22);
            this.statusStrip1.TabIndex = 58;
            this.statusStrip1.Text = "statusStrip2";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(42, 17);
            this.statusLabel.Text = "State:";
            // 
            // infoLabel
            // 
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(228, 17);
            this.infoLabel.Spring = true;
            this.infoLabel.Text = "Status steetMain windows";
            this.infoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // progressBar1
            // 
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(180, 16);
            // 
            // frmMassBalance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 332);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.cbDisplayTimeSeries);
            this.Controls.Add(this.gbCalSource);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btCalculate);
            this.Controls.Add(this.gbCalculationTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMassBalance";
            this.Text = "Advection and Dispersion";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMassBalance_FormClosing);
            this.gbCalculationTime.ResumeLayout(false);
            this.gbCalculationTime.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numNth)).EndInit();
            this.gbCalSource.ResumeLayout(false);
            this.gbCalSource.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
