/*
 * Declares dissolved organic nitrogen as a water quality parameter built with WQ_DON, giving it
 * its labels, the editable flag and m_NC of 1.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class DissolvedOrganicNitrogen : WaterQuality
    {
        public DissolvedOrganicNitrogen(Model model)
            : base(model, Parameters.WQ_DON)
        {

            Name = "Dissolved Organic Nitrogen";
            Desc = "Dissolved ON";
            Abbr = "DON";
            m_editable = true;
            m_NC = 1;
        }

        #region Overriden Properties and Methods

        #endregion
    }
}
