/*
 * Holds the propeller-wash zone and efflux multipliers, each defaulting in the constructor.
 */
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Graphics.OpenGL;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace EVRALIX.EFDC
{
    public class PropWashParameters
    {
        public float efflux_zone_mult;                  //0.35
        public float flow_est_zone1_mult;                 //x3.5
        public float flow_est_zone2_mult;                 //x14
        public float efflux_mag_mult;                //x3/4

        /// <summary>
        /// Defaults are 0.35, 3.5, 14 and 0.75, matching the field comments.
        /// </summary>
        public PropWashParameters()
        {
            efflux_zone_mult = 0.35f;
            flow_est_zone1_mult = 3.5f;
            flow_est_zone2_mult = 14f;
            efflux_mag_mult = 0.75f;
        }
    }
}
