using System;
using System.Diagnostics;
using System.Windows.Forms;
using EVRALIX;

namespace EVRALIX.EE
{
    /// <summary>
    /// A base class for forms that show EDFC_DataSeries data for viewing and editing
    /// </summary>
	public partial class frmDataClass: Form
	{
        /// <summary>
        /// Compute the number of columns for output
        /// </summary>
        public void UpdateFormats()
        {
            //default display format
            string format = IEEGlobal.m_globalFormattingSchemeCheck;
            string unit = IEEGlobal.m_unit;
            //default column number
            int column = 1704 + GetClassIndex();
            // With IWQPSL set to 1, the fraction grid is resized before the loop, so the loop
            // bound below already reflects the new row count.
            if (m_type == EFDC.DataSeriesType.WaterQuality 
                && m_model.WQModule.IWQPSL == 1)
                grdFormats.RowCount = _intColumnCount + 1;

            //update output formatting only for the number of rows we need
            for (int row = 0; row < grdFormats.RowCount; row++)
            {
                //get the unit
                unit = (string)grdFormats.Rows[row].Cells[1].Value;
                // Row 0 keeps the unit typed in the grid; every later row takes the unit of the
                // active dye or zooplankton class.
                if (row > 0)
                {    
                    if (m_active.Type == EFDC.DataSeriesType.Dye)
                        unit = m_model.DyeModule.Classes[m_class].UnitLabel;
                    else if(m_active.Type == EFDC.DataSeriesType.Zooplankton)
                    {
                        //Check if Zooplankton is on and run, else Don't update
                        if (m_model.ZoopModule.Classes.Count == 0)
                            return;

                        unit = m_model.ZoopModule.Classes[m_class].UnitLabel;
                    }
                }
                if (m_type == EFDC.DataSeriesType.WaterQuality)
                {
                    if (m_model.WQModule.IWQPSL == 1)
                    {
                        // The same column identifier is used on every pass, so only header 1 is
                        // set in this mode whatever the row.
                        EFDC.Parameter.Parameter param = m_model.Parameters[(EFDC.Parameters)column];
                        if (param != null)
                            grdValues.Columns[1].HeaderCell.Value = param.Abbr;
                    }
                }
                else
                    grdValues.Columns[row].HeaderCell.Value = grdFormats.Rows[row].Cells[0].Value?.ToString()
                        + @" (" + unit + ")";
                
                //set the output format for each column
                format = (string)grdFormats.Rows[row].Cells[2].Value;
                // The format is applied to the column with the same index as the grid row, so the
                // data grid needs at least as many columns as there are fraction rows.
                grdValues.Columns[row].DefaultCellStyle.Format = format;
            }
            //index of the last column
            int colIdx = grdValues.ColumnCount - 1;

            // The last column keeps the unit of the class for dye and zooplankton, otherwise the
            // unit read from the last fraction row; in the water quality mode with IWQPSL set to 1
            // its header is left unchanged.
            if (m_active.Type == EFDC.DataSeriesType.Dye)
            {
                EFDC.DyeClass dye = m_model.DyeModule.Classes[m_class];
                grdValues.Columns[colIdx].HeaderCell.Value = @"Solids (" + dye.UnitLabel + @")";
            }
            else if (m_active.Type == EFDC.DataSeriesType.Zooplankton)
            {
                EFDC.ZooplanktonClass zoop = m_model.ZoopModule.Classes[m_class];
                grdValues.Columns[colIdx].HeaderCell.Value = @"Solids (" + zoop.UnitLabel + @")";
            }
            else if (m_active.Type != EFDC.DataSeriesType.WaterQuality
                    || m_model.WQModule.IWQPSL != 1)
                grdValues.Columns[colIdx].HeaderCell.Value = @"Solids (" + unit + @")";

            // The last column always takes the format read from the last fraction row, or the
            // global default when the loop did not run.
            grdValues.Columns[colIdx].DefaultCellStyle.Format = format;
        }
        /// <summary>
        /// Show the parameters for a time series in the grid
        /// </summary>
        /// <param name="series">the series to examine</param>
		public void ShowParameters(EFDC.ConcentrationDataSeries series)
		{
			if (null == series)
				return;

			// A new table is built on every call, so the row order here fixes the row indices that
			// GetParameters reads back.
			m_params = new System.Data.DataTable();
			m_params.Columns.Add(new System.Data.DataColumn("Parameter", typeof(string)));
			m_params.Columns.Add(new System.Data.DataColumn("Value", typeof(string)));
			m_params.Rows.Add(new object[]
			{ 
				"Longitude",
				series.Longitude.ToString(EFDC.Settings.LengthFormat)
			});
			m_params.Rows.Add(new object[]
			{
				"Latitude",
				series.Latitude.ToString(EFDC.Settings.LengthFormat)
			});
			m_params.Rows.Add(new object[]
			{
				"X",
				series.X.ToString(EFDC.Settings.LengthFormat)
			});
			m_params.Rows.Add(new object[]
			{
				"Y",
				series.Y.ToString(EFDC.Settings.LengthFormat)
			});
			m_params.Rows.Add(new object[]
			{
				"Time Scale",
				series.TimeScale.ToString(EFDC.Settings.TimeFormat)
			});
			m_params.Rows.Add(new object[]
			{
				"Time Offset",
				series.TimeOffset.ToString(EFDC.Settings.TimeFormat)
			});
			m_params.Rows.Add(new object[]
			{
				"Invalid Flag",
				series.InvalidFlag.ToString()
			});

			// Selection mode is switched to cell selection while columns are made unsortable,
			// because column header selection cannot be set while any column still allows sorting.
			grdParameters.SelectionMode = DataGridViewSelectionMode.CellSelect;
			grdParameters.DataSource = m_params;
            //disable the sort of each column
            for (int col = 0; col < grdParameters.ColumnCount; col++)
                grdParameters.Columns[col].SortMode = DataGridViewColumnSortMode.NotSortable;
			grdParameters.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;

			DataGrid.AutoSize(grdParameters);
		}
        /// <summary>
        /// Get the parameters of the time series from the grid
        /// </summary>
        /// <param name="series">the time series to update with new parameters</param>
		public void GetParameters(EFDC.ConcentrationDataSeries series)
		{
			// Rows 0 to 6 must match the order written by ShowParameters; a missing row or empty
			// cell throws and leaves the remaining fields unchanged, without any message.
			try
			{
				series.Longitude	= Utilities.ParseDbl(grdParameters.Rows[0].Cells[1].Value.ToString(), series.Longitude, "");
				series.Latitude		= Utilities.ParseDbl(grdParameters.Rows[1].Cells[1].Value.ToString(), series.Latitude, "");
				series.X			= Utilities.ParseDbl(grdParameters.Rows[2].Cells[1].Value.ToString(), series.X, "");
				series.Y			= Utilities.ParseDbl(grdParameters.Rows[3].Cells[1].Value.ToString(), series.Y, "");
				series.TimeScale	= Utilities.ParseDbl(grdParameters.Rows[4].Cells[1].Value.ToString(), series.TimeScale, "");
				series.TimeOffset	= Utilities.ParseDbl(grdParameters.Rows[5].Cells[1].Value.ToString(), series.TimeOffset, "");
				series.InvalidFlag	= Utilities.ParseFlt(grdParameters.Rows[6].Cells[1].Value.ToString(), series.InvalidFlag, "");
			}
			catch {}
		}
        /// <summary>
        /// Insert the row indices into the grid.
        /// </summary>
        /// <param name="sender">the DataGridView</param>
        /// <param name="e">event args</param>
        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            //Generate a row index
            CustomDraw.DataGridViewRowID((DataGridView)sender, e);
        }

        /// <summary>
        /// Event triggered by the compute button. Computing the forcing that the
        /// hydro module will be able to run this
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCompute_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			if (chkWeighting.Checked)
			{
				// Column 0 holds the time, so every remaining column is one fraction; a grid with
				// only the time column gives rows of 0 and exits here without restoring the
				// cursor.
				int rows = grdValues.ColumnCount - 1;
				if (rows < 1)
					return;
				grdFormats.RowCount = rows;
				double[] total = new double[grdValues.RowCount];
				double[] mean  = new double[rows];
				double[] frac  = new double[rows];

				// Each row's fractions are normalised by that row's total, so a row of 2 and 6
				// adds 0.25 and 0.75 to the running means; a row that sums to zero divides by zero
				// and gives NaN or infinity.
				for (int i=0; i<rows; i++)
					mean[i] = 0;
				for (int r=0; r<grdValues.RowCount; r++)
				{
					total[r] = 0;
					for (int c=1; c<=rows; c++)
					{
						frac[c-1] = Utilities.ParseDbl(grdValues.Rows[r].Cells[c].Value.ToString(), 0, "");
						total[r] += frac[c-1];
					}
					for (int c=0; c<rows; c++)
						mean[c] += frac[c]/total[r];
				}
				// Averaging over the row count turns the summed per-row fractions into mean
				// fractions, e.g. two rows giving 0.25 and 0.35 for one column yield 0.30.
				for (int c=0; c<rows; c++)
					mean[c] /= grdValues.RowCount;
			}
			else
			{
				// Row r of this array spreads the single value in column 1 over every fraction, so
				// data[r,c] is frac[c] times that value.
				double[,] data = new double[grdValues.RowCount,grdFormats.RowCount];
				double[] frac = new double[grdFormats.RowCount];
				if ((grdFormats.RowCount > 0) && (grdFormats.ColumnCount > 0))
				{
					// Fractions are read from column 0 of the first rows of the data grid, one per
					// fraction row, so the data grid needs at least that many rows.
					for (int i=0; i<grdFormats.RowCount; i++)
						frac[i] = Utilities.ParseDbl(grdValues.Rows[i].Cells[0].Value.ToString(), 0, "");
				}
				else
				{
					// With no usable fractions, the value is split evenly, e.g. four rows give
					// 0.25 each.
					for (int i=0; i<grdFormats.RowCount; i++)
						frac[i] = (1 / (double)grdFormats.RowCount);
				}
				for (int r=0; r<grdValues.RowCount; r++)
				{
					data[r, 0] = Utilities.ParseDbl(grdValues.Rows[r].Cells[1].Value.ToString(), 0, "");
					// The loop runs down to column 0 so data[r,0] is read for every other column
					// before it is itself replaced by frac[0] times the original value.
					for (int c=grdFormats.RowCount-1; c>=0; c--)
						data[r,c] = frac[c] * data[r,0];
				}
			}
			Cursor.Current = Cursors.WaitCursor;
        }
        /// <summary>
        /// "OK" event to accept the changes made to a spreadsheet and close the 
        /// viewer form
        /// </summary>
        /// <param name="sender">a displayed form (this form)</param>
        /// <param name="e"></param>
		private void btnAccept_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			if (null == m_active)
			{
				Cursor.Current = Cursors.Default;
				DialogResult = DialogResult.OK;
				return;
			}

			// If the grid data cannot be read, the wait cursor stays and the form does not close.
			if (!GetData(m_active))
				return;
			if ((m_data.Count > 0) && (m_index < m_data.Count))
				m_data[m_index] = m_active;

            // The origin now refers to the same list object as the working list, not to a copy.
            m_origin = m_data;

            //update the array in the water quality module
            if (m_type == EFDC.DataSeriesType.WaterQuality && m_model.IsWaterQualityOn)
            {
                for (int i = 0; i < m_model.WQModule.NWQV; i++)
                {
                    // Unless IWQPSL is 2, the count of series for each water quality variable
                    // excludes those counted in PSLSR.
                    if (m_model.WQModule.IWQPSL != 2)
                        m_model.WQModule.NWQCSR[i] = m_data.Count - System.Linq.Enumerable.Count(
                            m_model.WQModule.PSLSR);
                    else
                        m_model.WQModule.NWQCSR[i] = m_data.Count;
                }
            }
			Cursor.Current = Cursors.Default;
			DialogResult = DialogResult.OK;
		}
        /// <summary>
        /// Switch the worksheet to a constant value table in which the user
        /// specifies only one value to be broadcast across the constant value
        /// </summary>
        /// <param name="sender">a data grid view</param>
        /// <param name="e"></param>
		private void chkConstant_CheckedChanged(object sender, EventArgs e)
		{
            // Only turning the option on asks for confirmation; declining leaves the check state
            // unchanged.
            if(!chkWeighting.Checked)//need to preserve the state of the source table
                if(MessageBox.Show("Notice: Any changes made in this table will be saved to the original table(s)",
                    "Do you want to procced?",MessageBoxButtons.YesNo,MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

			chkWeighting.Checked = !chkWeighting.Checked;
		}
        /// <summary>
        /// When the tab is changed from one control to the next, need to ensure which 
        /// controls are acitve before each tab is drawn
        /// </summary>
        /// <param name="sender">tab viewer</param>
        /// <param name="e"></param>
		private void tabViewer_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Tab 1 shows the fraction grid, so two tools are disabled there, and a third is
			// enabled only on tabs 0 and 1.
			if (tabControl.SelectedIndex == 1)
			{
				toolStripButton3.Enabled = false;
				toolStripButton4.Enabled = false;
			}
			else
			{
				toolStripButton3.Enabled = true;
				toolStripButton4.Enabled = true;
			}
			toolStripButton2.Enabled = (tabControl.SelectedIndex < 2);
		}
        /// <summary>
        /// Event handler that opens the viewer information to provide parameters
        /// for the model
        /// </summary>
        /// <param name="sender">a tool strip button</param>
        /// <param name="e"></param>
		private void btnTable_Click(object sender, EventArgs e)
		{
			if (null == m_active)
				return;

			frmDataParam info = new frmDataParam();
			info.ShowValues(m_active);
			Utilities.SetControlCenter(m_parent, info);
			info.ShowDialog(m_parent);
            // Reselecting by name refreshes the list after the dialog may have renamed the series.
            cbxSeries.SelectedValue = (m_active.Name);
		}
        /// <summary>
        /// EFDC tool kit copy the selected table to the clipboard to paste into
        /// a text or other spreadsheet like document
        /// </summary>
        /// <param name="sender">tool strip button that was clicked</param>
        /// <param name="e"></param>
		private void toolCopy_Click(object sender, EventArgs e)
		{
			if (tabControl.SelectedIndex == 0)
			{
				DataGrid.CopyToClipboard(grdValues);
			}
			else if (tabControl.SelectedIndex == 1)
			{
				DataGrid.CopyToClipboard(grdFormats);
			}
		}

		/// <summary>
		/// Paste a clipboard into the current tabel
		/// </summary>
		private void toolPaste_Click(object sender, EventArgs e)
		{
			if (tabControl.SelectedIndex == 0)
			{
				DataGrid.PasteFromClipboard(grdValues, m_table);
			}
			else if (tabControl.SelectedIndex == 1)
			{
				DataGrid.PasteFromClipboard(grdFormats, m_params);
			}
		}

        /// <summary>
        /// Insert a row of values into a DataGridView one row below the first currently
        /// selected cell. 
        /// </summary>
        /// <param name="sender">a Windows toolbar button instance</param>
        /// <param name="e"></param>
		private void toolInsertRow_Click(object sender, EventArgs e)
		{
			// The grid is read into the series before the rows change, so edits made so far are
			// kept.
			GetData(m_active);
            // The current row and column are saved first because rebinding the data source below
            // clears the selection.
            _selectedIndex = grdValues.CurrentRow.Index;
            int indexIter = grdValues.CurrentCell.ColumnIndex;
            

			if (tabControl.SelectedIndex == 0)
			{
				DataGrid.InsertBlankRowsUsingDataTable(grdValues, m_table);
			}
			else if (tabControl.SelectedIndex == 1)
			{
				DataGrid.InsertEntireRows(grdFormats);
			}

			tstSummary.Text = grdValues.Rows.Count.ToString();

			_applyToAllClasses = true;
			grdValues.SelectionMode = DataGridViewSelectionMode.CellSelect;
			grdValues.DataSource = m_table;
			// The int.MinValue starting value marks that no middle column was seen, so the last
			// column keeps its default width when the grid has fewer than three columns.
			int maxwidth = int.MinValue;
			for (int i=0; i<grdValues.ColumnCount; i++)
			{
				grdValues.Columns[i].Width = (i == 0 ?  100 : 84);
				if ((i > 0) && (i < grdValues.ColumnCount - 1))
				{
					// Columns whose format contains ".MM:SS" after its first character get 20
					// extra pixels to fit the longer text.
					if (m_active.Formats[i-1].ToUpper().IndexOf(".MM:SS") > 0)
						grdValues.Columns[i].Width += 20;	
					maxwidth = Math.Max(maxwidth, grdValues.Columns[i].Width);
				}
                grdValues.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
			grdValues.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;

			if (maxwidth != int.MinValue)
				grdValues.Columns[grdValues.ColumnCount - 1].Width = maxwidth;

			tstSummary.Text = m_table.Rows.Count.ToString();
            // The cell just under the saved row is selected, so inserting at the last row depends
            // on the new row existing at that index.
            grdValues.Rows[_selectedIndex+1].Cells[indexIter].Selected = true;
        }

        /// <summary>
        /// Insert an entire row (identical to that of the current row) into a DataGridView
        /// starting at the first row that is currently selected one row under.
        /// </summary>
        /// <param name="sender">a Windows toolbar button instance</param>
        /// <param name="e"></param>
        private void toolDuplicateRow_Click(object sender, EventArgs e)
        {
			GetData(m_active);
            // The current position is saved before the table is rebound, since rebinding resets
            // the current cell.
            _selectedIndex = grdValues.CurrentRow.Index;
            int indexIter = grdValues.CurrentCell.ColumnIndex;

			if (tabControl.SelectedIndex == 0)
			{
				DataGrid.InsertEntireRowsUsingDataTable(grdValues, m_table);
			}
			else if (tabControl.SelectedIndex == 1)
			{
				DataGrid.InsertEntireRows(grdFormats);
			}
			tstSummary.Text = grdValues.Rows.Count.ToString();

			_applyToAllClasses = true;
			grdValues.SelectionMode = DataGridViewSelectionMode.CellSelect;
			grdValues.DataSource = m_table;
			int maxwidth = int.MinValue;
			for (int i=0; i<grdValues.ColumnCount; i++)
			{
				grdValues.Columns[i].Width = (i == 0 ?  100 : 84);
				if ((i > 0) && (i < grdValues.ColumnCount - 1))
				{
					if (m_active.Formats[i-1].ToUpper().ToUpper().IndexOf(".MM:SS") > 0)
						grdValues.Columns[i].Width += 20;
                    maxwidth = Math.Max(maxwidth, grdValues.Columns[i].Width);

				}
                grdValues.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
			grdValues.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;

			if (maxwidth != int.MinValue)
				grdValues.Columns[grdValues.ColumnCount - 1].Width = maxwidth;

			tstSummary.Text = m_table.Rows.Count.ToString();
            //ensure the selected row is still correctly selected
            grdValues.Rows[_selectedIndex+1].Cells[indexIter].Selected = true;
		}

		private void btnMath_Click(object sender, EventArgs e)
		{
			GetData(m_active);
			// The button's Tag holds the operator as an integer, so every math button needs a
			// numeric Tag that matches a MathOperator value.
			DataGrid.MathOperator op = (DataGrid.MathOperator) Convert.ToInt32(((ToolStripButton)sender).Tag);
			try
			{
				// An unreadable operand is taken as 0, and any failure during the change is
				// ignored without a message.
				double val = Utilities.ParseDbl(toolStripTextBox1.Text, 0, "");
				if (tabControl.SelectedIndex == 0)
				{
					DataGrid.MathManipulation(grdValues, op, val, m_active.Formats);
				}
				else if (tabControl.SelectedIndex == 1)
				{
					// The fraction grid has no per-column formats, so null is passed.
					DataGrid.MathManipulation(grdFormats, op, val, null);
				}
			}
			catch{}
		}

        /// <summary>
        /// Draw data in the time series viewer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void toolLine_Click(object sender, EventArgs e)
		{
			this.PlotTS(this, false);
		}
	}
}
