/*
 * Adds the cohesive grain shear field as a TotalBedShear variant. Reading, density scaling and
 * every view come from the base class, so only the Parameters id, the labels and the two pressure
 * units are set here.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class CohesiveGrainShear : TotalBedShear
    {
        #region Constructors
        public CohesiveGrainShear(Model model)
            : base(model, Parameters.ShearSed)
        {
            Name = "Cohesive Grain Shear";
            Desc = "Cohesive Grain Shear";
            Abbr = "SHCSED";
            Group = Group.Hydrodynamics;

            m_NC = 1;
            m_NK = 1;

            m_units = new Units[2];
            m_units[0] = new UnitPressureNewtonPerSqMeter();
            m_units[1] = new UnitPressurePoundPerSqIn();

            m_out = m_model.Results.OutputWC;
        }

        #endregion
    }
}
