using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVRALIX;
using Xunit;

namespace Plots.Tests
{
    /// <summary>The chart window's mouse jobs on its chart, as the chart raises them.</summary>
    public class ChartDragTests
    {
        static void Mouse(Control chart, string raise, MouseButtons button, Point at)
        {
            typeof(Control).GetMethod(raise, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(chart, new object[] { new MouseEventArgs(button, 1, at.X, at.Y, 0) });
        }

        [Fact]
        public void ADragInZoomModePansTheAxisByTheCursorsMoveOnly()
        {
            Ui.OnSta(() =>
            {
                using (var form = new frmPlotBeltaVia { ClientSize = new Size(800, 600) })
                {
                    form.Show();
                    BeltaVia chart = form.Chart;
                    chart.BottomAxis.AutoScale = false;
                    chart.BottomAxis.MinVal = 0;
                    chart.BottomAxis.MaxVal = 100;
                    chart.Invalidate();
                    Ui.Settle();
                    form.ChangeMouseModeState(MouseMode.Zoom);

                    // Dragged right over three moves: the range goes left by the data distance from
                    // the press point to the cursor, so the point grabbed stays under it.
                    var grab = new Point(chart.Width / 2, chart.Height / 2);
                    int[] moves = { 10, 20, 30 };
                    double[] expected = moves.Select(dx => chart.DataCoords(chart.BottomAxis, chart.LeftAxis, new PointF(grab.X + dx, grab.Y)).X - chart.DataCoords(chart.BottomAxis, chart.LeftAxis, grab).X).ToArray();
                    Assert.True(expected[0] > 0);
                    Mouse(chart, "OnMouseDown", MouseButtons.Left, grab);
                    for (int i = 0; i < moves.Length; i++)
                    {
                        Mouse(chart, "OnMouseMove", MouseButtons.Left, new Point(grab.X + moves[i], grab.Y));
                        Assert.Equal(-expected[i], chart.BottomAxis.MinVal, 6);
                        Assert.Equal(100 - expected[i], chart.BottomAxis.MaxVal, 6);
                    }
                }
                return true;
            });
        }
    }
}
