using System;

namespace EVRALIX.EFDC
{
	/// <summary>
	/// Simulation clock. TREF is the reference period in seconds, and NTC counts reference periods.
	/// Length in days is NTC times TREF over 86400.
	/// </summary>
	public class Timing
	{
		#region Members

		/// <summary> Days </summary>
		public double Length { 
			get { return NTC * TREF / 86400d; }
			// Truncates to whole periods. Example: TREF 3600 and a value of 1.03 days gives
			// (int)24.72, so NTC is 24 and Length reads back as 1.0.
			set { NTC = (int)(value * 86400d / TREF); }
		}
		/// <summary> starting Julian day of simulation </summary>
		private DateTime m_dateBase;

		/// <summary> Number of time-steps to run </summary>
		public int NTC;

		/// <summary> Number of internal time-steps </summary>
		public int NTSPTC;

		/// <summary> Number of computational time-steps between time-of-day checks </summary>
		public int NLTC;

		/// <summary> Number of computational time-steps between dye clock check </summary>
		public int NTTC;

		/// <summary>Number of time-steps per processor for parallel processing</summary>
		public int NTCPP;

		/// <summary>Number of internal time-steps before balancing processors for parallel processing</summary>
		public int NTSTBC;

		/// <summary>Number of computational time steps between calls to the water quality module</summary>
		public int NTCNB;

		/// <summary>Number of internal time-steps for implicit update of bottom shear vertical shear stresses</summary>
		public int NTCVB;

		/// <summary>Number of consecutive internal timesteps to execute S1 when IS1PPF is flagged</summary>
		public int NTSMMT;

		/// <summary>Internal time-step at which to filter the free surface using ESP()</summary>
		public int NFLTMT;

		/// <summary>Number of steps to spin up dry cells as water cells</summary>
		public int NDRYSTP;

		/// <summary>Number of internal timesteps to ramp up low dissolved oxygen rates
		/// at the beginning of a simulation</summary>
		public int NRAMPUP;

		/// <summary>Number of timesteps in NRAMPUP</summary>
		public int NUPSTEP;

		/// <summary> Unit conversion of run clock to seconds </summary>
		public double TCON;

		/// <summary> Offset in days to begin </summary>
		public double TBEGIN;

		/// <summary> Reference time scale (seconds) </summary>
		public double TREF;

		/// <summary> Step increase factor</summary>
		public double DTSSFAC;

		/// <summary> Upper limit change in water vertical velocity</summary>
		public double DTSSDHDT;

		/// <summary> Upper limit for internal time step(s)</summary>
		public double DTMAX;

		/// <summary> Starting Julian date </summary>
		public string BASETIME;

		public double[][] TimeArrays;

		#endregion

		/// <summary>
		/// Several fields are assigned twice. The later assignments win, so NTC ends at 1 and
		/// BASETIME at "0".
		/// </summary>
		public Timing()
		{
			NTC = 3;
			NTSPTC = 24;
			NTCPP = 10;
			NTSTBC = 4;
			NFLTMT = 1;
			NRAMPUP = 1000;
			NUPSTEP = 2;
			TCON = 86400d;
			TREF = 86400d;
			DTSSDHDT = 0.3;
			DTMAX = 30.0;

			BASETIME = "2016 0.0";
			// The default base date is January 1 of the current year.
			m_dateBase = new DateTime(DateTime.Now.Year, 1, 1);
			NFLTMT = 1;
			TREF = 86400.0;
			TBEGIN = 0.0;
			NTC = 1;
			BASETIME = "0";
		}

		/// <summary> Set the duration </summary>
		public void SetDuration(DateTime timeBegin, DateTime timeEnd)
		{
			// TBEGIN is measured in TCON units from the base date, while NTC is measured in TREF
			// periods. Changing TCON or TREF after this call shifts the derived dates.
			TBEGIN = timeBegin.Subtract(m_dateBase).TotalSeconds / TCON;
			double length = timeEnd.Subtract(timeBegin).TotalSeconds;
			NTC = (int)(length / TREF);
		}

		public string BASEDATE
		{
			get { return m_dateBase.ToString(StringConstants.FormatDate); }
			// An unparsable value leaves m_dateBase at DateTime.MinValue, because TryParse writes
			// its default on failure.
			set { DateTime.TryParse(value, out m_dateBase); }
		}

		/// <summary> Simulation end time </summary>
		public double TEND { get { return TBEGIN * TCON / 86400d + Length; } }

		/// <summary> Internal time in seconds </summary>
		public double TimeStep { get { return TREF / NTSPTC; } }

		/// <summary> Dates that interpolated data in TimeArrays align to</summary>
		public DateTime DateBase
		{
			get { return m_dateBase; }
			set { m_dateBase = value; }
		}

		/// <summary> Time Begin </summary>
		public DateTime DateBegin { get { return m_dateBase.AddSeconds(TBEGIN * TCON); } }

		/// <summary> Time End </summary>
		public DateTime DateEnd { get { return m_dateBase.AddSeconds(TBEGIN * TCON + Length * 86400); } }

		/// <summary> Duration </summary>
		public string TimeSpan
		{
			get
			{
				return string.Format("{0}", (DateEnd.Subtract(DateBegin)));
			}
		}

		public string TimeUnits{
			get
			{
				// Exact double comparison, so only these literal periods map to a unit name.
				if (TREF == 604800) return "WEEKS";
				else if (TREF == 86400) return "DAYS";
				else if (TREF == 3600) return "HOURS";
				else if (TREF == 1800) return "HALVES";
				else if (TREF == 900) return "15-MIN";
				else if (TREF == 60) return "MINUTES";
				else if (TREF == 1) return "SECONDS";
				else return string.Format("UNRECOGNIZED: {0}", TREF);
			}
		}
	}
}
