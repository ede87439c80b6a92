/*
 * Edits the hydrodynamic and turbulence settings of an EFDC model's HydroModule in a three-tab
 * modal dialog. The model constructor stores the model and calls SetControls, which copies each
 * HydroModule value into a text box, checkbox or combo index. OK calls GetControls, which parses
 * the controls back into the same fields, restores the AHO and AHD signs from their checkboxes and
 * folds combo indices into option codes. Other handlers write to the model while the dialog is
 * still open: the polygon-file button rebuilds HMDCells, and the map buttons replace MapAHO,
 * MapAHD or MapAVO through the 2-D interpolation editor, so Cancel does not undo those changes.
 * The remaining handlers only enable, disable, show or hide controls and refresh the cell count.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace EVRALIX.EE
{
    /// <summary>
    /// Dialog that copies the hydrodynamic settings of one model into its controls, and writes them
    /// back when OK is pressed.
    /// </summary>
    public class frmHydroTurb : System.Windows.Forms.Form
    {
        /// <summary>
        /// The model being edited. Only the model constructor assigns it, so after the
        /// parameterless constructor it stays null and GetControls writes nothing. Every handler
        /// that reads HydroModule or Grid goes through this field.
        /// </summary>
        EVRALIX.EFDC.Model m_model;
        /// <summary>
        /// Number of distinct cells marked by the last polygon file. Only btnAssignSubsetFile_Click
        /// writes it, and it is used only for that handler's message.
        /// </summary>
        int m_iCount = 0;

        /// <summary>
        /// Builds the controls and sets the window icon to the one associated with the running
        /// executable. The combos are left with no selection, and the text boxes keep their
        /// designer defaults.
        /// </summary>
        public frmHydroTurb()
        {
            InitializeComponent();

            //Set the Windows Form Icon
            this.Icon = Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so every control exists before any value
        /// is written into it.
        /// </summary>
        public frmHydroTurb(EVRALIX.EFDC.Model model) : this()
        {
            m_model = model;

            // These defaults are overwritten by SetControls below. Each stored index must lie
            // inside its combo's item list, or setting SelectedIndex throws
            // ArgumentOutOfRangeException.
            cmbCstomFile.SelectedIndex = 0;
            this.cmbSecondaryCurrents.SelectedIndex = 0;
            cmbSLIN.SelectedIndex = 2;
            cmbDRAGMOD.SelectedIndex = 0;
            cmbAVKFIN.SelectedIndex = 0;
            // Moving cmbCKCOR from no selection to index 0 raises cmbCKCOR_SelectedIndexChanged,
            // which disables the eight correction fields. They stay disabled unless the stored
            // ICK2COR is above 0.
            cmbCKCOR.SelectedIndex = 0;

            // SetControls reads through m_model rather than its argument, so m_model has to be
            // assigned first, as it is above.
            SetControls(model);
        }

        /// <summary>
        /// Loads every control from the model's HydroModule. A null model leaves the controls at
        /// their designer or constructor defaults.
        /// </summary>
        public void SetControls(EVRALIX.EFDC.Model model)
        {
            if (model == null) return;

            // The same checkbox is set again near the end of this method with != 0, and that later
            // assignment wins. A stored ISAVBMN of 2, for example, ends up checked.
            this.cbState2.Checked = m_model.HydroModule.ISAVBMN == 1;
            // The sign of AHO is split into two parts. The text box gets the magnitude and CkFCLIN
            // gets the sign. For example, AHO = -2.5 shows "2.5" with the box checked.
            this.tbFCLIN.Text = Math.Abs(m_model.HydroModule.AHO).ToString();
            // Unlike AHO, AHD is shown with its sign. For example, AHD = -2.5 shows "-2.5" with
            // CkFCDIN checked. GetControls takes Abs of the text and then applies the checkbox, so
            // the value comes back as -2.5.
            this.tbFCDWIN.Text = m_model.HydroModule.AHD.ToString();

            this.tbHDRY.Text = m_model.HydroModule.ZBRWALL.ToString();
            // XYRATIO is an integer and is parsed back with int.TryParse. Text such as "1.5" does
            // not parse and is saved as 0.
            this.tbXYRAT.Text = m_model.HydroModule.XYRATIO.ToString();
            // Setting Checked raises CkFCLIN_CheckedChanged only when the value actually changes.
            // That handler shows and enables btnSet.
            this.CkFCLIN.Checked = m_model.HydroModule.AHO < 0.0;
            // A change here raises CkFCDIN_CheckedChanged, which shows the subset label and
            // selector together with btnSet.
            this.CkFCDIN.Checked = m_model.HydroModule.AHD < 0.0;

            this.tbCVin.Text = m_model.HydroModule.AVO.ToString();
            this.tbCBin.Text = m_model.HydroModule.ABO.ToString();

            this.tbCVFIN.Text = m_model.HydroModule.AVMX.ToString();
            this.tbCBFIN.Text = m_model.HydroModule.ABMX.ToString();

            this.tbCVKC.Text = m_model.HydroModule.VKC.ToString();
            this.tbDPmin.Text = m_model.HydroModule.QQMIN.ToString();
            this.tbHPmin.Text = m_model.HydroModule.QQLMIN.ToString();

            this.tbDPlim.Text = m_model.HydroModule.DMLMIN.ToString();
            this.tbVRmax.Text = m_model.HydroModule.RIQMAX.ToString();

            this.tbT1snd.Text = m_model.HydroModule.CTE1.ToString();
            this.tbT2snd.Text = m_model.HydroModule.CTE2.ToString();
            this.tbT3snd.Text = m_model.HydroModule.CTE3.ToString();
            this.tbT4snd.Text = m_model.HydroModule.CTE4.ToString();
            this.tbT5snd.Text = m_model.HydroModule.CTE5.ToString();

            this.tbCTURB1.Text = m_model.HydroModule.CTURB1.ToString();
            this.tbCTURB2.Text = m_model.HydroModule.CTURB2.ToString();

            // Each stored code is used directly as an index. ISLLIM, IFPROX and ICK2COR must be 0
            // to 2, and ISSTAB must be 0 to 3, to match the item counts, or the assignment throws
            // ArgumentOutOfRangeException.
            this.cmbSLIN.SelectedIndex = m_model.HydroModule.ISLLIM;
            this.cmbDRAGMOD.SelectedIndex = m_model.HydroModule.IFPROX;
            this.cmbAVKFIN.SelectedIndex = m_model.HydroModule.ISSTAB;
            // A change of index here raises cmbCKCOR_SelectedIndexChanged, which enables the
            // correction text boxes when the index is above 0.
            this.cmbCKCOR.SelectedIndex = m_model.HydroModule.ICK2COR;

            // A zero coefficient is shown as "0.0" rather than "0", so the field keeps a decimal
            // point.
            this.tbCKYS.Text = (m_model.HydroModule.CK2FCY == 0) ? "0.0" : m_model.HydroModule.CK2FCY.ToString();
            this.tbCKXS.Text = (m_model.HydroModule.CK2FCX == 0) ? "0.0" : m_model.HydroModule.CK2FCX.ToString();

            this.tbCKUVS.Text = (m_model.HydroModule.CK2UVC == 0) ? "0.0" : m_model.HydroModule.CK2UVC.ToString();
            this.tbCKVVS.Text = (m_model.HydroModule.CK2VVC == 0) ? "0.0" : m_model.HydroModule.CK2VVC.ToString();
            this.tbCKUS.Text = (m_model.HydroModule.CK2UUC == 0) ? "0.0" : m_model.HydroModule.CK2UUC.ToString();

            this.tbCKUVF.Text = (m_model.HydroModule.CK2UVM == 0) ? "0.0" : m_model.HydroModule.CK2UVM.ToString();
            this.tbCKVVF.Text = (m_model.HydroModule.CK2VVM == 0) ? "0.0" : m_model.HydroModule.CK2VVM.ToString();
            this.tbCKUF.Text = (m_model.HydroModule.CK2UUM == 0) ? "0.0" : m_model.HydroModule.CK2UUM.ToString();

            // For EFDC_GVC models, any stored ISHDMF above 1 selects item 4. GetControls folds
            // every index above 1 back to 2, so a stored 2 reloads as item 4.
            if (m_model.IsEFDC_GVC)
            {
                if (m_model.HydroModule.ISHDMF > 1)
                    cmbCstomFile.SelectedIndex = 4;
                else
                    cmbCstomFile.SelectedIndex = m_model.HydroModule.ISHDMF;
            }
            else
            {
                // Outside EFDC_GVC, ISHDMF must be 0 to 4, the five items of the combo. Changing
                // the index raises cmbCstomFile_SelectedIndexChanged, so UpdateCellCount runs here
                // before ckCustomFile is loaded below. Loading ckCustomFile counts again if its
                // state changes.
                cmbCstomFile.SelectedIndex = m_model.HydroModule.ISHDMF;
            }
            // ISFAVB must be 0 to 2, the three items of cmbSecondaryCurrents.
            cmbSecondaryCurrents.SelectedIndex = m_model.HydroModule.ISFAVB;
            // AVCON is shown inverted: 0 checks the box, and any other value clears it.
            // GetControls writes 0 or 1 back to match.
            this.cbState.Checked = (model.HydroModule.AVCON == 0.0f);
            this.cbState2.Checked = m_model.HydroModule.ISAVBMN != 0;
            // Any positive ISEVER checks the box. A change raises ckCustomFile_CheckedChanged,
            // which enables the file button and recounts cells.
            this.ckCustomFile.Checked = (m_model.HydroModule.ISEVER > 0);
            this.tbCstomFile.Text = m_model.HydroModule.HMDSubSetFile;
            // cmbSubSet always opens on AHO, whatever was edited last time.
            cmbSubSet.SelectedIndex = 0;

            // The map button is usable only when AHO or AHD is flagged negative.
            btnSet.Enabled = CkFCLIN.Checked || CkFCDIN.Checked;
        }


        /// <summary>
        /// Writes the controls back into HydroModule. Fields are assigned in place, so there is no
        /// rollback if a later check complains.
        /// </summary>
        public void GetControls()
        {
            // With no model, for example after the parameterless constructor, OK writes nothing.
            if (m_model != null)
            {
                // The same flag is written again in the branch at the end of this method with the
                // same value.
                m_model.HydroModule.ISAVBMN = cbState2.Checked ? 1 : 0;
                // TryParse sets its out argument to 0 when the text does not parse. A blank or
                // malformed field therefore stores 0 in the model rather than keeping the old
                // value.
                double.TryParse(this.tbFCLIN.Text, out m_model.HydroModule.AHO);
                // double.TryParse and ToString both use the current culture, so a value shown by
                // SetControls parses back the same way on the same machine.
                double.TryParse(this.tbFCDWIN.Text, out m_model.HydroModule.AHD);
                double.TryParse(this.tbHDRY.Text, out m_model.HydroModule.ZBRWALL);
                // Only whole numbers parse here. A decimal or blank entry stores 0.
                int.TryParse(this.tbXYRAT.Text, out m_model.HydroModule.XYRATIO);

                // The sign comes only from the checkbox, and the magnitude from the text. For
                // example, text "-3" with the box cleared stores 3.0, and text "3" with the box
                // checked stores -3.0. This must run after the parse above, or the parsed text
                // would overwrite the sign.
                if (this.CkFCLIN.Checked) m_model.HydroModule.AHO = -1.0 * Math.Abs(m_model.HydroModule.AHO);
                else m_model.HydroModule.AHO = (Math.Abs(m_model.HydroModule.AHO));

                // Same sign rule as AHO. For example, text "-2.5" with the box checked stores
                // -2.5, and the same text with the box cleared stores 2.5.
                if (CkFCDIN.Checked) m_model.HydroModule.AHD = (-1.0 * Math.Abs(m_model.HydroModule.AHD));
                else m_model.HydroModule.AHD = (Math.Abs(m_model.HydroModule.AHD));
                
                // The starting and maximum pairs are written here, before the cbState2 check at
                // the end compares them.
                double.TryParse(this.tbCVin.Text, out m_model.HydroModule.AVO);
                double.TryParse(this.tbCBin.Text, out m_model.HydroModule.ABO);

                double.TryParse(this.tbCVFIN.Text, out m_model.HydroModule.AVMX);
                double.TryParse(this.tbCBFIN.Text, out m_model.HydroModule.ABMX);

                // These twelve submerged-structure fields are parsed even while ckCustom keeps
                // them disabled. A disabled box still returns whatever text it was loaded with.
                double.TryParse(this.tbCVKC.Text, out m_model.HydroModule.VKC);
                double.TryParse(this.tbDPmin.Text, out m_model.HydroModule.QQMIN);
                double.TryParse(this.tbHPmin.Text, out m_model.HydroModule.QQLMIN);

                double.TryParse(this.tbDPlim.Text, out m_model.HydroModule.DMLMIN);
                double.TryParse(this.tbVRmax.Text, out m_model.HydroModule.RIQMAX);

                double.TryParse(this.tbT1snd.Text, out m_model.HydroModule.CTE1);
                double.TryParse(this.tbT2snd.Text, out m_model.HydroModule.CTE2);
                double.TryParse(this.tbT3snd.Text, out m_model.HydroModule.CTE3);
                double.TryParse(this.tbT4snd.Text, out m_model.HydroModule.CTE4);
                double.TryParse(this.tbT5snd.Text, out m_model.HydroModule.CTE5);

                double.TryParse(this.tbCTURB1.Text, out m_model.HydroModule.CTURB1);
                double.TryParse(this.tbCTURB2.Text, out m_model.HydroModule.CTURB2);

                // The correction fields are parsed whatever cmbCKCOR shows. The "0.0" that
                // SetControls writes for a zero value parses back to 0.
                double.TryParse(this.tbCKUF.Text, out m_model.HydroModule.CK2UUM);
                double.TryParse(this.tbCKVVF.Text, out m_model.HydroModule.CK2VVM);
                double.TryParse(this.tbCKUVF.Text, out m_model.HydroModule.CK2UVM);

                double.TryParse(this.tbCKUS.Text, out m_model.HydroModule.CK2UUC);
                double.TryParse(this.tbCKVVS.Text, out m_model.HydroModule.CK2VVC);
                double.TryParse(this.tbCKUVS.Text, out m_model.HydroModule.CK2UVC);

                double.TryParse(this.tbCKXS.Text, out m_model.HydroModule.CK2FCX);
                double.TryParse(this.tbCKYS.Text, out m_model.HydroModule.CK2FCY);



                // The combo indices are stored directly as the model's integer option codes.
                // Reordering the designer item lists changes the meaning of the saved values.
                m_model.HydroModule.ISLLIM = cmbSLIN.SelectedIndex;
                m_model.HydroModule.IFPROX = cmbDRAGMOD.SelectedIndex;
                m_model.HydroModule.ISSTAB = cmbAVKFIN.SelectedIndex;
                m_model.HydroModule.ICK2COR = cmbCKCOR.SelectedIndex;
                // A combo with no selection would store -1 here. That happens only if SetControls
                // never ran.
                m_model.HydroModule.ISHDMF = cmbCstomFile.SelectedIndex;
                
                // For EFDC_GVC models, indices 2 to 4 all collapse to 2. For example, picking "4 -
                // CSTM.INP SGS" saves ISHDMF = 2.
                if (m_model.IsEFDC_GVC && m_model.HydroModule.ISHDMF > 1)
                    m_model.HydroModule.ISHDMF = 2;

                // The value is saved from the current selection even while cbState locks this
                // combo.
                m_model.HydroModule.ISFAVB = cmbSecondaryCurrents.SelectedIndex;
                m_model.HydroModule.AVCON = this.cbState.Checked ? 0 : 1;


                // ISEVER and the file path are saved whether or not a polygon file was actually
                // loaded in this session.
                m_model.HydroModule.ISEVER = this.ckCustomFile.Checked ? 1 : 0;
                // The path text is stored as typed, so a path edited by hand is saved without
                // loading the file.
                m_model.HydroModule.HMDSubSetFile = this.tbCstomFile.Text;

                if (cbState2.Checked)
                {
                    m_model.HydroModule.ISAVBMN = 1;

                    // These checks only warn. AVO, ABO, AVMX and ABMX have already been written
                    // above by the time the message appears. The early return exits after
                    // everything else has been stored.
                    if (m_model.HydroModule.ABMX < m_model.HydroModule.ABO)
                        MessageBox.Show("Maximum bottom shear stress coefficient must be greater than \r\nstarting bottom shear stress coefficient.", EE_Config.ApplicationName(), MessageBoxButtons.OK);

                    // For example, AVO = 0.5 and AVMX = 0.2 shows this message. Both values are
                    // already stored in the model.
                    if (m_model.HydroModule.AVMX < m_model.HydroModule.AVO)
                    {
                        MessageBox.Show("Maximum vertical turbulent viscosity background value must be greater than \r\nthe starting vertical turbulent viscosity background value.", EE_Config.ApplicationName(), MessageBoxButtons.OK);
                        // Every assignment has already run, so the return only skips the else
                        // branch. The OK button's DialogResult still closes the form.
                        return;
                    }
                }
                else
                {
                    m_model.HydroModule.ISAVBMN = 0;
                }
            }
        }

        /// <summary>
        /// ckCustom is not loaded from the model, so it opens cleared and the twelve fields open
        /// disabled, as the designer sets them.
        /// </summary>
        private void ckCustom_CheckedChanged(object sender, EventArgs e)
        {
            bool enabled = ckCustom.Checked;
            tbCVKC.Enabled = enabled;
            tbDPmin.Enabled = enabled;
            tbHPmin.Enabled = enabled;
            tbDPlim.Enabled = enabled;
            tbVRmax.Enabled = enabled;
            tbT1snd.Enabled = enabled;
            tbT2snd.Enabled = enabled;
            tbT3snd.Enabled = enabled;
            tbT4snd.Enabled = enabled;
            tbT5snd.Enabled = enabled;
            tbCTURB1.Enabled = enabled;
            tbCTURB2.Enabled = enabled;
        }

        /// <summary>
        /// btnOK has DialogResult.OK in the designer, so the form closes after this handler
        /// returns, even when GetControls has shown a warning. Cancel closes without calling
        /// GetControls.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            GetControls();
        }

        /// <summary>
        /// Index 0 disables all the Coriolis correction fields, and any later index enables them.
        /// The stored values are still written back while the fields are disabled.
        /// </summary>
        private void cmbCKCOR_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only index 0 disables the fields. Indices 1 and 2 enable them.
            bool enabled = cmbCKCOR.SelectedIndex > 0;
            tbCKYS.Enabled = enabled;
            tbCKXS.Enabled = enabled;
            tbCKUVS.Enabled = enabled;
            tbCKVVS.Enabled = enabled;
            tbCKUS.Enabled = enabled;
            tbCKUVF.Enabled = enabled;
            tbCKVVF.Enabled = enabled;
            tbCKUF.Enabled = enabled;
        }

        /// <summary>
        /// Lets the user pick a .p2d polygon file. Every grid cell whose centre lies inside any
        /// polygon is marked in HMDCells. Objects in the layer that are not Polyline3D are ignored.
        /// </summary>
        private void btnAssignSubsetFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Polygon Files (*.p2d)|*.p2d";
            // The starting folder comes from the shared working-folder setting, which this handler
            // updates at the end.
            dlg.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder("");

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // The path is shown before the layer is loaded, so the text box holds the chosen
                // file even if loading produces no polygons.
                tbCstomFile.Text = dlg.FileName;

                EVRALIX.OverlayLayer layer = new EVRALIX.OverlayLayer();
                layer.LoadFromFileP2D(dlg.FileName);

                List<EVRALIX.Polyline3D> polygons = new List<EVRALIX.Polyline3D>();
                List<EVRALIX.EFDC.Cell> selected;
                // A layer with no Polyline3D objects leaves the list empty. No cells are then
                // marked, and the message reports 0 cells using 0 polygons.
                foreach (object obj in layer.Objects)
                {
                    if (obj is EVRALIX.Polyline3D)
                        polygons.Add(obj as EVRALIX.Polyline3D);
                }

                selected = new List<EVRALIX.EFDC.Cell>();
                // A fresh array of Grid.LC entries replaces any earlier selection, so marks from a
                // previous file never carry over. Cell IDs are used as 1-based indices into it, as
                // c.ID - 1.
                m_model.HydroModule.HMDCells = new bool[m_model.Grid.LC];
                // The array index runs 0 to LC - 1, which matches cell IDs 1 to LC.
                for (int i = 0; i < m_model.Grid.LC; i++)
                    m_model.HydroModule.HMDCells[i] = false;

                // m_iCount counts distinct cells, not polygon hits.
                m_iCount = 0;
                // Each polygon is tested against every cell, so the work is polygons times cells
                // plus the list lookups.
                foreach (EVRALIX.Polyline3D poly in polygons)
                {
                    foreach (EVRALIX.EFDC.Cell c in m_model.Grid.Cells)
                    {
                        // The selected list stops a cell inside several overlapping polygons from
                        // being counted twice. For example, two polygons sharing 10 cells out of
                        // 30 and 25 give 45, not 55. Contains is a linear scan, so the cost grows
                        // with cells times selected cells. Only the cell centre at z = 0 is
                        // tested, so a cell partly inside a polygon is selected only if its centre
                        // is inside.
                        if (!selected.Contains(c) && EVRALIX.PointInPolygon.CrossingsTest(new EVRALIX.Point3D(c.Xc, c.Yc, 0.0), poly.Points, false))
                        {
                            // A cell ID above Grid.LC would fall outside the array and throw here.
                            m_model.HydroModule.HMDCells[c.ID - 1] = true;
                            selected.Add(c);
                            m_iCount++;
                        }
                    }
                }

                // The count box shows the new marks only when the implementation is not 0 and
                // ckCustomFile is checked. The file button is enabled only while ckCustomFile is
                // checked.
                UpdateCellCount();

                // m_iCount counts each cell once, so it can be smaller than the sum of the cells
                // inside each polygon.
                MessageBox.Show(string.Format("{0} cells assigned using {1} polygon(s).", m_iCount, polygons.Count), EE_Config.ApplicationName(), MessageBoxButtons.OK);
                // The next file dialog opens in the folder of the chosen file.
                EVRALIX.FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
            }
        }

        private void cmbCstomFile_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changing the implementation switches the count between blank, Grid.LC and the
            // marked-cell total.
            UpdateCellCount();
        }

        /// <summary>
        /// Shows how many cells the custom settings affect. With implementation 0 the box is left
        /// blank. Without a polygon file it shows every cell (Grid.LC). With a polygon file it
        /// shows the marked cells.
        /// </summary>
        private void UpdateCellCount()
        {
            // Starts blank so that implementation 0 leaves the box empty.
            this.tbCellCount.Text = "";

            // Index 0, "0 - None", skips both counts.
            if (this.cmbCstomFile.SelectedIndex != 0)
            {
                if (ckCustomFile.Checked)
                {
                    int count = 0;

                    foreach (EVRALIX.EFDC.Cell c in m_model.Grid.Cells)
                    {
                        // This guard covers both a model with no polygon file loaded (HMDCells
                        // null) and an array shorter than the current cell IDs. Such cells are
                        // simply not counted.
                        if (m_model.HydroModule.HMDCells != null && c.ID - 1 < m_model.HydroModule.HMDCells.Length && m_model.HydroModule.HMDCells[c.ID - 1])
                            count++;
                    }
                    this.tbCellCount.Text = count.ToString();
                    return;
                }
                // Without a polygon file the settings apply to the whole grid, so every active
                // cell is counted.
                this.tbCellCount.Text = m_model.Grid.LC.ToString();
            }
        }

        private void ckCustomFile_CheckedChanged(object sender, EventArgs e)
        {
            // The file button follows this checkbox, and the count switches between all cells and
            // marked cells.
            btnAssignSubsetFile.Enabled = ckCustomFile.Checked;
            UpdateCellCount();
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            // Opens the 2-D interpolation editor for whichever map cmbSubSet selects: index 0
            // edits MapAHO and index 1 edits MapAHD. Any other index does nothing.
            EVRALIX.EFDC.HydrodynamicModule hm = m_model.HydroModule;

            // cmbSubSet keeps the default editable style, so typed text can leave no index
            // selected, and then nothing opens.
            if (this.cmbSubSet.SelectedIndex == 0)
            {
                // The map is created lazily as Grid.LC zeros the first time it is edited. It is
                // replaced only when the editor returns OK, so Cancel keeps the previous array.
                if (hm.MapAHO == null)
                    hm.MapAHO = new float[m_model.Grid.LC];

                // The editor is given the current array and the grid, and its Results replace the
                // array only on OK.
                frmInterp2D frmCalib = new frmInterp2D(m_model.Grid, hm.MapAHO);
                frmCalib.Text = string.Format("{0} - {1}", EVRALIX.EFDC.Constants.InterpolationFormTitle, "AHO");

                // Centres the editor over this dialog before it is shown.
                EVRALIX.Utilities.SetControlCenter(this, frmCalib);

                if (frmCalib.ShowDialog(this) == DialogResult.OK)
                    hm.MapAHO = frmCalib.Results;
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here.
                frmCalib.Dispose();
            }
            else if (this.cmbSubSet.SelectedIndex == 1)
            {
                if (hm.MapAHD == null)
                    hm.MapAHD = new float[m_model.Grid.LC];

                frmInterp2D frmCalib = new frmInterp2D(m_model.Grid, hm.MapAHD);
                frmCalib.Text = string.Format("{0} - {1}", EVRALIX.EFDC.Constants.InterpolationFormTitle, "AHD");

                EVRALIX.Utilities.SetControlCenter(this, frmCalib);

                if (frmCalib.ShowDialog(this) == DialogResult.OK)
                    hm.MapAHD = frmCalib.Results;
                frmCalib.Dispose();
            }
        }

        private void CkFCLIN_CheckedChanged(object sender, EventArgs e)
        {
            // Both enable and visibility depend on either sign box, so clearing one box keeps the
            // button while the other is still checked.
            btnSet.Enabled = CkFCLIN.Checked || CkFCDIN.Checked;
            this.btnSet.Visible = CkFCLIN.Checked || CkFCDIN.Checked;
        }

        /// <summary>
        /// The subset selector and label follow CkFCDIN only. The Set button stays visible while
        /// either sign box is checked.
        /// </summary>
        private void CkFCDIN_CheckedChanged(object sender, EventArgs e)
        {
            // Enabled is set true whatever the state. The visibility set below is what hides the
            // button when both boxes are cleared.
            btnSet.Enabled = true;
            CkFCLIN.Enabled = true;
            this.lblSubSet.Visible = CkFCDIN.Checked;
            this.btnSet.Visible = CkFCLIN.Checked || CkFCDIN.Checked;
            this.cmbSubSet.Visible = CkFCDIN.Checked;
        }

        private void frmHydroTurb_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Shows help for this dialog.
            CommonLib.ShowHelp(this);
        }

        private void frmHydroTurb_HelpRequested(object sender, HelpEventArgs e)
        {
            // The sender is cast to Control, so this handler assumes it is attached to a control,
            // as it is to the form itself.
            Control ctl = (Control)sender;
            // Help is shown for the whole dialog, whichever control has focus.
            CommonLib.ShowHelp(this);
            // Marking the event handled stops it from passing on to parent controls.
            e.Handled = true;
        }

        /// <summary>
        /// Forcing stability outside ISTRAN disables the ramp option and exposes the AVO map
        /// editor.
        /// </summary>
        private void cbState3_CheckedChanged(object sender, EventArgs e)
        {
            // cbState3 is not loaded or saved by SetControls or GetControls. It only drives these
            // two controls.
            this.cbState.Enabled = !cbState3.Checked;
            // The AVO map button appears only while this box is checked. The designer starts it
            // hidden.
            openSubgrid.Visible = cbState3.Checked;
        }

        /// <summary>
        /// Same lazy create-and-replace pattern as btnSet_Click, applied to MapAVO.
        /// </summary>
        private void openSubgrid_Click(object sender, EventArgs e)
        {
            // MapAVO follows the same rules as MapAHO: it is created as Grid.LC zeros, changed
            // only on OK, and the change is kept even if the dialog is cancelled.
            EVRALIX.EFDC.HydrodynamicModule hm = m_model.HydroModule;

            if (hm.MapAVO == null)
                hm.MapAVO = new float[m_model.Grid.LC];

            frmInterp2D frmCalib = new frmInterp2D(m_model.Grid, hm.MapAVO);
            frmCalib.Text = string.Format("{0} - {1}", EVRALIX.EFDC.Constants.InterpolationFormTitle, "AVO");

            EVRALIX.Utilities.SetControlCenter(this, frmCalib);

            if (frmCalib.ShowDialog(this) == DialogResult.OK)
                hm.MapAVO = frmCalib.Results;
            frmCalib.Dispose();
        }

        private void tbFCLIN_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// With the ramp option on, the secondary-current and background-profile choices are
        /// locked. They are still written back from their current selections.
        /// </summary>
        private void cbState_CheckedChanged(object sender, EventArgs e)
        {
            // The locked combos are still saved from whatever they show.
            cmbSecondaryCurrents.Enabled = !cbState.Checked;
            cmbAVKFIN.Enabled = !cbState.Checked;
        }

        private void label29_Click(object sender, EventArgs e)
        {
        }

        private void label9_Click(object sender, EventArgs e)
        {
        }

        private void label8_Click(object sender, EventArgs e)
        {
        }

        private void label7_Click(object sender, EventArgs e)
        {
        }

        private void label13_Click(object sender, EventArgs e)
        {
        }

        private void lblCellCount_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds only the tooltip here, so disposing it releases that tooltip. The
            // child controls are disposed by the base Form.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region "Windows Form Designer generated code"
        private System.Windows.Forms.TabControl tabTurb;
        private System.Windows.Forms.TabPage tabMain;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Drives ISAVBMN and whether GetControls compares the maximum and starting coefficients.
        /// </summary>
        private System.Windows.Forms.CheckBox cbState2;
        private System.Windows.Forms.TextBox tbCBFIN;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbCVFIN;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// Its checked state is the inverse of AVCON, and it locks the secondary-current and
        /// background-profile combos.
        /// </summary>
        private System.Windows.Forms.CheckBox cbState;
        private System.Windows.Forms.TextBox tbCBin;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbCVin;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cmbSecondaryCurrents;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.TextBox tbHDRY;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox tbFCDWIN;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox tbFCLIN;
        private System.Windows.Forms.Label label32;
        /// <summary>
        /// Item order maps directly to ISHDMF, and EFDC_GVC models fold items 2 to 4 into code 2.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbCstomFile;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TabPage tabTurbulence;
        private System.Windows.Forms.GroupBox groupBox27;
        private System.Windows.Forms.ComboBox cmbAVKFIN;
        private System.Windows.Forms.ComboBox cmbDRAGMOD;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.CheckBox ckCustom;
        private System.Windows.Forms.TextBox tbDPmin;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox tbCVKC;
        private System.Windows.Forms.ComboBox cmbSLIN;
        private System.Windows.Forms.Label lblSLIN;
        private System.Windows.Forms.TabPage tabDrag;
        private System.Windows.Forms.GroupBox groupBox24;
        private System.Windows.Forms.TextBox tbCTURB1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbT5snd;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox tbT4snd;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbT3snd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbT2snd;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbT1snd;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox tbCTURB2;
        private System.Windows.Forms.TextBox tbVRmax;
        private System.Windows.Forms.TextBox tbDPlim;
        private System.Windows.Forms.TextBox tbHPmin;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label lblHPmin;
        private System.Windows.Forms.Label lblCVKC;
        private System.Windows.Forms.GroupBox groupBox29;
        private System.Windows.Forms.ComboBox cmbCKCOR;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox tbCKYS;
        private System.Windows.Forms.Label lblCKYS;
        private System.Windows.Forms.TextBox tbCKXS;
        private System.Windows.Forms.Label lblCKXS;
        private System.Windows.Forms.TextBox tbCKUVS;
        private System.Windows.Forms.TextBox tbCKVVS;
        private System.Windows.Forms.TextBox tbCKUS;
        private System.Windows.Forms.TextBox tbCKUVF;
        private System.Windows.Forms.Label lblCKUVS;
        private System.Windows.Forms.Label lblCKVVS;
        private System.Windows.Forms.Label lblCKVVF;
        private System.Windows.Forms.Label lblCKUS;
        private System.Windows.Forms.Label lblCKUVF;
        private System.Windows.Forms.Label lblCKUF;
        private System.Windows.Forms.TextBox tbCKVVF;
        private System.Windows.Forms.TextBox tbCKUF;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox grpSubset;
        private System.Windows.Forms.Button btnAssignSubsetFile;
        /// <summary>
        /// Drives ISEVER, the file button and whether the count shows marked cells or all cells.
        /// </summary>
        private System.Windows.Forms.CheckBox ckCustomFile;
        private System.Windows.Forms.Label lblCellCount;
        private System.Windows.Forms.TextBox tbCstomFile;
        /// <summary>
        /// Read-only. Only UpdateCellCount writes it.
        /// </summary>
        private System.Windows.Forms.TextBox tbCellCount;
        /// <summary>
        /// Holds the sign of AHD. The text box holds the magnitude, or the signed value right after
        /// loading.
        /// </summary>
        private System.Windows.Forms.CheckBox CkFCDIN;
        /// <summary>
        /// Holds the sign of AHO, and the text box holds the magnitude.
        /// </summary>
        private System.Windows.Forms.CheckBox CkFCLIN;
        private System.Windows.Forms.TextBox tbXYRAT;
        private System.Windows.Forms.Label lblXYRatio;
        /// <summary>
        /// Opens the map editor for the map chosen in cmbSubSet. It is shown only while a sign box
        /// is checked.
        /// </summary>
        private System.Windows.Forms.Button btnSet;
        /// <summary>
        /// Offers two items: index 0 picks MapAHO and index 1 picks MapAHD.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbSubSet;
        private System.Windows.Forms.Label lblSubSet;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox cbState3;
        private System.Windows.Forms.Button openSubgrid;
        private System.Windows.Forms.TextBox tbCKYS2;
        private System.Windows.Forms.Label lblCKYS2;

        /// <summary>
        /// Builds the three tabs, the subset group and the OK and Cancel buttons. OK is the accept
        /// button, and both buttons close the dialog through their DialogResult. Layout is
        /// suspended until every control has been added. The text-box defaults set here are what a
        /// form built without a model shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabTurb = new System.Windows.Forms.TabControl();
            this.tabMain = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbState2 = new System.Windows.Forms.CheckBox();
            this.tbCBFIN = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbCVFIN = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbState = new System.Windows.Forms.CheckBox();
            this.openSubgrid = new System.Windows.Forms.Button();
            this.tbCBin = new System.Windows.Forms.TextBox();
            this.cbState3 = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbCVin = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbSecondaryCurrents = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cmbSubSet = new System.Windows.Forms.ComboBox();
            this.btnSet = new System.Windows.Forms.Button();
            this.CkFCDIN = new System.Windows.Forms.CheckBox();
            this.CkFCLIN = new System.Windows.Forms.CheckBox();
            this.tbXYRAT = new System.Windows.Forms.TextBox();
            this.lblXYRatio = new System.Windows.Forms.Label();
            this.tbHDRY = new System.Windows.Forms.TextBox();
            this.lblSubSet = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.tbFCDWIN = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.tbFCLIN = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.cmbCstomFile = new System.Windows.Forms.ComboBox();
            this.label33 = new System.Windows.Forms.Label();
            this.tabTurbulence = new System.Windows.Forms.TabPage();
            this.groupBox24 = new System.Windows.Forms.GroupBox();
            this.tbCTURB1 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbT5snd = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.tbT4snd = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbT3snd = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbT2snd = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbT1snd = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.tbCTURB2 = new System.Windows.Forms.TextBox();
            this.tbVRmax = new System.Windows.Forms.TextBox();
            this.tbDPlim = new System.Windows.Forms.TextBox();
            this.tbHPmin = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.lblHPmin = new System.Windows.Forms.Label();
            this.lblCVKC = new System.Windows.Forms.Label();
            this.tbDPmin = new System.Windows.Forms.TextBox();
            this.ckCustom = new System.Windows.Forms.CheckBox();
            this.tbCVKC = new System.Windows.Forms.TextBox();
            this.groupBox27 = new System.Windows.Forms.GroupBox();
            this.cmbAVKFIN = new System.Windows.Forms.ComboBox();
            this.cmbDRAGMOD = new System.Windows.Forms.ComboBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.cmbSLIN = new System.Windows.Forms.ComboBox();
            this.lblSLIN = new System.Windows.Forms.Label();
            this.tabDrag = new System.Windows.Forms.TabPage();
            this.groupBox29 = new System.Windows.Forms.GroupBox();
            this.cmbCKCOR = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.tbCKYS = new System.Windows.Forms.TextBox();
            this.lblCKYS = new System.Windows.Forms.Label();
            this.tbCKXS = new System.Windows.Forms.TextBox();
            this.lblCKXS = new System.Windows.Forms.Label();
            this.tbCKUVS = new System.Windows.Forms.TextBox();
            this.tbCKVVS = new System.Windows.Forms.TextBox();
            this.tbCKUS = new System.Windows.Forms.TextBox();
            this.tbCKUVF = new System.Windows.Forms.TextBox();
            this.lblCKUVS = new System.Windows.Forms.Label();
            this.lblCKVVS = new System.Windows.Forms.Label();
            this.lblCKVVF = new System.Windows.Forms.Label();
            this.lblCKUS = new System.Windows.Forms.Label();
            this.lblCKUVF = new System.Windows.Forms.Label();
            this.lblCKUF = new System.Windows.Forms.Label();
            this.tbCKVVF = new System.Windows.Forms.TextBox();
            this.tbCKUF = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grpSubset = new System.Windows.Forms.GroupBox();
            this.tbCellCount = new System.Windows.Forms.TextBox();
            this.btnAssignSubsetFile = new System.Windows.Forms.Button();
            this.ckCustomFile = new System.Windows.Forms.CheckBox();
            this.lblCellCount = new System.Windows.Forms.Label();
            this.tbCstomFile = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblCKYS2 = new System.Windows.Forms.Label();
            this.tbCKYS2 = new System.Windows.Forms.TextBox();
            this.tabTurb.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.tabTurbulence.SuspendLayout();
            this.groupBox24.SuspendLayout();
            this.groupBox27.SuspendLayout();
            this.tabDrag.SuspendLayout();
            this.groupBox29.SuspendLayout();
            this.grpSubset.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabTurb
            // 
            this.tabTurb.Controls.Add(this.tabMain);
            this.tabTurb.Controls.Add(this.tabTurbulence);
            this.tabTurb.Controls.Add(this.tabDrag);
            this.tabTurb.Location = new System.Drawing.Point(12, 12);
            this.tabTurb.Name = "tabTurb";
            this.tabTurb.SelectedIndex = 0;
            this.tabTurb.Size = new System.Drawing.Size(638, 402);
            this.tabTurb.TabIndex = 0;
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.groupBox1);
            this.tabMain.Controls.Add(this.groupBox3);
            this.tabMain.Controls.Add(this.groupBox4);
            this.tabMain.Location = new System.Drawing.Point(4, 22);
            this.tabMain.Name = "tabMain";
            this.tabMain.Padding = new System.Windows.Forms.Padding(3);
            this.tabMain.Size = new System.Drawing.Size(630, 376);
            this.tabMain.TabIndex = 0;
            this.tabMain.Text = "Hydrodynamic";
            this.tabMain.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbState2);
            this.groupBox1.Controls.Add(this.tbCBFIN);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.tbCVFIN);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Location = new System.Drawing.Point(6, 293);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(618, 76);
            this.groupBox1.TabIndex = 25;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Secondary Variable Bottom Shear (C_a) (Only with ISTOP = 0)";
            // 
            // cbState2
            // 
            this.cbState2.AutoSize = true;
            this.cbState2.Location = new System.Drawing.Point(483, 19);
            this.cbState2.Name = "cbState2";
            this.cbState2.Size = new System.Drawing.Size(97, 17);
            this.cbState2.TabIndex = 30;
            this.cbState2.Text = "Ramp Over Run";
            this.cbState2.UseVisualStyleBackColor = true;
            // 
            // tbCBFIN
            // 
            this.tbCBFIN.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCBFIN.Location = new System.Drawing.Point(281, 45);
            this.tbCBFIN.Name = "tbCBFIN";
            this.tbCBFIN.Size = new System.Drawing.Size(100, 20);
            this.tbCBFIN.TabIndex = 29;
            this.tbCBFIN.Text = "1.0";
            this.tbCBFIN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label13
            // 
            this.label13.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.label13.Location = new System.Drawing.Point(6, 45);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(272, 20);
            this.label13.TabIndex = 28;
            this.label13.Text = "Maximum Bottom Shear Stress Coefficient";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label13.Click += new System.EventHandler(this.label13_Click);
            // 
            // tbCVFIN
            // 
            this.tbCVFIN.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCVFIN.Location = new System.Drawing.Point(281, 19);
            this.tbCVFIN.Name = "tbCVFIN";
            this.tbCVFIN.Size = new System.Drawing.Size(100, 20);
            this.tbCVFIN.TabIndex = 27;
            this.tbCVFIN.Text = "1.0";
            this.tbCVFIN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label7
            // 
            this.label7.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.label7.Location = new System.Drawing.Point(3, 19);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(275, 20);
            this.label7.TabIndex = 26;
            this.label7.Text = "Maximum Background Turbulent Viscosity";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label7.Click += new System.EventHandler(this.label7_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbState);
            this.groupBox3.Controls.Add(this.openSubgrid);
            this.groupBox3.Controls.Add(this.tbCBin);
            this.groupBox3.Controls.Add(this.cbState3);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.tbCVin);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.cmbSecondaryCurrents);
            this.groupBox3.Controls.Add(this.label29);
            this.groupBox3.Location = new System.Drawing.Point(6, 191);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(618, 100);
            this.groupBox3.TabIndex = 15;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Bottom Velocity, Shear Stress and Secondary Circulation";
            // 
            // cbState
            // 
            this.cbState.AutoSize = true;
            this.cbState.Location = new System.Drawing.Point(484, 22);
            this.cbState.Name = "cbState";
            this.cbState.Size = new System.Drawing.Size(90, 17);
            this.cbState.TabIndex = 18;
            this.cbState.Text = "Ramp Option";
            this.cbState.UseVisualStyleBackColor = true;
            this.cbState.CheckedChanged += new System.EventHandler(this.cbState_CheckedChanged);
            // 
            // openSubgrid
            // 
            this.openSubgrid.Location = new System.Drawing.Point(484, 70);
            this.openSubgrid.Name = "openSubgrid";
            this.openSubgrid.Size = new System.Drawing.Size(60, 23);
            this.openSubgrid.TabIndex = 24;
            this.openSubgrid.UseVisualStyleBackColor = true;
            this.openSubgrid.Visible = false;
            this.openSubgrid.Click += new System.EventHandler(this.openSubgrid_Click);
            // 
            // tbCBin
            // 
            this.tbCBin.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCBin.Location = new System.Drawing.Point(281, 73);
            this.tbCBin.Name = "tbCBin";
            this.tbCBin.Size = new System.Drawing.Size(100, 20);
            this.tbCBin.TabIndex = 23;
            this.tbCBin.Text = "0.07";
            this.tbCBin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // cbState3
            // 
            this.cbState3.AutoSize = true;
            this.cbState3.Location = new System.Drawing.Point(484, 47);
            this.cbState3.Name = "cbState3";
            this.cbState3.Size = new System.Drawing.Size(102, 17);
            this.cbState3.TabIndex = 21;
            this.cbState3.Text = "Satbility Forced Outside ISTRAN";
            this.cbState3.UseVisualStyleBackColor = true;
            this.cbState3.CheckedChanged += new System.EventHandler(this.cbState3_CheckedChanged);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(7, 73);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(271, 20);
            this.label8.TabIndex = 22;
            this.label8.Text = "Starting Bottom Shear Stress Coefficient";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // 
            // tbCVin
            // 
            this.tbCVin.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCVin.Location = new System.Drawing.Point(281, 47);
            this.tbCVin.Name = "tbCVin";
            this.tbCVin.Size = new System.Drawing.Size(100, 20);
            this.tbCVin.TabIndex = 20;
            this.tbCVin.Text = "0.0";
            this.tbCVin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(12, 47);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(266, 20);
            this.label9.TabIndex = 19;
            this.label9.Text = "Relative Background Turbulent Viscosity";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label9.Click += new System.EventHandler(this.label9_Click);
            // 
            // cmbSecondaryCurrents
            // 
            this.cmbSecondaryCurrents.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSecondaryCurrents.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.cmbSecondaryCurrents.FormattingEnabled = true;
            this.cmbSecondaryCurrents.Items.AddRange(new object[] {
            "0 - Reset to Defaults",
            "1 - MIKE ZERO Default AVKB and ABKV",
            "2 - Initial DELT Based for Considerations of Temporal Discretization"});
            this.cmbSecondaryCurrents.Location = new System.Drawing.Point(281, 19);
            this.cmbSecondaryCurrents.Name = "cmbSecondaryCurrents";
            this.cmbSecondaryCurrents.Size = new System.Drawing.Size(165, 21);
            this.cmbSecondaryCurrents.TabIndex = 17;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(105, 19);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(173, 20);
            this.label29.TabIndex = 16;
            this.label29.Text = "Turbulence Kinematic Viscosity";
            this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label29.Click += new System.EventHandler(this.label29_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cmbSubSet);
            this.groupBox4.Controls.Add(this.btnSet);
            this.groupBox4.Controls.Add(this.CkFCDIN);
            this.groupBox4.Controls.Add(this.CkFCLIN);
            this.groupBox4.Controls.Add(this.tbXYRAT);
            this.groupBox4.Controls.Add(this.lblXYRatio);
            this.groupBox4.Controls.Add(this.tbHDRY);
            this.groupBox4.Controls.Add(this.lblSubSet);
            this.groupBox4.Controls.Add(this.label10);
            this.groupBox4.Controls.Add(this.tbFCDWIN);
            this.groupBox4.Controls.Add(this.label31);
            this.groupBox4.Controls.Add(this.tbFCLIN);
            this.groupBox4.Controls.Add(this.label32);
            this.groupBox4.Controls.Add(this.cmbCstomFile);
            this.groupBox4.Controls.Add(this.label33);
            this.groupBox4.Location = new System.Drawing.Point(6, 6);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(618, 186);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Secondary Currents";
            // 
            // cmbSubSet
            // 
            this.cmbSubSet.FormattingEnabled = true;
            this.cmbSubSet.Items.AddRange(new object[] {
            "AHO",
            "AHD"});
            this.cmbSubSet.Location = new System.Drawing.Point(378, 98);
            this.cmbSubSet.Name = "cmbSubSet";
            this.cmbSubSet.Size = new System.Drawing.Size(100, 21);
            this.cmbSubSet.TabIndex = 9;
            this.cmbSubSet.Visible = false;
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(484, 97);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(60, 23);
            this.btnSet.TabIndex = 10;
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Visible = false;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // CkFCDIN
            // 
            this.CkFCDIN.AutoSize = true;
            this.CkFCDIN.Location = new System.Drawing.Point(484, 73);
            this.CkFCDIN.Name = "CkFCDIN";
            this.CkFCDIN.Size = new System.Drawing.Size(102, 17);
            this.CkFCDIN.TabIndex = 7;
            this.CkFCDIN.Text = "This is Odd";
            this.CkFCDIN.UseVisualStyleBackColor = true;
            this.CkFCDIN.CheckedChanged += new System.EventHandler(this.CkFCDIN_CheckedChanged);
            // 
            // CkFCLIN
            // 
            this.CkFCLIN.AutoSize = true;
            this.CkFCLIN.Location = new System.Drawing.Point(484, 47);
            this.CkFCLIN.Name = "CkFCLIN";
            this.CkFCLIN.Size = new System.Drawing.Size(89, 17);
            this.CkFCLIN.TabIndex = 4;
            this.toolTip1.SetToolTip(this.CkFCLIN, "The Negative Value of AHO off Shoreline to Activate this Set");
            this.CkFCLIN.UseVisualStyleBackColor = true;
            this.CkFCLIN.CheckedChanged += new System.EventHandler(this.CkFCLIN_CheckedChanged);
            // 
            // tbXYRAT
            // 
            this.tbXYRAT.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbXYRAT.Location = new System.Drawing.Point(378, 151);
            this.tbXYRAT.Name = "tbXYRAT";
            this.tbXYRAT.Size = new System.Drawing.Size(100, 20);
            this.tbXYRAT.TabIndex = 14;
            this.tbXYRAT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblXYRatio
            // 
            this.lblXYRatio.Location = new System.Drawing.Point(80, 151);
            this.lblXYRatio.Name = "lblXYRatio";
            this.lblXYRatio.Size = new System.Drawing.Size(292, 20);
            this.lblXYRatio.TabIndex = 13;
            this.lblXYRatio.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbHDRY
            // 
            this.tbHDRY.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbHDRY.Location = new System.Drawing.Point(378, 125);
            this.tbHDRY.Name = "tbHDRY";
            this.tbHDRY.Size = new System.Drawing.Size(100, 20);
            this.tbHDRY.TabIndex = 12;
            this.tbHDRY.Text = "0.01";
            this.tbHDRY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblSubSet
            // 
            this.lblSubSet.Location = new System.Drawing.Point(211, 98);
            this.lblSubSet.Name = "lblSubSet";
            this.lblSubSet.Size = new System.Drawing.Size(161, 20);
            this.lblSubSet.TabIndex = 8;
            this.lblSubSet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSubSet.Visible = false;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(140, 125);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(232, 20);
            this.label10.TabIndex = 11;
            this.label10.Text = "Depth to Implement Secondary Flow";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbFCDWIN
            // 
            this.tbFCDWIN.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbFCDWIN.Location = new System.Drawing.Point(378, 71);
            this.tbFCDWIN.Name = "tbFCDWIN";
            this.tbFCDWIN.Size = new System.Drawing.Size(100, 20);
            this.tbFCDWIN.TabIndex = 6;
            this.tbFCDWIN.Text = "1.0";
            this.tbFCDWIN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(4, 71);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(368, 20);
            this.label31.TabIndex = 5;
            this.label31.Text = "Cos( AHD ) Weighting or Eddy Viscosity Dispersion Coefficient";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbFCLIN
            // 
            this.tbFCLIN.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbFCLIN.Location = new System.Drawing.Point(378, 45);
            this.tbFCLIN.Name = "tbFCLIN";
            this.tbFCLIN.Size = new System.Drawing.Size(100, 20);
            this.tbFCLIN.TabIndex = 3;
            this.tbFCLIN.Text = "1.0";
            this.tbFCLIN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tbFCLIN.TextChanged += new System.EventHandler(this.tbFCLIN_TextChanged);
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(6, 45);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(366, 20);
            this.label32.TabIndex = 2;
            this.label32.Text = "Cos( AHO ) Weighting or Eddy Viscosity Dispersion Coefficient";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCstomFile
            // 
            this.cmbCstomFile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCstomFile.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.cmbCstomFile.FormattingEnabled = true;
            this.cmbCstomFile.Items.AddRange(new object[] {
            "0 - None",
            "1 - CUSTM.INP HRDMS+EROUS",
            "2 - CSTM.INP UVHSS+SUV+SUVH",
            "3 - CSTM.INP DTHUV+UVSUB",
            "4 - CSTM.INP SGS"});
            this.cmbCstomFile.Location = new System.Drawing.Point(143, 18);
            this.cmbCstomFile.Name = "cmbCstomFile";
            this.cmbCstomFile.Size = new System.Drawing.Size(335, 21);
            this.cmbCstomFile.TabIndex = 1;
            this.cmbCstomFile.SelectedIndexChanged += new System.EventHandler(this.cmbCstomFile_SelectedIndexChanged);
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(41, 18);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(96, 20);
            this.label33.TabIndex = 0;
            this.label33.Text = "Implementation";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabTurbulence
            // 
            this.tabTurbulence.Controls.Add(this.groupBox24);
            this.tabTurbulence.Controls.Add(this.groupBox27);
            this.tabTurbulence.Location = new System.Drawing.Point(4, 22);
            this.tabTurbulence.Name = "tabTurbulence";
            this.tabTurbulence.Padding = new System.Windows.Forms.Padding(3);
            this.tabTurbulence.Size = new System.Drawing.Size(630, 376);
            this.tabTurbulence.TabIndex = 1;
            this.tabTurbulence.Text = "Subgrid Hydrodynamics";
            this.tabTurbulence.UseVisualStyleBackColor = true;
            // 
            // groupBox24
            // 
            this.groupBox24.Controls.Add(this.tbCTURB1);
            this.groupBox24.Controls.Add(this.label5);
            this.groupBox24.Controls.Add(this.tbT5snd);
            this.groupBox24.Controls.Add(this.label35);
            this.groupBox24.Controls.Add(this.tbT4snd);
            this.groupBox24.Controls.Add(this.label3);
            this.groupBox24.Controls.Add(this.tbT3snd);
            this.groupBox24.Controls.Add(this.label2);
            this.groupBox24.Controls.Add(this.tbT2snd);
            this.groupBox24.Controls.Add(this.label1);
            this.groupBox24.Controls.Add(this.tbT1snd);
            this.groupBox24.Controls.Add(this.label34);
            this.groupBox24.Controls.Add(this.tbCTURB2);
            this.groupBox24.Controls.Add(this.tbVRmax);
            this.groupBox24.Controls.Add(this.tbDPlim);
            this.groupBox24.Controls.Add(this.tbHPmin);
            this.groupBox24.Controls.Add(this.label6);
            this.groupBox24.Controls.Add(this.label36);
            this.groupBox24.Controls.Add(this.label40);
            this.groupBox24.Controls.Add(this.label37);
            this.groupBox24.Controls.Add(this.lblHPmin);
            this.groupBox24.Controls.Add(this.lblCVKC);
            this.groupBox24.Controls.Add(this.tbDPmin);
            this.groupBox24.Controls.Add(this.ckCustom);
            this.groupBox24.Controls.Add(this.tbCVKC);
            this.groupBox24.Location = new System.Drawing.Point(11, 155);
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.Size = new System.Drawing.Size(610, 180);
            this.groupBox24.TabIndex = 38;
            this.groupBox24.TabStop = false;
            this.groupBox24.Text = "Submerged Structures";
            // 
            // tbCTURB1
            // 
            this.tbCTURB1.Enabled = false;
            this.tbCTURB1.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCTURB1.Location = new System.Drawing.Point(521, 147);
            this.tbCTURB1.Name = "tbCTURB1";
            this.tbCTURB1.Size = new System.Drawing.Size(72, 20);
            this.tbCTURB1.TabIndex = 62;
            this.tbCTURB1.Text = "0.002";
            this.tbCTURB1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(414, 147);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(104, 20);
            this.label5.TabIndex = 61;
            this.label5.Text = "CBTURB1 =";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbT5snd
            // 
            this.tbT5snd.Enabled = false;
            this.tbT5snd.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbT5snd.Location = new System.Drawing.Point(521, 121);
            this.tbT5snd.Name = "tbT5snd";
            this.tbT5snd.Size = new System.Drawing.Size(72, 20);
            this.tbT5snd.TabIndex = 58;
            this.tbT5snd.Text = "0.00001";
            this.tbT5snd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(414, 121);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(104, 20);
            this.label35.TabIndex = 57;
            this.label35.Text = "T5 =";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbT4snd
            // 
            this.tbT4snd.Enabled = false;
            this.tbT4snd.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbT4snd.Location = new System.Drawing.Point(521, 95);
            this.tbT4snd.Name = "tbT4snd";
            this.tbT4snd.Size = new System.Drawing.Size(72, 20);
            this.tbT4snd.TabIndex = 54;
            this.tbT4snd.Text = "0.001";
            this.tbT4snd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(414, 95);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(104, 20);
            this.label3.TabIndex = 53;
            this.label3.Text = "T4 =";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbT3snd
            // 
            this.tbT3snd.Enabled = false;
            this.tbT3snd.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbT3snd.Location = new System.Drawing.Point(521, 69);
            this.tbT3snd.Name = "tbT3snd";
            this.tbT3snd.Size = new System.Drawing.Size(72, 20);
            this.tbT3snd.TabIndex = 50;
            this.tbT3snd.Text = "1.0";
            this.tbT3snd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(414, 69);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 20);
            this.label2.TabIndex = 49;
            this.label2.Text = "T3 =";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbT2snd
            // 
            this.tbT2snd.Enabled = false;
            this.tbT2snd.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbT2snd.Location = new System.Drawing.Point(521, 43);
            this.tbT2snd.Name = "tbT2snd";
            this.tbT2snd.Size = new System.Drawing.Size(72, 20);
            this.tbT2snd.TabIndex = 46;
            this.tbT2snd.Text = "1.0";
            this.tbT2snd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(414, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 20);
            this.label1.TabIndex = 26;
            this.label1.Text = "T2 =";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbT1snd
            // 
            this.tbT1snd.Enabled = false;
            this.tbT1snd.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbT1snd.Location = new System.Drawing.Point(521, 17);
            this.tbT1snd.Name = "tbT1snd";
            this.tbT1snd.Size = new System.Drawing.Size(72, 20);
            this.tbT1snd.TabIndex = 43;
            this.tbT1snd.Text = "1.0";
            this.tbT1snd.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(414, 17);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(104, 20);
            this.label34.TabIndex = 42;
            this.label34.Text = "T1 =";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbCTURB2
            // 
            this.tbCTURB2.Enabled = false;
            this.tbCTURB2.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCTURB2.Location = new System.Drawing.Point(339, 147);
            this.tbCTURB2.Name = "tbCTURB2";
            this.tbCTURB2.Size = new System.Drawing.Size(72, 20);
            this.tbCTURB2.TabIndex = 60;
            this.tbCTURB2.Text = "0.0";
            this.tbCTURB2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbVRmax
            // 
            this.tbVRmax.Enabled = false;
            this.tbVRmax.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbVRmax.Location = new System.Drawing.Point(339, 121);
            this.tbVRmax.Name = "tbVRmax";
            this.tbVRmax.Size = new System.Drawing.Size(72, 20);
            this.tbVRmax.TabIndex = 56;
            this.tbVRmax.Text = "0.0";
            this.tbVRmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbDPlim
            // 
            this.tbDPlim.Enabled = false;
            this.tbDPlim.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbDPlim.Location = new System.Drawing.Point(339, 95);
            this.tbDPlim.Name = "tbDPlim";
            this.tbDPlim.Size = new System.Drawing.Size(72, 20);
            this.tbDPlim.TabIndex = 52;
            this.tbDPlim.Text = "0.0";
            this.tbDPlim.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbHPmin
            // 
            this.tbHPmin.Enabled = false;
            this.tbHPmin.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbHPmin.Location = new System.Drawing.Point(339, 69);
            this.tbHPmin.Name = "tbHPmin";
            this.tbHPmin.Size = new System.Drawing.Size(72, 20);
            this.tbHPmin.TabIndex = 48;
            this.tbHPmin.Text = "0.0";
            this.tbHPmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(87, 147);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(249, 20);
            this.label6.TabIndex = 59;
            this.label6.Text = "Submerged Structure Relative Turb.(Max=";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(84, 121);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(252, 20);
            this.label36.TabIndex = 55;
            this.label36.Text = "Sub-Grid Scale Turbulence Max Coef=>";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(18, 43);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(318, 20);
            this.label40.TabIndex = 44;
            this.label40.Text = "Density Stratification Turbulence(Pmin=";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(81, 95);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(255, 20);
            this.label37.TabIndex = 51;
            this.label37.Text = "Max Drag Coef=";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblHPmin
            // 
            this.lblHPmin.Location = new System.Drawing.Point(3, 69);
            this.lblHPmin.Name = "lblHPmin";
            this.lblHPmin.Size = new System.Drawing.Size(333, 20);
            this.lblHPmin.TabIndex = 47;
            this.lblHPmin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCVKC
            // 
            this.lblCVKC.Location = new System.Drawing.Point(114, 17);
            this.lblCVKC.Name = "lblCVKC";
            this.lblCVKC.Size = new System.Drawing.Size(222, 20);
            this.lblCVKC.TabIndex = 40;
            this.lblCVKC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbDPmin
            // 
            this.tbDPmin.Enabled = false;
            this.tbDPmin.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbDPmin.Location = new System.Drawing.Point(339, 43);
            this.tbDPmin.Name = "tbDPmin";
            this.tbDPmin.Size = new System.Drawing.Size(72, 20);
            this.tbDPmin.TabIndex = 45;
            this.tbDPmin.Text = "0.0";
            this.tbDPmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ckCustom
            // 
            this.ckCustom.AutoSize = true;
            this.ckCustom.Location = new System.Drawing.Point(15, 18);
            this.ckCustom.Name = "ckCustom";
            this.ckCustom.Size = new System.Drawing.Size(57, 17);
            this.ckCustom.TabIndex = 39;
            this.ckCustom.Text = "Custom";
            this.ckCustom.UseVisualStyleBackColor = true;
            this.ckCustom.CheckedChanged += new System.EventHandler(this.ckCustom_CheckedChanged);
            // 
            // tbCVKC
            // 
            this.tbCVKC.Enabled = false;
            this.tbCVKC.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCVKC.Location = new System.Drawing.Point(339, 17);
            this.tbCVKC.Name = "tbCVKC";
            this.tbCVKC.Size = new System.Drawing.Size(72, 20);
            this.tbCVKC.TabIndex = 41;
            this.tbCVKC.Text = "0.0";
            this.tbCVKC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBox27
            // 
            this.groupBox27.Controls.Add(this.cmbAVKFIN);
            this.groupBox27.Controls.Add(this.cmbDRAGMOD);
            this.groupBox27.Controls.Add(this.label43);
            this.groupBox27.Controls.Add(this.label42);
            this.groupBox27.Controls.Add(this.cmbSLIN);
            this.groupBox27.Controls.Add(this.lblSLIN);
            this.groupBox27.Location = new System.Drawing.Point(11, 6);
            this.groupBox27.Name = "groupBox27";
            this.groupBox27.Size = new System.Drawing.Size(610, 129);
            this.groupBox27.TabIndex = 31;
            this.groupBox27.TabStop = false;
            this.groupBox27.Text = "Depth Minimums";
            // 
            // cmbAVKFIN
            // 
            this.cmbAVKFIN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAVKFIN.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.cmbAVKFIN.FormattingEnabled = true;
            this.cmbAVKFIN.Items.AddRange(new object[] {
            "Version<7.3, Compromise Approach: Profile From Max QQL",
            "Version 7.3,Asymptotic Profile for Lower Part",
            "Model Run Time Test Value from",
            "Option 4"});
            this.cmbAVKFIN.Location = new System.Drawing.Point(259, 90);
            this.cmbAVKFIN.Name = "cmbAVKFIN";
            this.cmbAVKFIN.Size = new System.Drawing.Size(316, 21);
            this.cmbAVKFIN.TabIndex = 37;
            // 
            // cmbDRAGMOD
            // 
            this.cmbDRAGMOD.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDRAGMOD.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.cmbDRAGMOD.FormattingEnabled = true;
            this.cmbDRAGMOD.Items.AddRange(new object[] {
            "Original Modified Law of the Wall TMC 2002",
            "Specialized for Shallow Water",
            "Option 3"});
            this.cmbDRAGMOD.Location = new System.Drawing.Point(259, 57);
            this.cmbDRAGMOD.Name = "cmbDRAGMOD";
            this.cmbDRAGMOD.Size = new System.Drawing.Size(316, 21);
            this.cmbDRAGMOD.TabIndex = 35;
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(7, 57);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(248, 20);
            this.label43.TabIndex = 34;
            this.label43.Text = "Near Surface and Bottom Shear Profile";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(8, 90);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(247, 20);
            this.label42.TabIndex = 36;
            this.label42.Text = "Background Turbulence Profile in Model:";
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbSLIN
            // 
            this.cmbSLIN.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSLIN.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.cmbSLIN.FormattingEnabled = true;
            this.cmbSLIN.Items.AddRange(new object[] {
            "Version<5.3,Standard but A/Cs/2.83 Sub-Grid Turbulen",
            "2 For No Sub-Grid Vortex Mixing Considerations",
            "Dolations for Y* > 60, log layer x = u*, Re>750 Log-law Layer Offsets"});
            this.cmbSLIN.Location = new System.Drawing.Point(259, 25);
            this.cmbSLIN.Name = "cmbSLIN";
            this.cmbSLIN.Size = new System.Drawing.Size(316, 21);
            this.cmbSLIN.TabIndex = 33;
            // 
            // lblSLIN
            // 
            this.lblSLIN.Location = new System.Drawing.Point(11, 25);
            this.lblSLIN.Name = "lblSLIN";
            this.lblSLIN.Size = new System.Drawing.Size(244, 20);
            this.lblSLIN.TabIndex = 32;
            this.lblSLIN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabDrag
            // 
            this.tabDrag.Controls.Add(this.groupBox29);
            this.tabDrag.Location = new System.Drawing.Point(4, 22);
            this.tabDrag.Name = "tabDrag";
            this.tabDrag.Padding = new System.Windows.Forms.Padding(3);
            this.tabDrag.Size = new System.Drawing.Size(630, 376);
            this.tabDrag.TabIndex = 2;
            this.tabDrag.Text = "Drag";
            this.tabDrag.UseVisualStyleBackColor = true;
            // 
            // groupBox29
            // 
            this.groupBox29.Controls.Add(this.cmbCKCOR);
            this.groupBox29.Controls.Add(this.label17);
            this.groupBox29.Controls.Add(this.tbCKYS2);
            this.groupBox29.Controls.Add(this.lblCKYS2);
            this.groupBox29.Controls.Add(this.tbCKYS);
            this.groupBox29.Controls.Add(this.lblCKYS);
            this.groupBox29.Controls.Add(this.tbCKXS);
            this.groupBox29.Controls.Add(this.lblCKXS);
            this.groupBox29.Controls.Add(this.tbCKUVS);
            this.groupBox29.Controls.Add(this.tbCKVVS);
            this.groupBox29.Controls.Add(this.tbCKUS);
            this.groupBox29.Controls.Add(this.tbCKUVF);
            this.groupBox29.Controls.Add(this.lblCKUVS);
            this.groupBox29.Controls.Add(this.lblCKVVS);
            this.groupBox29.Controls.Add(this.lblCKVVF);
            this.groupBox29.Controls.Add(this.lblCKUS);
            this.groupBox29.Controls.Add(this.lblCKUVF);
            this.groupBox29.Controls.Add(this.lblCKUF);
            this.groupBox29.Controls.Add(this.tbCKVVF);
            this.groupBox29.Controls.Add(this.tbCKUF);
            this.groupBox29.Location = new System.Drawing.Point(11, 6);
            this.groupBox29.Name = "groupBox29";
            this.groupBox29.Size = new System.Drawing.Size(565, 345);
            this.groupBox29.TabIndex = 62;
            this.groupBox29.TabStop = false;
            // 
            // cmbCKCOR
            // 
            this.cmbCKCOR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCKCOR.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.cmbCKCOR.FormattingEnabled = true;
            this.cmbCKCOR.Items.AddRange(new object[] {
            "Dolations for Y* > 60, log layer x = u*, Re>750 Log-law Layer Offsets",
            "Version>6.3,Dolations for Y* > 60, log layer x = u*, Re>750 Log-law Layer Offsets",
            "2 Eadie and Holly Original"});
            this.cmbCKCOR.Location = new System.Drawing.Point(251, 28);
            this.cmbCKCOR.Name = "cmbCKCOR";
            this.cmbCKCOR.Size = new System.Drawing.Size(308, 21);
            this.cmbCKCOR.TabIndex = 64;
            this.cmbCKCOR.SelectedIndexChanged += new System.EventHandler(this.cmbCKCOR_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(6, 28);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(242, 20);
            this.label17.TabIndex = 63;
            this.label17.Text = "Correction for Coriolis Forcing";
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbCKYS
            // 
            this.tbCKYS.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCKYS.Location = new System.Drawing.Point(251, 237);
            this.tbCKYS.Name = "tbCKYS";
            this.tbCKYS.Size = new System.Drawing.Size(72, 20);
            this.tbCKYS.TabIndex = 80;
            this.tbCKYS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblCKYS
            // 
            this.lblCKYS.Location = new System.Drawing.Point(6, 236);
            this.lblCKYS.Name = "lblCKYS";
            this.lblCKYS.Size = new System.Drawing.Size(242, 20);
            this.lblCKYS.TabIndex = 79;
            this.lblCKYS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbCKXS
            // 
            this.tbCKXS.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCKXS.Location = new System.Drawing.Point(251, 211);
            this.tbCKXS.Name = "tbCKXS";
            this.tbCKXS.Size = new System.Drawing.Size(72, 20);
            this.tbCKXS.TabIndex = 78;
            this.tbCKXS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblCKXS
            // 
            this.lblCKXS.Location = new System.Drawing.Point(6, 211);
            this.lblCKXS.Name = "lblCKXS";
            this.lblCKXS.Size = new System.Drawing.Size(242, 20);
            this.lblCKXS.TabIndex = 77;
            this.lblCKXS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbCKUVS
            // 
            this.tbCKUVS.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCKUVS.Location = new System.Drawing.Point(251, 185);
            this.tbCKUVS.Name = "tbCKUVS";
            this.tbCKUVS.Size = new System.Drawing.Size(72, 20);
            this.tbCKUVS.TabIndex = 76;
            this.tbCKUVS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbCKVVS
            // 
            this.tbCKVVS.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCKVVS.Location = new System.Drawing.Point(251, 159);
            this.tbCKVVS.Name = "tbCKVVS";
            this.tbCKVVS.Size = new System.Drawing.Size(72, 20);
            this.tbCKVVS.TabIndex = 74;
            this.tbCKVVS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbCKUS
            // 
            this.tbCKUS.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCKUS.Location = new System.Drawing.Point(251, 133);
            this.tbCKUS.Name = "tbCKUS";
            this.tbCKUS.Size = new System.Drawing.Size(72, 20);
            this.tbCKUS.TabIndex = 72;
            this.tbCKUS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbCKUVF
            // 
            this.tbCKUVF.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCKUVF.Location = new System.Drawing.Point(251, 107);
            this.tbCKUVF.Name = "tbCKUVF";
            this.tbCKUVF.Size = new System.Drawing.Size(72, 20);
            this.tbCKUVF.TabIndex = 70;
            this.tbCKUVF.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblCKUVS
            // 
            this.lblCKUVS.Location = new System.Drawing.Point(6, 185);
            this.lblCKUVS.Name = "lblCKUVS";
            this.lblCKUVS.Size = new System.Drawing.Size(242, 20);
            this.lblCKUVS.TabIndex = 75;
            this.lblCKUVS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCKVVS
            // 
            this.lblCKVVS.Location = new System.Drawing.Point(6, 159);
            this.lblCKVVS.Name = "lblCKVVS";
            this.lblCKVVS.Size = new System.Drawing.Size(242, 20);
            this.lblCKVVS.TabIndex = 73;
            this.lblCKVVS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCKVVF
            // 
            this.lblCKVVF.Location = new System.Drawing.Point(6, 81);
            this.lblCKVVF.Name = "lblCKVVF";
            this.lblCKVVF.Size = new System.Drawing.Size(242, 20);
            this.lblCKVVF.TabIndex = 67;
            this.lblCKVVF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCKUS
            // 
            this.lblCKUS.Location = new System.Drawing.Point(6, 133);
            this.lblCKUS.Name = "lblCKUS";
            this.lblCKUS.Size = new System.Drawing.Size(242, 20);
            this.lblCKUS.TabIndex = 71;
            this.lblCKUS.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCKUVF
            // 
            this.lblCKUVF.Location = new System.Drawing.Point(6, 107);
            this.lblCKUVF.Name = "lblCKUVF";
            this.lblCKUVF.Size = new System.Drawing.Size(242, 20);
            this.lblCKUVF.TabIndex = 69;
            this.lblCKUVF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblCKUF
            // 
            this.lblCKUF.Location = new System.Drawing.Point(6, 55);
            this.lblCKUF.Name = "lblCKUF";
            this.lblCKUF.Size = new System.Drawing.Size(242, 20);
            this.lblCKUF.TabIndex = 65;
            this.lblCKUF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbCKVVF
            // 
            this.tbCKVVF.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCKVVF.Location = new System.Drawing.Point(251, 81);
            this.tbCKVVF.Name = "tbCKVVF";
            this.tbCKVVF.Size = new System.Drawing.Size(72, 20);
            this.tbCKVVF.TabIndex = 68;
            this.tbCKVVF.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // tbCKUF
            // 
            this.tbCKUF.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCKUF.Location = new System.Drawing.Point(251, 55);
            this.tbCKUF.Name = "tbCKUF";
            this.tbCKUF.Size = new System.Drawing.Size(72, 20);
            this.tbCKUF.TabIndex = 66;
            this.tbCKUF.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(527, 504);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 88;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(444, 504);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 87;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // grpSubset
            // 
            this.grpSubset.Controls.Add(this.tbCellCount);
            this.grpSubset.Controls.Add(this.btnAssignSubsetFile);
            this.grpSubset.Controls.Add(this.ckCustomFile);
            this.grpSubset.Controls.Add(this.lblCellCount);
            this.grpSubset.Controls.Add(this.tbCstomFile);
            this.grpSubset.Location = new System.Drawing.Point(12, 420);
            this.grpSubset.Name = "grpSubset";
            this.grpSubset.Size = new System.Drawing.Size(625, 78);
            this.grpSubset.TabIndex = 81;
            this.grpSubset.TabStop = false;
            this.grpSubset.Text = "groupBox1";
            // 
            // tbCellCount
            // 
            this.tbCellCount.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCellCount.Location = new System.Drawing.Point(473, 18);
            this.tbCellCount.Name = "tbCellCount";
            this.tbCellCount.ReadOnly = true;
            this.tbCellCount.Size = new System.Drawing.Size(75, 20);
            this.tbCellCount.TabIndex = 84;
            // 
            // btnAssignSubsetFile
            // 
            this.btnAssignSubsetFile.Location = new System.Drawing.Point(473, 43);
            this.btnAssignSubsetFile.Name = "btnAssignSubsetFile";
            this.btnAssignSubsetFile.Size = new System.Drawing.Size(75, 23);
            this.btnAssignSubsetFile.TabIndex = 86;
            this.btnAssignSubsetFile.Text = "...";
            this.btnAssignSubsetFile.UseVisualStyleBackColor = true;
            this.btnAssignSubsetFile.Click += new System.EventHandler(this.btnAssignSubsetFile_Click);
            // 
            // ckCustomFile
            // 
            this.ckCustomFile.AutoSize = true;
            this.ckCustomFile.Location = new System.Drawing.Point(6, 21);
            this.ckCustomFile.Name = "ckCustomFile";
            this.ckCustomFile.Size = new System.Drawing.Size(81, 17);
            this.ckCustomFile.TabIndex = 82;
            this.ckCustomFile.UseVisualStyleBackColor = true;
            this.ckCustomFile.CheckedChanged += new System.EventHandler(this.ckCustomFile_CheckedChanged);
            // 
            // lblCellCount
            // 
            this.lblCellCount.Location = new System.Drawing.Point(317, 18);
            this.lblCellCount.Name = "lblCellCount";
            this.lblCellCount.Size = new System.Drawing.Size(150, 20);
            this.lblCellCount.TabIndex = 83;
            this.lblCellCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblCellCount.Click += new System.EventHandler(this.lblCellCount_Click);
            // 
            // tbCstomFile
            // 
            this.tbCstomFile.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCstomFile.Location = new System.Drawing.Point(5, 44);
            this.tbCstomFile.Name = "tbCstomFile";
            this.tbCstomFile.Size = new System.Drawing.Size(460, 20);
            this.tbCstomFile.TabIndex = 85;
            this.tbCstomFile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblCKYS2
            // 
            this.lblCKYS2.Location = new System.Drawing.Point(6, 237);
            this.lblCKYS2.Name = "lblCKYS2";
            this.lblCKYS2.Size = new System.Drawing.Size(242, 20);
            this.lblCKYS2.TabIndex = 79;
            this.lblCKYS2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbCKYS2
            // 
            this.tbCKYS2.Font = new System.Drawing.Font("Consolas", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbCKYS2.Location = new System.Drawing.Point(251, 237);
            this.tbCKYS2.Name = "tbCKYS2";
            this.tbCKYS2.Size = new System.Drawing.Size(72, 20);
            this.tbCKYS2.TabIndex = 80;
            this.tbCKYS2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // frmTurb
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 534);
            this.Controls.Add(this.grpSubset);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabTurb);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTurb";
            this.Text = "Hydrodynamic Parameters";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmHydroTurb_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmHydroTurb_HelpRequested);
            this.tabTurb.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.tabTurbulence.ResumeLayout(false);
            this.groupBox24.ResumeLayout(false);
            this.groupBox24.PerformLayout();
            this.groupBox27.ResumeLayout(false);
            this.tabDrag.ResumeLayout(false);
            this.groupBox29.ResumeLayout(false);
            this.groupBox29.PerformLayout();
            this.grpSubset.ResumeLayout(false);
            this.grpSubset.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
