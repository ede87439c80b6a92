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
        /// Builds the sediment-bed item list from the version stored in the ZLjDetail file; v stays
        /// 0 when the file is absent, which takes the else branch.
        /// </summary>
        private void CreateOptionGUI()
        {
            int left = 5;
            Yo5pSA29KOg.Visible = false;
            ECgpScF3FjG.Visible = false;
            OUDpPce8fkk.Visible = false;
            eMQpS4LXtC2.Left = left;
            int top = xHBpTo1GcnZ.Top;
            int height = xHBpTo1GcnZ.Height;
            SetTop(eMQpS4LXtC2, xHBpTo1GcnZ, left, 0);
            SetTop(Yo5pSA29KOg, eMQpS4LXtC2, left, 0);
            IVgpSD4ibqq.Items.Clear();

            int v = 0;
            string strBedZLJPath = Path.Combine(m_model.WorkPath, "ZLjDetail");
            if (File.Exists(strBedZLJPath))
            {
                EVRALIX.EFDC.Output o = m_model.Results.OutputBedZLJ;
                o.Open(strBedZLJPath, false);
                v = o.Version;
                o.Close();
            }
            int NSXD = m_model.NSXD;
            // Version 102 lists density and thickness per sand class, giving 3 + NSXD + 1 + NSXD +
            // 1 entries, for example 10 when NSXD is 3.
            if (v == 102)
            {

                IVgpSD4ibqq.Items.Add("Mud");
                IVgpSD4ibqq.Items.Add("Clay");
                IVgpSD4ibqq.Items.Add("Wet-Dry Density of Mud Layer");
                for (int i = 1; i <= NSXD; i++)
                {
                    IVgpSD4ibqq.Items.Add(string.Format("Wet-Dry Density of Sand Class {0}", i));
                }
                IVgpSD4ibqq.Items.Add("Thickness of Mud Layer");
                for (int i = 1; i <= NSXD; i++)
                {
                    IVgpSD4ibqq.Items.Add(string.Format("Thickness of Sand Class {0}", i));
                }
                IVgpSD4ibqq.Items.Add("Modes");
                IVgpSD4ibqq.SelectedIndex = 0;
            }
            else
            {
                IVgpSD4ibqq.Items.Add("Mud");
                IVgpSD4ibqq.Items.Add("Clay");
                // Version 100 omits the thickness and wet-dry density entries, so item positions
                // differ between versions and must not be assumed fixed.
                if (v != 100)
                {
                    IVgpSD4ibqq.Items.Add("Thickness");
                    IVgpSD4ibqq.Items.Add("Wet-Dry Density of Sediment Layer");
                }
                IVgpSD4ibqq.Items.Add("Mass");
                IVgpSD4ibqq.Items.Add("Thickness of Sediment Layer");
                IVgpSD4ibqq.Items.Add("Layer Property");
                IVgpSD4ibqq.Items.Add("Modes");
                IVgpSD4ibqq.SelectedIndex = 0;
            }
        }

        private void cbLayItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GhUpTzWTT79.SelectedItem != null)
            {
                EVRALIX.EFDC.Group G = GetGroup();
                this.Cursor = Cursors.WaitCursor;
                yejpSpwL25q.DataSource = null;
                if (G == Group.eAll)
                {
                    yejpSpwL25q.DataSource = m_model.Results.OutputArray.ListArray;
                }
                else
                {
                    // The item list depends on whether the window shows vertical profiles or time
                    // series.
                    yejpSpwL25q.DataSource = m_model.Parameters.GetQuatities(G, bVPTS? Parameter.VIEW_VP : Parameter.VIEW_TS, false, false, false);
                }
                BindWCOptions(G);
                this.Cursor = Cursors.Default;
            }
            else
                yejpSpwL25q.DataSource = null;
        }

        private void cbWCItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            EVRALIX.EFDC.Group G = GetGroup();
            IEqpSVqe4YT.Visible = false;
            MfGpSQIDEhd.Visible = false;
            AS5pSZT7C6V.Visible = false;
            // Each branch hides nothing itself; all three option controls are hidden first so only
            // the ones for the current option show.
            switch(G)
            {
                case EVRALIX.EFDC.Group.eSediment:
                    if(CrKpS7I0Bsg.SelectedValue is EVRALIX.EFDC.BedOption)
                    {
                        EVRALIX.EFDC.BedOption option = (EVRALIX.EFDC.BedOption)CrKpS7I0Bsg.SelectedValue;
                        if(option == EVRALIX.EFDC.BedOption.eMass)
                        {
                            MfGpSQIDEhd.Visible = true;
                            MfGpSQIDEhd.Text = "Layer #:";
                            IEqpSVqe4YT.Visible = true;
                        }
                        else if(option==BedOption.eWetDensity || option == BedOption.eDryDensity || option == BedOption.eThickness)
                        {
                            MfGpSQIDEhd.Visible = true;
                            MfGpSQIDEhd.Text = "Sed class #:";
                            AS5pSZT7C6V.Visible = true;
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
                    if(CrKpS7I0Bsg.SelectedValue is EVRALIX.EFDC.WCOption)
                    {
                        EVRALIX.EFDC.WCOption option = (EVRALIX.EFDC.WCOption)CrKpS7I0Bsg.SelectedValue;
                        if(option == EVRALIX.EFDC.WCOption.eWCLayers)
                        {
                            MfGpSQIDEhd.Visible=true;
                            MfGpSQIDEhd.Text = "Layer #:";
                            IEqpSVqe4YT.Visible=true;
                        }
                        else if(option == EVRALIX.EFDC.WCOption.eWCH1Constant)
                        {
                            MfGpSQIDEhd.Visible = true;
                            MfGpSQIDEhd.Text = "2D State Variable #:";
                            AS5pSZT7C6V.Visible = true;
                        }
                        else if (option == EVRALIX.EFDC.WCOption.eWCH2Constant)
                        {
                            MfGpSQIDEhd.Visible = true;
                            MfGpSQIDEhd.Text = "2D State Variable #:";
                            AS5pSZT7C6V.Visible = true;
                        }
                    }
                    else if(CrKpS7I0Bsg.SelectedValue is EVRALIX.EFDC.BedOption)
                    {
                        EVRALIX.EFDC.BedOption option = (EVRALIX.EFDC.BedOption)CrKpS7I0Bsg.SelectedValue;
                        if(option == EVRALIX.EFDC.BedOption.eMass)
                        {
                            MfGpSQIDEhd.Visible = true;
                            MfGpSQIDEhd.Text = "Layer #:";
                            IEqpSVqe4YT.Visible = true;
                        }
                        else if(option==BedOption.eWetDensity || option == BedOption.eDryDensity || option == BedOption.eThickness)
                        {
                            MfGpSQIDEhd.Visible = true;
                            MfGpSQIDEhd.Text = "Sed class #:";
                            AS5pSZT7C6V.Visible = true;
                        }
                    }
                    break;
            }
        }

        public void WriteIniFile(StreamWriter fo, string Section)
        {
            fo.WriteLine("[{0}]", Section);
            IniWriter.WriteControl(fo,"ctrl", this);

            int n = 0;

            fo.WriteLine("Layer Item={0}", s3IpTw7RVQb.Text);
            fo.WriteLine("Item={0}",HVqpTIhgnko.Text);

            // Cells are re-read from the grid check boxes so the saved list matches what is ticked
            // now.
            LOTpTxGADAS = GetUsedCells();
            if (LOTpTxGADAS != null)
            {
                fo.WriteLine("Cells Count={0}", LOTpTxGADAS.Count);
                // The counter advances even for null cells, so a null leaves a gap in the
                // numbering while Cells Count still includes it.
                foreach (Cell C in LOTpTxGADAS)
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
            HXMpTqvYPVM.WriteIniFile(fo, Section, false);
            n = 1;
            // Layer sections are numbered from 1 to match the reader, which reads "Layer" + (i +
            // 1).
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

        public void ReadIniFile(IniFile fi, string Section, bool LoadCells = false, bool LoadTiming = false)
        {
            Dictionary<string, string> sect1;
            string BasePath = Section + ".";
            // Settings may sit directly in the named section or in a child section "<Section>.1";
            // the child is used whenever it holds data and layers are recorded.
            if (fi.ReadSection(Section).Count > 0)
            {
                fi.ReadControl(HXMpTqvYPVM, Section, BasePath + "cht1", true, true);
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
            // Times[0] and the last time are the defaults when the file has no timing keys.
            if (LoadTiming && m_model.Results.Times != null)
            {
                TimeStart = fi.ReadFloat(Section, "Time Start", m_model.Results.Times[0]);
                TimeEnd = fi.ReadFloat(Section, "Time End", m_model.Results.Times[m_model.Results.Times.Length - 1]);
            }
            int NumCells = fi.ReadInteger(Section, "Cells Count", 0);
            if (LoadCells && NumCells > 0)
            {
                LOTpTxGADAS = new List<Cell>();
                for (int i = 0; i < NumCells; i++)
                {
                    // A missing ID reads as -1, and IDs that give no grid cell are dropped, so the
                    // loaded list can be shorter than Cells Count.
                    int CellID = fi.ReadInteger(Section, string.Format("Cell ID{0}", i + 1), -1);
                    EVRALIX.EFDC.Cell C = m_model.Grid.Cell(CellID);
                    if (C != null)
                    {
                        LOTpTxGADAS.Add(C);
                    }
                }
            }

            m_layers.Clear();
            HXMpTqvYPVM.ReadIniFile(fi, Section, true, false);
            int NumLayers = fi.ReadInteger(Section, "Number of Layers", 0);
            int i1 = 0;
            for (int i = i1; i < NumLayers; i++)
            {
                EFDC_Layer l = new EFDC_Layer(i, m_model);
                l.ReadIniFile(fi, "Layer" + (i + 1).ToString());
                // A composite layer is read a second time as a CompositeLayer so its two source
                // model paths are loaded as well.
                if (l.Type == LayerType.eComposite)
                {
                    CompositeLayer cl = new CompositeLayer(i);
                    cl.Model = m_model;
                    cl.ReadIniFile(fi, "Layer" + (i + 1).ToString());
                    // Source models are attached only when both folders exist.
                    if (Directory.Exists(cl.BasePath) && (Directory.Exists(cl.SecondPath)))
                    {
                        cl.BaseLayer = new EE_Surface(0);
                        cl.BaseLayer.Model = m_manager.FindModel(cl.BasePath);
                        cl.SecondaryLayer = new EE_Surface(0);
                        cl.SecondaryLayer.Model = m_manager.FindModel(cl.SecondPath);
                    }
                    if (cl.Parameter != null)
                    {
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
                    m_layers.AddLayer(cl, true, true);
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


        private void DoCheck()
        {
            RsIpS9Wksxh.Visible = sMbpS6Cwya7.Checked;
            TIJpSkipadO.Visible = sMbpS6Cwya7.Checked;
        }

        private void grSource_Enter(object sender, EventArgs e)
        {

        }

        private void loadToolStripButton_Click(object sender, EventArgs e)
        {
            string strCaption = (bVPTS ? "VP" : "TS");
            frmSaveLoadSettings frm = new frmSaveLoadSettings(this, strCaption, true, !bVPTS);
            Utilities.SetControlCenter(this, frm);
            if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                Settings_Load();
            }
        }

        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            PopupEvent PopEvent = new PopupEvent();
            PopEvent.frm = this;

            string strCaption = (bVPTS ? "VP" : "TS");
            PopEvent.sdlg = new frmSaveLoadSettings(this, strCaption, false);
            Utilities.SetControlCenter(this, PopEvent.sdlg);
            // Showing the dialog through BeginInvoke lets this click handler return before the
            // popup opens.
            this.BeginInvoke(new Action(PopEvent.SetupAndShowPopup));
        }

        private List<Cell> GetUsedCells()
        {

            // The grid rows and the bound list are matched by position, up to the shorter of the
            // two.
            YxvpTjvT6ql = m_bsCells.ToList();
            if (YxvpTjvT6ql == null)
            {
                YxvpTjvT6ql = new List<SelCell>();
            }
            for (int i = 0; (i < hlbpSE5e37d.Rows.Count) && (i < YxvpTjvT6ql.Count); i++)
            {
                DataGridViewRow r = hlbpSE5e37d.Rows[i];
                YxvpTjvT6ql[i].IsUsed = (r.Cells["Value"].Value != null) ? (bool)r.Cells["Value"].Value : false;
            }

            List<Cell> Cells1 = new List<Cell>();

            if (YxvpTjvT6ql == null) { return null; }
            foreach (SelCell sc in YxvpTjvT6ql)
            {
                if (sc.IsUsed)
                {
                    // SelCell.L is offset by one before the lookup, so L = 5 fetches grid cell 4.
                    Cell C = m_model.Grid.Cell((int)sc.L - 1);
                    Cells1.Add(C);
                }
            }
            return Cells1;
        }

        private void contextCopy_Click(object sender, EventArgs e)
        {
            DataGrid.CopyToClipboard(hlbpSE5e37d);
        }

        private void contextPaste_Click(object sender, EventArgs e)
        {
            PrepareGridForPaste();
            PasteFromClipboard(hlbpSE5e37d, YxvpTjvT6ql);
        }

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

                // Every padding entry is the same SelCell instance, so changing one changes all of
                // them.
                if (SelCells != null) { while (SelCells.Count < lines.Length) { SelCells.Add(sc); } }

                foreach (string line in lines)
                {
                    // An empty line stops the paste, so a trailing newline in the clipboard text
                    // ends it cleanly.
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

        public static void PasteFromClipboard(DataGridView dgv, List<SelCell> SelCells = null)
        {
            try
            {
                if (dgv.CurrentCell == null) return;

                string ttt = Clipboard.ContainsText() ? Clipboard.GetText() : "";


                string[] lines = ttt.Split('\n');
                int index = 0;
                // A single clipboard line pasted onto a multi-cell selection is repeated to fill
                // it: down the rows when the selection is one column, across the columns when it
                // is one row.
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
                        // One copy of the clip per selected cell, so five cells selected in one
                        // column receive the same value on five consecutive rows.
                        lines = new string[dgv.SelectedCells.Count];
                        for (int i = 0; i < dgv.SelectedCells.Count; i++)
                        {
                            lines[i] = clip;
                        }
                    }
                    // For a one-row selection the clip is appended once per column in the span, so
                    // a span of columns 2..4 adds three copies after the original, giving four
                    // tab-separated values; only the first three that fit within the grid are
                    // used.
                    if ((!SameColumn) && (SameRow))
                    {
                        for (int i = 0; i < c0Max - c0Min + 1; i++)
                        {
                            ttt = ttt + "\t" + clip;
                        }
                        lines = ttt.Split('\n');
                    }
                }


                int rIdx = dgv.CurrentCell.RowIndex;
                int cIdx = dgv.CurrentCell.ColumnIndex;
                int r0f = dgv.SelectedCells[0].RowIndex;
                int c0f = dgv.SelectedCells[0].ColumnIndex;

                // SelectedCells order depends on how the selection was made, so the paste origin
                // is the smallest row and column among the current cell and the first and last
                // selected cells.
                rIdx = Math.Min(rIdx, r0f);
                cIdx = Math.Min(cIdx, c0f);

                int r1f = dgv.SelectedCells[dgv.SelectedCells.Count - 1].RowIndex;
                int c1f = dgv.SelectedCells[dgv.SelectedCells.Count - 1].ColumnIndex;

                rIdx = Math.Min(rIdx, r1f);
                cIdx = Math.Min(cIdx, c1f);

                DataGridViewCell c;
                // The backing list is padded to at least one entry per pasted line so that rows
                // added by the paste have a matching SelCell.
                if (SelCells != null) { while (SelCells.Count < lines.Length) { SelCells.Add(new SelCell()); } } // add selcells to pad with the newly added lines

                foreach (string line in lines)
                {
                    if (line.Trim().Equals("")) continue;
                    if (rIdx >= dgv.RowCount || line.Length <= 0) break;
                    // Values may be separated by spaces as well as tabs, and carriage returns from
                    // Windows line endings are stripped, so "3 4\r" yields two values.
                    string[] sValues = line.Replace("\r","").Trim().Split(new string[] { " ", "\t" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < sValues.GetLength(0); i++)
                    {
                        if (cIdx + i >= dgv.ColumnCount) break;
                        // When whole rows are selected and row headers show, values shift one
                        // column right so the first column is left as it is.
                        if (dgv.RowHeadersVisible && dgv.SelectedRows.Count > 0 && cIdx + i +1 < dgv.ColumnCount)
                            c = dgv[cIdx + i+1, rIdx];//if there's row headers don't overwrite the 1st column
                        else
                            c = dgv[cIdx + i, rIdx];
                        // Only cells that already hold a value are written; cells with a null
                        // value are skipped. A value equal to the pasted text is counted in index
                        // rather than rewritten.
                        if (!c.ReadOnly && c.Value != null)
                        {
                            if (c.Value.ToString() != sValues[i])
                            {
                                // Convert.ChangeType throws FormatException for text that does not
                                // parse to the column type; the catch below ends the whole paste
                                // at that point, leaving earlier cells already changed.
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
                Console.WriteLine("The data being pasted is not in the proper format.");
            }


        }
        public static void DeleteEmptyRow(DataGridView dgv)
        {
            // Starts at row 1 and stops before the last row, so the first row and the trailing row
            // are never removed. The index steps back after a removal so the row that moves up is
            // checked too.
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
