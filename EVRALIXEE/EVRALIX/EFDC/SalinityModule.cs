/*
 * Sets up salinity as one water-column constituent on the shared transport base, naming its
 * initial and boundary files and a single SAL1 class in ppt.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    public class SalinityModule : WCTransportModule<WaterColumnClass>
    {
        #region Constructors

        public SalinityModule(Model model) : 
            base(model, ConstituentType.Salinity, 1)
        {
            FileIC = "salt_ic";
            FileBC = "salt_bc";
            m_prec = 3;
            WaterColumnClass wcc = new WaterColumnClass(1);
            wcc.Name = "SAL1";
            wcc.UnitLabel = "ppt";
            wcc.Units = new UnitSalinityPPT();
            // Classes is replaced by a new list holding only SAL1.
            Classes = new List<WaterColumnClass>();
            Classes.Add(wcc);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Resets header to a single "Model" entry with an empty value.
        /// </summary>
        public override void InitializeHeaderArray()
        {
            header.Clear();
            header.Add("Model", "");
        }
        #endregion
    }
}
