/*
 * Handles the keyboard, grid-binding and option-control events of the time-series calibration
 * form, keeping the station list, the data grid and the calibration settings in step. Key
 * shortcuts and binding events read and write `dataGridView1` cells. `SetCalStation` copies the
 * grid's use flags back into the stations and pushes the checkbox options into `m_calibration`.
 * Changing the series count resizes `m_CalTS` and rebuilds the grid through `ListToGrid`. Before a
 * series editor opens on one of the shared `TS_General` lists, that list is reset to five default
 * styled series.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
	public partial class frmCalibTS : Form
	{
		/// <summary>
		/// Each key press first takes the current cell's text as the default search term, when the
		/// cell is past column 0 and holds a value. It then checks three Ctrl shortcuts in turn:
		/// Ctrl+U copies station properties from the model into the grid, Ctrl+F highlights numeric
		/// matches and Ctrl+H replaces text.
		/// </summary>
		private void dgvData_KeyDown(object sender, KeyEventArgs e)
		{
			if (this.dataGridView1.CurrentCell == null)
			{
				return;
			}
			int columnIndex = this.dataGridView1.CurrentCell.ColumnIndex;
			if (columnIndex > 0 && columnIndex > 0 && this.dataGridView1.CurrentCell.Value != null)
			{
				this.sFind = this.dataGridView1.CurrentCell.Value.ToString();
				this.m_diag.Text = this.sFind;
			}
			if (e.Control && e.KeyCode == Keys.U)
			{
				DialogResult dialogResult = MessageBox.Show("This function is usually applied to PC/DO calibration. Do you \nwant to write model station id into column I?", EE_Config.ApplicationName(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (dialogResult.Equals(DialogResult.Yes))
				{
					// Row i is filled from `m_model.CalTS[i]`, so that list needs at least as many
					// entries as the grid has rows. Only cells that already hold a value are
					// overwritten; empty cells stay empty.
					for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
					{
						if (this.dataGridView1.Rows[i].Cells[StringConstants.GridColumnName].Value != null)
						{
							this.dataGridView1.Rows[i].Cells[StringConstants.GridColumnName].Value = this.m_model.CalTS[i].Name.ToString();
						}
						if (this.dataGridView1.Rows[i].Cells[StringConstants.GridColumnX].Value != null)
						{
							this.dataGridView1.Rows[i].Cells[StringConstants.GridColumnX].Value = this.m_model.CalTS[i].X.ToString();
						}
						if (this.dataGridView1.Rows[i].Cells[StringConstants.GridColumnY].Value != null)
						{
							this.dataGridView1.Rows[i].Cells[StringConstants.GridColumnY].Value = this.m_model.CalTS[i].Y.ToString();
						}
						if (this.dataGridView1.Rows[i].Cells[StringConstants.GridColumnLayer].Value != null)
						{
							this.dataGridView1.Rows[i].Cells[StringConstants.GridColumnLayer].Value = this.m_model.CalTS[i].K.ToString();
						}
						if (this.dataGridView1.Rows[i].Cells[StringConstants.GridColumnDepth].Value != null)
						{
							this.dataGridView1.Rows[i].Cells[StringConstants.GridColumnDepth].Value = this.m_model.CalTS[i].Depth.ToString();
						}
						if (this.dataGridView1.Rows[i].Cells[StringConstants.GridColumnFileName].Value != null)
						{
							this.dataGridView1.Rows[i].Cells[StringConstants.GridColumnFileName].Value = this.m_model.CalTS[i].FileData.ToString();
						}
						if (this.dataGridView1.Rows[i].Cells[StringConstants.GridColumnFileName].Value != null)
						{
							this.dataGridView1.Rows[i].Cells[StringConstants.GridColumnFileName].Value = this.m_model.CalTS[i].FileData.ToString();
						}
						if (this.dataGridView1.Rows[i].Cells[StringConstants.GridColumnFileName].Value != null)
						{
							this.dataGridView1.Rows[i].Cells[StringConstants.GridColumnFileName].Value = this.m_model.CalTS[i].FileData.ToString();
						}
						if (this.dataGridView1.Rows[i].Cells[StringConstants.GridColumnFileName].Value != null)
						{
							this.dataGridView1.Rows[i].Cells[StringConstants.GridColumnFileName].Value = this.m_model.CalTS[i].FileData.ToString();
						}
					}
				}
			}
			if (e.Control && e.KeyCode == Keys.F)
			{
				frmDataSearch frmDataSearch = new frmDataSearch();
				bool flag = false;
				frmDataSearch.strFind = this.sFind;
				// The search dialog is centred on and owned by `m_parent` here, while Ctrl+H uses
				// this form.
				Utilities.SetControlCenter(this.m_parent, frmDataSearch);
				if (frmDataSearch.ShowDialog(this.m_parent) == DialogResult.OK)
				{
					// The search term and each cell are compared as numbers. Text that does not
					// parse matches nothing.
					double num = 0.0;
					bool findParsed = double.TryParse(frmDataSearch.strFind, out num);
					// The break leaves only the column loop, so at most the leftmost matching cell
					// in each row is highlighted: searching 5 in a row holding 5.0 in two columns
					// marks one cell. Highlights are not cleared here, so marks from earlier
					// searches stay black.
					for (int j = 0; j < this.dataGridView1.Rows.Count; j++)
					{
						for (int k = 0; k < this.dataGridView1.ColumnCount; k++)
						{
							if (this.dataGridView1.Rows[j].Cells[k].Value != null)
							{
								double num2 = 0.0;
								if (findParsed && double.TryParse(this.dataGridView1.Rows[j].Cells[k].Value.ToString(), out num2) && num2 == num)
								{
									flag = true;
									this.dataGridView1.Rows[j].Cells[k].Style.BackColor = Color.Black;
									this.dataGridView1.Rows[j].Cells[k].Style.ForeColor = Color.White;
									break;
								}
							}
						}
					}
					if (!flag)
					{
						MessageBox.Show("Search string was not found", EE_Config.ApplicationName());
					}
				}
			}
			if (e.Control && e.KeyCode == Keys.H)
			{
				frmDataSearch frmDataSearch2 = new frmDataSearch();
				frmDataSearch2.strFind = this.sFind;
				string text = "";
				Utilities.SetControlCenter(this, frmDataSearch2);
				if (frmDataSearch2.ShowDialog(this) == DialogResult.OK)
				{
					// The stored term is lowercased and compared with lowercased cell text, so
					// matching ignores case.
					this.sFind = frmDataSearch2.strFind.ToLower();
					if (!string.IsNullOrEmpty(this.sFind))
					{
						for (int l = 0; l < this.dataGridView1.Rows.Count; l++)
						{
							for (int m = 0; m < this.dataGridView1.ColumnCount; m++)
							{
								if (this.dataGridView1.Rows[l].Cells[m].Value != null)
								{
									// The whole cell text is lowercased before replacing, so a
									// changed cell ends up entirely lower case: "Station_A" with
									// "a" replaced by "b" becomes "stbtion_b".
									text = this.dataGridView1.Rows[l].Cells[m].Value.ToString().ToLower();
									if (text.Contains(this.sFind))
									{
										this.dataGridView1.Rows[l].Cells[m].Value = text.Replace(this.sFind, frmDataSearch2.strReplace);
										if (!frmDataSearch2.replaceAll)
										{
											// Without replace-all, the break ends the row after
											// its first changed cell, so one cell per row is
											// replaced.
											break;
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// `dgView_CellEndEdit` is unhooked while styling cells and setting the IsUsed column, so
		/// these writes do not run edit handling. It is hooked again at the end.
		/// </summary>
		private void dgvData_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			this.dataGridView1.CellValueChanged -= this.dgView_CellEndEdit;
			// Rows are matched to stations by index, stopping at the shorter of the grid and
			// `m_model.CalTS`, while the IsUsed value comes from `m_CalTS[i]`.
			for (int i = 0; i < this.dataGridView1.Rows.Count && i < this.m_model.CalTS.Count; i++)
			{
				DataGridViewRow dataGridViewRow = this.dataGridView1.Rows[i];
				DataGridViewCell dataGridViewCell = dataGridViewRow.Cells[StringConstants.GridColumnFileName];
				if (dataGridViewCell.Value != null)
				{
					string path = dataGridViewCell.Value.ToString().ToUpper();
					// A non-empty path that is not the NA marker and does not exist gets a pale
					// red background. Empty, NA or existing paths are set back to white, and cells
					// with a null value keep their current style.
					if (!string.IsNullOrEmpty(path) && path != StringConstants.NAString && !File.Exists(path))
					{
						dataGridViewCell.Style.BackColor = Color.FromArgb(255, 224, 224);
					}
					else
					{
						dataGridViewCell.Style.BackColor = Color.White;
					}
				}
				dataGridViewRow.Cells[StringConstants.GridColumnIsUsed].Value = this.m_CalTS[i].IsUsed;
			}
			this.dataGridView1.CellValueChanged += this.dgView_CellEndEdit;
		}

		/// <summary>
		/// Writes each row's use flag into its station, loads that station's parameters, then
		/// copies the form's checkbox options into `m_calibration` and finishes with
		/// `SetCalibVariables`.
		/// </summary>
		private void SetCalStation(ref System.ComponentModel.BindingList<EVRALIX.EFDC.Station> CalTS)
		{
			this.ckLoadExisting.Visible = false;
			for (int i = 0; i < this.dataGridView1.Rows.Count && i < CalTS.Count; i++)
			{
				DataGridViewRow dataGridViewRow = this.dataGridView1.Rows[i];
				// A station whose X,Y lies outside the model grid is forced to unused in the grid
				// before the flag is read back, so a checked box cannot keep it in use.
				if (!this.m_model.Grid.isInside(CalTS[i].X, CalTS[i].Y))
				{
					dataGridViewRow.Cells[StringConstants.GridColumnIsUsed].Value = false;
				}
				// A null IsUsed cell counts as unused.
				CalTS[i].IsUsed = ((dataGridViewRow.Cells[StringConstants.GridColumnIsUsed].Value == null) ? false : ((bool)dataGridViewRow.Cells[StringConstants.GridColumnIsUsed].Value));
				// `ckLoadExisting` is hidden above, but its checked state is still passed here and
				// stored below.
				EE_Calibration.GetParams(this.m_model, CalTS[i], ComparisonType.TS, CalTS[i].ViewParID, this.ckLoadExisting.Checked);
			}
			// The count shown comes from the form's `m_CalTS`, not the `CalTS` argument.
			this.edSeries.Text = this.m_CalTS.Count.ToString();
			this.m_calibration.ReloadResult = this.ckReload.Checked;
			this.m_calibration.isGenExported = this.ckExport.Checked;
			this.m_calibration.isMultiColumn = this.cbMultiCol.Checked;
			this.m_calibration.isEntireDataSeries = this.ckEntireDataSeries.Checked;
			this.m_calibration.isEntireModelSeries = this.ckEntireModelSeries.Checked;
			this.m_calibration.isLoadExisting = this.ckLoadExisting.Checked;
			this.m_calibration.isUseLayout = this.ckUseLayout.Checked;
			this.SetCalibVariables();
		}

		/// <summary>
		/// The begin time is a number of days after the model's `DateBase`. Text that does not
		/// parse gives 0 and shows `DateBase` itself; "1.5" shows `DateBase` plus 36 hours.
		/// </summary>
		private void textBoxStDate_TextChanged(object sender, EventArgs e)
		{
			double num = 0.0;
			double.TryParse(this.edTBegin.Text, out num);
			this.edTBeginDate.Text = this.m_model.Timing.DateBase.AddDays(num).ToString(StringConstants.FormatDateTime);
		}

		private void textBoxEndDate_TextChanged(object sender, EventArgs e)
		{
			double num = 0.0;
			double.TryParse(this.edTEnd.Text, out num);
			this.edTEndDate.Text = this.m_model.Timing.DateBase.AddDays(num).ToString(StringConstants.FormatDateTime);
		}

		/// <summary>
		/// Passes grid key handling to the shared calibration helper, with null as its last
		/// argument, then refreshes the series count box from `m_CalTS`.
		/// </summary>
		private void dgvData_KeyUp(object sender, KeyEventArgs e)
		{
			DataGrid.dgvDataCalibration_KeyDown(sender, e, this.dataGridView1, null);
			this.edSeries.Text = this.m_CalTS.Count.ToString();
		}

		private void frmCalibTS_HelpRequested(object sender, CancelEventArgs e)
		{
			CommonLib.ShowHelp(this);
		}

		/// <summary>
		/// Opens help for the form and marks the event handled, so no further help processing runs.
		/// </summary>
		private void frmCalibTS_ControlAdded(object sender, HelpEventArgs e)
		{
			CommonLib.ShowHelp(this);
			e.Handled = true;
		}

		private void panelExportLayout_Paint(object sender, PaintEventArgs e)
		{
		}

		private void menuItemCalTSMMATips_Click(object sender, EventArgs e)
		{
			frmReport frmReport = new frmReport("CalTSMMATips");
			frmReport.Size = new System.Drawing.Size(450, 700);
			frmReport.LoadFile(frmReport.DocPath("Help_Calibration_Panel.htm"));
			frmReport.Show();
		}

		/// <summary>
		/// Text that is not an integer shows an error and leaves the list unchanged. The same count
		/// or a negative number does nothing.
		/// </summary>
		private void textBoxNoSeries_Validating(object sender, EventArgs e)
		{
			int num;
			if (!int.TryParse(this.edSeries.Text, out num))
			{
				MessageBox.Show("Unable to parse the integer.", EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			int num2 = 0;
			int num3 = 0;
			num2 = Utilities.ParseInt(this.edSeries.Text, num2, "");
			if (num2 == this.m_CalTS.Count || num2 < 0)
			{
				return;
			}
			// Growing adds TS stations named by list position but numbered from 1: with 3 stations
			// and 5 entered, TS_Series_4 and TS_Series_5 are added with IDs 1 and 2.
			if (num2 > this.m_CalTS.Count)
			{
				num3 = num2 - this.m_CalTS.Count;
				int count = this.m_CalTS.Count;
				int num4 = 0;
				while (num4 < num3)
				{
					EVRALIX.EFDC.Station station = new EVRALIX.EFDC.Station(0);
					station.Type = ComparisonType.TS;
					station.ID = num4 + 1;
					station.Name = "TS_Series_" + (count + num4 + 1).ToString();
					this.m_CalTS.Add(station);
					num4++;
				}
			}
			else
			{
				// Shrinking removes the tail starting at index num2. The cap at Count applies when
				// num2 is 0, which removes every station. With 5 stations and 2 entered, 3 are
				// removed from index 2.
				num3 = ((this.m_CalTS.Count - num2 >= this.m_CalTS.Count) ? this.m_CalTS.Count : (this.m_CalTS.Count - num2));
				List<EVRALIX.EFDC.Station> list2 = this.m_CalTS.ToList<EVRALIX.EFDC.Station>();
				list2.RemoveRange(num2, num3);
				// A new `BindingList` replaces `m_CalTS`, so anything holding the old list object
				// keeps the old contents. `ListToGrid` then rebuilds the grid from the new list.
				this.m_CalTS = new System.ComponentModel.BindingList<EVRALIX.EFDC.Station>(list2);
			}
			this.ListToGrid(this.m_CalTS);
		}

		/// <summary>
		/// The dialog starts on the model's stored `LayoutFile[0]` if that file exists, otherwise
		/// on Layout.xlsx in the folder returned by `CheckFolder`. The picked name is stored in
		/// `m_calibration.LayoutFile[0]`, while the default is read from `m_model.Calibration`.
		/// </summary>
		private void buttonOpenXLS_Click(object sender, EventArgs e)
		{
			try
			{
				string text = FolderEE.CheckFolder(this.m_model.WorkPath, StringConstants.ESTSFolder);
				string text2 = Path.Combine(text, "Layout.xlsx");
				string text3 = this.m_model.Calibration.LayoutFile[0];
				text2 = (File.Exists(text3) ? text3 : text2);
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.FileName = text2;
				openFileDialog.Filter = StringConstants.FilterLayout;
				openFileDialog.InitialDirectory = (File.Exists(text2) ? Path.GetDirectoryName(text2) : text);
				if (openFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					this.m_calibration.LayoutFile[0] = openFileDialog.FileName;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, StringConstants.StrErrorSavingFile, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Works like the first layout button, but for `LayoutFile[1]` and a "Layouts" folder under
		/// the work path.
		/// </summary>
		private void buttonOpenMse_Click(object sender, EventArgs e)
		{
			try
			{
				string text = FolderEE.CheckFolder(this.m_model.WorkPath, "Layouts");
				string text2 = Path.Combine(text, "Layout.xlsx");
				string text3 = this.m_model.Calibration.LayoutFile[1];
				text2 = (File.Exists(text3) ? text3 : text2);
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.FileName = text2;
				openFileDialog.Filter = StringConstants.FilterLayout;
				openFileDialog.InitialDirectory = (File.Exists(text2) ? Path.GetDirectoryName(text2) : text);
				if (openFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					this.m_calibration.LayoutFile[1] = openFileDialog.FileName;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, StringConstants.StrErrorSavingFile, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void checkBoxLayout_CheckedChanged(object sender, EventArgs e)
		{
			this.panelOptions.Visible = this.ckUseLayout.Checked;
		}

		/// <summary>
		/// The begin and end time boxes are disabled when the entire model series is used.
		/// </summary>
		private void checkBoxNewLoadAll_CheckedChanged(object sender, EventArgs e)
		{
			this.edTBegin.Enabled = !this.ckEntireModelSeries.Checked;
			this.edTEnd.Enabled = !this.ckEntireModelSeries.Checked;
		}

		/// <summary>
		/// The duration label and box are shown only while splitting is checked.
		/// </summary>
		private void checkBoxSeriesDroggin_CheckedChanged(object sender, EventArgs e)
		{
			this.label5.Visible = this.ckSplit.Checked;
			this.edDuration.Visible = this.ckSplit.Checked;
		}

		/// <summary>
		/// The multi-column option can be changed only while export is checked.
		/// </summary>
		private void checkBoxGenExcel_CheckedChanged(object sender, EventArgs e)
		{
			this.cbMultiCol.Enabled = this.ckExport.Checked;
		}

		private void checkBoxOldView_CheckedChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The MMA series list is made ready before the editor opens. The editor works on the
		/// shared `TS_General.MMASeries` list, so style edits stay after it closes.
		/// </summary>
		private void menuItemMTS_Click(object sender, EventArgs e)
		{
			this.CheckDataSeires_MMA();
			frmEFDCSeries frmEFDCSeries = new frmEFDCSeries(TS_General.MMASeries, null, false);
			frmEFDCSeries.Text = "Model Series for Station";
			Utilities.SetControlCenter(this, frmEFDCSeries);
			frmEFDCSeries.isCalibrationTool = true;
			frmEFDCSeries.ShowDialog(this);
		}

		/// <summary>
		/// Makes the observation series list ready, then edits the shared `TS_General.DataSeries`
		/// list in a modal dialog.
		/// </summary>
		private void menuItemViewCal_Click(object sender, EventArgs e)
		{
			this.CheckDataSeires();
			frmEFDCSeries frmEFDCSeries = new frmEFDCSeries(TS_General.DataSeries, null, false);
			frmEFDCSeries.Text = "Observation Series for Station";
			Utilities.SetControlCenter(this, frmEFDCSeries);
			frmEFDCSeries.isCalibrationTool = true;
			frmEFDCSeries.ShowDialog(this);
		}

		/// <summary>
		/// Any count other than five clears the list and rebuilds five default series with fixed
		/// colours. A list of exactly five is left as it is, keeping its earlier styles.
		/// </summary>
		private void CheckDataSeires()
		{
			if (TS_General.DataSeries.Count != 5)
			{
				TS_General.DataSeries.Clear();
				EFDCSeries eFDCSeries = new EFDCSeries();
				eFDCSeries.LineStyle.Color = Color.Blue;
				eFDCSeries.Title = "TS 1";
				TS_General.DataSeries.Add(eFDCSeries);
				eFDCSeries = new EFDCSeries();
				eFDCSeries.LineStyle.Color = Color.Red;
				eFDCSeries.Title = "TS 2";
				TS_General.DataSeries.Add(eFDCSeries);
				eFDCSeries = new EFDCSeries();
				eFDCSeries.LineStyle.Color = Color.Cyan;
				eFDCSeries.Title = "TS 3";
				TS_General.DataSeries.Add(eFDCSeries);
				eFDCSeries = new EFDCSeries();
				eFDCSeries.LineStyle.Color = Color.Green;
				eFDCSeries.Title = "TS 4";
				TS_General.DataSeries.Add(eFDCSeries);
				eFDCSeries = new EFDCSeries();
				eFDCSeries.LineStyle.Color = Color.Brown;
				eFDCSeries.Title = "TS 5";
				TS_General.DataSeries.Add(eFDCSeries);
			}
		}

		/// <summary>
		/// Uses the same five-count rule as the observation list. The fourth series is drawn as
		/// symbols only and the others as lines.
		/// </summary>
		private void CheckDataSeires_MMA()
		{
			if (TS_General.MMASeries.Count != 5)
			{
				TS_General.MMASeries.Clear();
				EFDCSeries eFDCSeries = new EFDCSeries();
				eFDCSeries.LineStyle.Color = Color.Blue;
				eFDCSeries.Title = "MTSN1 Model Conc.";
				TS_General.MMASeries.Add(eFDCSeries);
				eFDCSeries = new EFDCSeries();
				eFDCSeries.LineStyle.Color = Color.Green;
				eFDCSeries.Title = "MTSN2 Model Conc.";
				TS_General.MMASeries.Add(eFDCSeries);
				eFDCSeries = new EFDCSeries();
				eFDCSeries.LineStyle.Color = Color.Cyan;
				eFDCSeries.Title = "MTSN3 Model Conc.";
				TS_General.MMASeries.Add(eFDCSeries);
				eFDCSeries = new EFDCSeries();
				eFDCSeries.ShowLine = false;
				eFDCSeries.ShowSymbol = true;
				eFDCSeries.LineStyle.Color = Color.Red;
				eFDCSeries.Title = "MVFS Model Conc.";
				TS_General.MMASeries.Add(eFDCSeries);
				eFDCSeries = new EFDCSeries();
				eFDCSeries.LineStyle.Color = Color.Brown;
				eFDCSeries.Title = "MAFS Model Conc.";
				TS_General.MMASeries.Add(eFDCSeries);
			}
		}

		/// <summary>
		/// Flips the shared apply-style flag and mirrors it in the menu check mark.
		/// </summary>
		private void menuItemApplySeries_Click(object sender, EventArgs e)
		{
			TS_General.isApplyStyle = !TS_General.isApplyStyle;
			this.toolStripMenuItem3.Checked = TS_General.isApplyStyle;
		}

		/// <summary>
		/// Column indexes 1–5, 7 and 8 are checked as float values. When the validation call
		/// returns true, the data error is cancelled.
		/// </summary>
		private void dgvData_DataError(object sender, DataGridViewDataErrorEventArgs e)
		{
			int[] array = new int[]
			{
				1,
				2,
				3,
				4,
				5,
				7,
				8
			};
			if (DataGrid.ValidateNumericDataGridView<float>(this.dataGridView1, e.RowIndex, e.ColumnIndex, array, false))
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Disposes the designer component container only on explicit disposal, then lets the base
		/// form release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
