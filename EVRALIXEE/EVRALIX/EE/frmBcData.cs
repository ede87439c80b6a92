/*
 * A fixed-size, non-resizable dialog that lays out read-only text boxes inside a group box and
 * fills them from the Model held in m_model when ShowData is called. Callers must assign m_model
 * before calling ShowData. The form never writes anything back into the model.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
	public class frmBcData : System.Windows.Forms.Form
	{
		/// <summary>
		/// Must be assigned by the caller before ShowData runs, because ShowData dereferences it
		/// without a null check.
		/// </summary>
		public Model m_model;
		private IContainer components = null;
		private GroupBox gbInfo;
		private TextBox tbNQSER;
		private Label label1;
		private TextBox tbNWSER;
		private Label label2;
		private TextBox tbDSER;
		private Label label3;
		private TextBox tbNQCTLT;
		private Label label4;
		private TextBox tbNPFOR;
		private Label label5;
		private TextBox tbNPSER;
		private Label label6;
		private TextBox tbSSER;
		private Label label7;
		private TextBox tbTSER;
		private Label label8;
		private TextBox tbCWQSR;
		private Label label9;
		private TextBox tbTXSER;
		private Label label11;
		private TextBox tbSNSER;
		private Label label13;
		private TextBox tbSDSER;
		private Label label15;
		private TextBox tbNASER;
		private Label label17;
		private TextBox textBox1;
		private Label label21;
		private TextBox tbQWRSR;
		private Label label22;
		private Label label23;
		private Label label24;
		private Label label25;
		private Label label26;
		private Label label27;

		public frmBcData()
		{
			InitializeComponent();
			// The window icon is taken from the running executable's associated icon, so it
			// matches the application rather than the default form icon.
			this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
		}

		public void ShowData()
		{
			tbNQSER.Text = string.Format("", m_model.NQSER);
			tbNQCTLT.Text = string.Format("", m_model.NQCTLT);
			// Each optional module is checked for null before its series collection is read. When
			// a module is absent, its box is left unchanged rather than cleared, so text from an
			// earlier call remains.
			if (m_model.DyeModule != null)
			{
				tbDSER.Text = string.Format("", m_model.DSER.Count);
			}

			tbNWSER.Text = string.Format("", m_model.NWSER);

			if (m_model.TempModule != null)
			{
				tbTSER.Text = string.Format("", m_model.TSER.Count);
			}

			if (m_model.SaltModule != null)
			{
				tbSSER.Text = string.Format("", m_model.SSER.Count);
			}

			tbNPSER.Text = string.Format("", m_model.NPSER);
			tbNPFOR.Text = string.Format("", m_model.NPFOR);

			if (m_model.SedimentModule != null)
			{
				tbSDSER.Text = string.Format("", m_model.SDSER.Count);
				tbSNSER.Text = string.Format("", m_model.SNSER.Count);
			}

			if (m_model.ToxicModule != null)
			{
				tbTXSER.Text = string.Format("", m_model.TXSER.Count);
			}

			if (m_model.WQModule != null)
			{
				tbCWQSR.Text = string.Format("", m_model.WQModule.CWQSR.Count);
			}

			// Here QWRSR itself is null-checked, unlike the collections above, which are guarded
			// by their module.
			if (m_model.QWRSR != null)
			{
				tbQWRSR.Text = string.Format("", m_model.QWRSR.Count);
			}

			tbNASER.Text = string.Format("", m_model.NASER);
		}

		private void frmBcData_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Only the designer container is disposed here; the child controls are released by the
		/// base Form disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout is suspended on the group box and the form while controls are added and
		/// positioned, then resumed once at the end, so the form does not relayout after every
		/// property set.
		/// </summary>
		private void InitializeComponent()
		{
			this.gbInfo = new System.Windows.Forms.GroupBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tbNASER = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.tbCWQSR = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tbNPFOR = new System.Windows.Forms.TextBox();
			this.tbNWSER = new System.Windows.Forms.TextBox();
			this.tbTXSER = new System.Windows.Forms.TextBox();
			this.tbNPSER = new System.Windows.Forms.TextBox();
			this.tbDSER = new System.Windows.Forms.TextBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.tbSNSER = new System.Windows.Forms.TextBox();
			this.tbSSER = new System.Windows.Forms.TextBox();
			this.tbNQCTLT = new System.Windows.Forms.TextBox();
			this.tbQWRSR = new System.Windows.Forms.TextBox();
			this.tbSDSER = new System.Windows.Forms.TextBox();
			this.tbTSER = new System.Windows.Forms.TextBox();
			this.tbNQSER = new System.Windows.Forms.TextBox();
			this.gbInfo.SuspendLayout();
			this.SuspendLayout();

			gbInfo.Controls.Add(label15);
			gbInfo.Controls.Add(label21);
			gbInfo.Controls.Add(label13);
			gbInfo.Controls.Add(label7);
			gbInfo.Controls.Add(label23);
			gbInfo.Controls.Add(label22);
			gbInfo.Controls.Add(label11);
			gbInfo.Controls.Add(label24);
			gbInfo.Controls.Add(label6);
			gbInfo.Controls.Add(label3);
			gbInfo.Controls.Add(label17);
			gbInfo.Controls.Add(label9);
			gbInfo.Controls.Add(label25);
			gbInfo.Controls.Add(label5);
			gbInfo.Controls.Add(label26);
			gbInfo.Controls.Add(label2);
			gbInfo.Controls.Add(label4);
			gbInfo.Controls.Add(tbNASER);
			gbInfo.Controls.Add(label8);
			gbInfo.Controls.Add(label27);
			gbInfo.Controls.Add(tbCWQSR);
			gbInfo.Controls.Add(label1);
			gbInfo.Controls.Add(tbNPFOR);
			gbInfo.Controls.Add(tbNWSER);
			gbInfo.Controls.Add(tbTXSER);
			gbInfo.Controls.Add(tbNPSER);
			gbInfo.Controls.Add(tbDSER);
			gbInfo.Controls.Add(textBox1);
			gbInfo.Controls.Add(tbSNSER);
			gbInfo.Controls.Add(tbSSER);
			gbInfo.Controls.Add(tbNQCTLT);
			gbInfo.Controls.Add(tbQWRSR);
			gbInfo.Controls.Add(tbSDSER);
			gbInfo.Controls.Add(tbTSER);
			gbInfo.Controls.Add(tbNQSER);
			gbInfo.Location = new System.Drawing.Point(12, 12);
			gbInfo.Name = "";
			gbInfo.Size = new System.Drawing.Size(551, 145);
			gbInfo.TabIndex = 0;
			gbInfo.TabStop = false;
			gbInfo.Text = "";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(411, 116);
			this.label15.Name = "";
			this.label15.Size = new System.Drawing.Size(103, 16);
			this.label15.TabIndex = 29;
			this.label15.Text = "";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(411, 23);
			this.label21.Name = "";
			this.label21.Size = new System.Drawing.Size(103, 13);
			this.label21.TabIndex = 7;
			this.label21.Text = "";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(255, 22);
			this.label13.Name = "";
			this.label13.Size = new System.Drawing.Size(119, 16);
			this.label13.TabIndex = 5;
			this.label13.Text = "";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(119, 22);
			this.label7.Name = "";
			this.label7.Size = new System.Drawing.Size(98, 13);
			this.label7.TabIndex = 3;
			this.label7.Text = "";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(4, 18);
			this.label23.Name = "";
			this.label23.Size = new System.Drawing.Size(60, 16);
			this.label23.TabIndex = 1;
			this.label23.Text = "";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(32, 21);
			this.label22.Name = "";
			this.label22.Size = new System.Drawing.Size(32, 13);
			this.label22.TabIndex = 1;
			this.label22.Text = "";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(255, 55);
			this.label11.Name = "";
			this.label11.Size = new System.Drawing.Size(119, 13);
			this.label11.TabIndex = 13;
			this.label11.Text = "";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(4, 51);
			this.label24.Name = "";
			this.label24.Size = new System.Drawing.Size(60, 16);
			this.label24.TabIndex = 9;
			this.label24.Text = "";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(122, 51);
			this.label6.Name = "";
			this.label6.Size = new System.Drawing.Size(95, 16);
			this.label6.TabIndex = 11;
			this.label6.Text = "";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(26, 52);
			this.label3.Name = "";
			this.label3.Size = new System.Drawing.Size(38, 13);
			this.label3.TabIndex = 9;
			this.label3.Text = "";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(411, 83);
			this.label17.Name = "";
			this.label17.Size = new System.Drawing.Size(103, 16);
			this.label17.TabIndex = 21;
			this.label17.Text = "";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(258, 84);
			this.label9.Name = "";
			this.label9.Size = new System.Drawing.Size(116, 16);
			this.label9.TabIndex = 19;
			this.label9.Text = "";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(4, 82);
			this.label25.Name = "";
			this.label25.Size = new System.Drawing.Size(60, 16);
			this.label25.TabIndex = 15;
			this.label25.Text = "";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(113, 82);
			this.label5.Name = "";
			this.label5.Size = new System.Drawing.Size(104, 16);
			this.label5.TabIndex = 17;
			this.label5.Text = "";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(107, 115);
			this.label26.Name = "";
			this.label26.Size = new System.Drawing.Size(110, 16);
			this.label26.TabIndex = 25;
			this.label26.Text = "";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(35, 83);
			this.label2.Name = "";
			this.label2.Size = new System.Drawing.Size(29, 13);
			this.label2.TabIndex = 15;
			this.label2.Text = "";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(157, 116);
			this.label4.Name = "";
			this.label4.Size = new System.Drawing.Size(60, 13);
			this.label4.TabIndex = 25;
			this.label4.Text = "";
			// 
			// tbNASER
			// 
			this.tbNASER.Location = new System.Drawing.Point(517, 114);
			this.tbNASER.Name = "";
			this.tbNASER.ReadOnly = true;
			this.tbNASER.Size = new System.Drawing.Size(28, 20);
			this.tbNASER.TabIndex = 30;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(255, 117);
			this.label8.Name = "";
			this.label8.Size = new System.Drawing.Size(119, 16);
			this.label8.TabIndex = 27;
			this.label8.Text = "";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(4, 115);
			this.label27.Name = "";
			this.label27.Size = new System.Drawing.Size(60, 16);
			this.label27.TabIndex = 23;
			this.label27.Text = "";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tbCWQSR
			// 
			this.tbCWQSR.Location = new System.Drawing.Point(375, 115);
			this.tbCWQSR.Name = "";
			this.tbCWQSR.ReadOnly = true;
			this.tbCWQSR.Size = new System.Drawing.Size(28, 20);
			this.tbCWQSR.TabIndex = 28;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 116);
			this.label1.Name = "";
			this.label1.Size = new System.Drawing.Size(40, 13);
			this.label1.TabIndex = 23;
			this.label1.Text = "";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tbNPFOR
			// 
			this.tbNPFOR.Location = new System.Drawing.Point(221, 113);
			this.tbNPFOR.Name = "";
			this.tbNPFOR.ReadOnly = true;
			this.tbNPFOR.Size = new System.Drawing.Size(28, 20);
			this.tbNPFOR.TabIndex = 26;
			// 
			// tbNWSER
			// 
			this.tbNWSER.Location = new System.Drawing.Point(66, 113);
			this.tbNWSER.Name = "";
			this.tbNWSER.ReadOnly = true;
			this.tbNWSER.Size = new System.Drawing.Size(28, 20);
			this.tbNWSER.TabIndex = 24;
			// 
			// tbTXSER
			// 
			this.tbTXSER.Location = new System.Drawing.Point(375, 82);
			this.tbTXSER.Name = "";
			this.tbTXSER.ReadOnly = true;
			this.tbTXSER.Size = new System.Drawing.Size(28, 20);
			this.tbTXSER.TabIndex = 20;
			// 
			// tbNPSER
			// 
			this.tbNPSER.Location = new System.Drawing.Point(221, 80);
			this.tbNPSER.Name = "";
			this.tbNPSER.ReadOnly = true;
			this.tbNPSER.Size = new System.Drawing.Size(28, 20);
			this.tbNPSER.TabIndex = 18;
			// 
			// tbDSER
			// 
			this.tbDSER.Location = new System.Drawing.Point(66, 80);
			this.tbDSER.Name = "";
			this.tbDSER.ReadOnly = true;
			this.tbDSER.Size = new System.Drawing.Size(28, 20);
			this.tbDSER.TabIndex = 16;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(517, 81);
			this.textBox1.Name = "";
			this.textBox1.ReadOnly = true;
			this.textBox1.Size = new System.Drawing.Size(28, 20);
			this.textBox1.TabIndex = 22;
			// 
			// tbSNSER
			// 
			this.tbSNSER.Location = new System.Drawing.Point(375, 51);
			this.tbSNSER.Name = "";
			this.tbSNSER.ReadOnly = true;
			this.tbSNSER.Size = new System.Drawing.Size(28, 20);
			this.tbSNSER.TabIndex = 14;
			// 
			// tbSSER
			// 
			this.tbSSER.Location = new System.Drawing.Point(221, 49);
			this.tbSSER.Name = "";
			this.tbSSER.ReadOnly = true;
			this.tbSSER.Size = new System.Drawing.Size(28, 20);
			this.tbSSER.TabIndex = 12;
			// 
			// tbNQCTLT
			// 
			this.tbNQCTLT.Location = new System.Drawing.Point(66, 49);
			this.tbNQCTLT.Name = "";
			this.tbNQCTLT.ReadOnly = true;
			this.tbNQCTLT.Size = new System.Drawing.Size(28, 20);
			this.tbNQCTLT.TabIndex = 10;
			// 
			// tbQWRSR
			// 
			this.tbQWRSR.Location = new System.Drawing.Point(517, 19);
			this.tbQWRSR.Name = "";
			this.tbQWRSR.ReadOnly = true;
			this.tbQWRSR.Size = new System.Drawing.Size(28, 20);
			this.tbQWRSR.TabIndex = 8;
			// 
			// tbSDSER
			// 
			this.tbSDSER.Location = new System.Drawing.Point(375, 20);
			this.tbSDSER.Name = "";
			this.tbSDSER.ReadOnly = true;
			this.tbSDSER.Size = new System.Drawing.Size(28, 20);
			this.tbSDSER.TabIndex = 6;
			// 
			// tbTSER
			// 
			this.tbTSER.Location = new System.Drawing.Point(221, 18);
			this.tbTSER.Name = "";
			this.tbTSER.ReadOnly = true;
			this.tbTSER.Size = new System.Drawing.Size(28, 20);
			this.tbTSER.TabIndex = 4;
			// 
			// tbNQSER
			// 
			this.tbNQSER.Location = new System.Drawing.Point(66, 18);
			this.tbNQSER.Name = "";
			this.tbNQSER.ReadOnly = true;
			this.tbNQSER.Size = new System.Drawing.Size(28, 20);
			this.tbNQSER.TabIndex = 2;
			// 
			// frmBcData
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(571, 196);
			this.Controls.Add(gbInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "";
			this.Load += new System.EventHandler(this.frmBcData_Load);
			this.gbInfo.ResumeLayout(false);
			this.gbInfo.PerformLayout();
			this.ResumeLayout(false);

		}

	}

}
