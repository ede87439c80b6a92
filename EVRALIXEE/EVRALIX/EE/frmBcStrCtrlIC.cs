using System.Windows.Forms;
using EVRALIX.EFDC;

namespace EVRALIX.EE
{
    /// <summary>
    /// The initial operation of a controlled structure cell (its gate's state, opening height,
    /// width and sill at the start of the run), for the control type chosen on the structure form.
    /// </summary>
    public class frmBcStrCtrlIC : RunDialog
    {
        readonly BcStructCell m_cell;
        readonly TextBox txtState, txtHeight, txtWidth, txtSill;

        public frmBcStrCtrlIC(Form parent, Model model, BoundaryGroup group, BcStructCell cell, ControlType controlType)
            : base("Initial Control Conditions - " + Utilities.GetDescription(controlType))
        {
            m_cell = cell;
            OperationData init = cell == null || cell.Control == null ? new OperationData() : cell.Control.Init;
            txtState = Row("Initial state", new TextBox { Name = "txtState", Text = init.State.ToString() });
            txtHeight = Row("Opening height", new TextBox { Name = "txtHeight", Text = init.Height.ToString() });
            txtWidth = Row("Opening width", new TextBox { Name = "txtWidth", Text = init.Width.ToString() });
            txtSill = Row("Sill level", new TextBox { Name = "txtSill", Text = init.Sill.ToString() });
            btnOK.Enabled = cell != null;
        }

        protected override bool Apply()
        {
            double state, height, width, sill;
            if (!Number(txtState, out state) || !Number(txtHeight, out height) || !Number(txtWidth, out width) || !Number(txtSill, out sill)) return false;
            if (m_cell.Control == null) m_cell.Control = new ControlStructure();
            m_cell.Control.Init.State = (int)state;
            m_cell.Control.Init.Height = (float)height;
            m_cell.Control.Init.Width = (float)width;
            m_cell.Control.Init.Sill = (float)sill;
            return true;
        }
    }
}
