using System;
using EVRALIX;

namespace EEMeshPlot
{
    /// <summary>
    /// Time span of one file of an online data set.
    /// </summary>
    public enum DataCycle
    {
        Hour = 1,
        Day = 2,
        Month = 3,
        Season = 4,
        Year = 5,
    }

    /// <summary>
    /// A variable of an online data set: a coordinate axis (Count nodes evenly from Min to Max) or
    /// a data field, with the name the server knows it by.
    /// </summary>
    public class DataVariable
    {
        public string Name = "";
        public int Count;
        public float Min;
        public float Max;
        public float[] Data;
        public float Scale = 1;
        public float NoData = float.NaN;
        public TimeOption TimeOption;
        public string Desc = "";
        public string File = "";
        /// <summary>
        /// Request format of the data; empty takes the default of OnlineDataSet.GetData.
        /// </summary>
        public string Format = "";

        public DataVariable()
        {
        }

        public DataVariable(string name, int count, float min, float max)
        {
            this.Name = name;
            this.Count = count;
            this.Min = min;
            this.Max = max;
        }

        /// <summary>
        /// Spacing of the axis nodes, e.g. 21601 nodes from -180 to 180 give 1/60.
        /// </summary>
        public float Resolution
        {
            get { return this.Count > 1 ? (this.Max - this.Min) / (this.Count - 1) : 0; }
        }

        /// <summary>
        /// Index of the node at or below the value, kept inside the axis.
        /// </summary>
        public int Index(double value)
        {
            if (this.Resolution == 0) { return 0; }
            int index = (int)Math.Floor((value - this.Min) / this.Resolution);
            return Math.Max(0, Math.Min(this.Count - 1, index));
        }

        /// <summary>
        /// Downloads the axis values from the server ({0} of the server text takes file) and
        /// takes its count and range from them.
        /// </summary>
        public void GetAxis(string server, string file)
        {
            var dataset = new EVRALIX.OnlineDataSet() { Server = string.Format(server, file) };
            if (dataset.GetCoords(this) != null)
            {
                this.Count = this.Data.Length;
                this.Min = this.Data[0];
                this.Max = this.Data[this.Count - 1];
            }
        }

        /// <summary>
        /// Reads "name,count,min,max", the form OnlineDataSet.SaveToFile writes; an empty text
        /// changes nothing.
        /// </summary>
        public void ParseCoords(string text)
        {
            var items = text.Split(',');
            if (items.Length < 4) { return; }
            this.Name = items[0].Trim();
            int.TryParse(items[1], out this.Count);
            float.TryParse(items[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out this.Min);
            float.TryParse(items[3], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out this.Max);
        }

        /// <summary>
        /// Reads "name,scale,nodata,timeoption,desc,file,format", the form OnlineDataSet.SaveToFile
        /// writes.
        /// </summary>
        public void ParseParams(string text)
        {
            var items = text.Split(',');
            this.Name = items[0].Trim();
            if (items.Length > 1) float.TryParse(items[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out this.Scale);
            if (items.Length > 2) float.TryParse(items[2], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out this.NoData);
            if (items.Length > 3) this.TimeOption = (TimeOption)int.Parse(items[3]);
            if (items.Length > 4) this.Desc = items[4];
            if (items.Length > 5) this.File = items[5];
            if (items.Length > 6) this.Format = string.Join(",", items, 6, items.Length - 6);
        }
    }
}
