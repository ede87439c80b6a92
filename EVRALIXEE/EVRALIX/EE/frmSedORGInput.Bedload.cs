/*
 * Backs the sediment pages of a Windows Forms editor. It turns grid diameters and densities into
 * parameters from sedModel.SedParams, shows the bed settings, and validates numeric text boxes one
 * page at a time. Per-class bedload coefficients are stored in sedClasses, starting at
 * firstClassIndex. The updClass spinner picks which class the shared text boxes show.
 * previousClassIndex records which class those boxes currently hold, so edits can be saved before
 * another class is loaded. Changes reach the SedimentClass objects only through
 * TransferBedloadClass with toControls false: on a spinner move, when a preset is applied, or by
 * the apply-to-all button.
 */
namespace EVRALIX.EE {
   using System;
   using System.Data.OleDb;
   using System.Windows.Forms;

    public partial class frmSedORGInput : System.Windows.Forms.Form {
        /// <summary>
        /// Keeps column 0 of the class grid from staying selected. Classes start at column 1, which
        /// is why the other handlers index cells as classIdx + 1 or col.
        /// </summary>
        private void grdSedClasses_CellStateChanged(object sender, System.Windows.Forms.DataGridViewCellStateChangedEventArgs e) {
            // Only the change into the Selected state matters; other state changes, and events
            // with no cell, are ignored.
            if (e.Cell == null || e.StateChanged != System.Windows.Forms.DataGridViewElementStates.Selected) {
                return;
            }
            if (e.Cell.ColumnIndex == 0) {
                e.Cell.Selected = false;
            }
        }
        /// <summary>
        /// Builds one text line per class from the grid and shows all the lines in a modal report
        /// window. A class whose diameter is zero or unparsable gets a fixed note instead of
        /// computed values.
        /// </summary>
        private void btnSedReport_Click(object sender, System.EventArgs e) {
            string report = "";
            string line = "";
            int numClasses = 0;
            double diameter = 0d;
            double density;
            double result5 = 0d;
            double result1 = 0d;
            double result2 = 0d;
            double result3 = 0d;
            double result4 = 0d;
            // If the text does not parse, numClasses stays 0, the loop is skipped and an empty
            // report is shown.
            int.TryParse(txtNumClasses.Text, out numClasses);
            frmTextReport reportForm;
            for (int classIdx = 0; classIdx < numClasses; classIdx++) {
                // Row 0 holds the diameter of each class. A failed parse leaves diameter at 0, so
                // the class takes the else branch.
                double.TryParse(grdSedClasses.Rows[0].Cells[classIdx + 1].Value.ToString(), out diameter);
                // The diameter is divided by 1000 once for the printed line and once more before
                // SedParams. For example, a grid value of 250 prints as 0.25 and is passed as
                // 0.00025, the same 1e-6 scale used in btnComputeSedParams_Click.
                diameter /= 1000d;
                line = string.Format(EncodedStrings.Get(778933192 ^ 778636494), (object)(classIdx + 1).ToString(), (object)diameter.ToString());
                if (diameter > 0d) {
                    // Row 2 holds density. An unparsable entry leaves it at 0, which falls outside
                    // the range below and becomes 2.65.
                    double.TryParse(grdSedClasses.Rows[2].Cells[classIdx + 1].Value.ToString(), out density);
                    // The accepted range here is 1 to 4, while btnComputeSedParams_Click accepts
                    // values down to 0.5. A density of 0.8 is therefore kept there but replaced by
                    // 2.65 in this report.
                    if (density < 1d || density > 4d) {
                        density = 2.65;
                    }
                    diameter /= 1000d;
                    // SedParams fills the result variables by reference. The report prints result1
                    // in two scales (the second is result1 times 1000), then result2, result4 and
                    // result5.
                    sedModel.SedParams(diameter, density, ref result1, ref result2, ref result3, ref result4, ref result5, 0d);
                    line = string.Concat(line, EncodedStrings.Get(-965466887 >> 5 ^ -29933973), string.Format(EncodedStrings.Get(-1308978409 ^ -1308750743), (object)result1, (object)(result1 * 1000d)));
                    line = string.Concat(line, EncodedStrings.Get(1947294410 ^ -1481966143 ^ -742442813), string.Format(EncodedStrings.Get(-667032687 ^ 1318815818 ^ -1767705565), (object)result2));
                    line = string.Concat(line, EncodedStrings.Get(-1372840115 << 1 ^ 1549573768), string.Format(EncodedStrings.Get(unchecked(-602619929 + -708005354) ^ -1310338625), (object)result4));
                    line = string.Concat(line, EncodedStrings.Get(unchecked(1846382877 - -1512613015) ^ -936208942), string.Format(EncodedStrings.Get(-753834057 ^ 2076477289 ^ -1462681526), (object)result5));
                } else {
                    line += EncodedStrings.Get(-1514479675 << 3 ^ 768761492);
                }
                // Lines are appended with no separator of their own, so any line breaks must come
                // from the format strings.
                report += line;
            }
            reportForm = new frmTextReport(report);
            reportForm.Text = EncodedStrings.Get(~1582417295 ^ -1582543386);
            // Centers the report window over this form before showing it as a dialog owned by the
            // form.
            EVRALIX.Utilities.SetControlCenter((System.Windows.Forms.Form)this, (System.Windows.Forms.Form)reportForm);
            reportForm.ShowDialog((System.Windows.Forms.IWin32Window)this);
        }
        /// <summary>
        /// After a Yes confirmation, recomputes rows 1 and 3 to 5 of each class column from that
        /// column's diameter and density. Density is written back to row 2, so an out-of-range
        /// entry is visibly replaced by 2.65.
        /// </summary>
        private void btnComputeSedParams_Click(object sender, System.EventArgs e) {
            int numClasses = 0;
            double diameter = 0d;
            double density;
            double result5 = 0d;
            double result1 = 0d;
            double result2 = 0d;
            double result3 = 0d;
            double result4 = 0d;
            if (System.Windows.Forms.MessageBox.Show(EncodedStrings.Get(-1904949066 ^ 1251708884 ^ -991172724), EncodedStrings.Get(368546410 >> 2 ^ 91833768), System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes) {
                int.TryParse(txtNumClasses.Text, out numClasses);
                // Columns 1 through numClasses match classes 0 through numClasses - 1 of the
                // report handler.
                for (int col = 1; col < numClasses + 1; col++) {
                    double.TryParse(grdSedClasses.Rows[0].Cells[col].Value.ToString(), out diameter);
                    // Multiplying by 1e-06 matches the two divisions by 1000 in
                    // btnSedReport_Click. For example, 250 becomes 0.00025.
                    diameter *= 1e-06;
                    // Columns with a zero, negative or unparsable diameter are left untouched.
                    if (diameter > 0d) {
                        double.TryParse(grdSedClasses.Rows[2].Cells[col].Value.ToString(), out density);
                        if (density < 0.5 || density > 4d) {
                            density = 2.65;
                        }
                        sedModel.SedParams(diameter, density, ref result1, ref result2, ref result3, ref result4, ref result5, 0d);
                        grdSedClasses.Rows[1].Cells[col].Value = (object)result5.ToString(EncodedStrings.Get(429474004 ^ 429777288));
                        grdSedClasses.Rows[2].Cells[col].Value = (object)density.ToString(EncodedStrings.Get(~1867380183 ^ -1867076788));
                        // Row 3 is the reciprocal of density times 1e6. For a density of 2.65 that
                        // is 1 / 2,650,000, about 3.77e-7.
                        grdSedClasses.Rows[3].Cells[col].Value = (object)(1d / (density * 1e+06)).ToString(EncodedStrings.Get(-324982385 ^ -324683919));
                        grdSedClasses.Rows[4].Cells[col].Value = (object)result1.ToString(EncodedStrings.Get(778933192 ^ 778646188));
                        grdSedClasses.Rows[5].Cells[col].Value = (object)result2.ToString(EncodedStrings.Get(-2130204973 ^ -2130507849));
                    }
                }
            }
        }
        /// <summary>
        /// Checks the eight bedload text boxes in a fixed order and stops at the first failure.
        /// Page 3 is passed to each check together with tabMain.
        /// </summary>
        private bool ValidateBedloadInputs() {
            int page = 3;
            // The bounds passed span the whole float range, so only whether the text is numeric
            // can fail here, not its size.
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtSBDLDA, EncodedStrings.Get(844220550 ^ 844458474), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtSBDLDB, EncodedStrings.Get(1413307526 ^ 1413086492), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtSBDLDG1, EncodedStrings.Get(-124136686 ^ -123899180), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtSBDLDG2, EncodedStrings.Get(1381170779 ^ 1381392299), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtSBDLDG3, EncodedStrings.Get(-289089772 ^ -289377010), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtSBDLDG4, EncodedStrings.Get(2001387665 ^ 2001625813), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtSBDLDP, EncodedStrings.Get(995032106 ^ 994729540), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtBLBSNT, EncodedStrings.Get(1451493529 ^ 1451272763), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Fills the bedload page when sediment classes exist. The spinner range is set to 1
        /// through numSedClasses, and the spinner's current class is loaded into the coefficient
        /// boxes. The class-wide options are always read from the class at firstClassIndex,
        /// whichever class the spinner shows.
        /// </summary>
        private void LoadBedloadSettings() {
            if (numSedClasses == 0) {
                return;
            }
            updClass.Minimum = 1;
            updClass.Maximum = numSedClasses;
            if (numSedClasses > 0) {
                lblClass.Text = EncodedStrings.Get(1384072543 ^ 1384073063);
                // The spinner value is 1-based while the class offset is 0-based, hence the minus
                // 1.
                TransferBedloadClass(true, updClass.Value - 1, false);
                EVRALIX.EFDC.SedimentClass sedClass = sedClasses[firstClassIndex];
                // An ISBLFUC outside 0 to 2 is reset to 0 on the class object itself, so it can be
                // used as a combo box index. The class keeps the corrected value.
                if (sedClass.ISBLFUC < 0 || sedClass.ISBLFUC > 2) {
                    sedClass.ISBLFUC = 0;
                }
                cboISBLFUC.SelectedIndex = sedClass.ISBLFUC;
                txtBLBSNT.Text = sedClass.BLBSNT.ToString();
                chkIBEDLD.Checked = sedClass.IBEDLD == 1;
                // Each ISNDEQ value from 1 to 5 checks its own radio button and returns. Any other
                // value, including 0 or negative numbers, falls through to rdoISNDEQ0.
                if (sedClass.ISNDEQ == 1) {
                    rdoISNDEQ1.Checked = true;
                    return;
                }
                if (sedClass.ISNDEQ == 2) {
                    rdoISNDEQ2.Checked = true;
                    return;
                }
                if (sedClass.ISNDEQ == 3) {
                    rdoISNDEQ3.Checked = true;
                    return;
                }
                if (sedClass.ISNDEQ == 4) {
                    rdoISNDEQ4.Checked = true;
                    return;
                }
                if (sedClass.ISNDEQ == 5) {
                    rdoISNDEQ5.Checked = true;
                    return;
                }
                rdoISNDEQ0.Checked = true;
            }
        }
        /// <summary>
        /// Writes a preset into the coefficient boxes and the formula combo box, then stores them
        /// straight into the class the spinner shows. The G2/G4 limit check in TransferBedloadClass
        /// therefore applies to presets too.
        /// </summary>
        private void ApplyBedloadPreset(string power, string coefA, string coefB, string g1, string g2, string g3, string g4, int formula) {
            txtSBDLDA.Text = coefA;
            txtSBDLDB.Text = coefB;
            txtSBDLDG1.Text = g1;
            txtSBDLDG2.Text = g2;
            txtSBDLDG3.Text = g3;
            txtSBDLDG4.Text = g4;
            // An empty power string leaves the current SBDLDP text in place, so a preset can keep
            // the user's exponent.
            if (power != "") {
                txtSBDLDP.Text = power;
            }
            cboISBDLD.SelectedIndex = formula;
            TransferBedloadClass(false, updClass.Value - 1, false);
        }
        /// <summary>
        /// Copies one class's bedload coefficients between the SedimentClass object and the shared
        /// controls. toControls chooses the direction, and classOffset counts from firstClassIndex.
        /// With applyAll true, the G2/G4 warning is shown only for offset 0, so looping over every
        /// class produces one message.
        /// </summary>
        private void TransferBedloadClass(bool toControls = true, int classOffset = 0, bool applyAll = false) {
            if (numSedClasses == 0) {
                return;
            }
            EVRALIX.EFDC.SedimentClass sedClass = sedClasses[firstClassIndex + classOffset];
            if (toControls) {
                txtSBDLDA.Text = sedClass.SBDLDA.ToString();
                txtSBDLDB.Text = sedClass.SBDLDB.ToString();
                txtSBDLDG1.Text = sedClass.SBDLDG1.ToString();
                txtSBDLDG2.Text = sedClass.SBDLDG2.ToString();
                txtSBDLDG3.Text = sedClass.SBDLDG3.ToString();
                txtSBDLDG4.Text = sedClass.SBDLDG4.ToString();
                txtSBDLDP.Text = sedClass.SBDLDP.ToString();
                // ISBDLD is used directly as the combo box index, so it must lie inside the
                // combo's item range.
                cboISBDLD.SelectedIndex = sedClass.ISBDLD;
                return;
            }
            // TryParse writes straight into the class fields. Unparsable text stores 0 rather than
            // keeping the old value.
            double.TryParse(txtSBDLDA.Text, out sedClass.SBDLDA);
            double.TryParse(txtSBDLDB.Text, out sedClass.SBDLDB);
            double.TryParse(txtSBDLDG1.Text, out sedClass.SBDLDG1);
            double.TryParse(txtSBDLDG2.Text, out sedClass.SBDLDG2);
            double.TryParse(txtSBDLDG3.Text, out sedClass.SBDLDG3);
            double.TryParse(txtSBDLDG4.Text, out sedClass.SBDLDG4);
            double.TryParse(txtSBDLDP.Text, out sedClass.SBDLDP);
            // If no formula item is selected, SelectedIndex is -1 and that value is stored.
            sedClass.ISBDLD = cboISBDLD.SelectedIndex;
            // If either G2 or G4 exceeds 1, both are set to 1 on the class. The text boxes are
            // reset only when a warning is shown, so later classes in an apply-all loop are capped
            // silently.
            if (sedClass.SBDLDG2 > 1d || sedClass.SBDLDG4 > 1d) {
                if (!applyAll || applyAll && classOffset == 0) {
                    System.Windows.Forms.MessageBox.Show(EncodedStrings.Get(-1565907339 ^ -1565620895));
                    txtSBDLDG2.Text = EncodedStrings.Get(279283912 ^ 279284464);
                    txtSBDLDG4.Text = EncodedStrings.Get(778933192 ^ 778932720);
                }
                sedClass.SBDLDG2 = 1d;
                sedClass.SBDLDG4 = 1d;
            }
        }
        /// <summary>
        /// Asks for a preset number and applies the matching coefficient set. The text is parsed as
        /// a double and truncated, so 2.7 selects preset 2. Unparsable input gives 0 and does
        /// nothing.
        /// </summary>
        private void btnBedloadPreset_Click(object sender, System.EventArgs e) {
            double value = 0d;
            EVRALIX.InputBoxResult result = unchecked(EVRALIX.InputBox.Show(string.Concat(string.Concat(string.Concat(string.Concat(EncodedStrings.Get(902842452 ^ 903146300) + EncodedStrings.Get(488909907 - -2145286189 ^ -1660549312), EncodedStrings.Get(~1867380183 ^ -1867077180)), EncodedStrings.Get(778933192 ^ 778647522)), EncodedStrings.Get(669550058 - -2125352678 ^ -1500352352)), EncodedStrings.Get(-276598196 >> 3 ^ -34288941)), EncodedStrings.Get(-(1394420997) ^ -1394182615), EncodedStrings.Get(~-1546326241 ^ 1546326744)));
            if (result.ReturnCode == System.Windows.Forms.DialogResult.OK) {
                double.TryParse(result.Text, out value);
                int choice = (int)value;
                // Only presets 1 to 5 exist. Any other number returns without changing the
                // controls.
                if (choice < 1 || choice > 5) {
                    return;
                }
                // Cases 1 to 4 apply their preset and return. Case 5 breaks out of the switch and
                // reaches the call after it. The formula indices used are 1, 2, 0, 0 and 3 in that
                // order.
                switch (choice) {
                default:
                    return;
                case 1:
                    ApplyBedloadPreset(EncodedStrings.Get(-1662198512 ^ -1662198008), EncodedStrings.Get(-1285479248 ^ -1040590850 ^ 1922848344), EncodedStrings.Get(1493908599 ^ 392485439 ^ 1315955792), EncodedStrings.Get(-667032687 ^ 1318815818 ^ -1767478813), EncodedStrings.Get(-1565907339 ^ -1565907891), EncodedStrings.Get(-628761013 ^ -628761517), EncodedStrings.Get(unchecked(-(36108237)) ^ -36107733), 1);
                    return;
                case 2:
                    ApplyBedloadPreset(EncodedStrings.Get(-999926740 ^ -999926220), EncodedStrings.Get(91990982 ^ 92212966), EncodedStrings.Get(-78597962 >> 4 ^ -4912877), EncodedStrings.Get(87534535 ^ 87534079), EncodedStrings.Get(-1979914693 ^ -1979915229), EncodedStrings.Get(995032106 ^ 995032594), EncodedStrings.Get(unchecked(-(-1951455934)) ^ 1951455398), 2);
                    return;
                case 3:
                    unchecked {
                        ApplyBedloadPreset(EncodedStrings.Get(-814769718 + 260628345 ^ -553853847), EncodedStrings.Get(1258307930 ^ 1258611822), EncodedStrings.Get(~1867380183 ^ -1867380688), EncodedStrings.Get(1424425023 ^ 1424425479), EncodedStrings.Get(-(-802676743) ^ 802677311), EncodedStrings.Get(-212853004 ^ -212853524), EncodedStrings.Get(-1503228310 - 337923221 ^ -1841151027), 0);
                    }
                    return;
                case 4:
                    ApplyBedloadPreset(EncodedStrings.Get(-1372840115 << 1 ^ 1549286530), EncodedStrings.Get(unchecked(-814769718 + 260628345) ^ -554140805), EncodedStrings.Get(-289089772 ^ -289090260), EncodedStrings.Get(-999926740 ^ -999926252), EncodedStrings.Get(1984545335 << 4 ^ 1687953736), EncodedStrings.Get(116573156 ^ 116572636), EncodedStrings.Get(-1888641184 >> 4 ^ -118039602), 0);
                    return;
                case 5:
                    break;
                }
                unchecked {
                    ApplyBedloadPreset(EncodedStrings.Get(1247486763 ^ 1247486259), EncodedStrings.Get(-(142190750) ^ -142413220), EncodedStrings.Get(-814769718 + 260628345 ^ -554140837), EncodedStrings.Get(-1265281856 << 4 ^ 1230327352), EncodedStrings.Get(-979539361 << 4 ^ 1507239880), EncodedStrings.Get(1543412711 ^ 1543412223), EncodedStrings.Get(313918051 + 1404598871 ^ 1718517410), 3);
                }
            }
        }
        /// <summary>
        /// Writes the values currently in the controls into every class, from offset 0 to
        /// numSedClasses - 1, then shows one confirmation. Any coefficient the user had set for an
        /// individual class is overwritten.
        /// </summary>
        private void btnApplyToAllClasses_Click(object sender, System.EventArgs e) {
            for (int idx = 0; idx < numSedClasses; idx++) {
                TransferBedloadClass(false, idx, true);
            }
            System.Windows.Forms.MessageBox.Show(EncodedStrings.Get(1095179205 >> 2 ^ 274031545));
        }
        /// <summary>
        /// Saves the controls into the class that was shown before, then loads the newly chosen
        /// class. Loading first would replace unsaved edits with the new class's stored values.
        /// </summary>
        private void updClass_ValueChanged(object sender, System.EventArgs e) {
            // The spinner is disabled while values move between classes and is re-enabled once the
            // load finishes.
            updClass.Enabled = false;
            lblClass.Text = updClass.Value.ToString();
            // previousClassIndex is -1 until a class has been shown this way, so nothing is saved
            // on the first change.
            if (previousClassIndex != -1) {
                TransferBedloadClass(false, previousClassIndex, false);
            }
            TransferBedloadClass(true, updClass.Value - 1, false);
            updClass.Enabled = true;
            // Recorded last, so the next change saves into the class that is on screen now.
            previousClassIndex = updClass.Value - 1;
        }
        /// <summary>
        /// Same first-failure rule as ValidateBedloadInputs, applied to the twelve bed text boxes
        /// with page 4.
        /// </summary>
        private bool ValidateBedInputs() {
            int page = 4;
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtHBEDMAX, EncodedStrings.Get(778933192 ^ 778647050), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtBEDPORC, EncodedStrings.Get(1247486763 ^ 1247773997), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtSEDVDRD, EncodedStrings.Get(-124136686 ^ -123898552), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtSEDVDRM, EncodedStrings.Get(unchecked(-1023815412 + -50340260) ^ -1073935918), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtIBMECH, EncodedStrings.Get(-78597962 >> 4 ^ -5132815), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtSEDVRDT, EncodedStrings.Get(unchecked(-(208256076)) ^ -208477052), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtIBMECHK, EncodedStrings.Get(-541746003 ^ -542032939), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtBMECH1, EncodedStrings.Get(~-1814783058 ^ 1815069693), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtBMECH2, EncodedStrings.Get(unchecked(1004306901 + -166119206) ^ 837885305), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtBMECH3, EncodedStrings.Get(-681744763 ^ -681980283), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtBMECH4, EncodedStrings.Get(unchecked(-(621508173)) ^ -621796967), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtBMECH5, EncodedStrings.Get(-748495839 ^ -748260235), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Fills the bed page from efdcModel and sedBed. The morphology checkbox is ticked for any
        /// IMORPH above 0.
        /// </summary>
        private void LoadBedSettings() {
            chkIMORPH.Checked = efdcModel.IMORPH > 0;
            // HBEDMAX is filled only when at least one sediment class exists. Otherwise the box
            // keeps whatever text it had.
            if (sedClasses != null && sedClasses.Count > 0) {
                txtHBEDMAX.Text = sedBed.HBEDMAX.ToString();
            }
            txtBEDPORC.Text = efdcModel.BEDPORC.ToString();
            // Both void-ratio values use explicit format strings. The other fields use the default
            // ToString.
            txtSEDVDRD.Text = sedBed.SEDVDRD.ToString(EncodedStrings.Get(unchecked(-814769718 + 260628345) ^ -553915007));
            txtSEDVDRM.Text = sedBed.SEDVDRM.ToString(EncodedStrings.Get(~1418312919 ^ -1418340374));
            txtIBMECH.Text = sedBed.IBMECH.ToString();
            txtSEDVRDT.Text = sedBed.SEDVRDT.ToString();
            txtIBMECHK.Text = sedBed.IBMECHK.ToString();
            txtBMECH1.Text = sedBed.BMECH1.ToString();
            txtBMECH2.Text = sedBed.BMECH2.ToString();
            txtBMECH3.Text = sedBed.BMECH3.ToString();
            txtBMECH4.Text = sedBed.BMECH4.ToString();
            txtBMECH5.Text = sedBed.BMECH5.ToString();
        }
        /// <summary>
        /// Pressing F2 joins four text parts into one message and shows it. Other keys do nothing
        /// here.
        /// </summary>
        private void frmSedORGInput_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            string message = "";
            if (e.KeyCode == System.Windows.Forms.Keys.F2) {
                message += EncodedStrings.Get(~204069436 ^ -204304963);
                message += EncodedStrings.Get(unchecked(-814769718 + 260628345) ^ -553856623);
                message += EncodedStrings.Get(-1592106431 ^ -1591817419);
                message += EncodedStrings.Get(-656249745 ^ -655964783);
                System.Windows.Forms.MessageBox.Show(message);
            }
        }
        /// <summary>
        /// Same first-failure rule as the other validators, applied to the three additional text
        /// boxes with page 5.
        /// </summary>
        private bool ValidateAdditionalInputs() {
            int page = 5;
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtAdditional1, EncodedStrings.Get(unchecked(926649025 + -1612466031) ^ -686036542), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtAdditional2, EncodedStrings.Get(-1662272793 ^ -1662054337), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            if (!EVRALIX.DataValid.NumericTextValid(tabMain, txtAdditional3, EncodedStrings.Get(unchecked(-(-1951455934)) ^ 1951691184), errorProvider, page, float.MinValue, float.MaxValue)) {
                return false;
            }
            return true;
        }
    }
}
