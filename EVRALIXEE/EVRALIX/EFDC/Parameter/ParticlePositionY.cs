/*
 * Particle Y-coordinate parameter in meters under the LPT_Y id; setting ViewOpt to 0 leaves no
 * view flag set.
 */
namespace EVRALIX.EFDC.Parameter
{

    public class ParticlePositionY : LagrangianParticleTracking
    {
        public ParticlePositionY(Model model) : base(model, Parameters.LPT_Y)
        {
            Name = "Y-Direction";
            Desc = "Y-Direction";
            Abbr = "";
            m_units = new Units[] { new UnitLengthMeter(), new UnitLengthMeter() };
            ViewOpt = 0;
        }
    }
}
