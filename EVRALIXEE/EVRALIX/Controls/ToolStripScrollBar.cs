using System;
using System.Windows.Forms;

namespace EVRALIX.Controls
{
    /// <summary>
    /// Hosts a horizontal scroll bar in a ToolStrip through a FlowLayoutPanel; the properties pass
    /// straight through to the scroll bar.
    /// </summary>
    public class ToolStripScrollBar :  ToolStripControlHost
    {
        // This tools host a HScollBar
        // It will be exposed as a ToolStripScrollBar

        #region ToolStripScrollBar Properties
        //Scroll
        public HScrollBar HScrollBar
        {
            get { return m_scrollbar; }
            set
            {
                m_scrollbar.Scroll -= new ScrollEventHandler(this.OnScroll);
                this.Control.Controls.Remove(m_scrollbar);
                m_scrollbar = value;
                if (m_scrollbar != null)
                {
                    this.Control.Controls.Add(m_scrollbar);
                    m_scrollbar.Scroll += new ScrollEventHandler(this.OnScroll);
                }
            }
        }
        //Min
        public Int32 Minimum
        {
            get { return m_scrollbar.Minimum; }
            set { m_scrollbar.Minimum = value; }
        }
        //Max
        public Int32 Maximum
        {
            get { return m_scrollbar.Maximum; }
            set { m_scrollbar.Maximum = value; }
        }
        //Value
        public Int32 Value
        {
            get { return m_scrollbar.Value; }
            set { m_scrollbar.Value = value; }
        }
        //Location
        public System.Drawing.Point Location
        {
            get { return m_scrollbar.Location; }
            set { m_scrollbar.Location = value; }
        }
        //TabIndex
        public Int32 TabIndex
        {
            get { return m_scrollbar.TabIndex; }
            set { m_scrollbar.TabIndex = value; }
        }
        #endregion

        // this field will hold a reference to the actual scrollbar
        protected HScrollBar m_scrollbar = new HScrollBar();

        /// <summary>
        /// The panel is the hosted control, so Control here is the panel, not the scroll bar.
        /// </summary>
        public ToolStripScrollBar()
            : base(new FlowLayoutPanel())   // the scrollbar is hosted inside a flow layout panel
        {
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
        
            // set the width of the scrollbar
            m_scrollbar.Width = 100;

            // add the scrollbar to the host's controls collection
            this.Control.Controls.Add(m_scrollbar);

            // attach an event handler to the scrollbar's Scroll event
            m_scrollbar.Scroll += new ScrollEventHandler(this.OnScroll);
        }

        /// <summary>
        /// Kept empty; the Scroll handler is attached so the event is wired, and owners handle the
        /// scroll bar's event through HScrollBar.
        /// </summary>
        public void OnScroll(Object sender, ScrollEventArgs e)
        {
            //  Forces Scroll event to be exposed if needed
        }

    }
}
