namespace EVRALIX.EFDC.Fields
{
    /// <summary>
    /// Settings and time-indexed values for a field; the three options are stored as given.
    /// </summary>
    public class FieldData
    {
        public int NL; //number of vertical layers or 1 for 2D applications
        public int ITOPT;
        public int IUPDATE;
        public int IDIST;

        /// <summary>
        /// by time
        /// </summary>
        public float[][][] Values;

        public FieldData(int interp, int update, int dist)
        {
            ITOPT = interp;
            IUPDATE = update;
            IDIST = dist;
        }
    }
}
