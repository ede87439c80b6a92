namespace EVRALIX
{
    // -----------------------
    // Lambert Conformal Conic
    // -----------------------

    // -----------------------
    // New Jersey - FIPS 2900
    // 
    // m_central: -74.5
    // m_scale: 0.999900
    // m_x0: 492,125.00
    // m_yo: 0.00
    // -----------------------

    /// <summary>
    /// This is a Lambert Conformal Conic - 1 Standard Parallel Projection which is used in New Jersey.
    /// It has the following definition: m_central: -74.5, m_scale: 0.9999, m_x0: 492125, m_yo: 0.00
    /// </summary>
    public class NewJerseyFIPS2900 : Projection
    {
        /// <summary>
        /// Class Constructor
        /// </summary>
        public NewJerseyFIPS2900()
        {
            // The rest of the projection is defined only by the datum, central meridian, scale
            // factor and false origin set below. Changing any of them moves every projected
            // coordinate.
            m_id = 1;
            m_name = "FIPS2900 (New Jersey)";
            m_coordsys = new NAD83();
            m_central = -74.5;
            m_scale = 0.9999;
            m_x0 = 492125.0;
            m_y0 = 0.0;
        }
    }
}
