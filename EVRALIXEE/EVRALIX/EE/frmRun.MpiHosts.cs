/*
 * Handles frmRun events for model runs. It covers an owner-drawn list, cell lookup boxes that keep
 * the cell ID and I/J in step, and the NSTYPE/transport code shown in tbxTransPol. It also
 * estimates MPI strip sizes, applies decomposition layouts to m_Decomp and the size boxes, and
 * edits an MPI hosts file through dgv_Hosts. Host data flows from readHostList into m_Hosts, which
 * is bound to the grid; spliteHosteUser rebuilds m_Hosts from the grid rows before writeHostList
 * saves them. The handlers share m_Model, m_Decomp, m_Hosts and HOST_FILE.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Management;
using System.Text;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;

using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public partial class frmRun : Form
    {
        /// <summary>
        /// Owner-draws each cbx entry. Every item must be a ComboboxItem whose Value is a DateTime,
        /// or the casts throw; the colour comes from the text and the timestamp is printed in front
        /// of it.
        /// </summary>
        private void cbx_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();

            int c = e.Index;
            // Index is -1 when there is no item to draw; only the background is painted then.
            if (c < 0) return;

            ComboboxItem item = (ComboboxItem)this.cbx.Items[c];
            string s = item.Text;
            Color color = System.Drawing.Color.Gray;

            // The tests run in order and the first match wins; text that matches none stays gray.
            // For example "SSE4 build" is drawn blue and "ICC build" green.
            if (s.StartsWith("AVX")) color = System.Drawing.Color.Red;
            else if (s.StartsWith("FMA")) color = System.Drawing.Color.Red;
            else if (s.StartsWith("AVX2")) color = System.Drawing.Color.Orange;
            else if (s.Contains("SSE")) color = System.Drawing.Color.Blue;
            else if (s.Contains("ICC")) color = System.Drawing.Color.Green;

            // The drawn line is the timestamp in yyyy-MM-dd HH:mm:ss form, a space, then the item
            // text.
            s = string.Format("{0:yyyy-MM-dd HH:mm:ss} ", (DateTime)item.Value) + item.Text;
            // The text uses the form's font and is clipped to the item's bounds.
            e.Graphics.DrawString(s, this.Font, new SolidBrush(color), e.Bounds);
        }

        private void cbx_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            // Row height comes from the item's ToString() text wrapped to the control width, so
            // longer text gives a taller row.
            e.ItemHeight = (int)e.Graphics.MeasureString(this.cbx.Items[e.Index].ToString(), this.cbx.Font, this.cbx.Width).Height;
        }

        private void cbx_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+C puts each selected item's ToString() on its own line; the clipboard is not
            // touched when nothing is selected.
            if (e.Control && e.KeyCode == Keys.C)
            {
                StringBuilder sb = new StringBuilder();
                foreach (object o in this.cbx.SelectedItems) sb.AppendLine(o.ToString());
                if (sb.Length > 0) CommonLib.ClipboardSetText(sb.ToString());
            }
        }

        private void tbxEDCell_LostFocus(object sender, EventArgs e)
        {
            if (txt_Cell_ID.Text.Trim() != string.Empty)
            {
                Cell c = m_Model.Grid.Cell(Utilities.ParseInt(txt_Cell_ID.Text));
                if (c != null)
                {
                    txt_ICShow.Text = c.Col.ToString();
                    txt_JCShow.Text = c.Row.ToString();
                    txt_Cell_ID.Text = c.ID.ToString();
                }
            }
        }

        private void tbxEDC_LostFocus(object sender, EventArgs e)
        {
            if (txt_ICShow.Text.Trim() != string.Empty && txt_JCShow.Text != string.Empty)
            {
                int c = -1;
                int.TryParse(txt_ICShow.Text, out c);
                if (c != -1 && c > 0 && c <= m_Model.Grid.IC)
                {
                    // A null cell, for example an I/J pair outside the active grid, leaves the
                    // boxes as typed.
                    Cell cell = m_Model.Grid.Cell(Utilities.ParseInt(txt_ICShow.Text), Utilities.ParseInt(txt_JCShow.Text));

                    if (cell != null)
                    {
                        txt_ICShow.Text = cell.Col.ToString();
                        txt_JCShow.Text = cell.Row.ToString();
                        txt_Cell_ID.Text = cell.ID.ToString();
                    }
                }
            }

        }

        private void tbxEDR_LostFocus(object sender, EventArgs e)
        {
            if (txt_ICShow.Text.Trim() != string.Empty && txt_JCShow.Text != string.Empty)
            {
                int r = -1;
                int.TryParse(txt_JCShow.Text, out r);
                if (r != -1 && r > 0 && r <= m_Model.Grid.JC)
                {
                    Cell cell = m_Model.Grid.Cell(Utilities.ParseInt(txt_ICShow.Text), Utilities.ParseInt(txt_JCShow.Text));

                    if (cell != null)
                    {
                        txt_ICShow.Text = cell.Col.ToString();
                        txt_JCShow.Text = cell.Row.ToString();
                        txt_Cell_ID.Text = cell.ID.ToString();
                    }
                }
            }
        }

        private void cbx_transport_selection_changed(object sender, EventArgs e)
        {

            // The group selection is refreshed before the code is rebuilt from the new transport
            // choice.
            RefreshGroupSelection();
            Set_TransPol();
        }

        /// <summary>
        /// Builds the code in tbxTransPol from the NSTYPE and transport selections and, for non-GVC
        /// models, stores the matching NSTYPE in the model.
        /// </summary>
        private void Set_TransPol()
        {

            int n = -9;
            int icmbo1 = cbo_NSTYPE.SelectedIndex;
            int icmbo2 = cbo_Transport.SelectedIndex;
            // NSTYPE indices 0 to 2 are shown as-is; from index 3 a three-digit code is composed
            // from both combos.
            if (icmbo1 >= 3)
            {
                if (cbo_Transport.Items.Count > 0)
                {
                    // Index 3 keeps its own hundreds digit, and higher indices use index+1. For
                    // example, NSTYPE index 3 with transport index 0 gives 301, and NSTYPE index 4
                    // with transport index 1 gives 502.
                    n = icmbo1 >= 4 ? (icmbo1 + 1) * 100 + (icmbo2 + 1) : icmbo1 * 100 + (icmbo2 + 1);
                    // For indices 3 to 7 the stored NSTYPE equals n; GVC models leave NSTYPE
                    // unchanged.
                    if (!m_Model.IsEFDC_GVC)
                        switch (icmbo1)
                        {
                            case 0:
                            case 1:
                            case 2:
                                m_Model.NSTYPE = icmbo1;
                                break;
                            case 3:
                                m_Model.NSTYPE = 300 + (icmbo2 + 1);
                                break;
                            case 4:
                                m_Model.NSTYPE = 500 + (icmbo2 + 1);
                                break;
                            case 5:
                                m_Model.NSTYPE = 600 + (icmbo2 + 1);
                                break;
                            case 6:
                                m_Model.NSTYPE = 700 + (icmbo2 + 1);
                                break;
                            case 7:
                                m_Model.NSTYPE = 800 + (icmbo2 + 1);
                                break;
                        }
                }
                else
                {
                    // With no transport entries the code box is cleared.
                    n = -1;
                }
            }
            else
            {
                // No NSTYPE selection gives -1 here, which also clears the box.
                n = icmbo1;
            }
            tbxTransPol.Text = n != -1 ? n.ToString() : string.Empty;

        }

        private void cbxPolicy_selection_changed(object sender, EventArgs e)
        {
            // A policy change only recomputes the code; the group selection is left alone.
            Set_TransPol();
        }


        private void frmRun_HelpRequested(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
        }

        /// <summary>
        /// Handled is set so the default help processing does not also run after the form's help
        /// opens.
        /// </summary>
        private void frmRun_HelpRequested(object sender, HelpEventArgs e)
        {
            Control control = (Control)sender;
            CommonLib.ShowHelp(this);
            e.Handled = true;
        }

        /// <summary>
        /// Estimates strip sizes for a one-dimensional MPI split. Each grid row is weighted when
        /// there is at most one column cut, and each column otherwise. Consecutive strips are then
        /// assigned greedily to ND domains so each domain's weight nears WSUM/ND, and the target is
        /// refined over repeated passes. The result is written as comma lists into tb_ColumnWidth
        /// or tb_RowHeight.
        /// </summary>
        private void compCells(object sender, EventArgs e)
        {
            int nCount = 0;        // count of cells in the iz(th) cut
            int nHReal = 0;        // row number along the vertical direction
            int nSubHReal = 0;     // row number for checking
            int nHMax = 4;
            int nLines = 0;        // rows or columns along the cut direction
            int iTMPVL = 0;

            int[] THCUTLC;
            float[] WORK;
            float WSUM = 0;

            float WRM;         // the sum of cell count in row/col

            float extra = 0;

            int NHCOMPCUTS = (int)numUD_MPIColumns.Value;     // IT's NHCUTS in MPI version
            int NVCOMPCUTS = (int)numUD_MPIRows.Value;     // It's NVCUTS in MPI version
            float NWTV = 0;

            // NWTV counts transported constituents. ISTRAN entries 0, 1 and 3 add one each;
            // entries 2 and 6 add NDYE, 4 adds NTOX, 5 adds NSED and 8 adds NWQV.
            if (m_Model.ISTRAN[0] > 0) NWTV++;
            if (m_Model.ISTRAN[1] > 0) NWTV++;
            if (m_Model.ISTRAN[2] > 0) NWTV += m_Model.NDYE;
            if (m_Model.ISTRAN[3] > 0) NWTV++;
            if (m_Model.ISTRAN[4] > 0) NWTV += m_Model.NTOX;
            if (m_Model.ISTRAN[5] > 0) NWTV += m_Model.NSED;
            if (m_Model.ISTRAN[6] > 0) NWTV += m_Model.NDYE;
            if (m_Model.ISTRAN[8] > 0) NWTV += m_Model.WQModule.NWQV;

            int ND = NHCOMPCUTS * NVCOMPCUTS;     // IT's ND in MPI version
            // ND is zero when either spinner is zero.
            if (ND == 0) return;             // help to avoid crash

            // Integer division: with LC = 101 and ND = 4, ITARGT is 25. Below 5 per domain,
            // nothing is written.
            int ITARGT = (m_Model.Grid.LC - 1) / ND;     // IT's ITARGT in MPI version
            if (ITARGT < 5) return;           // help to avoid crash

            // This cell-count target is only a first value; it is replaced by the weight-based
            // target after the weights are summed.
            float TARGET = ITARGT;
            float TMP = TARGET;

            Console.WriteLine("----------------------------");
            Console.WriteLine("ND " + ND.ToString());
            Console.WriteLine("TARGET " + TARGET.ToString());

            // After balancing, limit holds each domain's first strip index, minDomainSizeH its
            // last index, and maxDomainSizeH its summed THCUTLC.
            int[] maxDomainSizeH = new int[ND];
            int[] minDomainSizeH = new int[ND];
            int[] limit = new int[ND];
            Cell c = null;

            if (NHCOMPCUTS <= 1)
            {
                nLines = m_Model.Grid.JC;
                THCUTLC = new int[nLines];
                WORK = new float[nLines];
                WSUM = 0;
                // Strips 1..JC-1 are filled and index 0 stays zero, so balancing starting at index
                // 1 skips it.
                for (int z = 1; z < m_Model.Grid.JC; z++)
                {
                    nCount = 0;
                    WRM = 0;
                    nSubHReal = 0;

                    for (int i = 1; i < m_Model.Grid.IC; i++)  // We should not include boundary cells
                    {
                        c = m_Model.Grid.Cell(i, z);
                        if (c != null)
                        {
                            nCount++;
                            WRM++;
                            // A cell weighs 1 plus 3 per layer from KL to KC. For example, KC = 5
                            // and KL = 1 gives 1 + 15 = 16.
                            extra = 3 * (m_Model.Grid.KC - c.KL + 1);  // Cells below a vertical boundary greater by ACTIVE water layer
                            WRM += extra;

                            if (m_Model.IsSedimentOn && (m_Model.SedimentBed.ISBEDMAP > 0))
                            {
                                // BedMap is indexed by ID - 1, so cell IDs are taken as 1-based;
                                // each mapped bed cell adds 0.5.
                                if (m_Model.SedimentBed.BedMap[c.ID - 1] > 0)
                                {
                                    WRM += 0.5f;
                                    nSubHReal++;
                                }
                            }
                        }
                    }
                    THCUTLC[z] = nHReal;
                    // WORK keeps the strip weight and WSUM the running total used for the target.
                    WORK[z] = WRM;
                    WSUM += WRM;
                }
            }
            else
            {
                // n > 1
                nLines = m_Model.Grid.IC;
                THCUTLC = new int[nLines];
                WORK = new float[nLines];
                WSUM = 0;
                // In the column branch each layer weighs 0.1 per constituent. With NWTV = 10 a
                // five-layer cell weighs 1 + 5 = 6.
                float NWTradius = (float)0.1 * NWTV;
                for (int z = 1; z < m_Model.Grid.IC; z++)
                {
                    nCount = 0;
                    WRM = 0;
                    nSubHReal = 0;
                    for (int i = 1; i <= m_Model.Grid.JC; i++)  // We should not include boundary cells
                    {
                        c = m_Model.Grid.Cell(z, i);
                        if (c != null)
                        {
                            nCount++;
                            WRM++;
                            extra = NWTradius * (m_Model.Grid.KC - c.KL + 1);
                            WRM += extra;

                            if (m_Model.IsSedimentOn && (m_Model.SedimentBed.ISBEDMAP > 0))
                            {
                                if (m_Model.SedimentBed.BedMap[c.ID - 1] > 0)
                                {
                                    WRM += 0.5f;
                                    nSubHReal++;
                                }
                            }
                        }
                    }
                    // THCUTLC holds the active cell count of the column.
                    THCUTLC[z] = nCount;
                    WORK[z] = WRM;
                    WSUM += WRM;
                }
            }

            iTMPVL = 0;
            // The target becomes the mean weight per domain.
            TARGET = WSUM / ND;   // Calculate target cells per domain
            TMP = TARGET;

            // Each pass reassigns all strips from scratch using the current TARGET, then compares
            // the achieved average with it.
            for (; ; )
            {
                //Wierd balancing
                for (int z = 0; z < ND; z++)
                {
                    // Every domain starts at strip 1 and may run to nLines; the loop below
                    // overwrites the start of each later domain.
                    limit[z] = 1;
                    minDomainSizeH[z] = nLines;
                }

                WSUM = 0;
                for (int z = 0; z < ND; z++)
                {
                    WRM = 0;
                    nCount = 0;
                    nHMax = 0;

                    int iter = limit[z];
                    // Strips are added until the weight reaches TARGET. The last domain has no
                    // early stop and takes every remaining strip.
                    for (; iter < minDomainSizeH[z]; iter++)
                    {
                        nCount += THCUTLC[iter];  // vert distribution position
                        WRM += WORK[iter];   // cell weight
                        nHMax++;

                        if (WRM >= TARGET && z < ND - 1) break;
                    }

                    if (z < ND - 1)
                    {
                        // The strip that crossed the target is kept when more than half of it
                        // falls within the target. For example, TARGET = 100, WRM = 110 and WORK =
                        // 30 gives 100 > 95, so it is kept; with WORK = 16, 100 > 102 fails and it
                        // is dropped. It is also kept when iter - 1 equals the previous domain's
                        // last index.
                        if (TARGET > (WRM - WORK[iter] / 2) || z > 0 && iter - 1 == minDomainSizeH[z - 1])
                        {
                            maxDomainSizeH[z] = nCount;
                        }
                        else
                        {
                            nCount -= THCUTLC[iter];
                            WRM -= WORK[iter];
                            nHMax--;
                            iter--;
                        }
                        // The next domain starts three strips before this one ends, so
                        // neighbouring domains overlap.
                        limit[z + 1] = iter - 3;
                    }

                    // The end index and cell count are saved; the end index also becomes the upper
                    // bound this domain would use on the next pass.
                    minDomainSizeH[z] = iter;
                    maxDomainSizeH[z] = nCount;
                    WSUM += WRM;
                }

                ++iTMPVL;
                WSUM /= ND;

                // Stops when the average equals the current or previous target, or is within 2
                // after more than five passes, or after 50 passes.
                if (WSUM == TARGET || WSUM == TMP || System.Math.Abs(WSUM - TARGET) <= 2 && iTMPVL > 5 || iTMPVL > 50) break;

                TMP = TARGET;
                // The new target is the mean of the old target and the truncated average. For
                // example, TARGET = 100 and WSUM = 96.7 gives (100 + 96) / 2 = 98.
                TARGET = ((TARGET + (int)WSUM) / 2);
            } // End forever loop

            int z1 = 0;


            // With more column cuts than row cuts, the list is column widths and the row height is
            // the whole JC. Each width is last - first + 1, less 2 for the end domains and 4 for
            // inner ones; a domain spanning strips 1..30 at an end gives 28.
            if (NHCOMPCUTS > NVCOMPCUTS)
            {
                tb_ColumnWidth.Text = (minDomainSizeH[z1] - limit[z1] + 1 - 2).ToString();
                for (z1 = 1; z1 < ND - 1; z1++)
                    tb_ColumnWidth.Text += "," + (minDomainSizeH[z1] - limit[z1] + 1 - 4).ToString();

                tb_ColumnWidth.Text += "," + (minDomainSizeH[z1] - limit[z1] + 1 - 2);
                tb_RowHeight.Text = m_Model.Grid.JC.ToString();

            }
            else if (NHCOMPCUTS < NVCOMPCUTS)
            {
                // Same list built as row heights, with the column width set to the whole IC.
                tb_RowHeight.Text = (minDomainSizeH[z1] - limit[z1] + 1 - 2).ToString();
                for (z1 = 1; z1 < ND - 1; z1++)
                    tb_RowHeight.Text += "," + (minDomainSizeH[z1] - limit[z1] + 1 - 4).ToString();

                tb_RowHeight.Text += "," + (minDomainSizeH[z1] - limit[z1] + 1 - 2);

                tb_ColumnWidth.Text = m_Model.Grid.IC.ToString();

            }
            else if (NHCOMPCUTS == 1 && NVCOMPCUTS == 1)
            {
                // A single domain covers the full grid. Equal cut counts above one leave both
                // boxes unchanged.
                tb_RowHeight.Text = m_Model.Grid.JC.ToString();
                tb_ColumnWidth.Text = m_Model.Grid.IC.ToString();
            }

        }


        /// <summary>
        /// Shows the MPI panel only when MPI is enabled, and enables the hosts option with it. The
        /// form height grows or shrinks by the group height plus 12 to fit.
        /// </summary>
        private void frmRun_Load(object sender, EventArgs e)
        {
            RefreshUI();
            txt_EFDC_EXE.Text = EFDC_EXE;
            bool showUI = chk_mpi_enable.Checked;
            chk_UseHosts.Enabled = showUI;
            panel_MPISettings.Visible = showUI;
            if (panel_MPISettings.Visible)
            {
                Height += grp_MPI.Height + 12;
                initMPIOptions();
            }
            else
            {
                Height -= grp_MPI.Height + 12;
                // With MPI off, m_Decomp is reinitialised instead of loading the MPI options.
                if (m_Decomp != null) m_Decomp.Init();
            }
        }

        /// <summary>
        /// Requires at least one decomposition. The resulting layouts are bound to cbo_MPIType,
        /// which is enabled only when at least one layout is returned.
        /// </summary>
        private void bbvButtonDecompose_Click(object sender, EventArgs e)
        {
            int ND = (int)numUD_MPICores.Value;
            if (ND < 1)
            {
                MessageBox.Show("Please enter active cell decompositions > 0.", "WARNING", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            Cursor = Cursors.WaitCursor;
            string cur = Directory.GetCurrentDirectory();
            string workdir = Path.Combine(m_Model.WorkPath, "auto_mpi_options");

            Directory.CreateDirectory(workdir);
            // The decomposition runs with workdir as the current directory; the previous directory
            // is held in cur and restored afterwards.
            Directory.SetCurrentDirectory(workdir);

            MPI_Gorp gorp = new MPI_Gorp();
            List<MPI_Layout> ls = gorp.DecomposeLORP(m_Model.Grid, ND);
            cbo_MPIType.DataSource = new BindingSource(ls, null);
            cbo_MPIType.Enabled = ls != null && ls.Count > 0;

            Directory.SetCurrentDirectory(cur);
            Cursor = Cursors.Default;
        }

        private void cbxMPICuts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the chosen layout into m_Decomp. The width and height lists are copied into
            // new lists, so later edits do not touch the layout's own collections.
            MPI_Layout ly = cbo_MPIType.SelectedItem as MPI_Layout;
            if (ly != null && m_Decomp != null)
            {
                m_Decomp.NH = ly.NHCuts;
                m_Decomp.NV = ly.NVCuts;
                m_Decomp.ND = ly.NActivePartitions;
                m_Decomp.Widths = new List<int>(ly.HCuts);
                m_Decomp.Heights = new List<int>(ly.VCuts);
                try
                {
                    // NumericUpDown.Value throws when the value lies outside Minimum..Maximum;
                    // such a value is skipped and the spinner keeps its old value.
                    numUD_MPIColumns.Value = m_Decomp.NH;
                }
                catch { }
                try
                {
                    numUD_MPIRows.Value = m_Decomp.NV;
                }
                catch { }
                // The text boxes are filled from m_Decomp's formatted lists, not from the layout
                // directly.
                tb_ColumnWidth.Text = m_Decomp.WidthList;
                tb_RowHeight.Text = m_Decomp.HeightList;
            }
        }

        private void numND_ValueChanged(object sender, EventArgs e)
        {
            int nd = (int)numUD_Cores.Value;      // cell participations per model    
            int ND = (int)numUD_MPICores.Value;      // manual entry of decompositions per model

            // Only the decomposition count is clamped to at least 1.
            if (ND < 1) ND = 1;

            // For example, 4 decompositions with 2 cores per model show 8 MPI processes.
            int MPIparts = ND * nd;  // # of MPI participations 
            txt_cores.Text = MPIparts.ToString();
        }

        private void numNXY_ValueChanged(object sender, EventArgs e)
        {

            int nh = (int)numUD_MPIColumns.Value;   // # of subdomains in X
            int nv = (int)numUD_MPIRows.Value;   // # of subdomains in Y
            if (nh < 1) nh = 1;
            if (nv < 1) nv = 1;
            // Both counts are clamped to at least 1, so for example 3 by 0 gives 3 decompositions.
            int mpiD = nh * nv;    // NDCOMPCUTS, # of decompositions per model            
            try
            {
                numUD_MPICores.Value = mpiD;  // NDCOMPCUTS
            }
            catch
            {
            }

            // A Tag of 2 marks the rows spinner, whose height list is cleared; Convert.ToInt32
            // turns a null Tag into 0, so any other spinner clears the width list.
            if (System.Convert.ToInt32((sender as NumericUpDown).Tag) == 2)
            {
                tb_RowHeight.Text = string.Empty;
            }
            else tb_ColumnWidth.Text = string.Empty;
        }

        private void cbxMPIRun_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_UseHosts.Checked)
            {
                // The hosts tab is placed second and loaded from the file only when it is newly
                // inserted, so re-checking does not reload an open tab.
                if (!tabControl_run.TabPages.Contains(tab_hosts))
                {
                    tabControl_run.TabPages.Insert(1, tab_hosts);
                    fillHostGrid();
                }
            }
            else
            {
                if (tabControl_run.TabPages.Contains(tab_hosts))
                    tabControl_run.TabPages.Remove(tab_hosts);
            }
        }

        private void fillHostGrid()
        {
            // A missing file gives null, which leaves both m_Hosts and the grid as they were.
            List<Host> list = readHostList(HOST_FILE);
            if (list != null)
            {
                m_Hosts = list;
                dgv_Hosts.DataSource = new BindingSource(m_Hosts, null);
            }
        }

        /// <summary>
        /// Parses a hostfile, skipping blank lines and lines starting with #, localhost or ::1. The
        /// first token is the name with optional :slots; later tokens may be slots=, max_slots= or
        /// user=. For example, "node1:4 max_slots=8" gives Name node1, Slots 4 and MaxSlots 8.
        /// </summary>
        private List<Host> readHostList(string filename)
        {
            if (!File.Exists(filename)) return null;

            int m = 0;
            List<Host> ls = new List<Host>();

            using (StreamReader sr = new StreamReader(filename))
            {
                while (!sr.EndOfStream)
                {
                    string s = sr.ReadLine();
                    if (!string.IsNullOrEmpty(s) && !s.StartsWith("#") 
                                                 && !s.StartsWith("localhost") 
                                                 && !s.StartsWith("::1"))
                    {
                        string[] ss = Regex.Split(s.Trim(), "[ \t]+");
                        if (ss.Length > 0)
                        {
                            Host h = new Host();
                            int m1 = ss[0].IndexOf(':');
                            // A colon at position 0 does not count, so such a token is kept whole
                            // as the name.
                            if (m1 > 0)
                            {
                                h.Name = ss[0].Substring(0, m1);
                                // Unparsable numbers leave the field at its default.
                                if (int.TryParse(ss[0].Substring(m1 + 1).Trim(), out m))
                                    h.Slots = m;

                            }
                            else h.Name = ss[0];

                            for (int i = 1; i < ss.Length; i++)
                            {
                                // Option tokens are lowercased before matching, so the user value
                                // is stored lowercased as well.
                                ss[i] = ss[i].ToLower();
                                if (ss[i].StartsWith("slots="))
                                {
                                    if (int.TryParse(ss[i].Substring(6), out m))
                                        h.Slots = m;
                                }
                                else if (ss[i].StartsWith("max_slots="))
                                {
                                    if (int.TryParse(ss[i].Substring(10), out m))
                                        h.MaxSlots = m;
                                }
                                else if (ss[i].StartsWith("user="))
                                {
                                    h.User = ss[i].Substring(5);
                                }
                            }
                            // A Host is added even when only a name was found.
                            ls.Add(h);
                        }
                    }
                }
            }
            return ls;
        }

        /// <summary>
        /// Rebuilds m_Hosts from the grid first, then writes one line per host. When no hosts
        /// remain, the file is not opened or changed.
        /// </summary>
        private void writeHostList(string filename)
        {
            spliteHosteUser();
            if (m_Hosts == null || m_Hosts.Count == 0) return;

            using (StreamWriter sw = new StreamWriter(filename))
            {
                foreach (Host h in m_Hosts)
                {
                    sw.Write(h.Name);
                    // Slots are written in "name:N" form and MaxSlots as "max_slots=N", which
                    // readHostList parses back.
                    if (h.Slots > 0) sw.Write(":{0}", h.Slots);
                    if (h.MaxSlots > 0) sw.Write(" max_slots={0}", h.MaxSlots);
                    if (!string.IsNullOrEmpty(h.User)) sw.Write(" user={0}", h.User);
                    sw.WriteLine();
                }
            }
        }

        /// <summary>
        /// Replaces m_Hosts with hosts rebuilt from dgv_Hosts rows. The text in each row's User
        /// cell becomes the Name, and Slots and MaxSlots come from the Slots and ColMax_Cores
        /// cells, with 0 when blank or non-numeric.
        /// </summary>
        private void spliteHosteUser()
        {
            int slot, max;
            List<Host> list = new List<Host>();
            m_Hosts = m_Hosts ?? new List<Host>();

            // The deep clone is cleared at once, so list starts as an empty host list.
            list = DeepCopyByExpressionTrees.DeepClone(m_Hosts) as List<Host>;
            list.Clear();

            // EndEdit commits the cell being typed in so its value is read below.
            dgv_Hosts.EndEdit();
            for (int i = 0; i < dgv_Hosts.RowCount; i++)
            {
                object o1 = dgv_Hosts.Rows[i].Cells["User"].Value;
                object o2 = dgv_Hosts.Rows[i].Cells["Slots"].Value;
                object o3 = dgv_Hosts.Rows[i].Cells["ColMax_Cores"].Value;

                // Rows whose User cell is null or empty, such as an unfilled row, are skipped.
                if (o1 == null) continue;
                string s = o1.ToString();
                if (string.IsNullOrEmpty(s))
                    continue;

                if (o2 == null || !int.TryParse(o2.ToString(), out slot)) slot = 0;
                if (o3 == null || !int.TryParse(o3.ToString(), out max)) max = 0;

                // The grid has no user column, so the user is kept from the row's host.
                Host bound = dgv_Hosts.Rows[i].DataBoundItem as Host;
                list.Add(new Host() { Name = s, Slots = slot, MaxSlots = max, User = bound == null ? null : bound.User });
            }

            m_Hosts = list;
        }


        /// <summary>
        /// Opens a host file and starts in the current file's folder when one is set. On OK the
        /// path is saved under the HostFile setting and the grid is reloaded.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "MPI hosts file (*.txt)|*.txt|Hidden (*)|*";
            if (!string.IsNullOrEmpty(HOST_FILE))
            {
                dlg.FileName = Path.GetFileName(HOST_FILE);
                dlg.InitialDirectory = Path.GetDirectoryName(HOST_FILE);
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                HOST_FILE = dlg.FileName;
                tbox_HostFile.Text = HOST_FILE;
                fillHostGrid();
                CommonLib.SaveSetting("HostFile", HOST_FILE);
            }
        }

        /// <summary>
        /// Offers hosts_new.txt unless a host file is already set, then writes the grid's hosts to
        /// the chosen path and remembers it.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "MPI hosts file (*.txt)|*.txt";
            dlg.FileName = "hosts_new.txt";
            if (!string.IsNullOrEmpty(HOST_FILE))
            {
                dlg.FileName = Path.GetFileName(HOST_FILE);
                dlg.InitialDirectory = Path.GetDirectoryName(HOST_FILE);
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                HOST_FILE = dlg.FileName;
                tbox_HostFile.Text = HOST_FILE;
                writeHostList(HOST_FILE);
                CommonLib.SaveSetting("HostFile", HOST_FILE);
            }
        }

        /// <summary>
        /// Pings the host in the clicked row's Host cell and shows the round-trip time, or a
        /// failure text, on that row's Test button.
        /// </summary>
        private void dgHosts_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            int row = e.RowIndex;
            DataGridViewRow dr = dgv_Hosts.Rows[row];
            string dest = "";
            try
            {
                // A null Host value throws here and is reported as an invalid entry.
                dest = dr.Cells["Host"].Value.ToString();
            }
            catch
            {
                MessageBox.Show("Please enter a valid entry.", "Error", MessageBoxButtons.OK);
                return;
            }
            string ret = "*** Test Fail ***";
            try
            {
                using (Ping p = new Ping())
                {
                    // A non-success status or a PingException, for example from a name that does
                    // not resolve, leaves the failure text.
                    PingReply reply = p.Send(dest);
                    if (reply.Status == IPStatus.Success)
                    {
                        ret = String.Format("{0} ms", reply.RoundtripTime);
                    }
                }
            }
            catch (PingException)
            {
            }
            DataGridViewButtonCell b = dr.Cells["Test"] as DataGridViewButtonCell;
            b.Value = ret;
            // With this off, the button shows its own Value instead of the column's shared text.
            b.UseColumnTextForButtonValue = false;
        }

        /// <summary>
        /// Returns the logical processor count. The value is cached in the
        /// NumberOfLogicalProcessors setting; a missing, zero or unparsable setting triggers a WMI
        /// query that sums the count over all Win32_Processor objects and saves it.
        /// </summary>
        private int getnThread()
        {
            int max_Threads = 0;
            string SetIndex = "NumberOfLogicalProcessors";
            if (int.TryParse(CommonLib.GetSetting(SetIndex, "0"), out max_Threads) && max_Threads > 0) return max_Threads;

            max_Threads = 0;
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_Processor");
            foreach (ManagementObject item in searcher.Get()) max_Threads += Utilities.ParseInt(item[SetIndex].ToString());
            CommonLib.SaveSetting(SetIndex, max_Threads.ToString());

            return max_Threads;
        }

        private void reportCPUActivity(object sender, EventArgs e)
        {
      
        }

        /// <summary>
        /// Releases the designer's component container on explicit disposal, then lets the base
        /// form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
