/*
 * Keeps a model's zooplankton groups as a list of ZooplanktonClass objects, together with module
 * flags, WQVZ values and point-source loads, and moves them between memory, a JSON file and a
 * card-based text file. The class count m_NC and the Classes list are kept in step by
 * ResizeClasses, which the NZOOP setter, GetDataFrom, ReadJSON and ResizeArrays all go through,
 * while the text reader sets m_NC directly and rebuilds the list itself. ReadFromFiles loads the
 * JSON file through ReadJSON. WriteToFiles writes that JSON, the initial conditions and, when the
 * source load option is 2, point-source series. WriteZooplanktonFile writes the cards listed by
 * InputCards, each as header text followed by one line per class, and ReadZooplanktonFile parses a
 * text file card by card, needing the count card before the first per-class card. SpeciesTable
 * lays the class values out in a DataTable with one column per group.
 */
using EVRALIX.EFDC;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    // Header order matters for file output.
    public class ZooplanktonModule : WCTransportModule<ZooplanktonClass>
    {
        /// <summary>
        /// Parsed from the second field of the count card in the text reader and written back right
        /// after the class count. GetDataFrom copies it, but the JSON reader does not change it.
        /// </summary>
        public int initial_flag;
        /// <summary>
        /// Parsed from the third field of the count card and written as the third value of the
        /// first card. Neither GetDataFrom nor the JSON reader touches it.
        /// </summary>
        public int zoopl_interact_flag;

        /// <summary>
        /// The text writer loops over this count and indexes point_sources with it, so it must not
        /// exceed the list length. The text reader resets it to the number of source lines it kept,
        /// and the JSON reader copies it unchanged from the file.
        /// </summary>
        public int number_point_sources;

        /// <summary>
        /// Read from the first field of the source-load card or from the JSON data, and written at
        /// the start of the last card. WriteToFiles checks the value held by the model's
        /// ZoopModule, not necessarily this instance.
        /// </summary>
        public int source_load_option;
        /// <summary>
        /// Both readers replace this list as a whole instead of merging into it. GetDataFrom and
        /// ResizeClasses leave it alone, so its concentration lists can hold more or fewer entries
        /// than the current class count.
        /// </summary>
        public List<PointSource> point_sources;

        /// <summary>
        /// One value per class, indexed by class position. The text reader allocates it with m_NC
        /// entries, and ResizeClasses never resizes it, so after a count change the writer fills
        /// the missing positions with 0.
        /// </summary>
        public float[] WQVZ;

        /// <summary>
        /// Number of zooplankton classes.
        /// </summary>
        public int NZOOP
        {
            // This returns m_NC, not Classes.Count. The two can differ while the text reader is
            // running, because it parses m_NC before it rebuilds the list.
            get
            {
                return m_NC;
            }
            set
            {
                // Setting the count trims classes from the end or appends default ones, and it
                // drops the cached statistics for initial conditions because they depend on the
                // class count.
                ResizeClasses(value);
                ICStats = null;
            }
        }

        /// <summary>
        /// A new module starts with no classes: m_NC is 0 and Classes is empty, so NZOOP reads 0
        /// until a reader, GetDataFrom or the setter changes it.
        /// </summary>
        public ZooplanktonModule(Model model) : base(model, ConstituentType.Zooplankton, 1)
        {
            FileIC = "";
            FileBC = "";
            // This precision feeds the field width that WriteToFiles builds for the
            // initial-condition file.
            m_prec = 5;
            m_NC = 0;
            // The source load option starts from the water-quality module's setting when one
            // exists, and is otherwise left at 0.
            if (model != null && model.WQModule != null)
                source_load_option = model.WQModule.IWQPSL;
            // The list is created after m_NC is set to 0, so the count and the list agree from the
            // start.
            Classes = new List<ZooplanktonClass>();
        }

        /// <summary>
        /// The classes are deep-copied so that later edits in either module do not affect the
        /// other. The count is set after the copy so ResizeClasses works on the copied list.
        /// </summary>
        public void GetDataFrom(ZooplanktonModule zooph)
        {
            // With a null source the module keeps all of its current data.
            if (zooph == null)
                return;
            // Only initial_flag and the classes are copied. WQVZ, the interaction flag and the
            // point-source settings keep this module's own values.
            initial_flag = zooph.initial_flag;
            Classes = zooph.Classes.DeepClone();
            // If the source's m_NC differs from the length of its list, this step trims or pads
            // the copied list to the count. For example, a copied list of 3 with a count of 2
            // loses its third class.
            NZOOP = zooph.NZOOP;
        }

        /// <summary>
        /// Existing classes keep their settings. Shrinking removes the highest-numbered classes,
        /// and growing appends new classes numbered Count + 1 with zero-sized arrays.
        /// </summary>
        public override void ResizeClasses(int NC)
        {
            // The count is stored before the list is adjusted, so both loops compare against the
            // new value. A count of 0 empties the list.
            m_NC = NC;

            // A null list is replaced so the loops below always have a list to adjust.
            if (Classes == null)
                Classes = new List<ZooplanktonClass>();

            // Removing from the end keeps the numbers of the remaining classes running from 1
            // without gaps.
            while (Classes.Count > m_NC)
                Classes.RemoveAt(Classes.Count - 1);

            // Each new class gets the next 1-based index, so with 2 classes and NC = 4 the classes
            // added are numbered 3 and 4.
            while (Classes.Count < m_NC)
                Classes.Add(new ZooplanktonClass(Classes.Count + 1, 0, 0));
        }

        /// <summary>
        /// Reapplying the current count only brings Classes back in line with m_NC, for example
        /// after the text reader changed m_NC directly. It does not resize any arrays inside a
        /// class.
        /// </summary>
        public override void ResizeArrays()
        {
            ResizeClasses(m_NC);
        }

        /// <summary>
        /// Passes nwqz to each class that currently exists. Classes appended later by ResizeClasses
        /// are built with zero sizes, so this has to be called again after the count grows.
        /// </summary>
        public void ResizeArraysNWQZ(int nwqz)
        {
            foreach (ZooplanktonClass solids in Classes)
            {
                solids.ResizeArrays(nwqz);
            }
        }

        /// <summary>
        /// Forwards the algae count to every existing class, so new groups added later by
        /// ResizeClasses start with no grazing arrays sized for the algae.
        /// </summary>
        public void ResizeArraysGrazing(int nalgae)
        {
            foreach (ZooplanktonClass zoo in Classes)
            {
                // Each class sizes its own grazing arrays; this method keeps no algae count of its
                // own.
                zoo.ResizeArraysGrazing(nalgae);
            }
        }

        /// <summary>
        /// Clearing first means repeated calls end with one header entry instead of adding to
        /// entries from earlier calls.
        /// </summary>
        public override void InitializeHeaderArray()
        {
            header.Clear();
            header.Add("", "");
        }

        /// <summary>
        /// Reads the zooplankton input file of the model and initializes the module.
        /// </summary>
        /// <param name="model">Model to process.</param>
        /// <param name="strPath">Path of simulation to init.</param>
        /// <param name="diag">Diagnostics for display.</param>
        public override void ReadFromFiles(Model model, string strPath, IODiagnostic diag)
        {
            // A null or empty path returns before any file access, so the current classes and
            // settings stay as they are.
            if (string.IsNullOrEmpty(strPath))
                return;

            string fileName = Path.Combine(strPath, FileJnp.ZOOPLANKTON);
            if (!File.Exists(fileName))
            {
                fileName = Path.Combine(strPath, "");
            }
            // ReadJSON returns without changes when no file exists at the chosen name, so a
            // missing file leaves the module as it was.
            ReadJSON(model, fileName);
        }

        /// <summary>
        /// Writes the zooplankton input files
        /// </summary>
        /// <param name="strPath">Path to which file is written.</param>
        /// <param name="diag">Diagnostics for display.</param>
        public override void WriteToFiles(Model model, string strPath, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // WriteZooplanktonJSON catches its own write errors, so a failed JSON write is
            // reported but does not stop the initial-condition and point-source output below.
            WriteZooplanktonJSON(model, Path.Combine(strPath, FileJnp.ZOOPLANKTON));
            
            // The field width is the precision plus 9, so with m_prec = 5 each value is 14
            // characters wide.
            string format = Constants.Constituent + (m_prec + 9).ToString() + "";
            // Passes 0 and m_NC as the class range, so the number of classes written follows m_NC,
            // not the length of Classes.
            WriteToFileIC(strPath, IC, 0, m_NC, FileInp.ZOO_IC, format, fileFormat);

            // Point Sources.
            if (m_model.ZoopModule.source_load_option == 2)
            {
                // Uses m_model instead of the model argument. The series come from the
                // water-quality module's CWQSR collection and are sized by the grid's KC and the
                // NWQV count.
                ZooPlanktonData.WriteToFile(m_model, m_model.WQModule.CWQSR, DataSeriesType.Zooplankton, m_model.Grid.KC, m_model.WQModule.NWQV, strPath, diag);
            }
        }

        /// <summary>
        /// Builds the input cards of the zooplankton input file.
        /// </summary>
        public static List<InputCard> InputCards(Model model, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // The order of the cards in this list is the order in which WriteZooplanktonFile
            // writes them. Each entry pairs a card name with the method that produces its header
            // text.
            List<InputCard> cards = new List<InputCard>();
            InputCard.AddCard(cards, MasterCards.C1, CardHeader_C1);
            InputCard.AddCard(cards, MasterCards.C2, CardHeader_C2);
            InputCard.AddCard(cards, MasterCards.C3, CardHeader_C3);
            InputCard.AddCard(cards, MasterCards.C4, CardHeader_C4);
            InputCard.AddCard(cards, MasterCards.C5, CardHeader_C5);
            InputCard.AddCard(cards, MasterCards.C6, CardHeader_C6);
            InputCard.AddCard(cards, MasterCards.C7, CardHeader_C7);
            InputCard.AddCard(cards, MasterCards.C8, CardHeader_C8);
            InputCard.AddCard(cards, MasterCards.C9, CardHeader_C9);
            InputCard.AddCard(cards, MasterCards.C10, CardHeader_C10);
            InputCard.AddCard(cards, MasterCards.C11, CardHeader_C11);
            InputCard.AddCard(cards, MasterCards.C12, CardHeader_C12);
            // The caller gets a new list on each call, so changes to it do not affect later calls.
            return cards;
        }

        /// <summary>
        /// Each header card starts with a separator line followed by fixed comment lines; the
        /// values for the card are appended after it in WriteZooplanktonFile.
        /// </summary>
        public static void CardHeader_C1(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter data = new StringWriter();
            // The first card opens with the asterisk line, while every other card opens with
            // strSeparator.
            data.WriteLine(MasterCards.strAsterisks);
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            // The writer outputs this text with Write, and the last WriteLine already ends it with
            // a line break, so the values start on a new line.
            header = data.ToString();
        }

        /// <summary>
        /// Header text for the card whose lines hold the nitrogen, phosphorus and silica to carbon
        /// ratios of each class.
        /// </summary>
        public static void CardHeader_C2(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter data = new StringWriter();
            data.WriteLine(MasterCards.strSeparator);
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            header = data.ToString();
        }

        /// <summary>
        /// Header text for the card whose lines hold each class's carbon threshold, half-saturation
        /// prey density and maximum ration.
        /// </summary>
        public static void CardHeader_C3(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter data = new StringWriter();
            data.WriteLine(MasterCards.strSeparator);
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            header = data.ToString();
        }

        /// <summary>
        /// Header text for the card whose lines hold LPOC and RPOC utilization followed by one
        /// utilization value per algae entry.
        /// </summary>
        public static void CardHeader_C4(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter data = new StringWriter();
            data.WriteLine(MasterCards.strSeparator);
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            header = data.ToString();
        }

        /// <summary>
        /// Header text for the card whose lines hold the lower and upper temperatures and
        /// coefficients for optimal grazing.
        /// </summary>
        public static void CardHeader_C5(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter data = new StringWriter();
            data.WriteLine(MasterCards.strSeparator);
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            header = data.ToString();
        }

        /// <summary>
        /// Header text for the card whose lines hold the metabolism temperature, temperature
        /// effect, rate and the DOP, PO4, DON and NH4 fractions.
        /// </summary>
        public static void CardHeader_C6(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter data = new StringWriter();
            data.WriteLine(MasterCards.strSeparator);
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            header = data.ToString();
        }

        /// <summary>
        /// Header text for the card whose lines hold the predation reference temperature,
        /// temperature effect and reference rate.
        /// </summary>
        public static void CardHeader_C7(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter data = new StringWriter();
            data.WriteLine(MasterCards.strSeparator);
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            header = data.ToString();
        }

        /// <summary>
        /// Header text for the card whose lines hold the thirteen predation fractions of carbon,
        /// phosphorus, nitrogen and silica.
        /// </summary>
        public static void CardHeader_C8(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter data = new StringWriter();
            data.WriteLine(MasterCards.strSeparator);
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            header = data.ToString();
        }

        /// <summary>
        /// Header text for the card whose lines hold the critical DO level and the rate at zero DO
        /// for death.
        /// </summary>
        public static void CardHeader_C9(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter data = new StringWriter();
            data.WriteLine(MasterCards.strSeparator);
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            header = data.ToString();
        }

        /// <summary>
        /// Header text for the card whose lines hold the thirteen death fractions, in the same
        /// order as the predation fractions.
        /// </summary>
        public static void CardHeader_C10(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter data = new StringWriter();
            data.WriteLine(MasterCards.strSeparator);
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            header = data.ToString();
        }

        /// <summary>
        /// Header text for the card whose lines hold one WQVZ value per class.
        /// </summary>
        public static void CardHeader_C11(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter data = new StringWriter();
            data.WriteLine(MasterCards.strSeparator);
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            header = data.ToString();
        }

        /// <summary>
        /// Header text for the card that holds the source load option, the source count and one
        /// line per point source.
        /// </summary>
        public static void CardHeader_C12(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter data = new StringWriter();
            data.WriteLine(MasterCards.strSeparator);
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            data.WriteLine("");
            header = data.ToString();
        }

        public void WriteZooplanktonJSON(Model model, String fileName)
        {
            // Serialization and write failures are reported to the user.
            ZooplanktonData jsonData = new ZooplanktonData(model);

            // Only serialization and the write are inside the try block. Building ZooplanktonData
            // from the model happens before it, so an exception there reaches the caller.
            try
            {
                string strJson = JsonConvert.SerializeObject(jsonData, Newtonsoft.Json.Formatting.Indented);
                // WriteAllText creates the file or overwrites an existing one completely.
                File.WriteAllText(fileName, strJson);
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Writes each card's header and then its values, with one line per class that starts with
        /// the 1-based class number and ends with the class name. Every per-class loop indexes
        /// Classes up to m_NC, so Classes must hold at least m_NC entries.
        /// </summary>
        public void WriteZooplanktonFile(Model model, String fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            try
            {
                // The path is lowercased before it is opened, which can change the target file on
                // case-sensitive file systems.
                using (StreamWriter sw = new StreamWriter(fileName.ToLower()))
                {
                    string strCard, data;
                    foreach (InputCard input in InputCards(model, fileFormat))
                    {
                        strCard = input.Name;
                        // Resetting data before each card means a card without a header function
                        // writes no header text, instead of repeating the previous card's.
                        data = "";
                        if (input.Function != null)
                            input.Function(model, out data, fileFormat);

                        sw.Write(data);

                        // Cards are matched by name, so the card list must use distinct names for
                        // each block of values to be written exactly once.
                        if (strCard == MasterCards.C1)
                        {
                            // The last field written is the count of water-quality series from the
                            // model, not anything stored in this module.
                            sw.WriteLine(MasterCards.strValue4I, m_NC, initial_flag, zoopl_interact_flag, model.WQModule.CWQSR.Count);
                        }
                        else if (strCard == MasterCards.C2)
                        {
                            // G9 prints enough digits to round-trip a float. For example, a class
                            // named A with ratios 0.2, 0.01 and 0 writes 1, 0.200000003,
                            // 0.00999999978, 0 and A, separated by tabs.
                            for (int n = 0; n < m_NC; n++)
                            {
                                ZooplanktonClass m = Classes[n];
                                sw.WriteLine("{0}\t{1:G9}\t{2:G9}\t{3:G9}\t{4}", n + 1, m.stoichiometry.nitrogen_to_carbon_ratio, m.stoichiometry.phosphorus_to_carbon_ratio, m.stoichiometry.silica_to_carbon_ratio, m.Name);
                            }
                        }
                        else if (strCard == MasterCards.C3)
                        {
                            for (int n = 0; n < m_NC; n++)
                            {
                                ZooplanktonClass m = Classes[n];
                                // Same layout as the previous card: number, three grazing values,
                                // then the name.
                                sw.WriteLine("{0}\t{1:G9}\t{2:G9}\t{3:G9}\t{4}", n + 1, m.grazing.carbon_threshold, m.grazing.halved_grazing_prey_density, m.grazing.maximum_ration, m.Name);
                            }
                        }
                        else if (strCard == MasterCards.C4)
                        {
                            for (int n = 0; n < m_NC; n++)
                            {
                                ZooplanktonClass m = Classes[n];
                                // One utilization is written for each algae entry of the class.
                                sw.Write("{0}\t{1:G9}\t{2:G9}", n + 1, m.grazing.utilization_of_LPOC, m.grazing.utilization_of_RPOC);
                                // The number of columns depends on each class's own list. With two
                                // algae entries, a line holds six fields: the number, two POC
                                // values, two algae values and the name.
                                foreach (var u in m.grazing.utilization_of_algae)
                                    sw.Write("\t{0:G9}", u);
                                // The name goes after a tab with no value following it, which ends
                                // the line.
                                sw.WriteLine("\t{0}", m.Name);
                            }
                        }
                        else if (strCard == MasterCards.C5)
                        {
                            for (int n = 0; n < m_NC; n++)
                            {
                                ZooplanktonClass m = Classes[n];
                                // Four optimal-grazing values per class, in lower-temperature,
                                // upper-temperature, lower-coefficient, upper-coefficient order.
                                sw.WriteLine("{0}\t{1:G9}\t{2:G9}\t{3:G9}\t{4:G9}\t{5}", n + 1, m.grazing.optimal_grazing.lower_temperature, m.grazing.optimal_grazing.upper_temperature, m.grazing.optimal_grazing.lower_coefficient, m.grazing.optimal_grazing.upper_coefficient, m.Name);
                            }
                        }
                        else if (strCard == MasterCards.C6)
                        {
                            for (int n = 0; n < m_NC; n++)
                            {
                                ZooplanktonClass m = Classes[n];
                                // Seven metabolism values per class. The phosphorus fractions come
                                // before the nitrogen fractions.
                                sw.WriteLine("{0}\t{1:G9}\t{2:G9}\t{3:G9}\t{4:G9}\t{5:G9}\t{6:G9}\t{7:G9}\t{8}", n + 1, m.metabolism.reference_temperature, m.metabolism.effect_of_temperature, m.metabolism.reference_rate, m.metabolism.fraction_of_phosphorus.DOP, m.metabolism.fraction_of_phosphorus.PO4, m.metabolism.fraction_of_nitrogen.DON, m.metabolism.fraction_of_nitrogen.NH4, m.Name);
                            }
                        }
                        else if (strCard == MasterCards.C7)
                        {
                            for (int n = 0; n < m_NC; n++)
                            {
                                ZooplanktonClass m = Classes[n];
                                // Three predation values per class, in the same order as the three
                                // metabolism values that lead the previous card.
                                sw.WriteLine("{0}\t{1:G9}\t{2:G9}\t{3:G9}\t{4}", n + 1, m.predation.reference_temperature, m.predation.effect_of_temperature, m.predation.reference_rate, m.Name);
                            }
                        }
                        else if (strCard == MasterCards.C8)
                        {
                            for (int n = 0; n < m_NC; n++)
                            {
                                ZooplanktonClass m = Classes[n];
                                // Thirteen fractions after the number: three carbon, four
                                // phosphorus, four nitrogen and two silica.
                                sw.WriteLine("{0}\t{1:G9}\t{2:G9}\t{3:G9}\t{4:G9}\t{5:G9}\t{6:G9}\t{7:G9}\t{8:G9}\t{9:G9}\t{10:G9}\t{11:G9}\t{12:G9}\t{13:G9}\t{14}", n + 1, m.predation.fraction_of_carbon.LPOC, m.predation.fraction_of_carbon.RPOC, m.predation.fraction_of_carbon.DOC, m.predation.fraction_of_phosphorus.LPOP, m.predation.fraction_of_phosphorus.RPOP, m.predation.fraction_of_phosphorus.DOP, m.predation.fraction_of_phosphorus.PO4, m.predation.fraction_of_nitrogen.LPON, m.predation.fraction_of_nitrogen.RPON, m.predation.fraction_of_nitrogen.DON, m.predation.fraction_of_nitrogen.NH4, m.predation.fraction_of_silica.SU, m.predation.fraction_of_silica.SA, m.Name);
                            }
                        }
                        else if (strCard == MasterCards.C9)
                        {
                            for (int n = 0; n < m_NC; n++)
                            {
                                ZooplanktonClass m = Classes[n];
                                // Two death values per class: the critical DO level and then the
                                // rate at zero DO.
                                sw.WriteLine("{0}\t{1:G9}\t{2:G9}\t{3}", n + 1, m.death.critical_DO, m.death.zero_DO_rate, m.Name);
                            }
                        }
                        else if (strCard == MasterCards.C10)
                        {
                            for (int n = 0; n < m_NC; n++)
                            {
                                ZooplanktonClass m = Classes[n];
                                // Same thirteen-fraction order as the predation line, but taken
                                // from the death settings.
                                sw.WriteLine("{0}\t{1:G9}\t{2:G9}\t{3:G9}\t{4:G9}\t{5:G9}\t{6:G9}\t{7:G9}\t{8:G9}\t{9:G9}\t{10:G9}\t{11:G9}\t{12:G9}\t{13:G9}\t{14}", n + 1, m.death.fraction_of_carbon.LPOC, m.death.fraction_of_carbon.RPOC, m.death.fraction_of_carbon.DOC, m.death.fraction_of_phosphorus.LPOP, m.death.fraction_of_phosphorus.RPOP, m.death.fraction_of_phosphorus.DOP, m.death.fraction_of_phosphorus.PO4, m.death.fraction_of_nitrogen.LPON, m.death.fraction_of_nitrogen.RPON, m.death.fraction_of_nitrogen.DON, m.death.fraction_of_nitrogen.NH4, m.death.fraction_of_silica.SU, m.death.fraction_of_silica.SA, m.Name);
                            }
                        }
                        else if (strCard == MasterCards.C11)
                        {
                            for (int n = 0; n < m_NC; n++)
                            {
                                // One line per class with the index and its WQVZ value, as the
                                // C12 reader expects; classes without a stored value write 0.
                                sw.WriteLine(MasterCards.strValue4F, n + 1, (WQVZ != null && n < WQVZ.Length) ? WQVZ[n] : 0f);
                            }
                        }
                        else if (strCard == MasterCards.C12)
                        {
                            // The first argument fills the label position of the format with an
                            // empty string.
                            sw.WriteLine(MasterCards.strValue3I, "", source_load_option, number_point_sources);
                            // Each point source gets one line. Its position fields, NSR and flow
                            // are followed by its concentrations.
                            for (int n = 0; n < number_point_sources; n++)
                            {
                                PointSource BC = point_sources[n];
                                // Write instead of WriteLine keeps the concentrations on the same
                                // line as the source fields.
                                sw.Write(MasterCards.strValue6IG, "", BC.I, BC.J, BC.K, BC.NSR, BC.PSQ);
                                // Concentrations are capped at both the class count and the list
                                // length, so a source with a short list writes a shorter line
                                // instead of throwing.
                                for (int k = 0; k < m_NC && k < BC.concentrations.Count; k++)
                                {
                                    // Each concentration is followed by a space, so the line ends
                                    // with a trailing space before the line break.
                                    sw.Write(MasterCards.strValue1g + " ", BC.concentrations[k]);
                                }
                                sw.WriteLine();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error in any card stops the write. The using block still closes the file with
                // whatever was written so far, and the error is then shown.
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Read zooplankton JSON input file.
        /// </summary>
        /// <param name="model"></param>
        /// <param name="fileName"></param>
        private void ReadJSON(Model model, String fileName)
        {
            // A missing file returns before anything is cleared, so the existing classes survive.
            if (!File.Exists(fileName))
                return;

            // The file is read outside the try block, so an I/O error here is passed to the caller
            // instead of being shown in the message box.
            string strFile = File.ReadAllText(fileName);
            try
            {
                // The whole file is deserialized at once, so a malformed file changes nothing
                // unless the exception happens after the list below is cleared.
                ZooplanktonData jsonData = JsonConvert.DeserializeObject<ZooplanktonData>(strFile);
                // A null result from deserialization leaves the module unchanged.
                if (jsonData != null)
                {
                    List<bool> active = new List<bool>();
                    List<float> IC = new List<float>();
                    // Active flags and initial conditions are not stored in the data file, so they
                    // are captured by position before the class list is rebuilt and then applied
                    // back to the same indexes.
                    foreach (ZooplanktonClass zoop in Classes)
                    {
                        active.Add(zoop.IsActive);
                        IC.Add(zoop.IC);
                    }

                    // From here the list is rebuilt only from the file's groups. If an exception
                    // happens partway through, Classes holds just the groups added before it.
                    Classes.Clear();

                    for (int i = 0; i < jsonData.groups.Count; i++)
                    {
                        // Each group becomes a class numbered i + 1 and sized with the
                        // water-quality module's NWQZ and the model's NALGAE. For example, with 3
                        // old classes and 2 groups in the file, the third class's active flag and
                        // IC are dropped; with 4 groups, classes 3 and 4 keep the constructor's
                        // values.
                        ZooplanktonClass zoop = new ZooplanktonClass(i + 1, model.WQModule.NWQZ, jsonData.groups[i], model.NALGAE);
                        if (i < active.Count)
                            zoop.IsActive = active[i];
                        if (i < IC.Count)
                            zoop.IC = IC[i];
                        Classes.Add(zoop);
                    }
                    // The static class count on Model and this module's count are both updated, so
                    // code reading either one sees the reloaded number of groups.
                    Model.NZOOP = Classes.Count;

                    // Setting NZOOP goes through ResizeClasses, which here only confirms the count
                    // because Classes already holds that many entries, and it also clears ICStats.
                    NZOOP = Classes.Count;
                    // The count is copied from the file as stored and is not checked against the
                    // length of the point-source list. WQVZ and the flags stay as they were before
                    // the read.
                    number_point_sources = jsonData.number_point_sources;
                    source_load_option = jsonData.source_load_option;
                    point_sources = jsonData.point_sources;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is shown, without the file name.
                MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// Reads Zooplankton inputs from a text input file and populates data into current project.
        /// </summary>
        /// <param name="model">Current project.</param>
        /// <param name="fileName">Path to file.</param>
        public void ReadZooplanktonFile(Model model, String fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            if (!File.Exists(fileName))
            {
                // diag is dereferenced here before the null check further down, so callers have to
                // pass a non-null diagnostic object.
                if (diag.CheckFileExist)
                    Console.WriteLine(Constants.Error9990, fileName);
                // Returning here leaves the current classes, WQVZ and point sources unchanged.
                return;
            }

            String strMessage, s;
            // Message format used when a data line has too few fields. It is filled with the
            // 1-based class number and the label of the value being read.
            string fmt = Constants.ErrorFloatConversion;

            if (diag != null)
            {
                // The diagnostic text is updated only when diag is not null, but an earlier branch
                // already dereferences it.
                diag.Text = Constants.DiagReadInput + fileName + "...";
            }

            try
            {
                // FileShare.ReadWrite lets the file open even while another process has it open
                // for writing.
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    string[] data;
                    while (!sr.EndOfStream)
                    {
                        // ReadLine returns null only at end of stream, and the EndOfStream check
                        // just above makes sure a line is available.
                        s = sr.ReadLine().Trim();
                        // The first blank line ends the read, so any cards after a blank line in
                        // the file are never reached.
                        if (string.IsNullOrEmpty(s))
                            break;

                        if (s.Length >= 2 && s.Substring(0, 2) == Constants.C1)
                        {
                            // The line after the C1 card marker is consumed and discarded here.
                            if (!sr.EndOfStream)
                                s = sr.ReadLine();
                        }
                        else if (s.Length >= 3 && s.Substring(0, 3) == Constants.C2)
                        {
                            // The result of ReadDataLine must exceed 2 before fields 0 to 2 are
                            // used. Otherwise the count and flags keep their previous values.
                            if (InputUtilities.ReadDataLine(sr, out data, out strMessage) > 2)
                            {
                                // Get Data and error check values
                                int.TryParse(data[0], out m_NC);
                                int.TryParse(data[1], out initial_flag);
                                int.TryParse(data[2], out zoopl_interact_flag);
                            }
                        }
                        else if (s.Length >= 3 && s.Substring(0, 3) == Constants.C3)
                        {
                            // This card rebuilds the class list from m_NC, so the C2 card, which
                            // sets m_NC, has to come before it; every later card indexes
                            // Classes[n] up to m_NC and fails if the list is shorter.
                            Classes.Clear();
                            // Each class gets its constructor defaults first. A short line only
                            // logs an error, and the class is still added, so the list length
                            // always equals m_NC after this card.
                            for (int n = 0; n < m_NC; n++)
                            {
                                // The water-quality module's NWQZ is taken from the model
                                // argument, while NALGAE is taken from m_model.
                                ZooplanktonClass zp = new ZooplanktonClass(n + 1, model.WQModule.NWQZ, m_model.NALGAE);
                                if (InputUtilities.ReadDataLine(sr, out data, out strMessage) > 3)
                                {
                                    // Every per-class card assigns strMessage to Name, so the name
                                    // that remains is the one from the last card read.
                                    zp.Name = strMessage;
                                    // A field that does not parse sets the value to 0 instead of
                                    // keeping the constructor default, because TryParse always
                                    // assigns its out value.
                                    float.TryParse(data[1], out zp.stoichiometry.nitrogen_to_carbon_ratio);
                                    float.TryParse(data[2], out zp.stoichiometry.phosphorus_to_carbon_ratio);
                                    float.TryParse(data[3], out zp.stoichiometry.silica_to_carbon_ratio);
                                }
                                else
                                    Console.WriteLine(fmt, (n + 1), EFDC_Data.ZOPCN);
                                Classes.Add(zp);
                            }
                        }
                        else if (s.Length >= 3 && s.Substring(0, 3) == Constants.C4)
                        {
                            // From this card on, classes are looked up by position in the list
                            // built by the previous per-class card, not recreated.
                            for (int n = 0; n < m_NC; n++)
                            {
                                ZooplanktonClass zp = Classes[n];
                                if (InputUtilities.ReadDataLine(sr, out data, out strMessage) > 3)
                                {
                                    zp.Name = strMessage;
                                    float.TryParse(data[1], out zp.grazing.carbon_threshold);
                                    float.TryParse(data[2], out zp.grazing.halved_grazing_prey_density);
                                    float.TryParse(data[3], out zp.grazing.maximum_ration);
                                }
                                else
                                    Console.WriteLine(fmt, (n + 1), EFDC_Data.ZOPCC);
                            }
                        }
                        else if (s.Length >= 3 && s.Substring(0, 3) == Constants.C5)
                        {
                            for (int n = 0; n < m_NC; n++)
                            {
                                ZooplanktonClass zp = Classes[n];
                                // At least six fields are required even when NALGAE is 1. For
                                // example, with NALGAE = 2 and fields 1, 0.5, 0.2, 0.7, 0.3, 0.9,
                                // the two algae get 0.7 and 0.3, and 0.9 is skipped because k - 3
                                // reaches 2.
                                if (InputUtilities.ReadDataLine(sr, out data, out strMessage) > 5)
                                {
                                    zp.Name = strMessage;
                                    float.TryParse(data[1], out zp.grazing.utilization_of_LPOC);
                                    float.TryParse(data[2], out zp.grazing.utilization_of_RPOC);
                                    // Algae columns start at index 3 and stop at the first value
                                    // that does not parse or once NALGAE entries are filled, so
                                    // extra columns are ignored.
                                    for (int k = 3; k < data.Length; k++)
                                    {
                                        float tmp = 0;
                                        // The NALGAE bound is checked after parsing but before the
                                        // store, which keeps k - 3 within the algae count of the
                                        // model.
                                        if ((!float.TryParse(data[k], out tmp)) || (k - 3 >= m_model.NALGAE))
                                            break;
                                        zp.grazing.utilization_of_algae[k - 3] = tmp;
                                    }
                                }
                                else
                                    Console.WriteLine(fmt, (n + 1), EFDC_Data.ALG);
                            }
                        }
                        else if (s.Length >= 3 && s.Substring(0, 3) == Constants.C6)
                        {
                            for (int n = 0; n < m_NC; n++)
                            {
                                ZooplanktonClass zp = Classes[n];
                                // Fields 1 to 4 fill the four optimal-grazing values, in the same
                                // order the writer uses.
                                if (InputUtilities.ReadDataLine(sr, out data, out strMessage) > 4)
                                {
                                    zp.Name = strMessage;
                                    Single.TryParse(data[1], out zp.grazing.optimal_grazing.lower_temperature);
                                    Single.TryParse(data[2], out zp.grazing.optimal_grazing.upper_temperature);
                                    Single.TryParse(data[3], out zp.grazing.optimal_grazing.lower_coefficient);
                                    Single.TryParse(data[4], out zp.grazing.optimal_grazing.upper_coefficient);
                                }
                                else
                                    Console.WriteLine(fmt, (n + 1), EFDC_Data.PREFZO);
                            }
                        }
                        else if (s.Length >= 3 && s.Substring(0, 3) == Constants.C7)
                        {
                            for (int n = 0; n < m_NC; n++)
                            {
                                ZooplanktonClass zp = Classes[n];
                                // Eight fields are required: the number plus seven metabolism
                                // values, with DOP and PO4 read before DON and NH4.
                                if (InputUtilities.ReadDataLine(sr, out data, out strMessage) > 7)
                                {
                                    zp.Name = strMessage;
                                    Single.TryParse(data[1], out zp.metabolism.reference_temperature);
                                    Single.TryParse(data[2], out zp.metabolism.effect_of_temperature);
                                    Single.TryParse(data[3], out zp.metabolism.reference_rate);
                                    Single.TryParse(data[4], out zp.metabolism.fraction_of_phosphorus.DOP);
                                    Single.TryParse(data[5], out zp.metabolism.fraction_of_phosphorus.PO4);
                                    Single.TryParse(data[6], out zp.metabolism.fraction_of_nitrogen.DON);
                                    Single.TryParse(data[7], out zp.metabolism.fraction_of_nitrogen.NH4);
                                }
                                else
                                    Console.WriteLine(fmt, (n + 1), EFDC_Data.ZOPH);
                            }
                        }
                        else if (s.Length >= 3 && s.Substring(0, 3) == Constants.C8)
                        {
                            for (int n = 0; n < m_NC; n++)
                            {
                                ZooplanktonClass zp = Classes[n];
                                // Four fields are required: the number plus three predation
                                // values.
                                if (InputUtilities.ReadDataLine(sr, out data, out strMessage) > 3)
                                {
                                    zp.Name = strMessage;
                                    Single.TryParse(data[1], out zp.predation.reference_temperature);
                                    Single.TryParse(data[2], out zp.predation.effect_of_temperature);
                                    Single.TryParse(data[3], out zp.predation.reference_rate);
                                }
                                else
                                    Console.WriteLine(fmt, (n + 1), EFDC_Data.ZOPITAU_3);
                            }
                        }
                        else if (s.Length >= 3 && s.Substring(0, 3) == Constants.C9)
                        {
                            for (int n = 0; n < m_NC; n++)
                            {
                                ZooplanktonClass zp = Classes[n];
                                // Fourteen fields are required: the number plus thirteen fractions
                                // in carbon, phosphorus, nitrogen, silica order.
                                if (InputUtilities.ReadDataLine(sr, out data, out strMessage) > 13)
                                {
                                    zp.Name = strMessage;
                                    Single.TryParse(data[1], out zp.predation.fraction_of_carbon.LPOC);
                                    Single.TryParse(data[2], out zp.predation.fraction_of_carbon.RPOC);
                                    Single.TryParse(data[3], out zp.predation.fraction_of_carbon.DOC);
                                    Single.TryParse(data[4], out zp.predation.fraction_of_phosphorus.LPOP);
                                    Single.TryParse(data[5], out zp.predation.fraction_of_phosphorus.RPOP);
                                    Single.TryParse(data[6], out zp.predation.fraction_of_phosphorus.DOP);
                                    Single.TryParse(data[7], out zp.predation.fraction_of_phosphorus.PO4);
                                    Single.TryParse(data[8], out zp.predation.fraction_of_nitrogen.LPON);
                                    Single.TryParse(data[9], out zp.predation.fraction_of_nitrogen.RPON);
                                    Single.TryParse(data[10], out zp.predation.fraction_of_nitrogen.DON);
                                    Single.TryParse(data[11], out zp.predation.fraction_of_nitrogen.NH4);
                                    Single.TryParse(data[12], out zp.predation.fraction_of_silica.SU);
                                    Single.TryParse(data[13], out zp.predation.fraction_of_silica.SA);
                                }
                                else
                                    Console.WriteLine(fmt, (n + 1), EFDC_Data.ZOPRF_4);
                            }
                        }
                        else if (s.Length >= 3 && s.Substring(0, 3) == Constants.C10)
                        {
                            for (int n = 0; n < m_NC; n++)
                            {
                                ZooplanktonClass zp = Classes[n];
                                // Three fields are required: the number plus the critical DO level
                                // and the zero-DO rate.
                                if (InputUtilities.ReadDataLine(sr, out data, out strMessage) > 2)
                                {
                                    zp.Name = strMessage;
                                    Single.TryParse(data[1], out zp.death.critical_DO);
                                    Single.TryParse(data[2], out zp.death.zero_DO_rate);
                                }
                                else
                                    Console.WriteLine(fmt, (n + 1), EFDC_Data.ZOPMOR_4);
                            }
                        }
                        else if (s.Length >= 3 && s.Substring(0, 3) == Constants.C11)
                        {
                            for (int n = 0; n < m_NC; n++)
                            {
                                ZooplanktonClass zp = Classes[n];
                                // Same fourteen-field layout as the predation fractions, stored in
                                // the death settings.
                                if (InputUtilities.ReadDataLine(sr, out data, out strMessage) > 13)
                                {
                                    zp.Name = strMessage;
                                    Single.TryParse(data[1], out zp.death.fraction_of_carbon.LPOC);
                                    Single.TryParse(data[2], out zp.death.fraction_of_carbon.RPOC);
                                    Single.TryParse(data[3], out zp.death.fraction_of_carbon.DOC);
                                    Single.TryParse(data[4], out zp.death.fraction_of_phosphorus.LPOP);
                                    Single.TryParse(data[5], out zp.death.fraction_of_phosphorus.RPOP);
                                    Single.TryParse(data[6], out zp.death.fraction_of_phosphorus.DOP);
                                    Single.TryParse(data[7], out zp.death.fraction_of_phosphorus.PO4);
                                    Single.TryParse(data[8], out zp.death.fraction_of_nitrogen.LPON);
                                    Single.TryParse(data[9], out zp.death.fraction_of_nitrogen.RPON);
                                    Single.TryParse(data[10], out zp.death.fraction_of_nitrogen.DON);
                                    Single.TryParse(data[11], out zp.death.fraction_of_nitrogen.NH4);
                                    Single.TryParse(data[12], out zp.death.fraction_of_silica.SU);
                                    Single.TryParse(data[13], out zp.death.fraction_of_silica.SA);
                                }
                                else
                                    Console.WriteLine(fmt, (n + 1), EFDC_Data.ZOPMOR_3);
                            }
                        }
                        else if (s.Length >= 3 && s.Substring(0, 3) == Constants.C12)
                        {
                            // WQVZ is sized here from the class count read on card C2, so a file
                            // without this card leaves WQVZ unassigned.
                            WQVZ = new float[m_NC];
                            for (int k = 0; k < m_NC; k++)
                            {
                                if (InputUtilities.ReadDataLine(sr, out data, out strMessage) > 1)
                                {
                                    // Field 0 is not used. The value comes from field 1, and a
                                    // line that is too short leaves that entry at 0.
                                    Single.TryParse(data[1], out WQVZ[k]);
                                }
                                else
                                    Console.WriteLine(fmt, (k + 1), EFDC_Data.WQVZ);
                            }
                        }
                        else if (s.Length >= 3 && s.Substring(0, 3) == Constants.C13)
                        {
                            // Two fields are required: the source load option and the number of
                            // source lines that follow.
                            if (InputUtilities.ReadDataLine(sr, out data, out strMessage) > 1)
                            {
                                int.TryParse(data[0], out source_load_option);
                                // number_point_sources is set to the number of source lines kept
                                // once they are read, since the writer loops over this count and
                                // indexes point_sources by it.
                                int.TryParse(data[1], out number_point_sources);
                                // A new list replaces any earlier sources, so reading this card
                                // twice keeps only the second set.
                                point_sources = new List<PointSource>();
                                for (int n = 0; n < number_point_sources; n++)
                                {
                                    // A source line is kept only when it carries I, J, K, NSR and
                                    // flow plus one concentration per class; shorter lines are
                                    // skipped, so point_sources can end up with fewer entries than
                                    // number_point_sources.
                                    if (InputUtilities.ReadDataLine(sr, out data, out strMessage) >= (5 + m_NC))
                                    {
                                        PointSource zzp = new PointSource();
                                        Int32.TryParse(data[0], out zzp.I);
                                        Int32.TryParse(data[1], out zzp.J);
                                        Int32.TryParse(data[2], out zzp.K);
                                        Int32.TryParse(data[3], out zzp.NSR);
                                        Single.TryParse(data[4], out zzp.PSQ);
                                        zzp.concentrations = new List<float>();
                                        for (int k = 0; k < m_NC; k++)
                                        {
                                            float v = 0;
                                            Single.TryParse(data[5 + k], out v);
                                            zzp.concentrations.Add(v);
                                        }

                                        point_sources.Add(zzp);
                                    }
                                }
                                number_point_sources = point_sources.Count;

                            }
                            else
                                Console.WriteLine("Error reading {0}", MasterCards.strZooplanktonSourceLoad);
                        }
                        else if (Utilities.Comments.Contains(s[0]))
                        {
                            // Comment
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception, including an index error from a card that runs before the class
                // list exists, stops the read and is shown. Values read up to that point stay in
                // the module.
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Writes only fixed header lines and the project title. None of this module's values are
        /// written to the file.
        /// </summary>
        public void WriteFarmFile(Model model, String fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        { 
            try
            {
                // The path is lowercased in the same way as in WriteZooplanktonFile.
                using (StreamWriter sw = new StreamWriter(fileName.ToLower()))
                {
                    // Write header
                    sw.WriteLine("", Constants.C0, EFDC_Data.Version);
                    sw.WriteLine("" + model.ProjectTitle);
                    sw.WriteLine("");
                    sw.WriteLine("");
                    sw.WriteLine("");
                    sw.WriteLine("");
                    sw.WriteLine("");
                    sw.WriteLine("");
                    sw.WriteLine("");
                }

            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }
        public void ReadFarmFile(Model model, String fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            if (!File.Exists(fileName))
            {
                // diag is used here without a null check, so callers must pass a diagnostic
                // object.
                if (diag.CheckFileExist)
                    Console.WriteLine("", fileName);
                return;
            }

            String s1;
            string[] s;

            // These defaults remain in effect whenever the line has fewer than four fields or a
            // field does not parse.
            int zooflag = 1;
            Single cl1 = 1.0f;
            Single cl2 = 0.0f;

            try
            {
                // The file is opened for reading while still allowing other processes to write it.
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    // Skips blank lines and comment lines; if the stream ends first, the last line
                    // read is parsed as it is.
                    do s1 = sr.ReadLine().Trim();
                    while (!sr.EndOfStream && (string.IsNullOrEmpty(s1) || Utilities.Comments.Contains(s1[0])));

                    s = Regex.Split(s1, "");
                    // Only the first data line is parsed and at least four fields are required.
                    // The values stay in local variables and are not copied to the module.
                    if (s.Length > 3)
                    {
                        // Field 1 is not parsed. zooflag comes from field 0, and cl1 and cl2 come
                        // from fields 2 and 3; a field that fails to parse sets its variable to 0,
                        // not back to the default.
                        int.TryParse(s[0], out zooflag);
                        Single.TryParse(s[2], out cl1);
                        Single.TryParse(s[3], out cl2);
                    }
                }
            }
            catch (Exception ex)
            {
                // An empty file makes the first ReadLine return null, and the resulting exception
                // is reported here.
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        ///<summary>
        /// Fill the data table with the concentrations of the zooplankton species for viewing and assignment, with the values of the group assigned.
        /// </summary>
        public DataTable SpeciesTable(List<ZooplanktonClass> group)
        {
            // Column 0 holds the row titles, and column c + 1 holds the values of group c.
            DataTable dt = new DataTable(EFDC_Data.ZOPIDX);

            dt.Columns.Add(EFDC_Data.ZOPCN);
            // Columns are numbered from 1 by position in the group list, not by the groups' own
            // indexes.
            for (int n = 0; n < group.Count; n++)
                dt.Columns.Add(string.Format("Zooplankton {0}", n + 1));

            // Set up table to range 1 to max algae
            DataRow dr = null;
            // Allocates 57 + NALGAE + 1 rows; the highest row written below is NALGAE + 1 + 12 +
            // 51 = NALGAE + 64, so with NALGAE = 2 that is row 66 of 60 rows and the indexer
            // throws.
            for (int n = 0; n < 57 + m_model.NALGAE + 1; n++)
            {
                dr = dt.NewRow();
                dt.Rows.Add(dr);
            }

            // Setup the Row Header Titles for each cell
            dt.Rows[0][0] = EFDC_Data.ZOPCN;
            // Rows 0 to 11 have fixed titles. The algae rows that follow move every later title
            // down by NALGAE.
            dt.Rows[1][0] = EFDC_Data.ZOPN;
            dt.Rows[2][0] = EFDC_Data.ZOPS;
            dt.Rows[3][0] = EFDC_Data.ZOPSI;
            dt.Rows[4][0] = EFDC_Data.ZOPCC;
            dt.Rows[5][0] = EFDC_Data.ZOPHR;
            dt.Rows[6][0] = EFDC_Data.ZOPMOR_2;
            dt.Rows[7][0] = EFDC_Data.ZOPMOR_3;
            dt.Rows[8][0] = EFDC_Data.ZOPLPOCP;
            dt.Rows[9][0] = EFDC_Data.ZOPRPOCP;
            dt.Rows[10][0] = EFDC_Data.ZOPDOCP;
            dt.Rows[11][0] = EFDC_Data.ZOPZOOP;
            // p starts at the maximum-ration row (12 + NALGAE) and is then advanced one row, so
            // the titles from PREFZO on line up with the j-based value rows below, where j =
            // NALGAE + 1.
            int p = 12 + m_model.NALGAE;
            // The algae titles use the phytoplankton class names, so PhytoModule must hold at
            // least NALGAE classes.
            for (int m = 0; m < m_model.NALGAE; m++)
                dt.Rows[12 + m][0] = string.Format("{0}", m_model.PhytoModule.Classes[m].Name);

            // The maximum-ration title comes right after the last algae row.
            dt.Rows[12 + m_model.NALGAE][0] = EFDC_Data.ZOPM;

            p++;
            // then other pages
            dt.Rows[p][0] = EFDC_Data.PREFZO;
            dt.Rows[p + 1][0] = EFDC_Data.ZOPELT;
            dt.Rows[p + 2][0] = EFDC_Data.ZOPEHT;
            dt.Rows[p + 3][0] = EFDC_Data.ZOPEL;
            dt.Rows[p + 4][0] = EFDC_Data.ZOPEH;
            dt.Rows[p + 5][0] = EFDC_Data.ZOPTR;
            dt.Rows[p + 6][0] = EFDC_Data.ZOP_04_2;
            dt.Rows[p + 7][0] = EFDC_Data.ZOPKHR;
            dt.Rows[p + 8][0] = EFDC_Data.ZOPPRF_2;
            dt.Rows[p + 9][0] = EFDC_Data.ZOPPO4;
            dt.Rows[p + 10][0] = EFDC_Data.ZOPDOP;
            dt.Rows[p + 11][0] = EFDC_Data.ZOP_04_3;
            dt.Rows[p + 12][0] = EFDC_Data.ZOPNX;
            dt.Rows[p + 13][0] = EFDC_Data.ZOPNHX;
            dt.Rows[p + 14][0] = EFDC_Data.ZOPB2_05;
            dt.Rows[p + 15][0] = EFDC_Data.ZOPB1;
            dt.Rows[p + 16][0] = EFDC_Data.ZOPB2;
            dt.Rows[p + 17][0] = EFDC_Data.ZOPPRS;
            dt.Rows[p + 18][0] = EFDC_Data.ZOPWSI;
            dt.Rows[p + 19][0] = EFDC_Data.ZOPKDO;
            dt.Rows[p + 20][0] = EFDC_Data.ZOPDO;
            dt.Rows[p + 21][0] = EFDC_Data.ZOPLOLIM;
            dt.Rows[p + 22][0] = EFDC_Data.ZOP_05_2;
            dt.Rows[p + 23][0] = EFDC_Data.ZOP_05_3;
            dt.Rows[p + 24][0] = EFDC_Data.ZOP_05_4;
            dt.Rows[p + 25][0] = EFDC_Data.ZOP_05_5;
            dt.Rows[p + 26][0] = EFDC_Data.ZOP_05_6;
            dt.Rows[p + 27][0] = EFDC_Data.ZOP_05_7;
            dt.Rows[p + 28][0] = EFDC_Data.ZOPNZPR;
            dt.Rows[p + 29][0] = EFDC_Data.ZOPPZPR;
            dt.Rows[p + 30][0] = EFDC_Data.ZOPPO4R;
            dt.Rows[p + 31][0] = EFDC_Data.ZOPDOPR;
            dt.Rows[p + 32][0] = EFDC_Data.ZOPPOPR;
            dt.Rows[p + 33][0] = EFDC_Data.ZOPDOPP;
            dt.Rows[p + 34][0] = EFDC_Data.ZOPPON3R;
            dt.Rows[p + 35][0] = EFDC_Data.ZOPPON4R;
            dt.Rows[p + 36][0] = EFDC_Data.ZOPDON3P;
            dt.Rows[p + 37][0] = EFDC_Data.ZOPDON4P;
            dt.Rows[p + 38][0] = EFDC_Data.ZOPNZPF2;
            dt.Rows[p + 39][0] = EFDC_Data.ZOPPZPF2;

            for (int c = 0; c < group.Count; c++)
            {
                var g = group[c];
                // Values are stored with ToString in the current culture, so reading them back
                // needs the same culture.
                dt.Rows[0][c + 1] = g.Name;
                dt.Rows[1][c + 1] = g.stoichiometry.nitrogen_to_carbon_ratio.ToString();
                dt.Rows[2][c + 1] = g.stoichiometry.phosphorus_to_carbon_ratio.ToString();
                dt.Rows[3][c + 1] = g.stoichiometry.silica_to_carbon_ratio.ToString();
                dt.Rows[4][c + 1] = g.grazing.carbon_threshold.ToString();
                dt.Rows[5][c + 1] = g.grazing.halved_grazing_prey_density.ToString();
                dt.Rows[6][c + 1] = g.death.critical_DO.ToString();
                dt.Rows[7][c + 1] = g.death.zero_DO_rate.ToString();
                dt.Rows[8][c + 1] = g.grazing.utilization_of_LPOC.ToString();
                dt.Rows[9][c + 1] = g.grazing.utilization_of_RPOC.ToString();
                dt.Rows[10][c + 1] = g.grazing.utilization_of_DOC.ToString();
                // Rows 0 to 11 use fixed positions that do not depend on NALGAE.
                dt.Rows[11][c + 1] = g.grazing.utilization_of_ZOOPL.ToString();
                // Algae with no utilization entry for this group leave their cell empty instead of
                // reading past the end of the list.
                for (int m = 0; m < m_model.NALGAE; m++)
                    if (g.grazing.utilization_of_algae.Count > m)
                        dt.Rows[12 + m][c + 1] = g.grazing.utilization_of_algae[m].ToString();
                // The value rows use j + 12 onward, matching the titles at p onward; with NALGAE =
                // 3, maximum ration sits on row 15 and lower temperature on row 16.
                int j = m_model.NALGAE;
                dt.Rows[j + 12][c + 1] = g.grazing.maximum_ration.ToString();
                j++;
                dt.Rows[j + 12][c + 1] = g.grazing.optimal_grazing.lower_temperature.ToString();
                dt.Rows[j + 13][c + 1] = g.grazing.optimal_grazing.upper_temperature.ToString();
                dt.Rows[j + 14][c + 1] = g.grazing.optimal_grazing.lower_coefficient.ToString();
                dt.Rows[j + 15][c + 1] = g.grazing.optimal_grazing.upper_coefficient.ToString();
                dt.Rows[j + 16][c + 1] = g.metabolism.reference_temperature.ToString();
                dt.Rows[j + 17][c + 1] = g.metabolism.effect_of_temperature.ToString();
                // Row titles and value rows line up only by index, so adding a row here means
                // moving every title from p onward to match.
                dt.Rows[j + 18][c + 1] = g.metabolism.reference_rate.ToString();
                dt.Rows[j + 19][c + 1] = g.predation.reference_temperature.ToString();
                dt.Rows[j + 20][c + 1] = g.predation.effect_of_temperature.ToString();
                dt.Rows[j + 21][c + 1] = g.predation.reference_rate.ToString();
                dt.Rows[j + 22][c + 1] = g.death.fraction_of_carbon.DOC.ToString();
                dt.Rows[j + 23][c + 1] = g.death.fraction_of_carbon.LPOC.ToString();
                dt.Rows[j + 24][c + 1] = g.death.fraction_of_carbon.RPOC.ToString();
                dt.Rows[j + 25][c + 1] = g.predation.fraction_of_carbon.DOC.ToString();
                dt.Rows[j + 26][c + 1] = g.predation.fraction_of_carbon.LPOC.ToString();
                dt.Rows[j + 27][c + 1] = g.predation.fraction_of_carbon.RPOC.ToString();
                dt.Rows[j + 28][c + 1] = g.metabolism.fraction_of_phosphorus.DOP.ToString();
                dt.Rows[j + 29][c + 1] = g.metabolism.fraction_of_phosphorus.PO4.ToString();
                dt.Rows[j + 30][c + 1] = g.death.fraction_of_phosphorus.LPOP.ToString();
                dt.Rows[j + 31][c + 1] = g.death.fraction_of_phosphorus.RPOP.ToString();
                dt.Rows[j + 32][c + 1] = g.death.fraction_of_phosphorus.DOP.ToString();
                dt.Rows[j + 33][c + 1] = g.death.fraction_of_phosphorus.PO4.ToString();
                dt.Rows[j + 34][c + 1] = g.predation.fraction_of_phosphorus.LPOP.ToString();
                dt.Rows[j + 35][c + 1] = g.predation.fraction_of_phosphorus.RPOP.ToString();
                dt.Rows[j + 36][c + 1] = g.predation.fraction_of_phosphorus.DOP.ToString();
                dt.Rows[j + 37][c + 1] = g.predation.fraction_of_phosphorus.PO4.ToString();
                dt.Rows[j + 38][c + 1] = g.metabolism.fraction_of_nitrogen.DON.ToString();
                dt.Rows[j + 39][c + 1] = g.metabolism.fraction_of_nitrogen.NH4.ToString();
                dt.Rows[j + 40][c + 1] = g.death.fraction_of_nitrogen.LPON.ToString();
                dt.Rows[j + 41][c + 1] = g.death.fraction_of_nitrogen.RPON.ToString();
                dt.Rows[j + 42][c + 1] = g.death.fraction_of_nitrogen.DON.ToString();
                dt.Rows[j + 43][c + 1] = g.death.fraction_of_nitrogen.NH4.ToString();
                dt.Rows[j + 44][c + 1] = g.predation.fraction_of_nitrogen.LPON.ToString();
                dt.Rows[j + 45][c + 1] = g.predation.fraction_of_nitrogen.RPON.ToString();
                dt.Rows[j + 46][c + 1] = g.predation.fraction_of_nitrogen.DON.ToString();
                dt.Rows[j + 47][c + 1] = g.predation.fraction_of_nitrogen.NH4.ToString();
                dt.Rows[j + 48][c + 1] = g.death.fraction_of_silica.SU.ToString();
                dt.Rows[j + 49][c + 1] = g.death.fraction_of_silica.SA.ToString();
                dt.Rows[j + 50][c + 1] = g.predation.fraction_of_silica.SU.ToString();
                dt.Rows[j + 51][c + 1] = g.predation.fraction_of_silica.SA.ToString();
            }

            // Cells that were never assigned, such as an algae row past a group's utilization
            // list, remain DBNull in the returned table.
            return dt;
        }

    }
}
