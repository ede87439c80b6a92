using System;
using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX
{
    /// <summary>
    /// A control that shows a small anchor (such as a colour swatch) and opens a drop-down panel
    /// below it. A derived control hands its panel to InitializeDropDown, then opens and closes
    /// it with OpenDropDown and CloseDropDown.
    /// </summary>
    public class DropDownControl : UserControl
    {
        public enum DockSideStyle { Left, Right }

        private const int ButtonWidth = 16;
        private Size m_anchorSize = new Size(121, 21);
        private DockSideStyle m_dockSide = DockSideStyle.Left;
        private Control m_content;
        private ToolStripDropDown m_dropDown;
        private bool m_frozenHidden;

        /// <summary>
        /// Size of the control while the drop-down is closed.
        /// </summary>
        public Size AnchorSize
        {
            get { return m_anchorSize; }
            set { m_anchorSize = value; if (m_content != null) Size = value; Invalidate(); }
        }

        /// <summary>
        /// Which edge of the anchor the drop-down lines up with.
        /// </summary>
        public DockSideStyle DockSide
        {
            get { return m_dockSide; }
            set { m_dockSide = value; }
        }

        /// <summary>
        /// The inner area of the anchor, left of the drop-down button.
        /// </summary>
        protected Rectangle AnchorClientBounds
        {
            get { return new Rectangle(2, 2, Math.Max(0, m_anchorSize.Width - ButtonWidth - 4), Math.Max(0, m_anchorSize.Height - 4)); }
        }

        public bool IsDroppedDown { get { return m_dropDown != null && m_dropDown.Visible; } }

        protected void InitializeDropDown(Control content)
        {
            m_content = content;
            Controls.Remove(content);
            content.Location = Point.Empty;
            ToolStripControlHost host = new ToolStripControlHost(content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = content.Size };
            m_dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            m_dropDown.Items.Add(host);
            Size = m_anchorSize;
        }

        protected void OpenDropDown()
        {
            if (m_dropDown == null || m_dropDown.Visible) return;
            int x = m_dockSide == DockSideStyle.Left ? 0 : Width - m_content.Width;
            m_dropDown.Show(this, new Point(x, Height));
        }

        protected void CloseDropDown()
        {
            if (m_dropDown != null) m_dropDown.Close();
        }

        /// <summary>
        /// Keeps the drop-down from closing by itself (e.g. while a dialog opened from it is
        /// shown); with remainVisible false it is hidden until UnFreezeDropDown.
        /// </summary>
        protected void FreezeDropDown(bool remainVisible)
        {
            if (m_dropDown == null) return;
            m_dropDown.AutoClose = false;
            if (!remainVisible && m_dropDown.Visible)
            {
                m_dropDown.Visible = false;
                m_frozenHidden = true;
            }
        }

        protected void UnFreezeDropDown()
        {
            if (m_dropDown == null) return;
            m_dropDown.AutoClose = true;
            if (m_frozenHidden)
            {
                m_frozenHidden = false;
                OpenDropDown();
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (IsDroppedDown) CloseDropDown(); else OpenDropDown();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = new Rectangle(0, 0, m_anchorSize.Width - 1, m_anchorSize.Height - 1);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
            ControlPaint.DrawComboButton(e.Graphics, new Rectangle(r.Right - ButtonWidth, 1, ButtonWidth, r.Height - 1), Enabled ? ButtonState.Normal : ButtonState.Inactive);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_dropDown != null) m_dropDown.Dispose();
            base.Dispose(disposing);
        }
    }
}
