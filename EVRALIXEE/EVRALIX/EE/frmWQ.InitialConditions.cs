/*
 * Handlers for the water quality form's initial-condition and option buttons. The load button
 * picks a reader by the selected tab, passes it the chosen file's folder and name together with
 * wq.IC, then refreshes the statistics display. The light button fills the shared GenOpts fields
 * with prompts and current coefficients, shows frmOptionView, and reads the edited strings back
 * from GenOpts.Def. Choosing an initialization type writes a fixed coefficient into
 * Type6BedFormula.
 */
using System;
using System.Windows.Forms;
using System.IO;
using EVRALIX;
using static EVRALIX.EE_General;
using System.Runtime.CompilerServices;

namespace EVRALIX.EE
{
    /// <summary>
    /// Summary description for frmWQ.
    /// </summary>
    public partial class frmWQ : System.Windows.Forms.Form
    {
        private void cmdLoadIC_Click(object sender, EventArgs e)
        {
            // Only tab indexes 1 and 2 load anything; on any other tab the button does nothing.
            if (tabControl1.SelectedIndex == 1)
            {
                try
                {
                    OpenFileDialog dlgOpen = new OpenFileDialog();
                    dlgOpen.Title = "Open WQ3D.INP";
                    dlgOpen.Filter = "Water Quality 3D Initial Conditions input files (*.INP)|*.INP";
                    dlgOpen.InitialDirectory = FolderSettings.ModelFolder;

                    if (dlgOpen.ShowDialog(this) == DialogResult.OK)
                    {
                        // This reader is given the chosen file's own folder plus its file name,
                        // like the WQWCRST branch below.
                        wq.Read_WQ_ICI(Path.GetDirectoryName(dlgOpen.FileName), Path.GetFileName(dlgOpen.FileName), wq.IC);
                        // This line runs only when the reader returns without throwing, so a
                        // failed read leaves the working folder unchanged.
                        FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlgOpen.FileName));
                    }
                    // This runs after a cancelled dialog too, so the stats display is refreshed
                    // either way.
                    RefreshICStats();
                }
                catch (Exception ex)
                {
                    // Errors from the reader or from RefreshICStats are shown here instead of
                    // escaping the click handler.
                    MessageBox.Show(ex.Message, "EVRALIXEnvironmentExplorer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else if (tabControl1.SelectedIndex == 2)
            {
                try
                {
                    OpenFileDialog dlgOpen = new OpenFileDialog();
                    dlgOpen.Title = "Open WQWCRST.INP";
                    dlgOpen.Filter = "Water Quality input files (*.INP)|*.INP";
                    dlgOpen.InitialDirectory = FolderSettings.ModelFolder;

                    if (dlgOpen.ShowDialog(this) == DialogResult.OK)
                    {
                        string tPath= Path.GetDirectoryName(dlgOpen.FileName);
                        string tFileName= Path.GetFileName(dlgOpen.FileName);
                        wq.Read_WQWCRST(tPath, tFileName, wq.IC);
                        FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlgOpen.FileName));
                    }
                    RefreshICStats();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "EVRALIXEnvironmentExplorer", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        private void cmdSChanges_Click(object sender, EventArgs e)
        {
        }
        private void cmdLightOpts_Click(object sender, EventArgs e)
        {
            GenOpts.Caption = "Light Extinction";
            // nOpts sizes all three arrays, so the four prompts and four defaults below must stay
            // in step with it.
            GenOpts.nOpts = 4;
            GenOpts.Prompt = new string[GenOpts.nOpts];
            GenOpts.Def = new string[GenOpts.nOpts];
            GenOpts.DefToolTips = new string[GenOpts.nOpts];
            int i = 0;
            GenOpts.Prompt[i + 0] = "'Background     (1/m)'";
            GenOpts.Prompt[i + 1] = "'TSS            (1/m per g/m3)'";
            GenOpts.Prompt[i + 2] = "'Chlorophyll(1)(1/m per ug/L)'";
            GenOpts.Prompt[i + 3] = "'Chlorophyll(2)(1/m per ug/L)'";

            // Each field starts with the current coefficient as text, so pressing OK without edits
            // parses back the same values.
            GenOpts.Def[i + 0] = wq.TRHDR.ToString();
            GenOpts.Def[i + 1] = wq.TRMNL.ToString();
            GenOpts.Def[i + 2] = wq.KTHDR.ToString();
            GenOpts.Def[i + 3] = wq.KTMNL.ToString();

            frmOptionView dlg = new frmOptionView(null);
            Utilities.SetControlCenter(this, dlg);
            // Results are taken from GenOpts.Def only on OK; cancelling leaves all four
            // coefficients untouched.
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                i = 0;
                // A blank or malformed entry leaves the coefficient at its old value.
                wq.TRHDR = Utilities.ParseFlt(GenOpts.Def[i + 0], wq.TRHDR);
                wq.TRMNL = Utilities.ParseFlt(GenOpts.Def[i + 1], wq.TRMNL);
                wq.KTHDR = Utilities.ParseFlt(GenOpts.Def[i + 2], wq.KTHDR);
                wq.KTMNL = Utilities.ParseFlt(GenOpts.Def[i + 3], wq.KTMNL);
            }
        }
        private void IC_initType_SelectedIndexChanged(object sender, EventArgs e)
        {
            int iIndex = this.IC_initType.SelectedIndex;
            float fC = 0.0f;
            // SelectedIndex is -1 when nothing is selected, and that also falls in this branch,
            // giving 1. For example, index 2 shows 3.933, index 3 or 4 shows 5.32, and index 5 or
            // higher leaves fC at 0.
            if (iIndex < 2)
            {
                fC = 1.0f;
            }
            else if (iIndex == 2)
            {
                fC = 3.933f;
            }
            else if (iIndex == 3 || iIndex == 4)
            {
                fC = 5.32f;
            }
            // float.ToString() formats with the current culture, so the decimal separator follows
            // the user's settings.
            this.Type6BedFormula.Text = fC.ToString();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // When called with disposing false, only the base class cleans up. The components
            // container is also skipped if it was never created.
            if(disposing && this.components != null)
                this.components.Dispose();
            base.Dispose( disposing );
        }
    }
}
