using System;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// Timing ▸ Linkages: the interval of the linkage output the model writes for other models. As
    /// the run form does, the interval sets the outputs per reference period (NPPPH, at least one).
    /// </summary>
    public class frmLinkage : RunDialog
    {
        readonly EFDC.Model m_model;
        readonly CheckBox chkLinkage;
        readonly TextBox txtMinutes;

        public frmLinkage(EFDC.Model model) : base("Linkages")
        {
            m_model = model;
            chkLinkage = Row("Write linkage output", new CheckBox { Name = "chkLinkage", Checked = model.Linkage.ISPPH > 0 });
            txtMinutes = Row("Linkage interval (minutes)", new TextBox { Name = "txtMinutes", Text = model.Linkage.Linkage_Minutes.ToString() });
        }

        protected override bool Apply()
        {
            if (!Number(txtMinutes, out double minutes)) return false;
            EFDC.EFDC_Linkage linkage = m_model.Linkage;
            linkage.ISPPH = chkLinkage.Checked ? 1 : 0;
            if (minutes > 0)
            {
                linkage.Linkage_Minutes = (float)minutes;
                linkage.NPPPH = Math.Max(1, (int)Math.Round(m_model.Timing.TREF / minutes / 60.0, 0));
            }
            return true;
        }
    }
}
