/*
 * Window-layout helpers for forms. One asks Windows for the child window handles of a form and
 * keeps only those that map back to a managed Form; a form whose handle is not yet created yields
 * an empty list. The other pushes a control back inside its parent's client area, 4 pixels from
 * the edge.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVRALIX
{
    public class ControlsHelper
    {
        private delegate bool EnumWindowsCallback(IntPtr hwnd, IntPtr lParam);

        [DllImport("user32.dll")]
        extern static bool EnumChildWindows(IntPtr hWndParent, EnumWindowsCallback callback, IntPtr lParam);

        public static IEnumerable<Form> GetChildrenSortedByZOrder(Form frm)
        {
            var handles = new List<IntPtr>();

            if (frm.IsHandleCreated)
            {
                EnumChildWindows(frm.Handle, (hWnd, lparam) =>
                {
                    handles.Add(hWnd);
                    return true;
                }, IntPtr.Zero);
            }

            var controls = new List<Form>(handles.Count);

            foreach (var h in handles)
            {
                Form c = Control.FromHandle(h) as Form;
                if (c != null)
                {
                    controls.Add(c);
                }
            }
            return controls;
        }

        public static void AdjustLocation(Control ctl, Control parent)
        {
            Rectangle rClient = parent.ClientRectangle;
            if (rClient.Height < 1 || rClient.Width < 1)
                return;

            if (ctl.Left < rClient.Left)
                ctl.Left = rClient.Left + 4;

            if (ctl.Top < rClient.Top)
                ctl.Top = rClient.Top +4;

            // Right and bottom are checked after left and top, so they win: with client width 100
            // and a 50-wide control at Left 80, Right 130 gives Left = 100 - 50 - 4 = 46.
            if (ctl.Right > rClient.Right)
                ctl.Left = rClient.Right - ctl.Width - 4;

            if (ctl.Bottom > rClient.Bottom)
                ctl.Top = rClient.Bottom - ctl.Height - 4;
        }
    }
}
