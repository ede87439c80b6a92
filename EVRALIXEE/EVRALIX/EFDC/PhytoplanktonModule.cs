/*
 * Holds the live algae classes of a water-quality model and moves them between memory, a JSON
 * parameter file, an initial-condition file and one time-series file per class. The constructor
 * seeds four default groups only when the water-quality module's IsWQ102 flag is set.
 * ReadFromFiles rebuilds the class list from JSON and then reads the IC file with the new count,
 * and WriteToFiles writes the JSON, the IC file and the PHYTOSR series. UpdateALGAG102 moves the
 * algae entries of the water-quality arrays behind 19 other entries, and UpdateSD2Biota copies
 * sediment diagenesis fractions into groups 1 to 3. m_NC, the Classes list and the ClassCnt of
 * each model.PHYSR series are kept in step through ResizeClasses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Specialises WCTransportModule for PhytoplanktonClass; the inherited members used here are
    /// Classes, m_NC, m_model, IC, ICStats, header, m_prec and the IC file reader and writer.
    /// </summary>
    public class PhytoplanktonModule : WCTransportModule<PhytoplanktonClass>
    {

        /// <summary>
        /// Copied from the JSON data by ReadFromPhytoplanktonJSON and from another module by
        /// GetDataFrom; growth_kinetic_flag below is handled the same way.
        /// </summary>
        public int initial_flag;
        public int growth_kinetic_flag;
        /// <summary>
        /// Starts empty in the constructor; GetDataFrom replaces it with the DeepClone result of
        /// the source module's list.
        /// </summary>
        public List<WQ_Boundary> bcCells;

        /// <summary>
        /// Number of live algae classes. Reading returns m_NC. Setting calls ResizeClasses, which
        /// trims or pads Classes and updates the PHYSR class counts, and then clears ICStats
        /// because those statistics were built for the old count.
        /// </summary>
        public int NALGAE
        {
            get
            {
                return m_NC;
            }
            set
            {
                this.ResizeClasses(value);
                this.ICStats = null;
            }
        }

        /// <summary>
        /// Starts with no classes. When the model has no water-quality module, the constructor
        /// returns with an empty list and m_NC at 0. m_prec = 5 gives the IC writer in WriteToFiles
        /// a field width of 14 (5 + 9).
        /// </summary>
        public PhytoplanktonModule(Model model) : base(model, ConstituentType.Zooplankton, 1)
        {
            this.bcCells = new List<WQ_Boundary>();
            this.FileIC = "PHYTO_200IC";
            this.FileBC = "PHYTOLOGY_WQ102.";
            this.m_prec = 5;
            m_NC = 0;

            this.Classes = new List<PhytoplanktonClass>();

            WaterQualityModule wq = model.WQModule;
            if (wq == null) return;

            // The first default class gets index 0, and the next three get indices 1 to 3. Each
            // one is sized to NWQZ zones.
            PhytoplanktonClass phyto = new PhytoplanktonClass(0, wq.NWQZ);


            // Default groups exist only in the IsWQ102 layout. The three colonial groups are
            // active when water-quality classes 0 to 2 have ISTRWQ above zero. Without this
            // layout, the list stays empty and NALGAE is 0.
            if (wq.IsWQ102)
            {
                phyto.Name = "DIATOM_COLONIAL";
                phyto.group_index = 1;
                phyto.Units = new UnitCarbonMilligramPerLiter();
                phyto.UnitLabel = "mgC/l";
                phyto.IsActive = wq.Classes[0].ISTRWQ > 0;
                this.Classes.Add(phyto);

                phyto = new PhytoplanktonClass(1, wq.NWQZ);
                phyto.group_index = 2;
                phyto.Name = "GREEN_COLONIAL";
                phyto.Units = new UnitCarbonMilligramPerLiter();
                phyto.UnitLabel = "mgC/l";
                phyto.IsActive = wq.Classes[1].ISTRWQ > 0;
                this.Classes.Add(phyto);

                phyto = new PhytoplanktonClass(2, wq.NWQZ);
                phyto.group_index = 3;
                phyto.Name = "MIXED_COLONIAL";
                phyto.Units = new UnitCarbonMilligramPerLiter();
                phyto.UnitLabel = "mgC/l";
                phyto.IsActive = wq.Classes[2].ISTRWQ > 0;
                this.Classes.Add(phyto);

                phyto = new PhytoplanktonClass(3, wq.NWQZ);
                phyto.group_index = 4;
                phyto.Name = "BLUE_GREEN";
                phyto.Units = new UnitCarbonMilligramPerLiter();
                phyto.UnitLabel = "mgC/l";
                // Blue-green activity follows IDNOTRVA, not an ISTRWQ flag of a fourth
                // water-quality class.
                phyto.IsActive = wq.IDNOTRVA > 0;
                this.Classes.Add(phyto);
            }

            // m_NC is assigned directly, not through NALGAE, so ResizeClasses and the PHYSR class
            // counts are not touched during construction.
            m_NC = this.Classes.Count;
        }

        public void GetDataFrom(PhytoplanktonModule phyto)
        {
            // A null source leaves this module unchanged.
            if (phyto == null) return;
            this.initial_flag = phyto.initial_flag;
            this.growth_kinetic_flag = phyto.growth_kinetic_flag;

            // Both lists are replaced with DeepClone results of the source's lists, not with
            // references to them.
            this.bcCells = DeepCopyByExpressionTrees.DeepClone(phyto.bcCells);

            this.Classes = DeepCopyByExpressionTrees.DeepClone(phyto.Classes);
            // Assigning NALGAE trims or pads the cloned list to the source's m_NC. It also updates
            // every PHYSR series' ClassCnt and clears ICStats.
            this.NALGAE = phyto.NALGAE;
        }

        /// <summary>
        /// NALGAE - Number of Live Algae Species
        /// </summary>
        public override void ResizeClasses(int NC)
        {
            // m_NC is set first. Surplus classes are then removed from the end, and missing ones
            // are appended. Example: four classes resized to 2 drops the last two; resized to 6
            // appends classes numbered 5 and 6, since each new one takes Classes.Count + 1.
            m_NC = NC;

            Classes = Classes ?? new List<PhytoplanktonClass>();
            while (Classes.Count > m_NC)
                this.Classes.RemoveAt(this.Classes.Count - 1);
            // New classes are sized to NWQZ zones, or to 0 zones when the model or its
            // water-quality module is absent.
            int nwqz = 0;
            if ((m_model != null) && (m_model.WQModule != null))
                nwqz = m_model.WQModule.NWQZ;
            while (Classes.Count < m_NC)
                this.Classes.Add(new PhytoplanktonClass(Classes.Count + 1, nwqz));

            // Every series in m_model.PHYSR is given the new class count, so the series stay in
            // step with the list.
            foreach (ConcentrationDataSeries phyto in m_model.PHYSR)
                phyto.ClassCnt = m_NC;
        }

        public override void ResizeArrays()
        {
            // Re-applying the current count leaves a full list as it is. It pads a short list back
            // to m_NC and refreshes the PHYSR class counts.
            this.ResizeClasses(this.m_NC);
        }

        public void ResizeArraysNWQZ(int nwqz)
        {
            // Changes only each class's zone arrays; the number of classes stays the same.
            foreach (PhytoplanktonClass phyto in this.Classes)
                phyto.ResizeArrays(nwqz);
        }

        public override void InitializeHeaderArray()
        {
            // Resets the header map to the single key ALGAE_INITAL_B0 with an empty value.
            this.header.Clear();
            header.Add("ALGAE_INITAL_B0", "");
        }

        public int CountMobility(int mobility_flag = 0)
        {
            // Counts the classes whose mobility_flag equals the argument. The default argument
            // counts classes flagged 0, and an empty list gives 0.
            int j = 0;
            for (int i = 0; i < Classes.Count; i++)
            {
                if (Classes[i].mobility_flag == mobility_flag)
                    j++;
            }
            return j;
        }

        public void ReadFromFiles(Model model, string strPath, IODiagnostic diag, string fileName = "allfiles")
        {
            // PHYTOPLANKTON_AND_SEDIMENT_DIAGENESIS is preferred and PHYTOSR is the fallback. If
            // neither exists, the current classes are kept.
            string file = Path.Combine(strPath, "PHYTOPLANKTON_AND_SEDIMENT_DIAGENESIS");
            if (!File.Exists(file))
                file = Path.Combine(strPath, "PHYTOSR");
            if (File.Exists(file))
                ReadFromPhytoplanktonJSON(model, file);

            // The JSON read must come first: it rebuilds Classes and sets m_NC, and the IC read
            // below uses that m_NC as its class count.
            int KC = model.Grid.KC;
            file = Path.Combine(strPath, "PHYTO_200IC");
            if (File.Exists(file))
                ReadFromFileIC(strPath, "PHYTO_200IC", ref this.IC, KC, 0, this.m_NC, diag);
        }
        public void ReadTimeSeries(Model model, string strPath, IODiagnostic diag, string fileName = "allfiles")
        {
            // Reads CWQSR series either one file per algae class or from a single named file. The
            // per-class form is chosen only when the name is exactly PHYTOSR1-5.
            string file = "";
            int KC = model.Grid.KC;
            WaterQualityModule wq = model.WQModule;
            PhytoplanktonModule phyto = model.PhytoModule;
            ZooplanktonModule zoop = model.ZoopModule;
            // 19 is the index of the first algae slot in the water-quality arrays, which is the
            // layout UpdateALGAG102 builds.
            int hardCodeCWQSRIndex = 19;
            int ALGAE = phyto != null ? phyto.NALGAE : 0;
            int NZ = zoop != null ? zoop.NZOOP : 0;
            if (fileName.Equals("PHYTOSR1-5"))
            {

                // Reads PHYTOSR1, PHYTOSR2 and so on up to NALGAE. It stops as soon as class index
                // + 19 reaches the length of NWQCSR. Example: with NWQCSR of length 22 and four
                // classes, only PHYTOSR1 to PHYTOSR3 are read.
                for (int i = 0; i < ALGAE; i++)
                {
                    if (i + hardCodeCWQSRIndex >= wq.NWQCSR.Length)
                        return;
                    file = string.Format("PHYTOSR{0}", i + 1);
                    // Each per-class read passes the full NWQV count, while the single-file branch
                    // below passes NALGAE.
                    WaterQualityData.ReadFromCWQSRFile(model, wq.CWQSR, DataSeriesType.WaterQuality, KC, wq.NWQV, strPath, diag, file);
                }
            }
            else
                WaterQualityData.ReadFromCWQSRFile(model, wq.CWQSR, DataSeriesType.WaterQuality, KC, phyto.NALGAE, strPath, diag, fileName);
        }

        public override void WriteToFiles(Model model, string strPath, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // The JSON file is written only for EEMS10; the IC file and the PHYTOSR series are
            // written for every format.
            if (fileFormat == Constants.InputFormat.EEMS10)
                this.WritePhytoplanktonJSON(model, Path.Combine(strPath, "PHYTOPLANKTON_AND_SEDIMENT_DIAGENESIS"));
            // Prefix of a composite format item for argument 1 with width m_prec + 9, for example
            // {1:14 when m_prec is 5. WriteToFileIC receives it as the value format.
            string fileForm1 = "{1:" + (this.m_prec + 9).ToString();
            // The default time format. Once a series supplies its own TimeFormat, that format
            // replaces this one for all later series too.
            string separator1 = Settings.TimeFormat + "''";

            WriteToFileIC(strPath, this.IC, 0, this.m_NC, "PHYTO_200IC", fileForm1, fileFormat);
            int endCWQSR = 0;
            // The largest NWQCSR entry is taken as the number of trailing CWQSR series to write.
            // Max throws if NWQCSR is empty.
            endCWQSR = model.WQModule.NWQCSR.Max();
            WaterQualityModule wq = model.WQModule;
            PhytoplanktonModule phyto = model.PhytoModule;
            int hardCodeCWQSRIndex = 19;

            int ALGAE = phyto != null ? phyto.NALGAE : 0;
            int start = 0;
            int startCWQSR = hardCodeCWQSRIndex;
            int count = 0;
            // Nothing is written when there are no series or the largest NWQCSR entry is 0.
            if ((wq.CWQSR.Count > 0) && (endCWQSR > 0))
            {
                // start points at the first of the last endCWQSR series. Example: 10 series with
                // endCWQSR 4 give start 6. If endCWQSR exceeds the series count, start falls back
                // to 0.
                start = wq.CWQSR.Count - endCWQSR;
                if (!Utilities.IsBetween(start, 0, wq.CWQSR.Count - 1))
                    start = 0;

                // Only active classes get a file, and the files are numbered consecutively by
                // count. Example: with classes 0 and 2 active, the files are PHYTOSR1 and
                // PHYTOSR2.
                for (int ialg = 0; ialg < phyto.Classes.Count; ialg++)
                {
                    if (phyto.Classes[ialg].IsActive)
                    {
                        string file = string.Format("PHYTOSR{0}", (count + 1));
                        // The file is created under its lowercase name; filePath keeps the
                        // original case and is used only in the error report.
                        string filePath = Path.Combine(strPath, file);
                        try
                        {
                            using (StreamWriter writer = new StreamWriter(Path.Combine(strPath, file.ToLower())))
                            {
                                // The file header is always written in the EEMS103 layout whatever
                                // fileFormat is. Series formats are added for every format except
                                // EEMS85, taken from the first selected series.
                                WaterQualityData.WriteALGAESRFileHeader(model, writer, string.Format("PHYTOSR{0}", (count + 1)),
                                    phyto.Classes[ialg].NameWithUnits(), Constants.InputFormat.EEMS103);
                                if (fileFormat != Constants.InputFormat.EEMS85)
                                    EFDC_Data.WriteSeriesFormats(writer, wq.CWQSR[start]);

                                // Walks the last endCWQSR series and recomputes start as cell +
                                // Count - endCWQSR. Negative indices, which occur when endCWQSR
                                // exceeds the series count, are skipped.
                                for (int cell = 0; cell < endCWQSR; cell++)
                                {
                                    start = cell + wq.CWQSR.Count - endCWQSR;
                                    if (start < 0)
                                        continue;

                                    WaterQualityDataSeries series = wq.CWQSR[start];
                                    // Null or unnamed series are skipped entirely, header
                                    // included.
                                    if ((series != null) && (series.Name != ""))
                                    {
                                        // Row ialg + 19 of the series' Values holds this class.
                                        // CheckWeighting is run on that row with tolerance 0.0001
                                        // before the header is written.
                                        series.CheckWeighting((false), (ialg + startCWQSR), 0.0001);
                                        EFDC_Data.WriteSeriesHeader(writer, series);
                                        for (int time = 0; time < series.RowCnt; time++)
                                        {
                                            if (!string.IsNullOrEmpty(series.TimeFormat))
                                                separator1 = series.TimeFormat;
                                            writer.Write(separator1, series.Times[time]);
                                            // A weighted series writes one value per time: the
                                            // mean, over columns whose weight magnitude exceeds
                                            // 1e-9, of value divided by weight. Example: values 2
                                            // and 6 with weights 1 and 2 give (2 + 3) / 2 = 2.5,
                                            // written with Formats[0].
                                            if (series.IsWeighting)
                                            {
                                                double w = 0, vWeighted = 0, count1 = 0;
                                                for (int col = 0; col < series.ColCnt; col++)
                                                {
                                                    if (Math.Abs(series.Weights[col]) > 0.000000001)
                                                    {
                                                        w += series.Values[ialg + startCWQSR, time, col] / series.Weights[col];
                                                        vWeighted += series.Weights[col];
                                                        count1 += 1;
                                                    }
                                                }
                                                writer.Write(series.Formats[0], w / count1);
                                            }
                                            else
                                            {
                                                // An unweighted series writes every column, each
                                                // with its own format.
                                                for (int col = 0; col < series.ColCnt; col++)
                                                    writer.Write(series.Formats[col], series.Values[ialg + startCWQSR, time, col]);
                                            }
                                            writer.WriteLine();
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // A failure is reported for this file only and the loop moves on.
                            CommonLib.ShowReadWriteFileError(filePath, e, false);
                        }
                        // count advances even after a failure, so later files keep their numbers.
                        count++;
                    }
                }
            }

        }

        public void WritePhytoplanktonJSON(Model model, string fileName)
        {
            // Builds a PhytoplanktonData snapshot from the model and writes it as indented JSON,
            // overwriting fileName. Serialisation and write errors are reported instead of thrown.
            PhytoplanktonData phytoplankton = new PhytoplanktonData(model);
            try
            {
                string json = JsonConvert.SerializeObject(phytoplankton, Formatting.Indented);
                File.WriteAllText(fileName, json);
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(fileName, e, false);
            }
        }

        private void SetPropertiesWasNullOrUndefined(JObject jprop, PhytoplanktonData phyr)
        {
            // Reapplies factor_to_modify_C_to_P_ratio from the optional
            // was_it_null_or_undefined_groups array onto the deserialised groups, matching them by
            // position. It acts only when the array has exactly as many entries as phyr.groups.
            // Entries without a stoichiometry object or without that key are left alone.
            try
            {
                if (jprop.ContainsKey("was_it_null_or_undefined_groups"))
                {
                    JArray jArray = JArray.Parse(jprop["was_it_null_or_undefined_groups"].ToString());
                    // Starts at 0 and is passed by ref to ToFlt, then assigned to the group at the
                    // same position.
                    float nullvalue = 0;
                    if ((jArray != null) && (jArray.Count == phyr.groups.Count))
                    {
                        for (int idx = 0; idx < phyr.groups.Count; idx++)
                        {
                            JObject jobj = JObject.Parse(jArray[idx].ToString());
                            if (jobj.ContainsKey("stoichiometry"))
                            {
                                JObject stoich;
                                stoich = JObject.Parse(jobj["stoichiometry"].ToString());
                                if (stoich.ContainsKey("factor_to_modify_C_to_P_ratio"))
                                {
                                    EVRALIX.JSON.ToFlt(stoich, "factor_to_modify_C_to_P_ratio", ref nullvalue);
                                    phyr.groups[idx].stoichiometry.factor_to_modify_C_to_P_ratio = nullvalue;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any parse error is shown in a message box, and the groups not yet reached are
                // left as deserialised.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Replaces Classes with the groups of the JSON file but keeps the IsActive and IC of each
        /// position from the previous classes. Example: with four old classes and five groups,
        /// groups 1 to 4 take the old flags and values, and group 5 keeps what its constructor set.
        /// </summary>
        private void ReadFromPhytoplanktonJSON(Model model, string fileName)
        {
            if (!File.Exists(fileName)) return;
            string json = File.ReadAllText(fileName);
            try
            {
                PhytoplanktonData phyto = JsonConvert.DeserializeObject<PhytoplanktonData>(json);

                if (phyto != null)
                {
                    // Flags and IC values are captured before Clear, because the rebuilt classes
                    // come from JSON and would otherwise lose them.
                    List<bool> isActives = new List<bool>();
                    List<float> ICs = new List<float>();
                    foreach (PhytoplanktonClass algae in this.Classes)
                    {
                        isActives.Add(algae.IsActive);
                        ICs.Add(algae.IC);
                    }

                    this.Classes.Clear();
                    JObject jsonObj = JObject.Parse(json); // this will check if one of the values was originally "null" or undefined
                    // Runs on the typed data before the classes are built, so the reapplied ratio
                    // reaches each new class.
                    this.SetPropertiesWasNullOrUndefined(jsonObj, phyto);

                    for (int i = 0; i < phyto.groups.Count; i++)
                    {
                        // Rebuilt classes are numbered from 1. They are sized to NWQZ only when a
                        // water-quality module exists.
                        PhytoplanktonClass algae = new PhytoplanktonClass(i + 1, phyto.groups[i]);
                        if (model.WQModule != null)
                            algae.ResizeArrays(model.WQModule.NWQZ);

                        // Characters that are illegal in file names are replaced with underscores.
                        algae.Name = Utilities.ReplaceIllegalFileChars(algae.Name, '_');
                        if (i < isActives.Count) algae.IsActive = isActives[i];
                        if (i < ICs.Count) algae.IC = ICs[i];
                        this.Classes.Add(algae);
                    }
                    // Setting NALGAE to the list's own length keeps every class. It updates the
                    // PHYSR class counts and clears ICStats.
                    this.NALGAE = this.Classes.Count;

                    this.initial_flag = phyto.initial_flag;
                    this.growth_kinetic_flag = phyto.growth_kinetic_flag;

                }
            }
            catch (Exception e)
            {
                // An error is shown in a message box. If it happens after Clear, Classes can be
                // left empty or only partly rebuilt.
                MessageBox.Show(e.Message);
            }
        }

        public DataTable SpeciesTable(List<PhytoplanktonClass> group)
        {
            // Builds a parameter-by-species grid. Column 0 holds the parameter label, and column i
            // + 1 holds group[i]'s values.
            DataTable table = new DataTable("PHYTO_SPECIES");
            table.Columns.Add("PARAMETER");
            for (int i = 0; i < group.Count; i++)
                table.Columns.Add(string.Format("INDEX{0}", i + 1));

            DataRow row = null;

            // 55 rows cover value rows 0 to 54, which are filled below. All rows are created first
            // so that labels and values can be set by row index.
            int rowCount = 55;

            for (int i = 0; i < rowCount; i++)
            {
                row = table.NewRow();
                table.Rows.Add(row);
            }

            int r = 0;

            table.Rows[r][0] = "NAME"; r++;
            table.Rows[r][0] = "INDEX"; r++;
            table.Rows[r][0] = "IMOTILE"; r++;
            table.Rows[r][0] = "WSP"; r++;
            table.Rows[r][0] = "CCHLPM"; r++;
            table.Rows[r][0] = "ANCm"; r++;
            table.Rows[r][0] = "ASCm"; r++;
            table.Rows[r][0] = "PMc"; r++;
            table.Rows[r][0] = "HTTq"; r++;
            table.Rows[r][0] = "HTBq"; r++;
            table.Rows[r][0] = "AHTm"; r++;
            table.Rows[r][0] = "CHTm"; r++;
            table.Rows[r][0] = "AOCR"; r++;
            table.Rows[r][0] = "KHFc"; r++;
            table.Rows[r][0] = "KHNFc"; r++;
            table.Rows[r][0] = "KHSc"; r++;
            table.Rows[r][0] = "SALINmAL"; r++;
            table.Rows[r][0] = "EXCPm"; r++;
            table.Rows[r][0] = "C20m"; r++;
            table.Rows[r][0] = "BPRPOCc"; r++;
            table.Rows[r][0] = "BPRPOCa"; r++;
            table.Rows[r][0] = "BPDOCa"; r++;
            table.Rows[r][0] = "BPRPOPa"; r++;
            table.Rows[r][0] = "BPLPOPa"; r++;
            table.Rows[r][0] = "BPDOPa"; r++;
            table.Rows[r][0] = "BPPO4a"; r++;
            table.Rows[r][0] = "BPRPONa"; r++;
            table.Rows[r][0] = "BPLPONa"; r++;
            table.Rows[r][0] = "BPDONa"; r++;
            table.Rows[r][0] = "BPNH4a"; r++;
            table.Rows[r][0] = "BPSUa"; r++;
            table.Rows[r][0] = "BPSAa"; r++;
            table.Rows[r][0] = "RPcvpma"; r++;
            table.Rows[r][0] = "BMRPOCa"; r++;
            table.Rows[r][0] = "BMRPOCa"; r++;
            table.Rows[r][0] = "BMDOCa"; r++;
            table.Rows[r][0] = "BMRPOPa"; r++;
            table.Rows[r][0] = "BMLPOPa"; r++;
            table.Rows[r][0] = "BMDOPa"; r++;
            table.Rows[r][0] = "BMPO4a"; r++;
            table.Rows[r][0] = "BMRPONa"; r++;
            table.Rows[r][0] = "BMLPONa"; r++;
            table.Rows[r][0] = "BMDONa"; r++;
            table.Rows[r][0] = "BMNH4a"; r++;
            table.Rows[r][0] = "BMSUa"; r++;
            table.Rows[r][0] = "BMSAa"; r++;
            table.Rows[r][0] = "PRRPOCa"; r++;
            table.Rows[r][0] = "PRLPOCa"; r++;
            table.Rows[r][0] = "PRDOCa"; r++;
            table.Rows[r][0] = "PRRPOPa"; r++;
            table.Rows[r][0] = "PRLPOPa"; r++;
            table.Rows[r][0] = "PRDOPa"; r++;
            table.Rows[r][0] = "PRPO4a"; r++;
            table.Rows[r][0] = "PRRPONa"; r++;
            // Values are stored as text. Name, index, mobility flag and settling velocity are
            // assigned without ToString. Rows 46 to 54 take the three sediment diagenesis
            // fractions of PON, POP and POC in turn.
            for (int i = 0; i < group.Count; i++)
            {
                table.Rows[0][i + 1] = group[i].Name;
                table.Rows[1][i + 1] = group[i].group_index;
                table.Rows[2][i + 1] = group[i].mobility_flag;
                table.Rows[3][i + 1] = group[i].settling_velocity;
                table.Rows[4][i + 1] = group[i].carbon_to_chla_ratio.ToString();
                table.Rows[5][i + 1] = group[i].stoichiometry.nitrogen_to_carbon_ratio.ToString();
                table.Rows[6][i + 1] = group[i].stoichiometry.silica_to_carbon_ratio.ToString();
                table.Rows[7][i + 1] = group[i].growth.max_growth_rate.ToString();
                table.Rows[8][i + 1] = group[i].growth.optimal_depth.ToString();
                table.Rows[9][i + 1] = group[i].growth.optimal_growth.lower_temperature.ToString();
                table.Rows[10][i + 1] = group[i].growth.optimal_growth.upper_temperature.ToString();
                table.Rows[11][i + 1] = group[i].growth.optimal_growth.lower_coefficient.ToString();
                table.Rows[12][i + 1] = group[i].growth.optimal_growth.upper_coefficient.ToString();
                table.Rows[13][i + 1] = group[i].growth.photosynthesis_O2_to_C_ratio.ToString();
                table.Rows[14][i + 1] = group[i].growth.phosphorus_half_saturation.ToString();
                table.Rows[15][i + 1] = group[i].growth.nitrogen_half_saturation.ToString();
                table.Rows[16][i + 1] = group[i].growth.silica_half_saturation.ToString();
                table.Rows[17][i + 1] = group[i].growth.halved_microsystis_growth_salinity.ToString();
                table.Rows[18][i + 1] = group[i].metabolism.reference_rate.ToString();
                table.Rows[19][i + 1] = group[i].metabolism.respiration_O2_to_C_ratio.ToString();
                table.Rows[20][i + 1] = group[i].metabolism.half_sat_DOC_excretion.ToString();
                table.Rows[21][i + 1] = group[i].metabolism.fraction_of_carbon.DOC.ToString();
                table.Rows[22][i + 1] = group[i].metabolism.fraction_of_phosphorus.RPOP.ToString();
                table.Rows[23][i + 1] = group[i].metabolism.fraction_of_phosphorus.LPOP.ToString();
                table.Rows[24][i + 1] = group[i].metabolism.fraction_of_phosphorus.DOP.ToString();
                table.Rows[25][i + 1] = group[i].metabolism.fraction_of_phosphorus.PO4.ToString();
                table.Rows[26][i + 1] = group[i].metabolism.fraction_of_nitrogen.RPON.ToString();
                table.Rows[27][i + 1] = group[i].metabolism.fraction_of_nitrogen.LPON.ToString();
                table.Rows[28][i + 1] = group[i].metabolism.fraction_of_nitrogen.DON.ToString();
                table.Rows[29][i + 1] = group[i].metabolism.fraction_of_nitrogen.NH4.ToString();
                table.Rows[30][i + 1] = group[i].metabolism.fraction_of_silica.SU.ToString();
                table.Rows[31][i + 1] = group[i].metabolism.fraction_of_silica.SA.ToString();
                table.Rows[32][i + 1] = group[i].predation.predation_rate.ToString();
                table.Rows[33][i + 1] = group[i].predation.fraction_of_carbon.RPOC.ToString();
                table.Rows[34][i + 1] = group[i].predation.fraction_of_carbon.LPOC.ToString();
                table.Rows[35][i + 1] = group[i].predation.fraction_of_carbon.DOC.ToString();
                table.Rows[36][i + 1] = group[i].predation.fraction_of_phosphorus.RPOP.ToString();
                table.Rows[37][i + 1] = group[i].predation.fraction_of_phosphorus.LPOP.ToString();
                table.Rows[38][i + 1] = group[i].predation.fraction_of_phosphorus.DOP.ToString();
                table.Rows[39][i + 1] = group[i].predation.fraction_of_phosphorus.PO4.ToString();
                table.Rows[40][i + 1] = group[i].predation.fraction_of_nitrogen.RPON.ToString();
                table.Rows[41][i + 1] = group[i].predation.fraction_of_nitrogen.LPON.ToString();
                table.Rows[42][i + 1] = group[i].predation.fraction_of_nitrogen.DON.ToString();
                table.Rows[43][i + 1] = group[i].predation.fraction_of_nitrogen.NH4.ToString();
                table.Rows[44][i + 1] = group[i].predation.fraction_of_silica.SU.ToString();
                table.Rows[45][i + 1] = group[i].predation.fraction_of_silica.SA.ToString();
                table.Rows[46][i + 1] = group[i].death.fraction_to_sediment_diagenesis.PON[0].ToString();
                table.Rows[47][i + 1] = group[i].death.fraction_to_sediment_diagenesis.PON[1].ToString();
                table.Rows[48][i + 1] = group[i].death.fraction_to_sediment_diagenesis.PON[2].ToString();
                table.Rows[49][i + 1] = group[i].death.fraction_to_sediment_diagenesis.POP[0].ToString();
                table.Rows[50][i + 1] = group[i].death.fraction_to_sediment_diagenesis.POP[1].ToString();
                table.Rows[51][i + 1] = group[i].death.fraction_to_sediment_diagenesis.POP[2].ToString();
                table.Rows[52][i + 1] = group[i].death.fraction_to_sediment_diagenesis.POC[0].ToString();
                table.Rows[53][i + 1] = group[i].death.fraction_to_sediment_diagenesis.POC[1].ToString();
                table.Rows[54][i + 1] = group[i].death.fraction_to_sediment_diagenesis.POC[2].ToString();
            }
            return table;
        }

        public void UpdateALGAG(Model model)
        {
            // Copies zone-wise kinetic values from the water-quality module into the classes after
            // resizing their zone arrays to NWQZ. wq.Classes needs at least four entries.
            WaterQualityModule wq = model.WQModule;

            foreach (PhytoplanktonClass phyto in this.Classes)
                phyto.ResizeArrays(wq.NWQZ);

            int algIndex = 0;
            for (int i = 0; i < wq.NWQZ; i++)
            {
                algIndex = 0;
                // Water-quality classes 0 to 3 with ISTRWQ above zero are matched to Classes in
                // order, and class 3 also needs IDNOTRVA. Example: with classes 0 and 2 active,
                // Classes[0] and Classes[1] are filled. Every matched class gets the same values.
                for (int k = 0; k < 4; k++)
                {
                    if (wq.Classes[k].ISTRWQ > 0 && algIndex < Classes.Count)
                    {
                        if ((k == 3 && wq.IDNOTRVA > 0) || k < 3)
                        {
                            // plant_density_zone and KDCalgm_zone both take row 7 of KineticZones.
                            // KHRa_zone takes row 8. The velocity limits take column 0 of WQALGMP
                            // rows 1, 2 and 4 to 8.
                            Classes[algIndex].plant_density_zone[i] = wq.KineticZones[7, i];

                            Classes[algIndex].KDCalgm_zone[i] = wq.KineticZones[7, i];
                            Classes[algIndex].KHRa_zone[i] = wq.KineticZones[8, i];
                            Classes[algIndex].velocity_limitation_zone[0, i] = wq.WQALGMP[1, 0];
                            Classes[algIndex].velocity_limitation_zone[1, i] = wq.WQALGMP[2, 0];
                            Classes[algIndex].velocity_limitation_zone[2, i] = wq.WQALGMP[4, 0];
                            Classes[algIndex].velocity_limitation_zone[3, i] = wq.WQALGMP[5, 0];
                            Classes[algIndex].velocity_limitation_zone[4, i] = wq.WQALGMP[6, 0];
                            Classes[algIndex].velocity_limitation_zone[5, i] = wq.WQALGMP[7, 0];
                            Classes[algIndex].velocity_limitation_zone[6, i] = wq.WQALGMP[8, 0];
                            algIndex++;
                        }
                    }
                }
            }
        }

        public void UpdateALGAG102(Model model)
        {
            // Converts the water-quality arrays from the IsWQ102 layout, where slots 0 to 2 hold
            // algae, to one where the next 19 slots come first and the NALGAE algae entries follow
            // them. A missing water-quality module makes this a no-op.
            WaterQualityModule wq = model.WQModule;
            if (wq == null) return;
            // 19 is the number of non-algae slots kept ahead of the algae block. Example: with
            // NALGAE 4, the arrays become 23 long.
            int hardCodedZero = 19;
            int endCWQSR = hardCodedZero + model.NALGAE;

            // The *2 arrays collect per-algae values in the new order. Old values are read from
            // the DeepClone results while the wq arrays are resized and refilled.
            float[] XPSL2 = new float[model.NALGAE];
            float[] WQV_2 = DeepCopyByExpressionTrees.DeepClone(wq.WQV);
            int[] NWQCSR_2 = new int[model.NALGAE];
            int[] NWQCSR = DeepCopyByExpressionTrees.DeepClone(wq.NWQCSR);
            float[] XDSL2 = new float[model.NALGAE];
            float[] XDSL = DeepCopyByExpressionTrees.DeepClone(wq.XDSL);
            float[] WQATM2 = new float[model.NALGAE];
            float[] WQATM = DeepCopyByExpressionTrees.DeepClone(wq.WQATM);
            float[][][] SD = null;
            // totalCells is the number of point sources. Each XPSL row holds that source's values
            // for active algae classes, packed to the front.
            int totalCells = wq.psCells != null ? wq.psCells.Count : 0;
            float[][] XPSL = null;
            float[][] XPSL_temp = new float[totalCells][];
            ArrayResize.Resize2D(ref XPSL, totalCells, model.NALGAE);
            ArrayResize.Resize3D(ref SD, model.NALGAE, this.m_model.Grid.LC, this.m_model.Grid.KC);
            float[][][] IC_Temp = DeepCopyByExpressionTrees.DeepClone(wq.IC);


            // Resizing happens after the DeepClone calls, so the old layout is still read from
            // those results.
            ArrayResize.Resize1D(ref wq.NWQCSR, endCWQSR);
            ArrayResize.Resize1D(ref wq.WQV, endCWQSR);
            ArrayResize.Resize1D(ref wq.XDSL, endCWQSR);
            ArrayResize.Resize1D(ref wq.WQATM, endCWQSR);
            ArrayResize.Resize3D(ref wq.IC, endCWQSR, this.m_model.Grid.LC, this.m_model.Grid.KC);

            int algIndex = 0;
            int tcell = 0;
            // For each point source, the values of water-quality classes 0 to 2 with ISTRWQ above
            // zero are packed in order. Example: with classes 0 and 2 active, old slots 0 and 2 go
            // to positions 0 and 1.
            foreach (WQ_PointSource cell in wq.psCells)
            {
                XPSL_temp[tcell] = cell.XPSL;

                algIndex = 0;
                for (int k = 0; k < 3; k++)
                {
                    if (wq.Classes[k].ISTRWQ > 0)
                    {
                        XPSL[tcell][algIndex] = XPSL_temp[tcell][k];
                        algIndex++;
                    }
                }
                tcell++;
            }

            algIndex = 0;
            // Old slots 0 to 2 become algae entries 0 to 2 whatever their ISTRWQ flags are, unlike
            // the per-source packing above.
            for (int i = 0; i < 3; i++)
            {
                NWQCSR_2[algIndex] = NWQCSR[i];
                XPSL2[algIndex] = WQV_2[i];
                XDSL2[algIndex] = XDSL[i];
                WQATM2[algIndex] = WQATM[i];
                SD[algIndex] = IC_Temp[i];
                algIndex++;
            }

            // When IDNOTRVA is set, old WQV slot 21 becomes the fourth algae entry. The other
            // per-algae arrays keep their initial entry at that position.
            if (wq.IDNOTRVA > 0 && WQV_2.Length > 21)
            {
                XPSL2[algIndex] = WQV_2[21];
                algIndex++;
            }
            algIndex = 0;
            // Slots 0 to 18 take old slots 3 to 21, stopping early if the old WQV array is
            // shorter.
            for (int i = 0; i < hardCodedZero && i + 3 < WQV_2.Length; i++)
            {
                wq.NWQCSR[algIndex] = NWQCSR[i + 3];
                wq.WQV[algIndex] = WQV_2[i + 3];
                wq.XDSL[algIndex] = XDSL[i + 3];
                wq.WQATM[algIndex] = WQATM[i + 3];
                wq.IC[algIndex] = IC_Temp[i + 3];
                algIndex++;
            }
            // WQV slot 18 was just filled from old slot 21 and is now set to 0.
            wq.WQV[18] = 0;
            // The algae block is appended right after the shifted slots, which starts at slot 19
            // when the old arrays had at least 22 entries.
            for (int i = 0; i < model.NALGAE; i++)
            {
                wq.NWQCSR[algIndex] = NWQCSR_2[i];
                wq.WQV[algIndex] = XPSL2[i];
                wq.XDSL[algIndex] = XDSL2[i];
                wq.WQATM[algIndex] = WQATM2[i];
                wq.IC[algIndex] = SD[i];
                algIndex++;
            }

            tcell = 0;
            // Each point source's XPSL is rewritten the same way: old slots 3 onward first, then
            // the packed active algae values.
            foreach (WQ_PointSource cell in wq.psCells)
            {
                algIndex = 0;
                for (int i = 0; i < hardCodedZero && i + 3 < XPSL_temp[tcell].Length; i++)
                {
                    cell.XPSL[i] = XPSL_temp[tcell][i + 3];
                    algIndex++;
                }
                for (int k = 0; k < model.NALGAE; k++)
                {
                    cell.XPSL[algIndex] = XPSL[tcell][k];
                    algIndex++;
                }
                tcell++;

            }
            // The first three water-quality classes are dropped and IsWQ102 is cleared, so the
            // arrays are no longer read in the old layout.
            wq.Classes.RemoveRange(0, 3);

            wq.IsWQ102 = false;
            // Example: 4 algae and 2 zooplankton classes give NWQV 25. The boundary arrays and the
            // sediment diagenesis fractions are then brought in line with the new layout.
            model.WQModule.NWQV = 19 + model.NALGAE + model.NZOOP;

            model.ResizeBoundaryArrays(model.NDYE, model.NSED, model.NSND, model.NTOX);

            this.UpdateSD2Biota(model, wq);
        }

        public void UpdateSD2Biota(Model model, WaterQualityModule wq = null)
        {
            // Copies the three-way PON, POP and POC death fractions from sediment diagenesis into
            // groups 1, 2 and 3, using the c, d and g coefficient sets respectively. Any other
            // group_index is left unchanged, and the method does nothing without a water-quality
            // module.
            if (wq == null) wq = model.WQModule;
            if (wq == null) return;
            SedimentDiagenesisModule sed = wq.SD;
            foreach (PhytoplanktonClass phyt in this.Classes)
            {
                if (phyt.group_index == 1)
                {
                    phyt.death.fraction_to_sediment_diagenesis.PON[0] = sed.FNBc1;
                    phyt.death.fraction_to_sediment_diagenesis.PON[1] = sed.FNBc2;
                    phyt.death.fraction_to_sediment_diagenesis.PON[2] = sed.FNBc3;
                    phyt.death.fraction_to_sediment_diagenesis.POP[0] = sed.FPBc1;
                    phyt.death.fraction_to_sediment_diagenesis.POP[1] = sed.FPBc2;
                    phyt.death.fraction_to_sediment_diagenesis.POP[2] = sed.FPBc3;
                    phyt.death.fraction_to_sediment_diagenesis.POC[0] = sed.FCBc1;
                    phyt.death.fraction_to_sediment_diagenesis.POC[1] = sed.FCBc2;
                    phyt.death.fraction_to_sediment_diagenesis.POC[2] = sed.FCBc3;
                }
                else if (phyt.group_index == 2)
                {
                    phyt.death.fraction_to_sediment_diagenesis.PON[0] = sed.FNBd1;
                    phyt.death.fraction_to_sediment_diagenesis.PON[1] = sed.FNBd2;
                    phyt.death.fraction_to_sediment_diagenesis.PON[2] = sed.FNBd3;
                    phyt.death.fraction_to_sediment_diagenesis.POP[0] = sed.FPBd1;
                    phyt.death.fraction_to_sediment_diagenesis.POP[1] = sed.FPBd2;
                    phyt.death.fraction_to_sediment_diagenesis.POP[2] = sed.FPBd3;
                    phyt.death.fraction_to_sediment_diagenesis.POC[0] = sed.FCBd1;
                    phyt.death.fraction_to_sediment_diagenesis.POC[1] = sed.FCBd2;
                    phyt.death.fraction_to_sediment_diagenesis.POC[2] = sed.FCBd3;
                }
                else if (phyt.group_index == 3)
                {
                    phyt.death.fraction_to_sediment_diagenesis.PON[0] = sed.FNBg1;
                    phyt.death.fraction_to_sediment_diagenesis.PON[1] = sed.FNBg2;
                    phyt.death.fraction_to_sediment_diagenesis.PON[2] = sed.FNBg3;
                    phyt.death.fraction_to_sediment_diagenesis.POP[0] = sed.FPBg1;
                    phyt.death.fraction_to_sediment_diagenesis.POP[1] = sed.FPBg2;
                    phyt.death.fraction_to_sediment_diagenesis.POP[2] = sed.FPBg3;
                    phyt.death.fraction_to_sediment_diagenesis.POC[0] = sed.FCBg1;
                    phyt.death.fraction_to_sediment_diagenesis.POC[1] = sed.FCBg2;
                    phyt.death.fraction_to_sediment_diagenesis.POC[2] = sed.FCBg3;
                }
            }
        }
    }
}
