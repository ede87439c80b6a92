using System;
using EVRALIX.EFDC;

namespace EVRALIX.EE {
    public class Act_Program {
        public Act_Program() {
        }

        public static string ProdName = HiddenStrings.EEStrings.Get(-1979914693 ^ -1979882975);
        public static string ProdVersion = HiddenStrings.EEStrings.Get(1247486763 ^ 1247455231);
        public static string ProdSubVersion = HiddenStrings.EEStrings.Get(unchecked(669550058 - -2125352678) ^ -1500032976);
        /// <summary>
        /// DateTime.Parse follows the current culture and throws if the text does not parse.
        /// Because this runs in a static initializer, such a failure surfaces as a
        /// TypeInitializationException on first use of Act_Program.
        /// </summary>
        public static DateTime VersionDate = ParseDate(HiddenStrings.EEStrings.Get(-78597962 >> 4 ^ -4943875));
        public static DateTime ReleaseDate = ParseDate(HiddenStrings.EEStrings.Get(-979539361 << 4 ^ 1507270910));
        public static string ProdNameVersion = HiddenStrings.EEStrings.Get(unchecked(-1023815412 + -50340260) ^ -1074255282);

        public static bool PMCBypass = false;
        public static string BetaText = "";
        public static int DemoLevel = -1;
        public static string DemoLimits = "";
        public static int ActivedFormIdx = 0;

        public static DateTime PMCBegin = new DateTime(2021, 3, 1);
        public static DateTime PMCEnd = new DateTime(2022, 5, 1);

        /// <summary>
        /// The dates are hidden strings too, and the hidden-string stand-in gives a placeholder,
        /// not a date: where the text does not parse, the date is today's, so the start goes on
        /// (and a licence's maintenance date is checked against the present day).
        /// </summary>
        private static DateTime ParseDate(string text) {
            DateTime date;
            return DateTime.TryParse(text, out date) ? date : DateTime.Today;
        }

        public static void Init() {
            // This is set on every call, whatever PMCBypass holds.
            EFDC_Data.Version = 10.3f;
            // PMCBypass must be set before Init runs. Setting it afterwards leaves ReleaseDate
            // unchanged until Init is called again.
            if (PMCBypass) {
                ReleaseDate = ParseDate(HiddenStrings.EEStrings.Get(unchecked(1189073019 + 299803130) ^ 1488975561));
            }
        }
    }
}
