/*
 * Holds application-wide settings in static fields, seeds them with defaults in the static
 * constructor, and loads or saves them in EE_Explorer.INI under the common documents folder.
 * ReadFromFile overrides the defaults only for the sections and keys it finds, so a missing file
 * leaves every default in place. WriteToFile saves through IniFile key by key, while
 * WriteTofile_StreamWriter rewrites the whole file as plain UTF-16 text. On load, the recent model
 * list is filtered so that only folders that still hold a model input file survive.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
namespace EVRALIX.EE
{
    /// <summary>
    /// Recently opened model folders; MaxHistory bounds how many ModelN keys ReadFromFile looks at
    /// and defaults to 30.
    /// </summary>
    public class RecentModels
    {
        public Int32 MaxHistory;
        public List<string> Models;

        public RecentModels()
        {
            MaxHistory = 30;
            Models = new List<string>();
        }
    }

    public static class EE_Settings
    {
        #region Data Members
            public static string PublicPath;
            public static string[] Company;
            public static bool UseLogo;
            public static double LogoWidth;
            public static DateAxis DefaultDateAxis;
            public static RecentModels RecentModels;
            public static string LayoutSettingsFile;
        #endregion

        /// <summary>
        /// The static constructor runs before any member is first used, so these defaults are what
        /// the program sees until ReadFromFile replaces them.
        /// </summary>
        static EE_Settings()
        {
            // The settings folder is the shared documents folder with EVRALIX and EE_Explorer
            // appended; both writers create it when missing.
            PublicPath = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonDocuments), "EVRALIX", "EE_Explorer");
            // Exactly four lines are expected, because ReadFromFile and both writers index Company
            // from 0 to 3.
            Company = new string[4]{ "Example Modeling Group, LLC", "100 Example Road", "Suite 100", "Springfield, ST 00000" };
            UseLogo = true;
            LogoWidth = 0.5;
            DefaultDateAxis = new DateAxis();
            RecentModels = new RecentModels();
        }

        public static void ReadFromFile()
        {
            string fileName = Path.Combine(PublicPath, "EE_Explorer.INI");
            // When there is no settings file yet, for example on a first run, the constructor
            // defaults simply stay.
            if (!File.Exists(fileName)) return;

            string section;
            string path = "";
            using (IniFile inifile = new IniFile(fileName))
            {
                section = "Administrator";
                // The four company lines are read only when the Administrator section holds more
                // than four keys, and otherwise the defaults stay. UseLogo and LogoWidth are read
                // either way, falling back to true and 0.5.
                if (inifile.ReadSection(section).Count > 4)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        Company[i] = inifile.ReadString(section, String.Format("Line_{0}", i + 1), "");
                    }
                }
                UseLogo = inifile.ReadBoolean(section, "UseLogo", true);
                LogoWidth = inifile.ReadFloat(section, "LogoWidth", 0.5);

                section = "DefaultDateAxis";
                // An absent section leaves DefaultDateAxis as constructed; once the section
                // exists, any missing tick key reads as false.
                if (inifile.ReadSection(section).Count > 0)
                {
                    DefaultDateAxis.YearlyTick = inifile.ReadBoolean(section, "YearlyTick", false);
                    DefaultDateAxis.MonthlyTick = inifile.ReadBoolean(section, "MonthlyTick", false);
                    DefaultDateAxis.WeeklyTick = inifile.ReadBoolean(section, "WeeklyTick", false);
                    DefaultDateAxis.DailyTick = inifile.ReadBoolean(section, "DailyTick", false);
                    DefaultDateAxis.HourlyTick = inifile.ReadBoolean(section, "HourlyTick", false);
                    DefaultDateAxis.MinuteTick = inifile.ReadBoolean(section, "MinuteTick", false);
                    DefaultDateAxis.SecondTick = inifile.ReadBoolean(section, "SecondTick", false);
                }

                section = "Recent Files";
                if (inifile.ReadSection(section).Count > 0)
                {
                    RecentModels.MaxHistory = inifile.ReadInteger(section, "MaxHistory", 30);
                    // A stored MaxHistory of 0 would read no entries at all, so it is reset to the
                    // default of 30.
                    if (RecentModels.MaxHistory == 0) RecentModels.MaxHistory = 30;

                    List<string> roots = new List<string>();
                    List<string> Models = new List<string>();
                    // Keys Model1 to ModelN are read in order, and blank values and repeats of an
                    // earlier path are skipped, so Model1=A, Model2=A, Model3=B yields A, B. Each
                    // distinct path root is collected alongside.
                    for (int i = 1; i <= RecentModels.MaxHistory; i++)
                    {
                        path = inifile.ReadString(section, String.Format("Model{0}", i.ToString()), "");
                        if (!string.IsNullOrEmpty(path)
                            && Models.IndexOf(path) == -1)
                        {
                            //Do not confirm whether model file and directory exists here
                            Models.Add(path);
                            string root = Path.GetPathRoot(path);
                            if (!roots.Contains(root)) roots.Add(root);
                        }
                    }
                    // Directory.Exists is asked once per distinct root rather than once per model,
                    // so a drive that is not present costs one check and drops every model on it.
                    List<string> roots2 = new List<string>();
                    foreach (string root in roots)
                    {
                        if (Directory.Exists(root))roots2.Add(root);
                    }

                    // The in-memory list is replaced only when the Recent Files section exists;
                    // without that section the list keeps whatever it held before.
                    RecentModels.Models.Clear();
                    foreach (string path2 in Models)
                    {
                        string r = Path.GetPathRoot(path2);
                        if (roots2.Contains(r))
                        {
                            // A model is kept only if its folder holds the master input file, the
                            // file the open dialog asks for (nothing writes an EE_Input_File.npt).
                            if (File.Exists(Path.Combine(path2, "EFDC.INP")))
                                RecentModels.Models.Add(path2);
                        }
                    }
                }
            }
        }
        public static void WriteToFile()
        {
            if (!Directory.Exists(PublicPath))
            {
                Directory.CreateDirectory(PublicPath);
            }

            string section;
            using (IniFile inifile = new IniFile(Path.Combine(PublicPath, "EE_Explorer.INI")))
            {
                section = "Administrator";
                // Writes keys Line_1 to Line_4 from Company, the same keys ReadFromFile reads
                // back.
                for (int i = 0; i < 4; i++) inifile.WriteString(section, String.Format("Line_{0}", i + 1), Company[i]);
                inifile.WriteBoolean(section, "UseLogo", UseLogo);
                inifile.WriteFloat(section, "LogoWidth", LogoWidth);

                section = "DefaultDateAxis";
                inifile.WriteBoolean(section, "YearlyTick", DefaultDateAxis.YearlyTick);
                inifile.WriteBoolean(section, "MonthlyTick", DefaultDateAxis.MonthlyTick);
                inifile.WriteBoolean(section, "WeeklyTick", DefaultDateAxis.WeeklyTick);
                inifile.WriteBoolean(section, "DailyTick", DefaultDateAxis.DailyTick);
                inifile.WriteBoolean(section, "HourlyTick", DefaultDateAxis.HourlyTick);
                inifile.WriteBoolean(section, "MinuteTick", DefaultDateAxis.MinuteTick);
                inifile.WriteBoolean(section, "SecondTick", DefaultDateAxis.SecondTick);

                section = "Recent Files";
                inifile.WriteInteger(section, "MaxHistory", RecentModels.MaxHistory);
                // Models are written as Model1, Model2 and so on in list order, so the next
                // ReadFromFile restores the same order.
                for (int i = 0; i < RecentModels.Models.Count; i++)
                    inifile.WriteString(section, String.Format("Model{0}", i + 1), RecentModels.Models[i]);
            }
        }

        public static void WriteTofile_StreamWriter()
        {
            if (!Directory.Exists(PublicPath))
            {
                Directory.CreateDirectory(PublicPath);
            }

            string section;
            // The false argument makes StreamWriter overwrite any existing file, so these sections
            // replace the whole INI rather than merging with it.
            using (StreamWriter ini = new StreamWriter(Path.Combine(PublicPath, "EE_Explorer.INI"), false, Encoding.Unicode))
            {
                section = "Administrator";
                ini.WriteLine("[{0}]", section);
                for (int i = 0; i < 4; i++) ini.WriteLine(String.Format("Line_{0}={1}", i + 1, Company[i]));
                // Flags and numbers are written in their ToString forms, such as True or False for
                // the booleans.
                ini.WriteLine("UseLogo=" + UseLogo);
                ini.WriteLine("LogoWidth=" + LogoWidth);

                section = "DefaultDateAxis";
                ini.WriteLine("[{0}]", section);
                ini.WriteLine("YearlyTick=" + DefaultDateAxis.YearlyTick);
                ini.WriteLine("MonthlyTick=" + DefaultDateAxis.MonthlyTick);
                ini.WriteLine("WeeklyTick=" + DefaultDateAxis.WeeklyTick);
                ini.WriteLine("DailyTick=" + DefaultDateAxis.DailyTick);
                ini.WriteLine("HourlyTick=" + DefaultDateAxis.HourlyTick);
                ini.WriteLine("MinuteTick=" + DefaultDateAxis.MinuteTick);
                ini.WriteLine("SecondTick=" + DefaultDateAxis.SecondTick);

                section = "Recent Files";
                ini.WriteLine("[{0}]", section);
                ini.WriteLine("MaxHistory=" + RecentModels.MaxHistory);
                ini.WriteLine("FileAssociation=" + UseLogo);
                for (int i = 0; i < RecentModels.Models.Count; i++)
                    ini.WriteLine(String.Format("Model{0}={1}", i + 1, RecentModels.Models[i]));
            }
        }
    }
}
