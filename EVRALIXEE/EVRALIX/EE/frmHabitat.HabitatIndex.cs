/*
 * Collects the habitat suitability settings from the form and runs a habitat suitability index
 * over a time span of model results. OnOkClick reads up to five criterion rows (curve points,
 * layer range, display flag) and the run settings into modHabitat. HSISetV2_Click calls OnOkClick
 * and ReadControlParameters, then multiplies the criterion values per selected cell and time step
 * into area, volume, velocity and average index series. Write_HSI_File saves those series.
 * RunSeries_Click interpolates habitat values onto cells and can write them to the file that
 * HSISetV2_Click later loads from txtHabIndexFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;



using EVRALIX;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
	public partial class frmHabitat : System.Windows.Forms.Form
	{
		private void OnOkClick()
		{
			// habitat and modHabitat refer to the same object, so changes made through either name
			// show up in the other.
			HabitatModule habitat = modHabitat;
			HSCType hsc = new HSCType();
			int nHab = 0;
			modHabitat.HabitatRun = txtHabTitle.Text;

			// The first pass only counts the criteria that are enabled and set, skipping gaps as
			// the second pass does, so that HabHSC can be sized before it is filled.
			for (int n = 0; n < 5; n++)
			{
				ComboBox cbo = this.Controls.Find(string.Format("cboHSC{0}", n + 1), true).FirstOrDefault() as ComboBox;
				if (!cbo.Enabled || cbo.SelectedIndex == 0) continue;
				nHab++;
			}
			EVRALIX.ArrayResize.Resize1D<HSCType>(ref habitat.HabHSC, nHab);

			nHab = 0;
			// Like the count loop, this loop skips a gap, so nHab stays within the array size set
			// above.
			for (int n = 0; n < 5; n++)
			{
				ComboBox cbo = this.Controls.Find(string.Format("cboHSC{0}", n + 1), true).FirstOrDefault() as ComboBox;
				if (cbo.Enabled && cbo.SelectedIndex != 0)
				{
					// The existing HSCType in the slot is reused if present; a new one is created
					// only for an empty slot.
					hsc = habitat.HabHSC[nHab++];
					if (hsc == null)
					{
						hsc = new HSCType();
						habitat.HabHSC[nHab - 1] = hsc;
					}
					hsc.Desc = cbo.Text;
					hsc.iParam = cbo.SelectedIndex;
					UpdateParams(hsc);
					habitat.UpdateParam(hsc);

					// Curve text is read as "x,y" pairs separated by semicolons, e.g.
					// "0,0;1,0.5;2,1" gives three points.
					string[] points = (this.Controls.Find(string.Format("txtHSCCurve{0}", n + 1), true).FirstOrDefault() as TextBox).Text.Split(';');
					hsc.HSC = new TimeSeriesData();
					double xVal = 0;
					double yVal = 0;
					for (int p = 0; p < points.Length; p++)
					{
						string[] xy = points[p].Split(',');
						// A failed TryParse sets the value to 0. A pair with no comma keeps the y
						// value from the previous pair.
						double.TryParse(xy[0], out xVal);
						if (xy.Length > 1)
							double.TryParse(xy[1], out yVal);
						hsc.HSC.AddPoint(xVal, yVal);
					}

					int.TryParse((this.Controls.Find(string.Format("txtHSCLayers{0}", n + 1), true).FirstOrDefault() as TextBox).Text, out hsc.Layer);
					CheckBox chkShow = this.Controls.Find(string.Format("chkHSCShow{0}", n + 1), true).FirstOrDefault() as CheckBox;
					hsc.ShowValues = chkShow.Checked;

					TextBox txtLayers = this.Controls.Find(string.Format("txtHSCLayers{0}", n + 1), true).FirstOrDefault() as TextBox;
					// Layer text is encoded in hsc.Layer: "a-b" gives -2, "a:b" gives -1, "0"
					// means all layers, and a positive n means that single layer. A separator in
					// the first position does not count, because IndexOf must be greater than 0.
					if (txtLayers.Text.IndexOf('-') > 0 || txtLayers.Text.IndexOf(':') > 0)
					{
						if (txtLayers.Text.IndexOf('-') > 0)
						{
							string[] range = txtLayers.Text.Split('-');
							int.TryParse(range[0], out hsc.KMin);
							int.TryParse(range[1], out hsc.KMax);
							hsc.Layer = -2;
						}
						else
						{
							string[] range = txtLayers.Text.Split(':');
							int.TryParse(range[0], out hsc.KMin);
							int.TryParse(range[1], out hsc.KMax);
							hsc.Layer = -1;
						}
						// Bounds are put in order, so "5:2" becomes KMin 2, KMax 5.
						if (hsc.KMax < hsc.KMin)
						{
							int tmp = hsc.KMax;
							hsc.KMax = hsc.KMin;
							hsc.KMin = tmp;
						}
						// Only KMax is checked against the layer count KC. A KMin below 1 is not
						// rejected here.
						if (hsc.KMax < 1 || hsc.KMax > m_model.Grid.KC)
						{
							MessageBox.Show("Layer specification is out of range.", EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							// Returning here leaves TVSQ, start, end, file names and nHab as they
							// were before this call.
							return;
						}
					}
					else
					{
						int.TryParse((this.Controls.Find(string.Format("txtHSCLayers{0}", n + 1), true).FirstOrDefault() as TextBox).Text, out hsc.Layer);
						if (hsc.Layer == 0)
						{
							// Layer 0 covers every layer from 1 through KC.
							hsc.KMax = m_model.Grid.KC;
							hsc.KMin = 1;
						}
						else if (hsc.Layer >= 0 && hsc.Layer <= m_model.Grid.KC)
						{
							hsc.KMin = hsc.Layer;
							hsc.KMax = hsc.Layer;
						}
						else
						{
							MessageBox.Show("Layer specification is out of range.", EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							return;
						}
					}
				}
			}

			// Time-variable series text uses the same "t,v;t,v" layout as the curves. TVSQ is
			// replaced only when the box is not empty.
			string[] pairs = txtTVS.Text.Split(';');
			if (txtTVS.Text != "")
			{
				habitat.TVSQ = new TimeSeriesData();
				for (int y = 0; y < pairs.Length; y++)
				{
					if (pairs[y] != null)
					{
						string[] parts = pairs[y].Split(',');
						double t, v;
						double.TryParse(parts[0], out t);
						double.TryParse(parts[1], out v);
						habitat.TVSQ.AddPoint(t, v);
					}
				}
			}
			double.TryParse(txtHabStart.Text, out habitat.HabStart);
			double.TryParse(txtHabEnd.Text, out habitat.HabEnd);
			habitat.HabitatRun = txtHabTitle.Text;
			habitat.HabitatSubDomainFile = txtHabSubdomain.Text;
			habitat.HSCIndexFile = txtHabIndexFile.Text;
			habitat.HabRAvg = cboHabAvg.SelectedIndex;
			// nHab now holds the number of criteria that were filled. Later code loops over HabHSC
			// up to this count.
			habitat.nHab = nHab;
		}

		private void HSISetV2_Click(object sender, EventArgs e)
		{
			OnOkClick();
			// The sub-domain polygons must be loaded before GetCells, since GetCells selects cells
			// using m_polygons.
			ReadControlParameters(txtHabSubdomain.Text);

			// Max_Layer first holds the cell count LC for sizing, then is reset below to the
			// number of selected cells. Later loops and the VALUES header use that second value.
			Max_Layer = m_model.Grid.LC;
			var Active = new float[Max_Layer];
			var Cells = global::Interpolations.GetCells(m_model.Grid, ref Active, m_polygons);

			List<int> xCells = new List<int>();
			for (int n2 = 0; n2 < Max_Layer; n2++)
			{
				if (Cells[n2]) xCells.Add(n2);
			}
			Max_Layer = xCells.Count;
			HSITimes = m_model.Results.Times;
			if (HSITimes == null) return;

			HSIStartTime = EVRALIX.Utilities.ParseDbl(txtHabStart.Text, HSIStartTime, "");
			HSIEndTime = EVRALIX.Utilities.ParseDbl(txtHabEnd.Text, HSIEndTime, "");
			// TS_Count includes both ends. For example, if the start maps to index 3 and the end
			// to index 7, five steps are processed.
			int TS_Begin = m_model.Results.FindTime(HSITimes, HSIStartTime, 1.0);
			int TS_Count = m_model.Results.FindTime(HSITimes, HSIEndTime, 1.0) - TS_Begin + 1;
			float[][][] VHSI = new float[TS_Count][][];

			EVRALIX.ArrayResize.Resize1D<double>(ref HSIAreaIndex, TS_Count);
			EVRALIX.ArrayResize.Resize1D<double>(ref HSIVolume, TS_Count);
			EVRALIX.ArrayResize.Resize1D<double>(ref HSIVelocity, TS_Count);
			EVRALIX.ArrayResize.Resize1D<double>(ref HSIVolumeIndex, TS_Count);
			EVRALIX.ArrayResize.Resize1D<double>(ref HSIAvgIndex, TS_Count);

			float Factor = 1.0f; //Scale Qty
			iRecords = 0;
			double total_area = 0;
			// -999 is written in place of velocity or average index when a step has no volume or
			// no area.
			double NaNVal = -999;
			double Area = 0;
			double avgIndex = 0;
			double[] Velocities = new double[Max_Layer];

			var AskToOper = System.Windows.Forms.MessageBox.Show(string.Format("You are about to run a HSI operation for {0} active cells", xCells.Count), "Confirm Calculation?", MessageBoxButtons.OKCancel);
			if (AskToOper == DialogResult.Cancel)
			{
				return;
			}
			m_diag.Text = "Using Time Series, please wait";

			Progbar1.Maximum = TS_Count;
			Progbar1.Value = 0;

			// Loads the interpolated index values into Interps. HSC_Series then receives them by
			// reference at every time step.
			m_model.HabitatModule.LoadChanelIdx(txtHabIndexFile.Text, ref Interps);
			var outWS = m_model.Results.OutputWS;
			outWS.Open(false);
			EVRALIX.Utilities.isEscape = false;
			for (int i = 0; i < TS_Count; i++)
			{
				Progbar1.Increment(1);
				int TS_i = i + TS_Begin;
				m_diag.Text = string.Format("Wanting Depth for {0}", HSITimes[TS_i]);
				if (EVRALIX.Utilities.AskToESC("Run Habitat?") || EVRALIX.Utilities.isEscape)
				{
					// On escape, only the i steps already finished are kept, and every result
					// array is cut down to that length.
					TS_Count = i;

					EVRALIX.ArrayResize.Resize1D<double>(ref HSIAreaIndex, TS_Count);
					EVRALIX.ArrayResize.Resize1D<double>(ref HSIVolume, TS_Count);
					EVRALIX.ArrayResize.Resize1D<double>(ref HSIVelocity, TS_Count);
					EVRALIX.ArrayResize.Resize1D<double>(ref HSIVolumeIndex, TS_Count);
					EVRALIX.ArrayResize.Resize1D<double>(ref HSIAvgIndex, TS_Count);
					break;
				}
				// WD and Velocities are indexed by position in xCells, not by grid cell number.
				var WD = m_model.Results.GetWaterDepth(HSITimes[TS_i], TS_i, xCells.ToArray(),false);
				VHSI[i] = m_model.HabitatModule.HSC_Series(HSITimes[TS_i], TS_i, WD, ref VDataCell, ref Interps, ref Velocities, ref iRecords, xCells.ToArray());
				HSIAreaIndex[i] = 0;
				HSIVolumeIndex[i] = 0;
				HSIVolume[i] = 0;
				HSIVelocity[i] = 0;
				HSIAvgIndex[i] = 0;
				total_area = 0;
				for (int j = 0; j < Max_Layer; j++)
				{
					// The cell index is the product of all criterion values that are present and
					// not NaN. For example, 0.8 and 0.5 give 0.4. If no criterion has a value, the
					// index stays 1.
					avgIndex = 1;
					for (int k = 0; k < modHabitat.nHab; k++)
					{
						HSCType task = modHabitat.HabHSC[k];
						if (VHSI[i][k] != null && !float.IsNaN(VHSI[i][k][j]))
						{
							avgIndex *= VHSI[i][k][j];
						}
						// Factor is overwritten for each criterion, so the last criterion's layer
						// decides it. Negative layer codes leave the previous Factor in place.
						if (task.Layer == 0)
						{
							Factor = 1.0f;
						}
						else if (task.Layer > 0)
						{
							Factor = m_model.Grid.DZCK(j, task.Layer - 1, 1.0f);
						}
					}
					EVRALIX.EFDC.Cell cell = m_model.Grid.Cells[xCells[j]];
					Area = cell.DX * cell.DY;
					// Cell volume is plan area times water depth times Factor.
					double volume = Area * WD[j] * Factor;
					total_area += Area;
					HSIAreaIndex[i] += Area * avgIndex;
					HSIVolume[i] += volume;
					HSIVolumeIndex[i] += volume * avgIndex;
					if (!double.IsNaN(Velocities[j]))
					{
						HSIVelocity[i] += Velocities[j] * volume;
					}
				}
				if (HSIVolume[i] > 0)
				{
					// Velocity becomes a volume-weighted mean. For example, speeds 1 and 3 over
					// volumes 100 and 300 give 2.5.
					HSIVelocity[i] = HSIVelocity[i] / HSIVolume[i];
				}
				else
				{
					HSIVelocity[i] = NaNVal;
				}
				if (total_area > 0)
				{
					// Average index is weighted by area. For example, two cells of area 100 with
					// indices 0.4 and 0.6 give an area index of 100 and an average of 0.5.
					HSIAvgIndex[i] = HSIAreaIndex[i] / total_area;
				}
				else
				{
					HSIAvgIndex[i] = NaNVal;
				}
			}
			outWS.Close();
			m_diag.Text = "";
			Progbar1.Value = TS_Count;
			HSISeriesCnt = TS_Count;
			// total_area holds only the last processed step's sum, because it is reset at the
			// start of every step.
			Write_HSI_File(total_area);
			HSIChart.Visible = true;
		}

		private void Write_HSI_File(double area)
		{
			m_diag.Text = "";
			// The output name comes from the run title and is placed in the model folder with the
			// .hsi extension.
			string filepath = System.IO.Path.Combine(FolderSettings.ModelFolder, String.Format("{0}.hsi", modHabitat.HabitatRun));
			try
			{
				using (System.IO.StreamWriter writer = new System.IO.StreamWriter(filepath))
				{
					writer.WriteLine(String.Format("??EEVER={0}", m_model.ProjEEVer));
					writer.WriteLine("??Format 0, Habetat Module till version N.N.N" );
					writer.WriteLine("??Format 1, Added OMAR and Limiting modes and array interpolation parameters");
					writer.WriteLine("??Format 3, Read from external file to memory");
					writer.WriteLine("??Format 4, Modified exchange rates for deep channel options");
					writer.WriteLine("??Format 5, Add velocity and time weighted index averaging and multiple study areas.");
					writer.WriteLine("??Format 7, outputs (scaled index)*area");
					writer.WriteLine("??Format 8, add time variable value to output.");
					writer.WriteLine("??Format 9, add (avg index)*volume as output");
					// After the '??' comment lines, the header records the run title, selected
					// cell count, area, number of steps and time span.
					writer.WriteLine(String.Format("?={0}", modHabitat.HabitatRun));
					writer.WriteLine(String.Format("VALUES:{0}", Max_Layer));
					writer.WriteLine(String.Format("TOTALAREA:{0}", area));
					writer.WriteLine(String.Format("HABEND:{0}", HSISeriesCnt));
					writer.WriteLine(String.Format("? {0:G}-{1:G}", HSIStartTime, HSIEndTime));
					for (int tidx = 0; tidx < HSISeriesCnt; tidx++)
					{
						// Each row holds the HSITimes entry at the same index, then velocity,
						// average index, volume index and area index, all with five decimals.
						writer.WriteLine("{0:F5},{1:F5},{2:F5},{3:F5},{4:F5}", HSITimes[tidx], HSIVelocity[tidx], HSIAvgIndex[tidx], HSIVolumeIndex[tidx], HSIAreaIndex[tidx]);
					}
				}
			}
			catch (Exception ex)
			{
				EVRALIX.CommonLib.ShowReadWriteFileError(filepath, ex, true);
			}
			// These status updates run even after a write error has been reported.
			m_diag.Text = "Done";
			txtHSIOutput.Text = filepath;
			m_diag.Text = ("Series file saved to: " + filepath);
		}

		private void ReadControlParameters(string file)
		{
			// Only one overlay is kept. Because the list is cleared first, the new layer's id is
			// always 1.
			m_polygons.Clear();
			OverlayLayer OL = new OverlayLayer(m_polygons.Count + 1, false);
			OL.ReadFromFile(file, true);
			// With a blank path, the list stays empty after ReadFromFile is called.
			if (!String.IsNullOrWhiteSpace(file))
				m_polygons.Add(OL);
		}

		private void cbAvgIndex_Click(object sender, EventArgs e)
		{
			// this logix just forces the checkboxes to only allow one or the other
			foreach (Control cntrl in this.grpHSIAlgorithm.Controls)
			{
				if (cntrl is CheckBox)
				{
					CheckBox cb = (CheckBox)cntrl;
					// Tag identifies each box. Every other check box in the group is set to the
					// opposite of the clicked one.
					if ((cb.Tag) != ((CheckBox)sender).Tag)
					{
						cb.Checked = !((CheckBox)sender).Checked;
					}
				}
			}

			// Tag is converted to an integer starting at 1, which maps to HabRAvgV index Tag minus
			// 1.
			HabRAvgV[Convert.ToInt32(((CheckBox)sender).Tag) - 1] = ((CheckBox)sender).Checked;
		}

		private void radioButton1_Click(object sender, EventArgs e)
		{
			// This handler and the three below keep PresentHV, AuthorHV, AddHV, MinHV and MultHV
			// mutually exclusive by clearing every option except the one clicked.
			AuthorHV.Checked = false;
			AddHV.Checked = false;
			MinHV.Checked = false;
			MultHV.Checked = false;
		}

		private void AddHV_Click(object sender, EventArgs e)
		{
			PresentHV.Checked = false;
			AuthorHV.Checked = false;
			MinHV.Checked = false;
			MultHV.Checked = false;
		}

		private void MinHV_Click(object sender, EventArgs e)
		{
			PresentHV.Checked = false;
			AuthorHV.Checked = false;
			AddHV.Checked = false;
			MultHV.Checked = false;
		}

		private void MultHV_Click(object sender, EventArgs e)
		{
			PresentHV.Checked = false;
			AuthorHV.Checked = false;
			AddHV.Checked = false;
			MinHV.Checked = false;
		}

		private void comboBox9_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 2 or 3 shows the target file type and averaging choices. Only index 1 shows
			// comboBox7.
			comboBoxTgtFileType.Visible = comboBox9.SelectedIndex == 2 || comboBox9.SelectedIndex == 3;
			cboHabAvg.Visible = comboBox9.SelectedIndex == 2 || comboBox9.SelectedIndex == 3;
			comboBox7.Visible = comboBox9.SelectedIndex == 1;
			listBox1.Visible = comboBox9.SelectedIndex == 2;
			comboBox3.Visible = comboBox9.SelectedIndex == 2;
			label36.Visible = comboBox9.SelectedIndex == 2;
			textBox7.Visible = comboBox9.SelectedIndex == 3;
			label34.Visible = comboBox9.SelectedIndex == 3;
			LastFound.Visible = comboBox9.SelectedIndex == 3;
			// Only the tooltip changes here. Indices outside 0 to 3 leave the current tooltip
			// unchanged.
			switch (comboBox9.SelectedIndex)
			{
				case 0: // spawning
					cmd_tip.SetToolTip(comboBox9, (""));
					break;
				case 1: // similarity tooltip
					cmd_tip.SetToolTip(comboBox9, "Calculate the distance between two values " + "using the selected similarity algorithm" + "" + "");
					break;
				case 2:
					cmd_tip.SetToolTip(comboBox9, "Iterate through all active cells, and calculate the volumes within each sub-domain" + "" + "");
					break;
				case 3: //search target
					cmd_tip.SetToolTip(comboBox9, "Iterate through all active cells and calculate the first value higher or lower than the target." + "" + "");
					break;
			}
		}

		private void comboBox8_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Each index shows its own input control. txtTVS, which OnOkClick parses, appears only
			// for index 2.
			panel1.Visible = comboBox8.SelectedIndex == 1;
			Kmax2.Visible = comboBox8.SelectedIndex == 2;
			txtTVS.Visible = comboBox8.SelectedIndex == 2;
			label38.Visible = comboBox8.SelectedIndex == 2;
			label27.Visible = comboBox8.SelectedIndex == 3;
			Power.Visible = comboBox8.SelectedIndex == 4;
			textBox8.Visible = comboBox8.SelectedIndex == 5;
			textBox10.Visible = comboBox8.SelectedIndex == 6;
			switch (comboBox8.SelectedIndex)
			{
				case 0://build, do nothing
					cmd_tip.SetToolTip(comboBox8, (""));
					break;
				case 1://view - attribute
					cmd_tip.SetToolTip(comboBox8, (""));
					break;
				case 2://view - spatial/temporal
					cmd_tip.SetToolTip(comboBox8, ("Select a specific file in the right panel and an independent forcing parameter for plotting in the charts below." + "" + ""));
					break;
				case 3://interpolation function
					cmd_tip.SetToolTip(comboBox8, ("Select a interpolation method, and the polygons used for spatialization" + "" + "" + "_Inverse Distance is an approximation of a Kriging function" + "_Quadrant Search Incomplete, uses closest point for each quad" + "" + ""));
					break;
				case 4:// raw data
					cmd_tip.SetToolTip(comboBox8, (""));
					break;
				case 5:// run series natively in EE
					cmd_tip.SetToolTip(comboBox8, ("Select indivudal HSC files, and h file for sub-domains" + "" + ""));
					break;
				case 6:// chview
					cmd_tip.SetToolTip(comboBox8, ("Plot MEANHABI vs Q or Other Series" + "" + "" + "" + "" + ""));
					break;
			}
		}

		private void RunSeries_Click(object sender, EventArgs e)
		{
			// valuess holds one interpolated value per grid cell, sized by LC.
			float[] valuess = new float[m_model.Grid.LC];
			if (m_files == null || m_files.Count < 1)
			{
				MessageBox.Show("Add Habitat files and try again");
				return;
			}

			// Values from m_files are spread onto cells using the polygons, quadrant, neighbour
			// and power settings.
			Interpolations.Interpolate(m_model.Grid, ref valuess, m_files, m_polygons, null, m_quads, m_neighbours, m_power);

			var acts = Interpolations.GetCells(m_model.Grid, ref valuess, m_polygons);

			// Interps keeps these values even when no output path is set.
			Interps = valuess;

			// An empty SaveHabButton.Text stops here, after interpolation and before any file is
			// written.
			if (string.IsNullOrWhiteSpace(SaveHabButton.Text)) return;

			int cnt = 0;
			try
			{
				using (var sw = new System.IO.StreamWriter(SaveHabButton.Text))
				{
					sw.WriteLine($"LABEL={modHabitat.HabitatRun}");
					sw.WriteLine($"FORMAT=P");
					sw.WriteLine(string.Format("COLUMN={0},{1},{2}", "I", "J", "VALUE"));

					for (int i = 0; i < m_model.Grid.LC; i++)
					{
						if (acts[i])
						{
							cnt++;
							Cell cell = m_model.Grid.Cells[i];
							// Rows hold column, row and value with four decimals, and only cells
							// flagged active by GetCells are written.
							sw.WriteLine("{0}, {1}, {2:F4}", cell.Col, cell.Row, valuess[i]);
						}
					}
				}
			}
			catch (Exception ex)
			{
				EVRALIX.CommonLib.ShowReadWriteFileError(SaveHabButton.Text, ex, true);
			}
			// cnt counts the rows written, so after a write error it can be less than the number
			// of active cells.
			MessageBox.Show($"Values are interpolated for {cnt} cells");

			// Pointing txtHabIndexFile at the new file makes HSISetV2_Click load these values
			// through LoadChanelIdx.
			txtHabIndexFile.Text = SaveHabButton.Text;
		}
	}
}
