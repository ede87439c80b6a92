/*
 * Adds the noncohesive grain shear field as a TotalBedShear variant. Reading, density scaling and
 * views come from the base class, so only the Parameters id, the labels and the two pressure units
 * are set here.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class NoncohesiveGrainShear : TotalBedShear
    {
        #region Constructors
        public NoncohesiveGrainShear(Model model)
            : base(model, Parameters.ShearSnd)
        {
            Name = "Noncohesive Grain Shear";
            Desc = "Noncohesive Grain Shear";
            Abbr = "SHCSND";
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
