/*
 * Declares total active metal as a water quality parameter built with WQ_TAM, with its labels, the
 * editable flag, UnitCarbonMilligramPerLiter for both unit entries and m_NC of 1.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class TotalActiveMetal : WaterQuality
    {
        public TotalActiveMetal(Model model)
            : base(model, Parameters.WQ_TAM)
        {

            Name = "Total Active Metal";
            Desc = "Total Active Metal";
            Abbr = "TAM";
            m_editable = true;
            m_units = new Units[]{new UnitCarbonMilligramPerLiter(), 
                                      new UnitCarbonMilligramPerLiter()  };
            m_NC = 1;
        }

        #region Overriden Properties and Methods

        #endregion
    }
}
