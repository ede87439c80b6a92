namespace EVRALIX.EE {
    using System;
    using System.Windows.Forms;
    
    
    public partial class frmWQDiagenesisInput : System.Windows.Forms.Form {

        private void NutrientOptions_Click(object sender, System.EventArgs e) {
            EVRALIX.EE_General.GenOpts.Caption = HiddenStrings.EEStrings.Get(-324982385 ^ -324613741);
            EVRALIX.EE_General.GenOpts.nOpts = 8;
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Prompt[0] = HiddenStrings.EEStrings.Get(2131573345 ^ -1795189775 ^ -336246282);
            EVRALIX.EE_General.GenOpts.Prompt[1] = HiddenStrings.EEStrings.Get(unchecked(1243022969 + -291405253) ^ 952068180);
            EVRALIX.EE_General.GenOpts.Prompt[2] = HiddenStrings.EEStrings.Get(844220550 ^ 844507608);
            EVRALIX.EE_General.GenOpts.Prompt[3] = HiddenStrings.EEStrings.Get(1496166135 ^ 1495945017);
            EVRALIX.EE_General.GenOpts.Prompt[4] = HiddenStrings.EEStrings.Get(1095179205 >> 2 ^ 274080929);
            EVRALIX.EE_General.GenOpts.Prompt[5] = HiddenStrings.EEStrings.Get(-124136686 ^ -123850282);
            EVRALIX.EE_General.GenOpts.Prompt[6] = HiddenStrings.EEStrings.Get(unchecked(1243022969 + -291405253) ^ 952069004);
            EVRALIX.EE_General.GenOpts.Prompt[7] = HiddenStrings.EEStrings.Get(1984545335 << 4 ^ 1687929030);
            EVRALIX.EE_General.GenOpts.Def[0] = this.SD.P1NH4.ToString();
            EVRALIX.EE_General.GenOpts.Def[1] = this.SD.P2NH4.ToString();
            EVRALIX.EE_General.GenOpts.Def[2] = this.SD.KMNH4.ToString();
            EVRALIX.EE_General.GenOpts.Def[3] = this.SD.KMNH4O2.ToString();
            EVRALIX.EE_General.GenOpts.Def[4] = this.SD.ThNH4.ToString();
            EVRALIX.EE_General.GenOpts.Def[5] = this.SD.ThNO3.ToString();
            EVRALIX.EE_General.GenOpts.Def[6] = this.SD.P2PO4.ToString();
            EVRALIX.EE_General.GenOpts.Def[7] = this.SD.DOcPO4.ToString();
            EVRALIX.frmOptionView frmOptionView = new EVRALIX.frmOptionView(null);
            frmOptionView.ValidateData += this.DecayConstants_ValidateData;
            EVRALIX.Utilities.SetControlCenter(this, frmOptionView);
            if ((frmOptionView.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)) {
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[0], out this.SD.P1NH4);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[1], out this.SD.P2NH4);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[2], out this.SD.KMNH4);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[3], out this.SD.KMNH4O2);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[4], out this.SD.ThNH4);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[5], out this.SD.ThNO3);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[6], out this.SD.P2PO4);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[7], out this.SD.DOcPO4);
            }
        }

        private void SulfideMethaneOptions_Click(object sender, System.EventArgs e) {
            EVRALIX.EE_General.GenOpts.Caption = HiddenStrings.EEStrings.Get(unchecked(-(621508173)) ^ -621580883);
            EVRALIX.EE_General.GenOpts.nOpts = 9;
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Prompt[0] = HiddenStrings.EEStrings.Get(unchecked(679318654 + -360028858) ^ 318774704);
            EVRALIX.EE_General.GenOpts.Prompt[1] = HiddenStrings.EEStrings.Get(unchecked(-1330938153 + -1782524272) ^ 1181462975);
            EVRALIX.EE_General.GenOpts.Prompt[2] = HiddenStrings.EEStrings.Get(-541746003 ^ -541951599);
            EVRALIX.EE_General.GenOpts.Prompt[3] = HiddenStrings.EEStrings.Get(-1043233429 ^ -1042915145);
            EVRALIX.EE_General.GenOpts.Prompt[4] = HiddenStrings.EEStrings.Get(-124136686 ^ -123849326);
            EVRALIX.EE_General.GenOpts.Prompt[5] = HiddenStrings.EEStrings.Get(-1662272793 ^ -1662231063);
            EVRALIX.EE_General.GenOpts.Prompt[6] = HiddenStrings.EEStrings.Get(-1735819957 ^ -1735484713);
            EVRALIX.EE_General.GenOpts.Prompt[7] = HiddenStrings.EEStrings.Get(1381170779 ^ 1381308019);
            EVRALIX.EE_General.GenOpts.Prompt[8] = HiddenStrings.EEStrings.Get(1247486763 ^ 1247595447);
            EVRALIX.EE_General.GenOpts.Def[0] = this.SD.P1H2S.ToString();
            EVRALIX.EE_General.GenOpts.Def[1] = this.SD.P2H2S.ToString();
            EVRALIX.EE_General.GenOpts.Def[2] = this.SD.KH2Sd1.ToString();
            EVRALIX.EE_General.GenOpts.Def[3] = this.SD.KH2Sp1.ToString();
            EVRALIX.EE_General.GenOpts.Def[4] = this.SD.ThH2S.ToString();
            EVRALIX.EE_General.GenOpts.Def[5] = this.SD.KMH2S.ToString();
            EVRALIX.EE_General.GenOpts.Def[6] = this.SD.KCH4.ToString();
            EVRALIX.EE_General.GenOpts.Def[7] = this.SD.ThCH4.ToString();
            EVRALIX.EE_General.GenOpts.Def[8] = this.SD.cSHSCH.ToString();
            EVRALIX.frmOptionView frmOptionView = new EVRALIX.frmOptionView(null);
            frmOptionView.ValidateData += this.DecayConstants_ValidateData;
            EVRALIX.Utilities.SetControlCenter(this, frmOptionView);
            if ((frmOptionView.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)) {
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[0], out this.SD.P1H2S);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[1], out this.SD.P2H2S);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[2], out this.SD.KH2Sd1);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[3], out this.SD.KH2Sp1);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[4], out this.SD.ThH2S);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[5], out this.SD.KMH2S);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[6], out this.SD.KCH4);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[7], out this.SD.ThCH4);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[8], out this.SD.cSHSCH);
            }
        }

        private void OxygenRatioOptions_Click(object sender, System.EventArgs e) {
            EVRALIX.EE_General.GenOpts.Caption = HiddenStrings.EEStrings.Get(1381170779 ^ 1381308267);
            EVRALIX.EE_General.GenOpts.nOpts = 3;
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Prompt[0] = HiddenStrings.EEStrings.Get(1335921129 << 6 ^ -400190684);
            EVRALIX.EE_General.GenOpts.Prompt[1] = HiddenStrings.EEStrings.Get(429474004 ^ 429828360);
            EVRALIX.EE_General.GenOpts.Prompt[2] = HiddenStrings.EEStrings.Get(-748495839 ^ -748341633);
            EVRALIX.EE_General.GenOpts.Def[0] = this.SD.aO2C.ToString();
            EVRALIX.EE_General.GenOpts.Def[1] = this.SD.aO2NO3.ToString();
            EVRALIX.EE_General.GenOpts.Def[2] = this.SD.aO2NH4.ToString();
            EVRALIX.frmOptionView frmOptionView = new EVRALIX.frmOptionView(null);
            frmOptionView.ValidateData += this.DecayConstants_ValidateData;
            EVRALIX.Utilities.SetControlCenter(this, frmOptionView);
            if ((frmOptionView.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)) {
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[0], out this.SD.aO2C);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[1], out this.SD.aO2NO3);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[2], out this.SD.aO2NH4);
            }
        }

        private void SilicaOptions_Click(object sender, System.EventArgs e) {
            EVRALIX.EE_General.GenOpts.Caption = HiddenStrings.EEStrings.Get(-1810818877 ^ -1810435563);
            EVRALIX.EE_General.GenOpts.nOpts = 8;
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Prompt[0] = HiddenStrings.EEStrings.Get(-324982385 ^ -324615507);
            EVRALIX.EE_General.GenOpts.Prompt[1] = HiddenStrings.EEStrings.Get(116573156 ^ 116729860);
            EVRALIX.EE_General.GenOpts.Prompt[2] = HiddenStrings.EEStrings.Get(-1717593296 ^ 1486974028 ^ -1053222100);
            EVRALIX.EE_General.GenOpts.Prompt[3] = HiddenStrings.EEStrings.Get(128374093 ^ 128006557);
            EVRALIX.EE_General.GenOpts.Prompt[4] = HiddenStrings.EEStrings.Get(-1265281856 << 4 ^ 1230152010);
            EVRALIX.EE_General.GenOpts.Prompt[5] = HiddenStrings.EEStrings.Get(1984545335 << 4 ^ 1687932286);
            EVRALIX.EE_General.GenOpts.Prompt[6] = HiddenStrings.EEStrings.Get(128374093 ^ 128007159);
            EVRALIX.EE_General.GenOpts.Prompt[7] = HiddenStrings.EEStrings.Get(-1866506439 ^ -1866944505);
            EVRALIX.EE_General.GenOpts.Def[0] = this.SD.KSi.ToString();
            EVRALIX.EE_General.GenOpts.Def[1] = this.SD.ThSi.ToString();
            EVRALIX.EE_General.GenOpts.Def[2] = this.SD.KMPSi.ToString();
            EVRALIX.EE_General.GenOpts.Def[3] = this.SD.SiSat.ToString();
            EVRALIX.EE_General.GenOpts.Def[4] = this.SD.P2Si.ToString();
            EVRALIX.EE_General.GenOpts.Def[5] = this.SD.DP1Si.ToString();
            EVRALIX.EE_General.GenOpts.Def[6] = this.SD.DOcSi.ToString();
            EVRALIX.EE_General.GenOpts.Def[7] = this.SD.DetFPSi.ToString();
            EVRALIX.frmOptionView frmOptionView = new EVRALIX.frmOptionView(null);
            frmOptionView.ValidateData += this.DecayConstants_ValidateData;
            EVRALIX.Utilities.SetControlCenter(this, frmOptionView);
            if ((frmOptionView.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)) {
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[0], out this.SD.KSi);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[1], out this.SD.ThSi);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[2], out this.SD.KMPSi);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[3], out this.SD.SiSat);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[4], out this.SD.P2Si);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[5], out this.SD.DP1Si);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[6], out this.SD.DOcSi);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[7], out this.SD.DetFPSi);
            }
        }

        private void ImportFromFile_Click(object sender, System.EventArgs e) {
            System.Windows.Forms.DialogResult answer = System.Windows.Forms.MessageBox.Show(HiddenStrings.EEStrings.Get(116573156 ^ 116730904), EVRALIX.EE.EE_Config.ApplicationName(), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
            if (answer.Equals(System.Windows.Forms.DialogResult.Yes)) {
                try {
                    System.Windows.Forms.OpenFileDialog opnDlg = new System.Windows.Forms.OpenFileDialog();
                    opnDlg.Filter = HiddenStrings.EEStrings.Get(968233399 ^ 967958847);
                    opnDlg.Title = HiddenStrings.EEStrings.Get(1335921129 << 6 ^ -400192574);
                    opnDlg.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder("");
                    if ((opnDlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)) {
                        string directory = System.IO.Path.GetDirectoryName(opnDlg.FileName);
                        if ((System.IO.Path.GetExtension(opnDlg.FileName).ToLower() == HiddenStrings.EEStrings.Get(unchecked(926649025 + -1612466031) ^ -685892014))) {
                            EVRALIX.EFDC.InputWQ3DSD.ReadFromFileJSON(this.thisModel, opnDlg.FileName, null);
                        }
                        else {
                            EVRALIX.EFDC.InputWQ3DSD.ReadFromFile(this.WQ, directory, HiddenStrings.EEStrings.Get(-1750658569 ^ 627969585 ^ -1295061474), null);
                        }

                        EVRALIX.FolderSettings.SetWorkingFolder(directory);
                    }
                }
                catch (System.Exception ex) {
                    System.Windows.Forms.MessageBox.Show(ex.Message, HiddenStrings.EEStrings.Get(-289089772 ^ -289091836), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
        }

        private void LoadInitialConditionOption() {
            this.cboBenMode.SelectedIndex = this.SD.iICI;
        }

        private void SaveInitialConditionOption() {
            this.SD.iICI = this.cboBenMode.SelectedIndex;
        }

        private void BenthicStressOptions_Click(object sender, System.EventArgs e) {
            EVRALIX.EE_General.GenOpts.Caption = HiddenStrings.EEStrings.Get(-748495839 ^ -748343855);
            EVRALIX.EE_General.GenOpts.nOpts = 3;
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Prompt[0] = HiddenStrings.EEStrings.Get(-1043233429 ^ -1042909371);
            EVRALIX.EE_General.GenOpts.Prompt[1] = HiddenStrings.EEStrings.Get(995032106 ^ 994643702);
            EVRALIX.EE_General.GenOpts.Prompt[2] = HiddenStrings.EEStrings.Get(-1077998522 ^ -1078395084);
            EVRALIX.EE_General.GenOpts.Def[0] = this.SD.O2BSc.ToString();
            EVRALIX.EE_General.GenOpts.Def[1] = this.SD.TDMBS.ToString();
            EVRALIX.EE_General.GenOpts.Def[2] = this.SD.TCMBS.ToString();
            EVRALIX.frmOptionView frmOptionView = new EVRALIX.frmOptionView(null);
            frmOptionView.ValidateData += this.DecayConstants_ValidateData;
            EVRALIX.Utilities.SetControlCenter(this, frmOptionView);
            if ((frmOptionView.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)) {
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[0], out this.SD.O2BSc);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[1], out this.SD.TDMBS);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[2], out this.SD.TCMBS);
            }
        }

        private void FirstMode_Changed(object sender, System.EventArgs e) {
            this.SetBenSetLabel();
            this.Label7.Text = HiddenStrings.EEStrings.Get(1004576597 ^ 1005022019);
        }

        private void SecondMode_Changed(object sender, System.EventArgs e) {
            this.SetBenSetLabel();
        }

        private void ThirdMode_Changed(object sender, System.EventArgs e) {
            this.SetBenSetLabel();
            this.Label7.Text = HiddenStrings.EEStrings.Get(778933192 ^ 778725278);
        }

        private void InitialConditionOption_SelectedIndexChanged(object sender, System.EventArgs e) {
            if ((this.cboBenMode.Focused == false)) {
                return;
            }

            this.cmdCopyFromBenthicFluxes.Enabled = (this.cboBenMode.SelectedIndex == 0);
            this.btnBenImport.Enabled = (this.cboBenMode.SelectedIndex != 0);
            if ((this.cboBenMode.SelectedIndex == 1)) {
                try {
                    System.Windows.Forms.OpenFileDialog opnDlg = new System.Windows.Forms.OpenFileDialog();
                    opnDlg.Filter = HiddenStrings.EEStrings.Get(~1582417295 ^ -1582707002);
                    opnDlg.Title = HiddenStrings.EEStrings.Get(1189325770 ^ 1189371482);
                    opnDlg.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder("");
                    if ((opnDlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)) {
                        this.SD.Read_WQ_DiagenICI(opnDlg.FileName, 1);
                        this.txtTEMSB.Text = opnDlg.FileName;
                        EVRALIX.FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(opnDlg.FileName));
                    }
                }
                catch (System.Exception ex) {
                    System.Windows.Forms.MessageBox.Show(ex.Message, HiddenStrings.EEStrings.Get(unchecked(-1023815412 + -50340260) ^ -1074153608), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
            else {
                if ((this.cboBenMode.SelectedIndex == 2)) {
                    try {
                        System.Windows.Forms.OpenFileDialog opnDlg = new System.Windows.Forms.OpenFileDialog();
                        opnDlg.Filter = HiddenStrings.EEStrings.Get(-1866506439 ^ -1866945801);
                        opnDlg.Title = HiddenStrings.EEStrings.Get(995032106 ^ 994642362);
                        opnDlg.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder("");
                        if ((opnDlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)) {
                            this.SD.Read_WQ_DiagenICI(opnDlg.FileName, 2);
                            this.txtTEMSB.Text = opnDlg.FileName;
                            EVRALIX.FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(opnDlg.FileName));
                        }
                    }
                    catch (System.Exception ex) {
                        System.Windows.Forms.MessageBox.Show(ex.Message, HiddenStrings.EEStrings.Get(unchecked(-(1700524139)) ^ -1700522107), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }
                else {
                    this.txtTEMSB.Text = HiddenStrings.EEStrings.Get(755366490 ^ 755291308);
                }
            }
        }
    }
}
