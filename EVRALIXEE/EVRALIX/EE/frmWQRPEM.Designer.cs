namespace EVRALIX.EE
{
	public partial class frmWQRPEM : System.Windows.Forms.Form
	{
		private bool ValidateTabPage2()
		{
			bool isValid = true;
			float value = 0f;
			if (txtPMRPS.Text.Trim() != "" && !float.TryParse(txtPMRPS.Text, out value))
			{
				tabControl1.SelectedIndex = 2;
				errorProvider1.SetError(label24, "Please enter a valid number.");
				txtPMRPS.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label24, "");
			}
			if (txtFPRPR.Text.Trim() != "" && !float.TryParse(txtFPRPR.Text, out value))
			{
				tabControl1.SelectedIndex = 2;
				errorProvider1.SetError(txtFPRPR, "Please enter a valid number.");
				txtFPRPR.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(txtFPRPR, "");
			}
			if (txtRMRPS.Text.Trim() != "" && !float.TryParse(txtRMRPS.Text, out value))
			{
				tabControl1.SelectedIndex = 2;
				errorProvider1.SetError(label25, "Please enter a valid number.");
				txtRMRPS.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label25, "");
			}
			if (txtLRPS.Text.Trim() != "" && !float.TryParse(txtLRPS.Text, out value))
			{
				tabControl1.SelectedIndex = 2;
				errorProvider1.SetError(label26, "Please enter a valid number.");
				txtLRPS.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label26, "");
			}
			if (txtFRPSD.Text.Trim() != "" && !float.TryParse(txtFRPSD.Text, out value))
			{
				tabControl1.SelectedIndex = 2;
				errorProvider1.SetError(txtFRPSD, "Please enter a valid number.");
				txtFRPSD.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(txtFRPSD, "");
			}
			if (txtKHNPRPS.Text.Trim() != "" && !float.TryParse(txtKHNPRPS.Text, out value))
			{
				tabControl1.SelectedIndex = 2;
				errorProvider1.SetError(label27, "Please enter a valid number.");
				txtKHNPRPS.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label27, "");
			}
			if (txtISSOM.Text.Trim() != "" && !float.TryParse(txtISSOM.Text, out value))
			{
				tabControl1.SelectedIndex = 2;
				errorProvider1.SetError(label28, "Please enter a valid number.");
				txtISSOM.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label28, "");
			}
			if (txtKSH.Text.Trim() != "" && !float.TryParse(txtKSH.Text, out value))
			{
				tabControl1.SelectedIndex = 2;
				errorProvider1.SetError(label29, "Please enter a valid number.");
				txtKSH.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label29, "");
			}
			if (txtKHI.Text.Trim() != "" && !float.TryParse(txtKHI.Text, out value))
			{
				tabControl1.SelectedIndex = 2;
				errorProvider1.SetError(label30, "Please enter a valid number.");
				txtKHI.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label30, "");
			}
			if (txtRMRPR.Text.Trim() != "" && !float.TryParse(txtRMRPR.Text, out value))
			{
				tabControl1.SelectedIndex = 2;
				errorProvider1.SetError(label31, "Please enter a valid number.");
				txtRMRPR.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label31, "");
			}
			if (txtLRPR.Text.Trim() != "" && !float.TryParse(txtLRPR.Text, out value))
			{
				tabControl1.SelectedIndex = 2;
				errorProvider1.SetError(label32, "Please enter a valid number.");
				txtLRPR.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label32, "");
			}
			if (txtLRPD.Text.Trim() != "" && !float.TryParse(txtLRPD.Text, out value))
			{
				tabControl1.SelectedIndex = 2;
				errorProvider1.SetError(label33, "Please enter a valid number.");
				txtLRPD.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label33, "");
			}
			if (textBox56.Text.Trim() != "" && !float.TryParse(textBox56.Text, out value))
			{
				tabControl1.SelectedIndex = 2;
				errorProvider1.SetError(label34, "Please enter a valid number.");
				textBox56.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label34, "");
			}
			if (textBox57.Text.Trim() != "" && !float.TryParse(textBox57.Text, out value))
			{
				tabControl1.SelectedIndex = 2;
				errorProvider1.SetError(label35, "Please enter a valid number.");
				textBox57.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label35, "");
			}
			return isValid;
		}
		private bool ValidateTabPage3()
		{
			bool isValid = true;
			float value = 0f;
			if (txtKHNRPS.Text.Trim() != "" && !float.TryParse(txtKHNRPS.Text, out value))
			{
				tabControl1.SelectedIndex = 3;
				errorProvider1.SetError(label36, "Please enter a valid number.");
				txtKHNRPS.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label36, "");
			}
			if (txtKHNRPR.Text.Trim() != "" && !float.TryParse(txtKHNRPR.Text, out value))
			{
				tabControl1.SelectedIndex = 3;
				errorProvider1.SetError(label37, "Please enter a valid number.");
				txtKHNRPR.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label37, "");
			}
			if (txtKHPRPS.Text.Trim() != "" && !float.TryParse(txtKHPRPS.Text, out value))
			{
				tabControl1.SelectedIndex = 3;
				errorProvider1.SetError(label38, "Please enter a valid number.");
				txtKHPRPS.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label38, "");
			}
			if (txtKHPRPR.Text.Trim() != "" && !float.TryParse(txtKHPRPR.Text, out value))
			{
				tabControl1.SelectedIndex = 3;
				errorProvider1.SetError(label39, "Please enter a valid number.");
				txtKHPRPR.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label39, "");
			}
			if (txtKHNRPE.Text.Trim() != "" && !float.TryParse(txtKHNRPE.Text, out value))
			{
				tabControl1.SelectedIndex = 3;
				errorProvider1.SetError(label40, "Please enter a valid number.");
				txtKHNRPE.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label40, "");
			}
			if (txtKHPRPE.Text.Trim() != "" && !float.TryParse(txtKHPRPE.Text, out value))
			{
				tabControl1.SelectedIndex = 3;
				errorProvider1.SetError(label41, "Please enter a valid number.");
				txtKHPRPE.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label41, "");
			}
			if (txtRPSOC.Text.Trim() != "" && !float.TryParse(txtRPSOC.Text, out value))
			{
				tabControl1.SelectedIndex = 3;
				errorProvider1.SetError(label42, "Please enter a valid number.");
				txtRPSOC.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label42, "");
			}
			if (txtRPSNC.Text.Trim() != "" && !float.TryParse(txtRPSNC.Text, out value))
			{
				tabControl1.SelectedIndex = 3;
				errorProvider1.SetError(label43, "Please enter a valid number.");
				txtRPSNC.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label43, "");
			}
			if (txtRPSPC.Text.Trim() != "" && !float.TryParse(txtRPSPC.Text, out value))
			{
				tabControl1.SelectedIndex = 3;
				errorProvider1.SetError(label44, "Please enter a valid number.");
				txtRPSPC.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label44, "");
			}
			if (txtRPRNC.Text.Trim() != "" && !float.TryParse(txtRPRNC.Text, out value))
			{
				tabControl1.SelectedIndex = 3;
				errorProvider1.SetError(label45, "Please enter a valid number.");
				txtRPRNC.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label45, "");
			}
			if (txtRPRPC.Text.Trim() != "" && !float.TryParse(txtRPRPC.Text, out value))
			{
				tabControl1.SelectedIndex = 3;
				errorProvider1.SetError(label46, "Please enter a valid number.");
				txtRPRPC.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label46, "");
			}
			if (txtRPEOC.Text.Trim() != "" && !float.TryParse(txtRPEOC.Text, out value))
			{
				tabControl1.SelectedIndex = 3;
				errorProvider1.SetError(label47, "Please enter a valid number.");
				txtRPEOC.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label47, "");
			}
			if (txtRPENC.Text.Trim() != "" && !float.TryParse(txtRPENC.Text, out value))
			{
				tabControl1.SelectedIndex = 3;
				errorProvider1.SetError(label48, "Please enter a valid number.");
				txtRPENC.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label48, "");
			}
			if (txtRPEPC.Text.Trim() != "" && !float.TryParse(txtRPEPC.Text, out value))
			{
				tabControl1.SelectedIndex = 3;
				errorProvider1.SetError(label49, "Please enter a valid number.");
				txtRPEPC.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label49, "");
			}
			return isValid;
		}
		private bool ValidateTabPage4()
		{
			bool isValid = true;
			float value = 0f;
			if (txtTP2RPS.Text.Trim() != "" && !float.TryParse(txtTP2RPS.Text, out value))
			{
				tabControl1.SelectedIndex = 4;
				errorProvider1.SetError(label50, "Please enter a valid number.");
				txtTP2RPS.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label50, "");
			}
			if (txtTP1RPS.Text.Trim() != "" && !float.TryParse(txtTP1RPS.Text, out value))
			{
				tabControl1.SelectedIndex = 4;
				errorProvider1.SetError(label51, "Please enter a valid number.");
				txtTP1RPS.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label51, "");
			}
			if (txtKTP2RPS.Text.Trim() != "" && !float.TryParse(txtKTP2RPS.Text, out value))
			{
				tabControl1.SelectedIndex = 4;
				errorProvider1.SetError(txtKTP2RPS, "Please enter a valid number.");
				txtKTP2RPS.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(txtKTP2RPS, "");
			}
			if (txtKTP1RPS.Text.Trim() != "" && !float.TryParse(txtKTP1RPS.Text, out value))
			{
				tabControl1.SelectedIndex = 4;
				errorProvider1.SetError(txtKTP1RPS, "Please enter a valid number.");
				txtKTP1RPS.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(txtKTP1RPS, "");
			}
			if (txtTR2RPS.Text.Trim() != "" && !float.TryParse(txtTR2RPS.Text, out value))
			{
				tabControl1.SelectedIndex = 4;
				errorProvider1.SetError(txtTR2RPS, "Please enter a valid number.");
				txtTR2RPS.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(txtTR2RPS, "");
			}
			if (txtTR1RPS.Text.Trim() != "" && !float.TryParse(txtTR1RPS.Text, out value))
			{
				tabControl1.SelectedIndex = 4;
				errorProvider1.SetError(label52, "Please enter a valid number.");
				txtTR1RPS.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label52, "");
			}
			if (txtKTR2RPS.Text.Trim() != "" && !float.TryParse(txtKTR2RPS.Text, out value))
			{
				tabControl1.SelectedIndex = 4;
				errorProvider1.SetError(txtKTR2RPS, "Please enter a valid number.");
				txtKTR2RPS.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(txtKTR2RPS, "");
			}
			if (txtKTR1RPS.Text.Trim() != "" && !float.TryParse(txtKTR1RPS.Text, out value))
			{
				tabControl1.SelectedIndex = 4;
				errorProvider1.SetError(txtKTR1RPS, "Please enter a valid number.");
				txtKTR1RPS.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(txtKTR1RPS, "");
			}
			if (txtTR2RPR.Text.Trim() != "" && !float.TryParse(txtTR2RPR.Text, out value))
			{
				tabControl1.SelectedIndex = 4;
				errorProvider1.SetError(label53, "Please enter a valid number.");
				txtTR2RPR.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label53, "");
			}
			if (txtTR1RPR.Text.Trim() != "" && !float.TryParse(txtTR1RPR.Text, out value))
			{
				tabControl1.SelectedIndex = 4;
				errorProvider1.SetError(label54, "Please enter a valid number.");
				txtTR1RPR.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(label54, "");
			}
			if (txtKTR2RPR.Text.Trim() != "" && !float.TryParse(txtKTR2RPR.Text, out value))
			{
				tabControl1.SelectedIndex = 4;
				errorProvider1.SetError(txtKTR2RPR, "Please enter a valid number.");
				txtKTR2RPR.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(txtKTR2RPR, "");
			}
			if (txtKTR1RPR.Text.Trim() != "" && !float.TryParse(txtKTR1RPR.Text, out value))
			{
				tabControl1.SelectedIndex = 4;
				errorProvider1.SetError(txtKTR1RPR, "Please enter a valid number.");
				txtKTR1RPR.Focus();
				isValid = false;
			}
			else
			{
				errorProvider1.SetError(txtKTR1RPR, "");
			}
			return isValid;
		}
	}
}
