/*
 * Declares nitrate as a water quality parameter built with WQ_NOX, giving it its labels, the
 * editable flag and m_NC of 1.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class Nitrate : WaterQuality
    {
        public Nitrate(Model model)
            : base(model, Parameters.WQ_NOX)
        {

            Name = "Nitrate as Nitrogen";
            Desc = "Nitrate as N";
            Abbr = "NO3";
            m_editable = true;
            m_NC = 1;
        }

        #region Overriden Properties and Methods

        #endregion
    }
}
