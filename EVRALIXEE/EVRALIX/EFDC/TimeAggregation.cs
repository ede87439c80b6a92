/*
 * Accumulates per-cell values over successive time steps into an average, a sum, a minimum, a
 * maximum or a time integral. An instance holds running values and hit counts for LC cells: Init
 * seeds them for the chosen option, each Aggregate call folds in one step, and Results reads the
 * outcome, giving NaN to cells never counted. The static Aggregate does the same for class-by-cell
 * arrays owned by the caller. It takes each step's plan-view values from a model parameter and
 * skips dry cells.
 */
using System;

namespace EVRALIX.EFDC
{
	public class TimeAggregation
	{
		protected float[] m_values;
		protected int[] m_count;
		protected float[] m_previous;
		protected double m_lasttime;
		protected int m_LC;
		protected TimeAggregationOption m_timeOpt;

		public TimeAggregation(TimeAggregationOption timeOpt)
		{
			this.m_timeOpt = timeOpt;
		}

		public TimeAggregation(TimeAggregationOption timeOpt, int LC)
		{
			this.m_timeOpt = timeOpt;
			Init(LC);
		}

		/// <summary>
		/// Average divides the sum by the count, so a sum of 6 over 3 counted steps gives 2. The
		/// other options return the stored value as it is.
		/// </summary>
		public float[] Results
		{
			get
			{
				var results = new float[m_LC];
				if (m_timeOpt == TimeAggregationOption.Average)
				{
					for (int i = 0; i < m_LC; i++)
						results[i] = m_count[i] > 0 ? (m_values[i] / m_count[i]) : float.NaN;
					return results;
				}

				for (int i = 0; i < m_LC; i++)
					results[i] = m_count[i] > 0 ? (m_values[i]) : float.NaN;
				return results;
			}
		}

		public void Init(int LC)
		{
			this.m_LC = LC;
			this.m_values = new float[LC];
			this.m_count = new int[LC];
			this.m_previous = new float[LC];
			Array.Clear(this.m_count, 0, LC);

			// Minimum and maximum start at the float extremes, so the first real value replaces
			// them.
			switch (this.m_timeOpt)
			{
				case TimeAggregationOption.Average:
				case TimeAggregationOption.Cumulative:
				case TimeAggregationOption.Integration:
					Array.Clear(this.m_values, 0, LC);
					break;
				case TimeAggregationOption.Minimum:
					for (int i = 0; i < LC; i++)
						this.m_values[i] = float.MaxValue;
					break;
				case TimeAggregationOption.Maximum:
					for (int i = 0; i < LC; i++)
						this.m_values[i] = float.MinValue;
					break;
			}
		}

		public void Aggregate(double time, float[] data, bool[] active = null)
		{
			// A null or wrongly sized array is ignored without an error.
			if (data == null || data.Length != m_LC)
				return;

			switch (m_timeOpt)
			{
				case TimeAggregationOption.Average:
				case TimeAggregationOption.Cumulative:
					for (int i = 0; i < m_LC; i++)
					{
						if (!float.IsNaN(data[i]))
						{
							m_values[i] += data[i];
							m_count[i]++;
						}
					}
					break;

				// Minimum and maximum count only the steps that change the value, and comparisons
				// with NaN are never true. A cell therefore stays NaN in Results until a real
				// value arrives.
				case TimeAggregationOption.Minimum:
					for (int i = 0; i < m_LC; i++)
					{
						if (m_values[i] > data[i])
						{
							m_values[i] = data[i];
							m_count[i]++;
						}
					}
					break;
				case TimeAggregationOption.Maximum:
					for (int i = 0; i < m_LC; i++)
					{
						if (m_values[i] < data[i])
						{
							m_values[i] = data[i];
							m_count[i]++;
						}
					}
					break;

				case TimeAggregationOption.Integration:
					// Applies the trapezoid rule over the time since the last call: previous 2,
					// current 4 and a step of 10 add 30. The previous values and last time both
					// start at zero, so the first call integrates from time 0.
					var step = time - m_lasttime;
					for (int i = 0; i < m_LC; i++)
					{
						if (!float.IsNaN(data[i]))
						{
							m_values[i] += (float)(0.5 * (data[i] + m_previous[i]) * step);
							m_previous[i] = data[i];
							m_count[i]++;
						}
					}

					// The last time moves on even for cells skipped as NaN, whose previous value
					// stays at its older reading.
					m_lasttime = time;
					break;
			}
		}

		/// <summary>
		/// Puts a word for the option in front of the name; any other option returns the name
		/// unchanged.
		/// </summary>
		public static string LayerName(TimeAggregationOption timeOpt, string name)
		{
			switch (timeOpt)
			{
				case TimeAggregationOption.Integration:
					return $"Integrated {name}";
				case TimeAggregationOption.Average:
					return $"Averaged {name}";
				case TimeAggregationOption.Cumulative:
					return $"Cumulative {name}";
				case TimeAggregationOption.Minimum:
					return $"Minimum {name}";
				case TimeAggregationOption.Maximum:
					return $"Maximum {name}";
			}
			return name;
		}


		/// <summary>
		/// The caller sizes values and count as NC × LC, and they persist across calls. For Minimum
		/// and Maximum the caller must seed values, because this method does not. lastTime and
		/// lastValues carry the previous step from one call to the next.
		/// </summary>
		public static void Aggregate(Model model, 
										Parameters parId, 
										ref float[][] values, 
										ref int[][] count, 
										ref double lastTime, 
										ref float[][] lastValues, 
										double time, 
										int timeIdx, 
										int clsOpt, 
										int lyrOpt, 
										object level, 
										TimeAggregationOption timeOpt, 
										int NC )
		{
			var LC = model.Grid.LC;
			// Water depth marks the wet cells: only cells deeper than model.HOFF are aggregated.
			var data = model.Results.GetWaterDepth(time, timeIdx);
			
			var parameter = model.GetParameter(parId);
			var opts = new LayerOptions
			{
				ClassOption = clsOpt,
				LayerOption = lyrOpt,
				Level = level
			};
			float[][] temp;
			temp = parameter.GetPlanViewValues(time, timeIdx, opts);

			

			// A step with no plan-view values changes nothing, not even lastTime.
			if(temp != null)
			{
				switch (timeOpt)
				{
					case TimeAggregationOption.Average:
					case TimeAggregationOption.Cumulative:
						for (int c = 0; c < NC; c++)
						{
							for (int i = 0; i < LC; i++)
							{
								if (data[i] > model.HOFF && !float.IsNaN(temp[c][i]))
								{
									values[c][i] += temp[c][i];
									count[c][i]++;
								}
							}
						}
						break;

					case TimeAggregationOption.Minimum:
						for (int c = 0; c < NC; c++)
						{
							for (int i = 0; i < LC; i++)
							{
								if (data[i] > model.HOFF && values[c][i] > temp[c][i])
								{
									values[c][i] = temp[c][i];
									count[c][i]++;
								}
							}
						}
						break;

					case TimeAggregationOption.Maximum:
						for (int c = 0; c < NC; c++)
						{
							for (int i = 0; i < LC; i++)
							{
								if (data[i] > model.HOFF && values[c][i] < temp[c][i])
								{
									values[c][i] = temp[c][i];
									count[c][i]++;
								}
							}
						}
						break;

					case TimeAggregationOption.Integration:
						var step = time - lastTime;
						// The first call, with lastValues null, only seeds lastTime and
						// lastValues. Later calls add the trapezoid area, so values 1 and 3 over
						// 60 s add 120.
						if (step > 0 && lastValues!=null )
						{
							for (int c = 0; c < NC; c++)
							{
								for (int i = 0; i < LC; i++)
								{
									if (data[i] > model.HOFF && !float.IsNaN(temp[c][i]))
									{
										values[c][i] += (float)(0.5 * (temp[c][i] + lastValues[c][i]) * step);
										count[c][i]++;
									}
								}
							}
						}
						lastTime = time;
						// lastValues keeps a reference to this step's array, not a copy.
						lastValues = temp;
						break;
				}
			}
 
		 
		}
	}
}
