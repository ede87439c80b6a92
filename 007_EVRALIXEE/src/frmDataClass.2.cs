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
            int column = 1704 + b7A48EZvc21();
            // With IWQPSL set to 1, the fraction grid is resized before the loop, so the loop
            // bound below already reflects the new row count.
            if (m_type == EFDC.DataSeriesType.WaterQualityConstituent 
                && m_model.WQModule.IWQPSL == 1)
                UT946OwOGhg.RowCount = nas4Nd2BCk0 + 1;

            //update output formatting only for the number of rows we need
            for (int row = 0; row < UT946OwOGhg.RowCount; row++)
            {
                //get the unit
                unit = (string)UT946OwOGhg.Rows[row].Cells[1].Value;
                // Row 0 keeps the unit typed in the grid; every later row takes the unit of the
                // active dye or zooplankton class.
                if (row > 0)
                {    
                    if (((EFDC.EFDC_DataSeries)m_active).Type == EFDC.DataSeriesType.DyeConcentration)
                        unit = ((EFDC.DyeClass)m_model.DyeModule.Classes[m_class]).UnitLabel;
                    else if(((EFDC.EFDC_DataSeries)m_active).Type == EFDC.DataSeriesType.ZooplanktonConcentration)
                    {
                        //Check if Zooplankton is on and run, else Don't update
                        if (m_model.ZoopModule.Classes.Count == 0)
                            return;

                        unit = ((EFDC.ZooplanktonClass)m_model.ZoopModule.Classes[m_class]).UnitLabel;
                    }
                }
                if (m_type == EFDC.DataSeriesType.WaterQualityConstituent)
                {
                    if (m_model.WQModule.IWQPSL == 1)
                    {
                        // The same column identifier is used on every pass, so only header 1 is
                        // set in this mode whatever the row.
                        EFDC.Parameter.Parameter param = m_model.Parameters[(EFDC.Parameters)column];
                        if (param != null)
                            HDZ46WkSh9V.Columns[1].HeaderCell.Value = param.Abbr;
                    }
                }
                else
                    HDZ46WkSh9V.Columns[row].HeaderCell.Value = UT946OwOGhg.Rows[row].Cells[0].Value?.ToString()
                        + @" (" + unit + ")";
                
                //set the output format for each column
                format = (string)UT946OwOGhg.Rows[row].Cells[2].Value;
                // The format is applied to the column with the same index as the grid row, so the
                // data grid needs at least as many columns as there are fraction rows.
                HDZ46WkSh9V.Columns[row].DefaultCellStyle.Format = format;
            }
            //index of the last column
            int colIdx = HDZ46WkSh9V.ColumnCount - 1;

            // The last column keeps the unit of the class for dye and zooplankton, otherwise the
            // unit read from the last fraction row; in the water quality mode with IWQPSL set to 1
            // its header is left unchanged.
            if (((EFDC.EFDC_DataSeries)m_active).Type == EFDC.DataSeriesType.DyeConcentration)
            {
                EFDC.DyeClass dye = m_model.DyeModule.Classes[m_class];
                HDZ46WkSh9V.Columns[colIdx].HeaderCell.Value = @"Solids (" + ((EFDC.WaterColumnClass)dye).UnitLabel + @")";
            }
            else if (((EFDC.EFDC_DataSeries)m_active).Type == EFDC.DataSeriesType.ZooplanktonConcentration)
            {
                EFDC.ZooplanktonClass zoop = m_model.ZoopModule.Classes[m_class];
                HDZ46WkSh9V.Columns[colIdx].HeaderCell.Value = @"Solids (" + ((EFDC.WaterColumnClass)zoop).UnitLabel + @")";
            }
            else if (((EFDC.EFDC_DataSeries)m_active).Type != EFDC.DataSeriesType.WaterQualityConstituent
                    || m_model.WQModule.IWQPSL != 1)
                HDZ46WkSh9V.Columns[colIdx].HeaderCell.Value = @"Solids (" + unit + @")";

            // The last column always takes the format read from the last fraction row, or the
            // global default when the loop did not run.
            HDZ46WkSh9V.Columns[colIdx].DefaultCellStyle.Format = format;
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
			VYw46ljKpGB.SelectionMode = DataGridViewSelectionMode.CellSelect;
			VYw46ljKpGB.DataSource = m_params;
            //disable the sort of each column
            for (int col = 0; col < VYw46ljKpGB.ColumnCount; col++)
                VYw46ljKpGB.Columns[col].SortMode = DataGridViewColumnSortMode.NotSortable;
			VYw46ljKpGB.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;

			DataGrid.AutoSize(VYw46ljKpGB);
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
				series.Longitude	= Utilities.ParseDbl(VYw46ljKpGB.Rows[0].Cells[1].Value.ToString(), series.Longitude, "");
				series.Latitude		= Utilities.ParseDbl(VYw46ljKpGB.Rows[1].Cells[1].Value.ToString(), series.Latitude, "");
				series.X			= Utilities.ParseDbl(VYw46ljKpGB.Rows[2].Cells[1].Value.ToString(), series.X, "");
				series.Y			= Utilities.ParseDbl(VYw46ljKpGB.Rows[3].Cells[1].Value.ToString(), series.Y, "");
				series.TimeScale	= Utilities.ParseDbl(VYw46ljKpGB.Rows[4].Cells[1].Value.ToString(), series.TimeScale, "");
				series.TimeOffset	= Utilities.ParseDbl(VYw46ljKpGB.Rows[5].Cells[1].Value.ToString(), series.TimeOffset, "");
				series.InvalidFlag	= Utilities.ParseFlt(VYw46ljKpGB.Rows[6].Cells[1].Value.ToString(), series.InvalidFlag, "");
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
			if (IU74NFGwDDn.Checked)
			{
				// Column 0 holds the time, so every remaining column is one fraction; a grid with
				// only the time column gives rows of 0 and exits here without restoring the
				// cursor.
				int rows = HDZ46WkSh9V.ColumnCount - 1;
				if (rows < 1)
					return;
				UT946OwOGhg.RowCount = rows;
				double[] total = new double[HDZ46WkSh9V.RowCount];
				double[] mean  = new double[rows];
				double[] frac  = new double[rows];

				// Each row's fractions are normalised by that row's total, so a row of 2 and 6
				// adds 0.25 and 0.75 to the running means; a row that sums to zero divides by zero
				// and gives NaN or infinity.
				for (int i=0; i<rows; i++)
					mean[i] = 0;
				for (int r=0; r<HDZ46WkSh9V.RowCount; r++)
				{
					total[r] = 0;
					for (int c=1; c<=rows; c++)
					{
						frac[c-1] = Utilities.ParseDbl(HDZ46WkSh9V.Rows[r].Cells[c].Value.ToString(), 0, "");
						total[r] += frac[c-1];
					}
					for (int c=0; c<rows; c++)
						mean[c] += frac[c]/total[r];
				}
				// Averaging over the row count turns the summed per-row fractions into mean
				// fractions, e.g. two rows giving 0.25 and 0.35 for one column yield 0.30.
				for (int c=0; c<rows; c++)
					mean[c] /= HDZ46WkSh9V.RowCount;
			}
			else
			{
				// Row r of this array spreads the single value in column 1 over every fraction, so
				// data[r,c] is frac[c] times that value.
				double[,] data = new double[HDZ46WkSh9V.RowCount,UT946OwOGhg.RowCount];
				double[] frac = new double[UT946OwOGhg.RowCount];
				if ((UT946OwOGhg.RowCount > 0) && (UT946OwOGhg.ColumnCount > 0))
				{
					// Fractions are read from column 0 of the first rows of the data grid, one per
					// fraction row, so the data grid needs at least that many rows.
					for (int i=0; i<UT946OwOGhg.RowCount; i++)
						frac[i] = Utilities.ParseDbl(HDZ46WkSh9V.Rows[i].Cells[0].Value.ToString(), 0, "");
				}
				else
				{
					// With no usable fractions, the value is split evenly, e.g. four rows give
					// 0.25 each.
					for (int i=0; i<UT946OwOGhg.RowCount; i++)
						frac[i] = (1 / (double)UT946OwOGhg.RowCount);
				}
				for (int r=0; r<HDZ46WkSh9V.RowCount; r++)
				{
					data[r, 0] = Utilities.ParseDbl(HDZ46WkSh9V.Rows[r].Cells[1].Value.ToString(), 0, "");
					// The loop runs down to column 0 so data[r,0] is read for every other column
					// before it is itself replaced by frac[0] times the original value.
					for (int c=UT946OwOGhg.RowCount-1; c>=0; c--)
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
            if (m_type == EFDC.DataSeriesType.WaterQualityConstituent && m_model.IsWaterQualityOn)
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
            if(!IU74NFGwDDn.Checked)//need to preserve the state of the source table
                if(MessageBox.Show("Notice: Any changes made in this table will be saved to the original table(s)",
                    "Do you want to procced?",MessageBoxButtons.YesNo,MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

			IU74NFGwDDn.Checked = !IU74NFGwDDn.Checked;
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
			if (yLB46rQjZhx.SelectedIndex == 1)
			{
				cJn46yNrafu.Enabled = false;
				drk46biTUh6.Enabled = false;
			}
			else
			{
				cJn46yNrafu.Enabled = true;
				drk46biTUh6.Enabled = true;
			}
			yVF46pPu09P.Enabled = (yLB46rQjZhx.SelectedIndex < 2);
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
            W8a468Pc8hO.SelectedValue = (((EFDC.EFDC_DataSeries)m_active).Name);
		}
        /// <summary>
        /// EFDC tool kit copy the selected table to the clipboard to paste into
        /// a text or other spreadsheet like document
        /// </summary>
        /// <param name="sender">tool strip button that was clicked</param>
        /// <param name="e"></param>
		private void toolCopy_Click(object sender, EventArgs e)
		{
			if (yLB46rQjZhx.SelectedIndex == 0)
			{
				DataGrid.CopyToClipboard(HDZ46WkSh9V);
			}
			else if (yLB46rQjZhx.SelectedIndex == 1)
			{
				DataGrid.CopyToClipboard(UT946OwOGhg);
			}
		}

		/// <summary>
		/// Paste a clipboard into the current tabel
		/// </summary>
		private void toolPaste_Click(object sender, EventArgs e)
		{
			if (yLB46rQjZhx.SelectedIndex == 0)
			{
				DataGrid.PasteFromClipboard(HDZ46WkSh9V, m_table);
			}
			else if (yLB46rQjZhx.SelectedIndex == 1)
			{
				DataGrid.PasteFromClipboard(UT946OwOGhg, m_params);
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
            PnN4NayvTdF = HDZ46WkSh9V.CurrentRow.Index;
            int indexIter = HDZ46WkSh9V.CurrentCell.ColumnIndex;
            

			if (yLB46rQjZhx.SelectedIndex == 0)
			{
				DataGrid.InsertBlankRowsUsingDataTable(HDZ46WkSh9V, m_table);
			}
			else if (yLB46rQjZhx.SelectedIndex == 1)
			{
				DataGrid.InsertEntireRows(UT946OwOGhg);
			}

			GT746u4Ycu3.Text = HDZ46WkSh9V.Rows.Count.ToString();

			BKq4NySrHQq = true;
			HDZ46WkSh9V.SelectionMode = DataGridViewSelectionMode.CellSelect;
			HDZ46WkSh9V.DataSource = m_table;
			// The int.MinValue starting value marks that no middle column was seen, so the last
			// column keeps its default width when the grid has fewer than three columns.
			int maxwidth = int.MinValue;
			for (int i=0; i<HDZ46WkSh9V.ColumnCount; i++)
			{
				HDZ46WkSh9V.Columns[i].Width = (i == 0 ?  100 : 84);
				if ((i > 0) && (i < HDZ46WkSh9V.ColumnCount - 1))
				{
					// Columns whose format contains ".MM:SS" after its first character get 20
					// extra pixels to fit the longer text.
					if (((EFDC.EFDC_DataSeries)m_active).Formats[i-1].ToUpper().IndexOf(".MM:SS") > 0)
						HDZ46WkSh9V.Columns[i].Width += 20;	
					maxwidth = Math.Max(maxwidth, HDZ46WkSh9V.Columns[i].Width);
				}
                HDZ46WkSh9V.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
			HDZ46WkSh9V.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;

			if (maxwidth != int.MinValue)
				HDZ46WkSh9V.Columns[HDZ46WkSh9V.ColumnCount - 1].Width = maxwidth;

			GT746u4Ycu3.Text = m_table.Rows.Count.ToString();
            // The cell just under the saved row is selected, so inserting at the last row depends
            // on the new row existing at that index.
            HDZ46WkSh9V.Rows[PnN4NayvTdF+1].Cells[indexIter].Selected = true;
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
            PnN4NayvTdF = HDZ46WkSh9V.CurrentRow.Index;
            int indexIter = HDZ46WkSh9V.CurrentCell.ColumnIndex;

			if (yLB46rQjZhx.SelectedIndex == 0)
			{
				DataGrid.InsertEntireRowsUsingDataTable(HDZ46WkSh9V, m_table);
			}
			else if (yLB46rQjZhx.SelectedIndex == 1)
			{
				DataGrid.InsertEntireRows(UT946OwOGhg);
			}
			GT746u4Ycu3.Text = HDZ46WkSh9V.Rows.Count.ToString();

			BKq4NySrHQq = true;
			HDZ46WkSh9V.SelectionMode = DataGridViewSelectionMode.CellSelect;
			HDZ46WkSh9V.DataSource = m_table;
			int maxwidth = int.MinValue;
			for (int i=0; i<HDZ46WkSh9V.ColumnCount; i++)
			{
				HDZ46WkSh9V.Columns[i].Width = (i == 0 ?  100 : 84);
				if ((i > 0) && (i < HDZ46WkSh9V.ColumnCount - 1))
				{
					if (((EFDC.EFDC_DataSeries)m_active).Formats[i-1].ToUpper().ToUpper().IndexOf(".MM:SS") > 0)
						HDZ46WkSh9V.Columns[i].Width += 20;
                    maxwidth = Math.Max(maxwidth, HDZ46WkSh9V.Columns[i].Width);

				}
                HDZ46WkSh9V.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
			HDZ46WkSh9V.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;

			if (maxwidth != int.MinValue)
				HDZ46WkSh9V.Columns[HDZ46WkSh9V.ColumnCount - 1].Width = maxwidth;

			GT746u4Ycu3.Text = m_table.Rows.Count.ToString();
            //ensure the selected row is still correctly selected
            HDZ46WkSh9V.Rows[PnN4NayvTdF+1].Cells[indexIter].Selected = true;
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
				double val = Utilities.ParseDbl(v9946QtwIOl.Text, 0, "");
				if (yLB46rQjZhx.SelectedIndex == 0)
				{
					DataGrid.MathManipulation(HDZ46WkSh9V, op, val, ((EFDC.EFDC_DataSeries)m_active).Formats);
				}
				else if (yLB46rQjZhx.SelectedIndex == 1)
				{
					// The fraction grid has no per-column formats, so null is passed.
					DataGrid.MathManipulation(UT946OwOGhg, op, val, null);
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
