/*
 * Declares refractory particulate organic phosphorus as a water quality parameter built with
 * WQ_ROP, giving it its labels, the editable flag and m_NC of 1.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class RefPartOrgPhosphorus : WaterQuality
    {
        public RefPartOrgPhosphorus(Model model)
            : base(model, Parameters.WQ_ROP)
        {

            Name = "Refractory Particulate Organic Phosphorus";
            Desc = "Refractory Particulate OP";
            Abbr = "ROP";
            m_editable = true;
            m_NC = 1;
        }

        #region Overriden Properties and Methods

        #endregion
    }
}
