using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;

using EVRALIX.EFDC;
using EVRALIX.EFDC.Fields;


namespace EVRALIX.EE.Hydrodynamics
{
    public partial class frmVegetation : Form
    {
        #region Class Data

        protected Model m_model;
        private int m_dataLength;
        private int[] m_results;
        /// <summary> 
        /// Used to return the list of classes back if the user clicks the cancel button.
        /// </summary>
        private List<Vegetation> m_originalClasses;
        /// <summary>
        /// Holds the function that called this form. It is used to refresh the GUI if the vegetation is updated.
        /// </summary>
        private EventHandler m_parentCallback;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a form that allows the user to specify the vegetation type.
        /// </summary>
        /// <param name="model">The current Model. </param>
        public frmVegetation(Model model, EventHandler OnRefreshEventHandler)
        {
            InitializeComponent();
            m_model = model;
            // Browse is only meaningful for a file-based source; cboFormChange keeps this in step
            // once the source combo changes.
            this.btnBrowseSeg.Enabled = m_model.VegetationFlag > 0;
            m_dataLength = m_model.Grid.LC;
            m_results = new int[m_model.Grid.LC];
            // Keeps a reference to the model's current list, not a copy; restoring it on Cancel
            // only undoes edits that replace the list, not edits made inside it.
            m_originalClasses = m_model.HydroModule.VegClasses;
            m_parentCallback = OnRefreshEventHandler;

            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        #endregion


        #region Event Handlers

        private void frmVegetation_Load(object sender, EventArgs e)
        {
            // Combo indexes map directly to model values: VegetationFlag picks the source (0 edit
            // table, 1 field format, 2 macro file) and ISVEG picks the resistance mode, so
            // reordering the Items lists changes what is saved.
            this.txtSourceSegs.SelectedIndex = m_model.VegetationFlag;
            this.ComboCMDMethod.SelectedIndex = m_model.HydroModule.ISVEG;
            this.chkCValue.Checked = m_model.HydroModule.ISVEGL == 1;
            this.txtClassCount.Text = m_model.HydroModule.VegClasses.Count.ToString();
        }

        private void btnInterp_Click(object sender, EventArgs e)
        {


            for (int i = 0; i < m_model.Grid.LC; i++)
            {
                m_results[i] = m_model.Grid.Cells[i].Veg;
            }

            frmInterpGW_VEG f = new frmInterpGW_VEG(m_model.Grid, m_results, m_model, -1, false);

            // The title is the interpolation title constant followed by " Vegetation";
            // argument {1} is empty.
            f.Text = string.Format("{0}{1} Vegetation", Constants.InterpolationFormTitle, string.Empty);
            Utilities.SetControlCenter(this, f);
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                // Cell values are written back to the grid only on OK, so a cancelled
                // interpolation leaves every cell's Veg unchanged.
                m_results = f.Results;

                for (int i = 0; i < m_model.Grid.LC; i++)
                {
                    m_model.Grid.Cells[i].Veg = m_results[i];
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            frmInput_VEGClass f = new frmInput_VEGClass(m_model);

            Utilities.SetControlCenter(this, f);
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                this.txtClassCount.Text = m_model.HydroModule.VegClasses.Count.ToString();
            }
            else
            {
                // reset to original only if the user clicked Cancel
                m_model.HydroModule.VegClasses = m_originalClasses;
            }
        }

        private void Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only logs the choice; the model is not changed until OK.
            switch(ComboCMDMethod.SelectedIndex)
            {
                case 0:
                    TrackLogs.InsertCode(53001, "");
                    break;
                case 1:
                    TrackLogs.InsertCode(53002, "");
                    break;
                case 2:
                    TrackLogs.InsertCode(53003, "");
                    break;
            }

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The three settings are applied on OK only, before the parent refresh, so the caller
            // redraws from the saved values.
            m_model.VegetationFlag = this.txtSourceSegs.SelectedIndex;
            m_model.HydroModule.ISVEGL = this.chkCValue.Checked ? 1 : 0;
            m_model.HydroModule.ISVEG = this.ComboCMDMethod.SelectedIndex;

            if (m_parentCallback != null)
            {
                m_parentCallback(sender, null);
            }

            // DialogResult.OK is set in Designer
        }

        private void btnEditVEGFromFile_Click(object sender, EventArgs e)
        {

            FieldDataType _type = FieldDataType.Vegetation;
            // Reuses the model's field if one exists, so edits made in the field form change it
            // even if the user cancels.
            EfdcField _tempField = m_model.Vegetation != null ? m_model.Vegetation : new EfdcField(m_model, _type, (FieldFileType)m_model.VegetationFlag);
            _tempField.Type = _type;

            frmDataField _form = new frmDataField(this, m_model, _tempField, _type);
            Utilities.SetControlCenter(this, _form);
            if (_form.ShowDialog(this) == DialogResult.OK)
            {
                m_model.Vegetation = _tempField;
                // Syncs the source combo with the file format the field form settled on, which
                // also re-runs cboFormChange.
                this.txtSourceSegs.SelectedIndex = _tempField.FileFlag;
            }
        }

        private void cboFormChange(object sender, EventArgs e)
        {
            this.btnBrowseSeg.Enabled = (this.txtSourceSegs.SelectedIndex > 0);
        }

        #endregion

        #region Help Menu

        /// <summary>
        /// Gets the help documentation when the user clicks the question mark then the desired form component.
        /// </summary>
        private void frmVegetation_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
            e.Cancel = true;
        }

        /// <summary>
        /// Gets the help documentation when the user clicks the question mark.
        /// </summary>
        private void frmVegetation_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            CommonLib.ShowHelp(this);
            hlpevent.Handled = true;
        }

        #endregion

    }
}
