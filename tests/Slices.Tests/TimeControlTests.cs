using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVRALIX;
using Xunit;

namespace Slices.Tests
{
    public class TimeControlTests
    {
        [Fact]
        public void StepsThroughTheResultTimesAndRaisesTimeScroll()
        {
            // The times of a model's results: days from the model's base date.
            var start = new DateTime(2020, 6, 1);
            var times = new TimeArray(null, new double[] { 0, 0.25, 0.5, 0.75, 1 }, start);
            using (var form = new Form())
            {
                var control = new TimeControl();
                form.Controls.Add(control);
                form.Show();
                Application.DoEvents();
                control.SetTimeArray(form, times, 0);
                int raised = 0;
                control.TimeScroll += (s, e) => raised++;

                control.Go(1);
                Assert.Equal(1, control.Index);
                Assert.Equal(start.AddHours(6), control.Value);
                Assert.Equal(times.ToString(), control.Label);
                Assert.Equal(1, raised);

                control.GoLast();
                Assert.Equal(4, control.Index);
                Assert.Equal(2, raised);
                control.Go(3);   // past the end it stays on the last time
                Assert.Equal(4, control.Index);

                int before = raised;
                control.SetTime(start.AddHours(12));
                Assert.Equal(2, control.Index);
                Assert.Equal(0.5, control.GetTime(start), 6);
                Assert.True(raised > before);
                control.GoFirst();
                Assert.Equal(0, control.Index);
                Assert.Equal(start, control.Value);
            }
        }

        [Fact]
        public void TheBarFollowsTheTimeAndATypedTimeRaisesTimeScrollOnce()
        {
            var start = new DateTime(2020, 6, 1);
            var times = new TimeArray(null, new double[] { 0, 0.25, 0.5, 0.75, 1 }, start);
            using (var form = new Form())
            {
                var control = new TimeControl();
                form.Controls.Add(control);
                form.Show();
                Application.DoEvents();
                var bar = (HScrollBar)control.Items.OfType<ToolStripControlHost>().Select(h => h.Control).OfType<HScrollBar>().Single();

                // Opened at the last time, the bar is at its end; a step back moves it.
                control.SetTimeArray(form, times, 4);
                Assert.Equal(4, bar.Value);
                control.Go(-1);
                Assert.Equal(3, bar.Value);

                // A time typed in the box and Enter: the time, the bar and one TimeScroll.
                int raised = 0;
                control.TimeScroll += (s, e) => raised++;
                var box = control.Items.OfType<ToolStripTextBox>().Single();
                box.Text = "0.5";
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(box.TextBox, new object[] { new KeyEventArgs(Keys.Enter) });
                Assert.Equal(start.AddHours(12), control.Value);
                Assert.Equal(2, bar.Value);
                Assert.Equal(1, raised);
            }
        }
    }
}
