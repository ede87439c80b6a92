/*
 * Shows a small fixed-size dialog for choosing a saved 3D plot. A group box holds a labelled text
 * box, a browse button and a Cancel button. SetControls stores a model for the form, and the Load
 * handler returns early when none was set.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using EVRALIX;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace EVRALIX.EE
{	public class frmSavedPlot3D : Form
	{        
		/// <summary>
		/// Stays null until SetControls receives a non-null model. Later calls replace it only with
		/// another non-null model.
		/// </summary>
		private EVRALIX.EFDC.Model efdcModel;
	    /// <summary>
	    /// A null model is ignored, so any model set earlier stays in place.
	    /// </summary>
	    public void SetControls(EVRALIX.EFDC.Model model)
        {
			if (model == null)
				return;
            efdcModel = model;
		}
		#region " Windows Form Designer generated code "
		public frmSavedPlot3D()
        {
			//This call is required by the Windows Form Designer.
			InitializeComponent();
            // Uses the icon embedded in the running executable, so the dialog matches the
            // application.
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
		}
        private void frmSavedPlot3D_Load(System.Object sender, System.EventArgs e)
        {
            // Returns at once when SetControls never supplied a model.
            if (efdcModel is null)
                return;
        }
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from the finalizer.
            if (disposing)
            {
                if (components is not null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required field for the Windows Form Designer.
        /// </summary>
        private IContainer components = null;
        private GroupBox grpSavedPlot;
        private Label lblPlotDescription;
        private TextBox txtPlotDescription;
        private Button cmdBrowseSavedPlots;
        /// <summary>
        /// Set as the form's CancelButton with DialogResult.Cancel, so clicking it or pressing
        /// Escape closes a modal dialog with Cancel.
        /// </summary>
        private Button cmdCancel;
        /// <summary>
        /// Layout stays suspended while the children are added, so it runs once at the end.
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
            grpSavedPlot.Location = new Point(12, 12);
            grpSavedPlot.Name = "grpSavedPlot";
            grpSavedPlot.Size = new Size(186, 115);
            grpSavedPlot.TabIndex = 28;
            grpSavedPlot.TabStop = false;
            grpSavedPlot.Text = "Select a saved plot...";
            cmdCancel.Location = new Point(9, 74);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(166, 23);
            cmdCancel.TabIndex = 7;
            cmdCancel.Text = "Cancel";
            cmdCancel.UseVisualStyleBackColor = true;
            cmdCancel.DialogResult = DialogResult.Cancel;
            // 
            // cmdBrowseSavedPlots
            // 
            cmdBrowseSavedPlots.Location = new Point(9, 45);
            cmdBrowseSavedPlots.Name = "cmdBrowseSavedPlots";
            cmdBrowseSavedPlots.Size = new Size(166, 23);
            cmdBrowseSavedPlots.TabIndex = 6;
            cmdBrowseSavedPlots.Text = "Browse for saved file...";
            cmdBrowseSavedPlots.UseVisualStyleBackColor = true;
            // 
            // txtPlotDescription
            // 
            txtPlotDescription.Location = new Point(73, 19);
            txtPlotDescription.Name = "txtPlotDescription";
            txtPlotDescription.Size = new Size(102, 20);
            txtPlotDescription.TabIndex = 5;
            // 
            // lblPlotDescription
            // 
            lblPlotDescription.AutoSize = true;
            lblPlotDescription.Location = new Point(15, 20);
            lblPlotDescription.Name = "lblPlotDescription";
            lblPlotDescription.Size = new Size(55, 13);
            lblPlotDescription.TabIndex = 3;
            lblPlotDescription.Text = "Available:";
            // 
            // frmSavedPlot3D
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(223, 144);
            Controls.Add(grpSavedPlot);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSavedPlot3D";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Saved 3D Plots";
            CancelButton = cmdCancel;
            grpSavedPlot.ResumeLayout(false);
            grpSavedPlot.PerformLayout();
            ResumeLayout(false);
        }
        #endregion
    }
}
