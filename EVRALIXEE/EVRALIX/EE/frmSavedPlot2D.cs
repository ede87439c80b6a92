/*
 * Lays out a small fixed-border dialog for picking a saved 2D plot, with a text box, a browse
 * button and a cancel button. SetControls hands it a model reference before use.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using EVRALIX;
using System.Drawing;

namespace EVRALIX.EE
{
	public class frmSavedPlot2D : Form
	{
		private EVRALIX.EFDC.Model efdcModel;
	    public void SetControls(EVRALIX.EFDC.Model model)
        {
			// A null model leaves any previously stored model in place.
			if (model == null)
				return;
            efdcModel = model;
		}
		#region " Windows Form Designer generated code "
		public frmSavedPlot2D()
        {
			//This call is required by the Windows Form Designer.
			InitializeComponent();
            // Takes the window icon from the running executable's file.
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
		}
        private void frmSavedPlot2D_Load(System.Object sender, System.EventArgs e)
        {
            if (efdcModel is null)
                return;
        }
        protected override void Dispose(bool disposing)
        {
            // Component disposal runs only for explicit Dispose calls, not finalization.
            if (disposing)
            {
                if (components is not null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        private IContainer components = null;
        private GroupBox grpSavedPlot;
        private Label lblPlotDescription;
        private TextBox txtPlotDescription;
        private Button cmdBrowseSavedPlots;
        private Button cmdCancel;
        /// <summary>
        /// The cancel button's DialogResult plus the form's CancelButton let Escape or a click
        /// close the dialog as Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            grpSavedPlot = new GroupBox();
            cmdCancel = new Button();
            cmdBrowseSavedPlots = new Button();
            txtPlotDescription = new TextBox();
            lblPlotDescription = new Label();
            grpSavedPlot.SuspendLayout();
            SuspendLayout();
            grpSavedPlot.Controls.Add(cmdCancel);
            grpSavedPlot.Controls.Add(cmdBrowseSavedPlots);
            grpSavedPlot.Controls.Add(txtPlotDescription);
            grpSavedPlot.Controls.Add(lblPlotDescription);
            grpSavedPlot.Location = new Point(16, 15);
            grpSavedPlot.Margin = new Padding(4, 4, 4, 4);
            grpSavedPlot.Name = "grpSavedPlot";
            grpSavedPlot.Padding = new Padding(4, 4, 4, 4);
            grpSavedPlot.Size = new Size(248, 142);
            grpSavedPlot.TabIndex = 28;
            grpSavedPlot.TabStop = false;
            grpSavedPlot.Text = "Select a saved plot...";
            cmdCancel.Location = new Point(12, 91);
            cmdCancel.Margin = new Padding(4, 4, 4, 4);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(221, 28);
            cmdCancel.TabIndex = 7;
            cmdCancel.Text = "Cancel";
            cmdCancel.UseVisualStyleBackColor = true;
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdBrowseSavedPlots.Location = new Point(12, 55);
            cmdBrowseSavedPlots.Margin = new Padding(4, 4, 4, 4);
            cmdBrowseSavedPlots.Name = "cmdBrowseSavedPlots";
            cmdBrowseSavedPlots.Size = new Size(221, 28);
            cmdBrowseSavedPlots.TabIndex = 6;
            cmdBrowseSavedPlots.Text = "Browse for saved file...";
            cmdBrowseSavedPlots.UseVisualStyleBackColor = true;
            txtPlotDescription.Location = new Point(97, 23);
            txtPlotDescription.Margin = new Padding(4, 4, 4, 4);
            txtPlotDescription.Name = "txtPlotDescription";
            txtPlotDescription.Size = new Size(135, 22);
            txtPlotDescription.TabIndex = 5;
            lblPlotDescription.AutoSize = true;
            lblPlotDescription.Location = new Point(20, 25);
            lblPlotDescription.Margin = new Padding(4, 0, 4, 0);
            lblPlotDescription.Name = "lblPlotDescription";
            lblPlotDescription.Size = new Size(71, 17);
            lblPlotDescription.TabIndex = 3;
            lblPlotDescription.Text = "Available:";
            AutoScaleDimensions = new System.Drawing.SizeF(8.0f, 16.0f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(289, 172);
            Controls.Add(grpSavedPlot);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Margin = new Padding(4, 4, 4, 4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSavedPlot2D";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Saved 2D Plots";
            CancelButton = cmdCancel;
            grpSavedPlot.ResumeLayout(false);
            grpSavedPlot.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
	}
}
