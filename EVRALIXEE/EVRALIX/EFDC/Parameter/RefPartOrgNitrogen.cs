/*
 * Declares refractory particulate organic nitrogen as a water quality parameter built with WQ_RON,
 * with its labels, the editable flag and m_NC of 1.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class RefPartOrgNitrogen : WaterQuality
    {
        public RefPartOrgNitrogen(Model model)
            : base(model, Parameters.WQ_RON)
        {

            Name = "Refractory Particulate Organic Nitrogen";
            Desc = "Refractory Particulate ON";
            Abbr = "RON";
            m_editable = true;
            m_NC = 1;
        }

        #region Overriden Properties and Methods

        #endregion
    }
}
