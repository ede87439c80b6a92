/*
 * Stores the settings of a date-time axis: the format strings, which calendar units get ticks, the
 * major tick type, the tick frequency and a few label options. SetProperties copies a subset of
 * these settings from another axis. WriteIniFile and ReadIniFile store the same subset as prefixed
 * key=value lines and read it back.
 */
using System;
using System.Drawing.Design;

namespace EVRALIX
{
    [Serializable]
    public class DateAxis
    {
        private string m_FormatDateTime = StringConstants.FormatDate;
        private string m_TextFormatDateTime = StringConstants.FormatDate;

        /// <summary>
        /// Backs AutoFormat, which is on for a new axis but reads back as off when the saved key is
        /// missing.
        /// </summary>
        private bool m_auto_format = true;

        public bool YearlyTick;
        public bool MonthlyTick;
        public bool WeeklyTick;
        public bool DailyTick;
        public bool HourlyTick;
        public bool MinuteTick;
        public bool SecondTick;
        public bool ShowPosTickLabels;
        /// <summary>
        /// Neither TickValues nor LabelFormat, UserUnit or LabelSide is copied by SetProperties or
        /// written to the ini file.
        /// </summary>
        public DateTime[] TickValues;

        public string LabelFormat = "";
        public DateTickType TicksMajor = DateTickType.MonthTick;
        public int Frequency = 2;
        public float UserUnit = 1.0F;
        public int LabelSide = -1;

        public string FormatDateTime { get { return m_FormatDateTime; } set { m_FormatDateTime = value; } }

        public string TextFormatDateTime { get { return m_TextFormatDateTime; } set { m_TextFormatDateTime = value; } }

        public bool AutoFormat { get { return m_auto_format; } set { m_auto_format = value; } }

	    public DateAxis()
	    {
            Frequency = 2;
            FormatDateTime = StringConstants.FormatDate;
	    }


        /// <summary>
        /// Copies the format strings, frequency, tick flags, major tick type and auto-format flag.
        /// </summary>
        public void SetProperties(DateAxis axis)
        {
            m_FormatDateTime = axis.FormatDateTime;
            m_TextFormatDateTime = axis.TextFormatDateTime;
            Frequency = axis.Frequency;
            ShowPosTickLabels = axis.ShowPosTickLabels;
            SecondTick = axis.SecondTick;
            MinuteTick = axis.MinuteTick;
            HourlyTick = axis.HourlyTick;
            DailyTick = axis.DailyTick;
            WeeklyTick = axis.WeeklyTick;
            MonthlyTick = axis.MonthlyTick;
            YearlyTick = axis.YearlyTick;
            TicksMajor = axis.TicksMajor;
            m_auto_format = axis.AutoFormat;
        }

        /// <summary>
        /// TextFormatDateTime is not written, so after a reload it keeps whatever value it already
        /// had.
        /// </summary>
        public void WriteIniFile(System.IO.StreamWriter fo, string prefix)
        {
            fo.WriteLine(prefix + ".FormatDateTime={0}", m_FormatDateTime);
            fo.WriteLine(prefix + ".Frequency={0}", Frequency);
            fo.WriteLine(prefix + ".PosTickLabels={0}", ShowPosTickLabels);
            fo.WriteLine(prefix + ".SecondTick={0}", SecondTick);
            // Some key names are shortened (MinTick, HourTick, DayTick, WeekTick) and must match
            // the names used in ReadIniFile.
            fo.WriteLine(prefix + ".MinTick={0}", MinuteTick);
            fo.WriteLine(prefix + ".HourTick={0}", HourlyTick);
            fo.WriteLine(prefix + ".DayTick={0}", DailyTick);
            fo.WriteLine(prefix + ".MonthTick={0}", MonthlyTick);
            fo.WriteLine(prefix + ".YearTick={0}", YearlyTick);
            fo.WriteLine(prefix + ".WeekTick={0}", WeeklyTick);
            // The enum is stored as its integer value and cast back when it is read.
            fo.WriteLine(prefix + ".TicksMajor={0}", (int)TicksMajor);
            fo.WriteLine(prefix + ".AutoFormat={0}", AutoFormat);
        }

        public void ReadIniFile(IniFile fi, string section, string prefix)
        {
            // A missing format falls back to "G", not to the format a new DateAxis starts with.
            m_FormatDateTime = fi.ReadString(section, prefix + ".FormatDateTime", "G");
            Frequency = fi.ReadInteger(section, prefix + ".Frequency", 2);
            ShowPosTickLabels = fi.ReadBoolean(section, prefix + ".PosTickLabels", false);
            SecondTick = fi.ReadBoolean(section, prefix + ".SecondTick", false);
            MinuteTick = fi.ReadBoolean(section, prefix + ".MinTick", false);
            HourlyTick = fi.ReadBoolean(section, prefix + ".HourTick", false);
            DailyTick = fi.ReadBoolean(section, prefix + ".DayTick", false);
            WeeklyTick = fi.ReadBoolean(section, prefix + ".WeekTick", false);
            MonthlyTick = fi.ReadBoolean(section, prefix + ".MonthTick", false);
            YearlyTick = fi.ReadBoolean(section, prefix + ".YearTick", false);
            // A missing key gives 0, which is cast to DateTickType whatever member that value
            // turns out to be.
            TicksMajor = (DateTickType)fi.ReadInteger(section, prefix + ".TicksMajor", 0);
            m_auto_format = fi.ReadBoolean(section, prefix + ".AutoFormat", false);
        }
    }
}
