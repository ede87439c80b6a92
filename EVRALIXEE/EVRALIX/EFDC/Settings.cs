/*
 * Turns numeric precisions into fixed-point format strings for written values, and loads, caches
 * and saves an "EfdcConfig" section in the executable's configuration file. Settings keeps static
 * digit counts, so each format string is rebuilt from the current counts on every read.
 * EfdcConfigSection reads or creates its section once and remembers the file path, which Save
 * reuses. ValueFormat nests under that section with time, length and height format strings.
 * SettingFormInfo only holds three flags.
 */
using System.Configuration;

namespace EVRALIX.EFDC
{
    public class Settings
    {
        public static int TimePrec = 4;
        /// <summary>The field separator of the restart files' lines.</summary>
        public static string FieldSeparator = ",";

        public static int HeightPrec = 3;

        public static int LengthPrec = 3;
        public static int ValueLength = 8;

        /// <summary>
        /// With TimePrec 4 this yields "F4", so 1.5 formats as "1.5000"; changing TimePrec changes
        /// every later format.
        /// </summary>
        public static string TimeFormat => "F" + TimePrec;
        public static string HeightFormat => "F" + HeightPrec;
        /// <summary>Format of roughness heights, three digits finer than the other heights.</summary>
        public static string HeightFormat2 => "F" + (HeightPrec + 3);
        public static string LengthFormat => "F" + LengthPrec;

        /// <summary>
        /// No format provider is passed, so the decimal separator follows the current culture.
        /// </summary>
        public static string FormatTime(double value) => value.ToString(TimeFormat);
        public static string FormatHeight(double value) => value.ToString(HeightFormat);
        public static string FormatLength(double value) => value.ToString(LengthFormat);
    }

    public class ValueFormat : ConfigurationSection
    {
        [ConfigurationProperty("time", DefaultValue = "F6", IsRequired = false)]
        public string Time
        {
            get => (string)base["time"];
            set => base["time"] = value;
        }

        [ConfigurationProperty("length", DefaultValue = "F3", IsRequired = false)]
        public string Length
        {
            get => (string)base["length"];
            set => base["length"] = value;
        }

        [ConfigurationProperty("height", DefaultValue = "F3", IsRequired = false)]
        public string Height
        {
            get => (string)base["height"];
            set => base["height"] = value;
        }
    }

    public class EfdcConfigSection : ConfigurationSection
    {
        #region Properties
        /// <summary>
        /// A separate instance that is never attached to a file, so it keeps the declared defaults.
        /// </summary>
        private static readonly EfdcConfigSection defaultSection = new EfdcConfigSection();
        private static EfdcConfigSection currentSection;
        private static string configPath;

        private EfdcConfigSection()
        {
        }

        public static EfdcConfigSection Open()
        {
            return Open(System.Reflection.Assembly.GetEntryAssembly().Location);
        }

        public static EfdcConfigSection Open(string path)
        {
            // Only the first call reads the file; later calls return the cached section whatever
            // path they pass.
            if (currentSection == null)
            {
                // A path such as "app.dll" becomes "app" before the configuration is opened.
                if (path.EndsWith(".dll", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    configPath = path.Remove(path.Length - ".dll".Length);
                }
                else
                {
                    configPath = path;
                }
                System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(configPath);
                // When the file lacks the section, a new one holding default values is added and
                // saved, so later opens find it.
                if (config.Sections["EfdcConfig"] == null)
                {
                    currentSection = new EfdcConfigSection();
                    config.Sections.Add("EfdcConfig", currentSection);
                    config.Save(System.Configuration.ConfigurationSaveMode.Modified);
                }
                else
                {
                    currentSection = (EfdcConfigSection)config.Sections["EfdcConfig"];
                }
            }
            return currentSection;
        }

        public EfdcConfigSection Copy()
        {
            EfdcConfigSection result = new EfdcConfigSection();
            // Full save mode writes every property, defaults included, so the deserialized result
            // is an independent section with the same values.
            System.Xml.XmlReader reader = new System.Xml.XmlTextReader(new System.IO.StringReader(SerializeSection(this, "EfdcConfig", System.Configuration.ConfigurationSaveMode.Full)));
            result.DeserializeSection(reader);
            return result;
        }

        public void Save()
        {
            // Reopens the file at the path recorded by Open, so Open must have run first; a Copy
            // instance is not attached to any file, so its values are moved onto the file's own
            // section.
            System.Configuration.Configuration config = System.Configuration.ConfigurationManager.OpenExeConfiguration(configPath);
            EfdcConfigSection current = (EfdcConfigSection)config.Sections["EfdcConfig"];
            current.Version = Version;
            current.Precision = Precision;
            config.Save(System.Configuration.ConfigurationSaveMode.Modified);
        }

        public static EfdcConfigSection Default => defaultSection;
        [ConfigurationProperty("version", DefaultValue = "1.0.0")]
        public string Version
        {
            get => (string)base["version"];
            set => base["version"] = value;
        }

        /// <summary>
        /// With no default given, reading this yields a ValueFormat whose strings fall back to
        /// "F6", "F3" and "F3".
        /// </summary>
        [ConfigurationProperty("precision")]
        public ValueFormat Precision
        {
            get => (ValueFormat)base["precision"];
            set => base["precision"] = value;
        }
        #endregion //Properties
    }

    public class SettingFormInfo
    {
        #region Properties
        private bool resetOutput;
        private bool linkToEE;
        private bool velVech;

        public bool ResetOutput { get => resetOutput; set => resetOutput = value; }
        public bool VelVech { get => velVech; set => velVech = value; }
        public bool LinkToEE { get => linkToEE; set => linkToEE = value; }
        #endregion //Properties
    }
}
