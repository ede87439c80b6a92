/*
 * Turns scattered survey points and gridded files into per-cell values for an EFDC grid, and
 * spreads sediment-core layer properties across it. Cell selection comes first: polygons from
 * overlay layers pick cells by their centre points, or every cell is used when none are given.
 * Interpolate and Grid_Interpolate stream each file and feed every valid point to
 * UpdateCellValues, which keeps the nearest points per cell and direction sector, then finish with
 * CalculateWeightedAverages. Average and SetValue instead use only points that fall inside a cell.
 * Results are written in place into the caller's Z array, and outside the .dep path, cells outside
 * the selection keep their values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;

using EVRALIX;
using EVRALIX.EFDC;
using System.Threading.Tasks;

public class Interpolations {
	public static double LinearInterpolation(double[] X, double[] Y, int Count, double Xin) {
		double Xout = 0;
		return Xout;
	}


	/// <summary>
	/// Redfines the cell weights due to a change in thickness distribution
	/// </summary>
	/// <param name="Weight">Array of cell weights</param>
	/// <param name="OldThickness">Array of previous thickness distribution</param>
	/// <param name="NewThickness">Array of new thickness distribution</param>
	/// <param name="OldLyrCnt">Number of old layers</param>
	/// <param name="NewLyrCnt">Number of new layers</param>
	public static void LayerReDistributeWeights(ref double[] Weight, double[] OldThickness, double[] NewThickness, int OldLyrCnt, int NewLyrCnt) {

		// define arrays for interpolation
		double[] X = new double[OldLyrCnt + 1];
		double[] Y = new double[OldLyrCnt + 1];
		// X holds the cumulative old thickness and Y the cumulative weight at each old layer
		// boundary, both starting at zero; e.g. thicknesses 1,2 with weights 0.4,0.6 give X =
		// 0,1,3 and Y = 0,0.4,1.0.
		X[0] = 0;
		Y[0] = 0;

		for (int i=0; i < OldLyrCnt; i++) {
			X[i + 1] = X[i] + OldThickness[i];
			Y[i + 1] = Y[i] + Weight[i];
		}

		// reset the cell wieghts to match the new thickness distribution
		ArrayResize.Resize1D(ref Weight, NewLyrCnt);

		// Each new weight is the LinearInterpolation result at the new layer's cumulative depth
		// minus the running total already assigned, so the new weights always sum to the value
		// looked up at the last new depth.
		double Xdepth = 0;
		double Weightrev = 0;
		for (int nm=0; nm<NewLyrCnt; nm++) {
			Xdepth += NewThickness[nm];
			Weight[nm] = LinearInterpolation(X, Y, OldLyrCnt, Xdepth);
			Weight[nm] = Weight[nm] - Weightrev;
			Weightrev += Weight[nm];
		}
	}

	/// <summary>
	/// Replaces each selected cell's Z with the plain mean of all file points whose X,Y fall inside
	/// that cell, e.g. points at 2.0 and 4.0 give 3.0. Selected cells that receive no point are
	/// left at zero, and the returned list holds only indices of cells that received at least one
	/// point.
	/// </summary>
	public static List<int> Average(Grid grid, ref float[] Z, List<FileItem> files, List<OverlayLayer> polygons, ProgressBar progressBar1 = null) {

		if (files == null || files.Count == 0) {
			Console.WriteLine("No files selected.");
			return new List<int>();
		}

		int LC = grid.LC;

		bool[] cells = new bool[LC];
		int[] counts = new int[LC];
		Array.Clear(cells, 0, LC);
		Array.Clear(counts, 0, LC);

		// A cell is selected as soon as its centre lies inside any polyline of any layer; later
		// polylines skip it. Only selected cells are zeroed, so unselected cells keep their
		// values.
		if (polygons != null && polygons.Count > 0) {
			Console.WriteLine("Check cell addresses.");
			for (int i = 0; i < LC; i++) cells[i] = false;
			foreach (var polygon in polygons) {
				// The progress maximum is the object count across all layers times Z.Length, and
				// it advances once per cell that fails a test.
				int shapeCnt = 0;
				foreach (var polygon1 in polygons) {
					shapeCnt = shapeCnt + polygon1.Objects.Count;
				}
				if (progressBar1 != null) {
					progressBar1.Value = 0;
					progressBar1.Maximum = shapeCnt * Z.Length;
				}
				foreach (var o in polygon.Objects) {
					if (o is Polyline3D) {
						Polyline3D p = o as Polyline3D;
						for (int i = 0; i < LC; i++) {
							if (!cells[i]) {
								if (PointInPolygon.CrossingsTest(
									new Point3D(grid.Cells[i].Xc, grid.Cells[i].Yc, Z[i]),
									p.Points,
									false)) {
									cells[i] = true;
									Z[i] = 0;
								} else if (progressBar1 != null) {
									progressBar1.Increment(1);
								}
							}
						}
					}
				}
			}
		} else {
			// Without polygons every cell is selected and reset to zero before accumulation.
			for (int i = 0; i < LC; i++) {
				cells[i] = true;
				Z[i] = 0;
			}
		}

		// file loop
		int numpoints = 0;
		int numfiles = 0;
		int counter = 0;
		long charcounter = 0;
		long totalcharcnt = 0;
		foreach (var file in files) {
			totalcharcnt += file.Size;
		}

		Console.WriteLine("Read data...");
		if (progressBar1 != null) progressBar1.Value = 0;
		if (progressBar1 != null) progressBar1.Maximum = 100;
		foreach (var file in files) {
			try {
				using (StreamReader sr = new StreamReader(new FileStream(file.Path,
						FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) {

					while (!sr.EndOfStream) {
						string line = sr.ReadLine();
						// Two characters are added per line for the line break, so the running
						// total approximates the file sizes summed into totalcharcnt.
						charcounter += line.Length + 2;
						string[] items = Regex.Split(line.Trim(), @"\s+");
						double x = 0;
						double y = 0;
						double z = 0;
						if ((items.Length > 2) && double.TryParse(items[0], out x)
							&& double.TryParse(items[1], out y)
							&& double.TryParse(items[2], out z)) {
							Point3D p = new Point3D(x, y, z);
							for (int i = 0; i < LC; i++) {
								if (cells[i]) {
									// A point is added to every selected cell that contains it, so
									// counts[i] is the number of points summed into Z[i].
									if (grid.Cells[i].Contains(p.X, p.Y, false)) {
										Z[i] += (float)p.Z;
										counts[i] += 1;
										numpoints += 1;
									}
								}
							}
							counter += 1;
						}
						if (progressBar1 != null) {
							// The percentage can pass 100 when the line-break estimate exceeds the
							// real size, hence the cap.
							int val = (int)(100 * charcounter / totalcharcnt);
							progressBar1.Value = val > 100 ? 100 : val;
						}
					}
				}

			} catch (Exception ex) {
				CommonLib.ShowReadWriteFileError(file.Path, ex, true);
			}
			numfiles += 1;
		}

		Console.WriteLine("Averaging...");

		// for cells with values - calculate average
		int cntcellswithdata = 0;
		List<int> cellIndices = new List<int>();
		for (int i = 0; i < LC; i++) {
			// Dividing only where counts is positive avoids division by zero and leaves empty
			// selected cells at zero.
			if (cells[i] && counts[i] > 0) {
				Z[i] /= counts[i];
				cntcellswithdata += 1;
				cellIndices.Add(i);
			}
		}
		Console.WriteLine("Cell bathymetry interpolated. Cells with data: {0}, Number of points: {1}, Number of files: {2}, Line count: {3}",
			cntcellswithdata, numpoints, counter, numfiles);
		return cellIndices;

	}

	/// <summary>
	/// Offers one point to every selected cell and keeps, per cell and angular sector, the closest
	/// points seen so far, sorted by distance in sums with their z in values. Each parallel
	/// iteration writes only the slice for its own cell index. The power argument is not read here.
	/// </summary>
	private static void UpdateCellValues(Grid grid, double x, double y, float z,
			bool[] cells, double[,,] sums, float[,,] values,
			double distMin, int quads, int neighbors, double power) {

		Parallel.For(0, grid.LC, cl => {
			if (cells[cl]) {
				double xdist = x - grid.Cells[cl].Xc;
				double ydist = y - grid.Cells[cl].Yc;
				double xydist = Math.Sqrt(xdist * xdist + ydist * ydist);

				// Points at or beyond the distMin argument are ignored; callers pass veryFar
				// (1e8), which is also the initial slot distance.
				if (xydist < distMin) {
					double angle = Math.Atan2(ydist, xdist);
					// The sector is the direction from the cell centre to the point; with quads =
					// 8 each sector spans pi/4, so xdist = -1, ydist = -1 gives angle -3pi/4,
					// floor -3, plus 8, sector 5.
					double dang = Math.PI * 2 / quads;
					int quad = (int)Math.Floor(angle / dang);
					if (angle < 0) quad += quads;		// add to make positive range for quadrants, and pushes negative angles into end of range

					// With fewer than two neighbours only the single nearest point per sector is
					// kept.
					if (neighbors < 2) {
						if (xydist < sums[cl, quad, 0]) {
							sums[cl, quad, 0] = xydist;
							values[cl, quad, 0] = z;
						}
						return;
					}

					// Neighbors greater than 1, checks insertion for ranking of neighbors in a neighbor*quad array
					for (int n = 0; n < neighbors; n++) {
						// Slots are kept in ascending distance order; the first slot farther than
						// the point is where it is inserted. E.g. with neighbors = 3 and distances
						// 2,5,1e8, a point at 3 shifts 5 down and gives 2,3,5, while the last
						// entry is dropped.
						if (xydist < sums[cl, quad, n]) {
							for (int i = neighbors - 2; i >= n; i--) {
								sums[cl, quad, i + 1] = sums[cl, quad, i];
								values[cl, quad, i + 1] = values[cl, quad, i];
							}
							sums[cl, quad, n] = (float)xydist;
							values[cl, quad, n] = z;
							break;
						}
					}
				}
			}
		});
	}

	/// <summary>
	/// Inverse-distance weighting over the kept slots: each filled slot gets weight 1/d^power and Z
	/// becomes the weighted mean. E.g. values 10 and 20 at distances 1 and 2 with power 3 give
	/// weights 1 and 0.125 and Z = 12.5/1.125 = 11.11. Returns how many selected cells got a value;
	/// selected cells with no slot filled keep their old Z.
	/// </summary>
	static int CalculateWeightedAverages(int LC, ref float[] Z, bool[] cells,
			ref double[,,] sums, ref float[,,] values,
			double distMin, int quads, int neighbors, double power) {
		double sum;
		double sum2;

		int numpoints = 0;

		for (int i=0; i < LC; i++) {
			if (cells[i]) {
				sum = 0;
				sum2 = 0;
				int numpoints1 = 0;

				for (int q = 0; q < quads; q++) {
					for (int n = 0; n < neighbors; n++) {
						// NaN marks a slot never filled by UpdateCellValues.
						if (!float.IsNaN(values[i, q, n])) {
							double data = sums[i, q, n];
							// Clamping to distMin keeps a point sitting on the cell centre from
							// producing an infinite weight.
							if (data < distMin) data = distMin;
							data = Math.Pow(data, power);
							// Guards a power result of zero, such as from underflow, before the
							// division below.
							if (data <= 0) data = distMin;
							double value = 1 / data;
							sum += value;
							sum2 += value * values[i, q, n];
							numpoints1 += 1;
						}
					}
				}

				if (numpoints1 > 0) {
					Z[i] = (float)(sum2 / sum);
					numpoints++;
				}
			}
		}
		return numpoints;
	}

	/// <summary>
	/// Get the indicies for the grid cells that are specified by the overlay
	/// layer
	/// </summary>
	/// <param name="grid">EFDC grid</param>
	/// <param name="Z">Cell bottom elevations</param>
	/// <param name="polygons">Overlay layers</param>
	/// <returns>Boolean array of selected grid cells</returns>
	public static bool[] GetCells(Grid grid, ref float[] Z, List<OverlayLayer> polygons = null) {

		int LC = grid.LC;
		bool[] cells = new bool[LC];
		Array.Clear(cells, 0, LC);

		// No polygons, null or empty, selects every cell; otherwise a cell is selected when its
		// centre lies in any Polyline3D of any layer.
		if (polygons == null || polygons.Count==0) {
			for (int i = 0; i < LC; i++) cells[i] = true;
		} else {
			foreach (var polygon in polygons) {
				foreach (var o in polygon.Objects) {
					if (o is Polyline3D) {
						Polyline3D p = o as Polyline3D;
						for (int i = 0; i < LC; i++) {
							// Already selected cells are not tested again, so overlapping polygons
							// select a cell once.
							if (!cells[i]) {
								if (PointInPolygon.CrossingsTest(
									new Point3D(grid.Cells[i].Xc, grid.Cells[i].Yc, Z[i]),
									p.Points,
									false)) {
									cells[i] = true;
								}
							}
						}
					}
				}
			}
		}
		return cells;
	}


	/// <summary>
	/// Interpolate EFDC_BATHY file data to grid, returns the grid based on distance weighted average
	/// which is compatible with EFDC
	/// </summary>
	/// <param name="grid">EFDC grid</param>
	/// <param name="Z">Cell bottom elevations</param>
	/// <param name="files">Files selected to interpolate to grid</param>
	/// <param name="polygons">Polygon selected to interpolate to grid</param>
	/// <param name="progressBar1">Progress bar</param>
	/// <param name="quads">Octants for determining nearest neighbors</param>
	/// <param name="neighbors">Number of neighbors to use in interpolation</param>
	/// <param name="power">Power of inverse distance weighting algorithm</param>
	/// <returns>List of cell indices within specified domain</returns>
	public static List<int> Interpolate(Grid grid, ref float[] Z, List<FileItem> files, List<OverlayLayer> polygons = null,
			ProgressBar progressBar1 = null, int quads = 8, int neighbors = 3, double power = 3.0) {

		float x, y;
		float z = 0;

		double distMin = 0.00000001;            // 1e-8 tests as fastest, 1e-7 testest as though it might solve bank edge issue
		// veryFar (1e8) is both the starting distance of every neighbour slot and the cutoff
		// passed to UpdateCellValues.
		double veryFar = 1 / distMin;

		int numpoints = 0;
		int LC = grid.LC;
		int numcellswithdata = 0;

		Console.WriteLine("Read data...");

		// determine distances to adjacent points in each quadrant
		double[,,] sums = new double[LC, quads, neighbors];
		float[,,] values = new float[LC, quads, neighbors];

		// Only selected cells get their slots initialised; cellIDs lists them and is returned
		// whether or not they receive data.
		bool[] cells = GetCells(grid, ref Z, polygons);
		List<int> cellIDs = new List<int>();
		for (int i = 0; i < LC; i++) {
			if (cells[i]) {
				for (int j = 0; j < quads; j++) {
					for (int n = 0; n < neighbors; n++) {
						sums[i, j, n] = veryFar;
						values[i, j, n] = float.NaN;
					}
				}
				numcellswithdata++;
				cellIDs.Add(i);
			}
		}

		// files loop
		long counter = 0;
		long charcounter = 0;
		long totalcharcnt = 0;
		foreach (var file in files) {
			totalcharcnt += file.Size;
		}

		Console.WriteLine("Read data...");
		if (progressBar1 != null) progressBar1.Value = 0;
		float[,] depValues = null;
		foreach (var file in files) {
			if (file.Ext.ToLower() == ".btc") {
				try {
					using (StreamReader sr = new StreamReader(new FileStream(file.Path,
							FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) {

						string line = sr.ReadLine();
						// A .btc file starts with six header lines read at fixed character
						// offsets: column count, row count, lower-left X and Y, spacing and the
						// blank marker value.
						if (line.StartsWith("BOTTOM")) {
							int ICALL = Utilities.ParseInt(line.Substring(6), 0);
							line = sr.ReadLine();
							int JCALL = Utilities.ParseInt(line.Substring(6), 0);
							line = sr.ReadLine();
							double X1LL = Utilities.ParseDbl(line.Substring(10), 0);
							line = sr.ReadLine();
							double Y1LL = Utilities.ParseDbl(line.Substring(10), 0);
							line = sr.ReadLine();
							double DELX = Utilities.ParseDbl(line.Substring(9), 0);
							line = sr.ReadLine();
							float CPUBNK = Utilities.ParseFlt(line.Substring(13), 0);

							long counter2 = 0;
							// Values are read token by token, in any line layout, until
							// ICALL*JCALL values are consumed; the product is taken in long to
							// avoid int overflow.
							long numitems = ICALL * (long)JCALL;
							while (!sr.EndOfStream && counter2 < numitems) {
								line = sr.ReadLine();
								string[] items = Regex.Split(line.Trim(), @"\s+");
								for (int i = 0; i < items.Length; i++) {
									int J = (int)(counter2 / ICALL);
									int I = (int)(counter2 % ICALL);
									x = (float)(X1LL + (I + 0.5) * DELX);
									y = (float)(Y1LL + (J + 0.5) * DELX);
									z = Utilities.ParseFlt(items[i], z);
									// Tokens equal to the blank marker are skipped; a token that
									// fails to parse reuses the previous z as the fallback.
									if (z != CPUBNK) {
										numpoints += 1;
										UpdateCellValues(grid, x, y, z, cells, sums, values, veryFar, quads, neighbors, power);
									}
									counter2 += 1;
								}
							}
						}
					}
				} catch (Exception ex) {
					CommonLib.ShowReadWriteFileError(file.Path, ex, true);
				}
			} else if (file.Ext.ToLower() == ".dep") {
				// A .dep file fills an IC by JC table directly instead of feeding the neighbour
				// search.
				ArrayResize.Resize2D(ref depValues, grid.IC, grid.JC);
				try {
					using (StreamReader sr = new StreamReader(new FileStream(file.Path,
							FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) {

						int row = 0;
						int col = 0;
						while (!sr.EndOfStream) {
							counter++;
							string line = sr.ReadLine();
							charcounter += line.Length;
							foreach (string item in Regex.Split(line.Trim(), @"\s+")) {
								// Tokens that fail to parse or fall outside the table still
								// advance the column.
								if (float.TryParse(item, out z) && row < grid.IC && col < grid.JC) {
									depValues[row, col] = z;
								}
								col++;
							}
							// A row ends only when a line ends with col at or past JC, so a row
							// may span several lines.
							if (col >= grid.JC) {
								row++;
								col = 0;
							}
							if (row >= grid.IC && col >= grid.JC) {
								break;
							}
							if (progressBar1 != null) {
								progressBar1.Value = (int)(100 * charcounter / totalcharcnt);
								Application.DoEvents();
							}
						}
					}
				} catch (Exception ex) {
					CommonLib.ShowReadWriteFileError(file.Path, ex, true);
				}
			} else {
				try {
					using (StreamReader sr = new StreamReader(new FileStream(file.Path,
							FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) {

						while (!sr.EndOfStream) {
							counter++;
							string line = sr.ReadLine();
							charcounter += line.Length + 2;
							// Coordinates may be separated by commas, whitespace or a pipe; lines
							// whose first three items are not numbers are skipped.
							string[] items = Regex.Split(line.Trim(), @"\s*,\s*|\s|[|]");
							if ((items.Length > 2) && float.TryParse(items[0], out x)
								&& float.TryParse(items[1], out y)
								&& float.TryParse(items[2], out z)) {
								numpoints += 1;
								UpdateCellValues(grid, x, y, z, cells, sums, values, veryFar, quads, neighbors, power);
							}
							if (progressBar1 != null) {
								progressBar1.Value = Math.Min(100, (int)(100 * charcounter / totalcharcnt));
								Application.DoEvents();
							}
						}
					}
				} catch (Exception ex) {
					CommonLib.ShowReadWriteFileError(file.Path, ex, true);
				}
			}
		}

		// compute the weighted averages for each cell in the grid domain
		Console.WriteLine("Calculate weighted averages...");
		// When any .dep file was read, its table overrides the weighted averages and is written to
		// every non-null cell regardless of selection; numcellswithdata then keeps the
		// selected-cell count.
		if (depValues == null) {
			numcellswithdata = CalculateWeightedAverages(LC, ref Z, cells, ref sums, ref values, distMin, quads, neighbors, power);
		} else {
			foreach (Cell cell in grid.Cells) {
				if (cell != null) {
					// Cell IDs, Col and Row are 1-based, hence the subtractions.
					Z[cell.ID - 1] = depValues[cell.Col - 1, cell.Row - 1];
				}
			}
		}

		Console.WriteLine("Cell bathymetry interpolated. Cells with data: {0}, Number of points: {1}, Number of files: {2}",
					   numcellswithdata, numpoints, files.Count);
		return cellIDs;

	}

	/// <summary>
	/// For each bed layer k in turn, spreads thickness, size-class fractions, porosity and bulk
	/// density from the core set onto the selected cells, in that order.
	/// </summary>
	public static void InterpolateDomain(Model m_model, bool[] cells, SedimentModule m_sed, ScatterLayer data, int tKB, double[] xData, double[] yData, double dRadius, ToolStripStatusLabel tsslDescription) {
		for (int k = 0; k < tKB; k++) {
			InterpolateDomainItem(m_model, cells, m_sed, data, tKB, 1, k, xData, yData, dRadius, tsslDescription);
			InterpolateDomainFraction(m_model, cells, m_sed, data, tKB, k, xData, yData, dRadius, tsslDescription);
			InterpolateDomainItem(m_model, cells, m_sed, data, tKB, 2, k, xData, yData, dRadius, tsslDescription);
			InterpolateDomainItem(m_model, cells, m_sed, data, tKB, 3, k, xData, yData, dRadius, tsslDescription);
		}
	}

	/// <summary>
	/// type 1 reads thickness into ThicknessIC, 2 porosity into PorosityIC and 3 bulk density into
	/// WetDensityIC; any other type updates nothing.
	/// </summary>
	public static void InterpolateDomainItem(Model m_model, bool[] cells, SedimentModule m_sed, ScatterLayer layer, int tKB, int type, int k, double[] xData, double[] yData, double dRadius, ToolStripStatusLabel tsslDescription) {
		var lyrdata = new float[layer.Count];
		if (type == 1) {
			tsslDescription.Text = string.Format("Compiling layer {0} thickness...", (k+1));
		} else if (type == 2) {
			tsslDescription.Text = string.Format("Compiling layer {0} porosity...", (k + 1));
		} else if (type == 3) {
			tsslDescription.Text = string.Format("Compiling layer {0} bulk density...", (k + 1));
		}
		Application.DoEvents();
		// lyrdata follows the order of layer.Objects and is passed with xData and yData as one
		// point set, so all three must share that order and length.
		for (int c = 0; c < layer.Count; c++) {
			var core = layer.Objects[c] as BedCore;
			if (type == 1) {
				lyrdata[c] = core.Layers[k].Thickness;
			} else if (type == 2) {
				lyrdata[c] = core.Layers[k].Porosity;
			} else if (type == 3) {
				lyrdata[c] = core.Layers[k].BulkDen;
			}
		}
		for (int lmn = 0; lmn < m_model.Grid.LC; lmn++) {
			if (cells[lmn]) {
				// Cell numbers passed to Grid.Cell are 1-based while lmn indexes the 0-based
				// arrays.
				var cell = m_model.Grid.Cell(lmn + 1);
				double x = cell.Xc;
				double y = cell.Yc;
				// A MinDepthApply of zero applies every selected cell; otherwise only cells deeper
				// than it are filled.
				if (m_model.SedimentBed.MinDepthApply == 0 || cell.Depth > m_model.SedimentBed.MinDepthApply) {
					if (type == 1) {
						// The thickness pass also sets the cell's top layer index to tKB.
						m_sed.TopLayerIC[lmn] = tKB;
						m_sed.ThicknessIC[lmn][k] = Interpolation2D.Interpolate_XYZ_Field(x, y, xData, yData, lyrdata, 0.0f, dRadius, Interpolation2D.PowerInvDist, 0, Interpolation2D.nQuads);
					} else if (type == 2) {
						m_sed.PorosityIC[lmn][k] = Interpolation2D.Interpolate_XYZ_Field(x, y, xData, yData, lyrdata, 0.0f, dRadius, Interpolation2D.PowerInvDist, 0, Interpolation2D.nQuads);
					} else if (type == 3) {
						m_sed.WetDensityIC[lmn][k] = Interpolation2D.Interpolate_XYZ_Field(x, y, xData, yData, lyrdata, 0.0f, dRadius, Interpolation2D.PowerInvDist, 0, Interpolation2D.nQuads);
					}
				}
			}
		}
	}

	/// <summary>
	/// Runs one field interpolation per size class n (NSXD of them), storing the layer-k fraction
	/// in FractionIC[n][lmn][k] with the same cell and depth filter as InterpolateDomainItem.
	/// </summary>
	public static void InterpolateDomainFraction(Model m_model, bool[] cells, SedimentModule m_sed, ScatterLayer layer, int tKB, int k, double[] xData, double[] yData, double dRadius, ToolStripStatusLabel tsslDescription) {
		var nSXD = m_model.NSXD;
		var lyrdata = new float[layer.Count];
		tsslDescription.Text = String.Format("Compiling layer {0} distributions...", (k + 1));
		Application.DoEvents();
		for (int n = 0; n < nSXD; n++) {
			for (int c = 0; c < layer.Count; c++) {
				var core = layer.Objects[c] as BedCore;
				lyrdata[c] = core.Fractions[n, k];
			}
			for (int lmn = 0; lmn < m_model.Grid.LC; lmn++) {
				if (cells[lmn]) {
					var cell = m_model.Grid.Cell(lmn + 1);
					double x = cell.Xc;
					double y = cell.Yc;
					if (m_model.SedimentBed.MinDepthApply == 0 || cell.Depth > m_model.SedimentBed.MinDepthApply) {
						m_sed.FractionIC[n][lmn][k] = Interpolation2D.Interpolate_XYZ_Field(x, y, xData, yData, lyrdata, 0, dRadius, Interpolation2D.PowerInvDist, 0, Interpolation2D.nQuads);
					}
				}
			}
		}
	}

	/// <summary>
	/// Interpolate a csv or hys file to the grid using inverse distance weighting
	/// </summary>
	/// <param name="grid">EFDC Grid</param>
	/// <param name="Z">Array of Z values</param>
	/// <param name="files"></param>
	/// <param name="polygons"></param>
	/// <param name="progressBar1"></param>
	/// <param name="quads"></param>
	/// <param name="neighbors"></param>
	/// <param name="power"></param>
	/// <returns></returns>
	public static int Grid_Interpolate(Grid grid, ref float[] Z, List<FileItem> files, List<OverlayLayer> polygons = null,
			ProgressBar progressBar1 = null, int quads = 8, int neighbors = 3, double power = 3.0) {

		float x, y;
		float z = 0;

		double distMin = 0.00000001;            // 1e-8 tests as fastest, 1e-7 testest as though it might solve bank edge issue
		double veryFar = 1 / distMin;

		int numpoints = 0;
		int LC = grid.LC;
		int numcellswithdata = 0;

		Console.WriteLine("Read data...");

		// determine distances to adjacent points in each quadrant
		bool[] cells = new bool[LC];
		Array.Clear(cells, 0, LC);
		// Only a null list selects every cell; an empty non-null list runs no polygon tests and
		// leaves every cell unselected.
		if (polygons == null) {
			for (int i = 0; i < LC; i++) cells[i] = true;
		} else {
			foreach (var polygon in polygons) {
				foreach (var o in polygon.Objects) {
					if (o is Polyline3D) {
						Polyline3D p = o as Polyline3D;
						for (int i = 0; i < LC; i++) {
							if (!cells[i]) {
								if (PointInPolygon.CrossingsTest(
											new Point3D(grid.Cells[i].Xc, grid.Cells[i].Yc, Z[i]),
											p.Points,
											false)) {
									cells[i] = true;
								}
							}
						}
					}
				}
			}
		}

		// Allocate grid cells to arrays
		double[,,] sums = new double[LC, quads, neighbors];
		float[,,] values = new float[LC, quads, neighbors];
		for (int i = 0; i < LC; i++) {
			if (cells[i]) {
				for (int j = 0; j < quads; j++) {
					for (int n = 0; n < neighbors; n++) {
						sums[i, j, n] = veryFar;
						values[i, j, n] = float.NaN;
					}
				}
				numcellswithdata++;
			}
		}

		// files loop
		long counter = 0;
		long charcounter = 0;
		long totalcharcnt = 0;
		foreach (var file in files) {
			totalcharcnt += file.Size;
		}

		Console.WriteLine("Read data...");
		if (progressBar1 != null) progressBar1.Value = 0;
		foreach (var file in files) {
			if (file.Ext.ToLower() == ".btc") {
				try {
					using (StreamReader sr = new StreamReader(new FileStream(file.Path,
							FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) {

						string line = sr.ReadLine();
						if (line.StartsWith("BOTTOM")) {
							int ICALL = Utilities.ParseInt(line.Substring(6), 0);
							line = sr.ReadLine();
							int JCALL = Utilities.ParseInt(line.Substring(6), 0);
							line = sr.ReadLine();
							double X1LL = Utilities.ParseDbl(line.Substring(10), 0);
							line = sr.ReadLine();
							double Y1LL = Utilities.ParseDbl(line.Substring(10), 0);
							line = sr.ReadLine();
							double DELX = Utilities.ParseDbl(line.Substring(9), 0);
							line = sr.ReadLine();
							float CPUBNK = Utilities.ParseFlt(line.Substring(13), 0);

							long counter2 = 0;
							long numitems = ICALL * (long)JCALL;
							while (!sr.EndOfStream && counter2 < numitems) {
								line = sr.ReadLine();
								string[] items = Regex.Split(line.Trim(), @"\s+");
								for (int i = 0; i < items.Length; i++) {
									int J = (int)(counter2 / ICALL);
									int I = (int)(counter2 % ICALL);
									x = (float)(X1LL + (I + 0.5) * DELX);
									y = (float)(Y1LL + (J + 0.5) * DELX);
									z = Utilities.ParseFlt(items[i], z);
									if (z != CPUBNK) {
										numpoints += 1;
										UpdateCellValues(grid, x, y, z, cells, sums, values, veryFar, quads, neighbors, power);
									}
									counter2 += 1;
								}
							}
						}
					}
				} catch (Exception ex) {
					CommonLib.ShowReadWriteFileError(file.Path, ex, true);
				}
			} else {
				try {
					using (StreamReader sr = new StreamReader(new FileStream(file.Path,
							FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) {

						while (!sr.EndOfStream) {
							counter++;
							string line = sr.ReadLine();
							charcounter += line.Length + 2;
							string[] items = Regex.Split(line.Trim(), @"\s*,\s*|\s|[|]");
							if ((items.Length > 2) && float.TryParse(items[0], out x)
								&& float.TryParse(items[1], out y)
								&& float.TryParse(items[2], out z)) {
								numpoints += 1;
								UpdateCellValues(grid, x, y, z, cells, sums, values, veryFar, quads, neighbors, power);
							}
							if (progressBar1 != null) {
								progressBar1.Value = Math.Min(100, (int)(100 * charcounter / totalcharcnt));
								Application.DoEvents();
							}
						}
					}
				} catch (Exception ex) {
					CommonLib.ShowReadWriteFileError(file.Path, ex, true);
				}
			}
		}

		// compute the weighted averages for each cell in the grid domain
		Console.WriteLine("Calculate weighted averages...");
		// Selected cells that received no point inside the veryFar cutoff keep their prior Z and
		// are not counted.
		int cellswithdata = CalculateWeightedAverages(LC, ref Z, cells, ref sums, ref values, distMin, quads, neighbors, power);

		Console.WriteLine("Cell bathymetry interpolated. Cells with data: {0}, Number of points: {1}, Number of files: {2}",
					   cellswithdata, numpoints, files.Count);
		return cellswithdata;

	}

	/// <summary>
	/// Interpolate csv file to the grid using interpolation and replace all previous values
	/// </summary>
	/// <param name="grid">EFDC Grid</param>
	/// <param name="Z">Array of Z values</param>
	/// <param name="files"></param>
	/// <param name="polygons"></param>
	/// <param name="progressBar1"></param>
	/// <param name="method"></param>
	/// <returns></returns>
	public static List<int> SetValue(Grid grid, ref float[] Z, List<FileItem> files, List<OverlayLayer> polygons, ProgressBar progressBar1, int method) {
		float x, y;
		float z = 0;
		var grid1 = grid;

		List<int> cells = new List<int>();

		int numpoints = 0;
		// method 1 keeps the lower of new and current value, method 2 the higher, and any other
		// value always overwrites; numpoints counts accepted updates.
		Func<float, float, float> func;
		if (method == 1) {
			func = (newvalue, oldvalue) => {
				if (newvalue < oldvalue) {
					numpoints += 1;
					return newvalue;
				} else {
					return oldvalue;
				}
			};
		} else if (method == 2) {
			func = (newvalue, oldvalue) => {
				if (newvalue > oldvalue) {
					numpoints += 1;
					return newvalue;
				} else {
					return oldvalue;
				}
			};
		} else {
			func = (newvalue, oldvalue) => {
				numpoints += 1;
				return newvalue;
			};
		}

		// determine the cells within the polygon
		if (polygons != null && polygons.Count > 0) {
			foreach (var polygon in polygons) {
				foreach (var o in polygon.Objects) {
					if (o is Polyline3D) {
						Polyline3D p = o as Polyline3D;
						for (int i = 0; i < Z.Length; i++) {
							Cell cell = grid1.Cells[i];
							if (PointInPolygon.CrossingsTest(
								new Point3D(cell.Xc, cell.Yc, 0),
								p.Points,
								false)) {
								cells.Add(i);
							}
						}
					}
				}
			}
			// Cells inside several polygons are listed once, so each point is applied to them
			// once.
			cells = cells.Distinct().ToList();
		} else {
			for (int i = 0; i < Z.Length; i++) {
				cells.Add(i);
			}
		}

		// file loop
		int counter = 0;
		int numfiles = 0;
		double charcounter = 0;
		long totalcharcnt = 0;
		if (progressBar1 != null) {
			foreach (var file in files) {
				totalcharcnt += file.Size;
			}
			progressBar1.Value = 0;
			progressBar1.Maximum = 100;
		}
		// Updates go to a copy, so Z changes only at the end, after every file has been read.
		float[] _Z = new float[Z.Length];
		Array.Copy(Z, _Z, Z.Length);
		foreach (var file in files) {
			try {
				using (StreamReader sr = new StreamReader(new FileStream(file.Path,
						FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) {

					while (!sr.EndOfStream) {
						counter++;
						string line = sr.ReadLine();
						charcounter += line.Length + 2;
						string[] items = Regex.Split(line.Trim(), @"\s*,\s*|\s|[|]");
						if ((items.Length > 2) && float.TryParse(items[0], out x)
							&& float.TryParse(items[1], out y)
							&& float.TryParse(items[2], out z)) {
							numfiles += 1;
							// Each valid point is compared against every listed cell that contains
							// it, and func decides the kept value.
							Parallel.ForEach(cells, L => {
								if (grid1.Cells[L].Contains(x, y, false)) {
									_Z[L] = func(z, _Z[L]);
								}
							});
						}
						if (progressBar1 != null) {
							int val = (int)(100.0 * charcounter / totalcharcnt);
							progressBar1.Value = val > 100 ? 100 : val;
							Application.DoEvents();
						}
					}
				}
			} catch (Exception ex) {
				CommonLib.ShowReadWriteFileError(file.Path, ex, true);
			}
		}
		// The returned list holds every candidate cell, not only those whose value changed.
		Array.Copy(_Z, Z, Z.Length);
		return cells;
	}
}
