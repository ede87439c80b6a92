/*
 * Registers an atmospheric parameter with one class and one layer, two dimensionless unit entries
 * and a time-series view only; its name and description come from resource strings.
 */
namespace EVRALIX.EFDC.Parameter
{
    public class ASER : Parameter
    {
        public ASER(Model model) : base(model, Parameters.ASER)
        {
            this.Name = ResourcesText.GetStringEx("EFDC_PARAMETER_ASER_NAME");
            this.Desc = ResourcesText.GetStringEx("EFDC_PARAMETER_ASER_DESC");
            this.Abbr = "";
            this.Group = Group.Atmospheric;

            this.m_NC = 1;
            this.m_NK = 1;

            this.m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };

            this.ViewOpt = VIEW_TS;
        }

    }
}
