using System;
using System.Windows.Forms;
namespace EVRALIX.Controls
{
    /// <summary>
    /// A text box that stretches to fill the width left over in a horizontal ToolStrip, shared
    /// equally with other boxes of this type.
    /// </summary>
    public class ToolStripSpringTextBox : ToolStripTextBox
    {
        public override System.Drawing.Size GetPreferredSize(System.Drawing.Size constrainingSize)
        {
            // On the overflow menu or in a vertical strip no width is shared, so the default size
            // is used.
            if (this.IsOnOverflow ||
                this.Owner.Orientation == System.Windows.Forms.Orientation.Vertical)
            {
                return this.DefaultSize;
            }
            // Declare a variable to store the total available width as 
            // it is calculated, starting with the display width of the 
            // owning ToolStrip.
            Int32 width = this.Owner.DisplayRectangle.Width;
            // Subtract the width of the overflow button if it is displayed. 
            if (this.Owner.OverflowButton.Visible)
            {
                width = width - this.Owner.OverflowButton.Width -
                    this.Owner.OverflowButton.Margin.Horizontal;
            }
            // Declare a variable to maintain a count of ToolStripSpringTextBox 
            // items currently displayed in the owning ToolStrip. 
            Int32 springBoxCount = 0;
            foreach (ToolStripItem item in this.Owner.Items)
            {
                // Ignore items on the overflow menu.
                if (item.IsOnOverflow) continue;
                if (item is ToolStripSpringTextBox)
                {
                    // For ToolStripSpringTextBox items, increment the count and 
                    // subtract the margin width from the total available width.
                    springBoxCount++;
                    // Other spring boxes take off only their margins, since their width is what is
                    // being shared.
                    width -= item.Margin.Horizontal;
                }
                else
                {
                    // For all other items, subtract the full width from the total
                    // available width.
                    width = width - item.Width - item.Margin.Horizontal;
                }
            }
            // If there are multiple ToolStripSpringTextBox items in the owning
            // ToolStrip, divide the total available width between them. 
            if (springBoxCount > 1) width /= springBoxCount;
            // If the available width is less than the default width, use the
            // default width, forcing one or more items onto the overflow menu.
            if (width < this.DefaultSize.Width) width = this.DefaultSize.Width;
            // Retrieve the preferred size from the base class, but change the
            // width to the calculated width.
            System.Drawing.Size size = base.GetPreferredSize(constrainingSize);
            size.Width = width;
            return size;
        }
    }
}
