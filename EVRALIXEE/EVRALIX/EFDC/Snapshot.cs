/*
 * Holds timing settings. Snapshot keeps a time, a Julian value, a duration and an interval. Subset
 * keeps the same four values plus a list of locations. Subset.UpdateSetting copies another subset
 * into this one, filling the list with new Location objects instead of sharing the source's
 * instances.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Newtonsoft.Json;

namespace EVRALIX.EFDC
{
    // individual snapshot
    public class Snapshot
    {
        private DateTime _time;
        private double _julian;
        private float _duration;
        private float _interval;

        public DateTime Time
        {
            get { return _time; }
            set { _time = value; }
        }

        public double Julian
        {
            get { return _julian; }
            set { _julian = value; }
        }

        public float Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        public float Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }
    }

    // Subset wide dimension settings
    public class Subset
    {
        private DateTime _time;
        private double _julian;
        private float _duration;
        private float _interval;
        public List<Location> Locations;

        public DateTime Time
        {
            get { return _time; }
            set { _time = value; }
        }

        public double Julian
        {
            get { return _julian; }
            set { _julian = value; }
        }

        public float Duration
        {
            get { return _duration; }
            set { _duration = value; }
        }

        public float Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }

        /// <summary>
        /// Clears this list first, then adds one new Location per source entry, each filled through
        /// its own UpdateSetting. Time and Julian are copied separately, and setting one never
        /// derives the other.
        /// </summary>
        public void UpdateSetting(Subset sub)
        {
            Time = sub.Time;
            Julian = sub.Julian;
            Duration = sub.Duration;
            Interval = sub.Interval;
            Locations.Clear();
            foreach (var loc in sub.Locations)
            {
                var _loc = new Location();
                _loc.UpdateSetting(loc);
                Locations.Add(_loc);
            }
        }

        /// <summary>
        /// Starts with an empty list so that UpdateSetting can clear and refill it.
        /// </summary>
        public Subset()
        {
            Locations = new List<Location>();
        }
    }

}
