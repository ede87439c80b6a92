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
        /// Checks each numeric entry on tab index 5; a blank or whitespace-only entry passes. Every
        /// check runs, none returns early, so each bad entry keeps its error marker and the last
        /// bad one in order ends up with focus.
        /// </summary>
        private bool ValidateRadionuclideInputs()
        {
            // Stays true only if no check fails; a failed check never sets it back to true.
            bool valid;
            valid = true;

            // Only receives the parse result, which is thrown away; it exists to satisfy the out
            // parameter.
            float _x;
            _x =0;

            //=================nuclear decay========
            if (BwZp0JT0Zdg.Text.Trim() != "" && !float.TryParse(BwZp0JT0Zdg.Text, out _x))
            {
                // Switches to the tab holding these entries so the flagged control and its error
                // icon can be seen before Focus is called.
                wCqpRzlWjkj.SelectedIndex = 5;
                // The error icon sits on a different control from the text box that gets focus, so
                // clearing it on success has to name that same control.
                IZjpEYh22Jy.SetError(ovop0CTvDNt,zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(1162144935 ^ 1162281821));
                BwZp0JT0Zdg.Focus();
                valid = false;
            }
            else { IZjpEYh22Jy.SetError(ovop0CTvDNt, ""); }

            // TryParse uses the current culture, so the accepted decimal separator follows the
            // user's regional settings.
            if (aRXp0XnXTXj.Text.Trim() != "" && !float.TryParse(aRXp0XnXTXj.Text, out _x))
            {
                wCqpRzlWjkj.SelectedIndex = 5;
                IZjpEYh22Jy.SetError(aRXp0XnXTXj,zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk (-1700524139 ^ -1700266035));
                aRXp0XnXTXj.Focus();
                valid = false;
            }
            else { IZjpEYh22Jy.SetError(aRXp0XnXTXj, ""); }

            if (MKxp0gVB8ut.Text.Trim() != "" && !float.TryParse(MKxp0gVB8ut.Text, out _x))
            {
                wCqpRzlWjkj.SelectedIndex = 5;
                IZjpEYh22Jy.SetError(yAEp0OuK5Ia,zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk (-36108237 ^ -35981069));
                MKxp0gVB8ut.Focus();
                valid = false;
            }
            else { IZjpEYh22Jy.SetError(yAEp0OuK5Ia, ""); }

            if (jFtp095okDb.Text.Trim() != "" && !float.TryParse(jFtp095okDb.Text, out _x))
            {
                wCqpRzlWjkj.SelectedIndex = 5;
                IZjpEYh22Jy.SetError(Ipfp0jOqvPV,zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk (-324982385 ^ -324872027));
                jFtp095okDb.Focus();
                valid = false;
            }
            else { IZjpEYh22Jy.SetError(Ipfp0jOqvPV, ""); }

            if (Q9Yp0PKWTp0.Text.Trim() != "" && !float.TryParse(Q9Yp0PKWTp0.Text, out _x))
            {
                wCqpRzlWjkj.SelectedIndex = 5;
                // The shift runs before the XOR, since >> binds tighter than ^.
                IZjpEYh22Jy.SetError(lk5p0BkWZPZ,zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk (-78597962 >> 4 ^ -4785511));
                Q9Yp0PKWTp0.Focus();
                valid = false;
            }
            else { IZjpEYh22Jy.SetError(lk5p0BkWZPZ, ""); }

            if (HXlp01Tcecg.Text.Trim() != "" && !float.TryParse(HXlp01Tcecg.Text, out _x))
            {
                wCqpRzlWjkj.SelectedIndex = 5;
                IZjpEYh22Jy.SetError(blIp0MXsOIQ,zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk (-1662272793 ^ -1662498585));
                HXlp01Tcecg.Focus();
                valid = false;
            }
            else { IZjpEYh22Jy.SetError(blIp0MXsOIQ, ""); }

            // Repeats the test on the same entry with the same error target, so a bad value here
            // gets a second message and focus that replace those from the check just above.
            if (HXlp01Tcecg.Text.Trim() != "" && !float.TryParse(HXlp01Tcecg.Text, out _x))
            {
                wCqpRzlWjkj.SelectedIndex = 5;
                IZjpEYh22Jy.SetError(blIp0MXsOIQ,zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk (968233399 ^ 968221623));
                HXlp01Tcecg.Focus();
                valid = false;
            }
            else { IZjpEYh22Jy.SetError(blIp0MXsOIQ, ""); }

            // In each else branch SetError with an empty string clears the icon, so a corrected
            // entry loses its old error on the next run.
            if (bdRp0SXGrDT.Text.Trim() != "" && !float.TryParse(bdRp0SXGrDT.Text, out _x))
            {
                wCqpRzlWjkj.SelectedIndex = 5;
                IZjpEYh22Jy.SetError(BaXp0WY86U7,zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk (-1308978409 ^ -1309056657));
                bdRp0SXGrDT.Focus();
                valid = false;
            }
            else { IZjpEYh22Jy.SetError(BaXp0WY86U7, ""); }

            //========END RADIONUCLIDE ========
            if (Js1p0HPyqFN.Text.Trim() != "" && !float.TryParse(Js1p0HPyqFN.Text, out _x))
            {
                wCqpRzlWjkj.SelectedIndex = 5;
                // The operand uses bitwise complement (~) before the XOR.
                IZjpEYh22Jy.SetError(NXep08bTiYB,zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk (~1424388848 ^ -1424334651));
                Js1p0HPyqFN.Focus();
                valid = false;
            }
            else { IZjpEYh22Jy.SetError(NXep08bTiYB, ""); }

            if (u0Jp0LPDPtJ.Text.Trim() != "" && !float.TryParse(u0Jp0LPDPtJ.Text, out _x))
            {
                wCqpRzlWjkj.SelectedIndex = 5;
                IZjpEYh22Jy.SetError(JZWp0vXvNcQ,zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk(91990982 ^ 91768196));
                u0Jp0LPDPtJ.Focus();
                valid = false;
            }
            else { IZjpEYh22Jy.SetError(JZWp0vXvNcQ, ""); }

            if (Fuap0cbowoN.Text.Trim() != "" && !float.TryParse(Fuap0cbowoN.Text, out _x))
            {
                wCqpRzlWjkj.SelectedIndex = 5;
                // unchecked lets the subtraction wrap around instead of failing to compile as a
                // constant overflow.
                IZjpEYh22Jy.SetError(Fuap0cbowoN,zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk (unchecked(-2029942482 - 2071907510) ^ 193024706));
                Fuap0cbowoN.Focus();
                valid = false;
            }
            else { IZjpEYh22Jy.SetError(Fuap0cbowoN, ""); }

            if (gNFp0QTNhZ7.Text.Trim() != "" && !float.TryParse(gNFp0QTNhZ7.Text, out _x))
            {
                wCqpRzlWjkj.SelectedIndex = 5;
                IZjpEYh22Jy.SetError(gNFp0QTNhZ7,zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk (-57865215 ^ -57744495));
                gNFp0QTNhZ7.Focus();
                valid = false;
            }
            else { IZjpEYh22Jy.SetError(gNFp0QTNhZ7, ""); }

            if (Ierp0pORyJP.Text.Trim() != "" && !float.TryParse(Ierp0pORyJP.Text, out _x))
            {
                wCqpRzlWjkj.SelectedIndex = 5;
                IZjpEYh22Jy.SetError(z7ip0DXhSFj,zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk (-57865215 ^ -57744949));
                Ierp0pORyJP.Focus();
                valid = false;
            }
            else { IZjpEYh22Jy.SetError(z7ip0DXhSFj, ""); }

            if (f7gp0mqe8VT.Text.Trim() != "" && !float.TryParse(f7gp0mqe8VT.Text, out _x))
            {
                wCqpRzlWjkj.SelectedIndex = 5;
                IZjpEYh22Jy.SetError(ieGp048JdUG,zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk (1496166135 ^ 1496203445));
                f7gp0mqe8VT.Focus();
                valid = false;
            }
            else { IZjpEYh22Jy.SetError(ieGp048JdUG, ""); }

            if (iidp5zbWwar.Text.Trim() != "" && !float.TryParse(iidp5zbWwar.Text, out _x))
            {
                wCqpRzlWjkj.SelectedIndex = 5;
                IZjpEYh22Jy.SetError(iidp5zbWwar,zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk (1162144935 ^ 1162281501));
                iidp5zbWwar.Focus();
                valid = false;
            }
            else { IZjpEYh22Jy.SetError(iidp5zbWwar, ""); }

            if (BvYp5FgWNpk.Text.Trim() != "" && !float.TryParse(BvYp5FgWNpk.Text, out _x))
            {
                wCqpRzlWjkj.SelectedIndex = 5;
                IZjpEYh22Jy.SetError(BvYp5FgWNpk,zaLFUYDGaEBqWSLKJaGj.iJu7HGDGy21XuKHcRUmL.y33DOvcCBpk (2130271355 ^ 2130359275));
                BvYp5FgWNpk.Focus();
                valid = false;
            }
            else { IZjpEYh22Jy.SetError(BvYp5FgWNpk, ""); }

            // False if any entry on the tab failed; all error markers have already been set or
            // cleared by this point.
            return valid;
        }

        /// <summary>
        /// &amp;&amp; short-circuits, so a section runs only if every section before it passed.
        /// When an earlier section fails, the radionuclide checks never run and their error markers
        /// keep whatever state they last had.
        /// </summary>
        private bool ValidateAllInputs()
        {
            return w1VpRrEyrXi()&&BlrpRikvfXU()&&Sk7pRqvsV4l()&&fpupRsMqaMi()&& ValidateRadionuclideInputs();
        }
        #endregion

        #region HelpEvents

        /// <summary>
        /// Opens the help page for the form and leaves e.Cancel unchanged.
        /// </summary>
        private void OnHelpButtonClicked(object sender, CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
        }

        /// <summary>
        /// Setting Handled stops the request from passing on to parent controls, so help opens only
        /// once per request.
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
            // Disposes zkhpR1FFUEE when called from Dispose(); on the finalizer path (disposing
            // false) only the base class runs.
            if (disposing && zkhpR1FFUEE != null) { zkhpR1FFUEE.Dispose(); }
            // Must run last so the base Form frees its controls and handle after this form's own
            // cleanup.
            base.Dispose(disposing);
        }
        #endregion
        
    }
}
