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
					YigEZNQ3bI.Text = openFileDialog.FileName;
					try
					{
						// FileShare.ReadWrite lets the file be read while another process still
						// holds it open for writing.
						using (StreamReader streamReader = new StreamReader((Stream)new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
						{
							string txt = "";
							InputUtilities.SkipLineComments(streamReader);
							// The title lines the writer puts first are passed over: the first line
							// holding one whole number gives the profile count, the next data line
							// gives the number of time steps, and the third the start and end times.
							string[] fields;
							do fields = Regex.Split(streamReader.ReadLine().Trim(), "\\s+");
							while (fields.Length != 1 || !int.TryParse(fields[0], out iK3YjrulHO));
							int nTimes = InputUtilities.ReadDataLine(streamReader, out fields, out txt);
							int.TryParse(fields[0], out nTimes);
							double headerValue1;
							double headerValue2 = 0.0;
							InputUtilities.ReadDataLine(streamReader, out fields, out txt);
							double.TryParse(fields[0], out headerValue1);
							double.TryParse(fields[1], out headerValue2);
							// The line after the header decides the layout. If it reads "output
							// profiles" (case ignored), the file holds one spatial profile.
							// Otherwise it is a title line followed by one "index cell" line per
							// profile, and the file is per-cell.
							if (streamReader.ReadLine().ToLower() != "output profiles")
							{
								ueuYKk0bYj = true;
								HgvY1SZ87k = new List<int>();
								int cellIndex = 0;
								for (int i = 0; i < iK3YjrulHO; i++)
								{
									fields = Regex.Split(streamReader.ReadLine(), "\\s+");
									int.TryParse(fields[1], out cellIndex);
									HgvY1SZ87k.Add(cellIndex);
								}
							}
							else
							{
								ueuYKk0bYj = false;
							}
							// Per-cell files need one row per profile. The single-profile layout
							// only ever fills row 0.
							if (ueuYKk0bYj)
							{
								ArrayResize.Resize2D(ref eLIYt8Bn6t, iK3YjrulHO, nTimes);
								ArrayResize.Resize2D(ref Ow4YyAwoYN, iK3YjrulHO, nTimes);
								ArrayResize.Resize2D(ref aulYaWy8xd, iK3YjrulHO, nTimes);
							}
							else
							{
								ArrayResize.Resize2D(ref eLIYt8Bn6t, 1, nTimes);
								ArrayResize.Resize2D(ref Ow4YyAwoYN, 1, nTimes);
								ArrayResize.Resize2D(ref aulYaWy8xd, 1, nTimes);
							}
							ArrayResize.Resize1D(ref ViLYW9CfFL, nTimes);
							ArrayResize.Resize1D(ref KxOYrLb5lp, nTimes);
							ArrayResize.Resize1D(ref QbBY3pbFSL, nTimes);
							for (int j = 0; j < nTimes; j++)
							{
								QbBY3pbFSL[j] = 0.0;
							}
							abEY0lrBuP = nTimes;
							// Any time list already held is kept. The model's own result times are
							// used only when none is set.
							if (UwQYwMW70a == null)
							{
								UwQYwMW70a = m_model.Results.Times;
							}
							for (int k = 0; k < iK3YjrulHO; k++)
							{
								if (k == 0)
								{
									// The writer emits "Output Profiles" a second time just before
									// profile 0's rows, so it must be matched here in both
									// layouts.
									if (streamReader.ReadLine() != "Output Profiles")
									{
										MessageBox.Show("Error in HAB File");
										break;
									}
									for (int l = 0; l < nTimes; l++)
									{
										fields = Regex.Split(streamReader.ReadLine(), "\\s+");
										double.TryParse(fields[0], out eLIYt8Bn6t[k][l]);
										double.TryParse(fields[1], out Ow4YyAwoYN[k][l]);
										double.TryParse(fields[2], out aulYaWy8xd[k][l]);
										QbBY3pbFSL[l] = aulYaWy8xd[k][l];
										double.TryParse(fields[3], out KxOYrLb5lp[l]);
										double.TryParse(fields[4], out ViLYW9CfFL[l]);
									}
								}
								else
								{
									// Each later profile is preceded by its cell index plus one,
									// the same 1-based label that create_hab_file writes.
									if (streamReader.ReadLine() != $"{HgvY1SZ87k[k] + 1}")
									{
										MessageBox.Show($"Error in HAB File at habitat index: {HgvY1SZ87k[k]}");
										break;
									}
									for (int m = 0; m < abEY0lrBuP; m++)
									{
										// Per-cell rows carry no time column, so times are copied
										// from profile 0.
										eLIYt8Bn6t[k][m] = eLIYt8Bn6t[0][m];
										fields = Regex.Split(streamReader.ReadLine(), "\\s+");
										double.TryParse(fields[0], out Ow4YyAwoYN[k][m]);
										double.TryParse(fields[1], out aulYaWy8xd[k][m]);
									}
								}
							}
							if (UwQYwMW70a == null)
							{
								ArrayResize.Resize1D(ref UwQYwMW70a, abEY0lrBuP);
								for (int n = 0; n < abEY0lrBuP; n++)
								{
									UwQYwMW70a[n] = eLIYt8Bn6t[0][n];
								}
							}
							// The loaded time list sets the start and end shown for a later
							// calculation.
							tAGYElgR9K = UwQYwMW70a[0];
							B1yYbci9Hr = UwQYwMW70a[UwQYwMW70a.Length - 1];
							MessageBox.Show($"{abEY0lrBuP} of {iK3YjrulHO} Output Profiles Read");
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

		private void btnEditThresholdConcentrations_Click(object sender, EventArgs e)
		{
			frmXYEdit frmXYEdit = new frmXYEdit(m_model, bPm0QkF9XL.Text);
			IScYYW50kJ = frmXYEdit.Data;
			ShowPlot(4);
		}

		private void txtThresholdConcentrations_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				frmXYEdit frmXYEdit = new frmXYEdit(m_model, bPm0QkF9XL.Text);
				frmXYEdit.Text = $"Threshold Values";
				Utilities.SetControlCenter(this, frmXYEdit);
				if (frmXYEdit.ShowDialog() == DialogResult.OK)
				{
					bPm0QkF9XL.Text = frmXYEdit.Result;
				}
				frmXYEdit.Dispose();
			}
		}

		private void btnHabMapOut_Click(object sender, EventArgs e)
		{
			try
			{
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				saveFileDialog.InitialDirectory = Path.Combine(FolderSettings.ModelFolder, "Results");
				saveFileDialog.Filter = "HAB files (*.hab)|*.hab";
				if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
				{
					gqW0fJswZh.Text = saveFileDialog.FileName;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Save Habitat File", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		private void btnHabitatCalc_Click(object sender, EventArgs e)
		{
			// The cancel prompt comes before the empty check. With zero cells, either choice
			// returns without touching any result arrays.
			GetControls();
			ReadControlParameters(zHM52KAUUe.Text);
			iK3YjrulHO = m_model.Grid.LC;
			float[] cellValues = new float[iK3YjrulHO];
			bool[] selected = global::Interpolations.GetCells(m_model.Grid, ref cellValues, m_polygons);
			HgvY1SZ87k = new List<int>();
			for (int i = 0; i < iK3YjrulHO; i++)
			{
				if (selected[i])
				{
					HgvY1SZ87k.Add(i);
				}
			}
			// From here on, iK3YjrulHO counts selected cells rather than grid cells. Index k into
			// HgvY1SZ87k maps a selected cell back to its grid index.
			iK3YjrulHO = HgvY1SZ87k.Count;
			if (MessageBox.Show($"{HgvY1SZ87k.Count} HSC Cells Selected - Click OK to proceed.", "HSC Habitat", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
			{
				return;
			}
			if (iK3YjrulHO < 1)
			{
				return;
			}
			UwQYwMW70a = m_model.Results.Times;
			tAGYElgR9K = Utilities.ParseDbl(z8X5XFQERc.Text, tAGYElgR9K);
			B1yYbci9Hr = Utilities.ParseDbl(cCo5gYTOEa.Text, B1yYbci9Hr);
			int startIndex = m_model.Results.FindTime(UwQYwMW70a, tAGYElgR9K, 1.0);
			// The step count is the distance between the two found time indices. For example,
			// start index 10 and end index 25 give 15 steps, and the step at the end index itself
			// is not included.
			int nSteps = m_model.Results.FindTime(UwQYwMW70a, B1yYbci9Hr, 1.0) - startIndex;
			float[][][] criteria = new float[nSteps][][];
			ArrayResize.Resize1D(ref vvnYsGodls, nSteps);
			ArrayResize.Resize1D(ref ViLYW9CfFL, nSteps);
			ArrayResize.Resize1D(ref KxOYrLb5lp, nSteps);
			ArrayResize.Resize1D(ref PoVYi3NgXc, nSteps);
			ArrayResize.Resize1D(ref c1RYqcC7kr, nSteps);
			ArrayResize.Resize1D(ref QbBY3pbFSL, nSteps);
			ueuYKk0bYj = fSx59TYHFQ.Checked;
			dSoYIM8Mwq = 0;
			double totalArea = 0.0;
			double missingValue = -999.0;
			double[] habitatValues = new double[iK3YjrulHO];
			float[] cellFactors = new float[iK3YjrulHO];
			ArrayResize.Resize2D(ref eLIYt8Bn6t, iK3YjrulHO, nSteps);
			ArrayResize.Resize2D(ref Ow4YyAwoYN, iK3YjrulHO, nSteps);
			ArrayResize.Resize2D(ref aulYaWy8xd, iK3YjrulHO, nSteps);
			m_diag.Text = "Calculating multi-habitat suitability index calculations.";
			q2jE4BpVsG.Maximum = nSteps;
			q2jE4BpVsG.Value = 0;
			m_diag.isWriteLog = false;
			Utilities.isEscape = false;
			for (int j = 0; j < nSteps; j++)
			{
				// Steps past the end of the result times are skipped. Their array slots keep their
				// zero or resized values.
				if (j + startIndex >= UwQYwMW70a.Length)
				{
					continue;
				}
				q2jE4BpVsG.Increment(1);
				int timeIndex = j + startIndex;
				m_diag.Text = $"Simulation day: {UwQYwMW70a[timeIndex]}";
				if (Utilities.AskToESC("Model stopped - Do you want to save an incomplete habitat .hab file?") || Utilities.isEscape)
				{
					// On escape, nSteps shrinks to the steps completed so far. abEY0lrBuP then
					// takes this value, so the file written afterwards holds only finished steps.
					nSteps = j;
					ArrayResize.Resize1D(ref ViLYW9CfFL, nSteps);
					ArrayResize.Resize1D(ref KxOYrLb5lp, nSteps);
					break;
				}
				float[] waterDepth = m_model.Results.GetWaterDepth(UwQYwMW70a[timeIndex], timeIndex, HgvY1SZ87k.ToArray(), false);
				criteria[j] = m_model.HabitatModule.HabitatCriteria_Series(UwQYwMW70a[timeIndex], timeIndex, waterDepth, ref CceYRkRE97, ref habitatValues, ref dSoYIM8Mwq, ref cellFactors, HgvY1SZ87k.ToArray());
				vvnYsGodls[j] = 0.0;
				PoVYi3NgXc[j] = 0.0;
				ViLYW9CfFL[j] = 0.0;
				KxOYrLb5lp[j] = 0.0;
				c1RYqcC7kr[j] = 0.0;
				eLIYt8Bn6t[0][j] = UwQYwMW70a[timeIndex];
				totalArea = 0.0;
				for (int k = 0; k < iK3YjrulHO; k++)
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
					// Cells whose CceYRkRE97 value is exactly zero add nothing to any sum for this
					// step.
					if (CceYRkRE97[k] != 0.0)
					{
						Cell cell = m_model.Grid.Cells[HgvY1SZ87k[k]];
						double area = cell.DX * cell.DY;
						// Each cell's weight is area × depth × factor. For example, DX 100 and DY
						// 50 give area 5000; with depth 2 and factor 1 the weight is 10000.
						double weight = area * waterDepth[k] * cellFactors[k];
						totalArea += area;
						ViLYW9CfFL[j] += area;
						PoVYi3NgXc[j] += weight;
						KxOYrLb5lp[j] += weight;
						// vvnYsGodls collects the weighted sum of habitat values. It becomes a
						// weighted mean once divided by the total weight below.
						vvnYsGodls[j] += habitatValues[k] * weight;
						eLIYt8Bn6t[0][j] = UwQYwMW70a[timeIndex];
						Ow4YyAwoYN[0][j] = vvnYsGodls[j];
						aulYaWy8xd[0][j] += CceYRkRE97[k];
						QbBY3pbFSL[j] += CceYRkRE97[k];
						// Per-cell rows are filled only in per-cell mode. Row 0 always holds the
						// spatial aggregate.
						if (ueuYKk0bYj)
						{
							eLIYt8Bn6t[k][j] = UwQYwMW70a[timeIndex];
							Ow4YyAwoYN[k][j] = habitatValues[k];
							aulYaWy8xd[k][j] = CceYRkRE97[k];
						}
					}
				}
				// With no positive weight, the step is marked -999 instead of being divided by
				// zero.
				if (PoVYi3NgXc[j] > 0.0)
				{
					vvnYsGodls[j] /= PoVYi3NgXc[j];
				}
				else
				{
					vvnYsGodls[j] = missingValue;
				}
				Ow4YyAwoYN[0][j] = vvnYsGodls[j];
				if (totalArea > 0.0)
				{
					c1RYqcC7kr[j] /= totalArea;
				}
				else
				{
					c1RYqcC7kr[j] = missingValue;
				}
				// The divisor is every selected cell, including those skipped for a zero value. So
				// 3 cells with values 0.6, 0.3 and 0 average to 0.3.
				QbBY3pbFSL[j] /= iK3YjrulHO;
				aulYaWy8xd[0][j] = QbBY3pbFSL[j];
			}
			q2jE4BpVsG.Value = nSteps;
			abEY0lrBuP = nSteps;
			m_diag.Text = "Completed the multi-habitat suitability index calculations.";
			create_hab_file();
			ShowPlot(0);
			JoK5neM4vo.Visible = true;
		}

		private void create_hab_file()
		{
			Directory.CreateDirectory(Path.Combine(FolderSettings.ModelFolder, "Results"));
			// The file name comes from HabitatRun, so a new run with the same name overwrites the
			// earlier file.
			string fileName = Path.Combine(FolderSettings.ModelFolder, $"Results\\{modHabitat.HabitatRun}.hab");
			try
			{
				using (StreamWriter streamWriter = new StreamWriter(fileName))
				{
					// These seven text lines come before the profile count that
					// btnFileOpenHabGrd_Click parses as its first data line.
					streamWriter.WriteLine($"EFDC Explorer {m_model.ProjEEVer}");
					streamWriter.WriteLine("Spatial Statistic: 1");
					streamWriter.WriteLine("Habitat Suitability = 2 Or Abitat Rating = 3");
					streamWriter.WriteLine("1 Constant = 1 Timevariable = 2");
					streamWriter.WriteLine("1, base model on Depth Averaged Variable = 2, perform calculation at Every z-Layer = 3");
					streamWriter.WriteLine("No probability habitat time variable = 1 Probability habitat time variable = 2");
					streamWriter.WriteLine($"Current Output File: {modHabitat.HabitatRun}");
					// The profile count is 1 unless per-cell mode is on. The reader uses this
					// count to size its arrays.
					streamWriter.WriteLine((ueuYKk0bYj ? iK3YjrulHO : 1).ToString());
					streamWriter.WriteLine(abEY0lrBuP.ToString());
					streamWriter.WriteLine($"{tAGYElgR9K}  {B1yYbci9Hr}");
					int nProfiles = ueuYKk0bYj ? iK3YjrulHO : 1;
					// The line written next is what the reader tests to tell the per-cell layout
					// from the single-profile one.
					if (ueuYKk0bYj)
					{
						streamWriter.WriteLine("Deciduous Habitat Suitability 7 Attributes for Trapa natans NVS Database");
						for (int i = 0; i < nProfiles; i++)
						{
							streamWriter.WriteLine($"{i}\t{HgvY1SZ87k[i]}");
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
							// Profile 0 always starts with this marker and is the only profile
							// whose rows carry times.
							streamWriter.WriteLine("Output Profiles");
							for (int k = 0; k < abEY0lrBuP; k++)
							{
								streamWriter.WriteLine($"{eLIYt8Bn6t[0][k]}\t{Ow4YyAwoYN[j][k]}\t{QbBY3pbFSL[k]}\t{KxOYrLb5lp[k]}\t{ViLYW9CfFL[k]}");
							}
							continue;
						}
						// The cell label is the grid index plus one. The reader checks for exactly
						// this text.
						streamWriter.WriteLine($"{HgvY1SZ87k[j] + 1}");
						for (int l = 0; l < abEY0lrBuP; l++)
						{
							streamWriter.WriteLine($"{Ow4YyAwoYN[j][l]}\t{aulYaWy8xd[j][l]}");
						}
					}
				}
			}
			catch (Exception ex)
			{
				CommonLib.ShowReadWriteFileError(fileName, ex, true);
			}
			// The status text and file path are set even if writing failed.
			m_diag.Text = "HSC Habitat Map File created.";
			YigEZNQ3bI.Text = fileName;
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
