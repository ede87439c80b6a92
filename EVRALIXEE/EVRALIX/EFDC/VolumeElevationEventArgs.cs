/*
 * Carries a model together with arrays of water levels, volumes and areas to event handlers, and
 * exposes them through read-only properties.
 */
using System;

namespace EVRALIX.EFDC
{
    public class VolumeElevationEventArgs : EventArgs
    {
        protected Model m_model;
        protected float[] m_level;
        protected double[] m_volume;
        protected double[] m_area;

        public Model Model { get { return m_model; } }
        public float[] Level { get { return m_level; } }
        public double[] Volume { get { return m_volume; } }
        public double[] Area { get { return m_area; } }

        /// <summary>
        /// Only the array references are stored, so later changes made through the caller's arrays
        /// show through the properties.
        /// </summary>
        public VolumeElevationEventArgs(Model model, float[] levels, double[] volume, double[] area)
        {
            m_model = model;
            m_level = levels;
            m_volume = volume;
            m_area = area;
        }
    }
}
