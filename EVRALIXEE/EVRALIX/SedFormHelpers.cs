using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace EVRALIX
{
    /// <summary>
    /// A grid column header that shows a check box: frmDye's IC column header shows it checked when
    /// every row's flag is checked.
    /// </summary>
    public class DatagridViewCheckBoxHeaderCell : DataGridViewColumnHeaderCell
    {
        public bool _checked;

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            Point at = new Point(cellBounds.Left + 3, cellBounds.Top + (cellBounds.Height - 13) / 2);
            CheckBoxRenderer.DrawCheckBox(graphics, at, _checked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal);
        }
    }

    /// <summary>
    /// The program's method tracker (frmIC_SedWC marks its constructors): each entry goes to the
    /// trace listeners with the calling method's name.
    /// </summary>
    public static class EVRALIXProfiler
    {
        public static class Tracker
        {
            public static void MethodEntry()
            {
                var method = new StackFrame(1).GetMethod();
                Trace.WriteLine("Enter " + method.DeclaringType?.Name + "." + method.Name);
            }
        }
    }
}
