/*
 * Particle-position parameter in meters under the LPT_LLA id; setting ViewOpt to 0 leaves no view
 * flag set.
 */
namespace EVRALIX.EFDC.Parameter
{

    public class ParticlePosition : LagrangianParticleTracking
    {
        public ParticlePosition(Model model) : base(model, Parameters.LPT_LLA)
        {
            Name = "Part-Position";
            Desc = "Part-Position";
            Abbr = "";
            m_units = new Units[] { new UnitLengthMeter(), new UnitLengthMeter() };
            ViewOpt = 0;
        }

    }
}
