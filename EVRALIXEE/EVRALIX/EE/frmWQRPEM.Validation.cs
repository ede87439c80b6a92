/*
 * Checks the numeric entries on the form's sixth tab, runs that check after the form's other page
 * validators, sends help requests to a shared help viewer and releases designer components on
 * disposal. Each field check accepts a blank box or text that parses as a float. Any other text
 * puts an error on errorProvider1, switches to tab index 5 and focuses the box. ValidateAllInputs
 * runs the page validators from left to right and stops at the first one that returns false, so
 * the radionuclide checks run only after every earlier page passes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using EVRALIX;
using EVRALIX.EFDC;
using EVRALIX.EE;

namespace EVRALIX.EE
{
    public partial class frmWQRPEM : Form
    {
        #region InstanceValidation

        /// <summary>
        /// Runs every field check without stopping at the first failure, so all bad entries get an
        /// error icon in one pass. Of the failing boxes, the one checked last keeps focus. For
        /// example, with "abc" in txtPMRPE and "x" in txtTR1RPE, both get icons, the result is
        /// false and txtTR1RPE holds focus.
        /// </summary>
        private bool ValidateRadionuclideInputs()
        {
            // valid starts true and is only ever set to false, so a single failure makes the
            // result false whatever the later checks find.
            bool valid;
            valid = true;

            // _x only receives the parsed number from TryParse; the value is never used, because
            // the method only checks that the text converts.
            float _x;
            _x =0;

            //=================nuclear decay========
            if (txtPMRPE.Text.Trim() != "" && !float.TryParse(txtPMRPE.Text, out _x))
            {
                // A box that is empty or holds only spaces passes. Other text is parsed without
                // trimming, using float.TryParse's default styles and the current culture. Every
                // failing check selects tab index 5 before calling Focus.
                tabControl1.SelectedIndex = 5;
                // The message text is looked up in HiddenStrings.EEStrings with a key computed
                // from an integer expression, and each field passes its own key.
                errorProvider1.SetError(label1,HiddenStrings.EEStrings.Get(1162144935 ^ 1162281821));
                txtPMRPE.Focus();
                valid = false;
            }
            else { errorProvider1.SetError(label1, ""); }

            // This error icon attaches to the text box itself rather than to a label. The else
            // branch clears the same control, so the icon disappears once the value is corrected.
            if (txtRMRPE.Text.Trim() != "" && !float.TryParse(txtRMRPE.Text, out _x))
            {
                tabControl1.SelectedIndex = 5;
                errorProvider1.SetError(txtRMRPE,HiddenStrings.EEStrings.Get (-1700524139 ^ -1700266035));
                txtRMRPE.Focus();
                valid = false;
            }
            else { errorProvider1.SetError(txtRMRPE, ""); }

            if (txtLRPE.Text.Trim() != "" && !float.TryParse(txtLRPE.Text, out _x))
            {
                tabControl1.SelectedIndex = 5;
                errorProvider1.SetError(label2,HiddenStrings.EEStrings.Get (-36108237 ^ -35981069));
                txtLRPE.Focus();
                valid = false;
            }
            else { errorProvider1.SetError(label2, ""); }

            if (txtKHNPRPE.Text.Trim() != "" && !float.TryParse(txtKHNPRPE.Text, out _x))
            {
                tabControl1.SelectedIndex = 5;
                errorProvider1.SetError(label4,HiddenStrings.EEStrings.Get (-324982385 ^ -324872027));
                txtKHNPRPE.Focus();
                valid = false;
            }
            else { errorProvider1.SetError(label4, ""); }

            if (txtCChlRPE.Text.Trim() != "" && !float.TryParse(txtCChlRPE.Text, out _x))
            {
                tabControl1.SelectedIndex = 5;
                errorProvider1.SetError(label17,HiddenStrings.EEStrings.Get (-78597962 >> 4 ^ -4785511));
                txtCChlRPE.Focus();
                valid = false;
            }
            else { errorProvider1.SetError(label17, ""); }

            if (txtKeRPE.Text.Trim() != "" && !float.TryParse(txtKeRPE.Text, out _x))
            {
                tabControl1.SelectedIndex = 5;
                errorProvider1.SetError(label18,HiddenStrings.EEStrings.Get (-1662272793 ^ -1662498585));
                txtKeRPE.Focus();
                valid = false;
            }
            else { errorProvider1.SetError(label18, ""); }

            if (txtKeRPE.Text.Trim() != "" && !float.TryParse(txtKeRPE.Text, out _x))
            {
                tabControl1.SelectedIndex = 5;
                errorProvider1.SetError(label18,HiddenStrings.EEStrings.Get (968233399 ^ 968221623));
                txtKeRPE.Focus();
                valid = false;
            }
            else { errorProvider1.SetError(label18, ""); }

            // The error for each field is set and cleared on the same control, so a later valid
            // entry removes an icon left by an earlier failed check.
            if (txtISSOEM.Text.Trim() != "" && !float.TryParse(txtISSOEM.Text, out _x))
            {
                tabControl1.SelectedIndex = 5;
                errorProvider1.SetError(label19,HiddenStrings.EEStrings.Get (-1308978409 ^ -1309056657));
                txtISSOEM.Focus();
                valid = false;
            }
            else { errorProvider1.SetError(label19, ""); }

            //========END RADIONUCLIDE ========
            if (txtTP2RPE.Text.Trim() != "" && !float.TryParse(txtTP2RPE.Text, out _x))
            {
                tabControl1.SelectedIndex = 5;
                errorProvider1.SetError(label20,HiddenStrings.EEStrings.Get (~1424388848 ^ -1424334651));
                txtTP2RPE.Focus();
                valid = false;
            }
            else { errorProvider1.SetError(label20, ""); }

            if (txtTP1RPE.Text.Trim() != "" && !float.TryParse(txtTP1RPE.Text, out _x))
            {
                tabControl1.SelectedIndex = 5;
                errorProvider1.SetError(label21,HiddenStrings.EEStrings.Get(91990982 ^ 91768196));
                txtTP1RPE.Focus();
                valid = false;
            }
            else { errorProvider1.SetError(label21, ""); }

            if (txtKTP2RPE.Text.Trim() != "" && !float.TryParse(txtKTP2RPE.Text, out _x))
            {
                tabControl1.SelectedIndex = 5;
                errorProvider1.SetError(txtKTP2RPE,HiddenStrings.EEStrings.Get (unchecked(-2029942482 - 2071907510) ^ 193024706));
                txtKTP2RPE.Focus();
                valid = false;
            }
            else { errorProvider1.SetError(txtKTP2RPE, ""); }

            if (txtKTP1RPE.Text.Trim() != "" && !float.TryParse(txtKTP1RPE.Text, out _x))
            {
                tabControl1.SelectedIndex = 5;
                errorProvider1.SetError(txtKTP1RPE,HiddenStrings.EEStrings.Get (-57865215 ^ -57744495));
                txtKTP1RPE.Focus();
                valid = false;
            }
            else { errorProvider1.SetError(txtKTP1RPE, ""); }

            if (txtTR2RPE.Text.Trim() != "" && !float.TryParse(txtTR2RPE.Text, out _x))
            {
                tabControl1.SelectedIndex = 5;
                errorProvider1.SetError(label22,HiddenStrings.EEStrings.Get (-57865215 ^ -57744949));
                txtTR2RPE.Focus();
                valid = false;
            }
            else { errorProvider1.SetError(label22, ""); }

            if (txtTR1RPE.Text.Trim() != "" && !float.TryParse(txtTR1RPE.Text, out _x))
            {
                tabControl1.SelectedIndex = 5;
                errorProvider1.SetError(label23,HiddenStrings.EEStrings.Get (1496166135 ^ 1496203445));
                txtTR1RPE.Focus();
                valid = false;
            }
            else { errorProvider1.SetError(label23, ""); }

            if (txtKTR2RPE.Text.Trim() != "" && !float.TryParse(txtKTR2RPE.Text, out _x))
            {
                tabControl1.SelectedIndex = 5;
                errorProvider1.SetError(txtKTR2RPE,HiddenStrings.EEStrings.Get (1162144935 ^ 1162281501));
                txtKTR2RPE.Focus();
                valid = false;
            }
            else { errorProvider1.SetError(txtKTR2RPE, ""); }

            if (txtKTR1RPE.Text.Trim() != "" && !float.TryParse(txtKTR1RPE.Text, out _x))
            {
                tabControl1.SelectedIndex = 5;
                errorProvider1.SetError(txtKTR1RPE,HiddenStrings.EEStrings.Get (2130271355 ^ 2130359275));
                txtKTR1RPE.Focus();
                valid = false;
            }
            else { errorProvider1.SetError(txtKTR1RPE, ""); }

            // Icons set by failed checks stay in place until a later call reaches that field's
            // else branch and clears them.
            return valid;
        }

        /// <summary>
        /// Because &amp;&amp; short-circuits, a false result from an earlier validator skips the
        /// later ones, and their error icons keep whatever state they had before.
        /// </summary>
        private bool ValidateAllInputs()
        {
            return ValidateInputs()&&ValidateTabPage2()&&ValidateTabPage3()&&ValidateTabPage4()&& ValidateRadionuclideInputs();
        }
        #endregion

        #region HelpEvents

        /// <summary>
        /// Handles the title-bar help button by showing the form's help through CommonLib.ShowHelp.
        /// e.Cancel is left at its incoming value.
        /// </summary>
        private void OnHelpButtonClicked(object sender, CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
        }

        /// <summary>
        /// Handles help requests such as F1 the same way. Setting e.Handled stops WinForms from
        /// passing the request on to parent controls.
        /// </summary>
        private void OnHelpRequested(object sender, HelpEventArgs e)
        {
            Control control;
            control = (Control)sender;
            CommonLib.ShowHelp(this);
            e.Handled = true;
        }
        #endregion

        #region Eventhandler_Unused
        private void UnusedEventHandler1(object sender, EventArgs e)
        {
        }

        private void UnusedEventHandler2(object sender, EventArgs e)
        {
        }

        private void UnusedEventHandler3(object sender, EventArgs e)
        {
        }
        private void UnusedEventHandler4(object sender, EventArgs e)
        {
        }
        private void UnusedEventHandler5(object sender, EventArgs e)
        {
      
        }
     
        private void UnusedEventHandler6(object sender, EventArgs e)
        {
        }

        private void UnusedEventHandler7(object sender, EventArgs e)
        {
        }

        private void UnusedEventHandler8(object sender, EventArgs e)
        {
        }

        #endregion


        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Disposes components when called from Dispose(); on the finalizer path (disposing
            // false) only the base class runs.
            if (disposing && components != null) { components.Dispose(); }
            // base.Dispose runs last on both paths, after the components have been released.
            base.Dispose(disposing);
        }
        #endregion
        
    }
}
