using System;
using System.Windows.Forms;
using Flexnet.WrapperDongle;
using Flexnet.WrapperDongle.Objects;

namespace PelriRio
{
    /// <summary>
    /// Demo-mode feedback: a rating from 1 to 5 and a suggestion, sent to the demo service for the
    /// signed-in account.
    /// </summary>
    public class frmFeedback : Form
    {
        private readonly Act_License m_act;
        private readonly NumericUpDown nudRate = new NumericUpDown { Minimum = 1, Maximum = 5, Value = 5, Left = 120, Top = 12, Width = 60 };
        private readonly TextBox txtSuggestion = new TextBox { Multiline = true, Left = 12, Top = 60, Width = 360, Height = 120 };
        private readonly Button btnSend = new Button { Text = "&Send", Left = 216, Top = 192, Width = 75 };
        private readonly Button btnCancel = new Button { Text = "&Cancel", Left = 297, Top = 192, Width = 75, DialogResult = DialogResult.Cancel };

        public frmFeedback(Act_License act)
        {
            m_act = act;
            Text = "Feedback";
            ClientSize = new System.Drawing.Size(384, 228);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Controls.Add(new Label { Text = "Your rating:", Left = 12, Top = 14, Width = 100 });
            Controls.Add(new Label { Text = "Your suggestion:", Left = 12, Top = 40, Width = 200 });
            Controls.AddRange(new Control[] { nudRate, txtSuggestion, btnSend, btnCancel });
            CancelButton = btnCancel;
            btnSend.Click += btnSend_Click;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            XmlResult result = new DemoLicense().CreateFeedback(m_act.GetEmail(), (int)nudRate.Value, txtSuggestion.Text);
            if (result.success)
            {
                MessageBox.Show("Thank you for your feedback.", Text);
                Close();
            }
            else
            {
                MessageBox.Show("The feedback could not be sent: " + result.errorMessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
