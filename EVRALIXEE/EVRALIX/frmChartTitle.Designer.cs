using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using EVRALIX;
namespace EVRALIX
{
	partial class frmChartTitle : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Disposes the components container along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChartTitle));
            this.label2 = new System.Windows.Forms.Label();
            this.txt_Tilte = new System.Windows.Forms.TextBox();
            this.cb_Display = new System.Windows.Forms.CheckBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.cb_DspFrame = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cb_FColor = new EVRALIX.ColorBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_BGColor = new EVRALIX.ColorBox();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(12, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(140, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "*Title:";
            // 
            // txt_Tilte
            // 
            this.txt_Tilte.Location = new System.Drawing.Point(15, 35);
            this.txt_Tilte.Name = "txt_Tilte";
            this.txt_Tilte.Size = new System.Drawing.Size(407, 20);
            this.txt_Tilte.TabIndex = 1;
            // 
            // cb_Display
            // 
            this.cb_Display.Location = new System.Drawing.Point(15, 80);
            this.cb_Display.Name = "cb_Display";
            this.cb_Display.Size = new System.Drawing.Size(80, 20);
            this.cb_Display.TabIndex = 2;
            this.cb_Display.Text = "Display";
            this.cb_Display.UseVisualStyleBackColor = true;
            this.cb_Display.CheckedChanged += new System.EventHandler(this.cb_Display_CheckedChanged);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(6, 18);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(74, 23);
            this.button1.TabIndex = 3;
            this.button1.Text = "Font >>";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button4
            // 
            this.button4.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button4.Location = new System.Drawing.Point(347, 125);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(75, 23);
            this.button4.TabIndex = 30;
            this.button4.Text = "Cancel";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button2.Location = new System.Drawing.Point(266, 125);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 29;
            this.button2.Text = "OK";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // cb_DspFrame
            // 
            this.cb_DspFrame.Location = new System.Drawing.Point(6, 20);
            this.cb_DspFrame.Name = "cb_DspFrame";
            this.cb_DspFrame.Size = new System.Drawing.Size(110, 21);
            this.cb_DspFrame.TabIndex = 2;
            this.cb_DspFrame.Text = "Display Frame";
            this.cb_DspFrame.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cb_FColor);
            this.groupBox3.Controls.Add(this.button1);
            this.groupBox3.Location = new System.Drawing.Point(266, 60);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(156, 53);
            this.groupBox3.TabIndex = 49;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Font";
            // 
            // cb_FColor
            // 
            this.cb_FColor.AnchorSize = new System.Drawing.Size(44, 21);
            this.cb_FColor.BackColor = System.Drawing.Color.White;
            this.cb_FColor.Color = System.Drawing.Color.Transparent;
            this.cb_FColor.DockSide = EVRALIX.DropDownControl.DockSideStyle.Left;
            this.cb_FColor.Location = new System.Drawing.Point(107, 20);
            this.cb_FColor.Margin = new System.Windows.Forms.Padding(2, 2, 2, 4);
            this.cb_FColor.Name = "cb_FColor";
            this.cb_FColor.Padding = new System.Windows.Forms.Padding(0, 0, 2, 3);
            this.cb_FColor.Size = new System.Drawing.Size(44, 21);
            this.cb_FColor.TabIndex = 48;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cb_DspFrame);
            this.groupBox1.Controls.Add(this.cb_BGColor);
            this.groupBox1.Location = new System.Drawing.Point(91, 60);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(170, 53);
            this.groupBox1.TabIndex = 50;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Frame";
            // 
            // cb_BGColor
            // 
            this.cb_BGColor.AnchorSize = new System.Drawing.Size(44, 21);
            this.cb_BGColor.BackColor = System.Drawing.Color.White;
            this.cb_BGColor.Color = System.Drawing.Color.Transparent;
            this.cb_BGColor.DockSide = EVRALIX.DropDownControl.DockSideStyle.Left;
            this.cb_BGColor.Location = new System.Drawing.Point(121, 20);
            this.cb_BGColor.Margin = new System.Windows.Forms.Padding(2, 2, 2, 4);
            this.cb_BGColor.Name = "cb_BGColor";
            this.cb_BGColor.Padding = new System.Windows.Forms.Padding(0, 0, 2, 3);
            this.cb_BGColor.Size = new System.Drawing.Size(44, 21);
            this.cb_BGColor.TabIndex = 48;
            // 
            // frmChartTitle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(434, 165);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.cb_Display);
            this.Controls.Add(this.txt_Tilte);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChartTitle";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Chart Title";
            this.Load += new System.EventHandler(this.frmChartTitle_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		private Label label2;
		private TextBox txt_Tilte;
		private CheckBox cb_Display;
		private Button button1;
		private Button button4;
		/// <summary>
		/// DialogResult OK closes the form after button2_Click runs. The Cancel button closes it
		/// without applying anything.
		/// </summary>
		private Button button2;
		private CheckBox cb_DspFrame;
		private GroupBox groupBox3;
		private ColorBox cb_BGColor;
		private GroupBox groupBox1;
		private ColorBox cb_FColor;
	}
}
