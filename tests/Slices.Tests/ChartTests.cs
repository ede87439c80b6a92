using System;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX;
using Xunit;

namespace Slices.Tests
{
    public class ChartTests
    {
        // Counts the pixels of the colour in the rectangle.
        static int Count(Bitmap bmp, Color color, Rectangle r)
        {
            int n = 0;
            for (int x = Math.Max(0, r.Left); x < Math.Min(bmp.Width, r.Right); x++)
                for (int y = Math.Max(0, r.Top); y < Math.Min(bmp.Height, r.Bottom); y++)
                    if (bmp.GetPixel(x, y).ToArgb() == color.ToArgb()) n++;
            return n;
        }

        // The chart on a window under the X server, captured as it paints itself.
        static Bitmap Screenshot(BeltaVia chart)
        {
            using (var form = new Form { ClientSize = chart.Size })
            {
                chart.Dock = DockStyle.Fill;
                form.Controls.Add(chart);
                form.Show();
                Application.DoEvents();
                var bmp = new Bitmap(chart.Width, chart.Height);
                chart.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                return bmp;
            }
        }

        [Fact]
        public void DrawsATimeSeriesAndAProfileWithTheirAxes()
        {
            // A time series on a date axis: X counts days from the chart's base date.
            var ts = new BeltaVia();
            ts.Legend.Visible = false;
            ts.BottomAxis.AxisType = TransformationType.DateTime;
            var level = new ChartSeries(ts) { Title = "Water level" };
            for (int i = 0; i <= 240; i++) level.Add(i / 24.0, Math.Sin(i / 40.0));
            ts.Add(level);
            level.LineStyle = new Pen(Color.FromArgb(255, 200, 0, 0), 2);
            var bmp = Screenshot(ts);
            var plot = Rectangle.Round(new RectangleF(ts.LeftAxis.Width, 30, bmp.Width - ts.LeftAxis.Width - 10, bmp.Height - 30 - ts.BottomAxis.Height));
            Assert.True(Count(bmp, level.LineStyle.Color, plot) > 300, "the series line is drawn in the plot area");
            Assert.True(Count(bmp, Color.Black, new Rectangle(0, 0, bmp.Width, bmp.Height)) > 500, "box, ticks and labels are drawn");
            Assert.Equal(string.Format("{0:d-MMM-yy}", ts.DateBase), ts.BottomAxis.TickLabels[0]);

            // A vertical profile: the value along X against the elevation along Y.
            var prf = new BeltaVia();
            prf.Legend.Visible = false;
            var temp = new ChartSeries(prf) { Title = "Temperature" };
            for (int k = 0; k <= 10; k++) temp.Add(20 - k * 0.8, -k);
            prf.Add(temp);
            temp.LineStyle = new Pen(Color.FromArgb(255, 0, 0, 200), 2);
            bmp = Screenshot(prf);
            Assert.True(Count(bmp, temp.LineStyle.Color, new Rectangle(0, 0, bmp.Width, bmp.Height)) > 200, "the profile line is drawn");
            // The warm top of the profile lies to the right of its cold bottom.
            var top = prf.ScreenCoords(prf.BottomAxis, prf.LeftAxis, new DataPoint(20, 0));
            var bottom = prf.ScreenCoords(prf.BottomAxis, prf.LeftAxis, new DataPoint(12, -10));
            Assert.True(top.X > bottom.X && top.Y < bottom.Y);
            Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel((int)top.X - 1, (int)bottom.Y - 40).ToArgb());
        }

        [Fact]
        public void AFlatSeriesGetsAnAxisRangeAroundItsValue()
        {
            var chart = new BeltaVia();
            var flat = new ChartSeries(chart);
            flat.Add(0, 3);
            flat.Add(1, 3);
            chart.Add(flat);
            Assert.Equal(2.5, chart.LeftAxis.MinVal, 6);
            Assert.Equal(3.5, chart.LeftAxis.MaxVal, 6);
            Assert.Equal(0, chart.BottomAxis.MinVal, 6);
            Assert.Equal(1, chart.BottomAxis.MaxVal, 6);
        }
    }
}
