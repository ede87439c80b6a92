using System;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// Initial conditions ▸ Salinity: a uniform initial salinity for every cell and layer (the
    /// box shows the present mean). A new value is taken as the model's initial salinity field,
    /// read from its initial condition file (ISTOPT 1).
    /// </summary>
    public class frmICSalinity : RunDialog
    {
        readonly EFDC.Model m_model;
        readonly EventHandler m_refresh;
        readonly TextBox txtValue;
        readonly string m_shown;

        public frmICSalinity(EFDC.Model model, EventHandler onRefresh) : base("Initial Salinity")
        {
            m_model = model;
            m_refresh = onRefresh;
            EFDC.SalinityModule salt = model.SaltModule;
            float mean = salt != null && salt.IC != null ? salt.Statistics(salt.IC) : 0f;
            m_shown = string.Format("{0:0.000}", mean);
            txtValue = Row("Initial salinity (ppt)", new TextBox { Name = "txtValue", Text = m_shown });
        }

        protected override bool Apply()
        {
            if (txtValue.Text == m_shown) return true;
            if (!Number(txtValue, out double value)) return false;
            if (m_model.SaltModule == null) m_model.SaltModule = new EFDC.SalinityModule(m_model);
            int cells = m_model.Grid.LC, layers = m_model.Grid.KC;
            var ic = new float[1][][];
            ic[0] = new float[cells][];
            for (int c = 0; c < cells; c++)
            {
                ic[0][c] = new float[layers];
                for (int k = 0; k < layers; k++) ic[0][c][k] = (float)value;
            }
            m_model.SaltModule.IC = ic;
            m_model.SaltModule.Statistics(ic);
            m_model.ISTOPT[1] = 1;
            m_refresh?.Invoke(this, EventArgs.Empty);
            return true;
        }
    }
}
