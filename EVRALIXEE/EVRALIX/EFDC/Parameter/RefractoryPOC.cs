/*
 * Declares refractory particulate organic carbon as a water quality parameter built with WQ_ROC,
 * with its labels, the editable flag and m_NC of 1.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class RefractoryPOC : WaterQuality
    {
        public RefractoryPOC(Model model)
            : base(model, Parameters.WQ_ROC)
        {
            Name = "Refractory Particulate Organic Carbon";
            Desc = "Refractory Particulate OC";
            Abbr = "ROC";
            m_editable = true;
            m_NC = 1;
        }

        #region Overriden Properties and Methods

        #endregion
    }
}
