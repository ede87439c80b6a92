/*
 * Holds one variable's description (name, units, orientation, grid mapping, coordinates, type,
 * fill value and names) plus an enabled flag and a float value buffer.
 */
namespace EVRALIX.EFDC
{
    public class NCVar
    {
        public int Index;
        /// <summary>
        /// Set to -1 by the constructor, separate from Index.
        /// </summary>
        public int ID;
        public string Name;
        public string Units;
        public string Positive;
        public string GridMapping;
        public string Coordinates;
        public int Type;
        public float Fillvalue;
        public string StandardName;
        public string LongName;

        public bool Enabled;

        public float[] Values;

        /// <summary>
        /// Fills every descriptive field; Enabled and Values keep their defaults, false and null.
        /// </summary>
        public NCVar(int index, string name, string units, string positive, string gridmapping, string coordinates, int type, float fillvalue, string stardname, string longname)
        {
            this.ID = -1;
            this.Index = index;
            this.Name = name;
            this.Units = units;
            this.Positive = positive;
            this.GridMapping = gridmapping;
            this.Coordinates = coordinates;
            this.Type = type;
            this.Fillvalue = fillvalue;
            this.StandardName = stardname;
            this.LongName = longname;
        }
    }
}
