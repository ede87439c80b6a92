/*
 * Edits the time weighting table for a model's wind, atmospheric pressure or ice coverage map,
 * with an integer type choosing which one. On load the form takes the model's weight object for
 * that type, creating one when none exists and there is more than one station. It copies that
 * object's counts and arrays into a nested MapWeighting, and fills the weight grid and the station
 * grid from that copy and from the station list. The user can change the row count, regenerate
 * rows from station record spans, or edit cells under range checks. OK checks the power and the
 * time coverage, writes coordinates and grid values back, hands the arrays to the model's weight
 * object and recomputes the map.
 */
namespace EVRALIX.EE
{
    public class frmMapWeighting : System.Windows.Forms.Form
    {
        /// <summary>
        /// Model whose timing, station lists and weight objects the dialog reads and, on OK,
        /// updates. Only the model constructor sets it, and Load reads it without a null check, so
        /// the form must be built through that constructor.
        /// </summary>
        private EVRALIX.EFDC.Model m_EFDCMod;
        /// <summary>
        /// Earliest first record time across the stations, found in Load. CellValidating uses it as
        /// the lower bound for time cells.
        /// </summary>
        private double m_StartlondtInString;
        /// <summary>
        /// Latest last record time across the stations, found in Load. CellValidating uses it as
        /// the upper bound for time cells.
        /// </summary>
        private double m_EndlondtInString;
        /// <summary>
        /// Map selector from the constructor. Load, both OK checks and the write-back all branch on
        /// it.
        /// </summary>
        private int m_Type;
        /// <summary>
        /// Station list for the selected map, set in Load. Its order fixes the weight column order
        /// in dtbGrid and the row order in dtgDatSets.
        /// </summary>
        private System.Collections.Generic.IEnumerable<EVRALIX.EFDC.EFDC_DataSeries> m_idatserieslist;
        /// <summary>
        /// Working copy of the weight table. It stays null when the model has no weight object for
        /// the type, and then OK closes without writing anything.
        /// </summary>
        private MapWeighting m_Times;
        /// <summary>
        /// Container disposed in Dispose; the error provider is created with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Drop-down list offering 0, 1 and 2. On OK its text is parsed as the inverse distance
        /// power.
        /// </summary>
        private System.Windows.Forms.ComboBox cboPower;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Row count of the weight table; pressing Enter applies it.
        /// </summary>
        private System.Windows.Forms.TextBox txtCount;
        /// <summary>
        /// Weight table grid: a record number, start, end, then one weight column per station.
        /// </summary>
        private System.Windows.Forms.DataGridView dtbGrid;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        /// <summary>
        /// Shows validation messages beside the cell editor of dtbGrid.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Station grid with one row per station; its coordinate cells are read back on OK.
        /// </summary>
        private System.Windows.Forms.DataGridView dtgDatSets;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column11;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Station_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Start_Time;
        private System.Windows.Forms.DataGridViewTextBoxColumn End_Time;
        private System.Windows.Forms.DataGridViewTextBoxColumn X_Local;
        private System.Windows.Forms.DataGridViewTextBoxColumn Y_Local;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_StnNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_StnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_StnSDT;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_StnEDT;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_StnX;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_StnY;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_StnLong;
        private System.Windows.Forms.DataGridViewTextBoxColumn col_StnLat;

        /// <summary>
        /// Builds the controls and uses the icon associated with the running executable as the
        /// window icon.
        /// </summary>
        public frmMapWeighting()
        {
            InitializeComponent();

            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
        }

        /// <summary>
        /// type selects the map: 1 for wind, 2 for atmospheric pressure, 3 for ice. Other values
        /// leave the title unchanged and select no map in the handlers.
        /// </summary>
        public frmMapWeighting(EVRALIX.EFDC.Model model, int type = 1) : this()
        {
            // Only stored here; nothing is read from the model until Load.
            m_EFDCMod = model;
            m_Type = type;
            if (type == 1)
            {
                Text = "Wind Map time weighting table";
            }
            else if (type == 2)
            {
                Text = "Atmospheric Pressure Map time weighting table";
            }
            else if (type == 3)
            {
                Text = "Ice Coverage Map time weighting table";
            }
        }

        /// <summary>
        /// Checks the power and time range first, then copies the station coordinates and the grid
        /// back into m_Times, and then pushes them into the model map and recomputes it. Any
        /// exception while applying is written to the console, and the dialog closes anyway.
        /// </summary>
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            int power = 0;

            // A blank or non-numeric power leaves power at 0, which passes the check below.
            int.TryParse(cboPower.Text, out power);
            // Only negative values are refused. The combo offers only 0, 1 and 2, and unparsable
            // text gives 0.
            if (power < 0)
            {
                System.Windows.Forms.MessageBox.Show("You have selected a invalid value.\r\n" + "Please select zero or 1.", "Model Check", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }

            // In the GVC variant, a power of 1 is refused for the pressure map only.
            if ((m_EFDCMod.IsEFDC_GVC) && (m_Type == 2) & (power == 1))
            {
                System.Windows.Forms.MessageBox.Show("There is no inverse distance power for Atmospheric Pressure Map");
                return;
            }

            // With no working table there is nothing to write back. A modal form closed without
            // setting DialogResult reports Cancel.
            if (m_Times == null)
            {
                Close();
                return;
            }

            // The table must cover the whole simulation: the first row must start no later than
            // TBEGIN, and the last row, read below, must end no earlier than TEND.
            if (EVRALIX.Utilities.ParseDbl(dtbGrid.Rows[0].Cells[1].Value.ToString(), 0.0, "") > m_EFDCMod.Timing.TBEGIN)
            {
                System.Windows.Forms.MessageBox.Show("Time Beginning of시간 가중치 조합 in Wind Map must be " + "less than or equal to Time Beginning" + " of Simulation Parameters");
                return;
            }

            // Row TimeCount - 1 is the last row because BuildDatatable sets RowCount to TimeCount.
            // Example: with TBEGIN 0 and TEND 10, a table whose first row starts at 0 and whose
            // last row ends at 12 passes both checks.
            if (EVRALIX.Utilities.ParseDbl(dtbGrid.Rows[m_Times.TimeCount - 1].Cells[2].Value.ToString(), 0.0, "") < m_EFDCMod.Timing.TEND)
            {
                System.Windows.Forms.MessageBox.Show("Time Finish of Weight Time Series in Wind Map must be " + "greater than or equal to Time Finish" + " of Simulation Parameters");
                return;
            }

            // Coordinates and grid values are both read from cells by position, so the grids must
            // still match the station list order and the table's row count.
            try
            {
                // Updateutm assigns to the station objects themselves, so coordinate edits stay
                // applied even if a later step throws.
                Updateutm(m_idatserieslist);
                // The grid is read into the arrays before UpdateMap, so the arrays handed to the
                // model hold the edited values.
                Updatetime();

                // If the combo text does not parse, TryParse sets power1 to 0, so the starting
                // value of 2 does not survive.
                int power1 = 2;

                int.TryParse(cboPower.Text, out power1);

                // Each branch hands the arrays to the selected weight object, sets its power and
                // calls ComputeMap last, with the matching station list.
                if (m_Type == 1)
                {
                    m_Times.UpdateMap(m_EFDCMod.WindModule.WindMap);
                    m_EFDCMod.WindModule.WindMap.Power = power1;
                    m_EFDCMod.WindModule.WindMap.ComputeMap(m_EFDCMod, m_EFDCMod.WindModule.WSER);
                }
                else if (m_Type == 2)
                {
                    m_Times.UpdateMap(m_EFDCMod.AtmModule.AtmMap);
                    m_EFDCMod.AtmModule.AtmMap.Power = power1;
                    m_EFDCMod.AtmModule.AtmMap.ComputeMap(m_EFDCMod, m_EFDCMod.AtmModule.ASER);
                }
                else if (m_Type == 3)
                {
                    m_Times.UpdateMap(m_EFDCMod.IceModule.IceMap);
                    m_EFDCMod.IceModule.IceMap.Power = power1;
                    m_EFDCMod.IceModule.IceMap.ComputeMap(m_EFDCMod, m_EFDCMod.IceModule.ISER);
                }
            }
            catch (System.Exception ex)
            {
                // Errors go only to the console. The user sees no message, and the code below
                // still reports OK.
                System.Console.WriteLine(ex);
            }

            // The result is set here and not on the button, whose DialogResult is None, so the
            // checks above can return and keep the dialog open.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Rebuilds the weight grid: column 0 is the record number, columns 1 and 2 are start and
        /// end, and columns 3 and up hold one weight per station, in list order.
        /// </summary>
        private void BuildDatatable(System.Collections.Generic.IEnumerable<EVRALIX.EFDC.EFDC_DataSeries> idatserieslist, MapWeighting mapdesc)
        {
            // With no station list or no table the grid is left as it was.
            if (idatserieslist == null || mapdesc == null)
            {
                return;
            }

            // The same count sizes the weight columns and bounds the WScales loop, so WScales must
            // have at least this many station rows.
            int count = System.Linq.Enumerable.Count(idatserieslist);

            // Three fixed columns plus one per station. Example: 4 stations give 7 columns, with
            // weights in columns 3 to 6.
            dtbGrid.ColumnCount = count + 3;
            dtbGrid.RowCount = mapdesc.TimeCount;

            dtbGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            dtbGrid.Columns[0].HeaderText = "Record";
            dtbGrid.Columns[0].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dtbGrid.Columns[0].Width = 20;
            dtbGrid.Columns[0].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            dtbGrid.Columns[1].HeaderText = "Start Time";
            dtbGrid.Columns[1].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dtbGrid.Columns[1].Width = (64);
            dtbGrid.Columns[1].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            dtbGrid.Columns[2].HeaderText = "End Time";
            dtbGrid.Columns[2].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dtbGrid.Columns[2].Width = (64);
            dtbGrid.Columns[2].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            var i = 0;

            foreach (EVRALIX.EFDC.EFDC_DataSeries de in idatserieslist)
            {
                dtbGrid.Columns[i + 3].HeaderText = de.Name;
                dtbGrid.Columns[i + 3].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dtbGrid.Columns[i + 3].Width = 100;
                dtbGrid.Columns[i + 3].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

                i++;
            }

            // Grid row j shows period j: Times[0, j], Times[1, j] and column j of WScales.
            for (int j = 0; j < mapdesc.TimeCount; j++)
            {
                // A null Times skips filling every row, but the rows created by RowCount remain.
                if (mapdesc.Times == null)
                {
                    continue;
                }

                dtbGrid.Rows[j].Cells[0].Value = (j + 1).ToString();
                // Times are shown with default double formatting, and Updatetime parses them back
                // as doubles.
                dtbGrid.Rows[j].Cells[1].Value = mapdesc.Times[0, j].ToString();

                // A row whose end is not after its start shows the start time again as its end.
                if (mapdesc.Times[0, j] < mapdesc.Times[1, j])
                {
                    dtbGrid.Rows[j].Cells[2].Value = mapdesc.Times[1, j].ToString();
                }
                else
                {
                    dtbGrid.Rows[j].Cells[2].Value = mapdesc.Times[0, j].ToString();
                }

                for (i = 0; i < count; i++)
                {
                    // Row i of WScales supplies grid column i + 3.
                    dtbGrid.Rows[j].Cells[i + 3].Value = mapdesc.WScales[i, j].ToString();
                }
            }
        }

        /// <summary>
        /// Same layout as the MapWeighting overload, taking the values straight from a model weight
        /// object.
        /// </summary>
        private void BuildDatatable(System.Collections.Generic.IEnumerable<EVRALIX.EFDC.EFDC_DataSeries> idatserieslist, EVRALIX.EFDC.EFDC_Weight weightmap)
        {
            // Same guard as the other overload; nothing changes without both inputs.
            if (idatserieslist == null || weightmap == null)
            {
                return;
            }

            int count = System.Linq.Enumerable.Count(idatserieslist);

            dtbGrid.ColumnCount = count + 3;
            dtbGrid.RowCount = weightmap.TimeCount;
            dtbGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            dtbGrid.Columns[0].HeaderText = "Record";
            dtbGrid.Columns[0].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dtbGrid.Columns[0].Width = 24;
            dtbGrid.Columns[0].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            dtbGrid.Columns[1].HeaderText = "Start Time";
            dtbGrid.Columns[1].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dtbGrid.Columns[1].Width = (64);
            dtbGrid.Columns[1].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            dtbGrid.Columns[2].HeaderText = "End Time";
            dtbGrid.Columns[2].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dtbGrid.Columns[2].Width = (64);
            dtbGrid.Columns[2].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

            var i = 0;
            foreach (EVRALIX.EFDC.EFDC_DataSeries de in idatserieslist)
            {

                dtbGrid.Columns[i + 3].HeaderText = de.Name;
                dtbGrid.Columns[i + 3].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dtbGrid.Columns[i + 3].Width = 100;
                dtbGrid.Columns[i + 3].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;

                i++;
            }

            for (int j = 0; j < weightmap.TimeCount; j++)
            {
                if (weightmap.Times == null)
                {
                    continue;
                }

                dtbGrid.Rows[j].Cells[0].Value = (j + 1).ToString();
                // Start cells use the year/month/day hour:minute pattern. An end later than its
                // start is written with plain ToString, and any other end repeats the formatted
                // start.
                dtbGrid.Rows[j].Cells[1].Value = weightmap.Times[0, j].ToString("yyyy/MM/dd HH:mm");

                if (weightmap.Times[0, j] < weightmap.Times[1, j])
                {
                    dtbGrid.Rows[j].Cells[2].Value = weightmap.Times[1, j].ToString();
                }
                else
                {
                    dtbGrid.Rows[j].Cells[2].Value = weightmap.Times[0, j].ToString("yyyy/MM/dd HH:mm");
                }

                for (i = 0; i < count; i++)
                {
                    // Weights fill columns from 3 on, in station list order, as in the other
                    // overload.
                    dtbGrid.Rows[j].Cells[i + 3].Value = weightmap.WScales[i, j].ToString();
                }
            }
        }

        /// <summary>
        /// Reads the grid back into m_Times. Each cell falls back to the current array value when
        /// it does not parse.
        /// </summary>
        private void Updatetime()
        {
            // Nothing is read back without a station list, because the weight column count comes
            // from it.
            if (m_idatserieslist == null)
            {
                return;
            }

            // The list count, not StationCount, sets how many weight columns are read, so the list
            // and WScales must agree.
            int count = System.Linq.Enumerable.Count(m_idatserieslist);

            // Grid row i maps to column i of both arrays, so the grid must have TimeCount rows, as
            // BuildDatatable makes it.
            for (int i = 0; i < m_Times.TimeCount; i++)
            {
                // Values go straight into the arrays of m_Times. Nothing reaches the model until
                // UpdateMap.
                m_Times.Times[0, i] = EVRALIX.Utilities.ParseDbl(dtbGrid.Rows[i].Cells[1].Value.ToString(), m_Times.Times[0, i], "");
                m_Times.Times[1, i] = EVRALIX.Utilities.ParseDbl(dtbGrid.Rows[i].Cells[2].Value.ToString(), m_Times.Times[1, i], "");

                for (int j = 0; j < count; j++)
                {
                    // Weights are parsed as float to match the WScales element type.
                    m_Times.WScales[j, i] = EVRALIX.Utilities.ParseFlt(dtbGrid.Rows[i].Cells[j + 3].Value.ToString(), m_Times.WScales[j, i], "");
                }
            }
        }

        /// <summary>
        /// Appends one row per station to dtgDatSets, numbered from 1. Load calls it once, so the
        /// row positions match the list positions.
        /// </summary>
        private void Loadutm2(System.Collections.Generic.IEnumerable<EVRALIX.EFDC.EFDC_DataSeries> iDatSerList)
        {
            if (m_idatserieslist == null)
            {
                return;
            }
            int cnt = 0;

            // The last time comes from index RowCnt - 1, so each station needs at least one
            // record.
            foreach (EVRALIX.EFDC.EFDC_DataSeries de in iDatSerList)
            {
                // Cell order: record, name, first time, last time, X, Y, longitude, latitude.
                // Updateutm reads cells 4–7 by these positions.
                dtgDatSets.Rows.Add(new object[]
                {
                    (cnt + 1).ToString(),
                    de.Name,
                    de.Times[0].ToString(),
                    de.Times[de.RowCnt - 1].ToString(),
                    de.X,
                    de.Y,
                    de.Longitude,
                    de.Latitude
                });

                cnt++;
            }
        }

        /// <summary>
        /// Rows of dtgDatSets are matched to stations by position, so the grid must keep the same
        /// order and row count as the list Loadutm2 filled.
        /// </summary>
        private void Updateutm(System.Collections.Generic.IEnumerable<EVRALIX.EFDC.EFDC_DataSeries> iDatSerList)
        {
            if (m_idatserieslist == null)
            {
                return;
            }

            int cnt = 0;

            // cnt walks the grid rows in step with the list, so row cnt must belong to the current
            // station.
            foreach (EVRALIX.EFDC.EFDC_DataSeries de in iDatSerList)
            {
                // Each coordinate is parsed from its cell, with the station's current value passed
                // as the fallback.
                de.X = EVRALIX.Utilities.ParseDbl(dtgDatSets.Rows[cnt].Cells[4].Value.ToString(), de.X, "");
                de.Y = EVRALIX.Utilities.ParseDbl(dtgDatSets.Rows[cnt].Cells[5].Value.ToString(), de.Y, "");
                de.Longitude = EVRALIX.Utilities.ParseDbl(dtgDatSets.Rows[cnt].Cells[6].Value.ToString(), de.Longitude, "");
                de.Latitude = EVRALIX.Utilities.ParseDbl(dtgDatSets.Rows[cnt].Cells[7].Value.ToString(), de.Latitude, "");
                cnt++;
            }
        }

        /// <summary>
        /// Applies a new row count when Enter is pressed in the count box, then redraws the grid
        /// from m_Times.
        /// </summary>
        private void txtCount_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode != System.Windows.Forms.Keys.Return)
            {
                return;
            }

            // 0 is passed as the fallback, and the check below refuses anything under 1.
            int i = EVRALIX.Utilities.ParseInt(txtCount.Text.ToString(), 0, "");

            if (i < 1)
            {
                System.Windows.Forms.MessageBox.Show("Please enter a count greater than 0.");
                return;
            }

            // When the count grows by exactly one, the new row starts where the previous row ends,
            // with zero length. This compares against the count of the table being edited. It
            // needs i >= 2, which the check above ensures.
            if (i == m_Times.TimeCount + 1)
            {
                // The TimeCount setter resizes the arrays first, so index i - 1 is in range for
                // the two writes below.
                m_Times.TimeCount = i;
                m_Times.Times[0, i - 1] = m_Times.Times[1, i - 2];
                // Example: with 3 rows where row 3 ends at 48, entering 4 adds row 4 with start 48
                // and end 48.
                m_Times.Times[1, i - 1] = m_Times.Times[0, i - 1];
            }
            else
            {
                // Any other count only resizes; rows past the old count hold whatever the resize
                // leaves in them.
                m_Times.TimeCount = i;
            }

            // The grid is rebuilt from the arrays, so unsaved cell edits in rows that remain are
            // replaced by the array values.
            BuildDatatable(m_idatserieslist, m_Times);
        }

        /// <summary>
        /// Keeps rows contiguous: editing a row's end time copies it to the next row's start time.
        /// The last row has no successor.
        /// </summary>
        private void dgvWeight_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Only end-time edits on real rows are handled; a RowIndex of -1 is the header.
            if (e.ColumnIndex == 2 && e.RowIndex != -1)
            {
                if (e.RowIndex < m_Times.TimeCount - 1)
                {
                    // Writing the next row's start raises this handler again for column 1, which
                    // the column check ignores, so the copy does not chain further.
                    dtbGrid.Rows[e.RowIndex + 1].Cells[1].Value = dtbGrid.Rows[e.RowIndex].Cells[2].Value;
                }
            }
        }

        /// <summary>
        /// Handles the Create/Update Colormaps button. It regenerates the table from station record
        /// spans, redraws the grid and shows the new row count.
        /// </summary>
        private void cmdOK_Click2(object sender, System.EventArgs e)
        {
            if (m_Times == null)
            {
                return;
            }

            // GenMap replaces the working arrays. With fewer than two stations it returns early,
            // and the redraw shows the old table.
            m_Times.GenMap(m_idatserieslist);

            BuildDatatable(m_idatserieslist, m_Times);

            // The count box is refreshed because GenMap sets the row count itself.
            txtCount.Text = m_Times.TimeCount.ToString();
        }

        /// <summary>
        /// Weight columns (index &gt; 2) must parse and fall within 0 to 1 inclusive. Time columns
        /// must fall within the range of the earliest record start to the latest record end across
        /// all stations, found at load time.
        /// </summary>
        private void dgvWeight_CellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
        {
            // Header cells have negative indices and are not checked.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
            {
                return;
            }

            double result = 0.0;

            // Validation needs the editing control to attach the error icon, so it only checks
            // cells that are in edit mode.
            var tcell = dtbGrid.EditingControl;

            if (tcell == null)
            {
                return;
            }

            errorProvider.SetIconAlignment(tcell, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            errorProvider.SetIconPadding(tcell, -20);
            // The previous error is cleared first, so a corrected value removes the icon.
            errorProvider.SetError(tcell, string.Empty);

            // Columns above 2 hold station weights.
            if (e.ColumnIndex > 2)
            {
                // Example: 0.5 passes, while 1.2 or text fails, and e.Cancel keeps focus in the
                // cell.
                if (tcell != null && !double.TryParse(e.FormattedValue.ToString(), out result))
                {
                    e.Cancel = true;
                    errorProvider.SetError(tcell, "Please Input number greater than 0.0 and less than 1.0");
                    return;
                }
                else if (result < 0 || result > 1)
                {
                    e.Cancel = true;
                    errorProvider.SetError(tcell, "Please Input number greater than 0.0 and less than 1.0");
                    return;
                }
            }
            else
            {
                // Columns 0 to 2, including the Record column, are checked as times.
                if (tcell != null && !double.TryParse(e.FormattedValue.ToString(), out result))
                {
                    e.Cancel = true;
                    errorProvider.SetError(tcell, "Please Input right time");
                    return;
                }
                else if (result < m_StartlondtInString || result > m_EndlondtInString)
                {
                    // Example: stations spanning 0–10 and 5–20 give bounds 0 and 20, so 25 is
                    // refused. An empty station list leaves the bounds at MaxValue and MinValue,
                    // so every time entry fails.
                    e.Cancel = true;
                    errorProvider.SetError(tcell, string.Format("Please Input number greater than {0} and less than {1}", m_StartlondtInString, m_EndlondtInString));
                }
            }
        }

        /// <summary>
        /// Runs when the form loads. It shows the current power, picks the station list and weight
        /// object for the type, copies the weight arrays, finds the time bounds and fills both
        /// grids.
        /// </summary>
        private void frmMapWeighting_Load(object sender, System.EventArgs e)
        {
            // Power is shown only when a weight object already exists. Otherwise the combo text
            // stays empty, which OK parses as 0.
            if (m_Type == 1)
            {
                if (m_EFDCMod.WindModule.WindMap != null)
                {
                    cboPower.Text = m_EFDCMod.WindModule.WindMap.Power.ToString();
                }
            }
            else if (m_Type == 2)
            {
                if (m_EFDCMod.AtmModule.AtmMap != null)
                {
                    cboPower.Text = m_EFDCMod.AtmModule.AtmMap.Power.ToString();
                }
            }
            else if (m_Type == 3)
            {
                if (m_EFDCMod.IceModule.IceMap != null)
                {
                    cboPower.Text = m_EFDCMod.IceModule.IceMap.Power.ToString();
                }
            }

            // These are set to the extremes so the first station's times always replace them in
            // the Min/Max loop below.
            m_StartlondtInString = double.MaxValue;
            m_EndlondtInString = double.MinValue;

            if (m_Type == 1)
            {
                m_idatserieslist = m_EFDCMod.WindModule.WSER;
                // A weight map is created only when there are at least two stations. Otherwise
                // m_Times stays null and the table is not built.
                if (m_EFDCMod.WindModule.WindMap == null && m_EFDCMod.NWSER > 1)
                {
                    // The new weight object is stored on the model at once, before the user
                    // confirms, so it stays even if the dialog is cancelled.
                    m_EFDCMod.WindModule.WindMap = new EVRALIX.EFDC.EFDC_Weight(m_EFDCMod.Grid, m_EFDCMod.Timing, m_EFDCMod.NWSER, m_EFDCMod.WindModule.WSER);
                }

                if (m_EFDCMod.WindModule.WindMap != null)
                {
                    // Counts and arrays come from the model object, and MapWeighting clones the
                    // arrays.
                    m_Times = new MapWeighting(
                        m_EFDCMod.WindModule.WindMap.StationCount,
                        m_EFDCMod.WindModule.WindMap.TimeCount,
                        m_EFDCMod.WindModule.WindMap.Times,
                        m_EFDCMod.WindModule.WindMap.WScales
                        );
                }
            }
            else if (m_Type == 2)
            {
                m_idatserieslist = m_EFDCMod.AtmModule.ASER;
                // Same rule as wind: create a weight object only if none exists and there is more
                // than one station.
                if (m_EFDCMod.NASER > 1 && m_EFDCMod.AtmModule.AtmMap == null)
                {
                    m_EFDCMod.AtmModule.AtmMap = new EVRALIX.EFDC.EFDC_Weight(m_EFDCMod.Grid, m_EFDCMod.Timing, m_EFDCMod.NASER, m_EFDCMod.AtmModule.ASER);
                }

                if (m_EFDCMod.AtmModule.AtmMap != null)
                {
                    m_Times = new MapWeighting(
                        m_EFDCMod.AtmModule.AtmMap.StationCount,
                        m_EFDCMod.AtmModule.AtmMap.TimeCount,
                        m_EFDCMod.AtmModule.AtmMap.Times,
                        m_EFDCMod.AtmModule.AtmMap.WScales
                        );
                }
            }
            else if (m_Type == 3)
            {
                m_idatserieslist = m_EFDCMod.IceModule.ISER;
                // Same rule again for ice, using NISER.
                if (m_EFDCMod.NISER > 1 && m_EFDCMod.IceModule.IceMap == null)
                {
                    m_EFDCMod.IceModule.IceMap = new EVRALIX.EFDC.EFDC_Weight(m_EFDCMod.Grid, m_EFDCMod.Timing, m_EFDCMod.NISER, m_EFDCMod.IceModule.ISER);
                }

                if (m_EFDCMod.IceModule.IceMap != null)
                {
                    m_Times = new MapWeighting(
                        m_EFDCMod.IceModule.IceMap.StationCount,
                        m_EFDCMod.IceModule.IceMap.TimeCount,
                        m_EFDCMod.IceModule.IceMap.Times,
                        m_EFDCMod.IceModule.IceMap.WScales
                        );
                }
            }

            // This finds the span of times the station records cover, which is used to check time
            // entries in the grid.
            foreach (EVRALIX.EFDC.EFDC_DataSeries de in m_idatserieslist)
            {
                // Each station's first and last times widen the bounds. Example: stations spanning
                // 3–9 and 1–6 give bounds 1 and 9.
                m_StartlondtInString = System.Math.Min(m_StartlondtInString, de.Times[0]);
                m_EndlondtInString = System.Math.Max(m_EndlondtInString, de.Times[de.Times.Length - 1]);
            }

            // The station grid is filled whether or not a weight table exists.
            Loadutm2(m_idatserieslist);

            // Without a table the count box and weight grid stay empty.
            if (m_Times != null)
            {
                txtCount.Text = m_Times.TimeCount.ToString();

                BuildDatatable(m_idatserieslist, m_Times);
            }
        }

        /// <summary>
        /// Key handling for each grid is passed to a shared helper, along with the grid it applies
        /// to.
        /// </summary>
        private void dtbGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            EVRALIX.DataGrid.dgvData_KeyDown(sender, e, dtbGrid);
        }

        private void dtgDatSets_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            EVRALIX.DataGrid.dgvData_KeyDown(sender, e, dtgDatSets);
        }

        private void frmMapWeighting_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The help button shows help for this form; the form's Tag names a help page.
            EVRALIX.CommonLib.ShowHelp(this);
        }

        /// <summary>
        /// Answers a help request by showing this form's help.
        /// </summary>
        private void frmMapWeighting_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
        {
            System.Windows.Forms.Control myControl = (System.Windows.Forms.Control)sender;

            EVRALIX.CommonLib.ShowHelp(this);

            // Marking the event handled stops the request from passing on to parent controls.
            e.Handled = true;
        }

        /// <summary>
        /// Disposes the component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires the handlers: the count box key, the weight
        /// grid's validating, value-changed and key events, both button clicks, and the form's load
        /// and help events. dtgDatSets gets the eight columns whose positions Loadutm2 and
        /// Updateutm rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.cboPower = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCount = new System.Windows.Forms.TextBox();
            this.dtbGrid = new System.Windows.Forms.DataGridView();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.dtgDatSets = new System.Windows.Forms.DataGridView();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Station_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Start_Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.End_Time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.X_Local = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Y_Local = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_StnNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_StnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_StnSDT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_StnEDT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_StnX = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_StnY = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_StnLong = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_StnLat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dtbGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtgDatSets)).BeginInit();
            this.SuspendLayout();

            this.label1.Location = new System.Drawing.Point(2, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(145, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Inverse Distance Power";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.cboPower.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPower.FormattingEnabled = true;
            this.cboPower.Items.AddRange(new object[] { "0", "1", "2" });
            this.cboPower.Location = new System.Drawing.Point(151, 9);
            this.cboPower.Name = "cboPower";
            this.cboPower.Size = new System.Drawing.Size(66, 21);
            this.cboPower.TabIndex = 1;

            this.label2.Location = new System.Drawing.Point(376, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(110, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "Number of Colormaps";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtCount.Location = new System.Drawing.Point(489, 9);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new System.Drawing.Size(67, 20);
            this.txtCount.TabIndex = 3;
            this.txtCount.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCount_KeyDown);

            this.dtbGrid.AllowUserToAddRows = false;
            this.dtbGrid.AllowUserToDeleteRows = false;
            this.dtbGrid.AllowUserToResizeRows = false;
            this.dtbGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dtbGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtbGrid.Location = new System.Drawing.Point(12, 60);
            this.dtbGrid.Name = "dtbGrid";
            this.dtbGrid.RowHeadersVisible = false;
            this.dtbGrid.Size = new System.Drawing.Size(544, 136);
            this.dtbGrid.TabIndex = 6;
            this.dtbGrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvWeight_CellValidating);
            this.dtbGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvWeight_CellValueChanged);
            this.dtbGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtbGrid_KeyDown);

            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label3.Location = new System.Drawing.Point(12, 44);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Order";
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label4.Location = new System.Drawing.Point(80, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(125, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Weight Time Series Index";
            this.button1.Location = new System.Drawing.Point(12, 345);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(165, 23);
            this.button1.TabIndex = 11;
            this.button1.Text = "Create/Update Colormaps";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.cmdOK_Click2);

            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(481, 345);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 13;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;

            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.cmdOK.Location = new System.Drawing.Point(398, 345);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 12;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);

            this.errorProvider.ContainerControl = this;

            this.dtgDatSets.AllowUserToAddRows = false;
            this.dtgDatSets.AllowUserToDeleteRows = false;
            this.dtgDatSets.AllowUserToResizeRows = false;
            this.dtgDatSets.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.dtgDatSets.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dtgDatSets.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                this.Column7,
                this.Column11,
                this.Column12,
                this.Station_Name,
                this.Start_Time,
                this.End_Time,
                this.X_Local,
                this.Y_Local});
            this.dtgDatSets.Location = new System.Drawing.Point(12, 225);
            this.dtgDatSets.Name = "dtgDatSets";
            this.dtgDatSets.RowHeadersVisible = false;
            this.dtgDatSets.Size = new System.Drawing.Size(544, 114);
            this.dtgDatSets.TabIndex = 10;
            this.dtgDatSets.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dtgDatSets_KeyDown);

            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label5.Location = new System.Drawing.Point(12, 209);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Wind Stations : ";
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label6.Location = new System.Drawing.Point(271, 209);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "UTM Coordinates";
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.label7.Location = new System.Drawing.Point(148, 209);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(44, 13);
            this.label7.TabIndex = 8;
            this.label7.Text = "Metric";
            this.Column7.HeaderText = "Record";
            this.Column7.Name = "Column7";
            this.Column7.Width = 39;
            this.Column11.HeaderText = "Station_Name";
            this.Column11.Name = "Column11";
            this.Column11.Width = 76;
            this.Column12.HeaderText = "Start_Time";
            this.Column12.Name = "Column12";
            this.Column12.Width = 54;
            this.Station_Name.HeaderText = "End_Time";
            this.Station_Name.Name = "Station_Name";
            this.Station_Name.Width = 51;
            this.Start_Time.HeaderText = "X_Local";
            this.Start_Time.Name = "Start_Time";
            this.Start_Time.Width = 67;
            this.End_Time.HeaderText = "Y_Local";
            this.End_Time.Name = "End_Time";
            this.End_Time.Width = 72;
            this.X_Local.HeaderText = "Longitude";
            this.X_Local.Name = "X_Local";
            this.X_Local.Width = 82;
            this.Y_Local.HeaderText = "Latitude";
            this.Y_Local.Name = "Y_Local";
            this.Y_Local.Width = 70;
            this.col_StnNo.HeaderText = "Record";
            this.col_StnNo.Name = "col_StnNo";
            this.col_StnNo.Width = 39;
            this.col_StnName.HeaderText = "Station_Name";
            this.col_StnName.Name = "col_StnName";
            this.col_StnName.Width = 76;
            this.col_StnSDT.HeaderText = "Start_Time";
            this.col_StnSDT.Name = "col_StnSDT";
            this.col_StnSDT.Width = 54;
            this.col_StnEDT.HeaderText = "End_Time";
            this.col_StnEDT.Name = "col_StnEDT";
            this.col_StnEDT.Width = 51;
            this.col_StnX.HeaderText = "Longitude";
            this.col_StnX.Name = "col_StnX";
            this.col_StnX.Width = 67;
            this.col_StnY.HeaderText = "Latitude";
            this.col_StnY.Name = "col_StnY";
            this.col_StnY.Width = 72;
            this.col_StnLong.HeaderText = "X_Local";
            this.col_StnLong.Name = "col_StnLong";
            this.col_StnLong.Width = 82;
            this.col_StnLat.HeaderText = "Y_Local";
            this.col_StnLat.Name = "col_StnLat";
            this.col_StnLat.Width = 70;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(568, 380);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dtgDatSets);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.dtbGrid);
            this.Controls.Add(this.txtCount);
            this.Controls.Add(this.cboPower);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMapWeighting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "m3_wind_table.htm";
            this.Text = "Wind Map time weighting table";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmMapWeighting_HelpButtonClicked);
            this.Load += new System.EventHandler(this.frmMapWeighting_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmMapWeighting_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.dtbGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtgDatSets)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Holds a working weight table: start and end times for each period and one weight per
        /// station per period. The counts are kept in step with the arrays.
        /// </summary>
        public class MapWeighting
        {
            /// <summary>
            /// Station count; it sets the first dimension of WScales.
            /// </summary>
            protected int m_StnCnt;
            /// <summary>
            /// Period count, kept at least 1 by DimDataFiles but set directly by GenMap.
            /// </summary>
            protected int m_TimeCnt;
            /// <summary>
            /// Row 0 holds period starts and row 1 holds period ends, with one column per period.
            /// </summary>
            protected double[,] m_Times;
            /// <summary>
            /// Weights indexed as [station, period].
            /// </summary>
            protected float[,] m_WScales;
            /// <summary>
            /// Per-station blocks that InitBack2 builds for GenMap, in station list order.
            /// </summary>
            private frmMapWeighting.MapWeighting.BlockType[] m_BckSer;
            private float[] m_Time;
            /// <summary>
            /// Distinct sorted breakpoints from the last GenMap call.
            /// </summary>
            private float[] m_TimeChange;
            private float[,] m_EFstat;

            /// <summary>
            /// The setter replaces the array without touching TimeCount, so the caller must keep
            /// the two consistent.
            /// </summary>
            public double[,] Times
            {
                get
                {
                    return m_Times;
                }

                set
                {
                    m_Times = value;
                }
            }

            /// <summary>
            /// The setter replaces the array without touching the counts.
            /// </summary>
            public float[,] WScales
            {
                get
                {
                    return m_WScales;
                }

                set
                {
                    m_WScales = value;
                }
            }

            /// <summary>
            /// Setting the count resizes both arrays, so rows beyond the old count can be read at
            /// once.
            /// </summary>
            public int TimeCount
            {
                get
                {
                    return m_TimeCnt;
                }
                set
                {
                    m_TimeCnt = value;
                    DimDataFiles();
                }
            }

            /// <summary>
            /// Setting it resizes WScales to the new station count and resizes Times to its current
            /// count.
            /// </summary>
            public int StationCount
            {
                get
                {
                    return m_StnCnt;
                }
                set
                {
                    m_StnCnt = value;
                    DimDataFiles();
                }
            }

            /// <summary>
            /// Keeps the arrays sized to the current counts: Times is always 2 × TimeCount and
            /// WScales is StationCount × TimeCount. TimeCount is raised to at least 1 so the arrays
            /// are never empty.
            /// </summary>
            private void DimDataFiles()
            {
                if (m_TimeCnt < 1)
                {
                    m_TimeCnt = 1;
                }

                // Both arrays are resized in place through the shared helper.
                EVRALIX.ArrayResize.Resize2D(ref m_Times, 2, m_TimeCnt);
                EVRALIX.ArrayResize.Resize2D<float>(ref m_WScales, m_StnCnt, m_TimeCnt);
            }

            /// <summary>
            /// The counts are set and the arrays sized first, but the clones then replace those
            /// arrays. Their dimensions are those of the source arrays, not the counts passed in.
            /// Cloning lets edits stay off the model until UpdateMap.
            /// </summary>
            public MapWeighting(int lStationCount, int lTimeCount, double[,] lTimes, float[,] lWScales)
            {
                // Fields are set directly, not through the properties, so DimDataFiles runs only
                // once.
                m_StnCnt = lStationCount;
                m_TimeCnt = lTimeCount;
                DimDataFiles();

                m_Times = (double[,])lTimes.Clone();
                m_WScales = (float[,])lWScales.Clone();
            }

            /// <summary>
            /// Hands this object's arrays to the model object by reference rather than copying
            /// them, so later edits to this object also reach the model.
            /// </summary>
            public void UpdateMap(EVRALIX.EFDC.EFDC_Weight weight)
            {
                // The count is copied first, then the two arrays.
                weight.TimeCount = m_TimeCnt;
                weight.Times = m_Times;
                weight.WScales = m_WScales;
            }

            /// <summary>
            /// Builds one single-period block per station, covering its first to last record time
            /// with weight 1. Block i matches list entry i.
            /// </summary>
            private void InitBack2(System.Collections.Generic.IEnumerable<EVRALIX.EFDC.EFDC_DataSeries> idatserieslist)
            {
                int count = System.Linq.Enumerable.Count(idatserieslist);

                m_BckSer = new frmMapWeighting.MapWeighting.BlockType[count];

                int i = 0;
                foreach (EVRALIX.EFDC.EFDC_DataSeries de in idatserieslist)
                {
                    m_BckSer[i] = new frmMapWeighting.MapWeighting.BlockType();
                    m_BckSer[i].NMX = 1;

                    m_BckSer[i].TPER = new float
                    [
                        2
                    ];

                    // Times are narrowed to float for the breakpoint comparisons in GenMap.
                    m_BckSer[i].TPER[0] = (float)de.Times[0];
                    m_BckSer[i].TPER[1] = (float)de.Times[de.Times.Length - 1];

                    m_BckSer[i].EF = new float
                    [
                        1
                    ];

                    m_BckSer[i].EF[0] = 1.0f;

                    i++;
                }
            }

            /// <summary>
            /// Rebuilds the table from station records: every distinct start or end time of a
            /// station becomes a breakpoint, and each span between consecutive breakpoints becomes
            /// one row. A station gets weight 1 in a row only when its whole record covers that
            /// span. Example: stations spanning 0–10 and 5–20 give breakpoints 0, 5, 10, 20, so
            /// rows [0,5], [5,10], [10,20] with weights (1,0), (1,1), (0,1).
            /// </summary>
            public void GenMap(System.Collections.Generic.IEnumerable<EVRALIX.EFDC.EFDC_DataSeries> m_series)
            {
                int stationCnt = System.Linq.Enumerable.Count(m_series);

                // With fewer than two stations there is nothing to blend, so the existing table is
                // left unchanged.
                if (stationCnt < 2)
                {
                    return;
                }

                // Blocks are rebuilt on each call, so the table follows the current station
                // records.
                InitBack2(m_series);

                int num = 0;

                // Each station contributes NMX + 1 boundary times; this sizes the buffer for all
                // of them before any are dropped.
                for (int i = 0; i < stationCnt; i++)
                {
                    num = num + m_BckSer[i].NMX + 1;
                }

                // Example: two stations with NMX 1 need 4 slots.
                var time = new float[num];

                int index1 = 0;

                for (int j = 0; j < stationCnt; j++)
                {
                    for (int k = 0; k < m_BckSer[j].NMX + 1; k++)
                    {
                        // Boundaries equal to -999 are skipped, so index1 can end below the buffer
                        // length; num is reset to the count actually kept.
                        if (m_BckSer[j].TPER[k] != -999f)
                        {
                            time[index1] = m_BckSer[j].TPER[k];
                            index1++;
                        }
                    }
                }

                num = index1;

                System.Array.Reverse(time, 0, index1);
                // Only the first index1 entries hold kept times; any unused tail stays 0 and is
                // sorted in with them.
                System.Array.Sort(time);

                m_TimeChange = new float
                [
                    num
                ];

                // m_TimeChange keeps one copy of each distinct time in ascending order; index2
                // ends as the index of the last one, so the row count is one less than the number
                // of distinct times.
                m_TimeChange[0] = time[0];

                int index2 = 0;

                // Example: stations spanning 0–10 and 0–20 give sorted times 0, 0, 10, 20, so
                // m_TimeChange holds 0, 10, 20, index2 ends at 2, and the rows are [0,10] and
                // [10,20].
                for (int index3 = 1; index3 < num; index3++)
                {
                    if (time[index3] > time[index3 - 1])
                    {
                        index2++;
                        m_TimeChange[index2] = time[index3];
                    }
                }

                // Rows are the gaps between distinct times, so m_TimeCnt equals index2, and row i
                // reads m_TimeChange[i] and m_TimeChange[i + 1].
                m_TimeCnt = index2;
                // If every station starts and ends at the same times, index2 stays 0 and the table
                // gets no rows.
                m_StnCnt = stationCnt;
                // Fresh arrays replace the old ones, so earlier values and edits not yet written
                // back are discarded.
                m_Times = new double[2, m_TimeCnt];
                m_WScales = new float[m_StnCnt, m_TimeCnt];

                for (int count = 0; count < m_TimeCnt; count++)
                {
                    // Row count is the start of the period and row count + 1 is its end, so
                    // consecutive periods share a boundary.
                    m_Times[0, count] = m_TimeChange[count];
                    m_Times[1, count] = m_TimeChange[count + 1];

                    for (int index5 = 0; index5 < m_StnCnt; index5++)
                    {
                        // Weights left untouched stay 0 from the fresh array, so a station whose
                        // record does not cover the whole row contributes nothing to it.
                        for (int index6 = 0; index6 < m_BckSer[index5].NMX; index6++)
                        {
                            // A period counts only if it starts at or before the row start and
                            // ends at or after the row end; partial overlap is not weighted.
                            if (m_BckSer[index5].TPER[index6] <= m_TimeChange[count] && m_BckSer[index5].TPER[index6 + 1] >= m_TimeChange[count + 1])
                            {
                                // Example: a station spanning 5–20 gets 1 in rows [5,10] and
                                // [10,20] but 0 in [0,5].
                                m_WScales[index5, count] = m_BckSer[index5].EF[index6];
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Per-station block used by GenMap: NMX periods bounded by NMX+1 entries of TPER, with
            /// EF holding one weight per period. InitBack2 always builds NMX = 1, so TPER holds the
            /// first and last record time and EF holds 1.0.
            /// </summary>
            public class BlockType
            {
                public int NMX;
                public float[] TPER;
                public float[] EF;
            }
        }
    }
}
