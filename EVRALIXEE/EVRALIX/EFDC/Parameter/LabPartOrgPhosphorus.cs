/*
 * Declares labile particulate organic phosphorus as a water quality parameter built with WQ_LOP,
 * with its labels, the editable flag and m_NC of 1.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class LabPartOrgPhosphorus : WaterQuality
    {



        public LabPartOrgPhosphorus(Model model)
            : base(model, Parameters.WQ_LOP)
        {

            Name = "Labile Particulate Organic Phosphorus";
            Desc = "Labile Particulate OP";
            Abbr = "LOP";
            m_editable = true;
            m_NC = 1;
        }

        #region Overriden Properties and Methods

        #endregion
    }
}
