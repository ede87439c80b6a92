/*
 * Extends WaterColumnClass with ISTRWQ, WQBENN and an Abbr string that starts empty.
 */
namespace EVRALIX.EFDC
{
    public class WaterQualityClass : WaterColumnClass
    {
        public int ISTRWQ;
        public int WQBENN;
        public string Abbr;
        public WaterQualityClass(int id) : base(id)
        {
            Abbr = "";
        }
    }
}
