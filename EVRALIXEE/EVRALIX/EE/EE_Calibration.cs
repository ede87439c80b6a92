/*
 * Keeps a model's calibration stations and saved plots in step with the user interface and with an
 * INI-style project file. Stations are added through a parameter dialog or removed, and then the
 * active model's control form refreshes its menu and the matching calibration report. Read_EE_File
 * and Read_EE_SavedPlots clear and refill the model's lists from an IniFile, and GetFullPath
 * resolves relative data paths against the model's work path. Write_EE_Files emits the counts and
 * the AUTO_GEN section that Read_EE_File looks up, then one section per station. SetParams turns a
 * parameter index and class into a numeric code string.
 */
using EVRALIX.EFDC;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.IO;

using System.Text.RegularExpressions;


namespace EVRALIX.EE
{
    public partial class EE_Calibration
    {
        private Model m_model;

        public const int nStatic = 20;
        /// <summary>The station count line of a calibration list file: keyword and count.</summary>
        public const string CalFileHeads = "{0}={1}";
        /// <summary>The flux calibration grid's columns (frmCalibFX) and the data-mode keyword.</summary>
        public const string LKDESC = "colCalib1", LKINFILE = "colCalib2", LKMODE = "colCalib2", LKEXP = "colCalib3",
            LKMODEL = "colCalib4", LKX = "colCalib5", LKY = "colCalib6", LKISUSED = "colCalib8", LKMOD_DATA = "DATA";
        /// <summary>
        /// Set to ".png" by the constructor. Reading and writing use the static
        /// FileEE.PlotExtention instead, so this field does not change what is saved.
        /// </summary>
        public string PlotExt;

        public EE_Calibration(Model model)
        {
            PlotExt = ".png"; // default
            m_model = model;
        }

        /// <summary>
        /// Creates a station at the picked cell or point, lets the user edit it in frmCalibParams,
        /// and appends it to the list for the given type only if the dialog returns OK. The out
        /// station, the menu update and the report refresh happen whether or not the dialog was
        /// accepted.
        /// </summary>
        public static void AddtoCalibration(object cell, Model m_model, Form m_parent, ModelManager m_manager, ComparisonType type, out Station stn)
        {
            // The new ID is the current count plus one, not the largest existing ID. With three TS
            // stations it gets ID 4 and the name "CalSt4". After a removal, a new station can get
            // an ID that is already in use. Types other than TS, HF and VP leave the count at 0,
            // so they give ID 1.
            int iCnt = 0;
            switch (type)
            {
                case ComparisonType.TS:
                    iCnt = m_model.CalTS.Count;
                    break;
                case ComparisonType.HF:
                    iCnt = m_model.CalHF.Count;
                    break;
                case ComparisonType.VP:
                    iCnt = m_model.CalVP.Count;
                    break;
            }

            Station f = new Station(0);

            f.Type = ComparisonType.TS;
            f.ID = iCnt + 1;
            f.Name = "CalSt" + (iCnt + 1).ToString();

            // A Cell supplies its centre coordinates Xc and Yc, and a Point3D supplies X and Y.
            // Any other object leaves X and Y as the Station constructor set them.
            if (cell is Cell)
            {
                f.X = ((Cell)cell).Xc;
                f.Y = ((Cell)cell).Yc;
            }
            else if (cell is Point3D)
            {
                f.X = ((Point3D)cell).X;
                f.Y = ((Point3D)cell).Y;
            }

            frmCalibParams frmCalib = new frmCalibParams(m_model, f, type);
            Utilities.SetControlCenter(m_parent, frmCalib);
            if (frmCalib.ShowDialog(m_parent) == DialogResult.OK)
            {
                // Only accepted stations get their view parameter code computed and enter a model
                // list, so a cancelled station never reaches the file written by Write_EE_File.
                f.GetViewParametersCode(m_model);
                switch (type)
                {
                    case ComparisonType.TS:
                        m_model.CalTS.Add(f);
                        break;
                    case ComparisonType.HF:
                        m_model.CalHF.Add(f);
                        break;
                    case ComparisonType.VP:
                        m_model.CalVP.Add(f);
                        break;
                }
            }

            stn = f;

            ((m_manager.ActiveModel as Model).Form as frmModelControl).UpdateMenu();
            // Only TS, HF and VP have a report here. For any other type, only the menu is updated.
            switch (type)
            {
                case ComparisonType.TS:
                    ((m_manager.ActiveModel as Model).Form as frmModelControl).ShowReport(m_model, MainMenuItems.TimeSeriesCalibration);
                    break;
                case ComparisonType.HF:
                    ((m_manager.ActiveModel as Model).Form as frmModelControl).ShowReport(m_model, MainMenuItems.HiFreqCalibration);
                    break;
                case ComparisonType.VP:
                    ((m_manager.ActiveModel as Model).Form as frmModelControl).ShowReport(m_model, MainMenuItems.VProfilePlot);
                    break;
            }

        }

        /// <summary>
        /// Removes a station from the list that matches the type, then refreshes the menu and the
        /// report for that type.
        /// </summary>
        public static void RemoveCalibration(object stn, Model m_model, Form m_parent, ModelManager m_manager, ComparisonType type)
        {
            // If the object is not a Station, the method does nothing, not even the menu refresh.
            // List.Remove of a station that is not in the list leaves the list unchanged.
            if (stn is Station)
            {
                // FX and CR stations are not removed here, but the menu update below still runs
                // for them.
                switch (type)
                {
                    case ComparisonType.TS:
                        if (stn is Station)
                        {
                            m_model.CalTS.Remove((Station)stn);
                        }
                        break;
                    case ComparisonType.HF:
                        if (stn is Station)
                        {
                            m_model.CalHF.Remove((Station)stn);
                        }
                        break;
                    case ComparisonType.VP:
                        if (stn is Station)
                        {
                            m_model.CalVP.Remove((Station)stn);
                        }
                        break;
                }

                ((m_manager.ActiveModel as Model).Form as frmModelControl).UpdateMenu();
                switch (type)
                {
                    case ComparisonType.TS:
                        ((m_manager.ActiveModel as Model).Form as frmModelControl).ShowReport(m_model, MainMenuItems.TimeSeriesCalibration);
                        break;
                    case ComparisonType.HF:
                        ((m_manager.ActiveModel as Model).Form as frmModelControl).ShowReport(m_model, MainMenuItems.HiFreqCalibration);
                        break;
                    case ComparisonType.VP:
                        ((m_manager.ActiveModel as Model).Form as frmModelControl).ShowReport(m_model, MainMenuItems.VProfilePlot);
                        break;
                }


            }
        }

        /// <summary>
        /// Turns a file name from the project file into a path based on the oPath directory. A null
        /// or empty name gives back oPath itself.
        /// </summary>
        public static string GetFullPath(string oPath, string filename)
        {
            string newpath = oPath;
            if (string.IsNullOrEmpty(filename)) { return oPath; }

            // Only the first three characters are dropped and the rest is joined to the parent of
            // oPath, so one "..\" prefix climbs one level. A name like "..\..\a.dat" climbs once
            // and keeps "..\a.dat" as its tail. The check matches "..\" only at the start of the
            // name.
            if (filename.StartsWith("..\\", StringComparison.Ordinal)) // get one level up
            {
                newpath = filename.Substring(3, filename.Length - 3);
                return Path.Combine(Directory.GetParent(oPath).ToString(), newpath);
            }
            else if (filename.StartsWith(".\\", StringComparison.Ordinal)) // current directory
            {
                newpath = filename.Substring(2, filename.Length - 2);
                return Path.Combine(oPath, newpath);
            }
            else if (filename.IndexOf(":\\") == 1 || filename.IndexOf(":/") == 1) // has drive volumn
            {
                return filename;
            }
            else
            {
                // Plain relative names such as "in\a.dat" are joined under oPath.
                return Path.Combine(oPath, filename);
            }
        }


        #region ".\EFDC_input\STCALS.inp"

        /// <summary>
        /// Reads the station count from keyword in Section, then builds stations numbered 1 to that
        /// count, and each station reads its own entries by index. A missing or zero count gives an
        /// empty list.
        /// </summary>
        public static List<Station> Read_EE_Calib(Model model, IniFile fi, string Section, string keyword, ComparisonType type)
        {
            int ns = fi.ReadInteger(Section, keyword, 0);
            List<Station> stns = new List<Station>();
            Station stn;
            for (int i = 1; i <= ns; i++)
            {
                stn = new Station(0)
                {
                    Type = type
                };
                stn.ReadFromFile(model, i, fi, type);
                // Relative data paths are resolved against model.WorkPath here. Write_EE_File
                // later writes them in this resolved form.
                if (!string.IsNullOrEmpty(stn.FileData))
                {
                    stn.FileData = GetFullPath(model.WorkPath, stn.FileData);
                }
                // Only flux stations carry a flux-line file, so only their FXLine is resolved.
                if (type == ComparisonType.FX && !string.IsNullOrEmpty(stn.FXLine))
                {
                    stn.FXLine = GetFullPath(model.WorkPath, stn.FXLine);
                }
                stns.Add(stn);
            }

            return stns;
        }

        /// <summary>
        /// Works like Read_EE_Calib for saved plots: the count comes from keyword in Section, and
        /// each plot reads its own entries from SubSection by index, starting at 1.
        /// </summary>
        public static List<SavedPlot> Read_EE_SavePlot(Model model, IniFile fi, string Section, string keyword, string SubSection)
        {
            int ns = fi.ReadInteger(Section, keyword, 0);
            List<SavedPlot> plots = new List<SavedPlot>();
            SavedPlot p;
            for (int i = 1; i <= ns; i++)
            {
                p = new SavedPlot();
                p.ReadSavePlot(model, fi, SubSection, i);
                if (!string.IsNullOrEmpty(p.FileData))
                {
                    p.FileData = GetFullPath(model.WorkPath, p.FileData);
                }
                plots.Add(p);
            }

            return plots;
        }


        /// <summary>
        /// Loads all calibration settings and station lists. Each list is cleared before it is
        /// refilled, so loading again replaces stations and does not add duplicates.
        /// </summary>
        public static void Read_EE_File(Model model, IniFile fi, string section)
        {
            // The options always come from the fixed "AUTO_GEN" section, whatever section is
            // passed, which matches where Write_AutoGen puts them.
            Read_EE_AutoGenPlots(model, fi, "AUTO_GEN");

            // If the keys are missing, the time tolerance falls back to 1 and the offset falls
            // back to 0.
            model.Calibration.TimeTol = (float)fi.ReadFloat(section, "CALITM", 1);
            model.Calibration.TimeOffset = fi.ReadInteger(section, "HYD_OFFSET", 0);

            model.CalTS.Clear();
            model.CalTS.AddRange(Read_EE_Calib(model, fi, section, "NSTSCAL", ComparisonType.TS));
            model.CalHF.Clear();
            model.CalHF.AddRange(Read_EE_Calib(model, fi, section, "NSTSCALHF", ComparisonType.HF));
            model.CalVP.Clear();
            model.CalVP.AddRange(Read_EE_Calib(model, fi, section, "NSCAL_VP", ComparisonType.VP));
            model.CalFlux.Clear();
            model.CalFlux.AddRange(Read_EE_Calib(model, fi, section, "NSTSCALFLUX", ComparisonType.FX));
            model.CalTrack.Clear();
            model.CalTrack.AddRange(Read_EE_Calib(model, fi, section, "NSTSCALTRACK", ComparisonType.CR));
            model.CalTrackStationFile = fi.ReadString(section, "TSCALTRACK", "");

        }

        /// <summary>
        /// Reads the report and plot options. Each flag list is stored as digits joined by any
        /// non-digit separator, as Write_AutoGen writes them.
        /// </summary>
        public static void Read_EE_AutoGenPlots(Model model, IniFile fi, string section)
        {

            model.Calibration.ReloadResult = fi.ReadBoolean(section, "RELOAD_RESULT", false);

            // Splitting on runs of non-digits turns "1,0,1,1,1" or "1, 0 ,1 ,1,1" into five
            // tokens. A value such as "True,False" is all non-digits and splits into two empty
            // tokens, so it fails the count check below.
            string[] items = Regex.Split(fi.ReadString(section, "GeneralOptions", "1,1,1,1,1").Trim(), @"\D+");

            // If the count does not match, the existing flags stay as they are, so a bad entry
            // cannot partly overwrite them.
            if (items.Length == 5)
            {
                model.Calibration.chkGeneralOpt[0] = Utilities.ParseBool(items[0], true, "");
                model.Calibration.chkGeneralOpt[1] = Utilities.ParseBool(items[1], true, "");
                model.Calibration.chkGeneralOpt[2] = Utilities.ParseBool(items[2], true, "");
                model.Calibration.chkGeneralOpt[3] = Utilities.ParseBool(items[3], true, "");
                model.Calibration.chkGeneralOpt[4] = Utilities.ParseBool(items[4], true, "");
            }

            model.Calibration.isMultiColumn = fi.ReadBoolean(section, "IsMultiColumn", false);
            model.Calibration.htmlReport = fi.ReadBoolean(section, "ReportHTML", false);

            // The extension goes to a static field, so it applies to every model, not only this
            // one.
            FileEE.PlotExtention = fi.ReadString(section, "PlotFileExtension", ".png");

            // The default empty string splits into a single empty token. Unless the array has one
            // element, a missing key therefore leaves chkCalType unchanged. The same holds for
            // Statistics below.
            items = Regex.Split(fi.ReadString(section, "CalibType", "").Trim(), @"\D+");
            if (items.Length == model.Calibration.chkCalType.Length)
            {
                for (int i = 0; i < model.Calibration.chkCalType.Length; i++)
                {
                    model.Calibration.chkCalType[i] = Utilities.ParseBool(items[i], true, "");
                }
            }

            items = Regex.Split(fi.ReadString(section, "Statistics", "").Trim(), @"\D+");
            if (items.Length == model.Calibration.chkErrors.Length)
            {
                for (int i = 0; i < model.Calibration.chkErrors.Length; i++)
                {
                    model.Calibration.chkErrors[i] = Utilities.ParseBool(items[i], true, "");
                }
            }
        }

        /// <summary>
        /// Replaces the four saved-plot lists. Each count keyword is paired with the sub-section
        /// its plots are read from.
        /// </summary>
        public static void Read_EE_SavedPlots(Model model, IniFile fi, string section)
        {
            model.SavedPlots_2DH.Clear();
            model.SavedPlots_2DH.AddRange(Read_EE_SavePlot(model, fi, section, "NPLOT2DH", "Plot_2DH"));

            model.SavedPlots_3D.Clear();
            model.SavedPlots_3D.AddRange(Read_EE_SavePlot(model, fi, section, "NPLOT3D", "Plot_3D"));

            model.SavedPlots_2DV.Clear();
            model.SavedPlots_2DV.AddRange(Read_EE_SavePlot(model, fi, section, "NPLOT2DV", "Plot_2DV"));

            model.SavedPlots_LP.Clear();
            model.SavedPlots_LP.AddRange(Read_EE_SavePlot(model, fi, section, "NPLOTLIST", "Plot_LP"));
        }

        /// <summary>
        /// Converts a station's layer value into the KFI written to the file. With kc = 5: K = 3
        /// stays 3, K = -6 becomes -1, and K = 7, -1 or -5 fall to 0, which is depth average.
        /// </summary>
        private static int Setkf(int kc, int kfi)
        {
            switch (kfi)
            {
                case 0: return 0;       // depth average
                case -6: return -1;    // all layers 
                case -2: return -2;    // bottom layer
                case -3: return -3;    // free surface, weighted by total depth
                case -4: return -4;    // bottom layer, weighted by bottom stress
                default:
                    if (kfi > 0 && kfi <= kc) return kfi;
                    return 0;
            }
        }

        /// <summary>
        /// Writes one bracketed section per station, numbered from 1 in list order. This matches
        /// the 1..count loop in Read_EE_Calib.
        /// </summary>
        public static void Write_EE_File(StreamWriter fo, List<Station> stations, int kc, string keyword, ComparisonType CalibType)
        {
            int iCnt = 0;
            int kfi = 0;

            foreach (Station stn in stations)
            {
                fo.WriteLine("[{0} ({1})]", keyword, ++iCnt);
                fo.WriteLine("STNM = " + stn.Name);
                fo.WriteLine("IS   = {0}", stn.I);
                fo.WriteLine("JS   = {0}", stn.J);
                // Out-of-range layers are written as 0 here, and the station's own K is not
                // changed.
                kfi = Setkf(kc, stn.K);
                fo.WriteLine("KFI  = {0}", kfi);
                fo.WriteLine("XSTL = {0}", stn.X);
                fo.WriteLine("YSTL = {0}", stn.Y);
                fo.WriteLine("ZSTL = {0}", stn.Z);
                fo.WriteLine("VARID = {0}", (int)stn.VarID);
                fo.WriteLine("PARID = {0}", stn.ParID);
                fo.WriteLine("CLSID = {0}", stn.ClsID);
                fo.WriteLine("SUBOPT  = {0}", stn.SubOpt);
                fo.WriteLine("DOCUTOFF = {0}", (int)(stn.DOCutoff));
                fo.WriteLine("GRPID = {0}", stn.GrpID);
                fo.WriteLine("RAVG = {0}", stn.Ravg);
                fo.WriteLine("IN = " + stn.FileData);
                fo.WriteLine("FXLINE = " + stn.FXLine);
                fo.WriteLine("INFO = " + stn.Info);
                fo.WriteLine("ISUSED = {0}", stn.IsUsed);
                fo.WriteLine("ISUSED = {0}", stn.IsUsed);
                fo.WriteLine();
            }
        }

        public static void Write_SavedPlot(StreamWriter fo, List<SavedPlot> plots, string keyword)
        {
            int iCnt = 0;
            foreach (SavedPlot item in plots)
            {
                fo.WriteLine("{0} ({1})", keyword, ++iCnt);
                fo.WriteLine("OPT = " + item.Name);
                fo.WriteLine("IN = {0}", item.FileData);
                fo.WriteLine("N = {0}", item.Time);
                fo.WriteLine("MODE = {0}", item.Type);
                fo.WriteLine("ISUSED = {0}", item.IsUsed);
            }
        }


        /// <summary>
        /// Writes the main calibration section, then the AUTO_GEN section, then the station
        /// sections for each comparison type.
        /// </summary>
        public static void Write_EE_Files(StreamWriter fo, Model model, string Section, Constants.InputFormat format = Constants.InputFormat.EEMS10)
        {
            int kc = model.Grid.KC;

            // The section holds what Read_EE_File reads from it: the time tolerance and offset,
            // the station counts and the track station file; the options go under AUTO_GEN.
            fo.WriteLine("[{0}]", Section);
            fo.WriteLine("CALITM = {0}", model.Calibration.TimeTol);
            fo.WriteLine("HYD_OFFSET = {0}", model.Calibration.TimeOffset);
            // These counts are the list sizes at write time, so the reader loops over exactly as
            // many station sections as are written below.
            fo.WriteLine("NSTSCAL = {0}", model.CalTS.Count);
            fo.WriteLine("NSTSCALHF = {0}", model.CalHF.Count);
            fo.WriteLine("NSCAL_VP = {0}", model.CalVP.Count);
            fo.WriteLine("NSTSCALFLUX = {0}", model.CalFlux.Count);
            fo.WriteLine("NSTSCALTRACK = {0}", model.CalTrack.Count);
            fo.WriteLine("TSCALTRACK = " + model.CalTrackStationFile);
            Write_AutoGen(fo, model, "AUTO_GEN");

            Write_EE_File(fo, model.CalTS, kc, "CONST_TCALS", ComparisonType.TS);

            // For EEMS85, the time-series stations are written a second time under CONST_TCALS1.
            // The default EEMS10 format skips this.
            if (format == Constants.InputFormat.EEMS85) // for EFDC Hydro
            {
                Write_EE_File(fo, model.CalTS, kc, "CONST_TCALS1", ComparisonType.TS);
            }

            Write_EE_File(fo, model.CalHF, kc, "CONST_TCALSHF", ComparisonType.HF);
            Write_EE_File(fo, model.CalVP, kc, "CONST_TCALSVP", ComparisonType.VP);
            Write_EE_File(fo, model.CalFlux, kc, "CONST_TCALSFLUX", ComparisonType.FX);
            Write_EE_File(fo, model.CalTrack, kc, "CONST_TCALSTRACK", ComparisonType.CR);

        }

        /// <summary>
        /// Writes booleans with ToString, which gives "True" or "False", and writes each flag array
        /// as 0 and 1 values joined by commas, which Read_EE_AutoGenPlots splits back on
        /// non-digits.
        /// </summary>
        public static void Write_AutoGen(StreamWriter fo, Model model, string Section)
        {
            fo.WriteLine("[{0}]", Section);

            fo.WriteLine("PlotFileExtension = " + FileEE.PlotExtention);
            fo.WriteLine("RELOAD_RESULT = " + model.Calibration.ReloadResult.ToString());
            fo.WriteLine("IsMultiColumn = " + model.Calibration.isMultiColumn.ToString());
            fo.WriteLine("ReportHTML = " + model.Calibration.htmlReport.ToString());
            fo.WriteLine("PlotFileExtension = " + FileEE.PlotExtention);

            // Element 0 is read before the loop, so each flag array must hold at least one element
            // or this line throws.
            fo.Write("GeneralOptions = {0}", model.Calibration.chkGeneralOpt[0] ? 1 : 0);
            for (int i = 1; i < model.Calibration.chkGeneralOpt.Length; i++)
            {
                fo.Write(",{0}", model.Calibration.chkGeneralOpt[i] ? 1 : 0);
            }
            fo.WriteLine();

            fo.Write("CalibType = {0}", model.Calibration.chkCalType[0] ? 1 : 0);
            for (int i = 1; i < model.Calibration.chkCalType.Length; i++)
            {
                fo.Write(",{0}", model.Calibration.chkCalType[i] ? 1 : 0);
            }
            fo.WriteLine();

            fo.Write("Statistics = {0}", model.Calibration.chkErrors[0] ? 1 : 0);
            for (int i = 1; i < model.Calibration.chkErrors.Length; i++)
            {
                fo.Write(",{0}", model.Calibration.chkErrors[i] ? 1 : 0);
            }
            fo.WriteLine();
        }


        /// <summary>
        /// Writes the saved-plot entries of each of the four kinds, under the same keywords that
        /// Read_EE_SavedPlots reads counts from.
        /// </summary>
        public static void Write_SavedPlots(StreamWriter fo, Model model, string Section)
        {
            _ = model.Grid.KC;

            Write_SavedPlot(fo, model.SavedPlots_2DH, "NPLOT2DH");
            Write_SavedPlot(fo, model.SavedPlots_3D, "NPLOT3D");
            Write_SavedPlot(fo, model.SavedPlots_2DV, "NPLOT2DV");
            Write_SavedPlot(fo, model.SavedPlots_LP, "NPLOTLIST");


        }

        #endregion ".\EFDC_input\STCALS.inp"


        /// <summary>
        /// Builds a code string from the parameter index and class. For example, (5, 2) gives "52",
        /// (8, 3) gives "803", (9, 1) gives "896", (10, 4) gives "14", (14, 2) gives "902" and (18,
        /// 1) gives "910".
        /// </summary>
        public static string SetParams(Model m_model, int iParam, int iClass)
        {
            if (iParam == 5 || iParam == 6)
            {
                return ((iParam * 10) + iClass).ToString();
            }
            if (iParam == 8)
            {
                return ((iParam * 100) + iClass).ToString();
            }
            if (iParam == 9)
            {
                return (895 + iClass).ToString();
            }
            if (iParam == 10)
            {
                return (iParam + iClass).ToString();
            }
            if (iParam == 14)
            {
                return (900 + iClass).ToString();
            }
            if (iParam == 18)
            {
                return (909 + iClass).ToString();
            }

            // Indexes -1 to 3 are returned as they are and ignore the class. Every other index
            // gives "0".
            if (iParam > -2 && iParam < 4) return iParam.ToString();

            return "0";
        }



    }



}
