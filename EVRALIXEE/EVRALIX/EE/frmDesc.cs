using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>General ▸ Description: the model's project and run titles.</summary>
    public class frmDesc : RunDialog
    {
        readonly EFDC.Model m_model;
        readonly TextBox txtProject, txtRun;

        public frmDesc(EFDC.Model model) : base("Description")
        {
            m_model = model;
            txtProject = Row("Project title", new TextBox { Name = "txtProject", Text = model.ProjectTitle });
            txtRun = Row("Run title", new TextBox { Name = "txtRun", Text = model.RunTitle });
        }

        protected override bool Apply()
        {
            m_model.ProjectTitle = txtProject.Text;
            m_model.RunTitle = txtRun.Text;
            return true;
        }
    }
}
