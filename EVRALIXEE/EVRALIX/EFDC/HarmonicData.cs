/*
 * Produces the fixed text header for the harmonic boundary input file, choosing between two
 * layouts by the requested input format and filling a StringWriter line by line before returning
 * its text.
 */
namespace EVRALIX.EFDC
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	/// <summary>
	/// Class to support HARMONICDATA.INP .
	/// </summary>
    public class HarmonicData : EFDC_Data
    {
		/// <summary>
		/// Generate proper Harmonic data header.
		/// </summary>
		/// <param name="model">Target model state.</param>
		/// <returns>File Header.</returns>
		public static string FileHeader(Model model, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			// The StringWriter gathers every line in memory, and its text is read at the end
			// before the using block disposes it.
			using (StringWriter sw = new StringWriter())
			{
				// EEMS85 gets a tab-separated layout with a boundary definition and six fixed
				// rows. Every other format value, including the EEMS10 default, falls to the
				// commented layout below.
				if (fileFormat == Constants.InputFormat.EEMS85)
				{
					// Title and version are concatenated directly after the "TS" tag with no
					// separator between them.
					sw.WriteLine("$EEMSDAT TS" + model.ProjectTitle + EFDC_Data.Version.ToString());

					sw.WriteLine("$NOTE North American Vertical Datum of 1988 (NAVD88) Units: Ft, datum is above MSL");
					sw.WriteLine("CELL-WITHDRAWL-LOCS	CELLI-5	CELLJ-10");
					sw.WriteLine("INTSER	INTP	TIMSCALE	TIMOFF	VSCALE	VOFF	INFO");
					sw.WriteLine("1	1	0.001	0	0.000305	0	BOUNDARY"); //// Convert to meters, then to EFDC units
					sw.WriteLine("1	1	3600000	0	1	0	exampleBND");
					sw.WriteLine("1	0.000305	.0214	0	11.6444	0  ");
					sw.WriteLine("1	0.000305	.0501	0	24.1333	0");
					sw.WriteLine("1	0.000305	.0808	0	26.9389	0");
					sw.WriteLine("1	0.000305	.0984	0	27.8444	0");
					sw.WriteLine("1	0.000305	.1962	0	18.3111	0");
					sw.WriteLine("1	0.000305	1	0	0	0");
				}
				else
				{
					// This composite format string references only argument index 1, so the
					// version is written with the custom pattern "1.2" and the file name argument
					// does not appear in the output.
					sw.WriteLine("$EEMSDAT TS {1:1.2}", "HARMONICDATA.INP", EFDC_Data.Version);
					sw.WriteLine("$Model " + model.ProjectTitle);
					sw.WriteLine("$NOTE Ft North America Vertical Datum 88, MSL");
					sw.WriteLine("$INTSER: Interpolation flag between time series values: 0-Step function ,1-Linear");
					sw.WriteLine("$INTP: Interpolation flag within a time series value: 0-Step function ,1-Linear");
					sw.WriteLine("$TIMSCALE: Use 3600 if input data are hours after origin and TunitD is seconds  ");
					sw.WriteLine("$VSCALE: Use 1.0 if your data are in the same units EFDC uses");
					sw.WriteLine("$Series name, 1st line, max 1024 length");
					sw.WriteLine("$  --- For 1st line: FORMAT (4i5,2f10.1,f10.4,i5,5a10) ");
					sw.WriteLine("$INTSER   INTP VTYPE RowCnt TimeScale  TimeOffset    VScale      VOff   MISC  Series Name (ex WSELx-y.dat) ");
					sw.WriteLine("$Key: x-Sequence#,y=Segment#=Water Body #, Must resolve in the WB-File");
					sw.WriteLine("$Next lines - time-series OR for RTYPE=21 (Harmonics Series (Sea Surface Height z0 Amplitude,InfExpon>0,TmiHar,Phase, Sea Surface Height z0 Amplitude,InfExpon>0,TmiHar,Phase,ETC)");
					// This example series line and the row of values after it, ending in -99, are
					// fixed text; nothing from the model goes into them.
					sw.WriteLine("1  1  21  6   3600  0  1.0  -99");
					sw.WriteLine("0.0214  11.644444 0.0501  24.133333  0.0808  26.938889  0.0984  27.844444  0.1962  18.311111  -99");
				}

				return sw.ToString();
			}
		}
				
		/// <summary>Sets the file name of the EFDC HARMONICDATA.INP file.</summary>
		/// <param name="model">Target model.</param>
		/// <param name="data">HarmonicDataSeries object.</param>
		/// <param name="strWorkPath">Working directory and file name to write to.</param>
		/// <param name="diag">IO diagnostic.</param>
		/// <param name="fileFormat">File format to be used when writing.</param>
		public static void WriteToFile80(Model model, List<HarmonicDataSeries> data, string strWorkPath, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
		{
			m_filename = "HARMONICDATA.INP";
		}
    }
}
