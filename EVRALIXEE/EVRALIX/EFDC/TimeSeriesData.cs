/*
 * Holds a time series whose points carry an X in days after BaseDate and one or more float values,
 * along with drawing settings and a running minimum and maximum. Values enter through the AddPoint
 * overloads, which apply Scale and Shift and update m_min and m_max. Those overloads are fed by
 * the text reader, by LoadModel and LoadModelHF (one model value per call for a station), and by
 * the LBound and UBound copies. Interpolation and Interpolate_Array read values back at any time,
 * and the static CombineSeriesColumns overloads use them to line up observations with model
 * series. ErrorStatistics treats this series as the model and a second series as the observations,
 * and fills a 20-entry statistics array; the binary search in Interpolation(double) expects X to
 * ascend.
 */
using EVRALIX;
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using EVRALIX.EFDC.Parameter;

namespace EVRALIX.EFDC
{
	public class TimeSeriesData
	{
		public string Name;

		public int Type;	

		/// <summary>
		/// Points in the order they were added; TimeMin, TimeMax and the interpolators read X as
		/// days after BaseDate.
		/// </summary>
		public List<DataPoint>  Data;

 		/// <summary>
 		/// Smallest scaled value that is not NaN passed through AddPoint, NaN until the first one;
 		/// series whose Data list is assigned directly keep it NaN.
 		/// </summary>
 		protected double m_min;

		/// <summary>
		/// Largest scaled value that is not NaN passed through AddPoint, kept the same way as
		/// m_min.
		/// </summary>
		protected double m_max;

		public DateTime BaseDate;
 
		public Color LineColor;

		public SymbolObject Symbol;

		public int Width;

		public Brush Fill;

		/// <summary>
		/// Tol time in minutes that to judge whether the time is matched 
		/// </summary>
		public float TimeTol;

		/// <summary>
		/// Every incoming value is stored as value * Scale + Shift, and Shift starts at 0 because
		/// the constructors leave it unset.
		/// </summary>
		public double Scale;

		public double Shift;

		/// <summary>
		/// Value of no data
		/// </summary>
		public float NoData;

		/// <summary>
		/// number of values: 1 for time series, 2 for series with confidence interval
		/// </summary>
		public int Rank;

		/// <summary>
		/// Id -> column name
		/// </summary>
		public string[] Columns;

		/// <summary>
		/// Factor applied to this series' interpolated values in ErrorStatistics, only when
		/// CalibType is ComparisonType.FX.
		/// </summary>
		public double Mult;

		public ComparisonType CalibType;

		/// <summary>
		/// Constructor
		/// </summary>
		public TimeSeriesData()
		{
			// BaseDate keeps the default DateTime here, so times converted before it is set are
			// measured from DateTime.MinValue.
			Name = "";
			Type = 0;
			Data = new List<DataPoint>();
			m_min = double.NaN;
			m_max = double.NaN;
			LineColor = Color.Blue;
			Symbol = new SymbolObject();
			Symbol.Style = SymbolStyle.Points;
			Symbol.Size = 9f;
			Width = 1;
			Fill = new SolidBrush(Color.Transparent);
			TimeTol = 5f;
			Scale = 1.0;
			NoData = -999f;
			Rank = 1;
			Mult = 1d;
		}

		/// <summary>
		/// Constructor for time series
		/// </summary>
		/// <param name="basedate"></param>
		public TimeSeriesData(DateTime basedate)
		{
			Name = "";
			Type = 0;
			Data = new List<DataPoint>();
			m_min = double.NaN;
			m_max = double.NaN;
			BaseDate = basedate;
			LineColor = Color.Blue;
			Symbol = new SymbolObject();
			Symbol.Style = SymbolStyle.Points;
			Symbol.Size = 9f;
			Width = 1;
			Fill = new SolidBrush(Color.Transparent);
			TimeTol = 5f;
			Scale = 1.0;
			NoData = -999f;
			Rank = 1;
			Mult = 1d;
		}

		/// <summary>
		/// Uses the first point, so it is the earliest time only while points are in ascending X;
		/// an empty series gives BaseDate.
		/// </summary>
		public DateTime TimeMin
		{
			get
			{
				if (Data.Count > 0)
				{
					return BaseDate.AddDays(Data[0].X);
				}
				else
				{
					return BaseDate;
				}
			}
		}

		public DateTime TimeMax
		{
			get
			{
				if (Data.Count > 0)
				{
					return BaseDate.AddDays(Data[Data.Count - 1].X);
				}
				else
				{
					return BaseDate;
				}
			}
		}

		/// <summary>
		/// NaN for an empty series even if m_min was set earlier.
		/// </summary>
		public double ValueMin
		{
			get
			{
				if (Data.Count > 0)
				{
					return m_min;
				}
				else
				{
					return double.NaN;
				}
			}
		}

		public double ValueMax
		{
			get
			{
				if (Data.Count > 0)
				{
					return m_max;
				}
				else
				{
					return double.NaN;
				}
			}
		}

		/// <summary>
		/// Copies each point's Z into a new series when the first point has rank 2 or more; only
		/// the first point's rank is checked. The copy has Scale 1 and Shift 0, so the stored
		/// values pass through unchanged.
		/// </summary>
		public TimeSeriesData LBound
		{
			get
			{
				if (Data == null || Data.Count == 0 || Data[0].Rank < 2)
				{
					return null;
				}

				var ts = new TimeSeriesData(BaseDate);
				foreach (var p in Data)
				{
					ts.AddPoint(p.X, p.Z);
				}
				return ts;
			}
		}

		/// <summary>
		/// Same as LBound but copies W and needs rank 3 or more on the first point.
		/// </summary>
		public TimeSeriesData UBound
		{
			get
			{
				if (Data == null || Data.Count == 0 || Data[0].Rank < 3)
				{
					return null;
				}

				var ts = new TimeSeriesData(BaseDate);
				foreach (var p in Data)
				{
					ts.AddPoint(p.X, p.W);
				}
				return ts;
			}
		}

		/// <summary>
		/// Add a tdmValue for Time series
		/// </summary>		
		public void AddPoint(double time, double value)
		{
			double x = time;
			// A NaN input is stored as NaN without scaling and leaves min and max alone; for
			// example with Scale 2 and Shift 1, an input of 3 is stored as 7.
			double value1 = double.NaN;
			if (!double.IsNaN(value))
			{
				value1 = value * Scale + Shift;
				// The first value that is not NaN sets min and max. After that, only values that
				// are not NaN can change them.
				if (m_min > value1 || double.IsNaN(m_min))
				{
					m_min = value1;
				}
				if (m_max < value1 || double.IsNaN(m_max))
				{
					m_max = value1;
				}
			}
			Data.Add(new DataPoint(x, value1));
		}

		/// <summary>
		/// Add a tdmValue for Time series
		/// </summary>		
		public void AddPoint(double time, float[] values)
		{
			// A null array adds a point with an empty value array at the given time.
			int n = values != null ? values.Length : 0;
			double x = time;
			float[] y = new float[n];
			for (int i = 0; i < n; ++i)
			{
				// Each element is scaled in double and then cast to float, and min and max are
				// tracked across all elements of all points.
				y[i] = (float)(values[i] * Scale + Shift);
				if (!float.IsNaN(y[i]))
				{
					if (m_min > y[i] || double.IsNaN(m_min))
					{
						m_min = y[i];
					}
					if (m_max < y[i] || double.IsNaN(m_max))
					{
						m_max = y[i];
					}
				}
			}
			Data.Add(new DataPoint(x, y));
		}

		/// <summary>
		/// Add a tdmValue for Time series
		/// </summary>		
		public void AddPoint(DateTime time, double value)
		{
			// Converts to days after BaseDate through OLE Automation dates, so a time 36 hours
			// after BaseDate is added at X = 1.5.
			double x = time.ToOADate() - BaseDate.ToOADate();
			AddPoint(x, value);
		}

		/// <summary>
		/// Returning times as a DateTime array  
		/// </summary>
		public DateTime[] TimeValues()
		{
			int n = Data.Count;
			DateTime[] times = new DateTime[n];
			for (int i = 0; i < n; ++i)
			{
				times[i] = BaseDate.AddDays(Data[i].X);
			}
			return times;
		}

		/// <summary>
		///  Returning times as a real number arrays
		/// </summary>
		public double[] XValues()
		{
			int n = Data.Count;
			double[] xvs = new double[n];
			for (int i = 0; i < n; ++i)
			{
				xvs[i] = Data[i].X;
			}
			return xvs;
		}

		/// <summary>
		/// Returning the values of a column as a real number array
		/// </summary>
		/// <param name="colId"> the column index </param>
		public float[] YValues(int colId)
		{
			int n = Data.Count;
			float[] tvs = new float[n];
			for (int i = 0; i < n; ++i)
			{
				// A column index outside a point's value array gives NaN for that point, so rows
				// of different lengths are handled.
				tvs[i] = (colId >= 0 && colId < Data[i].Values.Length) ? Data[i].Values[colId] : float.NaN;
			}
			return tvs;
		}

		/// <param name="first">the major series </param>
		/// <param name="second"> the minor series </param>
		/// <param name="option"> 1 for union times, otherwise intersect times </param>
		public static TimeSeriesData CombineSeriesColumns(TimeSeriesData first, TimeSeriesData second, int option)
		{
			// Builds a rank-2 series from column 0 of each input, placed at the union or
			// intersection of their times.
			TimeSeriesData m = null;
			int id1 = 1;
			int id2 = 1;
			// Comparer for Data Time
			var comparer = new TimeComparer(first.TimeTol);

			// Getting time of first and second series
			var times1 = first.TimeValues();
			var times2 = second.TimeValues();
			DateTime[] times;
			// Calculating the union or intersect of two array
			if (option == 1)
			{
				// The union merges times that the comparer, built from the first series' TimeTol,
				// treats as equal; the intersection below compares DateTime values by exact
				// equality.
				times = times1.Union(times2, comparer).ToArray();
			}
			else
			{
				times = times1.Intersect(times2).ToArray();
			}
			// Sorting the result
			Array.Sort(times);

			// Composing the new series 
			int rank = 2;
			int n = times.Length;
			List<DataPoint> tss = new List<DataPoint>();
			for (int i = 0; i < n; ++i)
			{
				// Time for the new series
				double t = times[i].Subtract(first.BaseDate).TotalDays;
				// Interpolating the major series
				var v1 = first.Interpolation(t);
				// Interpolating the minor series
				var v2 = second.Interpolation(times[i]);
				// Interpolation returns NaN outside a series' range, so at union times covered by
				// only one series the other column holds NaN.
				var v = new float[2] { v1[id1 - 1], v2[id2 - 1] };
				tss.Add(new DataPoint(t, v));
			}

			// Creating the new series and return it
			m = new TimeSeriesData();
			m.BaseDate = first.BaseDate;
			m.NoData = first.NoData;
			// Data is assigned directly, so the result's m_min and m_max stay NaN.
			m.Data = tss;
			m.Rank = rank;
			m.Columns = new string[2] { first.Name, second.Name };
			return m;
		}

		public static TimeSeriesData CombineSeriesColumns(TimeSeriesData Data, TimeSeriesData Model)
		{
			// Pairs each observed point that lies in the model's X range with the model value
			// interpolated at that X; the X values of both series are compared directly, so they
			// must count days from the same base.
			TimeSeriesData M = null;

			double vInterp = 0;
			int icount = 0;
			int rank = 2;

			List<DataPoint> tss = new List<DataPoint>();
			for (var i = 0; i < Data.Data.Count; i++)
			{
				if (Utilities.IsBetween(Data.Data[i].X, Model.Data[0].X, Model.Data[Model.Data.Count - 1].X))
				{
					// icount carries the search position between calls: Interpolate_Array returns
					// a positive position and reads a negative input -n as starting at n - 1,
					// hence the sign flip after each call.
					vInterp = Model.Interpolate_Array(Data.Data[i].X, ref icount, false);
					icount = -icount;
					// Points where the model gives its NoData value are left out of the result
					// entirely.
					if (vInterp != Model.NoData)
					{
						var v = new float[2] { Data.Data[i].Y, (float)vInterp };
						tss.Add(new DataPoint(Data.Data[i].X, v));
					}
				}
			}

			M = new TimeSeriesData();
			M.BaseDate = Model.BaseDate;
			M.NoData = Model.NoData;
			M.Data = tss;
			M.Rank = rank;
			M.Columns = new string[2] { Data.Name, Model.Name };
			return M;
		}

		public static TimeSeriesData CombineSeriesColumns(TimeSeriesData Data, List<TimeSeriesData> Model)
		{
			TimeSeriesData M = null;

			double vInterp = 0;
			int icount = 0;

			int rank = 2;

			if (Model == null || Model.Count < 1 || Model[0] == null)
				return null;

			// Each point holds the observation followed by one value per model, so the Rank set
			// here matches the values in each point.
			rank += Model.Count - 1; 

			List<DataPoint> tss = new List<DataPoint>();
			// Each kept point holds the observation in slot 0 and one slot per model, NaN where
			// that model has no value at that X.
			for (var i = 0; i < Data.Data.Count; i++)
			{
				var v = new float[rank];
				v[0] = Data.Data[i].Y;
				bool hasModel = false;
				for (int k = 0; k < Model.Count; k++)
				{
					v[k + 1] = float.NaN;
					if (Utilities.IsBetween(Data.Data[i].X, Model[k].Data[0].X, Model[k].Data[Model[k].Data.Count - 1].X))
					{
						// The same icount hint is passed from model to model; Interpolate_Array
						// starts again at 0 when the hint lies past the list or beyond the target
						// X.
						vInterp = Model[k].Interpolate_Array(Data.Data[i].X, ref icount, false);
						icount = -icount;
						if (vInterp != Model[k].NoData)
						{
							v[k + 1] = (float)vInterp;
							hasModel = true;
						}
					}
				}
				// An observation is kept when at least one model gave a value.
				if (hasModel)
					tss.Add(new DataPoint(Data.Data[i].X, v));
			}

			M = new TimeSeriesData();
			M.BaseDate = Model[0].BaseDate;
			M.NoData = Model[0].NoData;
			M.Data = tss;
			M.Rank = rank;

			// Column names are "Data" followed by "Model " plus each model's name, in model order.
			string[] columns = new string[Model.Count + 1];
			columns[0] = "Data";
			for (int i = 0; i < Model.Count; i++)
			{
				columns[i + 1] = string.Format("Model {0}", Model[i].Name);
			}

			M.Columns = columns;
			return M;
		}

		public void LoadModel(EFDC_Layer lyr, Station station, Model model, double time, int timeIdx, BoundaryGroup bcgroup = null)
		{
			// Appends one model value for the station at the given time, and only when the station
			// has cells and a parameter.
			if (station.CellIdx != null && station.CellIdx.Length > 0)
			{
				lyr.Parameter = station.Parameter;
				if (lyr.Parameter == null)
					return;

				int clsOption = station.ClsID;
				// Velocity, RPEM and sediment diagenesis parameters always use class option 0,
				// whatever the station holds.
				if (lyr.Parameter.Group == Group.Velocities || lyr.Parameter.Group == Group.RPEM || lyr.Parameter.Group == Group.SedimentDiagenesis)
					clsOption = 0;

				lyr.LayerOption = station.K;
				lyr.ToxicOption = station.SubOpt;
				lyr.WQOption = station.SubOpt;
				lyr.DOCutoff = station.DOCutoff;


				object value = 0.0f;
				object z = (float)station.Z;
				lyr.Model = model;

				Parameter.Parameter thePar = station.Parameter;
				int option = lyr.LayerOption;
				// LayerOption picks the Level passed on: 0 or more uses 0f, -2 and -3 use the
				// station elevation, and -4 uses equal weights of 1 / KC per layer (KC = 4 gives
				// 0.25 each) and attaches the boundary group. Any other negative value keeps 0f.
				if (option >= 0)
					value = 0.0f;
				else if (option == -2 || option == -3)
				{
					if (z == null)
						return;

					value = z;
				}
				else if (option == -4)
				{
					float[] tmp = new float[model.Grid.KC];
					for (int i = 0; i < model.Grid.KC; ++i)
						tmp[i] = 1f / model.Grid.KC;
					value = tmp;
					thePar.BCGroup = bcgroup;
				}

				// Values are read only when the parameter's ViewOpt has the VIEW_TS bit set.
				if (thePar != null && (thePar.ViewOpt & Parameter.Parameter.VIEW_TS) != 0)
				{
					LayerOptions opt = new LayerOptions(lyr);
					opt.ClassOption = clsOption;
					opt.LayerOption = option;
					opt.Level = value;
					// timeIdx goes by ref to a parameter of this method, so any change the call
					// makes stays here.
					var vals = thePar.GetTimeSeriesValues(timeIdx, ref timeIdx, opt, station.CellIdx, null);
					if (vals != null && vals[0] != null)
					{
						// A result with several values is stored as a vector point, and a single
						// value as a scalar point; both go through Scale and Shift.
						if (vals[0][0].Length > 1)
							AddPoint(time, vals[0][0]);
						else
							AddPoint(time, vals[0][0][0]);
					}
				}
			}
		}

		/// <summary>
		/// Like LoadModel, but reads through GetTimeSeriesValuesHF, which fills Times by ref, and
		/// it looks up only the first station cell.
		/// </summary>
		public void LoadModelHF(EFDC_Layer lyr, Station station, Model model, double time, int timeIdx, float Tolerence, ref double[] Times,
			BoundaryGroup bcgroup = null, IODiagnostic diag = null, bool isClose=true)
		{
			if (station.CellIdx != null && station.CellIdx.Length > 0)
			{
				lyr.Parameter = station.Parameter;
				if (lyr.Parameter == null)
					return;

				int clsOption = station.ClsID;
				if (lyr.Parameter.Group == Group.Velocities || lyr.Parameter.Group == Group.RPEM || lyr.Parameter.Group == Group.SedimentDiagenesis)
					clsOption = 0;

				lyr.LayerOption = station.K;
				lyr.ToxicOption = station.SubOpt;
				lyr.WQOption = station.SubOpt;
				lyr.DOCutoff = station.DOCutoff;

				object z = (float)station.Z;
				lyr.Model = model;

				int tmin = timeIdx;
				float[][] vals;
				Parameter.Parameter thePar = station.Parameter;
				if (thePar != null && (thePar.ViewOpt & Parameter.Parameter.VIEW_TS) != 0)
				{
					object value = 0.0f;
					int option = lyr.LayerOption;
					// Only water-column parameters get a Level chosen from LayerOption; every
					// other group keeps 0f.
					if (thePar.Group == Group.WaterColumn)
					{
						if (option >= 0)
							value = 0.0f;
						else if (option == -2 || option == -3)
							value = (float)z;
						else if (option == -4)
						{
							float[] tmp = new float[model.Grid.KC];
							for (int i = 0; i < model.Grid.KC; ++i)
								tmp[i] = 1f / model.Grid.KC;
							value = tmp;
							thePar.BCGroup = bcgroup;
						}
					}

					Cell theCell = model.Grid.Cell(station.CellIdx[0] + 1);

					// Settings specific to some parameters are copied from the layer before
					// reading: DO option and cutoff, toxic option, and station 0 for the wind and
					// atmospheric weights.
					switch (thePar.ID)
					{
						case Parameters.WQ_DOX:
							(thePar as Parameter.DissolvedOxygen).DOOpt = lyr.WQOption;
							(thePar as Parameter.DissolvedOxygen).DOCutOff = lyr.DOCutoff;
							break;
						case Parameters.WindWeight:
							(thePar as Parameter.WindWeight).StationId = 0;
							break;
						case Parameters.AtmWeight:
							(thePar as Parameter.AtmosphericWeight).StationId = 0;
							break;
						case Parameters.Toxics:
							(thePar as Parameter.ToxicWC).ToxOpt = lyr.ToxicOption;
							break;
						case Parameters.Bed_Toxics:
							(thePar as Parameter.ToxicBed).ToxOpt = lyr.ToxicOption;
							break;
						default: break;
					}

					LayerOptions opt = new LayerOptions(lyr);
					opt.ClassOption = clsOption;
					opt.LayerOption = option;
					opt.Level = value;
					vals = thePar.GetTimeSeriesValuesHF(timeIdx, ref tmin, ref Times, Tolerence, opt, theCell, diag, isClose);
					if (vals != null && vals.Length>0 && vals[0] != null)
					{
						// The point's X comes from Times[timeIdx] as returned by the call, not
						// from the time argument, and is added only when that entry exists and is
						// not NaN.
						if (Times != null && timeIdx < Times.Length && !double.IsNaN(Times[timeIdx]))
						{
							if (vals[0].Length > 1)
								AddPoint(Times[timeIdx], vals[0]);
							else
								AddPoint(Times[timeIdx], vals[0][0]);
						}				
					}
				}
			}
		}

		/// <summary>
		/// Average for confidence 
		/// </summary>
		public float[] Average(double time, double duration)
		{
			// Averages over the window from time - duration / 2 to time + duration / 2 using the
			// interpolated values at both ends plus every stored point strictly inside. With time
			// 10 and duration 2, end values 1 and 3 and one inner value 2 give (1 + 3 + 2) / 3 =
			// 2.
			double t = time - duration / 2;
			double e = time + duration / 2;
			float[] vs;
			float[] avgs = new float[Rank];
			Array.Clear(avgs, 0, Rank);
			int n = 0;
			vs = Interpolation(t);
			// An end is counted only when its first interpolated value is not NaN.
			if (vs != null && vs.Length > 0 && !float.IsNaN(vs[0]))
			{
				for (int i = 0; i < Rank; ++i)
					avgs[i] += vs[i];
				++n;
			}
			vs = Interpolation(e);
			if (vs != null && vs.Length > 0 && !float.IsNaN(vs[0]))
			{
				for (int i = 0; i < Rank; ++i)
					avgs[i] += vs[i];
				++n;
			}

			// Inner points must hold at least Rank values each.
			for (int i = 0; i < Data.Count; i++)
			{
				if (Data[i].X > t && Data[i].X < e)
				{
					for (int j = 0; j < Rank; ++j)
						avgs[j] += Data[i].Values[j];
					++n;
				}
			}
			// When nothing is counted, n is 0 and each 0 / 0 gives NaN.
			for (int j = 0; j < Rank; ++j)
				avgs[j] /= n;
			return avgs;
		}

		/// <summary>
		/// Reads Y by linear search, not Values. A call with a single DateTime argument binds to
		/// the float[] overload below, because C# prefers the candidate that leaves no optional
		/// parameter unfilled.
		/// </summary>
		public double Interpolation(DateTime time, bool IsExtrapolation = false)
		{
			int idx = 0;
			double t = time.ToOADate() - BaseDate.ToOADate();
			// At least two points are needed for interpolation
			if (Data.Count < 2)
			{
				return double.NaN;
			}

			if (time < TimeMin)
			{
				// With extrapolation on, times before the first point use the first segment and
				// times after the last point use the last segment; with it off, both give NaN.
				if (IsExtrapolation)
				{
					idx = 0;
				}
				else
				{
					return double.NaN;
				}
			}
			else if (time > TimeMax)
			{
				if (IsExtrapolation)
				{
					idx = Data.Count - 2;
				}
				else
				{
					return double.NaN;
				}
			}
			else
			{
				for (int i = 0; i < Data.Count - 1; i++)
				{
					if ((t >= Data[i].X) && (t <= Data[i + 1].X))
					{
						idx = i;
						break;
					}
				}
			}

			double dx = Data[idx + 1].X - Data[idx].X;
			// Two points at nearly the same X give their mean instead of dividing by almost zero.
			if (Math.Abs(dx) < 1E-09)
			{
				return (Data[idx + 1].Y + Data[idx].Y) * 0.5;
			}

			// Points (0, 10) and (2, 20) at t = 0.5 give 10 + 5 * 0.5 = 12.5; extrapolating to t =
			// 3 on that segment gives 25.
			return
				Data[idx].Y +
				((Data[idx + 1].Y - Data[idx].Y) / dx)
				* (t - Data[idx].X);
		}

		/// <summary>
		/// Interpolation for each real number X
		/// </summary>
		/// <param name="time"> the current time </param>
		/// <returns> the interpolated values </returns>
		public virtual float[] Interpolation(double time)
		{
			if (Data == null)
				return null;

			// to avoid error caused by extremely closed time but not identical
			double dTimeTol = TimeTol / 1440.0;

			int mean, lo, hi;
			double deltT_01;
			double gamma = 1;

			// The result starts as Rank NaNs, and that is what comes back for fewer than two
			// points or for a time more than the tolerance outside the series.
			float[] result = new float[Rank];
			for (int i = 0; i < Rank; ++i)
				result[i] = float.NaN;

			hi = Data.Count - 1;
			// if there is less then 2 data points, there is no way to interpolate
			if (hi < 1)
				return result;

			// if out side of the series
			lo = 0;
			if (time < Data[lo].X - dTimeTol || time > Data[hi].X + dTimeTol)
			{
				return result;
			}
			// binary search the index
			while (hi - lo > 1)
			{
				mean = (int)Math.Floor((lo + hi) / 2.0);
				if (time >= Data[mean].X)
					lo = mean;
				else
					hi = mean;
			}

			deltT_01 = Data[hi].X - Data[lo].X;
			// A time within the tolerance of a stored point returns that point's values without
			// interpolating; for example 0.002 days after a point at X = 0 returns that point.
			if (Math.Abs(time - Data[lo].X) <= dTimeTol)
			{
				return Data[lo].Values;
			}
			if (Math.Abs(time - Data[hi].X) <= dTimeTol)
			{
				return Data[hi].Values;
			}

			// Neighbours closer together than the tolerance are averaged to avoid dividing by a
			// tiny span.
			if (Math.Abs(deltT_01) <= dTimeTol)
			{
				for (int k = 0; k < Rank; ++k)
					result[k] = (Data[lo].Values[k] + Data[hi].Values[k]) / 2.0f;
				return result;
			}
			try
			{
				// Points X = 0 and 1 with values 10 and 20 give gamma 0.25 at time 0.25 and a
				// result of 12.5.
				gamma = (time - Data[lo].X) / deltT_01;
				for (int k = 0; k < Rank; ++k)
					result[k] = (float)(Data[lo].Values[k] + gamma * (Data[hi].Values[k] - Data[lo].Values[k]));
			}
			catch (Exception ex)
			{
				// If an index error occurs, the message goes to the console and the result keeps
				// whatever entries were already filled, the rest NaN.
				Console.WriteLine(ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Interpolation for each date time
		/// </summary>
		/// <param name="time"> the current time </param>
		/// <returns> the interpolated values </returns>
		public virtual float[] Interpolation(DateTime time)
		{
			return Interpolation(time.Subtract(BaseDate).TotalDays);
		}

		/// <summary>
		/// Reads Y. iTemp is both a search hint and a returned position: a negative input -n starts
		/// the ascending search at n - 1, any other input starts at 0, and on return it holds 1 or
		/// Count for results clamped to an end, otherwise the segment index.
		/// </summary>
		public double Interpolate_Array(double XVal, ref int iTemp, bool bExtrapolate = false)
		{
			int index = 0;
			int iCurrent = 0;
			bool bAscending;
			double frac = 0.0, deltaX = 0.0, vInterp = 0.0;

			// Return value for no data; typically this
			// routine requires at least two data points and returns
			// value for no data if there are not two data points.
			// However, if the number of data points is one (1), this 
			// routine returns the value for the single data point available.
			if (Data.Count < 1)
			{
				iTemp = 0;
				return NoData;
			}

			// A single point returns its own Y whatever XVal is.
			if (Data.Count == 1)
			{
				iTemp = 0;
				return Data[0].Y;
			}

			if (iTemp < 0) iCurrent = Math.Abs(iTemp) - 1;
			else
			{
				iCurrent = 0;
			}
			// Direction is judged from the first and last X only.
			if (Data[0].X > Data[Data.Count - 1].X)
			{
				bAscending = false;
			}
			else
			{
				bAscending = true;
			}


			if (iCurrent >= Data.Count)
				iCurrent = 0;

			// Without extrapolation, any XVal at or beyond an end returns that end's Y.
			if (!bExtrapolate)
			{
				if (bAscending == true)
				{
					if (XVal <= Data[0].X)
					{
						vInterp = Data[0].Y;
						iTemp = 1;
						return vInterp;
					}
					if (XVal >= Data[Data.Count - 1].X)
					{
						vInterp = Data[Data.Count - 1].Y;
						iTemp = Data.Count;
						return vInterp;
					}
				}
				else
				{
					if (XVal <= Data[Data.Count - 1].X)
					{
						vInterp = Data[Data.Count - 1].Y;
						iTemp = 1;
						return vInterp;
					}
					if (XVal >= Data[0].X)
					{
						vInterp = Data[0].Y;
						iTemp = Data.Count;
						return vInterp;
					}
				}
			}

			if (bAscending == true)
			{
				// A hint past the target restarts the search from the first point.
				if (XVal < Data[iCurrent].X)
					iCurrent = 0;
				for (index = iCurrent; index < Data.Count - 1; index++)
				{
					deltaX = Data[index + 1].X - Data[index].X;
					// Takes the first segment with nonzero width whose right end reaches XVal and
					// whose ends are both neither NoData nor NaN. With X 0, 1, 2, Y 10, 20, 30 and
					// XVal 1.5, segment 1 gives frac 0.5 and 25.
					if (Data[index + 1].X >= XVal && deltaX != 0.0 &&
							  Data[index + 1].Y != NoData &&
							  !float.IsNaN(Data[index + 1].Y) &&
							  Data[index].Y != NoData &&
							  !float.IsNaN(Data[index].Y)
									)
					{
						frac = ((XVal - Data[index].X) / deltaX);
						vInterp = Data[index].Y + (Data[index + 1].Y - Data[index].Y) * frac;
						break;
					}
				}
				// No segment qualified: above the last X the last two points are extrapolated, and
				// below it the result equals the last point's Y.
				if (index >= Data.Count - 1)
				{
					if (XVal > Data[Data.Count - 1].X)
					{
						vInterp = Utilities.Interpolate_Linear(
							XVal,
							Data[Data.Count - 2].X, Data[Data.Count - 2].Y,
							Data[Data.Count - 1].X, Data[Data.Count - 1].Y
						  );
					}
					else if (XVal < Data[Data.Count - 1].X)
					{
						index = Data.Count - 1;
						deltaX = Data[Data.Count - 2].X - Data[Data.Count - 1].X;
						frac = ((XVal - Data[index].X) / deltaX);
						vInterp = Data[index].Y + (Data[Data.Count - 1].Y - Data[index].Y) * frac;
					}
					else
					{
						vInterp = Utilities.Interpolate_Linear(
							XVal,
							Data[1].X, Data[1].Y,
							Data[2].X, Data[2].Y);
						index = 1;
					}
				}
			}
			else    // descending
			{
				// For descending X, takes the first point below XVal and interpolates back toward
				// the previous one; with X 4, 2, 0, Y 40, 20, 0 and XVal 3 this gives frac 0.5 and
				// 30.
				for (index = 1; index < Data.Count; index++)
				{
					deltaX = Data[index].X - Data[index - 1].X;
					if (XVal > Data[index].X && deltaX != 0.0)
					{
						frac = ((Data[index].X - XVal) / deltaX);
						vInterp = Data[index].Y + (Data[index - 1].Y - Data[index].Y) * frac;
						break;
					}
				}
				if (index > Data.Count)
				{
					vInterp = Utilities.Interpolate_Linear(
						XVal,
						Data[Data.Count - 1].X, Data[Data.Count - 1].Y,
						Data[Data.Count - 2].X, Data[Data.Count - 2].Y);
					index = Data.Count;
				}
			}

			iTemp = index;
			return vInterp;
		}


		/// <summary>
		/// Compares the observations in sr with this series as the model and writes 20 statistics;
		/// Stats stays all zeros when sr is null or empty, this series is empty, or no valid pair
		/// is found.
		/// </summary>
		public void ErrorStatistics(TimeSeriesData sr, Parameter.Parameter Par, out double[] Stats,
			bool OptInter=false)
		{
			Stats = new double[20];

			if (sr == null)
				return;

			int m = sr.Data.Count;
			if (m < 1)
				return;

			DateTime ts;
			// ete starts at the last observed time and is lowered to the earliest valid pair time,
			// and sts is raised from the first to the latest, so Stats[1] and Stats[2] end up as
			// the first and last valid times.
			DateTime ete = sr.TimeMax;
			DateTime sts = sr.TimeMin;
			double maxV = double.MinValue;
			double minV = double.MaxValue;

			var swsList = new List<double>();
			var smsList = new List<double>();
			double sum_ws = 0;
			double sum_ms = 0;
			double sum_wsms = 0;
			double sum_ws2 = 0;
			double sum_ms2 = 0;

			double sum_er = 0;
			double sum_er2 = 0;
			double sum_abs_er = 0;
			double ws, ms, xvalue;

			int i;
			var vals = new double[m];
			int numValids = 0;
			int id = -1;

			if (Data.Count < 1)
				return;

			double maxError = double.MinValue;
			for (i = 0; i < m; i++)
			{
				ms = sr.Data[i].Y;
				xvalue = sr.Data[i].X;
				if (double.IsNaN(ms) || double.IsNaN(xvalue) ||
					/* Nan ? */
					ms == sr.NoData || xvalue == sr.NoData)
					continue;

				// Unless OptInter is set, only observations inside this series' X range are
				// compared.
				if (OptInter || Utilities.IsBetween(xvalue, Data[0].X, Data[Data.Count - 1].X))
				{
					ts = sr.BaseDate.AddDays(xvalue);
					var x = ms;
					// converting to model unit
					if (Par != null)
						x = Par.ModelUnits.ConvertTo(x, Par.DisplayUnits);
					// id carries the search position for Interpolate_Array and is negated after
					// each call so the next search starts near the last segment.
					ws = Interpolate_Array(xvalue, ref id, false);
					// Mult is applied before the unit conversion, and both sides are converted
					// from model units to display units when Par is given.
					if (CalibType == ComparisonType.FX)
						ws *= Mult;

					if (Par != null)
						ws = Par.ModelUnits.ConvertTo(ws, Par.DisplayUnits);
					id = -id;
					vals[i] = ws;
					if (double.IsNaN(ws) || double.IsNaN(x) ||
						/* Nan ? */
						ws == sr.NoData || x == sr.NoData)
						continue;

					{
						numValids++;
						var error = ws - x;
						sum_ms += x;
						sum_ws += ws;
						sum_er += error;
						sum_er2 += error * error;

						sum_ws2 += ws * ws;
						sum_ms2 += x * x;
						sum_wsms += x * ws;
						sum_abs_er += Math.Abs(error);

						maxError = Math.Max(maxError, error);

						if (ete > ts)
							ete = ts;
						if (sts < ts)
							sts = ts;
						if (minV > x)
							minV = x;
						if (maxV < x)
							maxV = x;
						// swsList collects the observed values and smsList the model values, which
						// the ev sums below read back.
						swsList.Add(x);
						smsList.Add(ws);
					}
				}
			}

			if (numValids < 1)
				return;

			// n times the sum of squares minus the squared sum is n squared times the population
			// variance; for observations 1 and 3 this is 2 * 10 - 16 = 4, and sqrt(4) / 2 = 1
			// gives the standard deviation below.
			double vari_ram = Math.Max(numValids * sum_ms2 - sum_ms * sum_ms, 0.0);
			double vari_ws = Math.Max(numValids * sum_ws2 - sum_ws * sum_ws, 0.0);
			double covar_ram_ws = numValids * sum_wsms - sum_ms * sum_ws;

			double averageRam = sum_ms / numValids;
			double averageWs = sum_ws / numValids;
			double stdRam = Math.Sqrt(vari_ram) / numValids;
			double stdWs = Math.Sqrt(vari_ws) / numValids;

			double maximumError = maxError;
			double averageError = sum_er / numValids;
			double meanAbsError = sum_abs_er / numValids;
			// percentMAE divides by the observed mean.
			double percentMAE = 100.0 * meanAbsError / averageRam;
			double rmse = Math.Sqrt(sum_er2 / numValids);
			// percentRMSE is relative to the observed range, normalizedRMSE to the observed mean
			// when it is positive, and each is 0 when its divisor is not usable.
			double percentRMSE = (maxV - minV != 0.0) ? 100.0 * rmse / (maxV - minV) : 0;
			double normalizedRMSE = (averageRam > 0) ? 100.0 * rmse / averageRam : 0;
			// agnps has the Nash–Sutcliffe form: 1 minus the summed squared error over the sum of
			// squared deviations of the observations from their mean.
			double agnps = (sum_ms2 - numValids * averageRam * averageRam != 0.0) ? 1.0 - sum_er2 / (sum_ms2 - numValids * averageRam * averageRam) : 0;
			// This is the squared Pearson correlation, and the slope and intercept fit model
			// values against observed values; observations with no spread give slope 1 and
			// intercept 0.
			double corelationCoeff = (vari_ram * vari_ws != 0.0) ? (covar_ram_ws * covar_ram_ws) / (vari_ram * vari_ws) : 0;
			double slope = ((vari_ram != 0.0) ? covar_ram_ws / vari_ram : 0.0);
			double intercept = averageWs - slope * averageRam;
			if (vari_ram <= 0.0)
			{
				slope = 1.0;
				intercept = 0.0;
			}
			double ev1 = 0, ev2 = 0;
			for (int j = 0; j < numValids; ++j)
			{
				ev1 += Math.Abs(swsList[j] - averageRam);
				ev2 += Math.Abs(smsList[j] - averageRam);
			}
			// evs scales the summed absolute error by the observations' absolute deviations from
			// their mean; evs0 adds the model values' deviations from that same mean to the
			// divisor.
			double evs = (ev1 != 0.0) ? 1.0 - sum_abs_er / ev1 : 0;
			double evs0 = (ev1 + ev2 != 0.0) ? 1.0 - sum_abs_er / (ev1 + ev2) : 0;

			// Layout: 0 count, 1-2 first and last times as OA dates, 3-4 observed and model means,
			// 5 mean error, 6 percent MAE, 7 MAE, 8 RMSE, 9 percent RMSE, 10 agnps, 11-12 standard
			// deviations, 13 normalized RMSE, 14-15 evs and evs0, 16 r squared, 17 slope, 18
			// intercept, 19 largest signed error.
			Stats[0] = numValids;
			if (numValids > 0)
			{
				Stats[1] = ete.ToOADate();
				Stats[2] = sts.ToOADate();
			}
			else
			{
				Stats[1] = TimeMin.ToOADate();
				Stats[2] = TimeMax.ToOADate();
			}
			Stats[3] = averageRam;
			Stats[4] = averageWs;
			Stats[5] = averageError;
			Stats[6] = percentMAE;
			Stats[7] = meanAbsError;
			Stats[8] = rmse;
			Stats[9] = percentRMSE;
			Stats[10] = agnps;
			Stats[11] = stdRam;
			Stats[12] = stdWs;
			Stats[13] = normalizedRMSE;
			Stats[14] = evs;
			Stats[15] = evs0;

			Stats[16] = corelationCoeff;
			Stats[17] = slope;
			Stats[18] = intercept;
			Stats[19] = maximumError;
		}

		/// <summary>
		/// read segment. 
		/// </summary>
		/// <param name="fileName"> the path of the data file </param>
		/// <param name="timeBegin"> the start time for reading, usage to read complete data </param>
		/// <param name="timeEnd"> the end time for reading, usage to read complete data </param>
		public void ReadFromFile(string fileName, IODiagnostic diag, double timeBegin=-1, double timeEnd=-1)
		{
			// Passes the current BaseDate, which a base-date line in the file header can still
			// replace.
			ReadTimeSeriesFile(fileName, new DateTime?(this.BaseDate), timeBegin, timeEnd);
		}

		public void ReadTimeSeriesFile(string fileName, DateTime? baseDate=null, double timeBegin = -1, double timeEnd = -1)
		{
			if (!File.Exists(fileName))
				return;
			if (baseDate != null)
				BaseDate = baseDate.Value;
			int numSegs = 0;
			DateTime dt = BaseDate;
			int numSeg = 0;
			string format = "";
			string line = "";
			try
			{
				using (var sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
				{
					while (!sr.EndOfStream)
					{
						line = sr.ReadLine();
						line = line.Trim();
						// Header keywords are handled and skipped. BASF and BASD take a date from
						// fixed character positions, NODATAVALUE sets NoData, NUMDATACOLUMNS sets
						// Rank (how many values each row keeps), FORMAT sets a DateTime pattern
						// for the start of each row, and BASA lines are skipped with no effect.
						if (line.StartsWith("*BASF") ||
							line.StartsWith("*BASD") ||
							line.StartsWith("*BASA") ||
							line.StartsWith("*NODATAVALUE") ||
							line.StartsWith("*NUMDATACOLUMNS") ||
							line.StartsWith("*FORMAT")
						   )
						{
							if (line.StartsWith("*BASF"))
							{
								// TryParse writes dt even when it fails, and dt, not BaseDate, is
								// the base used for the rows that follow.
								if (DateTime.TryParse(line.Substring(11, 10), out dt))
									BaseDate = dt;
							}
							else if (line.StartsWith("*BASD"))
							{
								if (DateTime.TryParse(line.Substring(10, 10), out dt))
									BaseDate = dt;
							}
							else if (line.StartsWith("*NODATAVALUE"))
							{
								float noDataValue = NoData;
								if (float.TryParse(line.Substring("*NODATAVALUE".Length).Trim(), out noDataValue))
									NoData = noDataValue;
							}
							else if (line.StartsWith("*NUMDATACOLUMNS"))
							{
								int noDataValue = Rank;
								if (int.TryParse(line.Substring("*NUMDATACOLUMNS".Length).Trim(), out noDataValue))
									Rank = noDataValue;
							}
							else if (line.StartsWith("*FORMAT"))
							{
								format = line.Substring("*FORMAT".Length).Trim();
							}

							continue;
						}

						// Any other line with two or more tokens sets Name from the tokens after
						// the first, and the first token is parsed as a row count; it becomes 0
						// when that token is not a whole number.
						var toks = Regex.Split(line.Trim(), @"\s*,\s*|\s+");
						if (toks.Length > 1)
						{
							int.TryParse(toks[0], out numSeg);
							Name = String.Join(" ", toks.Skip(1));
						}

						// A count above zero reads that many following lines as data rows and
						// stops the segment early when a row returns false; with no count the line
						// itself is tried as a data row.
						if (numSeg > 0)
						{
							for (int n = 0; n < numSeg; ++n)
							{
								line = sr.ReadLine();
								if (!AddPoint(line, dt, format, timeBegin, timeEnd))
									break;
							}
							++numSegs;
						}
						else
						{
							AddPoint(line, dt, format, timeBegin, timeEnd);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors are reported through CommonLib, and any points read before the error stay
				// in Data.
				CommonLib.ShowReadWriteFileError(fileName, ex, true);
			}
		}

		/// <summary>
		/// Parses one data row and returns false only when reading should stop: a null line, fewer
		/// than two tokens, or a time after timeEnd.
		/// </summary>
		private bool AddPoint(string line, DateTime baseDt, string format, double timeStart = -1, double timeEnd = -1, bool isSkipSmallTimestep = false)
		{
			DateTime dateTime;
			string[] toks;
			int n = format.Length;
			if (line == null)
				return false;

			line = line.Trim();
			toks = Regex.Split(line, @"\s*,\s*|\s+");
			int m = toks.Length;
			if (m < 2)
				return false;

			bool valid = true;
			double xvalue = 0;
			float[] vs = null;
			// With a FORMAT, the first format-length characters are parsed exactly with the
			// invariant culture and the values follow them.
			if (n > 0 && line.Length > n)
			{
				string fmt = line.Substring(0, n);
				line = line.Substring(n).Trim();
				toks = Regex.Split(line, @"\s*,\s*|\s+");
				valid = DateTime.TryParseExact(fmt, format,
					CultureInfo.InvariantCulture, DateTimeStyles.None,
					out dateTime);
				if (valid)
					xvalue = dateTime.Subtract(baseDt).TotalDays;
				vs = ParseValues(toks, 0);
			}
			else if (toks.Length >= 2 && toks[1].IndexOf(':') > 0)
			{
				// A time token in the second position such as "6:00" (under six characters) is
				// extended with ":00" so that date and time parse together.
				if (toks[1].Length < 6)
					toks[1] += ":00";
				valid = DateTime.TryParse(string.Join(" ", toks.Take(2)), out dateTime);
				if (valid)
					xvalue = dateTime.Subtract(baseDt).TotalDays;
				vs = ParseValues(toks, 2);
			}
			else if (toks[0].IndexOf('/') > 0 || toks[0].IndexOf('-') != toks[0].LastIndexOf('-'))
			{
				// check if it is date time
				valid = DateTime.TryParse(toks[0], out dateTime);
				if (valid)
					xvalue = dateTime.Subtract(baseDt).TotalDays;
				vs = ParseValues(toks, 1);
			}
			else if (m > 1)
			{
				valid = double.TryParse(toks[0], out xvalue);
				vs = ParseValues(toks, 1);
			}

			// An unparseable time skips the row but keeps reading.
			if (valid)
			{
				// Both bounds at -1 accept every row; otherwise a row is added only when both
				// bounds are set and X lies inside them inclusively, so giving just one bound adds
				// nothing.
				if (timeStart == -1 && timeEnd == -1 ||
					timeStart != -1 && timeEnd != -1 && xvalue >= timeStart && xvalue <= timeEnd)
				{
					// do not add value if invalid in the time
					if (vs != null)
						AddPoint(xvalue, vs);
				}

				if (timeEnd != -1 && xvalue > timeEnd)
					return false;
			}

			return true;
		}

		private float[] ParseValues(string[] toks, int off)
		{
			// Keeps at most Rank tokens after off; with Rank 1, the row "0.5 3 4" yields only 3.
			int n = Math.Min(Rank, toks.Length - off);
			float[] vals = new float[n];
			for (int i = 0; i < n; ++i)
			{
				// A token that does not parse becomes 0, and a value equal to NoData becomes NaN
				// before Scale and Shift are applied.
				float.TryParse(toks[i + off].Trim(), out vals[i]);
				if (vals[i] == NoData)
					vals[i] = float.NaN;
			}
			return vals;
		}

		/// <summary>
		/// write the content of series to a time series file
		/// </summary>
		/// <param name="fileName"></param>
		public void ExportToFile(string fileName)
		{
			// Writes header lines followed by one line per point: X in days, then Rank values
			// separated by commas, with NaN written as NoData. Stored values already include Scale
			// and Shift, and each point must hold at least Rank values.
			using (StreamWriter sw = new StreamWriter(fileName))
			{
				sw.WriteLine("## Created by EVRALIX EFDC Explorer {0:g}", DateTime.Now);
				sw.WriteLine("## NAME {0}", Name);
				sw.WriteLine("*");
				sw.WriteLine("* BASEDATE {0:yyyy-MM-dd}", BaseDate);
				sw.WriteLine("* NODATAVALUE {0}", NoData);
				sw.WriteLine("* WIDTH {0}; COLOR {1}", Width, LineColor.ToArgb());
				sw.WriteLine("* SYMBOL {0}", Symbol.ToString());
				sw.WriteLine("* NUMDATACOLUMNS {0}", Data.Count);
				sw.WriteLine("* NUMDATACOLUMNS {0}", Rank);
				if (Columns != null)
					sw.WriteLine("* COLUMNS {0}", string.Join(", ", Columns));

				for (int i = 0; i < Data.Count; i++)
				{
					sw.Write("{0}", Data[i].X);
					for (int j = 0; j < Rank; ++j)
					{
						float v = !float.IsNaN(Data[i].Values[j]) ? Data[i].Values[j] : NoData;
						sw.Write(", {0}", v);
					}
					sw.WriteLine();
				}
			}
		}
	}
}
