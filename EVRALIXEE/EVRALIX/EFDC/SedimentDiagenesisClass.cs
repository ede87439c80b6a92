/*
 * Adds nothing to WaterColumnClass; the constructor only passes id on.
 */
using System.Xml.Serialization;

namespace EVRALIX.EFDC
{
    public class SedimentDiagenesisClass : WaterColumnClass
    {
        public SedimentDiagenesisClass(int id) :
            base(id)
        { }
    }
}
