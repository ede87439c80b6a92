/*
 * Declares ammonia as a water quality parameter built with the WQ_NHX identifier, with its labels,
 * the editable flag and m_NC of 1.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class Ammonia : WaterQuality
    {
        public Ammonia(Model model)
            : base(model, Parameters.WQ_NHX)
        {

            Name = "Ammonia as Nitrogen";
            Desc = "Ammonia as N";
            Abbr = "NH4";
            m_editable = true;
            m_NC = 1;
        }

        #region Overriden Properties and Methods

        #endregion
    }
}
