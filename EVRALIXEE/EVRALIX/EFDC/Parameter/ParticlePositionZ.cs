/*
 * Particle Z-coordinate parameter in meters under the LPT_Z id; setting ViewOpt to 0 leaves no
 * view flag set.
 */
namespace EVRALIX.EFDC.Parameter
{

    public class ParticlePositionZ : LagrangianParticleTracking
    {
        public ParticlePositionZ(Model model) : base(model, Parameters.LPT_Z)
        {
            Name = "Z-Direction";
            Desc = "Z-Direction";
            Abbr = "";
            m_units = new Units[] { new UnitLengthMeter(), new UnitLengthMeter() };
            ViewOpt = 0;
        }
    }
}
