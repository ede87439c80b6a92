/*
 * Models water temperature as a transport constituent with a single class, fixing its Celsius
 * units, file tags and three-digit precision in the constructor. GetAVGTemp reads that class's
 * initial values through index 0 of IC, so it depends on the constructor's one-class list.
 */
using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    public class TemperatureModule : WCTransportModule<WaterColumnClass>
    {
        public TemperatureModule(EVRALIX.EFDC.Model model) : base(model, EVRALIX.EFDC.ConstituentType.Temperature, 1)

        {
            FileIC = "TSR";
            FileBC = "TSER";
            m_prec = 3;

            WaterColumnClass WCClass = new WaterColumnClass(1);
            WCClass.Name = "Temperature";
            WCClass.UnitLabel = "Deg C";
            WCClass.Units = new UnitTemperatureCelsius();

            // Assigning a new list makes this temperature class the only entry.
            Classes = new List<WaterColumnClass>();
            Classes.Add(WCClass);         
        }


        /// <summary>The header's one entry, as the salinity module's.</summary>
        const string ID_NC = "Model";

        public override void InitializeHeaderArray()
        {
            header.Clear();
            header.Add(ID_NC, "");

        }

        public float GetAVGTemp()
        {
            int count = 0;
            float temp = 0;
            for (int i = 0; i < m_model.Grid.LC; i++)
            {
                if (m_model.Grid.Cells[i].Depth > m_model.HOFF)
                {
                    count++;
                    // Layers run from the cell's KL-1 up to KC-1 and each value is weighted by
                    // DZCK; if two layers each give 0.5 and hold 10 and 20, the cell adds 15.
                    for (int k = m_model.Grid.Cells[i].KL - 1; k < m_model.Grid.KC; k++)
                    {
                        temp += IC[0][i][k] * m_model.Grid.DZCK(i, k, 1);
                    }
                }

            }

            // The sum is divided by the count of wet cells, not layers; with no cell deeper than
            // HOFF it returns 0 and never divides by zero.
            if (count == 0)
                return 0;
            else
                return temp / count;
        }
    }

}
