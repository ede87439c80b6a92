/*
 * Configures Windows Forms display defaults on the single-threaded apartment thread required by
 * the UI at startup.
 */
#define TRACE

using System;
using System.Windows.Forms;

namespace App.Bootstrap
{
    static class ApplicationStart
    {
        #region ////////    MAIN APPLICATION ENTRY POINT    ////////
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, otherwise it throws
            // InvalidOperationException.
            Application.SetCompatibleTextRenderingDefault(false);
        }
        #endregion
    }
}
