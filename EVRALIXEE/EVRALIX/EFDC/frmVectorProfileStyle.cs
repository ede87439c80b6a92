using System.Drawing;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Arrow style of the velocity vectors of a profile chart: scale, position on the cell, head
    /// size and fill, the cells skipped and the colour ramp. The profile takes them on OK.
    /// </summary>
    public class frmVectorProfileStyle : frmValueRows
    {
        public frmVectorProfileStyle(VelocityProfile profile) : base("Vector Style", new Size(320, 300))
        {
            TextBox txtScale = Box("Scale", profile.Scale);
            TextBox txtPosition = Box("Position (0 - 1)", profile.Position);
            TextBox txtHeadLength = Box("Head Length", profile.HeadLength);
            TextBox txtHeadWidth = Box("Head Width", profile.HeadWidth);
            CheckBox chkFilled = Row("", new CheckBox { Text = "Filled Head", AutoSize = true, Checked = profile.FilledHead });
            TextBox txtSkipI = Box("Skip Columns", profile.SkipI);
            TextBox txtSkipJ = Box("Skip Rows", profile.SkipJ);
            CheckBox chkRamp = Row("", new CheckBox { Text = "Color by Speed", AutoSize = true, Checked = profile.UseRamp });
            cmdOK.Click += (s, e) =>
            {
                profile.Scale = Utilities.ParseDbl(txtScale.Text, profile.Scale);
                profile.Position = Utilities.ParseFlt(txtPosition.Text, profile.Position);
                profile.HeadLength = Utilities.ParseFlt(txtHeadLength.Text, profile.HeadLength);
                profile.HeadWidth = Utilities.ParseFlt(txtHeadWidth.Text, profile.HeadWidth);
                profile.FilledHead = chkFilled.Checked;
                profile.SkipI = Utilities.ParseInt(txtSkipI.Text, profile.SkipI);
                profile.SkipJ = Utilities.ParseInt(txtSkipJ.Text, profile.SkipJ);
                profile.UseRamp = chkRamp.Checked;
            };
        }
    }
}
