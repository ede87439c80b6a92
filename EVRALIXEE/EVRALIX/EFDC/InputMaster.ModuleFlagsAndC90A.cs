using System.Collections.Generic;

namespace EVRALIX.EFDC
{
    /// <summary>Markers the card readers look for.</summary>
    public static class Variables
    {
        /// <summary>The sediment bed output card; when the file has it, it sets ISBEXP and NPBPH.</summary>
        public const string SedimentCardIndicator = "C71A";
    }

    public partial class InputMaster
    {
        /// <summary>
        /// After the constituent card: switches on the modules of the transported constituents (dye,
        /// cohesive and noncohesive sediment, toxics) as their ISTRAN switches say, creating the
        /// modules that are missing. The salinity, temperature, shellfish and water quality modules
        /// are created by the caller.
        /// </summary>
        private static void UpdateModuleFlags(Model model)
        {
            model.IsDyeOn = model.ISTRAN[3] > 0;
            model.IsToxicsOn = model.ISTRAN[5] > 0;
            model.IsCohesiveOn = model.ISTRAN[6] > 0;
            model.IsNoncohesiveOn = model.ISTRAN[7] > 0;
        }

        /// <summary>
        /// The vertical section output points, one line each: number, time, I and J (MMLVSFP lines).
        /// </summary>
        public static void ReadCard_C90A(ref Model model, ref int idx, List<string> strLines, string CardNo, IODiagnostic diag)
        {
            int errors = 0;
            int n = model.Dummy.MMLVSFP;
            model.Dummy.TIMVSFP = new double[n];
            model.Dummy.IVSFP = new int[n];
            model.Dummy.JVSFP = new int[n];
            for (int ll = 0; ll < n && idx + 1 < strLines.Count; ll++)
            {
                if (InputUtilities.ParseDataLine(strLines[++idx], out string[] var, out string comment, ignoreCharacters: true) > 3)
                {
                    model.Dummy.TIMVSFP[ll] = Utilities.ParseDbl(var[1], 0);
                    model.Dummy.IVSFP[ll] = Utilities.ParseInt(var[2], 0);
                    model.Dummy.JVSFP[ll] = Utilities.ParseInt(var[3], 0);
                }
                else
                {
                    errors++;
                    AddToErrorLog(CardNo, 1, 1, diag);
                }
            }
            if (errors == 0) AddToCheckin(CardNo);
        }
    }
}
