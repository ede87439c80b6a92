using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// One profile of a cruise: where and when it was taken, the depths (Z) with the observed value
    /// at each (Data), and the model cell and model values found for it.
    /// </summary>
    public class CruiseData
    {
        public double Time;
        public double X;
        public double Y;
        public float StationID;
        public List<float> Z;
        public List<float> Data;
        public List<float> Model;
        public Cell Cell;
    }

    /// <summary>A station of a cruise: its position in the station file (Idx), ID, name and location.</summary>
    public class CruiseStation
    {
        public int Idx;
        public int ID;
        public string Name;
        public double X;
        public double Y;
    }
}
