using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Options of a time-depth contour of a chart: its colour range, colour order and label
    /// decimals. The caller applies the range to the colours (UpdateColorRamp) on OK.
    /// </summary>
    public class frmTSContourOptions : frmValueRows
    {
        public frmTSContourOptions(EE_TSContour contour) : base("Contour Options", new Size(320, 200))
        {
            TextBox txtMin = Box("Minimum", contour.sMin);
            TextBox txtMax = Box("Maximum", contour.sMax);
            CheckBox chkReverse = Row("", new CheckBox { Text = "Reverse Colors", AutoSize = true, Checked = contour.ColorRamp != null && contour.ColorRamp.IsReverse });
            CheckBox chkFixed = Row("", new CheckBox { Text = "Fixed Decimals", AutoSize = true, Checked = contour.LabelFixed });
            NumericUpDown numPrec = Row("Decimals", new NumericUpDown { Minimum = 0, Maximum = 6, Value = System.Math.Max(0, System.Math.Min(6, contour.LabelPrec)) });
            cmdOK.Click += (s, e) =>
            {
                contour.sMin = Utilities.ParseDbl(txtMin.Text, contour.sMin);
                contour.sMax = Utilities.ParseDbl(txtMax.Text, contour.sMax);
                if (contour.ColorRamp != null) contour.ColorRamp.IsReverse = chkReverse.Checked;
                contour.LabelFixed = chkFixed.Checked;
                contour.LabelPrec = (int)numPrec.Value;
            };
        }
    }
}
