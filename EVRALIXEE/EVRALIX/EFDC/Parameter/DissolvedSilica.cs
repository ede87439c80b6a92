/*
 * Declares dissolved silica as a water quality parameter built with WQ_SAA, with its labels, the
 * editable flag and m_NC of 1.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class DissolvedSilica : WaterQuality
    {
        public DissolvedSilica(Model model)
            : base(model, Parameters.WQ_SAA)
        {

            Name = "Dissolved Silica as SiO2";
            Desc = "Dissolved SiO2";
            Abbr = "SAA";
            m_editable = true;
            m_NC = 1;
        }

        #region Overriden Properties and Methods

        #endregion
    }
}
