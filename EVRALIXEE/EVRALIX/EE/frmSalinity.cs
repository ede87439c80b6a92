using System;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// Modules ▸ Salinity: whether salinity is transported, and its initial conditions.
    /// </summary>
    public class frmSalinity : RunDialog
    {
        readonly EFDC.Model m_model;
        readonly EventHandler m_refresh;
        readonly CheckBox chkSalinity;

        /// <summary>The form changes no data series.</summary>
        public bool IsDataSeriesChanged { get; private set; }

        public frmSalinity(Form parent, EventHandler onRefresh, EFDC.Model model) : base("Salinity")
        {
            m_model = model;
            m_refresh = onRefresh;
            chkSalinity = Row("Salinity transported", new CheckBox { Name = "chkSalinity", Checked = model.IsSalinityOn });
            Button btnIC = Row("Initial conditions", new Button { Name = "btnIC", Text = "Edit..." });
            btnIC.Click += (s, e) =>
            {
                using (var ic = new frmICSalinity(m_model, m_refresh))
                    ic.ShowDialog(this);
            };
        }

        protected override bool Apply()
        {
            m_model.IsSalinityOn = chkSalinity.Checked;
            return true;
        }
    }
}
