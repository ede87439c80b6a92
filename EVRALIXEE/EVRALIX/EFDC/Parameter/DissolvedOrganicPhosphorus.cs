/*
 * Declares dissolved organic phosphorus as a water quality parameter built with WQ_DOP, giving it
 * its labels, the editable flag and m_NC of 1.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class DissolvedOrganicPhosphorus : WaterQuality
    {
        public DissolvedOrganicPhosphorus(Model model)
            : base(model, Parameters.WQ_DOP)
        {

            Name = "Dissolved Organic Phosphorus";
            Desc = "Dissolved OP";
            Abbr = "DOP";
            m_editable = true;
            m_NC = 1;
        }

        #region Overriden Properties and Methods

        #endregion
    }
}
