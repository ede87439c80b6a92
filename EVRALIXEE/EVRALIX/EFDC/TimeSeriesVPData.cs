/*
 * Holds a set of vertical profiles, one list of points per time, with each time in days relative
 * to BaseDate. ReadVPFile fills the profiles from a text file of observations. LoadModel fills a
 * station's VPResult by matching each observation time in station.VPData with the nearest model
 * output time and building a value-against-elevation profile for one cell. The error-statistics
 * methods are called on the simulated series with the observed series passed in. They pair each
 * observed point with a simulated value found by Interpolation on this instance's pfDatas. All of
 * this relies on points holding the value in X and the height in Y.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using EVRALIX.EFDC.Parameter;
#pragma warning disable 0219, 0168

using System.Collections.Generic;
namespace EVRALIX.EFDC
{
	public class TimeseriesVPData : TimeSeriesData
	{
		/// <summary>
		/// Index-aligned with Times: entry i is the profile at Times[i]. Each entry is the list
		/// that was in Data while its points were added.
		/// </summary>
		public List<List<DataPoint>> pfDatas;
		/// <summary>
		/// TimeMin and TimeMax read the first and last entries, so they give the range only when
		/// times were added in ascending order.
		/// </summary>
		public List<Double> Times;
		public TimeseriesVPData(DateTime basedate) : base()
		{
			BaseDate = basedate;
			pfDatas = new List<List<DataPoint>>();
			Times = new List<Double>();
		}
		public DateTime TimeMin
		{
			get
			{
				if (Times.Count > 0)
					return BaseDate.AddDays(Times[0]);
				else
					return BaseDate;
			}
		}
		public DateTime TimeMax
		{
			get
			{
				if (Times.Count > 0)
					return BaseDate.AddDays(Times[Times.Count - 1]);
				else
					return BaseDate;
			}
		}

		/// <summary>
		/// Returns silently when the file is absent, leaving the current lists untouched; otherwise
		/// both lists are replaced. Each record is a header line holding a point count, a date-time
		/// and a value. It is followed by a line of depths and a line of values.
		/// </summary>
		public void ReadVPFile(Model model, Station stn, Cell tcell, String fileName, IODiagnostic diag)
		{
			if (!File.Exists(fileName))
			{
				return;
			}
			int cnt, i, ind;
			DateTime dv;
			Double time = 0.0D;
			Double ef = 0.0D;
			cnt = 0;
			String[] words;
			String line = "";
			String str = "";
			try
			{
				using (var reader = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
				{
					Times = new List<Double>();
					pfDatas = new List<List<DataPoint>>();

					while (!reader.EndOfStream)
					{
						line = reader.ReadLine();
						line = line.Trim();
						// A StartsWith("TITLE") test already matches TITLEA and TITLEB lines, so
						// every such line is skipped. Only a TITLEB line also resets BaseDate,
						// from a fixed-position substring.
						if(line.StartsWith("TITLE") || line.StartsWith("TITLEA") || line.StartsWith("TITLEB"))
						{
							if (line.StartsWith("TITLEB"))
							{
								DateTime.TryParse(line.Substring(11, 10), out BaseDate);//*TITLEB                        (TWASP=   5.50) DATE-> 2015-1-1
							}
							continue;
						}
						words = Regex.Split(line.Trim(), "\\s+");
						if (words.Length <= 1)
							continue;

						int.TryParse(words[0], out cnt);
						str = String.Join(" ", words.Skip(1));
						if (str == null)
							break;
						ind = str.LastIndexOf(':');
						// The date ends two characters after the last colon, the minutes. For
						// example, "2015-01-01 12:30 5.5" splits into "2015-01-01 12:30" and "
						// 5.5". With no colon, time and ef keep the previous record's values.
						if (ind > 0)
						{
							DateTime.TryParse(str.Substring(0, ind + 3), out dv);
							Double.TryParse(str.Substring(ind + 3), out ef);
							// Days since BaseDate, the same unit as TBEGIN and TEND. A reading 2
							// days 12 hours after BaseDate gives 2.5.
							time = dv.ToOADate() - BaseDate.ToOADate();
						}
						if (cnt < 1 || time < model.Timing.TBEGIN || time > model.Timing.TEND)
							continue;

						Double[] v = new Double[cnt]; //Profile Depth
						Double[] e = new Double[cnt]; //Profile value
						line = reader.ReadLine();
						if (line == null)
							break;
						// double.Parse throws on a bad token; the outer catch reports the error,
						// and reading stops with the profiles already added kept.
						v = Regex.Split(line.Trim(), "\\s+").Select(double.Parse).ToArray();
						line = reader.ReadLine();
						if (line == null)
							break;
						e = Regex.Split(line.Trim(), "\\s+").Select(double.Parse).ToArray();
						if (v.Length < 1 || v.Length != e.Length)
							continue;

						// A fresh list goes into Data so that the inherited AddPoint appends to
						// it; that list object is then stored in pfDatas. After the loop, Data
						// refers to the last profile read.
						this.Data = new List<DataPoint>();

						// A count larger than the number of parsed depths skips the extra indices.
						// A smaller count ignores the trailing depths.
						for (i = 0; i < cnt; i++)
						{
							if (i >= v.Length)
								continue;
							AddPoint(e[i], v[i]);
						}
						Times.Add(time);
						pfDatas.Add(this.Data);
					}
				}
			}
			catch (Exception e)
			{
				CommonLib.ShowReadWriteFileError(fileName, e, true);
			}
		}


		/// <summary>
		/// Appends to station.VPResult without clearing it. It returns early without a target cell,
		/// when WC output is not ready, or when no model times are found. The WS and WC files are
		/// opened here only if they were closed, and the finally block closes only those opened
		/// here.
		/// </summary>
		public void LoadModel(Station station, Model model, Cell tcell, IODiagnostic diag = null)
		{
			if (tcell == null)
				return;
			int sID = station.ClsID;
			// A station layer outside 0..KC falls back to the top layer KC.
			EFDC_Layer gL = new EFDC_Layer(1)
			{
				Parameter = station.Parameter,
				LayerOption = (station.K < 0 || station.K > model.Grid.KC)? model.Grid.KC : station.K,
				Model = model
			};
			EFDC_Layer botL = new EFDC_Layer(1)
			{
				Parameter = model.GetParameter(Parameters.Bottom_Elevation),
				LayerOption = (station.K < 0 || station.K > model.Grid.KC) ? model.Grid.KC : station.K,
				Model = model
			};
			
			model.Results.GetTimes(model.Results.OutputWS, false, diag);
			station.L = tcell.ID;
			station.Elev = tcell.BELV;
			List<Cell> cells = new List<Cell>();
			cells.Add(tcell);
			// Results are addressed by zero-based cell index, hence ID - 1.
			int[] cell1ds = new int[] { tcell.ID - 1 };
			//SECTION: Interpolate TimeSeries Data at the observation times needed
			if (!model.Results.IsOutputWCReady)
				return;
			
			OutputWS wsF = model.Results.OutputWS;
			bool bOpenedWS = wsF.IsOpened;
			if (!bOpenedWS)
				if (wsF != null) wsF.Open(false);
			
			OutputWC wcF = model.Results.OutputWC;
			bool bOpenedWC = wcF.IsOpened;
			if (!bOpenedWC)
				if (wcF != null) wcF.Open(false);			
			try
			{
			String strDiag = diag != null ? diag.Text : "";
			Double[] times;
			float[][] dataVP;
			float[][][] dataPF= null;
			if (diag != null)
			{
				station.Parameter.Diag = diag;
			}
			times = model.GetTimes(station.Parameter.ID, 0, out int ind, false);
			if (times == null)
				return;
			Double time = 0.0D;
			if (diag != null) diag.isWriteLog = false;
			if (gL.Parameter.Group == Group.WaterQuality || gL.Parameter.Group == Group.Velocities || gL.Parameter.Group == Group.RPEM || gL.Parameter.Group == Group.SedimentDiagenesis)
				sID = 0;
			for (int I = 0; I < station.VPData.Times.Count; I++)
			{
				// Example: output times {0, 1, 2} and an observation at 1.4. Index 2 is the first
				// later time, but 1 is closer (0.4 against 0.6), so ind becomes 1. An observation
				// at 5 leaves ind at 3, which is clamped to 2.
				ind = 0;
				time = station.VPData.Times[I];
				// Finds the first output time after the observation, then takes the earlier
				// neighbour when it is closer. If no later time exists, the last output time is used.
				for (ind = 0; ind < times.Length; ind++)
				{
					if (times[ind] > time)
					{
						int ind1 = ind - 1;
						if (ind1 >= 0)
						{
							if (Math.Abs(times[ind] - time) > Math.Abs(times[ind1] - time))
							{
								ind = ind1;
							}
						}
						break;
					}
				}
				
				if (ind >= times.Length)
					ind = times.Length - 1;
				// Only an empty time array reaches -1 here.
				if (ind < 0)
					break;
				float[] botEs, deps;
				// At output index 0 the cell's stored bottom elevation and depth are used instead
				// of values read from results.
				if (ind > 0)
				{
					botEs = model.Results.GetBottomElevation(times[ind], ind, cell1ds, false);
					deps = model.Results.GetWaterDepth(times[ind], ind, cell1ds, false);
				}
				else
				{
					botEs = new float[1];
					deps = new float[1];
					botEs[0] = tcell.BELV;
					deps[0] = tcell.Depth;
				}
				if (diag != null) diag.Text = "Interpolate data";
				if (diag != null) diag.Text = "";
				Double t = times[ind];
				if (diag != null) diag.Text = String.Format("Read data from Station({0}, time: {1})", Name, t);
				if (diag != null) diag.Prefix = String.Format("Station({0}) ", station.Name);
				
				dataVP = EFDC_Layers.GetDataVP(cells, out dataPF, model, station.Parameter.ID, t , ind, ind == 0, ref gL, sID, 0, 0, 
					station.SubOpt, station.SubOpt, station.DOCutoff, 0, 0, null);
				if (diag != null) diag.Prefix = "";
				if (diag != null && 
					I % 100 == 0)
					diag.Text = strDiag + String.Format("Total {0} steps, processed {1}", times[times.Length - 1], times[ind]);
				// 2021-1-12: use actual simulation time
				station.VPResult.Times.Add(times[ind]);
				
				if (botEs != null)
				{
					List<DataPoint> points = new List<DataPoint>();
					Double val1 = 0.0D;
					Double val;
					// Zs holds the height of each layer centre above the bed, in the
					// layer-thickness unit. With KL = 1 and thicknesses 0.25 each over 4 layers,
					// Zs is 0.125, 0.375, 0.625, 0.875. A depth of 4 m over a bed at 10 m then
					// gives elevations 10.5, 11.5, 12.5, 13.5.
					Double pLay = LayerThickness(model, tcell, tcell.KL - 2);
					Double[] Zs = new Double[model.Grid.KC];
					Zs[tcell.KL - 1] = - pLay / 2.0;
					for (int i1 = tcell.KL - 1; i1 < model.Grid.KC; i1++)
					{
						if (i1 > 0)
						{
							Zs[i1] = Zs[i1 - 1] + ( LayerThickness(model, tcell, i1) + LayerThickness(model, tcell, i1 - 1))/2.0D;
						}
						else
						{
							Zs[i1] += LayerThickness(model, tcell, i1);
							Zs[i1] = Zs[i1] / 2.0D;
						}
					}
					// The profile is bracketed by value-0 points at the bed and at the water
					// surface. ErrorStatisticsVPData starts at index 1 and stops before the last
					// point to leave them out, and reads the surface elevation from the last
					// point.
					points.Add(new DataPoint(0.0D, botEs[0]));
					for (int i1 = tcell.KL - 1; i1< model.Grid.KC; i1++)
					{
						val = botEs[0] + Zs[i1] * deps[0];
						// With ParID -1 the bottom elevation is added to the layer value before
						// Scale and Shift are applied. In the other branch a null dataVP leaves
						// val1 at the previous layer's value, starting from 0.
						if (station.ParID == -1)
						{
							if (dataVP != null && dataVP.Length != 0 && dataVP[0].Length != 0)
								val1 = (botEs[0] + dataVP[0][i1]) * station.Scale + station.Shift;
							else
								val1 = (botEs[0] + botEs[0]) * station.Scale + station.Shift;
						}
						else 
							if(dataVP != null)
							val1 = dataVP[0][i1] * station.Scale + station.Shift;
						points.Add(new DataPoint(val1, val));
					}
					points.Add(new DataPoint(0.0D, botEs[0] + deps[0]));
					station.VPResult.pfDatas.Add(points);
				}
			}
			if (diag != null) diag.isWriteLog = true;
			if (diag != null && station.VPResult.pfDatas.Count < 1 && station.VPData.Times.Count > 0)
				diag.Text = diag.Prefix + String.Format("No result data available (Last results: {0}, required results: {1})", 
					station.VPData.Times[0], station.VPData.Times[station.VPData.Times.Count - 1]);
			}
			finally
			{
				if (!bOpenedWS)
					if (wsF != null) wsF.Close();
				if (!bOpenedWC)
					if (wcF != null) wcF.Close();
			}
		}

		/// <summary>
		/// k is a zero-based layer index, and cell.KL - 1 is the lowest layer counted; layers below
		/// it return 0. When IGRIDV is above 1, that lowest layer takes the cell's own DZCKL and
		/// the layers above use ZScale2; otherwise every counted layer uses DZC times ZScale.
		/// </summary>
		private Double LayerThickness(Model model, Cell cell, int k)
		{
			if (model.Grid.IGRIDV > 1)
			{
				if (k == cell.KL - 1)
					return cell.DZCKL;
				else if (k > cell.KL - 1)
					return model.Grid.DZC[k] * cell.ZScale2;
				else
					return 0.0D;
			}
			else
			{
				if (k >= cell.KL - 1)
					return model.Grid.DZC[k] * cell.ZScale;
				else
					return 0.0D;
			}
		}

		/// <summary>
		/// For each observed profile, the simulated interior points are swapped so that X is
		/// elevation. Each observed depth is turned into an elevation by subtracting it from the
		/// simulated surface, or from 0 when there is no simulation. The pair then goes to the
		/// inherited ErrorStatistics. Each dd[i] must have at least 20 entries, and entry 0 is its
		/// point count.
		/// </summary>
		public void ErrorStatisticsVPData(TimeseriesVPData obs, Parameter.Parameter Par, Cell tcell, out Double[] Stats)
		{
			Stats = null;
			TimeSeriesData sd = new TimeSeriesData(BaseDate);
			TimeSeriesData sdo = new TimeSeriesData(BaseDate);
			Double[][] dd = new Double[obs.pfDatas.Count][];
			int cn = 20;
			Stats = new Double[cn];
			for (int i = 0; i < obs.pfDatas.Count; i++)
			{
				sd.Data = new List<DataPoint>();
				sdo.Data = new List<DataPoint>();
				for (int j = 1; i < pfDatas.Count && j < pfDatas[i].Count - 1; j++)
				{
					sd.Data.Add(new DataPoint(pfDatas[i][j].Y, pfDatas[i][j].X));
				}
				if (pfDatas.Count > 0)
				{
					for (int j = 0; j < obs.pfDatas[i].Count; j++)
					{
						if (i < pfDatas.Count)
							sdo.Data.Add(new DataPoint(pfDatas[i][pfDatas[i].Count - 1].Y - obs.pfDatas[i][j].Y, obs.pfDatas[i][j].X));
					}
				}
				else
				{
					for (int j = 0; j < obs.pfDatas[i].Count; j++)
					{
						sdo.Data.Add(new DataPoint(-obs.pfDatas[i][j].Y, obs.pfDatas[i][j].X));
					}
				}
				sd.ErrorStatistics(sdo, Par, out dd[i], true);

			}
			// Stats[0] totals the counts and the other entries become count-weighted averages.
			// When every count is 0 these divisions yield NaN.
			for (int i = 0; i < obs.pfDatas.Count; i++)
			{

				Stats[0] += dd[i][0];
				for (int j = 1; j < cn; j++)
				{
					Stats[j] += dd[i][j] * dd[i][0];
				}
			}
			for (int j = 1; j < cn; j++)
			{
				Stats[j] = Stats[j] / Stats[0];
			}
			// The per-profile time range is replaced by this series' own time span.
			Stats[1] = TimeMin.ToOADate();
			Stats[2] = TimeMax.ToOADate();
		}
		

		/// <summary>
		/// Returns with Stats null when sr is null or this series has no profiles. Profile j of sr
		/// is compared only with profile j here, so the two must share the same time order. With no
		/// valid pairs, count is 0 and the means divide by zero.
		/// </summary>
		public void ErrorStatistics(TimeseriesVPData sr, out Double[] Stats)
		{
			Stats = null;
			if (sr == null)
				return;
			int count = pfDatas.Count; 
			if (count < 1)
				return;
			DateTime d;
			double obs1, sim1, err1;
			DateTime dmax = sr.TimeMax;
			DateTime dmin = sr.TimeMin;
			Double vmax = Double.MinValue;
			Double vmin = Double.MaxValue;
			List<Double> obs = new List<Double>();
			List<Double> sim = new List<Double>();
			Double sum0 = 0;
			Double sum1 = 0;
			Double sum2 = 0;
			Double sum3 = 0;
			Double sumxy = 0;
			Double sum2x = 0;
			Double sum2y = 0;
			Double sum12 = 0;
			Double total = 0;
			Double wele;
			int c = 0;
			int j;
			Double[] sim0 = new Double[count];
			int jj = 0;
			if (pfDatas.Count < 1)
				return;
			for (j = 0; j < count && j < sr.pfDatas.Count; j++)
			{
				//   loop through simulated time series
				for (int i1 = 0; i1 < sr.pfDatas[j].Count; i1++)
				{
					// Points were stored as AddPoint(value, height), so X holds the observed value
					// and Y holds the elevation.
					total = sr.pfDatas[j][i1].X;  //because of: AddPoint(V, H);
					if (Double.IsNaN(total))
						continue;
					wele = sr.pfDatas[j][i1].Y;   //Elevation
					d = sr.BaseDate.AddDays(wele);
					obs1 = total;
					sim1 = Interpolation(wele, j);
					jj = -jj;
					sim0[j] = sim1;
					if (!Double.IsNaN(sim1))
					{
						c++;
						err1 = obs1 - sim1;
						sum1 += sim1;
						sum0 += obs1;
						sum3 += err1;
						sum12 += sim1 * sim1;
						sum2 += obs1 * obs1;
						sumxy += obs1 * sim1;
						sum2x += err1 * err1;
						sum2y += Math.Abs(err1);
						if (dmax > d)
							dmax = d;
						if (dmin < d)
							dmin = d;
						if (vmin > obs1)
							vmin = obs1;
						if (vmax < obs1)
							vmax = obs1;
						obs.Add(obs1);
						sim.Add(sim1);
					}
				}
			}
			count = c;
			// These are n·Σo² − (Σo)², clamped at 0 against rounding, so std0 is the population
			// standard deviation. For observations {1, 3}: 2·10 − 16 = 4, the root is 2 and
			// dividing by 2 gives 1.
			Double sum2a = Math.Max((count * sum2 - sum0 * sum0), 0.0);
			Double sum1a = Math.Max((count * sum12 - sum1 * sum1), 0.0);
			Double sumMulti = count * sumxy - sum0 * sum1;
			Double mean0 = sum0 / count;          //mean of observed data
			Double mean1 = sum1 / count;          //mean of simulated data
			Double std0 = Math.Sqrt(sum2a) / count; //std of observed data
			Double std1 = Math.Sqrt(sum1a) / count;   //std of simulated data
			Double mean = sum3 / count;            //mean of the errors
			Double meanE = sum2y / count;          //mean of the absolute errors
			Double pmeanE = 100 * meanE / mean0;                 //absolute percent error  , absolute Mean Percent (relative error)
			Double rmserror = Math.Sqrt(sum2x / count);   //RMS error
			Double prmserror = 100 * rmserror / (vmax - vmin);    //Normalized Percent Error  , normalized RMS error
			Double relError = mean0 > 0 ? 100 * rmserror / mean0 : 0; //relative RMS error
			// This equals Σ(o − mean)². Constant observations make it 0, and Nash is then reported
			// as 0.
			Double nashnum = sum2 - count * mean0 * mean0;   //Nash-Sutcliff
			Double nash = nashnum != 0 ? 1.0 - sum2x / nashnum : 0.0;   //Neshs    , E1,E2
			// Slope and intercept of the regression of simulated on observed values. When the
			// observations have no spread, the slope is set to 1 and the intercept to 0.
			Double R2 = (sumMulti * sumMulti)/(sum2a*sum1a);   //correlation coefficient
			Double  aa = sumMulti/sum2a;   //Slope  , A1,A2
			Double bb = sum1 / count - aa * mean0;
			Double sum3a=0, sum3b=0;
			if (sum2a <= 0)
			{
				aa = 1;
				bb = 0.0;
			}
			for (j = 0; j < count; j++)
			{
				sum3a += Math.Abs(obs[j] - mean0);
				sum3b += Math.Abs(sim[j] - mean0);
			}
			// Absolute-error forms: nash1 divides by Σ|o − mean|, and nash2 adds Σ|s − mean| of
			// the simulated values to that divisor.
			Double nash1 = 1.0 - sum2y / sum3a;   //Neshs    , E1,E2
			Double nash2 = 1.0 - sum2y / (sum3a + sum3b);   //Neshs    , E1,E2
			Stats = new Double[19];
			Stats[0] = count;

			if (count > 0)
			{
				Stats[1] = dmax.ToOADate();
				Stats[2] = dmin.ToOADate();
			}
			else
			{
				Stats[1] = TimeMin.ToOADate();
				Stats[2] = TimeMax.ToOADate();
			}

			Stats[3] = mean0;
			Stats[4] = mean1;
			Stats[5] = mean;
			Stats[6] = pmeanE;
			Stats[7] = meanE;
			Stats[8] = rmserror;
			Stats[9] = prmserror;
			Stats[10] = nash;
			Stats[11] = std0;
			Stats[12] = std1;
			Stats[13] = relError;
			Stats[14] = nash1;  //Neshs    , E1
			Stats[15] = nash2;
			Stats[16] = R2;
			Stats[17] = aa;
			Stats[18] = bb;
		}
		

		/// <summary>
		/// Returns with the default Stats when WS output is not ready. Entries 11 to 14 keep the
		/// value ranges of sr and of this series. Each simulated profile is assigned to Data in
		/// turn, and an exception is shown in a message box before the totals are computed.
		/// </summary>
		public void ErrorStatistics_bk(Model model, TimeseriesVPData sr, out Double[] Stats, Cell tcell)
		{
			int i;
			Int32 count = 0;
			Stats = new Double[] {0, 0, 0, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, 0, 0, 0, 0};
			Stats[0] = count;
			Stats[1] = sr.TimeMin.ToOADate();
			Stats[2] = sr.TimeMax.ToOADate();
			Stats[11] = sr.ValueMin;
			Stats[12] = sr.ValueMax;
			Stats[13] = this.ValueMin;
			Stats[14] = this.ValueMax;
			Double obs1, sim1, err1;
			Double sum1 = 0.0D;
			Double sum2 = 0.0D;
			Double sum3 = 0.0D;
			Double sum4 = 0.0D;
			Double sum5 = 0.0D;
			Double sum6 = 0.0D;
			Double sum7 = 0.0D;
			Double sum8 = 0.0D;
			DateTime dmax = sr.TimeMax;
			DateTime dmin = sr.TimeMin;
			float wele = 0;
			OutputWS wsO = model.Results.OutputWS;
			if (!model.Results.IsOutputWSReady)
				return;
			wsO.Open(false);
			try
			{
				for (i = 0; i < sr.pfDatas.Count; i++)
				{
					if (i >= pfDatas.Count)
						break;
					Data = pfDatas[i];
					for (int i1 = 0; i1 < sr.pfDatas[i].Count; i1++)
					{
						if (Double.IsNaN(sr.pfDatas[i][i1].Y))
							continue;

						wele = (float)sr.pfDatas[i][i1].Y;
						double v = Interpolation(sr.pfDatas[i][i1].Y, i);
						if (!Double.IsNaN(v))
						{
							obs1 = sr.pfDatas[i][i1].X;
							sim1 = v;
							err1 = obs1 - sim1;
							count = count + 1;
							sum1 = sum1 + obs1;
							sum2 = sum2 + sim1;
							sum3 = sum3 + err1;
							sum4 = sum4 + Math.Abs(err1);
							sum5 = sum5 + err1 * err1;
							sum8 = sum8 + ((float)obs1) * (float)obs1;
						}
					}
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				wsO.Close();
			}
			sum3 = sum3 / count;
			// This must run before sum4 and sum1 become means, because it needs the raw totals. It
			// gives the total absolute error as a percent of the total observed value.
			sum6 = 100.0D * sum4 / sum1;
			sum4 = sum4 / count;
			sum1 = sum1 / count;
			sum2 = sum2 / count;
			// This relies on sum1 already being the mean while sum5 is still the raw squared-error
			// total, so it has to come before the square root on the next line.
			sum8 = 1 - sum5 / (sum8 - count * sum1 * sum1);
			sum5 = Math.Sqrt(sum5 / count);
			sum7 = 100.0D * sum5 / (sr.ValueMax - sr.ValueMin);
			Stats[0] = count;
			Stats[1] = this.TimeMin.ToOADate();
			Stats[2] = this.TimeMax.ToOADate();
			Stats[3] = sum1;
			Stats[4] = sum2;
			Stats[5] = sum3;
			Stats[6] = sum6;
			Stats[7] = sum4;
			Stats[8] = sum5;
			Stats[9] = sum7;
			Stats[10] = sum8;
		}

		/// <summary>
		/// Expects itime to index pfDatas and that profile to be sorted by ascending Y. Profiles
		/// with fewer than two points give NaN. The binary search narrows low and fin to adjacent
		/// points bracketing WEle, or to the end pair when WEle lies outside, which then
		/// extrapolates. Example: Y {0, 1, 2}, X {10, 20, 40}, WEle 1.5 gives low = 1, fin = 2, u =
		/// 0.5 and 30.
		/// </summary>
		public Double Interpolation(Double WEle, int itime)
		{
			int low, fin, mid;
			Double eps = 0.0D;
			Double afdh;
			Double u = 1.0D;
			fin = pfDatas[itime].Count - 1;
			if (fin < 1)
				return Double.NaN;
			low = 0;
			while (fin - low > 1)
			{
				mid = (int)Math.Floor((low + fin) / 2.0);
				if (WEle >= pfDatas[itime][mid].Y)
				{
					low = mid;
				}
				else
				{
					fin = mid;
				}
			}
			afdh = pfDatas[itime][fin].Y - pfDatas[itime][low].Y;
			// eps is 0, so these shortcuts fire only on exact equality. Two points at the same
			// height return their average.
			if (Math.Abs(WEle - pfDatas[itime][low].Y) <= eps)
			{
				return pfDatas[itime][low].X;
			}
			if (Math.Abs(WEle - pfDatas[itime][fin].Y) <= eps)
			{
				return pfDatas[itime][fin].X;
			}

			if (Math.Abs(afdh) <= eps)
			{
				return 0.5 * (pfDatas[itime][low].X + pfDatas[itime][fin].X);
			}
			try
			{
				u = (WEle - pfDatas[itime][low].Y) / afdh;
				return pfDatas[itime][low].X + u * (pfDatas[itime][fin].X - pfDatas[itime][low].X);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
			return Double.NaN;
		}
		
	}
}
