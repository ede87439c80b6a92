/*
 * Declares fecal coliform bacteria as a water quality parameter built with WQ_FCB, with its
 * labels, the editable flag, MPN per 100 ml for both unit entries and m_NC of 1.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class FecalColiform : WaterQuality
    {
        public FecalColiform(Model model)
            : base(model, Parameters.WQ_FCB)
        {

            Name = "Fecal Coliform Bacteria";
            Desc = "Fecal Coliform";
            Abbr = "FCB";
            m_editable = true;
            m_units = new Units[]{ new UnitMPNPer100ml(), 
                                      new UnitMPNPer100ml()  };
            m_NC = 1;
        }

        #region Overriden Properties and Methods

        #endregion
    }
}
