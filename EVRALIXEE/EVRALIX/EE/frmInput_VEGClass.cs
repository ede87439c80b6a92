/*
 * Lets the user edit a model's vegetation classes in a grid where each class is one column and
 * each parameter is one row. When built with a model, the form works on a deep copy of the model's
 * classes, so grid edits reach the model only when OK or Save assigns the copy back. Loading a
 * .veg file is the exception: it replaces the model's list at once, then re-copies it and rebuilds
 * the grid. The grid builder and the code that reads the grid back share a fixed row order (name,
 * description, density, diameter, height, alpha, scveg), so the two must change together.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public partial class frmInput_VEGClass : Form
    {
        /// <summary>
        /// Model whose HydroModule.VegClasses is copied at construction and written back on OK or
        /// Save, and whose VegWater value the grid read-back may set.
        /// </summary>
        EVRALIX.EFDC.Model _model;
        /// <summary>
        /// Working copy of the classes; class i is shown in grid column i + 1, and its count sets
        /// the number of class columns.
        /// </summary>
        public List<Vegetation> VGClasses;

        #region Class Events

        /// <summary>
        /// Open form without Model reference
        /// </summary>
        public frmInput_VEGClass()
        {
            // Starting with an empty list lets the Return handler in the count box grow the list
            // from zero.
            VGClasses = new List<Vegetation>();
            InitializeComponent(); // windows form designer function
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }
        
        public frmInput_VEGClass(EVRALIX.EFDC.Model  model): this()
        {
            _model = model;
            // The deep copy keeps grid edits away from the model's own list until OK or Save.
            VGClasses =EVRALIX.DeepCopyByExpressionTrees.DeepClone<List<Vegetation>>(_model.HydroModule.VegClasses);
            tboxNumClasses.Text = VGClasses.Count.ToString();

            buildGrid();
        }

        #endregion

        #region Form Events

        private void btnLoad_Click(object sender, EventArgs e)
        {
            try
            {
               
                OpenFileDialog fd = new OpenFileDialog();
                fd.Title = "Load EFDC veg file";
                fd.Filter = "EFDC veg file (*.veg)|*.veg|All files (*.*)|*.*";
                fd.InitialDirectory = FolderSettings.GetWorkingFolder("");
                if (fd.ShowDialog(this) == DialogResult.OK)
                {
                    // The model's list is reset before reading, so what the two reads below leave
                    // on the model is what gets copied into VGClasses.
                    _model.HydroModule.VegClasses = new List<Vegetation>();
                    _model.HydroModule.Read_VEGE(_model, Path.GetDirectoryName(fd.FileName), Path.GetFileName(fd.FileName), new IODiagnostic());
                    EE_Config C = new EE_Config(_model);
                    // The configuration file comes from the model's work path and is read together
                    // with the chosen .veg file.
                    IniFile rfig = new IniFile(Path.Combine(_model.WorkPath, _model.ConfigurationFileName));
                    C.Read_EE_Vegetation(rfig, fd.FileName);
                    VGClasses = EVRALIX.DeepCopyByExpressionTrees.DeepClone<List<Vegetation>>(_model.HydroModule.VegClasses);
                    tboxNumClasses.Text = VGClasses.Count.ToString();

                    buildGrid();
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(fd.FileName));

                }
            }
            catch (Exception ex)
            {
                // Any failure is only reported, and by then the model's list may already have been
                // reset.
                MessageBox.Show(ex.Message, "Load EFDC veg file", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return;
        }

        /// <summary>
        /// Builds a DataTable of string columns: a label column plus one column per class, and
        /// seven rows in the order saveVEG reads them. For example, three classes give four columns
        /// and seven rows.
        /// </summary>
        private void buildGrid()
        {
            DataTable rTab = new DataTable("VEGETATION_INPUT");
            rTab.Columns.Add("PARAMETER");

            for (int vCls = 0; vCls < VGClasses.Count; vCls++)
            {
                // These names never show, because the grid hides its column headers.
                rTab.Columns.Add(string.Format(" CLS {0}", vCls + 1));
            }

            DataRow dRow = null;

            #region Name Row
            dRow = null;
            dRow = rTab.NewRow();
            dRow[0] = "Name";
            for (int dBayy = 0; dBayy < VGClasses.Count; dBayy++)
            {
                dRow[dBayy + 1] = string.Format("{0}", VGClasses[dBayy].Name);

            }
            rTab.Rows.Add(dRow);
            #endregion

            #region Description Row
            dRow = null;
            dRow = rTab.NewRow();
            dRow[0] = "Desc";
            for (int dBayy = 0; dBayy < VGClasses.Count; dBayy++)
            {
                dRow[dBayy + 1] = string.Format("{0}", VGClasses[dBayy].Desc);

            }
            rTab.Rows.Add(dRow);
            #endregion

            #region Density Row
            dRow = null;
            dRow = rTab.NewRow();
            // The labels are for display only; saveVEG finds each value by row position, not by
            // label.
            dRow[0] = "rBC";
            for (int dBayy = 0; dBayy < VGClasses.Count; dBayy++)
            {
                dRow[dBayy + 1] = string.Format("{0}", VGClasses[dBayy].Density);

            }
            rTab.Rows.Add(dRow);
            #endregion

            #region Diameter Row
            dRow = null;
            dRow = rTab.NewRow();
            dRow[0] = "hdia";
            for (int dBayy = 0; dBayy < VGClasses.Count; dBayy++)
            {
                dRow[dBayy + 1] = string.Format("{0}", VGClasses[dBayy].Diameter);

            }
            rTab.Rows.Add(dRow);
            #endregion

            #region Height Row
            dRow = null;
            dRow = rTab.NewRow();
            dRow[0] = "vht";
            for (int dBayy = 0; dBayy < VGClasses.Count; dBayy++)
            {
                dRow[dBayy + 1] = string.Format("{0}", VGClasses[dBayy].Height);

            }
            rTab.Rows.Add(dRow);
            #endregion

            #region Alpha Row
            dRow = null;
            dRow = rTab.NewRow();
            dRow[0] = "alpha";
            for (int dBayy = 0; dBayy < VGClasses.Count; dBayy++)
            {
                dRow[dBayy + 1] = string.Format("{0}", VGClasses[dBayy].Alpha);

            }
            rTab.Rows.Add(dRow);
            #endregion

            #region SCVeg Row
            dRow = null;
            dRow = rTab.NewRow();
            dRow[0] = "scvegr";
            for (int dBayy = 0; dBayy < VGClasses.Count; dBayy++)
            {
                dRow[dBayy + 1] = string.Format("{0}", VGClasses[dBayy].SCVeg);

            }
            rTab.Rows.Add(dRow);
            #endregion
            try
            {
                this.dgvVegetation.AutoGenerateColumns = true;
                this.dgvVegetation.ColumnHeadersVisible = false;
                // Setting a new DataSource throws away any unsaved cell edits, and each generated
                // column raises ColumnAdded.
                dgvVegetation.DataSource = rTab;
                // The label column is read-only, so only class values can be edited.
                dgvVegetation.Columns[0].ReadOnly = true;
                dgvVegetation.Columns[0].Width = 130;
                dgvVegetation.RowHeadersVisible = false;
                // With no blank new-row line, the grid keeps exactly the seven rows that saveVEG
                // indexes.
                dgvVegetation.AllowUserToAddRows = false;
            }
            catch (Exception exG)
            {
                MessageBox.Show(exG.Message.ToString());
                return;
            }
        }

        private void dgvVegetation_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Giving each column a fill weight of 1 keeps the grid's total fill weight low, since
            // DataGridView caps the total at 65535, even with many class columns.
            e.Column.FillWeight = 1;
        }

        private void tboxNumClasses_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                int numClasses = 0;
                // Text that does not parse leaves numClasses at 0, which trims the list to empty.
                // A negative number matches neither branch, so the grid is only rebuilt.
                int.TryParse(tboxNumClasses.Text, out numClasses);
                if (VGClasses == null)
                {
                    VGClasses = new List<Vegetation>();
                }

                if ((numClasses >= 0) && (numClasses > VGClasses.Count))
                {
                    int cnt = (numClasses - VGClasses.Count);
                    int nClasses = VGClasses.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        // New classes continue the numbering. For example, going from 2 to 5
                        // classes adds Vegetation(3), Vegetation(4) and Vegetation(5).
                        VGClasses.Add(new Vegetation(nClasses + i + 1));
                    }
                }
                else if ((numClasses >= 0) && (numClasses < VGClasses.Count))
                {
                    // Because numClasses is at least 0, this always gives Count - numClasses. For
                    // example, going from 5 to 2 classes removes indices 2 to 4, and existing
                    // classes keep their values.
                    int cnt = ((VGClasses.Count - numClasses) >= VGClasses.Count) ? VGClasses.Count : (VGClasses.Count - numClasses);
                    VGClasses.RemoveRange(numClasses, cnt);
                }

                // The grid is rebuilt only on Return, so other key presses keep unsaved cell edits.
                buildGrid();
            }
            return;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog sd = new SaveFileDialog();
                sd.Title = "Save VEG Information";
                sd.Filter = @"All File (*.*)|*.*";
                sd.FilterIndex = 1;
                sd.FileName = "VEGETATION.INP";
                sd.InitialDirectory = FolderSettings.GetWorkingFolder("");
                if (sd.ShowDialog(this) == DialogResult.OK)
                {
                    // Grid edits are copied into VGClasses first, so the file gets what the user
                    // typed.
                    saveVEG();

                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(sd.FileName));

                    // From here on, the model and this form hold the same list object.
                    _model.HydroModule.VegClasses = this.VGClasses;
                    // The file is written to the name chosen in the dialog.
                    _model.HydroModule.Write_VEGE(_model, sd.FileName, new IODiagnostic());
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Save VEG file", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return;
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            // The form closes after this handler because the button's DialogResult is OK. Cancel
            // skips this copy, so the model keeps its earlier list, unless a file was loaded.
            saveVEG();
            _model.HydroModule.VegClasses = this.VGClasses;
        }

        /// <summary>
        /// Copies grid values into VGClasses by fixed row index, from 0 (Name) to 6 (SCVeg), and
        /// column i + 1. This needs a grid built from the current list, so that every class has a
        /// column.
        /// </summary>
        private void saveVEG()
        {
            for (int i = 0; i < VGClasses.Count; i++)
            {
                VGClasses[i].Name = dgvVegetation.Rows[0].Cells[i + 1].Value.ToString();
                VGClasses[i].Desc = dgvVegetation.Rows[1].Cells[i + 1].Value.ToString();
                // TryParse writes 0 when the text does not parse, so a blank or bad number becomes
                // 0.
                Single.TryParse(dgvVegetation.Rows[2].Cells[i + 1].Value.ToString(), out VGClasses[i].Density );
                Single.TryParse(dgvVegetation.Rows[3].Cells[i + 1].Value.ToString(), out VGClasses[i].Diameter);
                Single.TryParse(dgvVegetation.Rows[4].Cells[i + 1].Value.ToString(), out VGClasses[i].Height);
                Single.TryParse(dgvVegetation.Rows[5].Cells[i + 1].Value.ToString(), out  VGClasses[i].Alpha);
                Single.TryParse(dgvVegetation.Rows[6].Cells[i + 1].Value.ToString(), out VGClasses[i].SCVeg);
                // If VegWater is still 0, the first class (counted from 1) whose density or
                // diameter is not positive becomes VegWater. For example, if classes 2 and 4
                // qualify, VegWater becomes 2, and later calls leave it unchanged.
                if (VGClasses[i].Density <= 0.0f || VGClasses[i].Diameter <= 0.0f)
                {
                    if (_model.HydroModule.VegWater == 0)
                    {
                        _model.HydroModule.VegWater = i + 1;
                    }
                }
            }
        }

        void dgvVegetation_KeyDown(object sender, KeyEventArgs e)
        {
            // Key presses go to the shared grid key handler, which is given this grid and null.
            EVRALIX.DataGrid.dgvData_KeyDown(sender, e, dgvVegetation, null);
        }
        #endregion


    }
}
