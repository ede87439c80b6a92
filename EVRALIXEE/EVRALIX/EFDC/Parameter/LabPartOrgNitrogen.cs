/*
 * Declares labile particulate organic nitrogen as a water quality parameter built with WQ_LON,
 * with its labels, the editable flag and m_NC of 1.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class LabPartOrgNitrogen : WaterQuality
    {
        public LabPartOrgNitrogen(Model model)
            : base(model, Parameters.WQ_LON)
        {

            Name = "Labile Particulate Organic Nitrogen";
            Desc = "Labile Particulate ON";
            Abbr = "LON";
            m_editable = true;
            m_NC = 1;
        }

        #region Overriden Properties and Methods

        #endregion
    }
}
