/*
 * Defines habitat records: HabitatType holds a parameter, a class, a value range vMin to vMax, a
 * layer range and a display flag, and HSCType adds the time series HSC.
 */
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;
namespace EVRALIX.EFDC
{
    public class HSCType: HabitatType
    {
        public TimeSeriesData HSC;
    }

    public  class HabitatType
    {
        
        public string Desc;
        public int iParam;  
        public Parameter.Parameter Par;
     
        public int Class;
        public float Other;

        public double vMin;
        public double vMax;

        public int KMin;
        public int KMax;
        public int Layer;

        public bool ShowValues;
  
    }

}
