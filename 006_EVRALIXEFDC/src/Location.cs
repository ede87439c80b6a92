namespace EVRALIX.EFDC
{
    /// <summary>
    /// A named point of a linkage subset: its coordinates and, when it was given by cell, the cell's
    /// I and J.
    /// </summary>
    public class Location
    {
        public double X;
        public double Y;
        public int I;
        public int J;
        public string Name;

        /// <summary>
        /// Copies every value of loc.
        /// </summary>
        public void UpdateSetting(Location loc)
        {
            X = loc.X;
            Y = loc.Y;
            I = loc.I;
            J = loc.J;
            Name = loc.Name;
        }
    }
}
