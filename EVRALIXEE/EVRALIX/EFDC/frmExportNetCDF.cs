/*
 * Lets the user choose which groups of model results go into a NetCDF file, over what time window
 * and to what path, then runs the model's own NetCDF exporter. The constructor fills defaults from
 * the model's result times, project title and UTM zone, and then builds the module checklist from
 * the modules the model has switched on. On Set, the exporter's variable list is reinitialised,
 * and its entries are enabled by fixed index according to the keys of the checked modules. Export
 * then runs with progress shown on the status strip. The start and stop boxes hold days counted
 * from Timing.DateBase, and their TextChanged handlers keep the disabled date boxes in step.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    public partial class frmExportNetCDF: Form
    {
        /// <summary>
        /// Set once in the constructor; every handler reads results, timing, module flags and the
        /// NetCDF exporter through it.
        /// </summary>
        protected Model m_model;

        public frmExportNetCDF(Model model)
        {
            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            chkCORE.Checked = true;
            chkGridMapping.Checked = true;

            m_model = model;

            // The first and last result times become the default window. Setting txtTStart.Text
            // already fires txtTStart_TextChanged, which fills txtStartDate from the parsed text;
            // the lines below then write the date again from the unparsed double.
            if (m_model.Results.Times != null)
            {
                double iStart = m_model.Results.Times[0];
                double iStop  = m_model.Results.Times[m_model.Results.Times.Length - 1];
                txtTStart.Text = iStart.ToString(StringConstants.FormatJulianDay);
                txtTStop.Text  = iStop.ToString(StringConstants.FormatJulianDay);
                // Times are day offsets from DateBase: a first time of 0.5 gives a start date 12
                // hours after DateBase.
                txtStartDate.Text = m_model.Timing.DateBase.AddDays(iStart).ToString(StringConstants.FormatDateTime);
                txtStopDate.Text = m_model.Timing.DateBase.AddDays(iStop).ToString(StringConstants.FormatDateTime);
                
            }

            // The default target is the project title plus ".NC" in the working folder, and the
            // user can change it through btnSaveAs.
            string fileName = m_model.ProjectTitle + ".NC";

            txtNCFile.Text = Path.Combine(FolderSettings.GetWorkingFolder(""), 
                                          fileName);

            txtUTMZone.Text = m_model.UTMZ.ToString();

            CreateExportList();
        }

        #region   methods

        /// <summary>
        /// Each key is a fixed code that btnSet_Click switches on, so a key must keep the same
        /// meaning in both places. Keys 0 and 1 are always listed; every other key is added only
        /// when its module is on, so key 2 and key 8 both depend on IsSedimentOn.
        /// </summary>
        private void CreateExportList()
        {
            try
            {
                Dictionary<int, string> lstModules = new Dictionary<int, string>();
                lstModules.Add(0, "Hydrodynamics");
                lstModules.Add(1, "Salinity and Temperature");
                if (m_model.IsSedimentOn) lstModules.Add(2, "Sediment Transport");
                if (m_model.IsSalinityOn) lstModules.Add(3, "Salinity");
                if (m_model.IsTemperatureOn) lstModules.Add(4, "Temperature");
                if (m_model.IsDyeOn) lstModules.Add(5, "Dye");
                if (m_model.WindModule != null) lstModules.Add(6, "Wind Velocities");
                if (m_model.IsSedimentOn) lstModules.Add(8, "Cohesive & Noncohesive Sediments");
                if (m_model.IsWaterQualityOn) lstModules.Add(9, "Water Quality");
                if (m_model.IsToxicsOn) lstModules.Add(7, "Toxics");
                if (m_model.IsWaveOn) lstModules.Add(10, "Waves");
                if (m_model.IsLPTOn && m_model.LPTModule != null) lstModules.Add(11, "Lagrangian Particle Tracking");
                // Binding the dictionary through a BindingSource makes each list item a
                // KeyValuePair<int, string>, which btnSet_Click casts back to read its Key.
                lbExport.DataSource = new BindingSource(lstModules, null);
                lbExport.DisplayMember = "Value";  //display string
                lbExport.ValueMember = "Key";      //int property

                //Select all the available modules in the list
                for(int i = 0; i < lbExport.Items.Count; i++)
                {
                    // All items start checked, matching chkAll, which the designer sets Checked.
                    lbExport.SetItemChecked(i, true);
                }
            }
            catch { }
        }

        #endregion
        #region   events

        private void btnSet_Click(object sender, EventArgs e)
        {
            // Without result times there is nothing to export, and the date window could not have
            // been filled.
            if (m_model.Results.Times == null)
            {
                MessageBox.Show("Model results are needed to export them to NetCDF file", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Checked before any work starts; btnSaveAs_Click applies the same test, but a path
            // typed straight into the box is only caught here.
            if(HasNonASCII(txtNCFile.Text))
            {
                MessageBox.Show("File path has non ASCII characters.  Please, select a valid file path"); return;
            }

            Cursor.Current = Cursors.WaitCursor;

            NetCDF myNetCDF = m_model.NetCDF;

            DateTime StartDate;
            // The dates come from the disabled date boxes, which the TextChanged handlers keep
            // current, so the window exported is the one those boxes show. Text that does not
            // parse leaves DateTime.MinValue.
            DateTime.TryParse(txtStartDate.Text, out StartDate);
            DateTime StopDate;
            DateTime.TryParse(txtStopDate.Text, out StopDate);

            // Called before any Enabled flag is set, so the flags act on the list it produces;
            // every index below assumes that list's layout.
            m_model.NetCDF.InitNCVars();
            List<NCVar> exportVars = m_model.NetCDF.Vars;

            //Core Layer variables
            exportVars[0].Enabled = chkGridMapping.Checked;

            //selected checkd-items to export
            for (int i = 0; i < lbExport.Items.Count; i++)
            {
                // Unchecked items leave their entries as InitNCVars left them; checked items map
                // to fixed positions in exportVars.
                if (lbExport.GetItemChecked(i))
                {
                    var selectedItem = (KeyValuePair<int, string>)lbExport.Items[i];
                    int selItemKey = selectedItem.Key;
                    switch (selItemKey)
                    {
                        case 0:  //hydro         z
                            exportVars[1].Enabled = true; break;
                        case 1:  //salt and temp    
                            exportVars[2].Enabled = true;
                            exportVars[3].Enabled = true;
                            exportVars[4].Enabled = true;
                            break;
                        case 6:  //wind
                            exportVars[6].Enabled = true;
                            exportVars[7].Enabled = true;
                            break;
                        case 2:  //sediment-cohesive/noncohesive
                            exportVars[5].Enabled = true; 
                            break;
                        case 3:  //salinity
                            exportVars[11].Enabled = true;
                            break;
                        case 4:  //temperatue
                            exportVars[12].Enabled = true;
                            break;
                        case 5:  //dye
                            exportVars[13].Enabled = true;
                            break;
                        case 7:  //toxics
                            exportVars[15].Enabled = true;
                            // Entry 48 follows both modules. This case runs only when toxics is
                            // listed and requires sediment; case 8 runs only when sediment is
                            // listed and sets it from IsToxicsOn. Either route makes it true only
                            // when both are on.
                            exportVars[48].Enabled = m_model.IsSedimentOn;
                            if (m_model.SedimentModule.IsSedZLJ)
                            {
                                // Entry 56 is enabled only for the SedZLJ model with NCALC_BL
                                // above zero; case 8 enables it under the same test.
                                if (m_model.SedZLJ.NCALC_BL > 0)
                                {
                                    exportVars[56].Enabled = true;  //toxic in sed
                                }
                            }
                            break; 
                        case 8:  //cohesive /noncohesive
                            exportVars[16].Enabled = m_model.IsCohesiveOn;
                            exportVars[17].Enabled = m_model.IsNoncohesiveOn;
                            exportVars[43].Enabled = true;  //cell_area
                            exportVars[44].Enabled = true;  //face_area
                            exportVars[45].Enabled = true;  //distance
                            exportVars[46].Enabled = true;  //area
                            exportVars[47].Enabled = true;  //height  
                            exportVars[49].Enabled = true;  //boundary indices
                            exportVars[48].Enabled = m_model.IsToxicsOn;
                            if (m_model.SedimentModule.IsSedZLJ)
                            {
                                exportVars[57].Enabled = true;  //sedfluxdist

                                exportVars[50].Enabled = true;  //bottom thickness
                                exportVars[51].Enabled = true;  //nxkm
                                exportVars[52].Enabled = true;  //nxkp
                                exportVars[53].Enabled = true;  //nxlm
                                exportVars[55].Enabled = true;  //nxlp
                                if (m_model.SedZLJ.NCALC_BL > 0)
                                {
                                    exportVars[54].Enabled = true;  //nxp
                                }
                                if (m_model.IsToxicsOn && m_model.SedZLJ.NCALC_BL > 0)
                                {
                                    exportVars[56].Enabled = true;  //toxic in sed
                                }
                            }
                            break;
                        case 9:  //water quality
                            // The IsWQ102 branch enables entries 18 to 39, which is 22 variables.
                            // The other branch enables 21 to 39, which is 19 variables, and adds
                            // 40 and 41 only when the algae or zooplankton counts are above zero.
                            if (m_model.WQModule.IsWQ102)
                            {
                                for (int k = 18; k <= 39; k++)
                                {
                                    exportVars[k].Enabled = true;
                                }
                            }
                            else
                            {
                                for (int k = 21; k <= 39; k++)
                                {
                                    exportVars[k].Enabled = true;
                                }

                                if(m_model.NALGAE > 0)
                                    exportVars[40].Enabled = true;  //algae bottom

                                if(m_model.NZOOP > 0)
                                    exportVars[41].Enabled = true;   //zooplankton water   
                            }
                            break;
                        case 10:  //wave
                            // Entries 8, 9 and 10 form the wave group.
                            for (int k = 8; k <= 10; k++)
                            {
                                exportVars[k].Enabled = true;
                            }
                            break;
                        case 11:  //lpt
                            exportVars[42].Enabled = true;
                            break;
                    }
                }
            }

            //Show Progress on the form
            IODiagnostic ioDiag = new IODiagnostic(this.stsStatus, this.lblDescription, prgStatus.ProgressBar, "");

            // Returns false on failure, with details in ErrorMessage. ioDiag drives lblDescription
            // and prgStatus while the export runs. chkCORE and the coordinate-order radio button
            // are passed straight through.
            bool b = myNetCDF.ExportNetCDF(txtNCFile.Text, 
                                           StartDate, StopDate, 
                                           chkCORE.Checked, 
                                           rdoCoordinateBegToEnd.Checked,   
                                           ioDiag);

            Cursor.Current = Cursors.Default;

            if(b)
            {
                // Returns the progress bar to zero so the finished export does not leave it partly
                // filled.
                ioDiag.Reset(0);  //reset to 0
                MessageBox.Show("Successfully Exported Netcdf!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show("Error Exporting NetCDF file! \r\nPlease check your model and/or results." 
                                + myNetCDF.ErrorMessage, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Left empty: closing comes from the DialogResult of Cancel that the designer gives this
        /// button.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
        }

        private void frmExportNetCDF_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Text that does not parse gives 0, so the date box shows DateBase itself. Typing 1.5
        /// shows DateBase plus 36 hours, and that date is what btnSet_Click exports.
        /// </summary>
        private void txtTStart_TextChanged(object sender, EventArgs e)
        {
            double value = 0;
            double.TryParse(txtTStart.Text, out value);
            txtStartDate.Text = m_model.Timing.DateBase.AddDays(value).ToString(StringConstants.FormatDateTime);
        }

        /// <summary>
        /// Mirrors txtTStart_TextChanged for the stop side of the window.
        /// </summary>
        private void txtTStop_TextChanged(object sender, EventArgs e)
        {
            double value = 0;
            double.TryParse(txtTStop.Text, out value);
            txtStopDate.Text = m_model.Timing.DateBase.AddDays(value).ToString(StringConstants.FormatDateTime);
        }

        private bool HasNonASCII(string str)
        {
            // Only characters above 255 count, so an accented Latin letter such as é (233) passes,
            // while a character with code 256 or above is rejected.
            return str.Any(c => c > Byte.MaxValue);
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            // The dialog opens at the folder and name of the current path. A cancelled dialog, or
            // a chosen name that fails the character test, leaves txtNCFile unchanged.
            SaveFileDialog saveFileNC = new SaveFileDialog();
            saveFileNC.Filter = "NetCDF (*.nc)|*.nc";
            saveFileNC.FilterIndex = 1;
            saveFileNC.RestoreDirectory = true;

            saveFileNC.InitialDirectory = Path.GetDirectoryName(txtNCFile.Text);
            saveFileNC.FileName = Path.GetFileName(txtNCFile.Text);

            if (DialogResult.OK == saveFileNC.ShowDialog(this))
            {
                if (HasNonASCII(saveFileNC.FileName))
                {
                    MessageBox.Show("File name has non ASCII characters.  Please, select a valid file name"); return;
                }
                txtNCFile.Text = saveFileNC.FileName;
            }
        }

        /// <summary>
        /// Applies chkAll to every item. Checking items one at a time does not update chkAll in
        /// return.
        /// </summary>
        private void chkCOREDims_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < lbExport.Items.Count; i++)
            {
                lbExport.SetItemChecked(i, chkAll.Checked);
            }
        }

        private void lblTStart_Click(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
