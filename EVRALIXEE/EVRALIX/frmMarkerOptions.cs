/*
 * Edits a chart's markers in a dialog, working on copies held in listMarkers until Close hands
 * them to the chart, so Cancel leaves the chart's own markers as they were. Choosing in the list
 * box sets SelectedMarkerIndex, and UpdateForm then fills the controls from that one marker. Most
 * control handlers write their new value into every selected marker, so one edit can change
 * several markers at once. The bSkip flag is raised while UpdateForm fills the controls, so those
 * handlers do not echo the shown values back. Markers can be saved and loaded as sectioned INI
 * files, imported or exported as plain value lists, or generated from a station track, and the
 * shared eMarker field is reassigned by nearly every method.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Drawing.Drawing2D;
using System.Globalization;
using EVRALIX;



namespace EVRALIX
{
    public partial class frmMarkerOptions : System.Windows.Forms.Form
    {
        /// <summary>
        /// Working copies edited by the dialog. Handlers use the list box's selected indices
        /// directly as indices into this list, so both must hold the same markers in the same
        /// order.
        /// </summary>
        List<ChartMarker> listMarkers = new List<ChartMarker>();
        /// <summary>
        /// Shared scratch marker reassigned by most handlers and loops. After a loop over the
        /// selection it holds the last selected marker, not the displayed one.
        /// </summary>
        ChartMarker eMarker;
        BeltaVia GraphingChart;
        /// <summary>
        /// Station track supplied by the caller. btnTakeStations_Click turns it into markers and
        /// does nothing while it is null.
        /// </summary>
        public List<EFDC.Station> CalTrack;
        /// <summary>
        /// Holds the caller's list given to the constructor; btnOk_Click repoints it at the working
        /// copies.
        /// </summary>
        List<ChartMarker> chartMarkers = new List<ChartMarker>();
        private Color DefaultColor = Color.White;
        /// <summary>
        /// True while the form is being filled from a marker. Handlers that copy a control's value
        /// to all selected markers return early, or skip that copy, while it is set.
        /// </summary>
        private bool bSkip = false;
        /// <summary>
        /// Index into listMarkers of the marker the controls show. It falls back to 0 when the list
        /// box has no usable selection.
        /// </summary>
        private int SelectedMarkerIndex = 0;
        // The location text as UpdateForm showed it; leaving the box with it unchanged writes nothing.
        private string shownLocation;
        bool bShowMarkers = false;

        public frmMarkerOptions()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Copies each marker with SetProperties, setting Title and Value separately, so edits
        /// reach the chart only through btnOk_Click. The copies are bound to the list box, and Show
        /// Markers starts checked whatever the chart's current setting.
        /// </summary>
        public frmMarkerOptions(List<ChartMarker> list, BeltaVia ch)
            : this()
        {
            // Make a copy of the list of markers first
            GraphingChart = ch;
            chartMarkers = list;
            foreach (ChartMarker marker in list)
            {
                eMarker = new ChartMarker(ch);
                eMarker.SetProperties(marker);
                eMarker.Title = marker.Title;
                eMarker.Value = marker.Value;
                
                listMarkers.Add(eMarker);
            }
            lbMarkerList.DataSource = listMarkers;
            chkShowMarkers.Checked = true;
        }

        /// <summary>
        /// Copies the markers like the other constructor, but binds the list box to the caller's
        /// list itself, so the passed marker can be found there by reference and selected.
        /// ClearSelected runs only for a non-null marker, so in this multi-select box that marker
        /// ends up the only selected item.
        /// </summary>
        public frmMarkerOptions(List<ChartMarker> list, BeltaVia ch, ChartMarker marker)
            : this()
        {
            // Make a copy of the list of markers first
            GraphingChart = ch;
            chartMarkers = list;
            foreach (ChartMarker m in list)
            {
                ChartMarker eMarker = new ChartMarker(ch);
                eMarker.SetProperties(m);
                eMarker.Title = m.Title;
                eMarker.Value = m.Value;
               
                listMarkers.Add(eMarker);
            }
            lbMarkerList.DataSource = list;
            if (marker != null) lbMarkerList.ClearSelected();
            lbMarkerList.SelectedItem = marker;
            chkShowMarkers.Checked = true;
        }

        /// <summary>
        /// Fills every control from listMarkers[SelectedMarkerIndex] and does nothing for an empty
        /// list. The title box shows the marker's font forced to size 8. The alignment box is
        /// refilled with Top/Middle/Bottom or Left/Center/Right depending on orientation, and the
        /// location is shown in the axis display units.
        /// </summary>
        private void UpdateForm()
        {
            if (listMarkers.Count == 0) return;
            eMarker = listMarkers[SelectedMarkerIndex];
            if (eMarker != null)
            {
                txMarkerText.Text = eMarker.Title;
                txMarkerText.Font = new Font(eMarker.Font.Name, 8, eMarker.Font.Style);
                // This test reads the checkbox state left from the previous marker. The state for
                // this marker is set near the end, and chkMarkerFontBGColor_CheckChanged then
                // redoes the back colour, since its display part runs even while bSkip is set.
                if (chkMarkerFontBGColor.Checked)
                    txMarkerText.BackColor = Color.FromArgb(255, eMarker.Bgcolor);
                else
                {
                    btnBackColor.Visible = false;
                    txMarkerText.BackColor = Color.White;
                }
                txMarkerText.ForeColor = eMarker.Textcolor;
                if (eMarker.Horizontal)
                {
                    cbAlignment.Items.Clear();
                    cbAlignment.Items.Add("Top");
                    cbAlignment.Items.Add("Middle");
                    cbAlignment.Items.Add("Bottom");
                }
                else
                {
                    cbAlignment.Items.Clear();
                    cbAlignment.Items.Add("Left");
                    cbAlignment.Items.Add("Center");
                    cbAlignment.Items.Add("Right");
                }
                // Raised before the alignment index is set so cbAlignment_SelectedIndexChanged
                // does not write HAlign into all selected markers. HAlign must be -1 to 2 to fit
                // the three items just added.
                bSkip = true;
                cbAlignment.SelectedIndex = eMarker.HAlign;
                // Groups thousands and keeps at most two decimals in the current culture. For
                // example 1234.567 shows as "1,234.57" and 5 shows as "5".
                string fmt = "#,##0.##";
                txMarkerLocation.Text = eMarker.Value.ToString(fmt);
                // Horizontal markers take their value on the Y axis and vertical ones on the X
                // axis. With model units set, the stored model value is converted to display units
                // before it is shown.
                if (eMarker.Horizontal)
                {
                    if (GraphingChart.PrimaryYAxis().ModelUnits != null)
                    {
                        txMarkerLocation.Text = GraphingChart.PrimaryYAxis().ModelUnits.ConvertTo(eMarker.Value, GraphingChart.PrimaryYAxis().DisplayUnits).ToString(fmt);
                    }
                }
                else
                {
                    if (GraphingChart.PrimaryXAxis().ModelUnits != null)
                    {
                        txMarkerLocation.Text = GraphingChart.PrimaryXAxis().ModelUnits.ConvertTo(eMarker.Value, GraphingChart.PrimaryXAxis().DisplayUnits).ToString(fmt);
                    }
                }
                // Remembers the text exactly as shown, so tbMarkerLocation_Leave can tell an edit
                // from an untouched box.
                shownLocation = txMarkerLocation.Text;
                // bSkip stays set while the checkboxes are set, so their CheckedChanged handlers
                // do not copy these values to all selected markers.
                chkVisible.Checked = eMarker.Visible;
                rbVertical.Checked = !eMarker.Horizontal;
                rbHorizontal.Checked = eMarker.Horizontal;
                chkShowCharacter.Checked = eMarker.ShowSymbol;
                chkShowLine.Checked = eMarker.ShowLine;
                chkShowLabel.Checked = eMarker.ShowTitle;
                // Keeps the flag up through the offset and background settings. It is cleared only
                // after the last control is set.
                bSkip = true;
                tbOffset.Text = eMarker.SymbolLoc.ToString(fmt);
                chkMarkerFontBGColor.Checked = eMarker.useBGTitle;
                bSkip = false;
                // Repaints both previews; their Paint handlers read the marker themselves.
                pnlCharacter.Invalidate();
                pnlLineStyle.Invalidate();
            }
        }

        /// <summary>
        /// Copies every control value into each selected marker; Apply uses it. Location text is
        /// parsed with the marker's current value passed as the fallback argument, then converted
        /// from display to model units.
        /// </summary>
        private void SaveForm()
        {
            for (int i = 0; i < lbMarkerList.SelectedIndices.Count; i++)
            {
                eMarker = listMarkers[lbMarkerList.SelectedIndices[i]];
                if (eMarker != null)
                {
                    eMarker.Font = txMarkerText.Font;
                    eMarker.Textcolor = txMarkerText.ForeColor;
                    eMarker.HAlign = cbAlignment.SelectedIndex;
                    eMarker.Value = Utilities.ParseDbl(txMarkerLocation.Text, eMarker.Value);
                    // The axis is chosen from the marker's orientation before the radio buttons
                    // below update it.
                    if (eMarker.Horizontal)
                    {
                        if (GraphingChart.PrimaryYAxis().ModelUnits != null)
                        {
                            eMarker.Value = GraphingChart.PrimaryYAxis().ModelUnits.ConvertFrom(eMarker.Value, GraphingChart.PrimaryYAxis().DisplayUnits);
                        }
                    }
                    else
                    {
                        if (GraphingChart.PrimaryXAxis().ModelUnits != null)
                        {
                            eMarker.Value = GraphingChart.PrimaryXAxis().ModelUnits.ConvertFrom(eMarker.Value, GraphingChart.PrimaryXAxis().DisplayUnits);
                        }
                    }
                    // Chart-wide setting, written once per selected marker with the same value.
                    GraphingChart.ShowMarker = chkShowMarkers.Checked;
                    eMarker.Visible = chkVisible.Checked;
                    eMarker.Horizontal = !rbVertical.Checked;
                    eMarker.ShowSymbol = chkShowCharacter.Checked;
                    eMarker.ShowLine = chkShowLine.Checked;
                    eMarker.ShowTitle = chkShowLabel.Checked;
                    eMarker.SymbolLoc = Utilities.ParseDbl(tbOffset.Text, eMarker.SymbolLoc);
                    eMarker.useBGTitle = chkMarkerFontBGColor.Checked;
                    // The back colour is copied only while the option is checked, so unchecking
                    // keeps the marker's earlier colour.
                    if(chkMarkerFontBGColor.Checked)
                        eMarker.Bgcolor = txMarkerText.BackColor;
                }
            }
            // Clearing and rebinding makes the list box reread each marker's text after titles may
            // have changed.
            this.lbMarkerList.DataSource = null;
            this.lbMarkerList.DataSource = listMarkers;
            this.pnlCharacter.Invalidate();
        }

        /// <summary>
        /// Paints a preview of the displayed marker's symbol on white; with no markers the panel
        /// stays blank.
        /// </summary>
        private void pnlCharacter_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(Color.White);
            if (listMarkers.Count < 1) return;
            eMarker = listMarkers[SelectedMarkerIndex];
            if (eMarker != null)
            {
                // The symbol is centred in the panel.
                using (Pen outline = new Pen(eMarker.Symbol.Outline.Color, 1.0f))
                using (SolidBrush fill = new SolidBrush(eMarker.Symbol.FillColor))
                {
                    // The centre comes from integer halves of the client size, so a 47 by 28 panel
                    // gives (23, 14). The using blocks dispose the pen and brush.
                    SymbolShape.DrawShape(e.Graphics, outline, fill,
                        (int)eMarker.Symbol.Style, pnlCharacter.ClientSize.Width / 2, pnlCharacter.ClientSize.Height / 2, eMarker.Symbol.Size);
                }
            }
        }

        /// <summary>
        /// Opens the symbol editor on the displayed marker's symbol. On OK that marker gets the
        /// result, and every selected marker is given the same Symbol value.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            if (listMarkers.Count == 0) return;
            eMarker = listMarkers[SelectedMarkerIndex];
            if (eMarker != null)
            {
                frmSymbolOptions dlg = new frmSymbolOptions(eMarker.Symbol, false);
                Utilities.SetControlCenter(this, dlg);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    eMarker.Symbol = dlg.Symbol;
                    pnlCharacter.Invalidate();
                    // While bSkip is set only the copy to the other selected markers is skipped;
                    // the displayed marker already has the new symbol.
                    if (bSkip) return;
                    for (int i = 0; i < lbMarkerList.SelectedIndices.Count; i++)
                    {
                        // Since they picked more than one, set the value for all picked.
                        ChartMarker mark = listMarkers[lbMarkerList.SelectedIndices[i]];
                        if (mark != null) mark.Symbol = eMarker.Symbol;
                    }

                }
            }
        }


        /// <summary>
        /// With nothing selected SelectedIndex is -1, which falls back to marker 0, so UpdateForm
        /// gets an index it can use.
        /// </summary>
        private void lbMarkerList_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectedMarkerIndex = (lbMarkerList.SelectedIndex >= 0 && lbMarkerList.SelectedIndex < listMarkers.Count) ? lbMarkerList.SelectedIndex : 0;
            UpdateForm();
        }

        /// <summary>
        /// Handles Close, whose DialogResult is OK. It makes the working copies the chart's markers
        /// and sets the chart-wide show flag; edits count even without Apply, because the handlers
        /// already wrote them into the copies.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            chartMarkers = listMarkers;
            GraphingChart.Markers = listMarkers;
            GraphingChart.ShowMarker = chkShowMarkers.Checked;
            this.Close();
        }

        /// <summary>
        /// Closes without handing listMarkers to the chart, so all edits to the copies are dropped.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            SaveForm();
        }

        /// <summary>
        /// The dialog starts from eMarker, which is whichever marker was last assigned to that
        /// field.
        /// </summary>
        private void btnFont_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            fd.Font = eMarker.Font;
            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                // Don't allow the user to change the text font size.  It should be a standard size!
                txMarkerText.Font = new Font(fd.Font.Name, 8, fd.Font.Style);
                // The text box shows the font at size 8, but selected markers receive the dialog's
                // font at the size chosen.
                if (bSkip) return;
                for (int i = 0; i < lbMarkerList.SelectedIndices.Count; i++)
                {
                    // Since they picked more than one, set the value for all picked.
                    eMarker = listMarkers[lbMarkerList.SelectedIndices[i]];
                    if (eMarker != null) eMarker.Font = fd.Font;
                }
            }
        }

        /// <summary>
        /// Write the marker parameters to a file in Ini format
        /// </summary>
        /// <param name="fileName"></param>
        public void WriteIniFile(string fileName)
        {
            // Writes a [General] section holding nMarkers, then one section per marker written by
            // the marker itself; three markers give Marker1, Marker2 and Marker3. Any failure,
            // including opening the file, is reported through CommonLib instead of being thrown.
            try
            {
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    string section = "General";
                    sw.WriteLine("[{0}]", section);
                    sw.WriteLine("nMarkers = {0}", listMarkers.Count);
                    for (int i = 0; i < listMarkers.Count; i++)
                    {
                        section = "Marker" + (i + 1).ToString();
                        (listMarkers[i]).WriteIniFile(sw, section);
                    }
                }
            }
            catch (Exception err)
            {
                CommonLib.ShowReadWriteFileError(fileName, err);
            }
        }

        /// <summary>
        /// Read the marker parameters from the file in Ini format
        /// </summary>
        /// <param name="fileName"></param>
        public void ReadIniFile(string fileName)
        {
            // A positive nMarkers in [General] means sections Marker1 to MarkerN are read with
            // ReadIniFile. Otherwise the layout read by ReadIniFile084 is scanned from Marker1
            // upward until a marker comes back untitled or titled "No Name". Exceptions are not
            // caught here; btnLoad_Click reports them.
            using (IniFile ini = new IniFile(fileName))
            {
                string section = "General";
                int n = ini.ReadInteger(section, "nMarkers", 0);
                if (n > 0)
                {
                    // The list is cleared only after the count is read, then refilled from the
                    // file.
                    listMarkers.Clear();
                    for (int i = 0; i < n; i++)
                    {
                        eMarker = new ChartMarker(GraphingChart);
                        eMarker.ReadIniFile(ini, section, "Marker" + (i + 1));
                        listMarkers.Add(eMarker);
                    }
                }
                else
                {
                    int cnt = 0;
                    listMarkers.Clear();
                    do
                    {
                        eMarker = new ChartMarker(GraphingChart);
                        eMarker.ReadIniFile084(ini, "Marker" + (cnt + 1));
                        // The marker that ends the loop is not kept, so a file whose Marker1 is
                        // untitled loads an empty list.
                        if (!String.IsNullOrEmpty(eMarker.Title) && eMarker.Title != "No Name") listMarkers.Add(eMarker);
                        cnt++;
                    }
                    while (!String.IsNullOrEmpty(eMarker.Title) && eMarker.Title != "No Name");
                }
            }
            // Rebinding shows the loaded markers in the list box.
            lbMarkerList.DataSource = null;
            lbMarkerList.DataSource = listMarkers;
        }

        /// <summary>
        /// Import the markers from an XYZ file.
        /// </summary>
        /// <param name="fileName"></param>
        public void ImportFromFile(string fileName)
        {
            // A missing file imports nothing and raises no error. Markers read are appended after
            // the existing ones, and the caller rebinds the list box.
            if (!File.Exists(fileName)) { return; }

            using (StreamReader sr = new StreamReader(fileName))
            {
                while (!sr.EndOfStream)
                {
                    string line1 = sr.ReadLine().Trim();
                    // Splits on runs of commas, spaces or tabs, so "100, 5\tNorth Bank" gives 100,
                    // 5, North and Bank.
                    string[] fields = System.Text.RegularExpressions.Regex.Split(line1, @"[\,\s\t]+");
                    // Lines starting with a semicolon are comments, such as the header
                    // WriteMarkersData writes.
                    if (!line1.StartsWith(";"))
                    {
                        if (fields.Length == 0) continue;
                        double xval = 0;
                        double yval = 0;
                        // A line whose first field is not a number in the invariant culture is
                        // skipped; a blank line splits to one empty field and is skipped too.
                        if (double.TryParse(fields[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out xval))
                        {
                            eMarker = new ChartMarker(GraphingChart);
                            eMarker.Value = xval;
                            if (fields.Length > 1)
                            {
                                // A missing or unparsable second field leaves the offset at 0.
                                double.TryParse(fields[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out yval);
                            }
                            eMarker.SymbolLoc = yval;
                            string marker_title = "Marker_" + (listMarkers.Count + 1).ToString();
                            eMarker.Title = marker_title;
                            int next_idx = 2;
                            if (fields.Length > 2)
                            {
                                double zval;
                                // A numeric third field is taken as a Z value and left out of the
                                // title; this parse uses the current culture.
                                if (double.TryParse(fields[next_idx], out zval))
                                {
                                    next_idx++;
                                }
                            }
                            // "100 5 North Bank" gives title "North Bank", and "100 5 7 North"
                            // skips 7 and gives "North". "100 5 7" and "100 5" take their last
                            // field, "7" and "5". A lone "100" gives an empty title, replacing the
                            // "Marker_N" default.
                            if (next_idx == fields.Length) next_idx--;
                            // Fields are rejoined with single spaces, so tabs or commas inside an
                            // exported title come back as spaces.
                            string title = String.Join(" ", fields.Skip(next_idx));
                            eMarker.Title = title;
                            listMarkers.Add(eMarker);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one line per marker after a semicolon header that ImportFromFile skips: value,
        /// offset and title, tab-separated, with invariant-culture numbers. A title beginning with
        /// a number loses it on import, so "3 North" comes back as "North". Errors are reported
        /// through CommonLib.
        /// </summary>
        public void WriteMarkersData(string fileName)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    sw.WriteLine("; Written by EVRALIX {0}", DateTime.Now.ToString(StringConstants.FormatDateTime));
                    foreach (ChartMarker marker in listMarkers)
                    {
                        sw.WriteLine(String.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}", marker.Value, marker.SymbolLoc, marker.Title));
                    }
                }
            }
            catch (Exception err)
            {
                CommonLib.ShowReadWriteFileError(fileName, err);
            }
        }

        /// <summary>
        /// Saves all working copies, not only the selected ones, in the INI layout ReadIniFile
        /// reads. The dialog starts in the model folder's anim subfolder, and the chosen folder is
        /// remembered as the working folder.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Markers Files (*.Mark)|*.Mark|All files (*.*)|*.*";
                dlg.DefaultExt = "Mark";
                dlg.InitialDirectory = Path.Combine(FolderSettings.ModelFolder, "anim");
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                    string fileName = dlg.FileName;
                    try
                    {
                        // WriteIniFile catches and reports its own errors.
                        WriteIniFile(fileName);
                    }
                    catch (Exception err)
                    {
                        Console.WriteLine("Write INI file error {0} " + err.Message);
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Loads a .Mark file through ReadIniFile, replacing the working copies with the file's
        /// markers. Read errors show in a message box.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "Markers Files (*.Mark)|*.Mark|All files (*.*)|*.*";
                dlg.FilterIndex = 1;
                dlg.InitialDirectory = FolderSettings.GetWorkingFolder("");
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    ReadIniFile(dlg.FileName);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnForeColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            // The dialog starts from the text box colour, which UpdateForm set from the displayed
            // marker.
            dlg.Color = txMarkerText.ForeColor;
            if (dlg.ShowDialog(this) != DialogResult.OK) return;
            txMarkerText.ForeColor = dlg.Color;
            // The picked colour is applied to all selected markers.
            if (bSkip) return;
            for (int i = 0; i < lbMarkerList.SelectedIndices.Count; i++)
            {
                // Since they picked more than one, set the value for all picked.
                eMarker = listMarkers[lbMarkerList.SelectedIndices[i]];
                if (eMarker != null) eMarker.Textcolor = txMarkerText.ForeColor;
            }

        }

        private void btnBackColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            // The dialog starts from eMarker's colour, the marker that field last held.
            dlg.Color = eMarker.Bgcolor;
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // Alpha is forced to 255, so the stored back colour is always opaque.
                txMarkerText.BackColor = Color.FromArgb(255, dlg.Color);
                if (bSkip) return;
                for (int i = 0; i < lbMarkerList.SelectedIndices.Count; i++)
                {
                    // Since they picked more than one, set the value for all picked.
                    eMarker = listMarkers[lbMarkerList.SelectedIndices[i]];
                    if (eMarker != null) eMarker.Bgcolor = txMarkerText.BackColor;
                }
            }
        }

        /// <summary>
        /// Showing or hiding Back Color and recolouring the text box both run even while bSkip is
        /// set, and UpdateForm relies on this. Only writing useBGTitle to the selected markers is
        /// skipped.
        /// </summary>
        private void chkMarkerFontBGColor_CheckChanged(object sender, EventArgs e)
        {
            if (chkMarkerFontBGColor.Checked)
            {
                btnBackColor.Visible = true;
                eMarker = listMarkers[SelectedMarkerIndex];
                txMarkerText.BackColor = Color.FromArgb(255, eMarker.Bgcolor);
            }
            else
            {
                btnBackColor.Visible = false;
                txMarkerText.BackColor = Color.White;
            }
            if (bSkip) return;
            for (int i = 0; i < lbMarkerList.SelectedIndices.Count; i++)
            {
                // Since they picked more than one, set the value for all picked.
                eMarker = listMarkers[lbMarkerList.SelectedIndices[i]];
                if (eMarker != null) eMarker.useBGTitle = chkMarkerFontBGColor.Checked;
            }
        }

        private void mnuRemove_Click(object sender, EventArgs e)
        {
            if (bSkip) return;
            // Selected markers are gathered first and then removed by reference, since removing by
            // index inside the loop would shift the indices still to be read.
            List<ChartMarker> removeItems = new List<ChartMarker>();
            for (int i = 0; i < lbMarkerList.SelectedIndices.Count; i++)
            {
                removeItems.Add(listMarkers[lbMarkerList.SelectedIndices[i]]);
            }
            foreach (ChartMarker marker in removeItems)
            {
                listMarkers.Remove(marker);
            }
            lbMarkerList.DataSource = null;
            lbMarkerList.DataSource = listMarkers;
        }

        /// <summary>
        /// Adds a default marker titled from the list length, so three markers lead to "Marker_4".
        /// The local variable hides the eMarker field.
        /// </summary>
        private void mnuAdd_Click(object sender, EventArgs e)
        {
            ChartMarker eMarker = new ChartMarker(GraphingChart);
            eMarker.Title = "Marker_" + (listMarkers.Count + 1).ToString();
            listMarkers.Add(eMarker);
            lbMarkerList.DataSource = null;
            lbMarkerList.DataSource = listMarkers;
        }

        private void tbOffset_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Replaces all markers with one per station, each titled with the station name and
        /// visible. Each value is the distance travelled along the track from the first station.
        /// </summary>
        private void btnTakeStations_Click(object sender, EventArgs e)
        {
            if (CalTrack == null) return;
            listMarkers.Clear();
            double dist = 0;
            double dx, dy, dr;
            for (int i = 0; i < CalTrack.Count; i++)
            {
                listMarkers.Add(new ChartMarker(GraphingChart));
            }
            for (int i = 0; i < CalTrack.Count; i++)
            {
                // Stations at (0,0), (3,4) and (3,10) give 0, 5 and 11, the straight-line steps
                // summed.
                if (i > 0)
                {
                    dx = CalTrack[i].X - CalTrack[i - 1].X;
                    dy = CalTrack[i].Y - CalTrack[i - 1].Y;
                    dr = Utilities.HYPOT(dx, dy);
                    dist = dist + dr;
                }
                listMarkers[i].Title = CalTrack[i].Name;
                // The distance passes through a float cast, so it keeps only single precision.
                listMarkers[i].Value = (float)dist;
                listMarkers[i].Visible = true;
            }
            lbMarkerList.DataSource = null;
            lbMarkerList.DataSource = listMarkers;
        }

        /// <summary>
        /// Like the other checkbox and radio handlers, this writes the control's state to all
        /// selected markers unless bSkip is set.
        /// </summary>
        private void chkShowCharacter_CheckedChanged(object sender, EventArgs e)
        {
            if (bSkip) return;
            for (int i = 0; i < lbMarkerList.SelectedItems.Count; i++)
            {
                eMarker = listMarkers[lbMarkerList.SelectedIndices[i]];
                if (eMarker != null) eMarker.ShowSymbol = chkShowCharacter.Checked;
            }
        }

        private void chkShowLine_CheckedChanged(object sender, EventArgs e)
        {
            if (bSkip) return;
            for (int i = 0; i < lbMarkerList.SelectedIndices.Count; i++)
            {
                eMarker = listMarkers[lbMarkerList.SelectedIndices[i]];
                if (eMarker != null) eMarker.ShowLine = chkShowLine.Checked;
            }
        }

        private void chkVisible_CheckedChanged(object sender, EventArgs e)
        {
            if (bSkip) return;
            for (int i = 0; i < lbMarkerList.SelectedIndices.Count; i++)
            {
                eMarker = listMarkers[lbMarkerList.SelectedIndices[i]];
                if (eMarker != null) eMarker.Visible = chkVisible.Checked;
            }
        }

        private void tbMarkerText_TextChanged(object sender, EventArgs e)
        {

        }

        private void chkShowLabel_CheckedChanged(object sender, EventArgs e)
        {
            if (bSkip) return;
            for (int i = 0; i < lbMarkerList.SelectedIndices.Count; i++)
            {
                eMarker = listMarkers[lbMarkerList.SelectedIndices[i]];
                if (eMarker != null) eMarker.ShowTitle = chkShowLabel.Checked;
            }
        }

        /// <summary>
        /// Checking one radio button unchecks the other, so both handlers fire for one click and
        /// write the same Horizontal value. The alignment item texts are not rebuilt until
        /// UpdateForm runs again.
        /// </summary>
        private void rbVertical_CheckedChanged(object sender, EventArgs e)
        {
            if (bSkip) return;
            for (int i = 0; i < lbMarkerList.SelectedIndices.Count; i++)
            {
                eMarker = listMarkers[lbMarkerList.SelectedIndices[i]];
                if (eMarker != null) eMarker.Horizontal = !rbVertical.Checked;
            }

        }

        private void rbHorizontal_CheckedChanged(object sender, EventArgs e)
        {
            if (bSkip) return;
            for (int i = 0; i < lbMarkerList.SelectedIndices.Count; i++)
            {
                eMarker = listMarkers[lbMarkerList.SelectedIndices[i]];
                if (eMarker != null) eMarker.Horizontal = rbHorizontal.Checked;
            }
        }

        private void lbMarkerList_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Opens the Remove/Add menu at the cursor, in list-box coordinates.
                contextListMarkerMenu.Show(lbMarkerList, new Point(e.X, e.Y));
            }
        }

        private void lbMarkerList_Validating(object sender, CancelEventArgs e)
        {

        }

        private void btnLine_ClientSizeChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the line editor on the first selected marker's pen. On OK each other selected
        /// marker gets a clone of that pen as it stands after the dialog.
        /// </summary>
        private void btnLine_Click(object sender, EventArgs e)
        {
            if (bSkip) return;
            eMarker = listMarkers[lbMarkerList.SelectedIndices[0]];
            frmLineOptions dlg = new frmLineOptions(eMarker.LineStyle, eMarker.Visible);
            Utilities.SetControlCenter(this, dlg);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // Since they picked more than one, set the value for all picked.
                for (int i = 0; i < lbMarkerList.SelectedIndices.Count; i++)
                {
                    ChartMarker mark = listMarkers[lbMarkerList.SelectedIndices[i]];
                    // Each other selected marker gets its own copy of the pen.
                    if (mark != null && mark != eMarker) mark.LineStyle = (eMarker.LineStyle == null) ? null : (Pen)eMarker.LineStyle.Clone();
                }
                pnlLineStyle.Invalidate();
            }
        }

        /// <summary>
        /// Draws the selected item's pen across the middle of the panel; with no selection only the
        /// white background shows. The pen belongs to the marker, so it is not disposed here.
        /// </summary>
        private void pnlLineStyle_Paint_1(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(Color.White);
            if (listMarkers.Count < 1) return;
            if (lbMarkerList.SelectedIndex >= 0 && lbMarkerList.SelectedIndex < listMarkers.Count)
            {
                eMarker = listMarkers[lbMarkerList.SelectedIndex];
                Pen pen = eMarker.LineStyle;
                e.Graphics.DrawLine(pen, 0, pnlLineStyle.ClientSize.Height / 2, pnlLineStyle.ClientSize.Width, pnlLineStyle.ClientSize.Height / 2);
            }
        }

        private void mTitle_TextChanged(object sender, EventArgs e)
        {

        }

        private void lbMarkerList_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Renames every selected marker to the same text. The list is rebound after the renames so
        /// the new titles show.
        /// </summary>
        private void txMarkerText_Leave(object sender, EventArgs e)
        {
            if (bSkip) return;
            ChartMarker edited = null;
            for (int i = 0; i < lbMarkerList.SelectedItems.Count; i++)
            {
                eMarker = listMarkers[lbMarkerList.SelectedIndices[i]];
                if (eMarker != null)
                {
                    eMarker.Title = txMarkerText.Text;
                    if (edited == null) edited = eMarker;
                }
            }
            this.lbMarkerList.DataSource = null;
            this.lbMarkerList.DataSource = listMarkers;
            // Reselecting the first renamed marker raises SelectedIndexChanged, so the form is
            // refilled from it.
            if (edited != null) this.lbMarkerList.SelectedItem = edited;
        }

        private void txMarkerText_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter commits the title as leaving the box would, while focus stays in the box.
            if (e.KeyCode == Keys.Enter)
            {
                txMarkerText_Leave(sender, e);
            }
        }

        /// <summary>
        /// Unlike the other editors, this applies only to the displayed marker, and only when the
        /// text was edited. Text that fails to parse sets the value to 0.
        /// </summary>
        private void tbMarkerLocation_Leave(object sender, EventArgs e)
        {
            double value = 0;
            if (bSkip) return;
            // Without this check, leaving an untouched box would store the rounded display text; a
            // value of 12.3456 shown as "12.35" would become 12.35.
            if (txMarkerLocation.Text == shownLocation) return;
            eMarker = (SelectedMarkerIndex < listMarkers.Count) ? listMarkers[SelectedMarkerIndex] : null;
            if (eMarker != null)
            {
                shownLocation = txMarkerLocation.Text;
                // The current culture's default styles accept its thousands separators, so shown
                // text such as "1,234.57" reads back as 1234.57 there.
                double.TryParse(txMarkerLocation.Text, out value);
                eMarker.Value = value;
                // Converts display units back to model units on the axis matching the marker's
                // orientation, the reverse of UpdateForm.
                if (eMarker.Horizontal)
                { 
                    if (GraphingChart.PrimaryYAxis().ModelUnits != null)
                    {
                        eMarker.Value = GraphingChart.PrimaryYAxis().ModelUnits.ConvertFrom(eMarker.Value, GraphingChart.PrimaryYAxis().DisplayUnits);
                    }
                }
                else
                {
                    if (GraphingChart.PrimaryXAxis().ModelUnits != null)
                    {
                        eMarker.Value = GraphingChart.PrimaryXAxis().ModelUnits.ConvertFrom(eMarker.Value, GraphingChart.PrimaryXAxis().DisplayUnits);
                    }
                }
            }
        }

        private void tbMarkerLocation_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbMarkerLocation_Leave(sender, e);
            }
        }

        /// <summary>
        /// Writes the parsed offset into every selected marker, and unparsable text gives 0. Unlike
        /// the location, it is written even when unchanged, so leaving the box with several markers
        /// selected gives them all the displayed marker's offset.
        /// </summary>
        private void tbOffset_Leave(object sender, EventArgs e)
        {
            double value = 0;
            if (bSkip) return;
            for (int i = 0; i < lbMarkerList.SelectedIndices.Count; i++)
            {
                // Since they picked more than one, set the value for all picked.
                eMarker = listMarkers[lbMarkerList.SelectedIndices[i]];
                if (eMarker != null)
                {
                    double.TryParse(tbOffset.Text, out value);
                    eMarker.SymbolLoc = value;
                }
            }
        }

        private void tbOffset_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                tbOffset_Leave(sender, e);
            }
        }

        private void cbAlignment_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bSkip) return;
            // Since they picked more than one, set the value for all picked.
            for (int i = 0; i < lbMarkerList.SelectedIndices.Count; i++)
            {
                eMarker = listMarkers[lbMarkerList.SelectedIndices[i]];
                // Only the index is stored, so 0 means Top or Left depending on the marker's
                // orientation.
                if (eMarker != null) eMarker.HAlign = cbAlignment.SelectedIndex;
            }
        }

        // For making a file containing the marker data
        private void btnSaveMarkers_Click(object sender, EventArgs e)
        {
            // Exports the working copies through WriteMarkersData; folder handling matches
            // btnSave_Click.
            try
            {
                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Filter = "Marker Data Files (*.Mark.dat)|*.Mark.dat|All files (*.*)|*.*";
                dlg.DefaultExt = "Marker.Dat";
                dlg.InitialDirectory = Path.Combine(FolderSettings.ModelFolder, "anim");
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                    string fileName = dlg.FileName;
                    try
                    {
                        WriteMarkersData(fileName);
                    }
                    catch (Exception err)
                    {
                        Console.WriteLine("Write Marker Data file error {0} " + err.Message);
                    }
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Imports markers from a data file, appended after the existing ones, and rebinds the list
        /// box so they appear.
        /// </summary>
        private void btnLoadMarkerData_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "Marker Data Files (*.Mark.Dat)|*.Mark.dat|All files (*.*)|*.*";
                dlg.InitialDirectory = FolderSettings.GetWorkingFolder("");
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    ImportFromFile(dlg.FileName);
                    this.lbMarkerList.DataSource = null;
                    this.lbMarkerList.DataSource = listMarkers;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
