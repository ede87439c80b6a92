using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace EVRALIX
{
    /// <summary>
    /// The times a view steps through (the model's output times) and the current one, with how
    /// they are shown: as dates in a format, or as Julian days from the base date with a number of
    /// decimals. Setting the current time raises OnTimeChanged with the control that set it.
    /// </summary>
    public class TimeArray
    {
        protected DateTime[] m_times;
        protected int m_index;

        public object Parent;
        public object Control;
        public DateTime BaseDate;
        public bool IsJulian;
        /// <summary>Animation steps slide through every time (true) or jump by the snapshot skip.</summary>
        public bool IsTimeWS;
        public string Format = "yyyy-MM-dd HH:mm";
        public int Precision = 4;
        /// <summary>How far (hours) a time may be from a listed one and still be taken as it.</summary>
        public double Tolerance = 0.5;
        /// <summary>Seconds between the frames of an animation.</summary>
        public double FrameDelay = 0.1;
        public int SnapshotSkip = 1;

        /// <summary>Raised when the current time changes; the sender is the control that changed it.</summary>
        public event EventHandler OnTimeChanged;
        /// <summary>Raised by Reload, for the owner to scan its times again.</summary>
        public event EventHandler ReScanTimes;

        public TimeArray(object parent)
        {
            Parent = parent;
        }

        public TimeArray(object parent, DateTime[] times) : this(parent)
        {
            SetTimes(times);
        }

        public TimeArray(object parent, double[] days, DateTime baseDate) : this(parent)
        {
            BaseDate = baseDate;
            SetTimes(days, baseDate);
        }

        public DateTime[] Times
        {
            get { return m_times; }
            set { SetTimes(value); }
        }

        public int Length { get { return m_times == null ? 0 : m_times.Length; } }

        public int Index { get { return m_index; } }

        public DateTime Value { get { return Length > 0 ? m_times[m_index] : BaseDate; } }

        public void SetTimes(DateTime[] times)
        {
            m_times = times;
            m_index = Length == 0 ? 0 : Math.Min(m_index, Length - 1);
        }

        /// <summary>Times given in days from a base date; none clears the list.</summary>
        public void SetTimes(double[] days, DateTime baseDate)
        {
            SetTimes(days?.Select(d => baseDate.AddDays(d)).ToArray());
        }

        /// <summary>Adds times given in days from a base date to the list, each time once, in order.</summary>
        public void MergeTimes(double[] days, DateTime baseDate)
        {
            if (days == null) return;
            var all = new SortedSet<DateTime>(m_times ?? new DateTime[0]);
            foreach (double d in days) all.Add(baseDate.AddDays(d));
            SetTimes(all.ToArray());
        }

        public void Reset()
        {
            m_times = null;
            m_index = 0;
        }

        public void Reload()
        {
            ReScanTimes?.Invoke(this, EventArgs.Empty);
        }

        public void SetTimeIndex(int index, object sender)
        {
            if (Length == 0) return;
            m_index = Math.Max(0, Math.Min(index, Length - 1));
            OnTimeChanged?.Invoke(sender, EventArgs.Empty);
        }

        /// <summary>Makes the listed time nearest to the given one current, and returns its index.</summary>
        public int SetTimeValue(DateTime time, object sender)
        {
            if (Length == 0) return 0;
            int best = 0;
            for (int i = 1; i < m_times.Length; i++)
                if (Math.Abs((m_times[i] - time).TotalHours) < Math.Abs((m_times[best] - time).TotalHours)) best = i;
            SetTimeIndex(best, sender);
            return best;
        }

        /// <summary>The times in days from the given base date.</summary>
        public double[] GetTimes(DateTime baseDate)
        {
            return m_times?.Select(t => (t - baseDate).TotalDays).ToArray();
        }

        /// <summary>A time (the current one for index -1) in days from the given base date.</summary>
        public double GetTime(DateTime baseDate, int index = -1)
        {
            if (Length == 0) return 0;
            DateTime t = index >= 0 && index < Length ? m_times[index] : Value;
            return (t - baseDate).TotalDays;
        }

        public string GetTimeString(int index)
        {
            if (Length == 0) return "";
            return Show(m_times[Math.Max(0, Math.Min(index, Length - 1))]);
        }

        string Show(DateTime t)
        {
            if (IsJulian) return (t - BaseDate).TotalDays.ToString("F" + Math.Max(0, Precision), CultureInfo.InvariantCulture);
            return string.IsNullOrEmpty(Format) ? t.ToString(CultureInfo.InvariantCulture) : t.ToString(Format, CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return Length == 0 ? "" : Show(Value);
        }

        /// <summary>The current time as plain text: days from the base date for Julian times, else the date.</summary>
        public string ToStringNoFormat()
        {
            if (Length == 0) return "";
            return IsJulian ? (Value - BaseDate).TotalDays.ToString(CultureInfo.InvariantCulture) : Value.ToString(CultureInfo.InvariantCulture);
        }

        public void WriteIniFile(StreamWriter fo, string prefix)
        {
            fo.WriteLine("{0}IsJulian={1}", prefix, IsJulian);
            fo.WriteLine("{0}IsTimeWS={1}", prefix, IsTimeWS);
            fo.WriteLine("{0}Format={1}", prefix, Format);
            fo.WriteLine("{0}Precision={1}", prefix, Precision);
            fo.WriteLine("{0}Tolerance={1}", prefix, Tolerance.ToString(CultureInfo.InvariantCulture));
            fo.WriteLine("{0}FrameDelay={1}", prefix, FrameDelay.ToString(CultureInfo.InvariantCulture));
            fo.WriteLine("{0}SnapshotSkip={1}", prefix, SnapshotSkip);
        }

        public void ReadIniFile(IniFile fi, string section, string prefix = "")
        {
            IsJulian = fi.ReadBoolean(section, prefix + "IsJulian", IsJulian);
            IsTimeWS = fi.ReadBoolean(section, prefix + "IsTimeWS", IsTimeWS);
            Format = fi.ReadString(section, prefix + "Format", Format);
            Precision = fi.ReadInteger(section, prefix + "Precision", Precision);
            Tolerance = fi.ReadFloat(section, prefix + "Tolerance", Tolerance);
            FrameDelay = fi.ReadFloat(section, prefix + "FrameDelay", FrameDelay);
            SnapshotSkip = Math.Max(1, fi.ReadInteger(section, prefix + "SnapshotSkip", SnapshotSkip));
        }
    }
}
