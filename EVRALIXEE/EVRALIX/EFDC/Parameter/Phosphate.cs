/*
 * Declares total dissolved phosphate as a water quality parameter built with WQ_P4D, with its
 * labels, the editable flag and m_NC of 1.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class Phosphate : WaterQuality
    {
        public Phosphate(Model model)
            : base(model, Parameters.WQ_P4D)
        {
            Name = "Total Dissolved Phosphate";
            Desc = "Total Dissolved PO4";
            Abbr = "PO4";
            m_editable = true;
            m_NC = 1;
        }

        #region Overriden Properties and Methods

        #endregion
    }
}
