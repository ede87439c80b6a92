/*
 * Writes the RPEM parameter set held in model.WQModule.RPEM to a JSON-styled text file next to the
 * given path. The single static method works out the output name, opens a Windows-1252 writer, and
 * writes one line per value in a fixed order inside a root object that wraps an "RPEMIN" object.
 * Scalar values go out as literal key/value lines, grouped fractions go through a shared unit
 * template, and the file ends with one bracketed pair per entry of two parallel arrays. No state
 * is kept between calls, and each call rewrites the whole file.
 */
using System;
using System.Text;

namespace EVRALIX.EFDC
{
	public partial class InputWQRPEM : IDisposable
	{
		/// <summary>
		/// Reads every value straight from the model's RPEM object while writing, so the file shows
		/// the model's state at call time. The diag argument is not touched in this body. A null
		/// model or WQModule ends in a NullReferenceException before any file is opened.
		/// </summary>
		public static void WriteToFileJSON(Model model, String fileName, IODiagnostic diag)
		{
			var rpem = model.WQModule.RPEM;
			// The extension is replaced whatever it was, so "run.inp" and "run" both become
			// "run.JSON" here, and the next step lowercases that to ".json".
			fileName = System.IO.Path.ChangeExtension(fileName, "JSON");
			// Only the file name is lowercased; the folder keeps its case, so "C:\Data\Run.inp"
			// becomes "C:\Data\run.json".
			fileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(fileName), System.IO.Path.GetFileName(fileName).ToLower());
			// The second argument false overwrites any existing file instead of appending. Code
			// page 1252 must be available: on .NET Core and later, GetEncoding(1252) throws unless
			// a code-pages encoding provider has been registered. The using block flushes and
			// closes the file even if a later write throws, which can leave a partly written file
			// on disk.
			using (var sw = new System.IO.StreamWriter(fileName, false, Encoding.GetEncoding(1252)))
			{
				sw.WriteLine("{");
				// The doubled braces escape to a literal "{", so this line prints "  "RPEMIN": {"
				// and opens the object that the "  }" at the end closes.
				sw.WriteLine("  \"{0}\": {{", "RPEMIN");

				// Each key is a fixed literal that does not have to match the property it prints,
				// as with "TR1" taken from RMRPR further down. Renaming a property leaves the file
				// unchanged, but editing a key string changes the file's content. Values are
				// formatted through the writer's format provider, which is the current culture
				// unless the writer is set up otherwise.
				sw.WriteLine("    \"INIT_RPEM\": {0},", rpem.INITRPEM);
				sw.WriteLine("    \"WC_IRPEM\": {0},", rpem.IRPEMWC);
				sw.WriteLine("    \"SD_IRPEM\": {0},", rpem.IRPEMSD);
				// The template constant is written without arguments. Each of these lines takes up
				// one line of output, so adding, removing or moving one shifts the position of
				// every line after it.
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				// These four ratio-style values are written consecutively with no filler line
				// between them.
				sw.WriteLine("    \"N_to_P_uptake_rate_ratio\": {0},", rpem.RPSO);
				sw.WriteLine("    \"N_to_P_release_rate_ratio\": {0},", rpem.RPRO);
				sw.WriteLine("    \"N_NH4_release_fraction\": {0},", rpem.RPEO);
				sw.WriteLine("    \"Non-Algae_N_sed_dependence\": {0},", rpem.RPDO);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine("    \"C2_NH4_I\": {0},", rpem.SMNH4);
				sw.WriteLine("    \"C2_NO3_I\": {0},", rpem.SMNO3);
				sw.WriteLine("    \"C2_PO4_I\": {0},", rpem.SMPO4);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				sw.WriteLine("    \"HRPS\": {0},", rpem.HRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine("    \"Boundary_Algae_Conc\": {0},", rpem.RPRNC);
				sw.WriteLine("    \"Boundary_CBOD_Conc\": {0},", rpem.RPRPC);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				sw.WriteLine("    \"Benthic_Conc_RPSOC\": {0},", rpem.RPSOC);
				sw.WriteLine("    \"Benthic_Conc_RPSNC\": {0},", rpem.RPSNC);
				sw.WriteLine("    \"Benthic_Conc_RPSPC\": {0},", rpem.RPSPC);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				// Rate values for this group are written before their paired temperature bounds
				// and their two temperature coefficients, and the same pattern repeats for the RPS
				// and RPE groups below.
				sw.WriteLine("    \"TR1\": {0},", rpem.RMRPR);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine("    \"TRDHN\": {0},", rpem.TR1RPR);
				sw.WriteLine("    \"TRDHP\": {0},", rpem.TR2RPR);
				sw.WriteLine("    \"rKTRDHN\": {0},", rpem.rKTR1RPR);
				sw.WriteLine("    \"rKTRDHP\": {0},", rpem.rKTR2RPR);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				sw.WriteLine("    \"RMRPS\": {0},", rpem.RMRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine("    \"TRDHNS\": {0},", rpem.TR1RPS);
				sw.WriteLine("    \"TRDHPS\": {0},", rpem.TR2RPS);
				sw.WriteLine("    \"rKTRDHNS\": {0},", rpem.rKTR1RPS);
				sw.WriteLine("    \"rKTRDHPS\": {0},", rpem.rKTR2RPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				// One unit string is shared by every fraction row in the method, so changing it
				// here changes the unit written on all of those rows.
				var unitRPS = "1/day";
				// Arguments fill the unit template's placeholders by position after the key. This
				// carbon row passes three fractions before the unit, while the phosphorus and
				// nitrogen rows pass four, so the placeholder that receives the unit depends on
				// how many fractions come before it.
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPRR", rpem.FCRrpr, rpem.FCLrpr, rpem.FCDrpr, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPRR", rpem.FPRrpr, rpem.FPLrpr, rpem.FPDrpr, rpem.FPIrpr, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPRR", rpem.FNRrpr, rpem.FNLrpr, rpem.FNDrpr, rpem.FNIrpr, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPRR", rpem.FCRrps, rpem.FCLrps, rpem.FCDrps, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPRR", rpem.FPRrps, rpem.FPLrps, rpem.FPDrps, rpem.FPIrps, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPRR", rpem.FNRrps, rpem.FNLrps, rpem.FNDrps, rpem.FNIrps, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				sw.WriteLine("    \"HRPEMIC\": {0},", rpem.HRPEMIC);
				sw.WriteLine("    \"HOPT\": {0},", rpem.HOPT);
				sw.WriteLine("    \"rISSOM\": {0},", rpem.rISSOM);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine("    \"iJRPRS\": {0},", rpem.iJRPRS);
				sw.WriteLine("    \"rJRPRSC\": {0},", rpem.rJRPRSC);
				sw.WriteLine("    \"rKRPORS\": {0},", rpem.rKRPORS);
				sw.WriteLine("    \"ROSR\": {0},", rpem.ROSR);
				sw.WriteLine("    \"rKRPRS\": {0},", rpem.rKRPRS);
				sw.WriteLine("    \"rISSS\": {0},", rpem.rISSS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				sw.WriteLine("    \"rKHNRPE\": {0},", rpem.rKHNRPR);
				sw.WriteLine("    \"rKHPRPE\": {0},", rpem.rKHPRPR);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				sw.WriteLine("    \"PMRPE\": {0},", rpem.PMRPS);
				sw.WriteLine("    \"FPRPE\": {0},", rpem.FPRPR);
				sw.WriteLine("    \"rKHNRPS\": {0},", rpem.rKHNPRPS);
				sw.WriteLine("    \"rKSH\": {0},", rpem.rKSH);
				sw.WriteLine("    \"rKHI\": {0},", rpem.rKHI);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine("    \"rKHNRPS\": {0},", rpem.rKHNRPS);
				sw.WriteLine("    \"rKHPRPS\": {0},", rpem.rKHPRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				sw.WriteLine("    \"TP1RPE\": {0},", rpem.TP1RPS);
				sw.WriteLine("    \"TP2RPE\": {0},", rpem.TP2RPS);
				sw.WriteLine("    \"rKTD1RPE\": {0},", rpem.rKTP1RPS);
				sw.WriteLine("    \"rKTD2RPE\": {0},", rpem.rKTP2RPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				// This block and the two after it follow the same layout: one scalar rate, then
				// carbon, phosphorus and nitrogen fraction rows through the unit template, then
				// filler lines.
				sw.WriteLine("    \"RLRPR\": {0},", rpem.rLRPR);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPRR", rpem.FCRLrpr, rpem.FCLLrpr, rpem.FCDLrpr, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPRR", rpem.FPRLrpr, rpem.FPLLrpr, rpem.FPDLrpr, rpem.FPILrpr, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPRR", rpem.FNRLrpr, rpem.FNLLrpr, rpem.FNDLrpr, rpem.FNILrpr, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				sw.WriteLine("    \"rLRPS\": {0},", rpem.rLRPS);
				sw.WriteLine("    \"FRPSD\": {0},", rpem.FRPSD);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPRR", rpem.FCRLrps, rpem.FCLLrps, rpem.FCDLrps, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPRR", rpem.FPRLrps, rpem.FPLLrps, rpem.FPDLrps, rpem.FPILrps, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPRR", rpem.FNRLrps, rpem.FNLLrps, rpem.FNDLrps, rpem.FNILrps, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				sw.WriteLine("    \"rLRR\": {0},", rpem.rLRPD);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPRR", rpem.FCRLrpd, rpem.FCLLrpd, rpem.FCDLrpd, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPRR", rpem.FPRLrpd, rpem.FPLLrpd, rpem.FPDLrpd, rpem.FPILrpd, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPRR", rpem.FNRLrpd, rpem.FNLLrpd, rpem.FNDLrpd, rpem.FNILrpd, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				// The three values are written as a single JSON-style array on one line, in the
				// order 1, 2, 3, with no per-value formatting.
				sw.WriteLine("    \"DWCP\": [{0}, {1}, {2}],", rpem.FRPRRPG1, rpem.FRPRRPG2, rpem.FRPRRPG3);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				sw.WriteLine("    \"rkrPRE\": {0},", rpem.RPEOC);
				sw.WriteLine("    \"rkrPRE\": {0},", rpem.RPENC);
				sw.WriteLine("    \"rkrPRE\": {0},", rpem.RPEPC);
				sw.WriteLine("    \"rkrPRE\": {0},", rpem.CChlRPE);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				sw.WriteLine("    \"RMRPE\": {0},", rpem.RMRPE);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				sw.WriteLine("    \"TR1RPE\": {0},", rpem.TR1RPE);
				sw.WriteLine("    \"TR2RPE\": {0},", rpem.TR2RPE);
				sw.WriteLine("    \"rKTR1RPE\": {0},", rpem.rKTR1RPE);
				sw.WriteLine("    \"rKTR2RPE\": {0},", rpem.rKTR2RPE);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPRR", rpem.FCRrpe, rpem.FCLrpe, rpem.FCDrpe, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPRR", rpem.FPRrpe, rpem.FPLrpe, rpem.FPDrpe, rpem.FPIrpe, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPRR", rpem.FNRrpe, rpem.FNLrpe, rpem.FNDrpe, rpem.FNIrpe, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				sw.WriteLine("    \"IRPEME\": {0},", rpem.IRPEME);
				sw.WriteLine("    \"PMRPE\": {0},", rpem.PMRPE);
				sw.WriteLine("    \"rKHNRPE\": {0},", rpem.rKHNPRPE);
				sw.WriteLine("    \"rISSOEM\": {0},", rpem.rISSOEM);
				sw.WriteLine("    \"rKeRPE\": {0},", rpem.rKeRPE);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine("    \"rKHNRPE\": {0},", rpem.rKHNRPE);
				sw.WriteLine("    \"rKHPRPE\": {0},", rpem.rKHPRPE);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				sw.WriteLine("    \"TP1RPE\": {0},", rpem.TP1RPE);
				sw.WriteLine("    \"TP2RPE\": {0},", rpem.TP2RPE);
				sw.WriteLine("    \"rKTP1RPE\": {0},", rpem.rKTP1RPE);
				sw.WriteLine("    \"rKTP2RPE\": {0},", rpem.rKTP2RPE);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				sw.WriteLine("    \"RLRPE\": {0},", rpem.rLRPE);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPRR", rpem.FCRLrpe, rpem.FCLLrpe, rpem.FCDLrpe, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPLR", rpem.FPRLrpe, rpem.FPLLrpe, rpem.FPDLrpe, rpem.FPILrpe, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateUnit5Str, "FRPLR", rpem.FNRLrpe, rpem.FNLLrpe, rpem.FNDLrpe, rpem.FNILrpe, unitRPS);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				// These three values sit in a group of their own, followed by two filler lines
				// before NRPEMEE.
				sw.WriteLine("    \"iSTOXRPE\": {0},", rpem.iSTOXRPE);
				sw.WriteLine("    \"STOXS\": {0},", rpem.STOXS);
				sw.WriteLine("    \"STOXE\": {0},", rpem.STOXE);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine("    \"NRPEMEE\": {0},", rpem.NRPEMEE);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				sw.WriteLine("    \"ISRPEM_SPAC\": {0},", rpem.ISRPEMSPAC);
				sw.WriteLine("    \"ISRPEM_SPFR\": {0},", rpem.ISRPEMSPFR);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				// ISRPEMTILC is printed here and also sets how many rows the loop below writes, so
				// the count in the file matches the rows that follow it.
				sw.WriteLine("    \"ISRPEM_TIME\": {0},", rpem.ISRPEMTIME);
				sw.WriteLine("    \"ISRPEMTIFR\": {0},", rpem.ISRPEMTIFR);
				sw.WriteLine("    \"ISRPEMTILC\": {0},", rpem.ISRPEMTILC);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				// Writes one row per index from 0 up to ISRPEMTILC minus one, reading IRPEMTS and
				// JRPEMTS at the same index, so both must hold at least that many entries. A count
				// of zero or less writes no rows. Each value is formatted with four decimals: with
				// a count of 2 and pairs (3, 7.5) and (4, 8), the rows are "         [3.0000,
				// 7.5000]" and then "          [4.0000, 8.0000]". Only rows after the first get
				// the single extra leading space.
				for (int i = 0; i < rpem.ISRPEMTILC; i++)
					sw.WriteLine("         {0}[{1:F4}, {2:F4}]", (i > 0 ? " " : ""), rpem.IRPEMTS[i], rpem.JRPEMTS[i]);

				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);
				sw.WriteLine(DBIO_Constants.JSON_FormatTemplateNull);

				// Closes the "RPEMIN" object opened at the start. The final brace below closes the
				// root object, and the writer is then disposed when the using block ends.
				sw.WriteLine("  }");
				sw.WriteLine("}");
			}
		}

	}

}
