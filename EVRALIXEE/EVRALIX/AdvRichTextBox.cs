/*
 * Subclasses RichTextBox and sends Win32 messages straight to its native control. BeginUpdate and
 * EndUpdate share a nesting counter, so calls must be balanced. Only the outermost pair stops
 * event notifications and redrawing, then restores the saved event mask and redraw.
 * SelectionAlignment reads and writes the selection's paragraph alignment through a marshalled
 * PARAFORMAT2 struct, cast directly to and from TextAlign. Advanced typography is turned on once
 * the native handle exists.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace EVRALIX
{
    public class AdvRichTextBox : RichTextBox
    {
        /// <summary>
        /// Depth of nested BeginUpdate calls; zero means the control redraws and raises events
        /// normally.
        /// </summary>
        int LockUpdate = 0;
        /// <summary>
        /// The mask EM_SETEVENTMASK returned when the outermost BeginUpdate set it to zero; the
        /// matching EndUpdate sends it back.
        /// </summary>
        int bScrolMask = 0;

        // constants
        const int WM_USER = 0x0400;
        const int WM_SETREDRAW = 0x0B;
        const int EM_SETEVENTMASK = WM_USER + 69;
        const int EM_GETPARAFORMAT = WM_USER + 61;
        const int EM_SETPARAFORMAT = WM_USER + 71;
        const int EM_SETTYPOGRAPHYOPTIONS = WM_USER + 202;
        const int SCF_SELECTION = 1;
        const uint PFM_ALIGNMENT = 8;
        const int TO_ADVANCEDTYPOGRAPHY = 1;

        // structs
        [StructLayout(LayoutKind.Sequential)]
        struct PARAFORMAT2
        {
            /// <summary>
            /// Set to the marshalled struct size before each send, so the control knows which
            /// struct layout it was given.
            /// </summary>
            public int cbSize;
            public uint dwMask;
            public short wNumbering;
            public short wReserved;
            public int dxStartIndent;
            public int dxRightIndent;
            public int dxOffset;
            public short wAlignment;
            public short cTabCount;
            /// <summary>
            /// Marshalled as a fixed 32-int block so the later fields sit at the offsets the native
            /// struct expects.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public int[] rgxTabs;

            // PARAFORMAT2 from here onwards


            public int dySpaceBefore;
            public int dySpaceAfter;
            public int dyLineSpacing;
            public short sStyle;
            public byte bLineSpacingRule;
            public byte bOutlineLevel;
            public short wShadingWeight;
            public short wShadingStyle;
            public short wNumberingStart;
            public short wNumberingStyle;
            public short wNumberingTab;
            public short wBorderSpace;
            public short wBorderWidth;
            public short wBorders;
        }

        /// <summary>
        /// The int overload carries plain values; the ref overload lets the control read or fill a
        /// PARAFORMAT2 in place.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Auto)]
        static extern int SendMessage(HandleRef hWnd, int msg, int wParam, int lParam);

        [DllImport("user32", CharSet = CharSet.Auto)]
        static extern int SendMessage(HandleRef hWnd,
                            int msg, int wParam, ref PARAFORMAT2 lp);


        public void BeginUpdate()
        {
            ++LockUpdate;

            // For Begin, Begin, End, End, only the first Begin (count 1) saves the mask and stops
            // redraw.
            if (LockUpdate > 1)
                return;

            // Stop sending of events:
            bScrolMask = SendMessage(new HandleRef(this, Handle),
                                EM_SETEVENTMASK, 0, 0);
            // Stop redrawing:
            SendMessage(new HandleRef(this, Handle), WM_SETREDRAW, 0, 0);
        }

        public void EndUpdate()
        {
            --LockUpdate;

            // The first End leaves the count at 1 and returns; the second reaches 0 and restores
            // redraw and events.
            if (LockUpdate > 0)
                return;

            // turn on redrawing
            SendMessage(new HandleRef(this, Handle), WM_SETREDRAW, 1, 0);

            // turn on events
            SendMessage(new HandleRef(this, Handle), EM_SETEVENTMASK, 0,
                                                                bScrolMask);
        }


        public TextAlign SelectionAlignment
        {
            get
            {
                // create the struct to send to windows
                PARAFORMAT2 fmt = new PARAFORMAT2();
                // set the size
                fmt.cbSize = Marshal.SizeOf(fmt);

                // get the info
                SendMessage(new HandleRef(this, this.Handle), EM_GETPARAFORMAT,
                                                            SCF_SELECTION, ref fmt);
                // A clear alignment bit means the control reported no single alignment for the
                // selection, so MiddleLeft is returned.
                if ((fmt.dwMask & PFM_ALIGNMENT) == 0)
                    return TextAlign.MiddleLeft;
                else
                    return (TextAlign)fmt.wAlignment;

            }

            // Only PFM_ALIGNMENT is set in the mask, so other paragraph attributes of the
            // selection stay unchanged.
            set
            {
                // create the struct that's used to send info to windows
                PARAFORMAT2 fmt = new PARAFORMAT2();
                // set the size
                fmt.cbSize = Marshal.SizeOf(fmt);
                // set the mask
                fmt.dwMask = PFM_ALIGNMENT;
                // set the value
                fmt.wAlignment = (short)value;

                // send the struct
                SendMessage(new HandleRef(this, this.Handle), EM_SETPARAFORMAT,
                                                            SCF_SELECTION, ref fmt);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Runs after the base call so Handle exists; the first TO_ADVANCEDTYPOGRAPHY is the
            // option mask and the second its value, which turns it on.
            SendMessage(new HandleRef(this, this.Handle), EM_SETTYPOGRAPHYOPTIONS,
                                                            TO_ADVANCEDTYPOGRAPHY,
                                                            TO_ADVANCEDTYPOGRAPHY);
        }


    }
}
