/*
 * Declares chemical oxygen demand as a water quality parameter built with WQ_COD, with its labels,
 * the editable flag and m_NC of 1.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class ChemicalOxygenDemand : WaterQuality
    {
        public ChemicalOxygenDemand(Model model)
            : base(model, Parameters.WQ_COD)
        {

            Name = "Chemical Oxygen Demand";
            Desc = "Chemical O2 Demand";
            Abbr = "COD";
            m_editable = true;
            m_NC = 1;
        }

        #region Overriden Properties and Methods

        #endregion
    }
}
