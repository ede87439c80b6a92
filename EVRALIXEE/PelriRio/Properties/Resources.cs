using System.Drawing;

namespace PelriRio.Properties
{
    /// <summary>
    /// The licence forms' pictures. Missing art: each is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap Blank() { return new Bitmap(1, 1); }

        internal static Bitmap activation_horizontal_rev2 { get { return Blank(); } }
        internal static Bitmap activation_vertical_rev1_new1 { get { return Blank(); } }
        internal static Bitmap deactivation_horizontal_rev11 { get { return Blank(); } }
        internal static Bitmap deactivation_vertical_rev13 { get { return Blank(); } }
        internal static Bitmap dongle_removed_rev11 { get { return Blank(); } }
        internal static Bitmap term_conditions_horizontal_rev1 { get { return Blank(); } }
        internal static Bitmap remaining_vertical_rev11 { get { return Blank(); } }
    }
}
