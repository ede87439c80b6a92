/*
 * Describes one dye class: a water column constituent named "Dye n" from its id, with decay,
 * temperature adjustment, settling and type settings, shown as its name with units.
 */
namespace EVRALIX.EFDC
{
    public class DyeClass : WaterColumnClass
    {
        public int ITYPE;          //WC/BT 
        public float KRATE0;    //decay at 20C
        public float KRATE1;  //decay Temp adj (theta)
        public float TADJ;
        public float TREF;
        public float SETTLE;
        public int IDYEINT;
        public DyeClass(int id) : base(id)
        {
            Name = string.Format(@"Dye {0}",id);
        }
     

        public override string ToString()
        {
            return NameWithUnits();
        }
    }
}
