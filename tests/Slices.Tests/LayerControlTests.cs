using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVRALIX;
using Xunit;

namespace Slices.Tests
{
    public class LayerControlTests
    {
        // A left click in the list at (x, y), as the mouse gives it.
        static void Click(ListBox list, int x, int y)
        {
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        [Fact]
        public void ListsShowsAndHidesTheLayers()
        {
            var layers = new LayerManager(null);
            layers.AddLayer(new OverlayLayer(1) { Name = "Shoreline" });
            layers.AddLayer(new OverlayLayer(2) { Name = "Channels" });
            using (var form = new Form())
            {
                var control = new LayerControl();
                form.Controls.Add(control);
                form.Show();
                control.Layers = layers;
                Application.DoEvents();
                int redraws = 0;
                control.OnRedraw += sender => redraws++;

                var list = (ListBox)control.Controls.Find("lbxLayers", true)[0];
                // A new overlay goes on top of the older ones.
                Assert.Equal(new[] { "Channels", "Shoreline" }, list.Items.Cast<Layer>().Select(l => l.Name));

                // A click on the eye column of the second row hides that layer, a second click shows it.
                var row = list.GetItemRectangle(1);
                list.SelectedIndex = 1;
                Click(list, 5, row.Top + row.Height / 2);
                Assert.False(((Layer)layers[1]).IsVisible);
                Assert.True(((Layer)layers[0]).IsVisible);
                Click(list, 5, row.Top + row.Height / 2);
                Assert.True(((Layer)layers[1]).IsVisible);
                Assert.Equal(2, redraws);

                // The context menu turns all layers off and on.
                control.TurnAllLayersOff(null, EventArgs.Empty);
                Assert.All(layers.Layers.Cast<Layer>(), l => Assert.False(l.IsVisible));
                control.TurnAllLayersOn(null, EventArgs.Empty);
                Assert.All(layers.Layers.Cast<Layer>(), l => Assert.True(l.IsVisible));
            }
        }
    }
}
