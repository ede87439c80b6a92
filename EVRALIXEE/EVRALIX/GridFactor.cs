/*
 * Builds normalized grid coordinates for a line split into sections whose sizes grow linearly,
 * storing cumulative positions in Values. SetParams generates them from count and growth,
 * SetValues takes them as given, and the JSON methods round-trip them.
 */
using Newtonsoft.Json.Linq;
using System;

namespace EVRALIX
{
	public class GridFactor
	{
		public double Growth;
		public double Position;
		public double[] Values;
		/// <summary>
		/// Number of points, one more than the number of sections.
		/// </summary>
		public int Count { get { return Values != null ? Values.Length : 0; } }
		
		/// <summary>
		/// Missing data or an out-of-range index yields 0.0 rather than throwing.
		/// </summary>
		public double this[int idx]
		{
			get
			{
				if (Values != null && Values.Length >= 1 && idx >= 0 && idx < Values.Length)
					return Values[idx];
				else
					return 0.0;
			}
		}

		public GridFactor() { }
		public GridFactor(int count) { SetParams(count, 0.0, 0.0); }
		/// <summary>
		/// Regenerates the points from count and growth instead of copying Values.
		/// </summary>
		public GridFactor(GridFactor fac) { SetParams(fac.Count - 1, fac.Growth, fac.Position); }

		public void SetParams(GridFactor prototype) { SetParams(prototype.Count - 1, prototype.Growth, prototype.Position); }

		public void SetParams(int count, double growth = 0.0, double position = 0.0)
		{
			bool reverse = growth < 0.0;
			if (reverse)
				growth = -growth;

			if (count < 1)
				count = 1;

			// Section i has size (1 + i*growth)*div, so div scales the total to 1; count 2 and
			// growth 1 give div 1/5 and Values 0, 0.4, 1.
			double div = 1.0 / (count + 0.5 * growth * count * (count + 1));
			Values = new double[count + 1];

			Values[0] = 0.0;
			for (int i = 1; i <= count; i++)
				Values[i] = Values[i - 1] + (1.0 + i * growth) * div;

			// Negative growth gives the same spacing, descending from 1 to 0.
			if (reverse)
				Array.Reverse(Values);

			Growth = reverse ? -growth : growth;
			Position = position;
		}

		public void SetValues(double[] values)
		{
			int count = values.Length;

			Values = new double[count];
			Array.Copy(values, Values, count);
		}

		public static int GetSections(double length, double minSize, double growth)
		{
			if (length < 0.0) length = -length;
			// With no growth this is length/minSize rounded, so 10 and 2 give 5.
			if (growth <= 0.0)
				return (int)(length / minSize + 0.5);
			else
            {
				double val1 = (2.0 + growth) * (2.0 + growth) * minSize + 8.0 * length * growth;
				double val2 = 2.0 * growth * minSize;
				return (int)((Math.Sqrt(val1 * minSize) - (2.0 + growth) * minSize) / val2 + 0.5);
			}
		}

		#region JSON I/O
		public JObject ToJSON()
		{
			JObject json = new JObject();
			json["Count"] = Count;
			json["Position"] = Position;
			json["Growth"] = Growth;
			json["Values"] = new JArray(Values);

			return json;
		}

		public static GridFactor FromJSON(string json)
		{
			double dbl = 0.0;
			int cnt = 0;
			GridFactor facs = new GridFactor();

			JObject jobj = JObject.Parse(json);
			if (jobj.ContainsKey("Position") && double.TryParse(jobj["Position"].ToString(), out dbl))
				facs.Position = dbl;

			if (jobj.ContainsKey("Growth") && double.TryParse(jobj["Growth"].ToString(), out dbl))
				facs.Growth = dbl;

			// Count is not read; an empty array leaves Values null, and unparsable entries stay
			// 0.0.
			if (jobj.ContainsKey("Values"))
			{
				JArray arr = JArray.Parse(jobj["Values"].ToString());
				cnt = arr.Count;

				if (cnt > 0)
				{
					double[] values = new double[cnt];
					for (int i = 0; i < cnt; i++)
						double.TryParse(arr[i].ToString(), out values[i]);

					facs.Values = values;
				}
			}

			return facs;
		}
		#endregion
	}
}
