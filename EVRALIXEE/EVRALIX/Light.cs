/*
 * Keeps one fixed-function OpenGL light, Light0, as shared static state and pushes it to the GL
 * whenever a setting changes. Each setter stores its value and then calls UpdateLight, which
 * uploads every parameter and enables lighting while LightOn is true, or disables Light0 and
 * lighting otherwise. Intensities are exchanged as percentages and stored as 0–1 gray levels. The
 * direction can be set as a vector or as azimuth and altitude in degrees, and read back either
 * way. Setters issue GL calls at once, so they need a current GL context.
 */
using System;
using OpenTK.Graphics.OpenGL;
using OpenTK;

namespace EVRALIX
{
    public class Light
    {
        protected static bool m_light_on;
        /// <summary>
        /// Homogeneous position with w = 0, which OpenGL treats as a directional light; the xyz
        /// part is the direction toward the light.
        /// </summary>
        protected static float[] m_position;
        protected static float[] m_global_ambient;
        protected static float[] m_ambient;
        protected static float[] m_diffuse;
        protected static float[] m_specular;

        static Light ()
        {
            m_light_on = false;
            m_position = new float[] {  1.0f, -1.0f,  10.0f, 0.0f };
            m_global_ambient = new float[] { 0.2f, 0.2f, 0.2f, 1.0f };
            m_ambient = new float[] { 0.0f, 0.0f, 0.0f, 1.0f };
            m_diffuse = new float[] { 1.0f, 1.0f, 1.0f, 1.0f };
            m_specular = new float[] { 1.0f, 1.0f, 1.0f, 1.0f };
        }

        public Light()
        {
        }

        public static bool LightOn
        {
            get { return m_light_on; }
            set
            {
                m_light_on = value;
                UpdateLight();
            }
        }

        /// <summary>
        /// The getter reports the red channel times 100. The setter writes value/100 into red,
        /// green and blue and leaves alpha at 1, so 20 becomes 0.2 gray. Ambient, Diffuse and
        /// Specular follow the same scheme.
        /// </summary>
        public static float GlobalAmbient
        {
            get { return 100.0f * m_global_ambient[0]; }
            set
            {
                float amb = 0.01f * value;

                for (int i = 0; i < 3; ++i)
                    m_global_ambient[i] = amb;

                UpdateLight();
            }
        }

        public static float Ambient
        {
            get { return 100.0f * m_ambient[0]; }
            set
            {
                float amb = 0.01f * value;

                for (int i = 0; i < 3; ++i)
                    m_ambient[i] = amb;

                UpdateLight();
            }
        }

        public static float Diffuse
        {
            get { return 100.0f * m_diffuse[0]; }
            set
            {
                float dif = 0.01f * value;

                for (int i = 0; i < 3; ++i)
                    m_diffuse[i] = dif;

                UpdateLight();
            }
        }

        public static float Specular
        {
            get { return 100.0f * m_specular[0]; }
            set
            {
                float spec = 0.01f * value;

                for (int i = 0; i < 3; ++i)
                    m_specular[i] = spec;

                UpdateLight();
            }
        }

        /// <summary>
        /// The setter replaces the array with a new one and forces w back to 0, so the light stays
        /// directional.
        /// </summary>
        public static OpenTK.Vector3 Position
        {
            get { return new OpenTK.Vector3(m_position[0], m_position[1], m_position[2]); }
            set
            {
                m_position = new float[] { value.X, value.Y, value.Z, 0.0f };
                UpdateLight();
            }
        }

        /// <summary>
        /// Compass-style angle in degrees, measured from +Y toward +X as 90 − atan2(y, x) and
        /// wrapped into [0, 360). The default (1, −1, 10) gives atan2 = −45°, so the result is 135.
        /// </summary>
        public static float Azimuth
        {
            get
            {
                OpenTK.Vector3 pos = new OpenTK.Vector3(m_position[0], m_position[1], m_position[2]);
                float azimuth = (float)(90.0 - Math.Atan2(pos.Y, pos.X) * 180.0 / Math.PI);
                while (azimuth < 0.0f) azimuth += 360.0f;
                if (Single.IsNaN(azimuth)) azimuth = 0.0f;
                return azimuth;
            }
        }

        /// <summary>
        /// Elevation above the XY plane in degrees, computed as asin(z/|pos|). A zero-length
        /// position yields NaN, which is reported as 0.
        /// </summary>
        public static float Altitude
        {
            get
            {
                OpenTK.Vector3 pos = new OpenTK.Vector3(m_position[0], m_position[1], m_position[2]);
                float attitude = (float)(Math.Asin(pos.Z / pos.Length) * 180.0 / Math.PI);
                while (attitude < -90.0f) attitude += 360.0f;
                if (Single.IsNaN(attitude)) attitude = 0.0f;
                return attitude;
            }
        }

        /// <summary>
        /// OpenGL transforms the light position by the modelview matrix that is current at this
        /// call, so the resulting direction depends on which matrix is loaded when a setter runs.
        /// </summary>
        private static void UpdateLight()
        {
            if (m_light_on)
            {
                GL.LightModel(LightModelParameter.LightModelAmbient, m_global_ambient);
                GL.Light(LightName.Light0, LightParameter.Position, m_position);
                GL.Light(LightName.Light0, LightParameter.Ambient, m_ambient);
                GL.Light(LightName.Light0, LightParameter.Diffuse, m_diffuse);
                GL.Light(LightName.Light0, LightParameter.Specular, m_specular);
                GL.Enable(EnableCap.Light0);
                GL.Enable(EnableCap.Lighting);
            }
            else
            {
                GL.Disable(EnableCap.Light0);
                GL.Disable(EnableCap.Lighting);
            }
        }

        /// <summary>
        /// Writes a unit vector into the existing array in place and keeps w; it inverts Azimuth
        /// and Altitude, so azimuth 90 and altitude 0 give (1, 0, 0).
        /// </summary>
        public static void SetPosition(float azimuth, float altitude)
        { // angles given in degrees
            float rho = 1.0f;
            double altit_radians = Math.PI / 180.0 * altitude;
            double rxy = rho * Math.Cos(altit_radians);
            m_position[2] = (float)(rho * Math.Sin(altit_radians));

            double az_radians = Math.PI / 180.0 * (90.0 - azimuth);  // (90.0 - azimuth) accounts for difference in conventional behavior and physical behavior with regard to azimutal angle
            m_position[1] = (float)(rxy * Math.Sin(az_radians));
            m_position[0] = (float)(rxy * Math.Cos(az_radians));

            UpdateLight();
        }
    }
}
