using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace EVRALIX.EE
{
    /// <summary>
    /// Form for the initial ice cover conditions.
    /// </summary>
	public class frmIC_Ice : Form
	{
        #region Fields
        private EFDC.Model _model;
        private System.ComponentModel.IContainer components;
        #endregion

		#region Constructors

		/// <summary>
		/// Create a new instance of the form to set the initial ice cover.
		/// </summary>
		public frmIC_Ice()
		{
			// The designer builds the controls first, so the icon set next is not overwritten by
			// designer defaults.
			InitializeComponent();

			this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        /// <summary>
        /// Create a new instance of the form to set the initial ice cover
        /// for the given model.
        /// </summary>
        public frmIC_Ice(EFDC.Model model) : this()
        {
            // A null model is ignored, so the form can still open with no model attached.
            SetControls(model);
        }


        #endregion


        #region Methods
        public void SetControls(EFDC.Model model)
        {
            // A null model leaves any earlier model in place instead of clearing it.
            if (model == null) return;

            _model = model;
        }

        public void GetControls()
        {
            // Nothing is read back while no model is attached; with a model set, no values are
            // written back either.
            if (_model == null) return;
        }

		#endregion


        #region Event Handlers

        /// <summary>
        /// OK writes no ice cover values to the model.
        /// </summary>
        private void OnOKButtonClick(object sender, EventArgs e)
        {
            GetControls();
        }


        #endregion


		#region Properties

		#endregion


		#region Code to adjust layout on resize


		#endregion


		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// frm_IC_Ice
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(428, 261);
			this.Name = "frm_IC_Ice";
			this.Text = "Ice Cover";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
