/*
 * Declares labile particulate organic carbon as a water quality parameter built with WQ_LOC, with
 * its labels, the editable flag and m_NC of 1.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class LabilePOC : WaterQuality
    {
        public LabilePOC(Model model)
            : base(model, Parameters.WQ_LOC)
        {

            Name = "Labile Particulate Organic Carbon";
            Desc = "Labile Particulate OC";
            Abbr = "LOC";
            m_editable = true;
            m_NC = 1;
        }

        #region Overriden Properties and Methods

        #endregion
    }
}
