/*
 * Gives the form a control event handler that has an empty body.
 */
using System;
using System.Windows.Forms;


namespace EVRALIX.EE
{
    public partial class frmSEDZLJInput : Form
    {
        /// <summary>
        /// Its signature fits EventHandler, so control events can be attached to it.
        /// </summary>
        void  Control_Event(Object  sender, EventArgs e)    
        {
        }
    }
}
