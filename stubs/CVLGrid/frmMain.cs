// Stand-in for the main window of the curvilinear grid generator CVLGrid, a program of its own that
// is not part of this code base: only the members the main program calls. It is a plain window that
// names the model it was opened for and closes; it generates no grid.
using System.Windows.Forms;

namespace CVLGrid
{
    public class frmMain : Form
    {
        private readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };

        public frmMain()
        {
            Text = "CVLGrid";
            ClientSize = new System.Drawing.Size(360, 120);
            Controls.Add(label);
            label.Text = "The curvilinear grid generator is a separate program, not installed here.";
        }

        /// <summary>The window that opens the generator and the model whose grid it would build.</summary>
        public void SetModelEFDC(Form owner, object model)
        {
            label.Text = "The curvilinear grid generator is a separate program, not installed here.\nModel: " + model;
        }
    }
}
