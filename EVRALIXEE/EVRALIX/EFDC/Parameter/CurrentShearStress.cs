/*
 * Adds the current-driven bed shear as a TotalBedShear variant that is read from the WC output by
 * its own Parameters id. Apart from the labels, units and bottom-gradient 3D style, everything is
 * inherited from the base class, including the time-series view flag.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class CurrentShearStress : TotalBedShear
    {
        #region Constructors

        public CurrentShearStress(Model model)
            : base(model, Parameters.ShearCurr)
        {
            Name = "Current Shear Stress";
            Desc = "Current Shear Stress";
            Abbr = "SHCCUR";
            Group = Group.Hydrodynamics;

            m_NC = 1;
            m_NK = 1;

            m_units = new Units[2];
            m_units[0] = new UnitPressureNewtonPerSqMeter();
            m_units[1] = new UnitPressurePoundPerSqIn();

            m_out = m_model.Results.OutputWC;
            // Sets the same 3D style as the base constructor, so this line keeps that style if the
            // base default changes.
            m_3D = View3DType.BottomGradient;
        }

        #endregion
    }
}
