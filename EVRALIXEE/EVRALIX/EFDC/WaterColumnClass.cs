/*
 * Holds one named constituent class with its units, active flag and initial-condition fields, plus
 * formatters for display labels. Two instances are equal whenever their IDs match, whatever their
 * names or units, and the hash follows the ID so hashed collections agree with Equals.
 */
namespace EVRALIX.EFDC
{
    public class WaterColumnClass
    {
        public int ID;
        public string Name;
        public Parameters ParID;
        public Units Units;
        public string UnitLabel;
        public bool IsActive;
        public int ICFLAG;
        public float IC;

        public WaterColumnClass(int id)
        {
            // These defaults give a mg/L class named by ID; TemperatureModule overwrites the name,
            // units and label afterwards.
            this.Units = new UnitDensityMilligramPerLiter();
            UnitLabel = "mg/L";
            IsActive = true;
            ICFLAG = 1;
            ID = id;
            Name = string.Format("Toxic {0}", id);
        }

        public string NameWithUnits()
        {
            return  string.Format("{0} ({1})", Name, UnitLabel);

        }

        public string NameWithIDWithoutUnits()
        {
            return string.Format("{0}. {1}", ID, Name);

        }
        public string NameWithID()
        {

            return string.Format("{0}. {1} ({2})", ID, Name, UnitLabel);
        }


        public override string ToString()
        {
            return Name;
        }

        public override bool Equals(object other)
        { 
            if (other == null || !(other is WaterColumnClass))
                return false;
            return ID.Equals((other as WaterColumnClass).ID);
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }
    }
}
