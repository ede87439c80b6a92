/*
 * Models a measurement unit as a linear map to a base value, base = value * scale + offset, and
 * converts between units by going through that base value. A conversion is only meaningful when
 * both units' scale and offset refer to the same base. Equality, hashing and ordering look only at
 * the abbreviation. A unit is saved as prefixed key=value lines by WriteIniFile and restored by
 * ReadIniFile, which reads back the same keys. GetUnits(int) finds a concrete subclass by ID, and
 * the abstract category classes below supply a default name and pass their UnitCategory to the
 * base constructor.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;

namespace EVRALIX
{
    /// <summary>
    /// Base of every unit type; holds the identity, labels and the scale/offset pair that all
    /// conversions use.
    /// </summary>
    [Serializable]
    public abstract class Units : IComparable<Units>
    {
        /// <summary>
        /// Unit labels that names carry: a concentration (µg/L, the unit of UnitDensityMicrogramPerLiter)
        /// and a density (mg/L, UnitDensityMilligramPerLiter).
        /// </summary>
        public const string UNIT_CONC = "(µg/L)", UNIT_DENS = "(mg/L)";

        protected int m_Id;
        protected string m_Name;
        protected string m_Abbr;

        /// <summary>
        /// Scale starts at 1 and offset at 0, so a unit built without arguments converts values
        /// unchanged unless a subclass or ReadIniFile sets them.
        /// </summary>
        protected double m_Scale = 1.0;
        protected double m_Offset;

        protected UnitCategory m_Category;

        public UnitCategory Category { get { return m_Category; } }
        public int ID { get { return m_Id; } }
        public double Scale { get { return m_Scale; } }
        public double Offset { get { return m_Offset; } }
        public string Abbr { get { return m_Abbr; } }
        public string Name { get { return m_Name; } }

        /// <summary>
        /// GetUnits(int) creates candidates through this parameterless path via
        /// Activator.CreateInstance.
        /// </summary>
        public Units() { }
        public Units(UnitCategory category, int id, string name, string abbr, double scale, double offset) 
        {            
            m_Category = category;
            m_Id = id;
            m_Name = name;
            m_Abbr = abbr;
            m_Scale = scale;
            m_Offset = offset;
        
        }

        /// <summary>
        /// Copies all six fields from another unit into this instance; a null argument returns at
        /// once and leaves this unit as it was.
        /// </summary>
        public void GetUnits(Units unit)
        {
            if (unit == null)
            {
                return;
            }

            m_Category = unit.Category;
            m_Id = unit.ID;
            m_Name = unit.Name;
            m_Abbr = unit.Abbr;
            m_Scale = unit.Scale;
            m_Offset = unit.Offset;
        }

        /// <summary>
        /// Gives the same result as fromUnit.ConvertTo(value, toUnit) when toUnit is not null. For
        /// example, value 10 with a source scale of 2 and offset of 5 gives base 25; a target with
        /// scale 5 and offset 0 turns that into 5. A target scale of 0 yields infinity or NaN under
        /// double division.
        /// </summary>
        public static double Convert(double value, Units fromUnit, Units toUnit)
        {
            return (value * fromUnit.Scale + fromUnit.Offset - toUnit.Offset) / toUnit.Scale;
        }

        /// <summary>
        /// Maps the value to base with this unit's own scale and offset. A null target returns the
        /// base value itself instead of converting further.
        /// </summary>
        public double ConvertTo(double value, Units toUnit)
        {
            double baseValue = ToBase(value);
            if (toUnit == null) return baseValue;
            return toUnit.FromBase(baseValue);
        }
        /// <summary>
        /// The reverse direction of ConvertTo: fromUnit's formula takes the value to base, and this
        /// unit's formula brings it back. fromUnit is used without a null check.
        /// </summary>
        public double ConvertFrom(double value, Units fromUnit)
        {
            double baseValue = fromUnit.ToBase(value);
            return FromBase(baseValue);
        }

        /// <summary>
        /// Maps a value in this unit to the shared base; FromBase undoes it, so FromBase(ToBase(x))
        /// returns x up to rounding whenever scale is non-zero.
        /// </summary>
        public double ToBase(double value)
        {
            return (value * m_Scale + m_Offset);
        }

        /// <summary>
        /// Subtracts the offset before dividing, the exact inverse order of ToBase; swapping the
        /// steps gives wrong results whenever the offset is non-zero.
        /// </summary>
        public double FromBase(double value)
        {
            return ((value - m_Offset) / m_Scale);
        }

        /// <summary>
        /// The result has a leading space, so ToString can append it straight after the name; an
        /// empty or null abbreviation adds nothing.
        /// </summary>
        public string AsPrefix()
        {
            return string.IsNullOrEmpty(m_Abbr) ? "" : " [" + m_Abbr + "]";
        }

        /// <summary>
        /// Orders units by abbreviation with the culture-sensitive string.Compare, in which a null
        /// abbreviation sorts before any non-null one.
        /// </summary>
        public int CompareTo(Units other)
        {
            return string.Compare(m_Abbr, other.Abbr);
        }


        /// <summary>
        /// Units with the same abbreviation are equal even when their category, scale or name
        /// differ, which matches GetHashCode hashing the abbreviation alone.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is Units)) return false;

            return (m_Abbr.Equals((obj as Units).Abbr));
        }

        public override int GetHashCode()
        {
            return m_Abbr.GetHashCode();
        }

        /// <summary>
        /// A unit named N with abbreviation A prints as "N [A]"; with no abbreviation it prints
        /// only the name.
        /// </summary>
        public override string ToString()
        {
            return m_Name + AsPrefix();
        }

        /// <summary>
        /// Writes one key=value line per field. Each key is the prefix followed by a field name,
        /// matching the keys ReadIniFile looks up. Category is written as its integer value, and
        /// numbers use the composite formatting of the current culture.
        /// </summary>
        public void WriteIniFile(System.IO.StreamWriter fo, string prefix)
        {
            fo.WriteLine("{0}Id={1}", prefix, m_Id);
            fo.WriteLine("{0}Category={1}", prefix, (int)m_Category);
            fo.WriteLine("{0}Name={1}", prefix, m_Name);
            // Encoding the abbreviation to UTF-8 and decoding it straight back gives the same
            // string that is then written.
            byte[] myArray = System.Text.Encoding.UTF8.GetBytes(m_Abbr);
            fo.WriteLine("{0}Abbr={1}", prefix, System.Text.Encoding.UTF8.GetString(myArray));
            fo.WriteLine("{0}Scale={1}", prefix, m_Scale);
            fo.WriteLine("{0}Offset={1}", prefix, m_Offset);
        }


        /// <summary>
        /// Any missing key falls back to a default: 0 for Id and Category, an empty string for Name
        /// and Abbr, 1 for Scale and 0 for Offset. The default scale of 1 keeps FromBase from
        /// dividing by zero when no scale was stored.
        /// </summary>
        public void ReadIniFile(IniFile fi, string section, string prefix)
        {
            m_Id = fi.ReadInteger(section, prefix + "Id", 0);
            m_Category = (UnitCategory)fi.ReadInteger(section, prefix + "Category", 0);
            m_Name = fi.ReadString(section, prefix + "Name", "");
            m_Abbr = fi.ReadString(section, prefix + "Abbr", "");
            m_Scale = fi.ReadFloat(section, prefix + "Scale", 1);

            m_Offset = fi.ReadFloat(section, prefix + "Offset", 0);
        }


        /// <summary>
        /// Looks at each non-abstract class in the Units assembly that derives from Units and
        /// creates a new instance of it, so each candidate needs a public parameterless constructor
        /// or CreateInstance throws. Returns the first match in GetTypes order, or null when no
        /// type carries the ID.
        /// </summary>
        public static Units GetUnits(int id)
        {
            foreach (Type t in Assembly.GetAssembly(typeof(Units)).GetTypes().Where(t => t.IsClass && !t.IsAbstract && (t.IsSubclassOf(typeof(Units)) || t == typeof(Units))))
            {
                Units u = (Units)Activator.CreateInstance(t);
                if (u.ID == id) return u;
            }
            return null;

        }
    }

    /// <summary>
    /// With no arguments this has ID 99000 and an empty name and abbreviation, so ToString returns
    /// an empty string. Its default scale and offset convert values unchanged.
    /// </summary>
    public class UnitDimensionless : Units
    {

        public UnitDimensionless()
        { m_Id = 99000; m_Name = ""; m_Abbr = ""; }
        public UnitDimensionless(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Dimensionless, id, name, abbr, scale, offset) { }
    }
    /// <summary>
    /// Each abstract category class below names its base unit in its parameterless constructor and
    /// leaves ID and abbreviation unset. Its other constructor passes a fixed UnitCategory to the
    /// base class.
    /// </summary>
    public abstract class UnitLength : Units
    {
        public UnitLength() { m_Name = "Meters"; }
        public UnitLength(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Length, id, name, abbr, scale, offset) { }
    }
    public abstract class UnitArea : Units
    {
        public UnitArea() { m_Name = "Square Meters"; }
        public UnitArea(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Area, id, name, abbr, scale, offset) { }
    }
    public abstract class UnitVolume : Units
    {
        public UnitVolume() { m_Name = "Cubic Meters"; }
        public UnitVolume(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Volume, id, name, abbr, scale, offset) { }
    }
    public abstract class UnitTime : Units
    {
        public UnitTime() { m_Name = "Seconds"; }
        public UnitTime(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Time, id, name, abbr, scale, offset) { }
    }

    public abstract class UnitSpeed : Units
    {
        public UnitSpeed() { m_Name = "Meters per Second"; }
        public UnitSpeed(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Speed, id, name, abbr, scale, offset) { }
    }

    public abstract class UnitFlow : Units
    {
        public UnitFlow() { m_Name = "Cubic Meters per Second"; }
        public UnitFlow(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Flow, id, name, abbr, scale, offset) { }
    }
    /// <summary>
    /// Shares UnitCategory.Flow with UnitFlow, so the two cannot be told apart by category.
    /// </summary>
    public abstract class UnitFlowRate : Units
    {
        public UnitFlowRate() { m_Name = "Cubic Meters per Second"; }
        public UnitFlowRate(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Flow, id, name, abbr, scale, offset) { }
    }
    public abstract class UnitMassFlux : Units
    {
        public UnitMassFlux() { m_Name = "Kilograms per Second"; }
        public UnitMassFlux(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.MassFlux, id, name, abbr, scale, offset) { }
    }

    public abstract class UnitFlux : Units
    {
        public UnitFlux() { m_Name = "Kilograms per Second Square Meter"; }
        public UnitFlux(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Flux, id, name, abbr, scale, offset) { }
    }

    /// <summary>
    /// UnitEnergyFlux, UnitSedimentTransportRate, UnitErosionDepositionRate and UnitViscosity all
    /// pass UnitCategory.Flux, the same category UnitFlux uses.
    /// </summary>
    public abstract class UnitEnergyFlux : Units
    {
        public UnitEnergyFlux() { m_Name = "Joules per Second Square Meter"; }
        public UnitEnergyFlux(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Flux, id, name, abbr, scale, offset) { }
    }
    
    public abstract class UnitSedimentTransportRate : Units
    {
        public UnitSedimentTransportRate() { m_Name = "Cubic Meters per Second Meter"; }
        public UnitSedimentTransportRate(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Flux, id, name, abbr, scale, offset) { }
    }

    public abstract class UnitErosionDepositionRate : Units
    {
        public UnitErosionDepositionRate() { m_Name = "Cubic Meters per Second Square Meter"; }
        public UnitErosionDepositionRate(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Flux, id, name, abbr, scale, offset) { }
    }

    public abstract class UnitViscosity : Units
    {
        public UnitViscosity() { m_Name = "Square Meters per Second"; }
        public UnitViscosity(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Flux, id, name, abbr, scale, offset) { }
    }

    public abstract class UnitTemperature : Units
    {
        public UnitTemperature() { m_Name = "Degrees Celsius"; }
        public UnitTemperature(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Temperature, id, name, abbr, scale, offset) { }
    }

    public abstract class UnitWeight : Units
    {
        public UnitWeight() { m_Name = "Kilograms"; }
        public UnitWeight(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Weight, id, name, abbr, scale, offset) { }
    }
    /// <summary>
    /// Passes UnitCategory.Weight rather than a category of its own, so it shares that category
    /// with UnitWeight.
    /// </summary>
    public abstract class ArealDensity : Units
    {
        public ArealDensity() { m_Name = "Kilograms per Square Meters"; }
        public ArealDensity(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Weight, id, name, abbr, scale, offset) { }
    }
    public abstract class UnitDensity : Units
    {
        public UnitDensity() { m_Name = "Kilograms per Cubic Meters"; }
        public UnitDensity(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Density, id, name, abbr, scale, offset) { }
    }
    public abstract class UnitForce : Units
    {
        public UnitForce() { m_Name = "Newtons"; }
        public UnitForce(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Force, id, name, abbr, scale, offset) { }
    }
    public abstract class UnitPressure : Units
    {
        public UnitPressure() { m_Name = "Pascals"; }
        public UnitPressure(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Pressure, id, name, abbr, scale, offset) { }
    }
    public abstract class UnitPower : Units
    {
        public UnitPower() { m_Name = "Watts"; }
        public UnitPower(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Power, id, name, abbr, scale, offset) { }
    }
    public abstract class UnitEnergy : Units
    {
        public UnitEnergy() { m_Name = "Joules"; }
        public UnitEnergy(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Energy, id, name, abbr, scale, offset) { }
    }
    public abstract class UnitRadiation : Units
    {
        public UnitRadiation() { m_Name = "Becquerels"; }
        public UnitRadiation(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Radiation, id, name, abbr, scale, offset) { }
    }
    public abstract class UnitAngle : Units
    {
        public UnitAngle() { m_Name = "Degrees"; }
        public UnitAngle(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Angle, id, name, abbr, scale, offset) { }
    }
    public abstract class UnitBacteria : Units
    {
        public UnitBacteria() { m_Name = "Cells per 100 Milliliters"; }
        public UnitBacteria(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Bacteria, id, name, abbr, scale, offset) { }
    }
    public abstract class UnitSalinity : Units
    {
        public UnitSalinity() { m_Name = "Parts Per Thousand"; }
        public UnitSalinity(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Salinity, id, name, abbr, scale, offset) { }
    }


    public abstract class UnitMolarConcentration : Units
    {
        public UnitMolarConcentration() { m_Name = "Moles per Cubic Meter"; }
        public UnitMolarConcentration(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.MolarConc, id, name, abbr, scale, offset) { }
    }
    public abstract class UnitBiomass : Units
    {
        public UnitBiomass() { m_Name = "Grams per Cubic Meters"; }
        public UnitBiomass(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Biomass, id, name, abbr, scale, offset) { }
    }
    public abstract class UnitChlorophyll : Units
    {
        public UnitChlorophyll() { m_Name = "Grams per Square Meters"; }
        public UnitChlorophyll(int id, string name, string abbr, double scale, double offset) : base(UnitCategory.Chlorophyll, id, name, abbr, scale, offset) { }
    }

}
