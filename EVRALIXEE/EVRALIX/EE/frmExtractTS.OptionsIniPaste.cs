/*
 * Sets up the bed and layer option controls of the time-series extraction form, saves and restores
 * the form's view to INI files, and pastes clipboard text into the cell grid. CreateOptionGUI
 * fills the bed item list according to the version of the ZLjDetail result file. The two selection
 * handlers rebind the parameter list and show a layer or item spinner for the chosen group and
 * option. WriteIniFile and ReadIniFile are counterparts: the section holds the selected cells,
 * chart settings and the layer count, and each layer has its own "LayerN" section. GetUsedCells
 * copies the grid's selection checkboxes into m_dtfCells, and the paste handler pads that same
 * list.
 */
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmExtractTS : Form
    {
        /// <summary>
        /// Hides the layer, class and vegetation groups and places the bed items group, then
        /// rebuilds cboBedItem. The items depend on the version read from the ZLjDetail file in the
        /// work path; v stays 0 if that file is missing. For version 102 with NSXD = 3 the list is
        /// Mud, Clay, the mud density, three sand densities, the mud thickness, three sand
        /// thicknesses and Modes, which is 11 items. Any other version gives 6 items for version
        /// 100 and 8 otherwise.
        /// </summary>
        private void CreateOptionGUI()
        {
            int left = 5;
            gbLayerOption.Visible = false;
            gbClass.Visible = false;
            gbVegetation.Visible = false;
            gbBedItems.Left = left;
            int top = gbOptions.Top;
            int height = gbOptions.Height;
            Layout(gbBedItems, gbOptions, left, 0);
            Layout(gbLayerOption, gbBedItems, left, 0);
            cboBedItem.Items.Clear();

            int v = 0;
            // The output is opened only to read its version and is closed at once, so no results
            // stay loaded here.
            string strBedZLJPath = Path.Combine(m_model.WorkPath, "ZLjDetail");
            if (File.Exists(strBedZLJPath))
            {
                EVRALIX.EFDC.Output o = m_model.Results.OutputBedZLJ;
                o.Open(strBedZLJPath, false);
                v = o.Version;
                o.Close();
            }
            // NSXD sets how many per-sand-class entries appear in the version 102 list.
            int NSXD = m_model.NSXD;
            if (v == 102)
            {

                cboBedItem.Items.Add("Mud");
                cboBedItem.Items.Add("Clay");
                cboBedItem.Items.Add("Wet-Dry Density of Mud Layer");
                for (int i = 1; i <= NSXD; i++)
                {
                    cboBedItem.Items.Add(string.Format("Wet-Dry Density of Sand Class {0}", i));
                }
                cboBedItem.Items.Add("Thickness of Mud Layer");
                for (int i = 1; i <= NSXD; i++)
                {
                    cboBedItem.Items.Add(string.Format("Thickness of Sand Class {0}", i));
                }
                cboBedItem.Items.Add("Modes");
                cboBedItem.SelectedIndex = 0;
            }
            else
            {
                cboBedItem.Items.Add("Mud");
                cboBedItem.Items.Add("Clay");
                // Version 100 leaves out Thickness and the wet-dry density item, so every later
                // item moves down two places: Mass is at index 2 for version 100 and at index 4
                // otherwise.
                if (v != 100)
                {
                    cboBedItem.Items.Add("Thickness");
                    cboBedItem.Items.Add("Wet-Dry Density of Sediment Layer");
                }
                cboBedItem.Items.Add("Mass");
                cboBedItem.Items.Add("Thickness of Sediment Layer");
                cboBedItem.Items.Add("Layer Property");
                cboBedItem.Items.Add("Modes");
                cboBedItem.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Rebinds cboParameter for the selected group. eAll binds the whole output array list.
        /// Other groups ask the parameter set for their quantities, in the VP or TS view depending
        /// on bVPTS. DataSource is set to null first so the old binding is dropped before the new
        /// one is set. BindWCOptions then refreshes the layer options for the same group. With no
        /// group selected, the parameter list is only cleared.
        /// </summary>
        private void cbLayItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboGroup.SelectedItem != null)
            {
                EVRALIX.EFDC.Group G = getSelectedGroup();
                this.Cursor = Cursors.WaitCursor;
                cboParameter.DataSource = null;
                if (G == Group.eAll)
                {
                    cboParameter.DataSource = m_model.Results.OutputArray.ListArray;
                }
                else
                {
                    cboParameter.DataSource = m_model.Parameters.GetQuatities(G, bVPTS? Parameter.VIEW_VP : Parameter.VIEW_TS, false, false, false);
                }
                BindWCOptions(G);
                this.Cursor = Cursors.Default;
            }
            else
                cboParameter.DataSource = null;
        }

        /// <summary>
        /// Hides the label and both spinners first, then shows one spinner and sets its label from
        /// the group and the selected option type. The sediment group reacts only to a BedOption.
        /// The water-column, suspended, soluble, pore-water and eAll groups accept either a
        /// WCOption or a BedOption. Any other combination leaves all three controls hidden.
        /// </summary>
        private void cbWCItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            EVRALIX.EFDC.Group G = getSelectedGroup();
            nudLayer.Visible = false;
            lblLayerNo.Visible = false;
            nudItem.Visible = false;
            switch(G)
            {
                case EVRALIX.EFDC.Group.eSediment:
                    if(cboLayerOption.SelectedValue is EVRALIX.EFDC.BedOption)
                    {
                        EVRALIX.EFDC.BedOption option = (EVRALIX.EFDC.BedOption)cboLayerOption.SelectedValue;
                        // Mass is chosen per bed layer, so nudLayer is shown. Densities and
                        // thickness are chosen per sediment class, so nudItem is shown.
                        if(option == EVRALIX.EFDC.BedOption.eMass)
                        {
                            lblLayerNo.Visible = true;
                            lblLayerNo.Text = "Layer #:";
                            nudLayer.Visible = true;
                        }
                        else if(option==BedOption.eWetDensity || option == BedOption.eDryDensity || option == BedOption.eThickness)
                        {
                            lblLayerNo.Visible = true;
                            lblLayerNo.Text = "Sed class #:";
                            nudItem.Visible = true;
                        }
                    }
                    break;
                case EVRALIX.EFDC.Group.eWC:
                case EVRALIX.EFDC.Group.eSVMud:
                case EVRALIX.EFDC.Group.eSVClay:
                case EVRALIX.EFDC.Group.eSVSand:
                case EVRALIX.EFDC.Group.eSoluble:
                case EVRALIX.EFDC.Group.eSedPoreWater:
                case EVRALIX.EFDC.Group.eAll:
                    if(cboLayerOption.SelectedValue is EVRALIX.EFDC.WCOption)
                    {
                        EVRALIX.EFDC.WCOption option = (EVRALIX.EFDC.WCOption)cboLayerOption.SelectedValue;
                        if(option == EVRALIX.EFDC.WCOption.eWCLayers)
                        {
                            lblLayerNo.Visible=true;
                            lblLayerNo.Text = "Layer #:";
                            nudLayer.Visible=true;
                        }
                        else if(option == EVRALIX.EFDC.WCOption.eWCH1Constant)
                        {
                            lblLayerNo.Visible = true;
                            lblLayerNo.Text = "2D State Variable #:";
                            nudItem.Visible = true;
                        }
                        else if (option == EVRALIX.EFDC.WCOption.eWCH2Constant)
                        {
                            lblLayerNo.Visible = true;
                            lblLayerNo.Text = "2D State Variable #:";
                            nudItem.Visible = true;
                        }
                    }
                    else if(cboLayerOption.SelectedValue is EVRALIX.EFDC.BedOption)
                    {
                        EVRALIX.EFDC.BedOption option = (EVRALIX.EFDC.BedOption)cboLayerOption.SelectedValue;
                        if(option == EVRALIX.EFDC.BedOption.eMass)
                        {
                            lblLayerNo.Visible = true;
                            lblLayerNo.Text = "Layer #:";
                            nudLayer.Visible = true;
                        }
                        else if(option==BedOption.eWetDensity || option == BedOption.eDryDensity || option == BedOption.eThickness)
                        {
                            lblLayerNo.Visible = true;
                            lblLayerNo.Text = "Sed class #:";
                            nudItem.Visible = true;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes the section header and the control states, then the cells, the layer count and
        /// the chart, and finally each layer in its own section.
        /// </summary>
        public void WriteIniFile(StreamWriter fo, string Section)
        {
            fo.WriteLine("[{0}]", Section);
            IniWriter.WriteControl(fo,"ctrl", this);

            int n = 0;

            fo.WriteLine("Layer Item={0}", txtTimeStart.Text);
            fo.WriteLine("Item={0}",txtTimeEnd.Text);

            // The cell list is refreshed from the grid checkboxes first, so the file records the
            // selection as it is now. A null entry writes nothing but still advances n, so the
            // written numbers can have gaps while Cells Count keeps the full list size.
            m_listCell = GetUsedCells();
            if (m_listCell != null)
            {
                fo.WriteLine("Cells Count={0}", m_listCell.Count);
                foreach (Cell C in m_listCell)
                {
                    n++;
                    if (C != null)
                    {
                        fo.WriteLine("Cell ID{0}={1}", n, C.ID);
                        fo.WriteLine("Column{0}={1}", n, C.Col);
                        fo.WriteLine("Row{0}={1}", n, C.Row);
                    }
                }
            }
            
            fo.WriteLine("Number of Layers={0}", m_layers.Layers.Count);
            // The chart settings go into the same section, before the layer sections.
            echart.WriteIniFile(fo, Section, false);
            // Layers are numbered from 1, so the layer at list position 0 goes to section Layer1.
            // ReadIniFile reads it back under that same name.
            n = 1;
            foreach (EFDC_Layer l in m_layers.Layers)
            {
                if (l is CompositeLayer)
                {
                    ((CompositeLayer)l).WriteIniFile(fo, "Layer" + n++.ToString());
                }
                else
                {
                    l.WriteIniFile(fo, "Layer" + n++.ToString());
                }
            }                        
        }

        /// <summary>
        /// Restores a view written by WriteIniFile. If Section has entries, the chart control is
        /// read from it, and reading moves to the subsection "Section.1" when Section declares
        /// layers and that subsection exists. If Section is empty but "Section.1" exists, that
        /// subsection is used. If neither exists, a hint is shown and the method returns without
        /// changing anything. For example, with an empty "TS1" and a filled "TS1.1", every later
        /// key is read from "TS1.1".
        /// </summary>
        public void ReadIniFile(IniFile fi, string Section, bool LoadCells = false, bool LoadTiming = false)
        {
            Dictionary<string, string> sect1;
            string BasePath = Section + ".";
            if (fi.ReadSection(Section).Count > 0)
            {
                fi.ReadControl(echart, Section, BasePath + "cht1", true, true);
                if (fi.ReadInteger(Section, "Number of Layers", 0) > 0 && fi.ReadSection($"{Section}.{1}").Count > 0)
                {
                    Section = $"{Section}.{1}";
                }
            }
            else
            {
                if (fi.ReadSection($"{Section}.{1}").Count > 0)
                {
                    Section = $"{Section}.{1}";
                }
                else
                {
                    MessageBox.Show("Section not present, view not loaded.", "Hint");
                    return;
                }
            }
            // Times are restored only on request and only when results have times. The defaults
            // are the first and last result times.
            if (LoadTiming && m_model.Results.Times != null)
            {
                TimeStart = fi.ReadFloat(Section, "Time Start", m_model.Results.Times[0]);
                TimeEnd = fi.ReadFloat(Section, "Time End", m_model.Results.Times[m_model.Results.Times.Length - 1]);
            }
            int NumCells = fi.ReadInteger(Section, "Cells Count", 0);
            // The cell list is replaced only when LoadCells is set and the count is positive;
            // otherwise the current list is kept. A missing ID reads as -1. IDs the grid returns
            // no cell for are dropped, so the list can be shorter than NumCells.
            if (LoadCells && NumCells > 0)
            {
                m_listCell = new List<Cell>();
                for (int i = 0; i < NumCells; i++)
                {
                    int CellID = fi.ReadInteger(Section, string.Format("Cell ID{0}", i + 1), -1);
                    EVRALIX.EFDC.Cell C = m_model.Grid.Cell(CellID);
                    if (C != null)
                    {
                        m_listCell.Add(C);
                    }
                }
            }

            // Existing layers are cleared before loading. The chart is read again from Section,
            // which may now be the ".1" subsection.
            m_layers.Clear();
            echart.ReadIniFile(fi, Section, true, false);
            int NumLayers = fi.ReadInteger(Section, "Number of Layers", 0);
            int i1 = 0;
            for (int i = i1; i < NumLayers; i++)
            {
                // Each layer is first read as a plain layer to learn its Type. A composite layer
                // is then read again from the same section as a CompositeLayer. The index i starts
                // at 0 while the section name starts at Layer1.
                EFDC_Layer l = new EFDC_Layer(i, m_model);
                l.ReadIniFile(fi, "Layer" + (i + 1).ToString());
                if (l.Type == LayerType.eComposite)
                {
                    CompositeLayer cl = new CompositeLayer(i);
                    cl.Model = m_model;
                    cl.ReadIniFile(fi, "Layer" + (i + 1).ToString());
                    // The two source surfaces are attached only when both directories exist. Each
                    // model is looked up by its path through the manager.
                    if (Directory.Exists(cl.BasePath) && (Directory.Exists(cl.SecondPath)))
                    {
                        cl.BaseLayer = new EE_Surface(0);
                        cl.BaseLayer.Model = m_manager.FindModel(cl.BasePath);
                        cl.SecondaryLayer = new EE_Surface(0);
                        cl.SecondaryLayer.Model = m_manager.FindModel(cl.SecondPath);
                    }
                    if (cl.Parameter != null)
                    {
                        // For parameter ID 9901 the name is the output array entry picked by
                        // ClassOption, and only when that index is in range. Other parameters are
                        // named by GetName.
                        if ((int)cl.Parameter.ID == 9901)
                        {
                            if ((cl.ClassOption >= 0) && (cl.ClassOption < m_model.Results.OutputArray.ListArray.Count))
                            {
                                cl.Name = m_model.Results.OutputArray.ListArray[l.ClassOption].ToString();
                            }
                        }
                        else
                        {
                            cl.Name = GetName(l, bVPTS);
                        }
                    }
                    // continue skips the plain-layer AddLayer below, so each composite layer is
                    // added once.
                    m_layers.AddLayer(cl, true, true);
                    continue;
                }
                else
                {
                    if (l.Parameter != null)
                    {
                        if ((int)l.Parameter.ID == 9901)
                        {
                            if ((l.ClassOption >= 0) && (l.ClassOption < m_model.Results.OutputArray.ListArray.Count))
                            {
                                l.Name = m_model.Results.OutputArray.ListArray[l.ClassOption].ToString();
                            }
                        }
                        else
                        {
                            l.Name = GetName(l, bVPTS);
                        }

                    }
                }
                m_layers.AddLayer(l, true, true);
            }
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            DoCheck();
        }


        /// <summary>
        /// The file name label and text box are shown only while rbOutput2 is checked.
        /// </summary>
        private void DoCheck()
        {
            lblFileName.Visible = rbOutput2.Checked;
            txtFileName.Visible = rbOutput2.Checked;
        }

        private void grSource_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the settings dialog in load mode with a VP or TS caption. UpdateBasic refreshes
        /// the form only when the dialog returns OK.
        /// </summary>
        private void loadToolStripButton_Click(object sender, EventArgs e)
        {
            string strCaption = (bVPTS ? "VP" : "TS");
            frmSaveLoadSettings frm = new frmSaveLoadSettings(this, strCaption, true, !bVPTS);
            Utilities.SetControlCenter(this, frm);
            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                UpdateBasic();
            }
        }

        /// <summary>
        /// The save dialog is built and centred here. BeginInvoke posts SetupAndShowPopup to the
        /// message queue, so the popup opens after this click handler returns.
        /// </summary>
        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            PopupEvent PopEvent = new PopupEvent();
            PopEvent.frm = this;

            string strCaption = (bVPTS ? "VP" : "TS");
            PopEvent.sdlg = new frmSaveLoadSettings(this, strCaption, false);
            Utilities.SetControlCenter(this, PopEvent.sdlg);
            this.BeginInvoke(new Action(PopEvent.SetupAndShowPopup));
        }

        /// <summary>
        /// Copies the bound list into m_dtfCells and sets each entry's IsUsed from the SEL_Column
        /// checkbox of the grid row at the same index. This is done only for indexes present in
        /// both, and an empty checkbox value counts as unchecked. Used entries are then mapped to
        /// grid cells. L is one-based, so an entry with L = 15 gives Cell(14).
        /// </summary>
        private List<Cell> GetUsedCells()
        {

            m_dtfCells = m_bsCells.ToList();
            if (m_dtfCells == null)
            {
                m_dtfCells = new List<SelCell>();
            }
            for (int i = 0; (i < gridFactorEx.Rows.Count) && (i < m_dtfCells.Count); i++)
            {
                DataGridViewRow r = gridFactorEx.Rows[i];
                m_dtfCells[i].IsUsed = (r.Cells["SEL_Column"].Value != null) ? (bool)r.Cells["SEL_Column"].Value : false;
            }

            List<Cell> Cells1 = new List<Cell>();

            if (m_dtfCells == null) { return null; }
            foreach (SelCell sc in m_dtfCells)
            {
                if (sc.IsUsed)
                {
                    Cell C = m_model.Grid.Cell((int)sc.L - 1);
                    Cells1.Add(C);
                }
            }
            return Cells1;
        }

        private void contextCopy_Click(object sender, EventArgs e)
        {
            DataGrid.CopyToClipboard(gridFactorEx);
        }

        /// <summary>
        /// ToCell runs before the paste, and m_dtfCells is passed so it is padded to the number of
        /// pasted lines.
        /// </summary>
        private void contextPaste_Click(object sender, EventArgs e)
        {
            ToCell();
            PasteFromClipboard(gridFactorEx, m_dtfCells);
        }

        /// <summary>
        /// Pastes tab-separated lines into the grid from the current cell, one line per row. It
        /// stops at the first empty line or at the last row, and values past the last column are
        /// dropped. Read-only cells are skipped. A cell that holds a value is converted to its
        /// ValueType only when the text differs, and an empty cell gets the raw string.
        /// </summary>
        public static void PasteFromClipboardbk(DataGridView dgv, List<SelCell> SelCells = null)
        {
            try
            {
                string ttt = Clipboard.ContainsText() ? Clipboard.GetText() : "";


                string[] lines = ttt.Split('\n');

                int index = 0;
                int rIdx = dgv.CurrentCell.RowIndex;
                int cIdx = dgv.CurrentCell.ColumnIndex;
                DataGridViewCell c;
                SelCell sc = new SelCell();

                if (SelCells != null) { while (SelCells.Count < lines.Length) { SelCells.Add(sc); } }

                foreach (string line in lines)
                {
                    if (rIdx >= dgv.RowCount || line.Length <= 0) break;
                    string[] sValues = line.Split('\t');
                    for (int i = 0; i < sValues.GetLength(0); i++)
                    {
                        if (cIdx + i >= dgv.ColumnCount) break;
                        c = dgv[cIdx + i, rIdx];
                        if (!c.ReadOnly)
                        {
                            if (c.Value != null)
                            {

                                if (c.Value.ToString() != sValues[i])
                                {
                                    c.Value = Convert.ChangeType(sValues[i], c.ValueType);
                                }
                            }
                            else
                            {
                                c.Value = sValues[i];
                            }
                        }
                    }
                    rIdx++;
                    if (index > 0)
                    {
                        MessageBox.Show($"{index}");
                    }
                }
            }
            catch (FormatException)
            {
                MessageBox.Show("The data being pasted is not in the proper format.");
            }
        }

        /// <summary>
        /// Pastes clipboard text into the grid from the top-left of the selection and removes empty
        /// rows afterwards. It does nothing without a current cell. A FormatException from a
        /// conversion shows a message, and cells written before it keep their new values.
        /// </summary>
        public static void PasteFromClipboard(DataGridView dgv, List<SelCell> SelCells = null)
        {
            try
            {
                if (dgv.CurrentCell == null) return;

                string ttt = Clipboard.ContainsText() ? Clipboard.GetText() : "";


                string[] lines = ttt.Split('\n');
                int index = 0;
                // A single clipboard line with several cells selected is repeated to fill the
                // selection. For one column over several rows, the line is copied once per
                // selected cell. For one row over several columns, the text gets one tab-separated
                // copy for each column in the span of the other selected cells. For example, clip
                // "5" with those cells in columns 1 and 2 gives "5\t5\t5".
                if ((lines.Length == 1) && (dgv.SelectedCells.Count > 1))
                {

                    int r0 = dgv.SelectedCells[0].RowIndex;
                    int c0 = dgv.SelectedCells[0].ColumnIndex;
                    int c0Max = Int32.MinValue;
                    int c0Min = Int32.MaxValue;
                    bool SameRow = true;
                    bool SameColumn = true;
                    for (int i = 1; i < dgv.SelectedCells.Count; i++)
                    {
                        int r1 = dgv.SelectedCells[i].RowIndex;
                        int c1 = dgv.SelectedCells[i].ColumnIndex;
                        if (r0 != r1) { SameRow = false; }
                        if (c0 != c1) { SameColumn = false; }
                        if (c0Max < c1) c0Max = c1;
                        if (c0Min > c1) c0Min = c1;
                    }
                    string clip = lines[0];
                    if (SameColumn && (!SameRow))
                    {
                        lines = new string[dgv.SelectedCells.Count];
                        for (int i = 0; i < dgv.SelectedCells.Count; i++)
                        {
                            lines[i] = clip;
                        }
                    }
                    if ((!SameColumn) && (SameRow))
                    {
                        for (int i = 0; i < c0Max - c0Min + 1; i++)
                        {
                            ttt = ttt + "\t" + clip;
                        }
                        lines = ttt.Split('\n');
                    }
                }


                // The start is the smallest row and column among the current cell and the first
                // and last entries of SelectedCells. This makes the paste begin at the top-left
                // corner whichever way the selection was made.
                int rIdx = dgv.CurrentCell.RowIndex;
                int cIdx = dgv.CurrentCell.ColumnIndex;
                int r0f = dgv.SelectedCells[0].RowIndex;
                int c0f = dgv.SelectedCells[0].ColumnIndex;

                rIdx = Math.Min(rIdx, r0f);
                cIdx = Math.Min(cIdx, c0f);

                int r1f = dgv.SelectedCells[dgv.SelectedCells.Count - 1].RowIndex;
                int c1f = dgv.SelectedCells[dgv.SelectedCells.Count - 1].ColumnIndex;

                rIdx = Math.Min(rIdx, r1f);
                cIdx = Math.Min(cIdx, c1f);

                DataGridViewCell c;
                if (SelCells != null) { while (SelCells.Count < lines.Length) { SelCells.Add(new SelCell()); } } // add selcells to pad with the newly added lines

                foreach (string line in lines)
                {
                    // Blank lines are skipped rather than ending the paste. Values are split on
                    // spaces or tabs with empty entries dropped, so runs of separators count as
                    // one.
                    if (line.Trim().Equals("")) continue;
                    if (rIdx >= dgv.RowCount || line.Length <= 0) break;
                    string[] sValues = line.Replace("\r","").Trim().Split(new string[] { " ", "\t" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < sValues.GetLength(0); i++)
                    {
                        if (cIdx + i >= dgv.ColumnCount) break;
                        // When row headers are visible and whole rows are selected, values move
                        // one column right so the first column is not overwritten, unless that
                        // would pass the last column.
                        if (dgv.RowHeadersVisible && dgv.SelectedRows.Count > 0 && cIdx + i +1 < dgv.ColumnCount)
                            c = dgv[cIdx + i+1, rIdx];//if there's row headers don't overwrite the 1st column
                        else
                            c = dgv[cIdx + i, rIdx];
                        // Only writable cells that already hold a value are changed, converted to
                        // the cell's ValueType. Cells whose text already equals the value are left
                        // as they are.
                        if (!c.ReadOnly && c.Value != null)
                        {
                            if (c.Value.ToString() != sValues[i])
                            {
                                c.Value = Convert.ChangeType(sValues[i], c.ValueType); 
                            }
                            else
                                index++;
                        }
                    }
                    rIdx++;
                }
                DeleteEmptyRow(dgv);
            }
            catch (FormatException)
            {
                MessageBox.Show("The data being pasted is not in the proper format.");
            }


        }
        /// <summary>
        /// Checks rows from index 1 up to RowCount - 2, so the first and last rows are never
        /// examined. A row is empty when every cell is null or has empty text. After a removal, i
        /// is decremented so the row that moves into that slot is checked too.
        /// </summary>
        public static void DeleteEmptyRow(DataGridView dgv)
        {
            for (int i = 1; i < dgv.RowCount - 1; i++)
            {
                bool isEmpty = true;
                for (int j = 0; j < dgv.Columns.Count; j++)
                {
                    if (dgv.Rows[i].Cells[j].Value != null && dgv.Rows[i].Cells[j].Value.ToString() != "")
                    {
                        isEmpty = false;
                        break;
                    }
                }
                if (isEmpty)
                {
                    dgv.Rows.RemoveAt(i);
                    i--;
                }
            }
        }
    }
}
