/*
 * Loads and saves the explorer's INI-style configuration for an EFDC.Model: prior projects,
 * boundary condition groups, series names, precision and settings, sediment bed cores, vegetation,
 * habitat, groundwater seepage, drifters and calibration plots. ReadFromFile opens one IniFile and
 * calls the Read_ routines in a fixed order, with Precision read before Setting so that Setting's
 * precision keys fall back to the values Precision loaded. Boundary reading rebuilds cells from
 * CSER sections, matches each cell by grid position to a group already in the model, reads
 * per-group options and weights, then merges groups that share an ID. WriteToFile writes a UTF-16
 * text file block by block, numbering boundary groups continuously across the five kinds. Most
 * routines read and change the model given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace EVRALIX.EE
{
    public partial class EE_Config
    {
        #region Data
        /// <summary>
        /// Model that the read and write routines operate on; the default constructor leaves it
        /// null, which makes ReadEE_INI and ReadFromFile return without doing anything.
        /// </summary>
        private EFDC.Model _model = null;

        /// <summary>
        /// After Read_INI_Default this is one less than the number of prior projects found: it
        /// starts at -1 and rises with each accepted entry, so two entries leave it at 1.
        /// </summary>
        public int nPrior = 0;
        /// <summary>
        /// Number of FILEn keys scanned in the PriorProject section; both constructors set 30, and
        /// Read_INI_Default replaces a stored value below 1 with 3 and caps larger ones at 29.
        /// </summary>
        public int MaxProjects = 0;
        /// <summary>
        /// Prior project paths in the order found; Read_INI_Default appends to it without clearing,
        /// so repeated reads accumulate entries.
        /// </summary>
        public List<String> PriorProjects;
        /// <summary>
        /// List of boundaries groups
        /// </summary>
        private System.ComponentModel.BindingList<EFDC.BoundaryGroup> _bcgroup = null;
        /// <summary>
        /// Per-kind boundary group lists held by this object and created empty in both
        /// constructors; the routines below work on the model's own lists of the same names.
        /// </summary>
        public List<EFDC.BoundaryGroup> BcGroupLevel;
        public List<EFDC.BoundaryGroup> BcGroupFlow;
        public List<EFDC.BoundaryGroup> BcGroupWR;
        public List<EFDC.BoundaryGroup> BcGroupStruct;
        public List<EFDC.BoundaryGroup> BcGroupJet;
        private int _openBCs;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a configuration with no model, so only the prior-project routines have anything
        /// to work on.
        /// </summary>
        public EE_Config()
        {
            _model = null;
            MaxProjects = 30;
            BcGroupLevel = new List<EFDC.BoundaryGroup>();
            BcGroupFlow = new List<EFDC.BoundaryGroup>();
            BcGroupWR = new List<EFDC.BoundaryGroup>();
            BcGroupStruct = new List<EFDC.BoundaryGroup>();
            BcGroupJet = new List<EFDC.BoundaryGroup>();
            PriorProjects = new List<string>();
        }

        /// <summary>
        /// Binds the configuration to the model that every boundary, series and module routine
        /// below reads and changes.
        /// </summary>
        public EE_Config(EFDC.Model model)
        {
            MaxProjects = 30;
            BcGroupLevel = new List<EFDC.BoundaryGroup>();
            BcGroupFlow = new List<EFDC.BoundaryGroup>();
            BcGroupWR = new List<EFDC.BoundaryGroup>();
            BcGroupStruct = new List<EFDC.BoundaryGroup>();
            BcGroupJet = new List<EFDC.BoundaryGroup>();
            _model = model;
        }
        #endregion

        #region Reading routines
        /// <summary>
        /// Returns the simple name of the running assembly, without version or culture, which
        /// ReadEE_INI uses as the section holding MaxProjects.
        /// </summary>
        public static string ApplicationName()
        {
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            return assembly.GetName().Name;
        }

        public void ReadEE_INI(string strFileName)
        {
            // A missing file or an unbound model leaves all settings unchanged.
            if (!File.Exists(strFileName))
            {
                return;
            }
            if (_model == null)
            {
                return;
            }
            using (IniFile fi = new IniFile(strFileName))
            {
                // MaxProjects comes from the section named after the running assembly, while the
                // prior project paths themselves always come from the PriorProject section.
                string Section = ApplicationName();
                Read_INI_Default(strFileName, Section);
            }
        }//end of ReadEE_INI(strFileName)

        public void Read_INI_Default(string strFileName, string Section)
        {
            using (IniFile fi = new IniFile(strFileName))
            {
                // Examples: a stored 0 becomes 3, a stored 50 becomes 29, and the default 30 used
                // when the key is absent also ends as 29.
                MaxProjects = fi.ReadInteger(Section, "MaxProjects", 30);
                if (MaxProjects < 1)
                {
                    MaxProjects = 3;
                }
                else if (MaxProjects > 29)
                {
                    MaxProjects = 29;
                }
                //read previous project file list
                string str = "";
                string rstr = "";
                // Starting at -1 makes nPrior the index of the last added entry rather than a
                // count.
                nPrior = -1;
                for (int i = 0; i < MaxProjects; i++)
                {
                    // Keys are 1-based: i = 0 reads FILE1, so with MaxProjects 29 the last key
                    // read is FILE29.
                    str = "FILE" + (i + 1).ToString();
                    rstr = fi.ReadString("PriorProject", str, "");
                    // Values of two characters or fewer, including the empty default for a missing
                    // key, are not added.
                    if (rstr.Length > 2)
                    {
                        nPrior++;
                        PriorProjects.Add(rstr);
                    }
                }
            }
        }

        /// <summary>
        /// Sets each harmonic series name from key Name in section Harmonic plus the series ID; ID
        /// 3 reads section Harmonic3. A missing key sets the name to the empty string, replacing
        /// any name already held.
        /// </summary>
        public void Read_EE_HarmonicInfoSetting(IniFile fi)
        {
            foreach (EFDC.HarmonicDataSeries ser in _model.HARSER)
            {
                string key = ser.ID.ToString();
                string strSection = string.Format("Harmonic{0}", key);
                string StrValue = fi.ReadString(strSection, "Name", "");
                ser.Name = StrValue;
            }
        }

        /// <summary>
        /// Writes one tab-separated HAR and HARNAM line pair per harmonic series, followed by a
        /// blank line, in the model's series order.
        /// </summary>
        public void WriteEEHarmonics(StreamWriter fo)
        {
            foreach (EFDC.HarmonicDataSeries ser in _model.HARSER)
            {
                fo.WriteLine("HAR\t{0}", ser.ID);
                fo.WriteLine("HARNAM\t" + ser.Name);
                fo.WriteLine();
            }
        }

        /// <summary>
        /// Writes the SEDZLJ block only when sediment is on and the SedZLJ option is set; otherwise
        /// nothing is written.
        /// </summary>
        public void WriteEEBedCores(StreamWriter fo)
        {
            if (_model.IsSedimentOn && _model.SedimentModule.IsSedZLJ)
            {
                // Cores get 1-based location numbers in list order, independent of each core's ID,
                // which is written separately as SEDZLJ_LABEL.
                int nIndex = 1;
                EFDC.SedZLJModule zlj = _model.SedZLJ;

                fo.WriteLine("SEDZLJ/");
                fo.WriteLine("SNL_DefaultCore\t{0}", zlj.SNL_DefaultCore);
                fo.WriteLine("SNL_CoreICFile\t{0}", zlj.SNL_CoreICFile);
                fo.WriteLine("SNL_CoreAssignment\t{0}", zlj.SNL_CoreAssignment);
                fo.WriteLine("CF_Format\t{0}", zlj.CF_Format);
                // A null core list still leaves the four header lines written.
                if (_model.SedZLJ.Cores != null)
                {
                    foreach (EFDC.SedZLJCore core in _model.SedZLJ.Cores)
                    {
                        fo.WriteLine("SEDZLJ_LOCATION\t{0}", nIndex);
                        fo.WriteLine("SEDZLJ_LABEL\t{0}", core.ID);
                        fo.WriteLine("SEDZLJ_XPOS\t{0}", core.X);
                        fo.WriteLine("SEDZLJ_YPOS\t{0}", core.Y);
                        fo.WriteLine("SEDZLJ_ZPOS\t{0}", core.Z);
                        nIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Reads names and descriptions of groundwater seepage classes from section GWSEEP, with
        /// Nclasses giving how many entries to read.
        /// </summary>
        public void Read_GWSeePage(IniFile fi)
        {
            string strsec = "GWSEEP";
            List<EFDC.GWSeepage> classes = _model.GroundwaterModule.Classes;
            int n = fi.ReadInteger(strsec, "Nclasses", 0);
            // With no classes in the model, a fresh list of n classes numbered 0 to n-1 is built
            // for the loop below to fill.
            if (classes == null || classes.Count==0)
            {
                classes = new List<EFDC.GWSeepage>();
                for (int i = 0; i < n; i++)
                {
                    classes.Add(new EFDC.GWSeepage(i));
                }
            }

            // Keys are 1-based: class index 0 reads NAME(1) and Classdesc(1). When the model
            // already holds classes, there must be at least n of them or indexing fails.
            for (int i = 0; i < n; i++)
            {
                string key = string.Format("NAME({0})", i + 1);
                classes[i].Name = fi.ReadString(strsec, key, "");
                key = string.Format("Classdesc({0})", i + 1);
                classes[i].Desc = fi.ReadString(strsec, key, "");
            }
        }

        /// <summary>
        /// Writes the GWSEEP section in the key layout Read_GWSeePage reads, with Nclasses set to
        /// the current class count; isWriteName false leaves out the NAME keys so only descriptions
        /// are saved.
        /// </summary>
        public void WriteEEGWSeePage(StreamWriter fo, string Section, bool isWriteName = true)
        {
            fo.WriteLine("[" + Section + "]");
            List<EFDC.GWSeepage> classes = _model.GroundwaterModule.Classes;
            fo.WriteLine("\tNclasses={0}", classes.Count);
            for (int i = 0; i < classes.Count; i++)
            {
                if (isWriteName)
                {
                    fo.WriteLine("\tNAME({0})={1}", i + 1, classes[i].Name);
                }
                fo.WriteLine("\tClassdesc({0})={1}", i + 1, classes[i].Desc);
            }
        }

        /// <summary>
        /// Reads SedZLJ default-core options and each core's position, only when sediment is on and
        /// the SedZLJ option is set; the number of cores is taken from the model's list, not from
        /// the file.
        /// </summary>
        public void Read_EEBedCores(IniFile fi)
        {
            if (_model.IsSedimentOn && _model.SedimentModule.IsSedZLJ)
            {
                int nIndex = 0;
                // The header options always come from section SEDZLJ0; nIndex then moves to 1, so
                // cores read SEDZLJCORE1, SEDZLJCORE2 and so on in list order.
                string section = string.Format("SEDZLJ{0}", nIndex);
                EFDC.SedZLJModule zlj = _model.SedZLJ;

                zlj.SNL_DefaultCore = fi.ReadInteger(section, "SNL_DefaultCore", 0);
                // A default core below 1, or above INCORE when INCORE is positive, is reset to 1.
                // Example: with INCORE 4 a stored 6 becomes 1; with INCORE 0 a stored 6 is kept.
                zlj.SNL_DefaultCore = zlj.SNL_DefaultCore < 1 || (zlj.SNL_DefaultCore > zlj.INCORE && zlj.INCORE > 0) ? 1 : zlj.SNL_DefaultCore;
                zlj.SNL_CoreICFile = fi.ReadString(section, "SNL_CoreICFile", "");
                zlj.SNL_CoreAssignment = fi.ReadInteger(section, "SNL_CoreAssignment", 0);
                // CF_Format defaults to 1 when missing, while the two other integers default to 0.
                zlj.CF_Format = fi.ReadInteger(section, "CF_Format", 1);
                nIndex++;
                if (_model.SedZLJ.Cores != null)
                {
                    foreach (EFDC.SedZLJCore core in _model.SedZLJ.Cores)
                    {
                        section = string.Format("SEDZLJCORE{0}", nIndex);
                        // Missing keys set a coordinate to 0.0 rather than keeping its earlier
                        // value; Z is narrowed to float.
                        core.X = fi.ReadFloat(section, "XPOS", 0.0);
                        core.Y = fi.ReadFloat(section, "YPOS", 0.0);
                        core.Z = (float)fi.ReadFloat(section, "ZPOS", 0.0);
                        nIndex++;
                    }
                }
            }
        }

        /// <summary>
        /// Stores each harmonic series name in section HARSER plus the series ID, key HARNAM; ID 2
        /// writes section HARSER2.
        /// </summary>
        public void WriteEEHarmonics(IniFile fi)
        {
            foreach (EFDC.HarmonicDataSeries ser in _model.HARSER)
            {
                string key = string.Format("HARSER{0}", ser.ID);
                fi.WriteString(key, "HARNAM", ser.Name);
            }
        }

        /// <summary>
        /// Writes the vegetation section with a VegClasses count and 1-based Name(n) and
        /// Classdesc(n) keys, the layout Read_EE_Vegetation reads; isWriteName false keeps only
        /// descriptions.
        /// </summary>
        public void WriteEEVegetation(StreamWriter fo, string Section, bool isWriteName = true)
        {
            fo.WriteLine("[" + Section + "]");
            EFDC.HydrodynamicModule mod = _model.HydroModule;
            fo.WriteLine("\tVegClasses={0}", mod.VegClasses.Count);
            for (int i = 0; i < mod.VegClasses.Count; i++)
            {
                if (isWriteName)
                {
                    fo.WriteLine("\tName({0})={1}", i + 1, mod.VegClasses[i].Name);
                }
                fo.WriteLine("\tClassdesc({0})={1}", i + 1, mod.VegClasses[i].Desc);
            }
        }

        /// <summary>
        /// Writes the habitat header, then each of the HSC and HCL file paths only when it is set,
        /// so a model without habitat files gets an empty section.
        /// </summary>
        public void WriteEEHabitat(StreamWriter fo, string Section)
        {
            fo.WriteLine("[" + Section + "]");
            EFDC.HabitatModule hab = _model.HabitatModule;
            if (!string.IsNullOrEmpty(hab.HSCSettings))
            {
                fo.WriteLine("HSCFile={0}", hab.HSCSettings);
            }
            if (!string.IsNullOrEmpty(hab.HCLSettings))
            {
                fo.WriteLine("HCLFile={0}", hab.HCLSettings);
            }
        }

        /// <summary>
        /// Defaults when keys are absent are 3 decimals for height and length and 4 for time; the
        /// values go into EFDC.Settings rather than onto the model.
        /// </summary>
        public void Read_EE_Precision(IniFile fi, string Section)
        {
            EFDC.Settings.HeightPrec = fi.ReadInteger(Section, "HeightPrec", 3);
            EFDC.Settings.LengthPrec = fi.ReadInteger(Section, "LengthPrec", 3);
            EFDC.Settings.TimePrec = fi.ReadInteger(Section, "TimePrec", 4);
        }

        /// <summary>
        /// Reads value length and precision, then lets each enabled series list, the sediment grain
        /// diameters and the bed cores load their own keys.
        /// </summary>
        public void Read_EE_Setting(IniFile fi, string Section)
        {
            EFDC.Settings.ValueLength = fi.ReadInteger(Section, "ValueLength", 8);
            // Precision keys default to the values already in EFDC.Settings, so when this section
            // lacks them the values from Read_EE_Precision survive; calling Read_EE_Precision
            // after this would replace them with its fixed defaults.
            EFDC.Settings.TimePrec = fi.ReadInteger(Section, "TimePrec", EFDC.Settings.TimePrec);
            EFDC.Settings.HeightPrec = fi.ReadInteger(Section, "HeightPrec", EFDC.Settings.HeightPrec);
            EFDC.Settings.LengthPrec = fi.ReadInteger(Section, "LengthPrec", EFDC.Settings.LengthPrec);

            // Each series reads keys named by a prefix plus its 1-based position, e.g. the first
            // wind series uses WSERN1 and the third flow series QSER3; the NWSER, NPSER, NQSER and
            // NQWRSR counts only decide whether a loop runs.
            if (_model.NWSER > 0)
            {
                for (int i = 0; i < _model.WindModule.WSER.Count; i++)
                {
                    _model.WindModule.WSER[i].ReadIniFile(fi, Section, "WSERN" + (i + 1).ToString());
                }
            }
            if (_model.NPSER > 0)
            {
                for (int k = 0; k < _model.PSER.Count; k++)
                {
                    _model.PSER[k].ReadIniFile(fi, Section, "PSER" + (k + 1).ToString());
                }
            }
            if (_model.NQSER > 0)
            {
                for (int m = 0; m < _model.QSER.Count; m++)
                {
                    _model.QSER[m].ReadIniFile(fi, Section, "QSER" + (m + 1).ToString());
                }
            }
            if (_model.NQWRSR > 0)
            {
                for (int m = 0; m < _model.QWRSR.Count; m++)
                {
                    _model.QWRSR[m].ReadIniFile(fi, Section, "QWRSR" + (m + 1).ToString());
                }
            }
            // Salinity, temperature and dye series are read only when the module is enabled and
            // both the module and its series list exist.
            if (_model.IsSalinityOn && _model.SaltModule !=  null && _model.SSER != null)
            {
                for (int i = 0; i < _model.SSER.Count; i++)
                {
                    _model.SSER[i].ReadIniFile(fi, Section, "SSER" + (i + 1).ToString());
                }
            }
            if (_model.IsTemperatureOn && _model.TempModule != null && _model.TSER != null)
            {
                for (int i = 0; i < _model.TSER.Count; i++)
                {
                    _model.TSER[i].ReadIniFile(fi, Section, "TSER" + (i + 1).ToString());
                }
            }
            if (_model.IsDyeOn && _model.DyeModule != null && _model.DSER != null)
            {
                for (int i = 0; i < _model.DSER.Count; i++)
                {
                    _model.DSER[i].ReadIniFile(fi, Section, "DSER" + (i + 1).ToString());
                }
            }

            if (_model.IsSedimentOn)
            {
                for (int i = 0; i < _model.SDSER.Count; i++)
                {
                    _model.SDSER[i].ReadIniFile(fi, Section, "SDSER" + (i + 1).ToString());
                }
                for (int i = 0; i < _model.SNSER.Count; i++)
                {
                    _model.SNSER[i].ReadIniFile(fi, Section, "SNSER" + (i + 1).ToString());
                }

                // Grain diameters come from the LoadSource section, not the given section, as keys
                // SEDDIA1 up to SEDDIA followed by NSED, one per sediment class.
                var sec = fi.ReadSection("LoadSource");
                for (int i = 0; i < _model.NSED; i++)
                {
                    string key = "SEDDIA" + (i + 1).ToString();
                    if (sec.ContainsKey(key))
                    {
                        // A value of zero leaves the class diameter as it was, and under SedZLJ no
                        // diameter is taken at all.
                        double val = Utilities.ParseDbl(sec[key], 0, "");
                        if (!_model.SedimentModule.IsSedZLJ)
                        {
                            if (val != 0)
                                _model.SedimentModule.Classes[i].SEDDIA = val;
                        }
                    }
                }
                // read bed cores
                _model.SedimentModule.ReadIniFile(fi, "BEDCOR");
            }

            // Toxic series keys run TXSER1, TXSER2 and so on, read whenever toxics are on.
            if (_model.IsToxicsOn)
            {
                for (int i = 0; i < _model.TXSER.Count; i++)
                {
                    _model.TXSER[i].ReadIniFile(fi, Section, "TXSER" + (i + 1).ToString());
                }
            }
        }

        /// <summary>
        /// Loads the whole configuration from one INI file into the bound model; with no model it
        /// returns at once.
        /// </summary>
        public void ReadFromFile(string strFileName)
        {
            if (_model == null) return;

            // A file name that does not exist is replaced by EEconfig.ini in the model's work
            // path.
            if (!File.Exists(strFileName))
            {
                strFileName = Path.Combine(_model.WorkPath, "EEconfig.ini");
            }

            string inputname;
            using (IniFile fi = new IniFile(strFileName))
            {
                // Order matters between Precision and Setting: Setting's precision keys default to
                // what Precision just loaded.
                Read_EE_Boundary(fi, "Control");
                Read_EE_Dataseries(fi);
                Read_EE_Control(fi, "Control");
                Read_EE_Precision(fi, "Precision");
                Read_EE_Setting(fi, "Setting");
                Read_EE_Vegetation(fi, "Vegetation", true);
                Read_EE_HABITAT(fi, "HABITAT");
                Read_EE_HarmonicInfoSetting(fi);
                Read_EEBedCores(fi);
                Read_GWSeePage(fi);
                Read_EE_DrifterGroup(fi);

                // Calibration files and saved plots are read by EE_Calibration from the
                // CalibrationPlot and SavedPlots sections of the same file.
                EE_Calibration.Read_EE_File(_model, fi, "CalibrationPlot");
                EE_Calibration.Read_EE_SavedPlots(_model, fi, "SavedPlots");
            }

            // SWAN wave settings live in a separate EEconfig_Wave.ini in the work path, read only
            // when that file exists and the model has a wave module.
            inputname = Path.Combine(_model.WorkPath, "EEconfig_Wave.ini");
            if (File.Exists(inputname))
            {
                using (IniFile wavecfg = new IniFile(inputname))
                {
                    if (_model.WaveModule !=  null)
                    {
                        _model.WaveModule.SwanModel.ReadSettingsSWAN(wavecfg);
                    }
                }
            }
        }//end of ReadFromFile

        /// <summary>
        /// Builds a new boundary cell of the given type from the CELLi entry of a CSER section,
        /// whose value holds whitespace-separated grid indices. Returns null when the key is
        /// missing, the type is not one handled below, or the entry has too few fields.
        /// </summary>
        private EFDC.BoundaryCell FindBoundaryCell(EFDC.Model m, EFDC.BoundaryType type, Dictionary<string, string> cells, int i)
        {
            if (cells.ContainsKey("CELL" + i.ToString()))
            {
                EFDC.BoundaryCell bcc = null;
                string str = cells["CELL" + i.ToString()];
                // Example: a value of 12 and 34 separated by spaces, with padding, trims and
                // splits into two fields. Any field that int.TryParse rejects becomes 0.
                string[] arr = Regex.Split(str.Trim(), "\\s+");
                switch (type)
                {
                    // The level (open) boundaries: the model keeps them under their side.
                    case EFDC.BoundaryType.South:
                    case EFDC.BoundaryType.East:
                    case EFDC.BoundaryType.West:
                    case EFDC.BoundaryType.North:
                        if (arr.Length > 1)
                        {
                            int x;
                            int y;
                            int.TryParse(arr[0], out x);
                            int.TryParse(arr[1], out y);
                            EFDC.BcLevelCell lvlcell = new EFDC.BcLevelCell(this._model);
                            lvlcell.SetCellIndices(m, x, y);
                            bcc = lvlcell;
                        }
                        break;
                    case EFDC.BoundaryType.Flow:
                        if (arr.Length > 1)
                        {
                            EFDC.BcFlowCell flcell = new EFDC.BcFlowCell(this._model);
                            int x;
                            int y;
                            int.TryParse(arr[0], out x);
                            int.TryParse(arr[1], out y);

                            flcell.SetCellIndices(m, x, y);
                            bcc = flcell;
                        }
                        break;
                    case EFDC.BoundaryType.WR:
                        // Needs six fields: upstream I, J and layer, then downstream I, J and
                        // layer; e.g. 10 5 1 11 5 2 gives KWRU 1 and KWRD 2, with the layers
                        // parsed straight into the cell's fields.
                        if (arr.Length > 5)
                        {
                            int ix1, iy1, ix2, iy2;

                            EFDC.BcWRCell wcell = new EFDC.BcWRCell(this._model);
                            int.TryParse(arr[0], out ix1);//1
                            int.TryParse(arr[1], out iy1);//2
                            int.TryParse(arr[2], out wcell.KWRU);//3
                            int.TryParse(arr[3], out ix2);//4
                            int.TryParse(arr[4], out iy2);//5
                            int.TryParse(arr[5], out wcell.KWRD);//6
                            wcell.SetUpstreamCellIndices(m, ix1, iy1);
                            wcell.SetDownstreamCellIndices(m, ix2, iy2);
                            bcc = wcell;
                        }
                        break;
                    case EFDC.BoundaryType.Struct:
                        if (arr.Length > 3)
                        {
                            EFDC.BcStructCell scell = new EFDC.BcStructCell(this._model);
                            int iStrU1, iStrU2, iStrD1, iStrD2;
                            int.TryParse(arr[0], out iStrU1);
                            int.TryParse(arr[1], out iStrU2);
                            int.TryParse(arr[2], out iStrD1);
                            int.TryParse(arr[3], out iStrD2);

                            scell.SetUpstreamCellIndices(m, iStrU1, iStrU2);
                            scell.SetDownstreamCellIndices(m, iStrD1, iStrD2);
                            bcc = scell;
                        }
                        break;
                    case EFDC.BoundaryType.JetPlume:
                        if (arr.Length > 1)
                        {
                            int idown, jdown;
                            EFDC.BcJetPlumeCell jcell = new EFDC.BcJetPlumeCell(this._model);
                            int.TryParse(arr[0], out idown);
                            int.TryParse(arr[1], out jdown);
                            jcell.SetDownstreamCellIndices(m, idown, jdown);
                            bcc = jcell;
                        }
                        break;
                }
                return bcc;
            }
            return null;
        }

        /// <summary>
        /// For each of the ngroup CELL entries, finds the model structure group already holding a
        /// cell at the same upstream and downstream indices (renaming it to CGNAM when allowed),
        /// reads its flow multiplier and links each of its cells back to the group. bg ends holding
        /// the last lookup, which may be null.
        /// </summary>
        private void BuildStructures(IniFile fi, Dictionary<string, string> section, ref EFDC.BoundaryGroup bg, int n, int j, int ngroup)
        {
            string[] arr = null;
            for (int i = 0; i < ngroup; i++)
            {
                EFDC.BoundaryCell boundBeginCell = FindBoundaryCell(_model, (EFDC.BoundaryType)n, section, i + 1);
                // A null cell from FindBoundaryCell makes FindBCGroup return null, so that entry
                // is skipped.
                bg = FindBCGroup(_model, _model.BcGroupStruct, section["CGNAM"], j, n, boundBeginCell);
                if (bg != null)
                {
                    //struct - read boundary Q multiplier
                    bg.Read_EE_QMult_BC(section);
                    //read the weights
                    for (int k = 0; k < bg.Cells.Count; k++)
                    {
                        // Every cell of a structure group is expected to be a BcStructCell; the
                        // cast throws for any other kind.
                        EFDC.BcStructCell ccStruct = (EFDC.BcStructCell)bg.Cells[k];
                        if (ccStruct != null)
                        {
                            // Per-cell keys are numbered by 1-based position in the group: the
                            // first cell reads QSWBC_WQ1_QC.
                            this.Read_EE_ItemString(section, string.Format("QSWBC_WQ{0}_QC", k + 1), ref arr);
                            ccStruct.Group = bg;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches each CELL entry against the model's structure group list like BuildStructures,
        /// reads the flow multiplier, falls back to forcing 1 when no flow series backs the group,
        /// and reads KSTRWk for each cell.
        /// </summary>
        private void BuildStructuresEx(IniFile fi, Dictionary<string, string> section, ref EFDC.BoundaryGroup bg, int n, int j, int ngroup)
        {
            string[] arr = null;
            for (int i = 0; i < ngroup; i++)
            {
                bg = FindBCGroup(_model, _model.BcGroupStruct, section["CGNAM"], j, n,
                    FindBoundaryCell(_model, (EFDC.BoundaryType)n, section, i + 1));
                if (bg != null)
                {
                    //struct - read boundary Q multiplier
                    bg.Read_EE_QMult_BC(section);

                    // A forcing other than 1 needs a flow series: with no QSER entries or a
                    // PrimaryId below 1 the group is switched to 1. Example: PrimaryId 0 gives -1
                    // < 0, so iForcing becomes 1.
                    if (bg.iForcing != 1)
                    {
                        // test if discharge values exists
                        if (_model.QSER.Count <= 0 || bg.PrimaryId - 1 < 0)
                        {
                            //Modify group type
                            bg.iForcing = 1;
                        }
                    }

                    //read the weights
                    for (int k = 0; k < bg.Cells.Count; k++)
                    {
                        EFDC.BcStructCell ccStruct = (EFDC.BcStructCell)bg.Cells[k];
                        if (ccStruct != null)
                        {
                            this.Read_EE_ItemString(section, string.Format("KSTRW{0}", k + 1), ref arr);
                            ccStruct.Group = bg;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matches each CELL entry to a model WR group by both index triples, reads the group's
        /// flow multiplier, then updates each cell's layers and series number from per-cell keys
        /// and sets QWRE to 0.
        /// </summary>
        private void BuildWR(IniFile fi, Dictionary<string, string> section, ref EFDC.BoundaryGroup bg, int n, int j, int ngroup)
        {
            string[] arr = null;
            for (int i = 0; i < ngroup; i++)
            {
                bg = FindBCGroup(_model, _model.BcGroupWR, section["CGNAM"], j, n, FindBoundaryCell(_model, (EFDC.BoundaryType)n, section, i + 1));
                if (bg != null)
                {
                    //struct - read boundary Q multiplier
                    bg.Read_EE_QMult_BC(section);
                    //read the weights
                    for (int k = 0; k < bg.Cells.Count; k++)
                    {
                        EFDC.BcWRCell ccWr = (EFDC.BcWRCell)bg.Cells[k];
                        if (ccWr != null)
                        {
                            this.Read_EE_ItemString(section, string.Format("QWR_{0}", k + 1), ref arr);
                            //weir or JPLUME - weights should be = 0.5
                            if (arr != null && arr.Length > 5)
                            {
                                int.TryParse(arr[2], out ccWr.KWRU);
                                int.TryParse(arr[5], out ccWr.KWRD);
                            }
                            // NQWRWC_BC_k sets the cell's series number; QWRE is then reset to 0
                            // for each cell of the group.
                            this.Read_EE_Item(section, string.Format("NQWRWC_BC_{0}", k + 1), ref ccWr.NQW_RQ);
                            ccWr.QWRE = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For flow boundaries only the forcing flag is read: every model flow group whose name
        /// equals CGNAM reads READ_VALS_FROM_INFLOW_FILE, then drops to forcing 1 when no flow
        /// series backs it. The loop runs once per CELL entry, so matching groups are updated
        /// ngroup times.
        /// </summary>
        private void BuildFlow(IniFile fi, Dictionary<string, string> section, ref EFDC.BoundaryGroup bg, int n, int j, int ngroup)
        {
            for (int i = 0; i < ngroup; i++)
            {
                FindBoundaryCell(_model, (EFDC.BoundaryType)n, section, i + 1);
                foreach(EFDC.BoundaryGroup group in _model.BcGroupFlow)
                {
                    if(group!=null)
                    {
                        if( group.Name.Equals(section["CGNAM"]))
                        {
                            // A missing key leaves iForcing as it was; a present but unparsable
                            // value sets it to 0.
                            this.Read_EE_Item(section, "READ_VALS_FROM_INFLOW_FILE", ref group.iForcing);
                            if (group.iForcing != 1)
                            {
                                // test if discharge values exists
                                if (_model.QSER.Count <= 0 || group.PrimaryId - 1 < 0)
                                    //Modify group type
                                    group.iForcing = 1;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges groups sharing an ID into the first group with that ID, moving later groups'
        /// cells into it, then keeps only groups that still hold cells. Example: IDs 1, 2, 1
        /// holding 2, 3 and 4 cells give group 1 with 6 cells and group 2 with 3. A group that was
        /// empty from the start is dropped too.
        /// </summary>
        private void CombineEquivalentGroups(ref List<EFDC.BoundaryGroup> boundaries)
        {
            EFDC.BoundaryGroup voldGroup;
            EFDC.BoundaryGroup vnewGroup;
            //identify groups which are able to merge
            for (int i = 0; i < boundaries.Count; i++)
            {
                voldGroup = boundaries[i];
                for (int j = i + 1; j < boundaries.Count; j++)
                {
                    vnewGroup = boundaries[j];
                    if (voldGroup.ID == vnewGroup.ID)
                    {
                        voldGroup.Cells.AddRange(vnewGroup.Cells);
                        vnewGroup.Cells.Clear();
                    }
                }
            }
            List<EFDC.BoundaryGroup> newbcgroups = new List<EFDC.BoundaryGroup>();
            foreach (EFDC.BoundaryGroup bcgrp in boundaries)
            {
                if (bcgrp.Cells.Count > 0)
                {
                    newbcgroups.Add(bcgrp);
                }
            }
            // Assigning through ref replaces the caller's list, here a model field, instead of
            // editing it in place; other references to the old list still see every group.
            boundaries = newbcgroups;
        }

        private void BuildLevels(IniFile fi, Dictionary<string, string> section, ref EFDC.BoundaryGroup bg, int n, int j, int ngroup)
        {
            for (int i = 0; i < ngroup; i++)
            {
                EFDC.BoundaryCell group = FindBoundaryCell(_model, (EFDC.BoundaryType)n, section, i + 1);
                if (group != null)
                {
                    group.Type = (EFDC.BoundaryType)n;
                    bg = FindBCGroup(_model, _model.BcGroupLevel, section["CGNAM"], j, n, group);
                    if (bg != null)
                    {
                        //level - read boundary Q multiplier
                        bg.Read_EE_QMult_BC(section);

                        // Level forcing needs a PSER series: with no PSER entries or a PrimaryId
                        // below 1 the group is set to forcing 1.
                        if (bg.iForcing != 1)
                        {
                            // test if discharge values exists
                            if (_model.PSER.Count <= 0 || bg.PrimaryId - 1 < 0)
                                //Modify group type
                                bg.iForcing = 1;
                        }

                        // level - read boundary weights
                        foreach (EFDC.BoundaryCell cell in bg.Cells)
                        {
                            if (cell != null)
                            {
                                // Only concentration slot 8 is read here, from key NPSWBC_WQ8, so
                                // ICSER needs at least nine entries.
                                this.Read_EE_Item(section, string.Format("NPSWBC_WQ{0}", 8), ref cell.ICSER[8]);
                                if (_model.IsWaterQualityOn)
                                {
                                    // Projects before V20180101 number WQ weights after the other
                                    // constituents: N = 4 + NTOX + NSXD, so with NTOX 1 and NSXD
                                    // 2, N is 7 and the first WQ variable reads WQWeight8_0 and
                                    // WQWeight8_1.
                                    if (_model.ProjVersion < EFDC.Versions.V20180101)
                                    {
                                        int N = 4 + _model.NTOX + _model.NSXD;

                                        for (int m = 0; m < _model.WQModule.NWQV; m++)
                                        {
                                            for (int jj = 0; jj < 2; jj++)
                                            {
                                                this.Read_EE_Item(section, string.Format("WQWeight{0}_{1}", m + N + 1, jj), ref cell.CWQ[jj, m]);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Newer projects use QSPWC8_WQ{jj}_W{m} with both indices
                                        // 0-based, e.g. QSPWC8_WQ1_W0 fills CWQ[1, 0].
                                        for (int m = 0; m < _model.WQModule.NWQV; m++)
                                        {
                                            for (int jj = 0; jj < 2; jj++)
                                            {
                                                this.Read_EE_Item(section, string.Format("QSPWC{0}_WQ{1}_W{2}", 8, jj, m), ref cell.CWQ[jj, m]);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        private void Read_EE_Boundary(IniFile a, string Section)
        {
            //read wq boundaries for model
            if (_model.IsWaterQualityOn) EFDC.WaterQualityModule.Get_WQ_OpenBCs(_model);

            Dictionary<string, string> section;

            // Example: 3 level, 2 flow and 1 structure group with no jet or WR groups give n = 6,
            // so CSER1 to CSER6 are tried and any later sections are not read.
            int n = _model.BcGroupFlow.Count + _model.BcGroupJet.Count + _model.BcGroupLevel.Count + _model.BcGroupStruct.Count + _model.BcGroupWR.Count;

            //load all boundaries
            EFDC.BoundaryGroup bg = null;
            int nType = 0;
            int nGroup = 0;
            for (int i = 1; i <= n; i++)
            {
                section = a.ReadSection("CSER" + i.ToString());
                // A section needs more than one key to be processed; a missing or near-empty
                // section is skipped.
                if (section != null && section.Count > 1)
                {
                    int.TryParse(section["INDEX"], out nType);
                    int.TryParse(section["I"], out nGroup);
                    //  build groups of cells for each kind of boundary
                    switch ((EFDC.BoundaryType)nType)
                    {
                            // The level (open) boundaries: the model keeps them under their side.
                            case EFDC.BoundaryType.South:
                            case EFDC.BoundaryType.East:
                            case EFDC.BoundaryType.West:
                            case EFDC.BoundaryType.North:
                                this.BuildLevels(a, section, ref bg, nType, i, nGroup);
                                break;
                            case EFDC.BoundaryType.Flow:
                                this.BuildFlow(a, section, ref bg, nType, i, nGroup);
                                break;
                            case EFDC.BoundaryType.WR:
                                this.BuildWR(a, section, ref bg, nType, i, nGroup);
                                break;
                            case EFDC.BoundaryType.Struct:
                                this.BuildStructures(a, section, ref bg, nType, i, nGroup);
                                break;
                            case EFDC.BoundaryType.JetPlume:
                                // Jet plume sections are handled by BuildStructuresEx, which
                                // searches the model's structure group list.
                                this.BuildStructuresEx(a, section, ref bg, nType, i, nGroup);
                                break;
                    }
                }
            }

            // Open-boundary WQ setup runs before merging, so each level group is initialized while
            // holding only its own cells.
            foreach (var group in _model.BcGroupLevel)
            {
                if (_model.IsWaterQualityOn)
                {
                    EFDC.WaterQualityModule.Initialize_WQBC_Open(_model, group);
                }
            }

            // The merged lists replace the model's lists, so a group reference taken before this
            // point may no longer be in them.
            CombineEquivalentGroups(ref _model.BcGroupLevel);
            CombineEquivalentGroups(ref _model.BcGroupFlow);
            CombineEquivalentGroups(ref _model.BcGroupWR);
            CombineEquivalentGroups(ref _model.BcGroupStruct);
            CombineEquivalentGroups(ref _model.BcGroupJet);
        }

        /// <summary>
        /// Sets each series name from key NAME in a per-series section whose name joins the prefix
        /// and the 1-based position; only a non-empty NAME replaces the current name, so a missing
        /// section changes nothing.
        /// </summary>
        private void Read_Tseries<T>(IniFile a, List<T> list, string commentStr) where T : EFDC.EFDC_DataSeries
        {
            string rstr = "";
            int k = 0;
            foreach (T ts in list)
            {
                EFDC.EFDC_DataSeries ser = ts;
                // Examples: prefix QSERTITLE at k 0 gives the section QSERTITLE, a tab, then 1; a
                // wind series at k 0 gives WSERTITLE, a tab, then 01, and at k 10 gives
                // WSERTITLE11 with no tab.
                if (ser.Type != EFDC.DataSeriesType.Wind) { rstr = commentStr + "\t" + (k + 1).ToString(); }
                else { if (k < 10) { rstr = commentStr + "\t0" + (k + 1).ToString(); } else { rstr = commentStr + (k + 1).ToString(); } }

                k++;
                ser.Name = a.ReadString(rstr, "NAME", "") != "" ? a.ReadString(rstr, "NAME", "") : ser.Name;
            }
        }

        /// <summary>
        /// Reads names for each series list in turn; the WQ concentration list is read only when
        /// water quality is on, and the salinity list uses the prefix SERTITLE.
        /// </summary>
        private void Read_EE_Dataseries(IniFile a)
        {
            Read_Tseries(a, _model.QSER, "QSERTITLE");
            Read_Tseries(a, _model.SSER, "SERTITLE");
            Read_Tseries(a, _model.TSER, "TSERTITLE");
            Read_Tseries(a, _model.DSER, "DSERTITLE");
            Read_Tseries(a, _model.TXSER, "TXSERTITLE");//read tox
            Read_Tseries(a, _model.SDSER, "SDSERTITLE");
            Read_Tseries(a, _model.SNSER, "SNSERTITLE");
            Read_Tseries(a, _model.PSER, "PSERTITLE");
            Read_Tseries(a, _model.AtmModule.ASER, "ASERTITLE");
            Read_Tseries(a, _model.WindModule.WSER, "WSERTITLE");
            Read_Tseries(a, _model.IceModule.ISER, "IceSERTITLE");
            Read_Tseries(a, _model.QCTLSER, "QCTLSERTITLE");//read qctl
            if (_model.IsWaterQualityOn) { Read_Tseries(a, _model.WQModule.CWQSR, "CWQSERTITLE"); }
        }

        /// <summary>
        /// Caps each cell's series indices ICSER[1] to ICSER[8] at the model's count NCSER for that
        /// slot, for level, flow, WR and jet groups, and returns the largest ICSER[8] seen in level
        /// groups whose type value lies from 3 to 6. The maximum is taken before capping, so it can
        /// exceed NCSER[8]. Example: ICSER[3] of 5 with NCSER[3] of 2 becomes 2.
        /// </summary>
        private int CheckWCFactors()
        {
            int val = 0;
            foreach (EFDC.BoundaryGroup group in this._model.BcGroupLevel)
            {
                for (int i = 0; i < group.Cells.Count; i++)
                {
                    for (int j = 1; j <= 8; j++)
                    {
                        if ((int)group.Type >= 3 && (int)group.Type <= 6 && j == 8)
                        {
                            val = Math.Max(val, group.Cells[i].ICSER[j]);
                        }
                        if (group.Cells[i].ICSER[j] > this._model.NCSER[j])
                        {
                            group.Cells[i].ICSER[j] = this._model.NCSER[j];
                        }
                    }
                }
            }

            foreach (EFDC.BoundaryGroup group in this._model.BcGroupFlow)
            {
                for (int i = 0; i < group.Cells.Count; i++)
                {
                    for (int j = 1; j <= 8; j++)
                    {
                        if (group.Cells[i].ICSER[j] > this._model.NCSER[j])
                        {
                            group.Cells[i].ICSER[j] = this._model.NCSER[j];
                        }
                    }
                }
            }
            foreach (EFDC.BoundaryGroup group in this._model.BcGroupWR)
            {
                for (int i = 0; i < group.Cells.Count; i++)
                {
                    for (int j = 1; j <= 8; j++)
                    {
                        if (group.Cells[i].ICSER[j] > this._model.NCSER[j])
                        {
                            group.Cells[i].ICSER[j] = this._model.NCSER[j];
                        }
                    }
                }
            }
            foreach (EFDC.BoundaryGroup group in this._model.BcGroupJet)
            {
                for (int i = 0; i < group.Cells.Count; i++)
                {
                    for (int j = 1; j <= 8; j++)
                    {
                        if (group.Cells[i].ICSER[j] > this._model.NCSER[j])
                        {
                            group.Cells[i].ICSER[j] = this._model.NCSER[j];
                        }
                    }
                }
            }

            return val;
        }

        /// <summary>
        /// Updates existing vegetation classes from 1-based keys; it never adds or removes classes,
        /// empty values leave fields unchanged, and isReadName false reads descriptions only.
        /// </summary>
        public void Read_EE_Vegetation(IniFile fi, string Section, bool isReadName = true)
        {
            EFDC.HydrodynamicModule mod = this._model.HydroModule;
            if (mod.VegClasses !=  null)
            {
                for (int i = 0; i < mod.VegClasses.Count; i++)
                {
                    EFDC.Vegetation grp = this._model.HydroModule.VegClasses[i];
                    string key = string.Format("Name({0})", i + 1);
                    string key2 = string.Format("Classdesc({0})", i + 1);
                    string Name = fi.ReadString(Section, key, "");
                    string desc = fi.ReadString(Section, key2, "");
                    if (isReadName && Name != "")
                    {
                        grp.Name = Name;
                    }
                    if (desc != "")
                    {
                        grp.Desc = desc;
                    }
                }
            }
        }

        private void Read_EE_Control(IniFile fi, string Section)
        {
            // NTracers defaults to 0 and is overwritten on every read.
            _model.nTracers = fi.ReadInteger(Section, "NTracers", 0);

            // The WQ and wave modules read their own keys from the same file when enabled.
            if (_model.IsWaterQualityOn)
                _model.WQModule.ReadIniFile(fi);
            if (_model.IsWaveOn)
                _model.WaveModule.ReadIniFile(fi);

            // The fallback is the current base date in the current culture's short format, which
            // the exact parse may reject; the TryParse branch then reads it back. Example: a US
            // short date such as 3/7/2015 fails the dash pattern but parses as 7 March 2015.
            string vs = fi.ReadString(Section, "BASEDATE", _model.Timing.DateBase.ToShortDateString());
            try
            {
                // Stored dates are month-day-year with dashes, e.g. 3-7-2015 is 7 March 2015. If
                // both parses fail the base date stays as it was.
                _model.Timing.DateBase = DateTime.ParseExact(vs, "M-d-yyyy", CultureInfo.InvariantCulture);
            }
            catch
            {
                if (DateTime.TryParse(vs, out DateTime vdt))
                    _model.Timing.DateBase = vdt;
            }

            // UTMZ is taken from the file only while the model has none (0), so a zone already set
            // is kept.
            if (_model.UTMZ == 0)
                _model.UTMZ = fi.ReadInteger(Section, "UTMZ", 0);
        }

        /// <summary>
        /// Reads the HSC and HCL file paths, loads each non-empty one, then regenerates the curve
        /// images; missing keys clear the stored paths.
        /// </summary>
        private void Read_EE_HABITAT(IniFile fi, string Section)
        {
            _model.HabitatModule.HSCSettings = fi.ReadString(Section, "HSCFile", "");
            if (!string.IsNullOrEmpty(_model.HabitatModule.HSCSettings))
            {
                _model.HabitatModule.ReadHabitatSFile(_model.HabitatModule.HSCSettings);
            }
            _model.HabitatModule.HCLSettings = fi.ReadString(Section, "HCLFile", "");
            if (!string.IsNullOrEmpty(_model.HabitatModule.HCLSettings))
            {
                _model.HabitatModule.ReadCriteriaFile(_model.HabitatModule.HCLSettings);
            }
            GenerateHSImages();
        }

        /// <summary>
        /// Builds the "x,y;x,y" points the XY editor reads for each habitat curve, with the last
        /// point left without a trailing ';', and exports a picture named after the curve
        /// description. Curves with no data are skipped.
        /// </summary>
        public void GenerateHSImages()
        {
            EVRALIX.EFDC.HabitatModule hab = _model.HabitatModule;
            for (int i = 0; i < hab.nHab; i++)
            {
                // Only indexes below both nHab and the HabHSC length are used.
                if (hab.HabHSC != null && i < hab.HabHSC.Length)
                {
                    string s = "";
                    EFDC.HSCType htype = hab.HabHSC[i];
                    if (htype != null && htype.HSC != null && htype.HSC.Data != null)
                    {
                        List<DataPoint> hsc = htype.HSC.Data;
                        // Example: points (0, 0), (1, 0.5) and (2, 1) give 0,0;1,0.5;2,1.
                        for (int j = 0; j < hsc.Count - 1; j++)
                        {
                            string str = string.Format("{0},{1}", hsc[j].X, hsc[j].Y);
                            s += string.Format("{0};", str);
                        }
                        s += string.Format("{0},{1}", hsc[hsc.Count - 1].X, hsc[hsc.Count - 1].Y);

                        // A new editor form is created per curve and used only to export its image
                        // under the curve's description.
                        frmXYEdit frm = new frmXYEdit(_model, s);
                        frm.ExportImage(htype.Desc);
                    }
                }
            }
        }

        /// <summary>
        /// Splits the value for key on runs of whitespace after trimming; a missing key leaves type
        /// as it was, including null.
        /// </summary>
        private void Read_EE_ItemString(Dictionary<string, string> section, string key, ref string[] type)
        {
            if (section.ContainsKey(key))
            {
                type = Regex.Split(section[key].Trim(), "\\s+");
            }
        }

        /// <summary>
        /// Leaves val untouched when the key is missing; when present but unparsable, TryParse sets
        /// it to 0. The bool and float overloads below follow the same rule with false and 0.
        /// </summary>
        private void Read_EE_Item(Dictionary<string, string> section, string key, ref int val)
        {
            if (section.ContainsKey(key))
            {
                int.TryParse(section[key], out val);
            }
        }

        private void Read_EE_Item(Dictionary<string, string> section, string key, ref bool val)
        {
            if (section.ContainsKey(key))
            {
                bool.TryParse(section[key], out val);
            }
        }

        private void Read_EE_Item(Dictionary<string, string> section, string key, ref float val)
        {
            if (section.ContainsKey(key))
            {
                float.TryParse(section[key], out val);
            }
        }

        #endregion

        #region Write

        /// <summary>
        /// Writes each boundary group in the order level, flow, jet, structure, WR with one index
        /// counting across all of them, then weight maps for atmosphere, wind and ice data that
        /// have more than one series.
        /// </summary>
        private void WriteEEControl(StreamWriter fo, EFDC.Constants.InputFormat fileFormat = EFDC.Constants.InputFormat.EE10)
        {
            int idx = 1;

            //BC/NONBC
            if (fileFormat == EFDC.Constants.InputFormat.EE10)
            {
                // Example: 2 level groups and 1 flow group get indices 1, 2 and 3, and the first
                // jet group continues at 4.
                foreach (EFDC.BoundaryGroup group in _model.BcGroupLevel) { group.Write_EE_Boundary_EE10(fo, idx++); }
                foreach (EFDC.BoundaryGroup group in _model.BcGroupFlow) { group.Write_EE_Boundary_EE10(fo, idx++); }
                foreach (EFDC.BoundaryGroup group in _model.BcGroupJet) { group.Write_EE_Boundary_EE10(fo, idx++); }
                foreach (EFDC.BoundaryGroup group in _model.BcGroupStruct) { group.Write_EE_Boundary_EE10(fo, idx++); }
                foreach (EFDC.BoundaryGroup group in _model.BcGroupWR) { group.Write_EE_Boundary_EE10(fo, idx++); }
            }
            else
            {
                foreach (EFDC.BoundaryGroup group in _model.BcGroupLevel) { group.Write_EE_Boundary_EE85(fo, idx++); }
                foreach (EFDC.BoundaryGroup group in _model.BcGroupFlow) { group.Write_EE_Boundary_EE85(fo, idx++); }
                foreach (EFDC.BoundaryGroup group in _model.BcGroupJet) { group.Write_EE_Boundary_EE85(fo, idx++); }
                foreach (EFDC.BoundaryGroup group in _model.BcGroupStruct) { group.Write_EE_Boundary_EE85(fo, idx++); }
                foreach (EFDC.BoundaryGroup group in _model.BcGroupWR) { group.Write_EE_Boundary_EE85(fo, idx++); }
            }

            //SERIES

            //atmospheric
            if (_model.NASER > 1)
            {
                // A weight map is built only on first use and then kept on the module, so later
                // saves reuse it.
                if (_model.AtmModule.AtmMap == null)
                    _model.AtmModule.AtmMap = new EFDC.EFDC_Weight(_model.Grid, _model.Timing, _model.NASER, _model.AtmModule.ASER);
                _model.AtmModule.AtmMap.SaveToEFDC_EE(fo, _model, _model.AtmModule.ASER, "ATM");
            }

            //wind            
            if (_model.NWSER > 1)
            {
                if (_model.WindModule.WindMap == null) _model.WindModule.WindMap = new EFDC.EFDC_Weight(_model.Grid, _model.Timing, _model.NWSER, _model.WindModule.WSER);
                _model.WindModule.WindMap.SaveToEFDC_EE(fo, _model, _model.WindModule.WSER, "WMV");
            }

            //"ICE" series
            if (_model.NISER > 1)
            {
                if (_model.IceModule.IceMap == null) _model.IceModule.IceMap = new EFDC.EFDC_Weight(_model.Grid, _model.Timing, _model.NISER, _model.IceModule.ISER);
                _model.IceModule.IceMap.SaveToEFDC_EE(fo, _model, _model.IceModule.ISER, "IMV");
            }
        }

        /// <summary>
        /// Writes each group into the given INI section with the same order and continuous
        /// numbering as the stream version.
        /// </summary>
        private void WriteEEControl(IniFile fi, string Section)
        {
            int k = 1;

            foreach (EFDC.BoundaryGroup gp in _model.BcGroupLevel)
            {
                gp.Write_EE_Boundary(fi, Section, k++);
            }
            foreach (EFDC.BoundaryGroup gp in _model.BcGroupFlow)
            {
                gp.Write_EE_Boundary(fi, Section, k++);
            }
            foreach (EFDC.BoundaryGroup gp in _model.BcGroupJet)
            {
                gp.Write_EE_Boundary(fi, Section, k++);
            }
            foreach (EFDC.BoundaryGroup gp in this._model.BcGroupStruct)
            {
                gp.Write_EE_Boundary(fi, Section, k++);
            }
            foreach (EFDC.BoundaryGroup gp in _model.BcGroupWR)
            {
                gp.Write_EE_Boundary(fi, Section, k++);
            }
        }

        private void WriteEEVegetation(IniFile fi, string Section)
        {
        }

        private EFDC.BoundaryGroup FindBCGroup(EFDC.Model m, List<EFDC.BoundaryGroup> groups, string name, int index, int type, EFDC.BoundaryCell cell = null)
        {
            Func<EFDC.BoundaryCell, bool> isSameCell = null;
            string defaultName = null;

            if (cell is EFDC.BcLevelCell)
            {
                EFDC.BcLevelCell target = (EFDC.BcLevelCell)cell;
                defaultName = "Level";
                isSameCell = c => c is EFDC.BcLevelCell
                    && ((EFDC.BcLevelCell)c).IBBC == target.IBBC && ((EFDC.BcLevelCell)c).JBBC == target.JBBC;
            }
            else if (cell is EFDC.BcFlowCell)
            {
                EFDC.BcFlowCell target = (EFDC.BcFlowCell)cell;
                defaultName = "Flow";
                isSameCell = c => c is EFDC.BcFlowCell
                    && ((EFDC.BcFlowCell)c).IQS == target.IQS && ((EFDC.BcFlowCell)c).JQS == target.JQS;
            }
            else if (cell is EFDC.BcWRCell)
            {
                EFDC.BcWRCell target = (EFDC.BcWRCell)cell;
                defaultName = "WR";
                isSameCell = c =>
                {
                    EFDC.BcWRCell wr = c as EFDC.BcWRCell;
                    return wr != null
                        && wr.IWRU == target.IWRU && wr.JWRU == target.JWRU && wr.KWRU == target.KWRU
                        && wr.IWRD == target.IWRD && wr.JWRD == target.JWRD && wr.KWRD == target.KWRD;
                };
            }
            else if (cell is EFDC.BcStructCell)
            {
                EFDC.BcStructCell target = (EFDC.BcStructCell)cell;
                defaultName = "Struct";
                isSameCell = c =>
                {
                    EFDC.BcStructCell sc = c as EFDC.BcStructCell;
                    return sc != null
                        && sc.IQCTLU == target.IQCTLU && sc.JQCTLU == target.JQCTLU
                        && sc.IQCTLD == target.IQCTLD && sc.JQCTLD == target.JQCTLD;
                };
            }
            else if (cell is EFDC.BcJetPlumeCell)
            {
                EFDC.BcJetPlumeCell target = (EFDC.BcJetPlumeCell)cell;
                defaultName = "Jet";
                isSameCell = c => c is EFDC.BcJetPlumeCell
                    && ((EFDC.BcJetPlumeCell)c).IQJP == target.IQJP && ((EFDC.BcJetPlumeCell)c).JQJP == target.JQJP;
            }

            if (isSameCell == null)
            {
                return null;
            }

            // Groups are checked in list order and the first match that passes MatchGroupName
            // wins; a group holding the cell under a different, non-default name is passed over
            // and the search goes on.
            foreach (EFDC.BoundaryGroup group in groups)
            {
                foreach (EFDC.BoundaryCell bc in group.Cells)
                {
                    if (isSameCell(bc))
                    {
                        EFDC.BoundaryGroup found = MatchGroupName(group, name, type, defaultName);
                        if (found != null)
                        {
                            return found;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Accepts a group whose name equals name, or whose name is empty or contains the default
        /// label for its kind, renaming it to name; either way the type is set. Example: name River
        /// against group Flow3 renames it River, while a group named Dam is rejected. A null group
        /// name matches only a null name.
        /// </summary>
        private static EFDC.BoundaryGroup MatchGroupName(EFDC.BoundaryGroup group, string name, int type, string defaultName)
        {
            if (group.Name == name)
            {
                group.Type = (EFDC.BoundaryType)type;
                return group;
            }
            if (group.Name != null && (group.Name.Contains(defaultName) || group.Name == ""))
            {
                group.Name = name;
                group.Type = (EFDC.BoundaryType)type;
                return group;
            }
            return null;
        }

        /// <summary>
        /// Writes the three precision keys that Read_EE_Precision reads, tab-indented under the
        /// section header.
        /// </summary>
        public void WriteEEPrecition(StreamWriter fo, string Section)
        {
            fo.WriteLine("[" + Section + "]");
            fo.WriteLine("\tHeightPrec={0}", EFDC.Settings.HeightPrec);
            fo.WriteLine("\tLengthPrec={0}", EFDC.Settings.LengthPrec);
            fo.WriteLine("\tTimePrec={0}", EFDC.Settings.TimePrec);
        }

        /// <summary>
        /// Writes the Setting keys, then the boundary groups, weight maps and harmonics, so those
        /// lines fall under the Setting header.
        /// </summary>
        private void WriteEESetting(StreamWriter fo, string Section, EFDC.Constants.InputFormat fileFormat = EFDC.Constants.InputFormat.EE10)
        {
            fo.WriteLine("[" + Section + "]");
            fo.WriteLine("\tTimePrec={0}", EFDC.Settings.TimePrec);
            fo.WriteLine("\tHeightPrec={0}", EFDC.Settings.HeightPrec);
            fo.WriteLine("\tLengthPrec={0}", EFDC.Settings.LengthPrec);
            fo.WriteLine("\tValueLength={0}", EFDC.Settings.ValueLength);
            WriteEEControl(fo, fileFormat);
            WriteEEHarmonics(fo);
        }

        /// <summary>
        /// INI counterpart of Read_EE_Setting with the same keys and series prefixes, plus boundary
        /// groups into Control and harmonic names; with water quality or waves on it also stores
        /// their polygon file paths and the WQ series count.
        /// </summary>
        private void WriteEESetting(IniFile fi, string Section)
        {
            fi.WriteInteger(Section, "TimePrec", EFDC.Settings.TimePrec);
            fi.WriteInteger(Section, "HeightPrec", EFDC.Settings.HeightPrec);
            fi.WriteInteger(Section, "LengthPrec", EFDC.Settings.LengthPrec);
            fi.WriteInteger(Section, "ValueLength", EFDC.Settings.ValueLength);
            WriteEEControl(fi, "Control");
            WriteEEVegetation(fi, "Control");
            WriteEEHarmonics(fi);

            if (_model.NWSER > 0)
            {
                for (int i = 0; i < _model.WindModule.WSER.Count; i++)
                {
                    _model.WindModule.WSER[i].WriteIniFile(fi, Section, "WSERN" + (i + 1).ToString());
                }
            }
            if (_model.NPSER > 0)
            {
                for (int i = 0; i < _model.PSER.Count; i++)
                {
                    _model.PSER[i].WriteIniFile(fi, Section, "PSER" + (i + 1).ToString());
                }
            }
            if (_model.NQSER > 0)
            {
                for (int i = 0; i < _model.QSER.Count; i++)
                {
                    _model.QSER[i].WriteIniFile(fi, Section, "QSER" + (i + 1).ToString());
                }
            }
            if (_model.NQWRSR > 0)
            {
                for (int i = 0; i < _model.QWRSR.Count; i++)
                {
                    _model.QWRSR[i].WriteIniFile(fi, Section, "QWRSR" + (i + 1).ToString());
                }
            }

            if (_model.IsSalinityOn && _model.SaltModule !=  null && _model.SSER != null)
            {
                for (int i = 0; i < _model.SSER.Count; i++)
                {
                    _model.SSER[i].WriteIniFile(fi, Section, "SSER" + (i + 1).ToString());
                }
            }
            if (_model.IsTemperatureOn && _model.TempModule != null && _model.TSER != null)
            {
                for (int i = 0; i < _model.TSER.Count; i++)
                {
                    _model.TSER[i].WriteIniFile(fi, Section, "TSER" + (i + 1).ToString());
                }
            }
            if (_model.IsDyeOn && _model.DyeModule !=  null && _model.DSER != null)
            {
                for (int i = 0; i < _model.DSER.Count; i++)
                {
                    _model.DSER[i].WriteIniFile(fi, Section, "DSER" + (i + 1).ToString());
                }
            }
            if (_model.IsSedimentOn)
            {
                for (int i = 0; i < _model.SDSER.Count; i++)
                {
                    _model.SDSER[i].WriteIniFile(fi, Section, "SDSER" + (i + 1).ToString());
                }
                for (int i = 0; i < _model.SNSER.Count; i++)
                {
                    _model.SNSER[i].WriteIniFile(fi, Section, "SNSER" + (i + 1).ToString());
                }
            }
            if (_model.IsToxicsOn)
            {
                for (int i = 0; i < _model.TXSER.Count; i++)
                {
                    _model.TXSER[i].WriteIniFile(fi, Section, "TXSER" + (i + 1).ToString());
                }
            }

            if (_model.IsWaterQualityOn)
            {
                fi.WriteString("WaterQuality", "WQZG", _model.WQModule.RPEM.PolyFile);
                fi.WriteInteger("WaterQuality", "NCSERW", _model.WQModule.CWQSR.Count);
            }
            if (_model.IsWaveOn)
            {
                fi.WriteString("Wave", "WAVPFILE", _model.WaveModule.PolyFile);
            }
        }

        public string ReadLogReport(EFDC.Model model)
        {
            // Without a work path there is nothing to read and an empty string is returned.
            if (model.WorkPath == null) return String.Empty;

            // STDOUT.txt in the work path takes priority over EFDC.5-STA.OUT when it exists.
            string logfile = Path.Combine(model.WorkPath, "EFDC.5-STA.OUT");
            if (File.Exists(Path.Combine(model.WorkPath, "STDOUT.txt"))) { logfile = Path.Combine(model.WorkPath, "STDOUT.txt"); }
            string logstr = String.Empty;

            if (File.Exists(logfile))
            {
                try
                {
                    // FileShare.ReadWrite lets the log be read while another process still has it
                    // open for writing.
                    using (StreamReader sr = new StreamReader(new FileStream(logfile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    {
                        logstr = sr.ReadToEnd();
                    }
                }
                catch (Exception ex) { CommonLib.ShowReadWriteFileError(logfile, ex, true); }
                // Each line break is followed by a tab, so every line after the first is indented;
                // a failed read is reported and yields an empty string.
                logstr = logstr.Replace(Environment.NewLine, Environment.NewLine + "\t");
            }
            return logstr;
        }

        /// <summary>
        /// Overwrites EFDC.Explorer.Run_Report.txt in path with the model's run log.
        /// </summary>
        public void WriteEFDC_Log(string path)
        {
            StreamWriter fo = new StreamWriter(Path.Combine(path, "EFDC.Explorer.Run_Report.txt"));
            fo.Write(_model.Run_Log);
            fo.Close();
        }

        /// <summary>
        /// Writes the full configuration as a UTF-16 text file: a fixed header with title, dates
        /// and calibration counts, then boundary, harmonic, bed core, module, calibration and
        /// settings blocks. Errors are reported through CommonLib rather than thrown.
        /// </summary>
        public void WriteToFile(string strFileName, EFDC.Constants.InputFormat fileFormat = EFDC.Constants.InputFormat.EE10)
        {
            Console.WriteLine("WriteToFile");
            try
            {
                using (StreamWriter fo = new StreamWriter(strFileName, false, Encoding.Unicode))
                {
                    fo.WriteLine("{0}", "[EFDCExplorer]");
                    fo.WriteLine("Title=" + _model.RunTitle);
                    // Dates use MM/dd/yyyy HH:mm:ss; a slash in a .NET custom format stands for
                    // the current culture's date separator.
                    fo.WriteLine("TIMEDATE={0:MM/dd/yyyy HH:mm:ss}", _model.Timing.DateBase);
                    fo.WriteLine("TIMEDATE2={0:MM/dd/yyyy HH:mm:ss}", _model.Timing.DateEnd);
                    fo.WriteLine();
                    // UPDATE records the time of this save.
                    fo.WriteLine("UPDATE={0:MM/dd/yyyy HH:mm:ss}", DateTime.Now);
                    fo.WriteLine("{0}", "/");
                    fo.WriteLine("{0}", "[TimeUnits]");
                    fo.WriteLine("{0}", "[Calibration]");
                    fo.WriteLine("{0}", "[Precision]");
                    fo.WriteLine("{0}", "[Control]");
                    fo.WriteLine("SOC=");
                    fo.WriteLine("SMAL=");
                    // MaxProjects is written as 30 whatever the current value.
                    fo.WriteLine("MaxProjects={0}", 30);
                    fo.WriteLine("{0}", "[PriorProject]");
                    fo.WriteLine("{0}", "[PERTBWQ]");
                    fo.WriteLine("{0}", "[dm_dataExchange]");
                    fo.WriteLine("{0}", "[Dataseries]");
                    fo.WriteLine("ViewYear=");
                    fo.WriteLine("strName1={0}", "");
                    fo.WriteLine("strExpName={0}", "");
                    fo.WriteLine("TimeFormat={0}", "");
                    fo.WriteLine("Date=");
                    fo.WriteLine("no data value={0}", "");
                    fo.WriteLine("{0}", "[FileList]");
                    fo.WriteLine("{0}", "[Setting]");
                    fo.WriteLine("AnalysisPath={0}", _model.AnalysisPath);
                    fo.WriteLine("ValueLength=");
                    fo.WriteLine("TimeTol={0}", _model.Calibration.TimeTol);
                    fo.WriteLine("TimeOffset={0}", _model.Calibration.TimeOffset);

                    fo.WriteLine("NTSPTC={0}", _model.CalTS.Count);
                    fo.WriteLine("NTCTLFC={0}", _model.CalTrack.Count);
                    fo.WriteLine("NTCTLFSFC={0}", _model.CalTrackStationFile);
                    fo.WriteLine("NVPFC={0}", _model.CalVP.Count);
                    fo.WriteLine("NTSPTC={0}", _model.CalTS.Count);
                    fo.WriteLine("NHFC={0}", _model.CalHF.Count);
                    fo.WriteLine("NEFLXC={0}", _model.CalFlux.Count);
                    fo.WriteLine("NPLOT2FC={0}", _model.SavedPlots_LP.Count);
                    fo.WriteLine("NPLOT2FVC={0}", _model.SavedPlots_2DV.Count);
                    fo.WriteLine("NPLOT2FHC={0}", _model.SavedPlots_2DH.Count);
                    fo.WriteLine("NPLOT3FC={0}", _model.SavedPlots_3D.Count);

                    fo.WriteLine("{0}", "[TimeSeries]");
                    fo.WriteLine();

                    WriteEEControl(fo, fileFormat);
                    WriteEEHarmonics(fo);
                    WriteEEBedCores(fo);

                    // Sediment, particle tracking, water quality and wave blocks are written only
                    // when the matching module is enabled.
                    if (_model.IsSedimentOn)
                    {
                        Write_EE_SedimentInfo(fo);
                        _model.SedimentModule.WriteIniFile(fo);
                    }

                    if (_model.IsLPTOn)
                    {
                        Write_EE_ParticleTracking(fo);
                        Write_EE_DrifterGroup(fo);
                    }

                    if (_model.IsWaterQualityOn)
                    {
                        _model.WQModule.WriteIniFile(fo);
                    }

                    if (_model.IsWaveOn)
                    {
                        _model.WaveModule.WriteIniFile(fo);
                    }

                    EE_Calibration.Write_EE_Files(fo, _model, "CalibrationPlot", fileFormat);
                    EE_Calibration.Write_SavedPlots(fo, _model, "SavedPlots");

                    // Only the EEMS85 format gets a separate Precision section; the Setting
                    // section written next carries the precision keys in either format.
                    if (fileFormat == EFDC.Constants.InputFormat.EEMS85)
                    {
                        WriteEEPrecition(fo, "Precision");
                    }
                    WriteEESetting(fo, "Setting", fileFormat);
                    WriteEEVegetation(fo, "Vegetation", true);
                    WriteEEGWSeePage(fo, "GWSEEP", true);
                    WriteEEHabitat(fo, "HABITAT");
                    TS_General.Write_EE_TSLayout(fo, "PlotChart");
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(strFileName, ex, true);
            }
        }

        /// <summary>
        /// Writes the drifter group count under a ParticleTracking header.
        /// </summary>
        private void Write_EE_ParticleTracking(StreamWriter fw)
        {
            fw.WriteLine("[" + "ParticleTracking" + "]");
            fw.WriteLine("\tmNumberOfDrifterGroups={0}", _model.LPTModule.DrifterGroup.Count);
        }

        /// <summary>
        /// Writes SEDD50(n) with the 1-based class index for cohesive classes only; non-cohesive
        /// classes are skipped, so the indices can have gaps.
        /// </summary>
        private void Write_EE_SedimentInfo(StreamWriter fw)
        {
            fw.WriteLine("[" + "Sediment" + "]");

            List<EFDC.SedimentClass> sedimentclass = _model.SedimentModule.Classes;
            for (int n = 0; n < sedimentclass.Count; n++)
            {
                if (!sedimentclass[n].IsNonCohesive)
                    fw.WriteLine("\tSEDD50({0})={1}", (n + 1), sedimentclass[n].SEDDIA);
            }
        }

        /// <summary>
        /// Writes each drifter group under headers Drifter1, Drifter2 and so on in list order, the
        /// numbering Read_EE_DrifterGroup reads.
        /// </summary>
        private void Write_EE_DrifterGroup(StreamWriter fw)
        {
            int k = 1;
            foreach (EFDC.EEDrifterGroup drifter in _model.LPTModule.DrifterGroup)
            {
                string rstr = String.Format("[Drifter{0}]", k++);
                fw.WriteLine(rstr);
                drifter.WriteEEFile(fw);
            }
        }

        /// <summary>
        /// Reads existing drifter groups from sections Drifter1, Drifter2 and so on by position,
        /// creating none; when NoSymbolStyle reports true both symbols are marked NoStyle.
        /// </summary>
        public void Read_EE_DrifterGroup(IniFile fi)
        {
            if (_model.LPTModule == null)
            {
                return;
            }
            int k = 1;
            foreach (EFDC.EEDrifterGroup drifter in _model.LPTModule.DrifterGroup)
            {
                drifter.ReadIniFile(fi, string.Format("Drifter{0}", k++), false);
                if (_model.LPTModule.NoSymbolStyle())
                {
                    drifter.Symbol.NoStyle = true;
                    drifter.SymbolIC.NoStyle = true;
                }
            }
        }

        /// <summary>
        /// Overwrites strFileName as UTF-16 with the Setting block in EE10 layout, followed by the
        /// time series and calibration chart layouts.
        /// </summary>
        public void WriteToFileIni(string strFileName, EFDC.Constants.InputFormat fileFormat = EFDC.Constants.InputFormat.EE10)
        {
            string Section = "EFDCExplorer";
            try
            {
                using (StreamWriter fo = new StreamWriter(strFileName, false, Encoding.Unicode))
                {
                    Section = "Setting";
                    WriteEESetting(fo, Section, EFDC.Constants.InputFormat.EE10);
                    EVRALIX.TS_General.Write_EE_TSLayout(fo, "TimeSeriesPlots");
                    EVRALIX.TS_General.Write_EE_Chart_CalLayouts(fo, "CalibrationPlots");
                }
            }
            catch (Exception ex)
            {
                EVRALIX.CommonLib.ShowReadWriteFileError(strFileName, ex, true);
            }
        }

        /// <summary>
        /// Folds unnamed boundary groups of each kind together: an unnamed group collects cells
        /// from later unnamed groups, gets a generated name (BSM, WLD, BWR or BJP plus a counter),
        /// and the folded groups are removed. Each kind's list is replaced by a new list of the
        /// groups not marked used.
        /// </summary>
        public void BuidBCGroups()
        {
            string pattern = "";
            int k = 0;

            //build by naming convention based on type of boundary
            pattern = "BSM{0}";
            // used[j] marks groups folded into an earlier one; they are left out of the rebuilt
            // list.
            bool[] used = new bool[_model.BcGroupFlow.Count];
            k = 0;
            List<EFDC.BoundaryGroup> groups = new List<EFDC.BoundaryGroup>();
            for (int i = 0; i < _model.BcGroupFlow.Count; i++)
            {
                EFDC.BoundaryGroup optA = _model.BcGroupFlow[i];
                if (!used[i])
                {
                    if (string.IsNullOrEmpty(optA.Name) || string.IsNullOrWhiteSpace(optA.Name))
                    {
                        List<EFDC.BcFlowCell> bndlst = new List<EFDC.BcFlowCell>();

                        for (int j = i + 1; j < _model.BcGroupFlow.Count; j++)
                        {
                            EFDC.BoundaryGroup optB = _model.BcGroupFlow[j];
                            if (optA.Type == optB.Type && string.IsNullOrEmpty(optB.Name) || string.IsNullOrWhiteSpace(optB.Name))
                            {
                                foreach (EFDC.BcFlowCell cellA in optA.Cells)
                                {
                                    foreach (EFDC.BcFlowCell cellB in optB.Cells)
                                    {
                                        // FindBcCell on A's cell returns null when B's cell is not
                                        // at that position, and each such pair adds B's cell to
                                        // the gathered list.
                                        EFDC.BoundaryCell vcell = cellA.FindBcCell(cellB.IQS, cellB.JQS);
                                        if (vcell == null) { bndlst.Add(cellB); }
                                    }
                                }
                                used[j] = true;
                            }
                        }

                        // k grows only when cells were gathered, so names run BSM1, BSM2 and so on
                        // over the groups that absorbed something; A stays unnamed if nothing was
                        // gathered.
                        if (bndlst.Count > 0)
                        {
                            k = k + 1;
                            optA.Name = string.Format(pattern, k);
                            foreach (EFDC.BcFlowCell cell in bndlst)
                            {
                                optA.Add(cell);
                            }
                        }
                    }
                }
            }
            for (int i = 0; i < used.Length; i++)
            {
                if (!used[i])
                {
                    groups.Add(_model.BcGroupFlow[i]);
                }
            }
            _model.BcGroupFlow = groups;

            //build by naming convention based on type of boundary
            pattern = "WLD{0}";
            k = 0;
            used = new bool[_model.BcGroupStruct.Count];
            for (int i = 0; i < _model.BcGroupStruct.Count; i++)
            {
                EFDC.BoundaryGroup optA = _model.BcGroupStruct[i];
                if (!used[i])
                {
                    if (string.IsNullOrEmpty(optA.Name) || string.IsNullOrWhiteSpace(optA.Name))
                    {
                        List<EFDC.BcStructCell> bndlst = new List<EFDC.BcStructCell>();

                        for (int j = i + 1; j < _model.BcGroupStruct.Count; j++)
                        {
                            EFDC.BoundaryGroup optB = _model.BcGroupStruct[j];
                            // Structure groups must share a type and have a blank name to be
                            // folded, and cells are compared at both their upstream and downstream
                            // positions.
                            if (optA.Type == optB.Type)
                            {
                                if (string.IsNullOrEmpty(optB.Name) || string.IsNullOrWhiteSpace(optB.Name))
                                {
                                    foreach (EFDC.BcStructCell cellA in optA.Cells)
                                    {
                                        foreach (EFDC.BcStructCell cellB in optB.Cells)
                                        {
                                            EFDC.BoundaryCell vcellU = cellA.FindBcCell(cellB.IQCTLU, cellB.JQCTLU);
                                            EFDC.BoundaryCell vcellD = cellA.FindBcCell(cellB.IQCTLD, cellB.JQCTLD);
                                            if (vcellU == null || vcellD == null) { bndlst.Add(cellB); }
                                        }
                                    }
                                    used[j] = true;
                                }
                            }
                        }

                        if (bndlst.Count > 0)
                        {
                            k = k + 1;
                            optA.Name = string.Format(pattern, k);
                            foreach (EFDC.BcStructCell cell in bndlst)
                            {
                                optA.Add(cell);
                            }
                        }
                    }
                }
            }
            groups = new List<EFDC.BoundaryGroup>();
            for (int i = 0; i < used.Length; i++)
            {
                if (!used[i])
                {
                    groups.Add(_model.BcGroupStruct[i]);
                }
            }
            _model.BcGroupStruct = groups;
            //build by naming convention based on type of boundary
            k = 0;
            used = new bool[_model.BcGroupLevel.Count];
            for (int i = 0; i < _model.BcGroupLevel.Count; i++)
            {
                EFDC.BoundaryGroup optA = _model.BcGroupLevel[i];

                // The level (open) boundary groups of every side are named "BSM{n}"; the one
                // counter k is shared across the sides.
                if (optA.Type == EFDC.BoundaryType.South || optA.Type == EFDC.BoundaryType.East
                    || optA.Type == EFDC.BoundaryType.West || optA.Type == EFDC.BoundaryType.North) { pattern = "BSM{0}"; }

                if (!used[i])
                {
                    if (string.IsNullOrEmpty(optA.Name) || string.IsNullOrWhiteSpace(optA.Name))
                    {
                        List<EFDC.BcLevelCell> bndlst = new List<EFDC.BcLevelCell>();

                        for (int j = i + 1; j < _model.BcGroupLevel.Count; j++)
                        {
                            EFDC.BoundaryGroup optB = _model.BcGroupLevel[j];
                            // Level groups also skip groups already folded and must be on the same
                            // side.
                            if (!used[j] && optA.Type == optB.Type)
                            {
                                if (string.IsNullOrEmpty(optB.Name) || string.IsNullOrWhiteSpace(optB.Name))
                                {
                                    foreach (EFDC.BcLevelCell cellA in optA.Cells)
                                    {
                                        foreach (EFDC.BcLevelCell cellB in optB.Cells)
                                        {
                                            EFDC.BoundaryCell vcell = cellA.FindBcCell(cellB.IBBC, cellB.JBBC);
                                            if (vcell == null) { bndlst.Add(cellB); }
                                        }
                                    }
                                    used[j] = true;
                                }
                            }
                        }

                        if (bndlst.Count > 0)
                        {
                            k = k + 1;
                            optA.Name = string.Format(pattern, k);
                            foreach (EFDC.BcLevelCell cell in bndlst)
                            {
                                optA.Add(cell);
                            }
                        }
                    }
                }
            }
            groups = new List<EFDC.BoundaryGroup>();
            for (int i = 0; i < used.Length; i++)
            {
                if (!used[i])
                {
                    groups.Add(_model.BcGroupLevel[i]);
                }
            }
            _model.BcGroupLevel = groups;

            //build by naming convention based on type of boundary
            pattern = "BWR{0}";
            k = 0;
            used = new bool[_model.BcGroupWR.Count];
            for (int i = 0; i < _model.BcGroupWR.Count; i++)
            {
                EFDC.BoundaryGroup optA = _model.BcGroupWR[i];
                if (!used[i])
                {
                    if (string.IsNullOrEmpty(optA.Name) || string.IsNullOrWhiteSpace(optA.Name))
                    {
                        List<EFDC.BcWRCell> bndlst = new List<EFDC.BcWRCell>();

                        for (int j = i + 1; j < _model.BcGroupWR.Count; j++)
                        {
                            EFDC.BoundaryGroup optB = _model.BcGroupWR[j];
                            // WR groups are folded on a blank name alone, comparing upstream and
                            // downstream positions.
                            if (string.IsNullOrEmpty(optB.Name) || string.IsNullOrWhiteSpace(optB.Name))
                            {
                                foreach (EFDC.BcWRCell cellA in optA.Cells)
                                {
                                    foreach (EFDC.BcWRCell cellB in optB.Cells)
                                    {
                                        EFDC.BoundaryCell vcellU = cellA.FindBcCell(cellB.IWRU, cellB.JWRU);
                                        EFDC.BoundaryCell vcellD = cellA.FindBcCell(cellB.IWRD, cellB.JWRD);
                                        if (vcellU == null || vcellD == null) { bndlst.Add(cellB); }
                                    }
                                }
                                used[j] = true;
                            }
                        }

                        if (bndlst.Count > 0)
                        {
                            k = k + 1;
                            optA.Name = string.Format(pattern, k);
                            foreach (EFDC.BcWRCell cell in bndlst)
                            {
                                optA.Add(cell);
                            }
                        }
                    }
                }
            }
            groups = new List<EFDC.BoundaryGroup>();
            for (int i = 0; i < used.Length; i++)
            {
                if (!used[i])
                {
                    groups.Add(_model.BcGroupWR[i]);
                }
            }
            _model.BcGroupWR = groups;

            //build by naming convention based on type of boundary
            pattern = "BJP{0}";
            k = 0;
            used = new bool[_model.BcGroupJet.Count];
            for (int i = 0; i < _model.BcGroupJet.Count; i++)
            {
                EFDC.BoundaryGroup optA = _model.BcGroupJet[i];
                if (!used[i])
                {
                    if (string.IsNullOrEmpty(optA.Name) || string.IsNullOrWhiteSpace(optA.Name))
                    {
                        List<EFDC.BcJetPlumeCell> bndlst = new List<EFDC.BcJetPlumeCell>();

                        for (int j = i + 1; j < _model.BcGroupJet.Count; j++)
                        {
                            EFDC.BoundaryGroup optB = _model.BcGroupJet[j];
                            if (string.IsNullOrEmpty(optB.Name) || string.IsNullOrWhiteSpace(optB.Name))
                            {
                                foreach (EFDC.BcJetPlumeCell cellA in optA.Cells)
                                {
                                    foreach (EFDC.BcJetPlumeCell cellB in optB.Cells)
                                    {
                                        // Jet cells are compared by their upstream indices.
                                        EFDC.BoundaryCell vcell = cellA.FindBcCell(cellB.IUPJP, cellB.JUPJP);
                                        if (vcell == null) { bndlst.Add(cellB); }
                                    }
                                }
                                used[j] = true;
                            }
                        }

                        if (bndlst.Count > 0)
                        {
                            k = k + 1;
                            optA.Name = string.Format(pattern, k);
                            foreach (EFDC.BcJetPlumeCell cell in bndlst)
                            {
                                optA.Add(cell);
                            }
                        }
                    }
                }
            }
            groups = new List<EFDC.BoundaryGroup>();
            for (int i = 0; i < used.Length; i++)
            {
                if (!used[i])
                {
                    groups.Add(_model.BcGroupJet[i]);
                }
            }
            _model.BcGroupJet = groups;
        }//then BuildBCGroups
        #endregion
    }//end of class
}
