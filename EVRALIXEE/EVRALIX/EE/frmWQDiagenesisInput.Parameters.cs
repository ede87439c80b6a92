/*
 * Edits sediment diagenesis parameters kept in SD, and the zone count kept in WQ, through option
 * dialogs, a spatial interpolation dialog and the text boxes on this form. The two option-dialog
 * handlers each rebuild the shared static EE_General.GenOpts arrays, fill Def with the current
 * values as strings, show frmOptionView, and parse Def back into SD only on OK. The stoichiometry
 * handler also spreads its values uniformly into per-cell planes of SD.SD, and btnSpatialValues
 * edits 18 of those planes cell by cell through frmInterpClass. UpdateControls and ReadControls
 * move scalar values between text boxes and SD, and LoadZoneValues and SaveZoneValues do the same
 * for the per-zone arrays chosen by NumericUpDown1.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public partial class frmWQDiagenesisInput : Form
    {
        /// <summary>
        /// Edits the 18 stoichiometry and flux scalars and then overwrites the matching per-cell
        /// planes of SD.SD with them. Every cell gets the same value, so spatial values set earlier
        /// through btnSpatialValues are replaced when this dialog is confirmed. It uses the same
        /// DecayConstants_ValidateData handler as btnDecayConstants.
        /// </summary>
        private void btnStoichiometry_Click(object sender, EventArgs e)
        {
            EVRALIX.EE_General.GenOpts.Caption = "Stoichiometry Of Organic Matter";
            // nOpts sizes Prompt, Def and DefToolTips together. Index k in Prompt must name the
            // value in Def[k], and the read-back below relies on the same order.
            EVRALIX.EE_General.GenOpts.nOpts = 18;
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];

            EVRALIX.EE_General.GenOpts.Prompt[0] = "PON1";
            EVRALIX.EE_General.GenOpts.Prompt[1] = "PON2";
            EVRALIX.EE_General.GenOpts.Prompt[2] = "PON3";
            EVRALIX.EE_General.GenOpts.Prompt[3] = "POP1";
            EVRALIX.EE_General.GenOpts.Prompt[4] = "POP2";
            EVRALIX.EE_General.GenOpts.Prompt[5] = "POP3";
            EVRALIX.EE_General.GenOpts.Prompt[6] = "POC1";
            EVRALIX.EE_General.GenOpts.Prompt[7] = "POC2";
            EVRALIX.EE_General.GenOpts.Prompt[8] = "POC3";
            EVRALIX.EE_General.GenOpts.Prompt[9] = "JNH4";
            EVRALIX.EE_General.GenOpts.Prompt[10] = "JNH4S";
            EVRALIX.EE_General.GenOpts.Prompt[11] = "JNO3S";
            EVRALIX.EE_General.GenOpts.Prompt[12] = "JPO4S";
            EVRALIX.EE_General.GenOpts.Prompt[13] = "JH2S";
            EVRALIX.EE_General.GenOpts.Prompt[14] = "JSiOH4";
            EVRALIX.EE_General.GenOpts.Prompt[15] = "JH4SiO4";
            EVRALIX.EE_General.GenOpts.Prompt[16] = "JBST";
            EVRALIX.EE_General.GenOpts.Prompt[17] = "GT";

            EVRALIX.EE_General.GenOpts.Def[0] = SD.CPON1.ToString();
            EVRALIX.EE_General.GenOpts.Def[1] = SD.CPON2.ToString();
            EVRALIX.EE_General.GenOpts.Def[2] = SD.CPON3.ToString();
            EVRALIX.EE_General.GenOpts.Def[3] = SD.CPOP1.ToString();
            EVRALIX.EE_General.GenOpts.Def[4] = SD.CPOP2.ToString();
            EVRALIX.EE_General.GenOpts.Def[5] = SD.CPOP3.ToString();
            EVRALIX.EE_General.GenOpts.Def[6] = SD.CPOC1.ToString();
            EVRALIX.EE_General.GenOpts.Def[7] = SD.CPOC2.ToString();
            EVRALIX.EE_General.GenOpts.Def[8] = SD.CPOC3.ToString();
            EVRALIX.EE_General.GenOpts.Def[9] = SD.C1NH4.ToString();
            EVRALIX.EE_General.GenOpts.Def[10] = SD.C2NH4.ToString();
            EVRALIX.EE_General.GenOpts.Def[11] = SD.C2NO3.ToString();
            EVRALIX.EE_General.GenOpts.Def[12] = SD.C2PO4.ToString();
            EVRALIX.EE_General.GenOpts.Def[13] = SD.C2H2S.ToString();
            EVRALIX.EE_General.GenOpts.Def[14] = SD.CPSi.ToString();
            EVRALIX.EE_General.GenOpts.Def[15] = SD.C2Si.ToString();
            EVRALIX.EE_General.GenOpts.Def[16] = SD.CBSt.ToString();
            EVRALIX.EE_General.GenOpts.Def[17] = SD.GT.ToString();

            // After OK the edited values are read back from GenOpts.Def, not from f itself.
            EVRALIX.frmOptionView f = new EVRALIX.frmOptionView(null);
            f.ValidateData += DecayConstants_ValidateData;

            EVRALIX.Utilities.SetControlCenter(this, f);
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                // float.TryParse writes 0 to its out argument when the text does not parse. An
                // entry left unreadable therefore sets the parameter to 0 instead of keeping its
                // old value. The same holds for every TryParse in this file.
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[0], out SD.CPON1);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[1], out SD.CPON2);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[2], out SD.CPON3);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[3], out SD.CPOP1);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[4], out SD.CPOP2);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[5], out SD.CPOP3);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[6], out SD.CPOC1);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[7], out SD.CPOC2);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[8], out SD.CPOC3);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[9], out SD.C1NH4);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[10], out SD.C2NH4);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[11], out SD.C2NO3);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[12], out SD.C2PO4);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[13], out SD.C2H2S);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[14], out SD.CPSi);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[15], out SD.C2Si);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[16], out SD.CBSt);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[17], out SD.GT);
                // Re-set cells
                UpdateControls();
                // Def entries 0 to 8 go to planes 0 to 8. Entries 9 to 17 go to planes 18, 19, 21,
                // 23, 25, 28, 27, 29 and 30, the same order as iJ in btnSpatialValues. For
                // example, Def[12] (JPO4S) lands in plane 23. Null grid slots are skipped. Each
                // cell's ID is treated as 1-based, so cell ID 5 writes slot 4, and only layer 0 is
                // written.
                for (int L = 0; L < thisModel.Grid.LC; L++)
                {
                    EVRALIX.EFDC.Cell cell = thisModel.Grid.Cells[L];
                    if (cell != null)
                    {
                        int Lc = cell.ID;
                        for (int i = 0; i < 9; i++)
                        {
                            float.TryParse(EVRALIX.EE_General.GenOpts.Def[i], out SD.SD[i][Lc - 1][0]);
                        }
                        // The scalar fields were just parsed from these same strings, so each
                        // plane gets the same value as its scalar, including 0 for text that
                        // failed to parse.
                        float.TryParse(EVRALIX.EE_General.GenOpts.Def[9], out SD.SD[18][Lc - 1][0]); // C1NH4
                        float.TryParse(EVRALIX.EE_General.GenOpts.Def[10], out SD.SD[19][Lc - 1][0]); // C2NH4
                        float.TryParse(EVRALIX.EE_General.GenOpts.Def[11], out SD.SD[21][Lc - 1][0]); // C2NO3
                        float.TryParse(EVRALIX.EE_General.GenOpts.Def[12], out SD.SD[23][Lc - 1][0]); // C2PO4
                        float.TryParse(EVRALIX.EE_General.GenOpts.Def[13], out SD.SD[25][Lc - 1][0]); // C2H2S
                        float.TryParse(EVRALIX.EE_General.GenOpts.Def[14], out SD.SD[28][Lc - 1][0]); // CPSi
                        // Def[15] (C2Si) goes to plane 27 here, the same plane btnSpatialValues
                        // reads for entry 15.
                        float.TryParse(EVRALIX.EE_General.GenOpts.Def[15], out SD.SD[27][Lc - 1][0]); // C2Si
                        // C2Si (Def[15]) sits in plane 27 and CBSt goes on to plane 29, so plane
                        // 28 (CPSi) is written before plane 27.
                        float.TryParse(EVRALIX.EE_General.GenOpts.Def[16], out SD.SD[29][Lc - 1][0]); // CBSt
                        float.TryParse(EVRALIX.EE_General.GenOpts.Def[17], out SD.SD[30][Lc - 1][0]); // GT
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user edit the 18 per-cell values spatially. The chosen SD.SD planes are copied
        /// into a temporary array, handed to frmInterpClass, and copied back only on OK.
        /// </summary>
        private void btnSpatialValues_Click(object sender, EventArgs e)
        {
            // Prms labels must stay in the same order as iJ, because label j is shown for the data
            // copied from plane iJ[j].
            List<string> Prms = new List<string>
            {
                "PON1 [gN/dAy C1/m2]",
                "PON2 [gN/dAy C1/m2]",
                "PON3 [gN/dAy C1/m2]",
                "POP1 [gP/dAy C1/m2]",
                "POP2 [gP/dAy C1/m2]",
                "POP3 [gP/dAy C1/m2]",
                "POC1 [gC/dAy C1/m2]",
                "POC2 [gC/dAy C1/m2]",
                "POC3 [gC/dAy C1/m2]",
                "JNH4 [gN/dAy C1/m2]",
                "JNH4S [gN/dAy C1/m2]",
                "JNO3S [gN/dAy C1/m2]",
                "JPO4S [gP/dAy C1/m2]",
                "JH2S [gO2/dAy C1/m2]",
                "JSiOH4 [gSi/dAy C1/m2]",
                "JH4SiO4 [gSi/dAy C1/m2]",
                "JBST [gSi/dAy C1/m2]",
                "GT [1/d]", };
            int iV = 0;
            int N = 18;
            int LCt = thisModel.Grid.LC;
            float[][][] Vals = null;
            // Allocates 18 planes by LCt cells by a single layer, which matches LyrCnt = 1 below.
            ArrayResize.Resize3D(ref Vals, 18, LCt, 1);
            // Maps dialog position j to the SD.SD plane. For example, j = 9 (JNH4) reads plane 18,
            // and j = 14 and 15 (JSiOH4, JH4SiO4) read planes 28 and 27 in that order.
            int[] iJ = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 18, 19, 21, 23, 25, 28, 27, 29, 30 };
            for (int j = 0; j < N; j++)
            {
                // Cells here are taken by array slot 0 to LCt-1, while btnStoichiometry addresses
                // SD.SD by cell.ID - 1. The two agree only when IDs run in slot order.
                for (int i = 0; i < LCt; i++)
                {
                    Vals[j][i][0] = SD.SD[iJ[j]][i][0];
                }
            }
            frmInterpClass<String> frmInterp;
            frmInterp = new frmInterpClass<String>(thisModel.Grid, Vals, Prms, iV, 8);
            frmInterp.LyrCnt = 1;
            EVRALIX.Utilities.SetControlCenter(this, frmInterp);
            if (frmInterp.ShowDialog(this) == DialogResult.OK)
            {
                // The values were copied element by element into Vals, so cancelling leaves SD.SD
                // as it was. On OK, Results plane j goes back to SD.SD plane iJ[j], mirroring the
                // copy-in.
                for (int j = 0; j < N; j++)
                {
                    for (int i = 0; i < LCt; i++)
                    {
                        SD.SD[iJ[j]][i][0] = frmInterp.Results[j][i][0];
                    }
                }
            }
        }

        /// <summary>
        /// Shows the scalar parameters in their text boxes. It runs after the stoichiometry dialog
        /// because TextBox4 and TextBox5 show CBSt and GT, which that dialog can change.
        /// </summary>
        private void UpdateControls()
        {
            TextBox2.Text = SD.KMDp.ToString();
            TextBox3.Text = SD.KST.ToString();
            TextBox4.Text = SD.CBSt.ToString();
            TextBox5.Text = SD.GT.ToString();
            TextBox6.Text = SD.DifT.ToString();
            TextBox7.Text = SD.KH2Sd1.ToString();
            TextBox8.Text = SD.KH2Sp1.ToString();
            TextBox9.Text = SD.KCH4.ToString();
            TextBox10.Text = SD.DOcPO4.ToString();
            TextBox11.Text = SD.P2PO4.ToString();
        }

        /// <summary>
        /// Reverses UpdateControls, using the same text boxes for the same fields. Unparseable text
        /// sets a field to 0. The three check boxes are stored as integer flags, 1 when checked and
        /// 0 otherwise.
        /// </summary>
        private void ReadControls()
        {
            float.TryParse(TextBox2.Text, out SD.KMDp); //KMDp
            float.TryParse(TextBox3.Text, out SD.KST); // KST
            float.TryParse(TextBox4.Text, out SD.CBSt); // CBST
            float.TryParse(TextBox5.Text, out SD.GT); // GT
            float.TryParse(TextBox6.Text, out SD.DifT); // DifT
            float.TryParse(TextBox7.Text, out SD.KH2Sd1); //KH2Sd1
            float.TryParse(TextBox8.Text, out SD.KH2Sp1); //KH2Sp1
            float.TryParse(TextBox9.Text, out SD.KCH4); //KCH4
            float.TryParse(TextBox10.Text, out SD.DOcPO4); // DOcPO4
            float.TryParse(TextBox11.Text, out SD.P2PO4); // P2PO4
            SD.iHyst = (chkHysteresis.Checked == true) ? 1 : 0; // iHYST
            SD.iRST = (chkReSusp.Checked == true) ? 1 : 0; // iRST
            SD.iZB = (chkZeroBen.Checked == true) ? 1 : 0; // iZB
        }

        /// <summary>
        /// Edits the nine decay rates and nine matching ThK values through the same GenOpts and
        /// frmOptionView cycle as btnStoichiometry. Unlike that handler, it updates only the SD
        /// scalars: it touches no per-cell plane and does not refresh the text boxes.
        /// </summary>
        private void btnDecayConstants_Click(object sender, EventArgs e)
        {
            EVRALIX.EE_General.GenOpts.Caption = "Constant";
            EVRALIX.EE_General.GenOpts.nOpts = 18;
            EVRALIX.EE_General.GenOpts.Prompt = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.Def = new string[EVRALIX.EE_General.GenOpts.nOpts];
            EVRALIX.EE_General.GenOpts.DefToolTips = new string[EVRALIX.EE_General.GenOpts.nOpts];

            EVRALIX.EE_General.GenOpts.Prompt[0] = "PON1";
            EVRALIX.EE_General.GenOpts.Prompt[1] = "PON2";
            EVRALIX.EE_General.GenOpts.Prompt[2] = "PON3";
            EVRALIX.EE_General.GenOpts.Prompt[3] = "POP1";
            EVRALIX.EE_General.GenOpts.Prompt[4] = "POP2";
            EVRALIX.EE_General.GenOpts.Prompt[5] = "POP3";
            EVRALIX.EE_General.GenOpts.Prompt[6] = "POC1";
            EVRALIX.EE_General.GenOpts.Prompt[7] = "POC2";
            EVRALIX.EE_General.GenOpts.Prompt[8] = "POC3";
            EVRALIX.EE_General.GenOpts.Prompt[9] = "ThKN1";
            EVRALIX.EE_General.GenOpts.Prompt[10] = "ThKN2";
            EVRALIX.EE_General.GenOpts.Prompt[11] = "ThKN3";
            EVRALIX.EE_General.GenOpts.Prompt[12] = "ThKP1";
            EVRALIX.EE_General.GenOpts.Prompt[13] = "ThKP2";
            EVRALIX.EE_General.GenOpts.Prompt[14] = "ThKP3";
            EVRALIX.EE_General.GenOpts.Prompt[15] = "ThKC1";
            EVRALIX.EE_General.GenOpts.Prompt[16] = "ThKC2";
            EVRALIX.EE_General.GenOpts.Prompt[17] = "ThKC3";

            EVRALIX.EE_General.GenOpts.Def[0] = SD.KPON1.ToString();
            EVRALIX.EE_General.GenOpts.Def[1] = SD.KPON2.ToString();
            EVRALIX.EE_General.GenOpts.Def[2] = SD.KPON3.ToString();
            EVRALIX.EE_General.GenOpts.Def[3] = SD.KPOP1.ToString();
            EVRALIX.EE_General.GenOpts.Def[4] = SD.KPOP2.ToString();
            EVRALIX.EE_General.GenOpts.Def[5] = SD.KPOP3.ToString();
            EVRALIX.EE_General.GenOpts.Def[6] = SD.KPOC1.ToString();
            EVRALIX.EE_General.GenOpts.Def[7] = SD.KPOC2.ToString();
            EVRALIX.EE_General.GenOpts.Def[8] = SD.KPOC3.ToString();
            EVRALIX.EE_General.GenOpts.Def[9] = SD.ThKN1.ToString();
            EVRALIX.EE_General.GenOpts.Def[10] = SD.ThKN2.ToString();
            EVRALIX.EE_General.GenOpts.Def[11] = SD.ThKN3.ToString();
            EVRALIX.EE_General.GenOpts.Def[12] = SD.ThKP1.ToString();
            EVRALIX.EE_General.GenOpts.Def[13] = SD.ThKP2.ToString();
            EVRALIX.EE_General.GenOpts.Def[14] = SD.ThKP3.ToString();
            EVRALIX.EE_General.GenOpts.Def[15] = SD.ThKC1.ToString();
            EVRALIX.EE_General.GenOpts.Def[16] = SD.ThKC2.ToString();
            EVRALIX.EE_General.GenOpts.Def[17] = SD.ThKC3.ToString();

            // The validation handler is shared with the stoichiometry dialog, so any range rule it
            // applies covers both sets of 18 entries.
            EVRALIX.frmOptionView f = new EVRALIX.frmOptionView(null);
            f.ValidateData += DecayConstants_ValidateData;

            EVRALIX.Utilities.SetControlCenter(this, f);
            if (f.ShowDialog(this) == DialogResult.OK)
            {
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[0], out SD.KPON1);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[1], out SD.KPON2);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[2], out SD.KPON3);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[3], out SD.KPOP1);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[4], out SD.KPOP2);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[5], out SD.KPOP3);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[6], out SD.KPOC1);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[7], out SD.KPOC2);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[8], out SD.KPOC3);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[9], out SD.ThKN1);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[10], out SD.ThKN2);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[11], out SD.ThKN3);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[12], out SD.ThKP1);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[13], out SD.ThKP2);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[14], out SD.ThKP3);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[15], out SD.ThKC1);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[16], out SD.ThKC2);
                float.TryParse(EVRALIX.EE_General.GenOpts.Def[17], out SD.ThKC3);
            }
        }

        /// <summary>
        /// Resets the zone selector to zone 1 and shows that zone's values along with the zone
        /// count.
        /// </summary>
        private void LoadZoneValues()
        {
            NumericUpDown1.Value = 1;
            // Tag is given the value just set, so it matches the zone whose values are loaded
            // below.
            NumericUpDown1.Tag = NumericUpDown1.Value;
            // Converts the 1-based zone number to an array index, so zone 1 reads index 0.
            int p = (int)NumericUpDown1.Value - 1;
            TextBox21.Text = WQ.NSMZ.ToString();
            // An array that is null or has no entry at p is skipped, so its text box keeps
            // whatever text it showed before.
            if (SD.Hsed != null && p < SD.Hsed.Length) TextBox12.Text = SD.Hsed[p].ToString();
            if (SD.W2 != null && p < SD.W2.Length) TextBox13.Text = SD.W2[p].ToString();
            if (SD.Dd != null && p < SD.Dd.Length) TextBox14.Text = SD.Dd[p].ToString();
            if (SD.Dp != null && p < SD.Dp.Length) TextBox15.Text = SD.Dp[p].ToString();
            if (SD.KNH4 != null && p < SD.KNH4.Length) TextBox16.Text = SD.KNH4[p].ToString();
            if (SD.KNO31 != null && p < SD.KNO31.Length) TextBox17.Text = SD.KNO31[p].ToString();
            if (SD.KNO32 != null && p < SD.KNO32.Length) TextBox18.Text = SD.KNO32[p].ToString();
            if (SD.DP1PO4 != null && p < SD.DP1PO4.Length) TextBox19.Text = SD.DP1PO4[p].ToString();
            if (SD.SODmult != null && p < SD.SODmult.Length) TextBox20.Text = SD.SODmult[p].ToString();
            // The upper limit of the selector follows the zone count read from WQ.NSMZ.
            NumericUpDown1.Maximum = WQ.NSMZ;
        }

        /// <summary>
        /// Writes the text boxes back into the per-zone arrays at the zone currently chosen in
        /// NumericUpDown1, then applies the zone count.
        /// </summary>
        private void SaveZoneValues()
        {
            // The 1-based zone number becomes an array index, so zone 3 writes index 2.
            int p = (int)NumericUpDown1.Value - 1;
            // Null or short arrays are skipped, so a zone past an array's end is not saved, and
            // so is every array when there is no zone (p is -1).
            if (SD.Hsed != null && p >= 0 && p < SD.Hsed.Length) float.TryParse(TextBox12.Text, out SD.Hsed[p]);
            if (SD.W2 != null && p >= 0 && p < SD.W2.Length) float.TryParse(TextBox13.Text, out SD.W2[p]);
            if (SD.Dd != null && p >= 0 && p < SD.Dd.Length) float.TryParse(TextBox14.Text, out SD.Dd[p]);
            if (SD.Dp != null && p >= 0 && p < SD.Dp.Length) float.TryParse(TextBox15.Text, out SD.Dp[p]);
            if (SD.KNH4 != null && p >= 0 && p < SD.KNH4.Length) float.TryParse(TextBox16.Text, out SD.KNH4[p]);
            if (SD.KNO31 != null && p >= 0 && p < SD.KNO31.Length) float.TryParse(TextBox17.Text, out SD.KNO31[p]);
            if (SD.KNO32 != null && p >= 0 && p < SD.KNO32.Length) float.TryParse(TextBox18.Text, out SD.KNO32[p]);
            if (SD.DP1PO4 != null && p >= 0 && p < SD.DP1PO4.Length) float.TryParse(TextBox19.Text, out SD.DP1PO4[p]);
            if (SD.SODmult != null && p >= 0 && p < SD.SODmult.Length) float.TryParse(TextBox20.Text, out SD.SODmult[p]);
            // The zone values above are stored before any resize, so they go into the arrays at
            // their old length. A zone beyond that length is dropped even if the new count would
            // include it.
            int iNSMZ = 0;
            // The count changes only when TextBox21 parses as an integer. In that case WQ.NSMZ and
            // the zone arrays are updated together, and unparseable text leaves both unchanged
            // rather than setting them to 0.
            if (int.TryParse(TextBox21.Text, out iNSMZ))
            {
                WQ.NSMZ = iNSMZ;
                SD.ResizeNSMZArrays(iNSMZ);
            }
        }
    }
}
