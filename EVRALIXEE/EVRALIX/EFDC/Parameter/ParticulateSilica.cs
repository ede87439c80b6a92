/*
 * Declares particulate biogenic silica as a water quality parameter built with WQ_SUU, giving it
 * its labels, the editable flag and m_NC of 1.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class ParticulateSilica : WaterQuality
    {
        public ParticulateSilica(Model model)
            : base(model, Parameters.WQ_SUU)
        {
            
            Name = "Particulate Biogenic Silica as SiO2";
            Desc = "Particulate Biogenic SiO2";
            Abbr = "SUU";
            m_editable = true;
            m_NC = 1;
        }

        #region Overriden Properties and Methods

        #endregion
    }
}
