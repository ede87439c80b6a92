/*
 * Manages the grid cell list and the extraction controls of a form. m_listCell holds the chosen
 * cells, indexed by grid row in BtnAddCell; the handlers that grow, shrink, duplicate or load it
 * call ReadNDB afterwards. Cell lists are saved as .csel text files. Loading matches cells by ID
 * when the stored work path equals the current model's, and otherwise tests each grid cell's
 * centroid against the saved four-corner outlines. ToCell turns the list into the m_dtfCells rows
 * that the shared copy/paste key handler works on, and the other handlers convert day offsets to
 * dates, choose help topics, toggle class controls and build composite efficiency layers against
 * m_modelCompare.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    public partial class frmExtractTS : Form
    {
        private void BtnAddCell(object sender, System.EventArgs e)
        {
            // With nothing selected there is no row to duplicate.
            if (gridFactorEx.SelectedCells.Count == 0) return;

            List<int> rows = new List<int>();
            // Despite its name, maxRow ends as the smallest row index among the selected cells:
            // the first cell seeds it and each later one replaces it when lower. With cells
            // selected in rows 5, 3 and 5 it ends at 3.
            int maxRow = -1;
            foreach (DataGridViewCell vCell in gridFactorEx.SelectedCells)
            {
                if (!rows.Contains(vCell.RowIndex)) rows.Add(vCell.RowIndex);

                if (maxRow < 0)
                    maxRow = vCell.RowIndex;
                else
                    maxRow = (maxRow > vCell.RowIndex) ? vCell.RowIndex : maxRow;
            }

            Cell vC = m_listCell[maxRow];
            // Inserts the same Cell object at that index, so it appears twice in a row. For row 3,
            // entries 3 and 4 then refer to one cell and every later entry moves down by one. The
            // post-increment happens after the index is read, so the insert uses the original
            // value.
            m_listCell.Insert(maxRow++, vC);

            // ReadNDB follows each change to m_listCell in this file, here so that the inserted
            // entry is shown.
            ReadNDB();
        }

        private void DeleteSelectedRows(object sender, EventArgs e)
        {
            DataGrid.DeleteEntireRows(gridFactorEx);
            // The count box is refreshed from the grid after removal, so it reflects the rows left
            // in the grid.
            txtCellCount.Text = gridFactorEx.RowCount.ToString();
        }

        private void BtnSaveCells_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog vSave = new SaveFileDialog();
                vSave.Title = "Save Selected Cell List";
                vSave.Filter = "Cell Selection (*.csel)|*.csel";

                // The list is replaced by GetUsedCells before the dialog opens, so it is
                // reassigned even when the user cancels.
                m_listCell = GetUsedCells();

                // The dialog starts in the model's analysis folder when a model is loaded, and
                // otherwise in the stored working folder.
                if (m_model != null)
                {
                    vSave.InitialDirectory = m_model.AnalysisPath;
                }
                else
                {
                    vSave.InitialDirectory = FolderSettings.GetWorkingFolder("");
                }

                if (vSave.ShowDialog(this) == DialogResult.OK)
                {
                    // ChangeExtension forces .csel whatever the user typed, so cells.txt becomes
                    // cells.csel.
                    string vFileName = Path.ChangeExtension(vSave.FileName, ".csel");

                    try
                    {
                        using (StreamWriter vWriter = new StreamWriter(vFileName))
                        {
                            // The file holds a header line, the model work path and the cell
                            // count, then one line per cell. BtnLoadCells_Click reads the first
                            // three lines in this order and compares the second with the current
                            // work path.
                            vWriter.WriteLine("Saved Cell Selection Created By EFDC Explorer : version 1.1");
                            vWriter.WriteLine(m_model.WorkPath);
                            vWriter.WriteLine("{0}", m_listCell.Count);

                            foreach (Cell c in m_listCell)
                            {
                                // Each cell line is the ID followed by four tab-separated X/Y
                                // pairs. These are the corners the loader rebuilds as a polygon
                                // when the work path differs.
                                vWriter.Write("{0}", c.ID);
                                for (int i = 0; i < 4; i++)
                                    vWriter.Write("\t{0}\t{1}", c.X[i], c.Y[i]);

                                vWriter.WriteLine();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A write failure is reported here and does not reach the outer catch, so
                        // the working folder below is still updated.
                        CommonLib.ShowReadWriteFileError(vFileName, ex, true);
                    }

                    EVRALIX.FolderSettings.SetWorkingFolder(Path.GetDirectoryName(vSave.FileName));
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "Error in File Saving", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void BtnLoadCells_Click(object sender, EventArgs e)
        {
            Form vF = ActiveMdiChild;
            if (vF is frmView2D)
            {
                Model vm = ((frmView2D)vF).ActiveModel;
                Selection vs = ((frmView2D)vF).Selection;
            }

            try
            {
                OpenFileDialog vOpen = new OpenFileDialog();
                vOpen.Title = "Load Selected Cell List";
                vOpen.Filter = "Cell Selection (*.csel)|*.csel";

                if (m_model != null)
                {
                    vOpen.InitialDirectory = m_model.AnalysisPath;
                }
                else
                {
                    vOpen.InitialDirectory = FolderSettings.GetWorkingFolder("");
                }

                if (vOpen.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        // FileShare.ReadWrite lets the file open even while another process has it
                        // open for writing.
                        using (StreamReader vReader = new StreamReader(new FileStream(vOpen.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                        {
                            // The header and count lines are read only to move past them. The
                            // count is not used, so the number of cells loaded comes from the
                            // lines that follow.
                            string l = vReader.ReadLine();
                            string sWorkPath = vReader.ReadLine();
                            l = vReader.ReadLine();

                            string[] s;

                            // A matching work path means the saved IDs index this model's grid
                            // directly. Otherwise the saved corners are matched against the
                            // current grid by position.
                            if (sWorkPath == m_model.WorkPath)
                            {
                                if (m_listCell == null) m_listCell = new List<Cell>();
                                m_listCell.Clear();

                                while (!vReader.EndOfStream)
                                {
                                    s = Regex.Split(vReader.ReadLine().Trim(), "\\s+");
                                    if (s.Length > 0)
                                    {
                                        // The first token is read as a one-based number and turned
                                        // into an index into Grid.Cells, so a line starting with
                                        // 12 picks Cells[11].
                                        int id = Convert.ToInt32(s[0]) - 1;
                                        Cell c = m_model.Grid.Cells[id];
                                        m_listCell.Add(c);
                                    }
                                }
                            }
                            else
                            {
                                List<Point3D> vPly = new List<Point3D>();
                                double x = 0, y = 0;

                                if (m_listCell == null) m_listCell = new List<Cell>();
                                m_listCell.Clear();

                                while (!vReader.EndOfStream)
                                {
                                    s = Regex.Split(vReader.ReadLine().Trim(), "\\s+");
                                    // Only lines with more than eight tokens are used, which means
                                    // the ID plus four X/Y pairs. Shorter lines are skipped.
                                    if (s.Length > (4 * 2))
                                    {
                                        vPly.Clear();
                                        for (int i = 0; i < 4; i++)
                                        {
                                            // Tokens 1 to 8 are read as x0 y0 … x3 y3, and the
                                            // previous x or y is passed to ParseDbl as its second
                                            // argument.
                                            x = Utilities.ParseDbl(s[2 * i + 1], x, "");
                                            y = Utilities.ParseDbl(s[2 * i + 2], y, "");
                                            vPly.Add(new Point3D(x, y, 0));
                                        }

                                        // Each grid cell whose centroid lies inside the outline is
                                        // added unless it is already listed, so one saved line can
                                        // bring in several current cells, or none. For corners
                                        // (0,0), (10,0), (10,10) and (0,10), a cell centred at
                                        // (4,6) is added.
                                        foreach (Cell c in m_model.Grid.Cells)
                                        {
                                            if (!m_listCell.Contains(c) && PointInPolygon.CrossingsTest(c.Centroid, vPly, false))
                                            {
                                                m_listCell.Add(c);
                                            }
                                        }
                                    }
                                }
                            }

                            // ReadNDB and the working folder update run only after the whole file
                            // has been read; an exception skips both.
                            ReadNDB();

                            EVRALIX.FolderSettings.SetWorkingFolder(Path.GetDirectoryName(vOpen.FileName));
                        }
                    }
                    catch (Exception ex)
                    {
                        CommonLib.ShowReadWriteFileError(vOpen.FileName, ex, true);
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "Error in File Loading", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        private void BtnExtract_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on the extract button runs the same resize as a click.
            if (e.KeyCode == Keys.Return)
            {
                BtnExtract_Click(sender, e);
            }
        }

        private void cbIVs_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void DataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            DataGridView pDGV = (DataGridView)sender;
            // Drawing for each painted row is handed to CustomDraw.DataGridViewRowID.
            CustomDraw.DataGridViewRowID(pDGV, e);
        }

        private void DataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // An empty grid ignores all keys, including the copy/paste handling below.
            if (gridFactorEx.Rows.Count == 0) return;
            {
                // Tab from column 1 wraps to the first cell of row 0 and opens it for editing.
                // Handled stops the grid from moving focus on its own.
                if (e.KeyCode == Keys.Tab && gridFactorEx.CurrentCell.ColumnIndex == 1)
                {
                    e.Handled = true;
                    DataGridViewCell c = gridFactorEx.Rows[0].Cells[0];
                    gridFactorEx.CurrentCell = c;
                    gridFactorEx.BeginEdit(true);
                }
            }

            // ToCell rebuilds m_dtfCells from the table before the key is handled, so a paste
            // works against the current rows.
            ToCell();

            dgvData_KeyDown(sender, e, gridFactorEx, m_dtfCells);
        }

        List<SelCell> ToCell()
        {
            m_listCell = GetUsedCells();

            int n = 0;
            if (m_listCell == null) return null;

            m_dtfCells = new List<SelCell>();
            foreach (Cell c in m_listCell)
            {
                n++;
                SelCell vSC = new SelCell();
                vSC.ID = n;
                vSC.IsUsed = false;
                if (c != null)
                {
                    vSC.L = c.ID + 1;
                    vSC.I = c.Col;
                    vSC.J = c.Row;
                    vSC.IsUsed = true;
                }

                m_dtfCells.Add(vSC);
            }

            return m_dtfCells;
        }

        /// <summary>
        /// Key handler shared by grids. Ctrl+C copies the grid, and Ctrl+V pastes through
        /// DataGrid.PasteClipboard, or through PasteFromClipboard with the table when one is given.
        /// Ctrl+Delete blanks the selected cells. Modifiers must be exactly Control, so
        /// Ctrl+Shift+V does nothing here.
        /// </summary>
        public static void dgvData_KeyDown(object sender, KeyEventArgs e, DataGridView dgv, List<SelCell> table = null)
        {
            try
            {
                if (e.Modifiers == Keys.Control)
                {
                    switch (e.KeyCode)
                    {
                        case System.Windows.Forms.Keys.C:
                            DataGrid.CopyToClipboard(dgv);
                            break;
                        case System.Windows.Forms.Keys.V:
                            if (table == null)
                                DataGrid.PasteClipboard(dgv);
                            else
                                PasteFromClipboard(dgv, table);
                            break;
                        case System.Windows.Forms.Keys.Delete:
                            foreach (DataGridViewCell c in dgv.SelectedCells)
                            {
                                string vv = "";
                                c.Value = vv;
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are written to the console rather than shown to the user, and the
                // Delete check below still runs.
                Console.WriteLine("Error: could not paste. Original error: " + ex.Message, "Copy/Paste", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Plain Delete sets the selected cells to "0". KeyData includes modifiers, so
            // Ctrl+Delete does not match and only the blanking above applies.
            if (e != null && e.KeyData == System.Windows.Forms.Keys.Delete)
            {
                foreach (DataGridViewCell c in dgv.SelectedCells)
                {
                    string vv = "0";
                    c.Value = vv;
                }
            }
        }

        private void tsDeleteRow_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewCell c in gridFactorEx.SelectedCells)
                if (c.Selected == true)
                {
                    gridFactorEx.Rows.RemoveAt(c.RowIndex);
                }

            // Column 0 is renumbered 1, 2, 3 … after removal so the numbers stay consecutive;
            // deleting row 2 of 4 leaves 1, 2, 3.
            for (int i = 0; i < gridFactorEx.RowCount; i++)
            {
                gridFactorEx.Rows[i].Cells[0].Value = i + 1;
            }

            int devWidth = 0;
            // The form's client width becomes the width GetColumnsWidth reports plus 4 pixels;
            // devWidth adds nothing while it is 0.
            int dataGridWidth = gridFactorEx.Columns.GetColumnsWidth(DataGridViewElementStates.None);
            this.ClientSize = new Size(dataGridWidth + devWidth + 4, this.ClientSize.Height);
        }

        private void ckDGLCell_CheckedChanged(object sender, EventArgs e)
        {
            // When any whole column is selected, the cells of the last grid row are deselected,
            // leaving that row out of the selection.
            if (gridFactorEx.SelectedColumns.Count > 0)
            {
                foreach (DataGridViewCell c in gridFactorEx.Rows[gridFactorEx.RowCount - 1].Cells)
                {
                    c.Selected = false;
                }
            }
        }

        private void BtnStartPick_Click(object sender, EventArgs e)
        {
            double d1 = 0;
            // A value that does not parse leaves d1 at 0, so the date shown is DateBase itself;
            // 1.5 gives DateBase plus 36 hours.
            double.TryParse(txtTimeStart.Text, out d1);
            txtTimeDate.Text = m_model.Timing.DateBase.AddDays(d1).ToString(StringConstants.FormatDateTime);
        }

        private void BtnEndPick_Click(object sender, EventArgs e)
        {
            double d2 = 0;
            // Same conversion as the start box: the typed day offset is added to DateBase, and
            // text that does not parse counts as 0.
            double.TryParse(txtTimeEnd.Text, out d2);
            txtTimeEndDate.Text = m_model.Timing.DateBase.AddDays(d2).ToString(StringConstants.FormatDateTime);
        }

        private void Ck2PlaneWQ_CheckedChanged(object sender, EventArgs e)
        {
            // Checked maps to level 1, unchecked to 0. It is applied only when bVPTS is set and
            // XLayer exists.
            int level = (ckVPTSVerticalAverage.Checked) ? 1 : 0;
            if (bVPTS && XLayer != null) XLayer.Level = level;
        }

        private void UpdateTag()
        {
            // Tag holds a help topic and a page separated by |, and the topic follows bVPTS.
            if (bVPTS)
                this.Tag = "State and Flux Variables|03-Model_Explorer.html";
            else
                this.Tag = "Concentrations|03-Model_Explorer.html";
        }

        private void frmExtractTS_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Tag is refreshed before ShowHelp so the topic matches the current bVPTS value.
            UpdateTag();
            CommonLib.ShowHelp(this);
        }

        private void frmExtractTS_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            UpdateTag();

            Control c = (Control)sender;
            CommonLib.ShowHelp(this);
            // Handled marks the help request as done so it is not passed on to parent controls.
            hlpevent.Handled = true;
        }

        private void dgv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Handling DataError at all stops DataGridView from showing its default error dialog
            // for bad cell values; the body only reads the row count.
            int temp = gridFactorEx.Rows.Count;
        }

        private void dgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void dgv_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (gridFactorEx.Rows.Count == 0) return;
            // A click on cell content opens the cell for editing at once with its text selected,
            // unless the grid is empty.
            gridFactorEx.BeginEdit(true);
        }

        private void BtnExtract_Click(object sender, EventArgs e)
        {
            // The count typed in txtCellCount drives a resize of m_listCell. A count of 0, or text
            // that does not parse, leaves everything as it is.
            int cells = (m_listCell == null) ? 0 : m_listCell.Count;

            int nR = 0;
            int RC = 0;

            int.TryParse(txtCellCount.Text, out nR);
            if (nR == 0) return;

            if (m_listCell != null && nR == cells) return;

            // Growing appends null entries, and ToCell turns each one into an unused row. With 3
            // cells and 5 typed, two nulls are added.
            if (nR > cells)
            {
                // add rows
                RC = nR - cells;
                if (m_listCell == null) m_listCell = new List<Cell>();
                for (int i = 0; i < RC; i++)
                {
                    Cell vC = null;
                    m_listCell.Add(vC);
                }
            }
            else
            {
                // For an ordinary shrink RC is cells - nR. With 10 cells and 6 typed,
                // RemoveRange(6, 4) drops the last four entries.
                RC = (m_listCell.Count - nR >= cells) ? cells : cells - nR;
                m_listCell.RemoveRange(nR, RC);
            }

            ReadNDB();
            // Focus then goes to row 0, column 1, in edit mode, ready for the first entry.
            gridFactorEx.CurrentCell = gridFactorEx.Rows[0].Cells[1];
            gridFactorEx.CurrentCell.Selected = true;
            gridFactorEx.BeginEdit(true);
        }

        private void cbEfficiencyLayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // m_modelCompare becomes the model of each secondary layer built below, and its RunID
            // goes into the layer names.
            m_modelCompare = (Model)cbCompareModel.SelectedItem;
        }

        private void ckEfficiencyLayer_CheckedChanged(object sender, EventArgs e)
        {
            // The compare-run list and the same-grid box are usable only while cbCompare is
            // checked.
            cbCompareModel.Enabled = cbCompare.Checked;
            chkSameGrid.Enabled = cbCompare.Checked;
        }

        /// <summary>
        /// Builds a composite efficiency layer from l. Two EE_Surface copies take l's settings; the
        /// base copy keeps the current model and the secondary one is pointed at m_modelCompare.
        /// The result gets the given id and is added to m_layers only if IsValidLayer accepts it.
        /// m_modelCompare must be set first, since its RunID is read for the name.
        /// </summary>
        void AddLayerEfficiency1(int id, EVRALIX.EFDC.Parameters para, EFDC_Layer l)
        {
            if (l != null)
            {
                EE_Surface l0 = new EE_Surface(0);
                EE_Surface l1 = new EE_Surface(1);
                CompositeLayer cl = new CompositeLayer(id);

                cl.IsUserChanged = true;
                l0.UpdateSetting(l);
                l1.UpdateSetting(l);
                l1.Model = m_modelCompare;
                cl.UpdateSetting(l);

                cl.BaseLayer = l0;
                cl.Type = LayerType.EE_Efficiency;
                // Both run IDs are appended, compare run first: layer Depth with compare run B and
                // current run A becomes Depth-(B-A).
                cl.Name = l.Name + string.Format("-({0}-{1})", m_modelCompare.RunID, m_model.RunID);

                cl.IsSelectable = true;
                cl.IsEditable = false;

                // SameGrid follows chkSameGrid, the checkbox enabled together with the compare-run
                // list.
                cl.SameGrid = chkSameGrid.Checked;
                cl.SecondaryLayer = l1;
                cl.Kind = ComposeType.EfficiencyLayerWS;

                // The parameter is resolved through the current model, not the compare run.
                cl.Parameter = m_model.GetParameter(para);
                cl.Model = l.Model;

                if (IsValidLayer(m_layers, cl))
                {
                    m_layers.AddLayer(cl, true, true);
                }
            }
            else if (l is EVRALIX.EFDC.EE_Vector2D)
            {
                EE_Vector2D l0 = new EE_Vector2D(0);
                EE_Vector2D l1 = new EE_Vector2D(1);

                l0.UpdateSetting(l);
                l1.UpdateSetting(l);
                l1.Model = m_modelCompare;

                CompositeVector cl = new CompositeVector(id);
                cl.UpdateSetting(l);

                cl.LayerOption = l.LayerOption;
                cl.ClassOption = l.ClassOption;
                cl.Level = l.Level;
                cl.ToxicOption = l.ToxicOption;
                cl.WQOption = l.WQOption;
                cl.DOCutoff = l.DOCutoff;
                cl.IsUserChanged = true;
                cl.BaseLayer = l0;
                cl.Type = LayerType.EE_WQ_Efficiency;
                cl.Name = l.Name + string.Format("-({0}-{1})", m_modelCompare.RunID, m_model.RunID);

                cl.IsSelectable = true;
                cl.IsEditable = false;

                cl.SameGrid = chkSameGrid.Checked;
                cl.SecondaryLayer = l1;
                cl.Kind = ComposeType.EfficiencyLayerWS;

                cl.Parameter = m_model.GetParameter(para);
                cl.Model = l.Model;

                if (IsValidLayer(m_layers, cl))
                {
                    m_layers.AddLayer(cl, true, true);
                }
            }
        }

        /// <summary>
        /// Same construction as AddLayerEfficiency1, except that the composite keeps l's own ID, is
        /// not added to m_layers, and reaches the caller through the ref argument.
        /// </summary>
        void AddLayerEfficiency(EVRALIX.EFDC.Parameters para, ref EFDC_Layer l)
        {
            if (l != null)
            {
                EE_Surface l0 = new EE_Surface(0);
                EE_Surface l1 = new EE_Surface(1);

                l0.UpdateSetting(l);
                l1.UpdateSetting(l);
                l1.Model = m_modelCompare;

                CompositeLayer cl = new CompositeLayer(l.ID);
                cl.UpdateSetting(l);

                cl.IsUserChanged = true;
                cl.BaseLayer = l0;
                cl.Type = LayerType.EE_Efficiency;
                cl.Name = l.Name + string.Format("-({0}-{1})", m_modelCompare.RunID, m_model.RunID);

                cl.IsSelectable = true;
                cl.IsEditable = false;

                cl.SameGrid = chkSameGrid.Checked;
                cl.SecondaryLayer = l1;
                cl.SecondaryLayer.Model = m_modelCompare;
                cl.Kind = ComposeType.EfficiencyLayerWS;

                cl.Parameter = m_model.GetParameter(para);
                cl.Model = l.Model;

                // Replacing l hands the composite back to the caller in place of the layer it
                // passed.
                l = cl;
            }
            else if (l is EVRALIX.EFDC.EE_Vector2D)
            {
                EE_Vector2D l0 = new EE_Vector2D(0);
                EE_Vector2D l1 = new EE_Vector2D(1);

                l0.UpdateSetting(l);
                l1.UpdateSetting(l);
                l1.Model = m_modelCompare;

                CompositeVector cl = new CompositeVector(l.ID);
                cl.UpdateSetting(l);

                cl.LayerOption = l.LayerOption;
                cl.ClassOption = l.ClassOption;
                cl.Level = l.Level;
                cl.ToxicOption = l.ToxicOption;
                cl.WQOption = l.WQOption;
                cl.DOCutoff = l.DOCutoff;
                cl.IsUserChanged = true;
                cl.BaseLayer = l0;
                cl.Type = LayerType.EE_WQ_Efficiency;
                cl.Name = l.Name + string.Format("-({0}-{1})", m_modelCompare.RunID, m_model.RunID);

                cl.IsSelectable = true;
                cl.IsEditable = false;

                cl.SameGrid = chkSameGrid.Checked;
                cl.SecondaryLayer = l1;
                cl.SecondaryLayer.Model = m_modelCompare;
                cl.Kind = ComposeType.EfficiencyLayerWS;

                cl.Parameter = m_model.GetParameter(para);
                cl.Model = l.Model;

                l = cl;
            }
        }

        private void ckOutputDischarge_CheckedChanged(object sender, EventArgs e)
        {
            // cboClass is disabled while chkNutrient is checked. The variable table is then
            // rebuilt for the index chosen from m_param.
            cboClass.Enabled = !chkNutrient.Checked;

            // populateDisplayDDL gets 0 for one specific parameter ID and 1 for every other.
            int id = ((int)m_param.ID == 1830) ? 0 : 1;
            populateDisplayDDL(id);
        }

        private void ckOutputDominance_CheckedChanged(object sender, EventArgs e)
        {
            // cboClass.Enabled is written by this handler and by the ones before and after it, so
            // the checkbox changed last decides whether the class list is usable.
            cboClass.Enabled = !chkDominance.Checked;

            int id = ((int)m_param.ID == 1830) ? 0 : 1;
            populateDisplayDDL(id);
        }

        private void ckOnlyTemperature_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the two handlers above, this one does not rebuild the variable list.
            cboClass.Enabled = !chkAllClasses.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose runs on both paths so the form's own resources are always released.
            base.Dispose(disposing);
        }
    }
}
