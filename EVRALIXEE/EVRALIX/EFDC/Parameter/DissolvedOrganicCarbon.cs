/*
 * Declares dissolved organic carbon as a water quality parameter built with WQ_DOC, with its
 * labels, the editable flag and m_NC of 1.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class DissolvedOrganicCarbon : WaterQuality
    {
        public DissolvedOrganicCarbon(Model model)
            : base(model, Parameters.WQ_DOC)
        {

            Name = "Dissolved Organic Carbon";
            Desc = "Dissolved OC";
            Abbr = "DOC";
            m_editable = true;
            m_NC = 1;
        }

        #region Overriden Properties and Methods

        #endregion
    }
}
