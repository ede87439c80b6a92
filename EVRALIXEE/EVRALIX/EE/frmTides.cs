using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// Chooses the tidal constituents of the model's harmonic boundaries from the table of
    /// TideHarmonics: OK makes the checked ones the model's constituents (those it had keep their
    /// values; new ones get their symbol, speed and period in seconds).
    /// </summary>
    public class frmTides : RunDialog
    {
        readonly EFDC.Model m_model;
        readonly CheckedListBox lstTides = new CheckedListBox { Name = "lstTides", CheckOnClick = true, Height = 240 };

        public frmTides(EFDC.Model model) : base("Tidal Constituents")
        {
            m_model = model;
            foreach (Constituent c in TideHarmonics.Tides)
                lstTides.Items.Add(c, model.Tides.Any(t => t.SYMBOL != null && t.SYMBOL.Trim() == c.Name));
            Row("Constituents", lstTides);
            m_row += 8;
        }

        protected override bool Apply()
        {
            var tides = new System.Collections.Generic.List<EFDC.Harmonics>();
            foreach (Constituent c in lstTides.CheckedItems)
            {
                EFDC.Harmonics h = m_model.Tides.FirstOrDefault(t => t.SYMBOL != null && t.SYMBOL.Trim() == c.Name)
                    ?? new EFDC.Harmonics(c.ID) { SYMBOL = c.Name };
                h.ID = c.ID;
                h.Speed = c.Speed;
                h.PERIOD = c.Seconds;
                tides.Add(h);
            }
            m_model.Tides = tides;
            return true;
        }
    }
}
