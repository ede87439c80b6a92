using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// Edits a layer's material: the reflection intensities in percent and the shininess.
    /// </summary>
    public class frmMaterialOptions : Form
    {
        private Material m_material;
        private CheckBox chkUseMaterial;
        private NumericUpDown numAmbient, numDiffuse, numSpecular, numEmission, numShinines;
        private Button btnOK, btnCancel;

        public frmMaterialOptions(Material material)
        {
            m_material = material;
            InitializeComponent();
            chkUseMaterial.Checked = material.UseMaterial;
            numAmbient.Value = Clamp(numAmbient, material.Ambient);
            numDiffuse.Value = Clamp(numDiffuse, material.Diffuse);
            numSpecular.Value = Clamp(numSpecular, material.Specular);
            numEmission.Value = Clamp(numEmission, material.Emission);
            numShinines.Value = Clamp(numShinines, material.Shinines);
        }

        private static decimal Clamp(NumericUpDown num, int value)
        {
            return Math.Max(num.Minimum, Math.Min(num.Maximum, value));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            m_material.UseMaterial = chkUseMaterial.Checked;
            m_material.Ambient = (int)numAmbient.Value;
            m_material.Diffuse = (int)numDiffuse.Value;
            m_material.Specular = (int)numSpecular.Value;
            m_material.Emission = (int)numEmission.Value;
            m_material.Shinines = (int)numShinines.Value;
        }

        private NumericUpDown AddRow(string caption, int row, int max)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(10, 44 + 28 * row), AutoSize = true });
            NumericUpDown num = new NumericUpDown { Location = new Point(120, 40 + 28 * row), Width = 80, Maximum = max };
            Controls.Add(num);
            return num;
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            chkUseMaterial = new CheckBox { Text = "Use material", Location = new Point(10, 10), Name = "chkUseMaterial" };
            Controls.Add(chkUseMaterial);
            numAmbient = AddRow("Ambient (%)", 0, 100);
            numDiffuse = AddRow("Diffuse (%)", 1, 100);
            numSpecular = AddRow("Specular (%)", 2, 100);
            numEmission = AddRow("Emission (%)", 3, 100);
            numShinines = AddRow("Shininess", 4, 128);
            btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(40, 190) };
            btnOK.Click += btnOK_Click;
            btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(125, 190) };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(215, 225);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = "Material Options";
            ResumeLayout(false);
        }
    }
}
