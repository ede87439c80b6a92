/*
 * Particle X-coordinate parameter in meters under the LPT_X id; setting ViewOpt to 0 leaves no
 * view flag set.
 */
namespace EVRALIX.EFDC.Parameter
{

    public class ParticlePositionX : LagrangianParticleTracking
    {
        public ParticlePositionX(Model model) : base(model, Parameters.LPT_X)
        {
            Name = "X-Direction";
            Desc = "X-Direction";
            Abbr = "";
            m_units = new Units[] { new UnitLengthMeter(), new UnitLengthMeter() };
            ViewOpt = 0;
        }
    }
}
