/*
 * Reads and writes habitat result files (.hab) and computes per-step habitat statistics over cells
 * picked by polygons. The calculation handler selects grid cells and evaluates habitat criteria at
 * each result time in the chosen window. It adds area-, depth- and factor-weighted sums into step
 * and profile arrays, then calls create_hab_file and plots. The open handler parses such a file
 * back into the same form fields, so writer and reader must agree on line and column order. Row 0
 * of each profile array holds the aggregate series; later rows, filled and written only with a
 * complete map, hold one selected cell each.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
	public partial class frmHabitat : Form
	{
		/// <summary>
		/// Fills the form's profile and step arrays from a chosen .hab file laid out as
		/// create_hab_file writes it. Arrays are resized to the file's counts, and m_resultTimes is
		/// kept if it is already set.
		/// </summary>
		private void btnFileOpenHabGrd_Click(object sender, EventArgs e)
		{
			try
			{
				OpenFileDialog openFileDialog = new OpenFileDialog();
				openFileDialog.Title = "Open Habitat File";
				openFileDialog.Filter = "HAB (*.hab)|*.hab";
				openFileDialog.FilterIndex = 1;
				openFileDialog.InitialDirectory = Path.Combine(FolderSettings.ModelFolder, "Results");
				if (openFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					txtHabGrdFile.Text = openFileDialog.FileName;
					try
					{
						using (StreamReader streamReader = new StreamReader(new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
						{
							string txt = "";
							InputUtilities.SkipLineComments(streamReader);
							// The title lines the writer puts first are passed over: the first line
							// holding one whole number gives the profile count, the next data line
							// gives the number of time steps, and the third the start and end times.
							string[] fields;
							do fields = Regex.Split(streamReader.ReadLine().Trim(), "\\s+");
							while (fields.Length != 1 || !int.TryParse(fields[0], out m_nCells));
							// The returned value is replaced by the parse of the line's first
							// field; only fields[0] matters.
							int nTimes = InputUtilities.ReadDataLine(streamReader, out fields, out txt);
							int.TryParse(fields[0], out nTimes);
							double headerValue1;
							double headerValue2 = 0.0;
							// Both time values are parsed, but the map window is later taken from
							// m_resultTimes, not from them.
							InputUtilities.ReadDataLine(streamReader, out fields, out txt);
							double.TryParse(fields[0], out headerValue1);
							double.TryParse(fields[1], out headerValue2);
							// This read consumes a line. With a complete map it is the title line,
							// followed by m_nCells lines of "profile index, grid index", of which
							// the second column is kept. Otherwise it is the first of the two
							// "Output Profiles" lines the writer emits. This test ignores case
							// while the later check does not.
							if (streamReader.ReadLine().ToLower() != "output profiles")
							{
								m_completeMap = true;
								m_cellIndices = new List<int>();
								int cellIndex = 0;
								for (int i = 0; i < m_nCells; i++)
								{
									fields = Regex.Split(streamReader.ReadLine(), "\\s+");
									int.TryParse(fields[1], out cellIndex);
									m_cellIndices.Add(cellIndex);
								}
							}
							else
							{
								m_completeMap = false;
							}
							if (m_completeMap)
							{
								// A complete map gives one row per profile; otherwise a single
								// aggregate row.
								ArrayResize.Resize2D(ref m_profileTimes, m_nCells, nTimes);
								ArrayResize.Resize2D(ref m_profileValues, m_nCells, nTimes);
								ArrayResize.Resize2D(ref m_profileCriteria, m_nCells, nTimes);
							}
							else
							{
								ArrayResize.Resize2D(ref m_profileTimes, 1, nTimes);
								ArrayResize.Resize2D(ref m_profileValues, 1, nTimes);
								ArrayResize.Resize2D(ref m_profileCriteria, 1, nTimes);
							}
							ArrayResize.Resize1D(ref m_stepArea, nTimes);
							ArrayResize.Resize1D(ref m_stepVolume, nTimes);
							ArrayResize.Resize1D(ref m_stepMeanCriteria, nTimes);
							for (int j = 0; j < nTimes; j++)
							{
								m_stepMeanCriteria[j] = 0.0;
							}
							m_nSteps = nTimes;
							if (m_resultTimes == null)
							{
								m_resultTimes = m_model.Results.Times;
							}
							// Row 0 gets the five-column aggregate series. Each later row is
							// introduced by its grid index plus one and has two columns, value and
							// criterion, with times copied from row 0. A mismatched header line
							// shows a message and stops reading rows, but the rest of the method
							// still runs.
							for (int k = 0; k < m_nCells; k++)
							{
								if (k == 0)
								{
									if (streamReader.ReadLine() != "Output Profiles")
									{
										MessageBox.Show("Error in HAB File");
										break;
									}
									for (int l = 0; l < nTimes; l++)
									{
										fields = Regex.Split(streamReader.ReadLine(), "\\s+");
										double.TryParse(fields[0], out m_profileTimes[k][l]);
										double.TryParse(fields[1], out m_profileValues[k][l]);
										double.TryParse(fields[2], out m_profileCriteria[k][l]);
										// For row 0 the third column is taken as the step's mean
										// criterion, as the writer put it there.
										m_stepMeanCriteria[l] = m_profileCriteria[k][l];
										double.TryParse(fields[3], out m_stepVolume[l]);
										double.TryParse(fields[4], out m_stepArea[l]);
									}
								}
								else
								{
									if (streamReader.ReadLine() != $"{m_cellIndices[k] + 1}")
									{
										MessageBox.Show($"Error in HAB File at habitat index: {m_cellIndices[k]}");
										break;
									}
									for (int m = 0; m < m_nSteps; m++)
									{
										m_profileTimes[k][m] = m_profileTimes[0][m];
										fields = Regex.Split(streamReader.ReadLine(), "\\s+");
										double.TryParse(fields[0], out m_profileValues[k][m]);
										double.TryParse(fields[1], out m_profileCriteria[k][m]);
									}
								}
							}
							// Only when the model has no result times are they rebuilt from the
							// file's row 0 times.
							if (m_resultTimes == null)
							{
								ArrayResize.Resize1D(ref m_resultTimes, m_nSteps);
								for (int n = 0; n < m_nSteps; n++)
								{
									m_resultTimes[n] = m_profileTimes[0][n];
								}
							}
							m_mapStartTime = m_resultTimes[0];
							m_mapEndTime = m_resultTimes[m_resultTimes.Length - 1];
							// Example: a file with 24 steps and 5 profiles reports "24 of 5 Output
							// Profiles Read".
							MessageBox.Show($"{m_nSteps} of {m_nCells} Output Profiles Read");
							FolderSettings.SetWorkingFolder(Path.GetDirectoryName(openFileDialog.FileName));
						}
					}
					catch (Exception readError)
					{
						CommonLib.ShowReadWriteFileError(openFileDialog.FileName, readError, true);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "HAB File open", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// The editor is built from the text box contents and its Data read at once, without
		/// showing it, then plot 4 is drawn.
		/// </summary>
		private void btnEditThresholdConcentrations_Click(object sender, EventArgs e)
		{
			frmXYEdit frmXYEdit = new frmXYEdit(m_model, txtThresholdConcentrations.Text);
			m_thresholdPoints = frmXYEdit.Data;
			ShowPlot(4);
		}

		/// <summary>
		/// Enter opens the same editor as a centered modal dialog; only OK copies its Result back,
		/// and the dialog is disposed either way.
		/// </summary>
		private void txtThresholdConcentrations_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				frmXYEdit frmXYEdit = new frmXYEdit(m_model, txtThresholdConcentrations.Text);
				frmXYEdit.Text = $"Threshold Values";
				Utilities.SetControlCenter(this, frmXYEdit);
				if (frmXYEdit.ShowDialog() == DialogResult.OK)
				{
					txtThresholdConcentrations.Text = frmXYEdit.Result;
				}
				frmXYEdit.Dispose();
			}
		}

		/// <summary>
		/// Only the chosen path is stored in the text box; nothing is written here.
		/// </summary>
		private void btnHabMapOut_Click(object sender, EventArgs e)
		{
			try
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.InitialDirectory = Path.Combine(FolderSettings.ModelFolder, "Results");
				saveFileDialog.Filter = "HAB files (*.hab)|*.hab";
				if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					txtHabMapOutFile.Text = saveFileDialog.FileName;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Save Habitat File", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		/// <summary>
		/// Runs the habitat calculation over cells inside m_polygons for result times between map
		/// start and end, then writes the file and plots. m_cellIndices and m_nCells must be set
		/// before the arrays sized by m_nCells are allocated.
		/// </summary>
		private void btnHabitatCalc_Click(object sender, EventArgs e)
		{
			GetControls();
			ReadControlParameters(txtCritSubdomain.Text);
			m_nCells = m_model.Grid.LC;
			float[] cellValues = new float[m_nCells];
			// GetCells returns one flag per grid cell; selected grid indices are collected in
			// ascending order.
			bool[] selected = global::Interpolations.GetCells(m_model.Grid, ref cellValues, m_polygons);
			m_cellIndices = new List<int>();
			for (int i = 0; i < m_nCells; i++)
			{
				if (selected[i])
				{
					m_cellIndices.Add(i);
				}
			}
			// From here on, m_nCells counts selected cells rather than grid cells. Index k into
			// m_cellIndices maps a selected cell back to its grid index.
			m_nCells = m_cellIndices.Count;
			// Cancel here leaves m_cellIndices and m_nCells already replaced by the new selection.
			if (MessageBox.Show($"{m_cellIndices.Count} HSC Cells Selected - Click OK to proceed.", "HSC Habitat", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
			{
				return;
			}
			if (m_nCells < 1)
			{
				return;
			}
			m_resultTimes = m_model.Results.Times;
			m_mapStartTime = Utilities.ParseDbl(txtMapStart.Text, m_mapStartTime);
			m_mapEndTime = Utilities.ParseDbl(txtMapEnd.Text, m_mapEndTime);
			// nSteps is the difference of the two found indices: start index 10 and end index 34
			// give 24 steps beginning at result index 10, so the end time's own step is not
			// included.
			int startIndex = m_model.Results.FindTime(m_resultTimes, m_mapStartTime, 1.0);
			int nSteps = m_model.Results.FindTime(m_resultTimes, m_mapEndTime, 1.0) - startIndex;
			float[][][] criteria = new float[nSteps][][];
			ArrayResize.Resize1D(ref m_stepHabitatMean, nSteps);
			ArrayResize.Resize1D(ref m_stepArea, nSteps);
			ArrayResize.Resize1D(ref m_stepVolume, nSteps);
			ArrayResize.Resize1D(ref m_stepWeight, nSteps);
			ArrayResize.Resize1D(ref c1RYqcC7kr, nSteps);
			ArrayResize.Resize1D(ref m_stepMeanCriteria, nSteps);
			m_completeMap = chkCompleteMap.Checked;
			m_criterionIndex = 0;
			double totalArea = 0.0;
			double missingValue = -999.0;
			double[] habitatValues = new double[m_nCells];
			float[] cellFactors = new float[m_nCells];
			ArrayResize.Resize2D(ref m_profileTimes, m_nCells, nSteps);
			ArrayResize.Resize2D(ref m_profileValues, m_nCells, nSteps);
			ArrayResize.Resize2D(ref m_profileCriteria, m_nCells, nSteps);
			m_diag.Text = "Calculating multi-habitat suitability index calculations.";
			progHabitatCalc.Maximum = nSteps;
			progHabitatCalc.Value = 0;
			m_diag.isWriteLog = false;
			Utilities.isEscape = false;
			for (int j = 0; j < nSteps; j++)
			{
				// Steps past the end of the result times are skipped without being computed.
				if (j + startIndex >= m_resultTimes.Length)
				{
					continue;
				}
				progHabitatCalc.Increment(1);
				int timeIndex = j + startIndex;
				m_diag.Text = $"Simulation day: {m_resultTimes[timeIndex]}";
				if (Utilities.AskToESC("Model stopped - Do you want to save an incomplete habitat .hab file?") || Utilities.isEscape)
				{
					// On escape, nSteps shrinks to the steps completed so far. m_nSteps then
					// takes this value, so the file written afterwards holds only finished steps.
					nSteps = j;
					ArrayResize.Resize1D(ref m_stepArea, nSteps);
					ArrayResize.Resize1D(ref m_stepVolume, nSteps);
					break;
				}
				// Depth is fetched only for the selected cells, so waterDepth[k] lines up with
				// m_cellIndices[k]. The criteria call gets the same index array and returns one
				// array per habitat, indexed by selected cell; the cell loop reads m_cellCriteria,
				// habitatValues and cellFactors by that same index.
				float[] waterDepth = m_model.Results.GetWaterDepth(m_resultTimes[timeIndex], timeIndex, m_cellIndices.ToArray(), false);
				criteria[j] = m_model.HabitatModule.HabitatCriteria_Series(m_resultTimes[timeIndex], timeIndex, waterDepth, ref m_cellCriteria, ref habitatValues, ref m_criterionIndex, ref cellFactors, m_cellIndices.ToArray());
				// Per-step accumulators are cleared before the cell loop adds to them.
				m_stepHabitatMean[j] = 0.0;
				m_stepWeight[j] = 0.0;
				m_stepArea[j] = 0.0;
				m_stepVolume[j] = 0.0;
				c1RYqcC7kr[j] = 0.0;
				m_profileTimes[0][j] = m_resultTimes[timeIndex];
				totalArea = 0.0;
				for (int k = 0; k < m_nCells; k++)
				{
					double product = 1.0;
					for (int l = 0; l < modHabitat.nHab; l++)
					{
						_ = modHabitat.HabitatCriteria[l];
						if (criteria[j][l] != null && !float.IsNaN(criteria[j][l][k]))
						{
							product *= criteria[j][l][k];
						}
					}
					// Cells whose m_cellCriteria value is exactly zero add nothing to any sum for this
					// step.
					if (m_cellCriteria[k] != 0.0)
					{
						Cell cell = m_model.Grid.Cells[m_cellIndices[k]];
						// Example: a cell with DX 10 and DY 20 has area 200; with depth 1.5 and
						// factor 0.5 its weight is 150, and a habitat value of 0.8 adds 120.
						// Alone, that cell gives a step mean of 120 / 150 = 0.8. Volume gets the
						// same weight as m_stepWeight.
						double area = cell.DX * cell.DY;
						double weight = area * waterDepth[k] * cellFactors[k];
						totalArea += area;
						m_stepArea[j] += area;
						m_stepWeight[j] += weight;
						m_stepVolume[j] += weight;
						// m_stepHabitatMean collects the weighted sum of habitat values. It becomes a
						// weighted mean once divided by the total weight below.
						m_stepHabitatMean[j] += habitatValues[k] * weight;
						m_profileTimes[0][j] = m_resultTimes[timeIndex];
						m_profileValues[0][j] = m_stepHabitatMean[j];
						m_profileCriteria[0][j] += m_cellCriteria[k];
						m_stepMeanCriteria[j] += m_cellCriteria[k];
						// Per-cell rows are filled only for a complete map; row 0 is overwritten
						// with the aggregate after the cell loop.
						if (m_completeMap)
						{
							m_profileTimes[k][j] = m_resultTimes[timeIndex];
							m_profileValues[k][j] = habitatValues[k];
							m_profileCriteria[k][j] = m_cellCriteria[k];
						}
					}
				}
				// A step with no positive weight, for example all counted cells at zero depth, is
				// marked with -999.
				if (m_stepWeight[j] > 0.0)
				{
					m_stepHabitatMean[j] /= m_stepWeight[j];
				}
				else
				{
					m_stepHabitatMean[j] = missingValue;
				}
				m_profileValues[0][j] = m_stepHabitatMean[j];
				if (totalArea > 0.0)
				{
					c1RYqcC7kr[j] /= totalArea;
				}
				else
				{
					c1RYqcC7kr[j] = missingValue;
				}
				// The criterion sum is divided by every selected cell, not only the counted ones:
				// criteria 1, 0, 0.5 and 0.5 over four cells give 2 / 4 = 0.5.
				m_stepMeanCriteria[j] /= m_nCells;
				m_profileCriteria[0][j] = m_stepMeanCriteria[j];
			}
			// After an escape nSteps is the completed count, so m_nSteps limits what
			// create_hab_file writes.
			progHabitatCalc.Value = nSteps;
			m_nSteps = nSteps;
			m_diag.Text = "Completed the multi-habitat suitability index calculations.";
			create_hab_file();
			ShowPlot(0);
			grpCriteria.Visible = true;
		}

		/// <summary>
		/// Writes the form's current results to Results\&lt;HabitatRun&gt;.hab under the model
		/// folder. The header is seven title lines, then the profile count (m_nCells with a
		/// complete map, else 1), m_nSteps, and the map start and end times. The open handler skips
		/// the title lines and reads these values in this order.
		/// </summary>
		private void create_hab_file()
		{
			Directory.CreateDirectory(Path.Combine(FolderSettings.ModelFolder, "Results"));
			string fileName = Path.Combine(FolderSettings.ModelFolder, $"Results\\{modHabitat.HabitatRun}.hab");
			try
			{
				using (StreamWriter streamWriter = new StreamWriter(fileName))
				{
					streamWriter.WriteLine($"EFDC Explorer {m_model.ProjEEVer}");
					streamWriter.WriteLine("Spatial Statistic: 1");
					streamWriter.WriteLine("Habitat Suitability = 2 Or Abitat Rating = 3");
					streamWriter.WriteLine("1 Constant = 1 Timevariable = 2");
					streamWriter.WriteLine("1, base model on Depth Averaged Variable = 2, perform calculation at Every z-Layer = 3");
					streamWriter.WriteLine("No probability habitat time variable = 1 Probability habitat time variable = 2");
					streamWriter.WriteLine($"Current Output File: {modHabitat.HabitatRun}");
					streamWriter.WriteLine((m_completeMap ? m_nCells : 1).ToString());
					streamWriter.WriteLine(m_nSteps.ToString());
					streamWriter.WriteLine($"{m_mapStartTime}  {m_mapEndTime}");
					// Without a complete map "Output Profiles" is written twice, here and before
					// row 0. The reader consumes one line when testing for the index list and
					// another before the aggregate rows.
					int nProfiles = m_completeMap ? m_nCells : 1;
					if (m_completeMap)
					{
						streamWriter.WriteLine("Deciduous Habitat Suitability 7 Attributes for Trapa natans NVS Database");
						// Each index line is "profile index, tab, grid index"; the reader keeps
						// the second column.
						for (int i = 0; i < nProfiles; i++)
						{
							streamWriter.WriteLine($"{i}\t{m_cellIndices[i]}");
						}
					}
					else
					{
						streamWriter.WriteLine("Output Profiles");
					}
					for (int j = 0; j < nProfiles; j++)
					{
						if (j == 0)
						{
							streamWriter.WriteLine("Output Profiles");
							for (int k = 0; k < m_nSteps; k++)
							{
								// Column order is time, mean habitat value, mean criterion,
								// volume, area, matching the reader's parse order.
								streamWriter.WriteLine($"{m_profileTimes[0][k]}\t{m_profileValues[j][k]}\t{m_stepMeanCriteria[k]}\t{m_stepVolume[k]}\t{m_stepArea[k]}");
							}
							continue;
						}
						// Per-cell blocks are keyed by grid index plus one, which the reader
						// checks against its own index list.
						streamWriter.WriteLine($"{m_cellIndices[j] + 1}");
						for (int l = 0; l < m_nSteps; l++)
						{
							streamWriter.WriteLine($"{m_profileValues[j][l]}\t{m_profileCriteria[j][l]}");
						}
					}
				}
			}
			catch (Exception ex)
			{
				CommonLib.ShowReadWriteFileError(fileName, ex, true);
			}
			// These lines also run after the catch, so the text box gets the path even when
			// writing failed.
			m_diag.Text = "HSC Habitat Map File created.";
			txtHabGrdFile.Text = fileName;
		}

		private void btnPlotHabitatGrd_Click(object sender, EventArgs e)
		{
			ShowPlot(6);
		}

		private void lblUpdatePlot_Click(object sender, EventArgs e)
		{
			ShowPlot(1);
		}

		protected override void Dispose(bool disposing)
		{
			// components is released only on an explicit dispose, never from a finalizer call.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
