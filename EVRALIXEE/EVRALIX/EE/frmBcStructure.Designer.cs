namespace EVRALIX.EE
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;


    /// <summary>
    /// The main form for the class
    /// </summary>
    public partial class frmBcStructure : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        #region Protected Methods

        /// <summary> 
        ///Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (((System.ComponentModel.IContainer)components) != null)
                    ((System.ComponentModel.IContainer)components).Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Method eventHandler_tbx_KeyDown()

        private void eventHandler_tbx_KeyDown(System.Object eventSender, System.Windows.Forms.KeyEventArgs eventArgs)
        {
            Keys Keys = eventArgs.KeyCode;
            if (Keys == Keys.Return)
            {

                eventArgs.SuppressKeyPress = true;
            }
        }
        private void cboBCSegN_KeyDown(System.Object eventSender, System.Windows.Forms.KeyEventArgs eventArgs)
        {
            Keys Keys = eventArgs.KeyCode;
            if (Keys == Keys.Return)
            {

                eventArgs.SuppressKeyPress = true;
            }
        }
        private void cboStru_W_KeyDown(System.Object eventSender, System.Windows.Forms.KeyEventArgs eventArgs)
        {
            Keys Keys = eventArgs.KeyCode;
            if (Keys == Keys.Return)
            {

                eventArgs.SuppressKeyPress = true;
            }
        }
        private void cboStru_W2_KeyDown(System.Object eventSender, System.Windows.Forms.KeyEventArgs eventArgs)
        {
            Keys Keys = eventArgs.KeyCode;
            if (Keys == Keys.Return)
            {

                eventArgs.SuppressKeyPress = true;
            }
        }
        private void cboA_KeyDown(System.Object eventSender, System.Windows.Forms.KeyEventArgs eventArgs)
        {
            Keys Keys = eventArgs.KeyCode;
            if (Keys == Keys.Return)
            {

                eventArgs.SuppressKeyPress = true;
            }
        }
        private void cboCrestDepth_KeyDown(System.Object eventSender, System.Windows.Forms.KeyEventArgs eventArgs)
        {
            Keys Keys = eventArgs.KeyCode;
            if (Keys == Keys.Return)
            {
                eventArgs.SuppressKeyPress = true;
            }
        }
        #endregion
    } //end of root class
} //end of root namespace
