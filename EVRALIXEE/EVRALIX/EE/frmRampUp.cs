using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>Timing ▸ Ramp-up: the steps over which the model's forcing is ramped up.</summary>
    public class frmRampUp : RunDialog
    {
        readonly EFDC.Model m_model;
        readonly TextBox txtNRAMPUP, txtNUPSTEP;

        public frmRampUp(EFDC.Model model) : base("Ramp-up")
        {
            m_model = model;
            txtNRAMPUP = Row("Ramp-up steps (NRAMPUP)", new TextBox { Name = "txtNRAMPUP", Text = model.Timing.NRAMPUP.ToString() });
            txtNUPSTEP = Row("Steps between increases (NUPSTEP)", new TextBox { Name = "txtNUPSTEP", Text = model.Timing.NUPSTEP.ToString() });
        }

        protected override bool Apply()
        {
            if (!Number(txtNRAMPUP, out double rampup) || !Number(txtNUPSTEP, out double upstep)) return false;
            m_model.Timing.NRAMPUP = (int)rampup;
            m_model.Timing.NUPSTEP = (int)upstep;
            return true;
        }
    }
}
