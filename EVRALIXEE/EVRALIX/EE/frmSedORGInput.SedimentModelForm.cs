/*
 * Event handlers for a sediment and organic-input form, working through shared form state: model,
 * sedimentBed, sedimentClasses, the cohesive and noncohesive counts, classMax and bedLayerCount. A
 * cell-formatting handler writes tooltips to gridCohesive that list what sedimentation of each
 * organic or algal quantity decreases. Other handlers edit the resuspension bed map through an
 * interpolation dialog, and validate and assign every sediment setting to the model before the bed
 * initial-condition dialog opens. The rest log usage codes, show help, reorder bed sample
 * gradations and dispose one component.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using EVRALIX.EFDC;
using EVRALIX;
using EVRALIX.Controls;
using EVRALIX.ChartControl;


namespace EVRALIX.EE
{
    public partial class frmSedORGInput : Form
    {
        /// <summary>
        /// The row index picks the quantity: 5 is DOC, 6 is POC, 7 is GP, 8 is GN, 9 is RPOP, 11 is
        /// AP and 13 is BAP. The column index plus one is the class number in the text. For
        /// example, row 5 and column 0 give eight lines, the first being: Sedimentation of DOC(1)
        /// decreases BOD(1,2,3) by fraction "DOCFP(1)" (certain).
        /// </summary>
        private void _gvw01_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Any row not listed in the switch leaves this empty, so that cell's tooltip is set to
            // an empty string.
            string tst = "";
            switch (e.RowIndex)
            {
                case 5:
                    // Each effect ends with Environment.NewLine, so the tooltip shows one effect
                    // per line and ends with a trailing newline.
                    tst += "Sedimentation of " + "DOC(" + (e.ColumnIndex + 1).ToString() + ") " +
                        "decreases BOD(1,2,3) by fraction \"DOCFP(" + (e.ColumnIndex + 1).ToString() + ")\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "DOC(" + (e.ColumnIndex + 1).ToString() + ") " +
                        "decreases COD(2,3) by " + "Dimensionless oxygen equivalent to organic carbon" + " (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "DOC(" + (e.ColumnIndex + 1).ToString() + ") " +
                       "decreases SUU by fraction \"FSUUDC(" + (e.ColumnIndex + 1).ToString() + ")\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "DOC(" + (e.ColumnIndex + 1).ToString() + ") " +
                       "decreases BOD(U) by fraction \"FBODUDC(" + (e.ColumnIndex + 1).ToString() + ")\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "DOC(" + (e.ColumnIndex + 1).ToString() + ") " +
                      "decreases DOX by fraction \"OXC(" + (e.ColumnIndex + 1).ToString() + ")\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "DOC(" + (e.ColumnIndex + 1).ToString() + ") " +
                      "decreases NOx by fraction \"FNXDC(" + (e.ColumnIndex + 1).ToString() + ")\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "DOC(" + (e.ColumnIndex + 1).ToString() + ") " +
                      "decreases N(NH4,U) by fraction \"FNUDC(" + (e.ColumnIndex + 1).ToString() + ")\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "DOC(" + (e.ColumnIndex + 1).ToString() + ") " +
                     "decreases P(PO4,U) by fraction \"FPUDC(" + (e.ColumnIndex + 1).ToString() + ")\" (certain)" + Environment.NewLine;
                    break;
                case 6:
                    tst += "Sedimentation of " + "POC(" + (e.ColumnIndex + 1).ToString() + ") " +
                        "decreases BOD(1,2,3) by fraction \"POCFP(" + (e.ColumnIndex + 1).ToString() + ")\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "POC(" + (e.ColumnIndex + 1).ToString() + ") " +
                      "decreases COD(2,3) by " + "Dimensionless oxygen equivalent to organic carbon" + " (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "POC(" + (e.ColumnIndex + 1).ToString() + ") " +
                       "decreases SUU by fraction \"FSUUPC(" + (e.ColumnIndex + 1).ToString() + ")\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "POC(" + (e.ColumnIndex + 1).ToString() + ") " +
                       "decreases SUU by fraction \"FBODUPC(" + (e.ColumnIndex + 1).ToString() + ")\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "POC(" + (e.ColumnIndex + 1).ToString() + ") " +
                      "decreases DOX by fraction \"OXC(" + (e.ColumnIndex + 1).ToString() + ")\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "POC(" + (e.ColumnIndex + 1).ToString() + ") " +
                      "decreases NOx by fraction \"FNXPC(" + (e.ColumnIndex + 1).ToString() + ")\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "POC(" + (e.ColumnIndex + 1).ToString() + ") " +
                      "decreases N(NH4,U) by fraction \"FNUPC(" + (e.ColumnIndex + 1).ToString() + ")\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "POC(" + (e.ColumnIndex + 1).ToString() + ") " +
                     "decreases P(PO4,U) by fraction \"FPUPC(" + (e.ColumnIndex + 1).ToString() + ")\" (certain)" + Environment.NewLine;
                    break;
                case 7:
                    // GP, GN and RPOP carry no class number, so every column of these rows gets
                    // the same text.
                    tst += "Sedimentation of " + "GP" + " " +
                        "decreases BOD(1,2,3) by fraction \"RPEFG\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "GP" + " " +
                        "decreases BOD(U) by fraction \"RPEFG\" (certain)" + Environment.NewLine;
                    break;
                case 8:
                    tst += "Sedimentation of " + "GN" + " " +
                        "decreases BOD(1,2,3) by fraction \"RNEFG\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "GN" + " " +
                    "decreases BOD(U) by fraction \"RNEFG\" (certain)" + Environment.NewLine;
                    break;
                case 9:
                    tst += "Sedimentation of " + "RPOP" + " " +
                        "decreases BOD(1,2,3) by fraction \"POPFP\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "RPOP" + " " +
                    "decreases COD(2,3) by " + "Dimensionless oxygen equivalent to organic carbon" + " (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "RPOP" + " " +
                       "decreases BOD(U) by fraction \"POPFP\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "RPOP" + " " +
                       "decreases SUU by fraction \"RPORCU\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "RPOP" + " " +
                      "decreases DOX by fraction \"OXC(3)\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "RPOP" + " " +
                      "decreases N(NH4,U) by fraction \"RPONCU\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "RPOP" + " " +
                      "decreases P(PO4,U) by fraction \"RPOPCU\" (certain)" + Environment.NewLine;
                    break;
                case 11:
                    tst += "Sedimentation of " + "AP" + " " +
                        "decreases BOD(1,2,3) by fraction \"APUCAP\" (certain)" + Environment.NewLine;
                    // The COD effect names a POC-to-DOC ratio using the column's class number, for
                    // example POC(2)/DOC(2) for column 1.
                    tst += "Sedimentation of " + "AP" + " " +
                      "decreases COD(2,3) by fraction \"POC(" + (e.ColumnIndex + 1).ToString() + ") \" / \"DOC(" + (e.ColumnIndex + 1).ToString() + ") \"" + " (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "AP" + " " +
                       "decreases BOD(U) by fraction \"APUCAP\" (certain)" + Environment.NewLine;
                    break;
                case 13:
                    tst += "Sedimentation of " + "BAP(" + (e.ColumnIndex + 1).ToString() + ") " +
                        "decreases BOD(1,2,3) by fraction \"APUCP(" + (e.ColumnIndex + 1).ToString() + ")\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "BAP(" + (e.ColumnIndex + 1).ToString() + ") " +
                        "decreases COD(2,3) by fraction \"POC(" + (e.ColumnIndex + 1).ToString() + ") \" / \"DOC(" + (e.ColumnIndex + 1).ToString() + ") \"" + " (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "BAP(" + (e.ColumnIndex + 1).ToString() + ") " +
                       "decreases SUU by fraction \"APUCU(" + (e.ColumnIndex + 1).ToString() + ")\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "BAP(" + (e.ColumnIndex + 1).ToString() + ") " +
                       "decreases NOx by fraction \"APRNC\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "BAP(" + (e.ColumnIndex + 1).ToString() + ") " +
                     "decreases BOD(U) by fraction \"APUCU(" + (e.ColumnIndex + 1).ToString() + ") \" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "BAP(" + (e.ColumnIndex + 1).ToString() + ") " +
                      "decreases P(PO4,U) by fraction \"APRPC\" (certain)" + Environment.NewLine;
                    tst += "Sedimentation of " + "BAP(" + (e.ColumnIndex + 1).ToString() + ") " +
                    "decreases DOX by fraction \"OXC(" + (e.ColumnIndex + 1).ToString() + ")\"" + " (certain)" + Environment.NewLine;

                    break;
            }
            // The text is written to gridCohesive at the event's row and column, replacing any
            // tooltip already on that cell.
            gridCohesive.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = tst;
        }

        #region Class Methods

        /// <summary>
        /// BedMap values are edited as floats in an interpolation dialog over the model grid, then
        /// stored back as 0 or 1.
        /// </summary>
        private void btnResusMap_Click(object sender, EventArgs e)
        {
            int i;

            int cnt = model.Grid.Cells.Count;

            float[] dmap = new float[sedimentBed.BedMap.Length];
            // The dialog works on a copy, so BedMap is untouched until the thresholding loop
            // below.
            Array.Copy(sedimentBed.BedMap, dmap, sedimentBed.BedMap.Length);
            frmInterp2D dlg = new frmInterp2D(model.Grid, dmap);
            dlg.Text = string.Format("{0}  <{1}> ", Constants.InterpolationFormTitle, "ResusSed");


            EVRALIX.Utilities.SetControlCenter(this, dlg);
            // Only on OK are the dialog's results used and the SRESN map parameter registered. On
            // cancel, dmap still holds the old map.
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                dmap = dlg.Results;
                // The parameter is added only when the model lacks it, so repeated edits do not
                // register it twice.
                if (model.GetParameter(Parameters.SRESN) == null)
                {
                    model.Parameters.AddParameter(Parameters.SRESN, new EVRALIX.EFDC.Parameter.BedSedimentMap(model));
                }
            }
            dlg.Dispose();
            // This runs whether or not the dialog was accepted, and covers the first LC entries.
            // Values below 0.5 become 0 and all others become 1, so 0.49 gives 0 and 0.5 gives 1.
            for (i = 0; i < model.Grid.LC; i++)
            {
                if (dmap[i] < .5)
                {
                    sedimentBed.BedMap[i] = 0;
                }
                else
                {
                    sedimentBed.BedMap[i] = 1;
                }
            }
        }

        private void cbResusMap_CheckedChanged(object sender, EventArgs e)
        {
            // The map button can be used only while the checkbox is checked.
            btnResusMap.Enabled = cbResusMap.Checked;
        }

        private void SelectClass(object sender, EventArgs e)
        {
            // The class index is the offset cohesiveCount plus the 1-based selector value, minus
            // one. With an offset of 3 and a selector value of 1, index 3 is used.
            SedimentClass scls = sedimentClasses[cohesiveCount + updNoncohesiveClass.Value - 1];
            // If the text does not parse, TryParse writes 0 into SBDLDP.
            double.TryParse(txtSBDLDP.Text, out scls.SBDLDP);
        }

        private void dgvData_KeyDown(object sender, KeyEventArgs e)
        {
            // Key handling is passed to the shared grid helper for dgvData, with null as its last
            // argument.
            EVRALIX.DataGrid.dgvData_KeyDown(sender, e, dgvData, null);
        }

        private void chkHelp_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void frmSedimentModel_FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Help for this form is shown as it closes.
            EVRALIX.CommonLib.ShowHelp(this);
        }

        private void frmSedimentModel_HelpRequested(object sender, HelpEventArgs e)
        {
            Control c = (Control)sender;
            // Marking the request handled stops the default help handling after the form's own
            // help is shown.
            EVRALIX.CommonLib.ShowHelp(this);
            e.Handled = true;
        }

        private void frmSedimentModel_Shown(object sender, EventArgs e)
        {
            // Code 64003 is logged when the form is shown.
            TrackLogs.InsertCode(64003, "");
        }

        private void cbSedimentWindow_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Logging happens only while the combo box has focus, so index changes made in code
            // while it is unfocused are not logged.
            if (cbSedimentWindow.Focused)
            {
                // Indices 0 to 2 log codes 65001 to 65003, and any other index logs nothing.
                switch (cbSedimentWindow.SelectedIndex)
                {
                    case 0:
                        TrackLogs.InsertCode(65001, "");
                        break;
                    case 1:
                        TrackLogs.InsertCode(65002, "");
                        break;
                    case 2:
                        TrackLogs.InsertCode(65003, "");
                        break;
                }
            }
        }

        private void btnInitialConditions_Click(object sender, EventArgs e)
        {
            // The checks short-circuit, so the first one that fails stops the rest, and nothing is
            // assigned to the model. The sediment-bed dialog below opens only if the checks
            // passed.
            if (CheckSedimentProperties() && CheckSedimentClasses() && CheckSedimentDynamicProperties() && CheckSedimentCriticalProperties() && CheckSedimentWindow() && CheckSedimentTransport())
            {
                // If the checks pass but there is no model, the method returns without assigning
                // anything or opening the dialog.
                if (model == null)
                {
                    return;
                }
                // When OpenModel(true) fails, the method also returns before anything is assigned.
                if (!OpenModel(true))
                {
                    return;
                }
                // The form values are copied into the model in this order. The module check below
                // reads sedimentClasses, which these calls fill.
                AssignSedimentProperties();
                AssignSedimentClasses();
                AssignSedimentDynamicProperties();
                AssignSedimentCriticalProperties();
                AssignSedimentWindow();
                AssignSedimentTransport();
                AssignOrganicProperties();
                AssignOrganicRates();
                // If the module check fails, the values assigned above stay in place. The
                // parameters, class maximum, counts and quantity activation are skipped, and so is
                // the dialog.
                if (!sedimentModule.CheckSedimentTransport(sedimentClasses))
                {
                    return;
                }
                AssignSedimentParameters();
                // The class maximum and the cohesive and noncohesive counts go to the module and
                // the model before the quantities are activated, so the dialog below sees the
                // current counts.
                sedimentModule.ClassMax = classMax;
                model.NSED = cohesiveCount;
                model.NSND = noncohesiveCount;
                model.Parameters.ActivateQuantities();
            }
            else
            {
                return;
            }

            // The bed dialog gets the model's layer count KB, the two class counts and classMax.
            frmIC_SedBed dlg = new frmIC_SedBed(model, model.KB, model.NSED, model.NSND, classMax, null);
            EVRALIX.Utilities.SetControlCenter(this, dlg);
            dlg.ShowDialog();
            dlg.Dispose();

            // If the model's layer count or class counts now differ from the form's bedLayerCount,
            // cohesiveCount or noncohesiveCount, the sediment observation layers are rebuilt from
            // the model.
            if (bedLayerCount != model.KB || cohesiveCount != model.NSED || noncohesiveCount != model.NSND)
            {
                UpdateSedimentObsLayers(model);
            }
        }

        /// <summary>
        /// Walks every BedCore in the scatter layer and every sample layer in each core. A sample
        /// whose first Passing value is larger than its last is reordered by Passing in ascending
        /// order.
        /// </summary>
        private void SafeMultiplay(ScatterLayer other)
        {
            statusLabel.Text = "Sanity check the sediment bed";
            // DoEvents lets the status text paint before the loop, which runs on the UI thread.
            Application.DoEvents();
            for (Int32 i = 0; i < other.Count; i++)
            {
                BedCore core = (BedCore)other.Objects[i];
                for (Int32 j = 0; j < core.Count; j++)
                {
                    BedSample sample = core.Layers[j];
                    // Only the first and last entries are compared. A list such as 90, 50, 10 is
                    // sorted to 10, 50, 90, but 10, 90, 50 is left as it is.
                    if (sample.Data != null &&
                        sample.Data[0].Passing > sample.Data[sample.Count - 1].Passing)
                    {
                        // OrderBy keeps equal Passing values in their original order, and the
                        // sorted copy replaces the sample's Data list.
                        sample.Data = sample.Data.OrderBy(s => s.Passing).ToList();
                    }
                }
            }
        }


        // Summary:
        //     Clean up any resources being used.
        //
        // Parameters:
        //   disposing:
        //     true if managed resources should be disposed; otherwise, false.
        protected override void Dispose(bool disposing)
        {
            // The PlDpfzvO3Y5 field is disposed only when disposing is true and the field is set.
            // The base class is disposed in both cases.
            if (disposing && this.PlDpfzvO3Y5 != null)
            {
                this.PlDpfzvO3Y5.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
