/*
 * Holds the shellfish species parameters, farm cells, predator zones and harvest schedule for the
 * SFL constituent, and moves them between memory and disk in two forms. WriteToFiles always
 * produces JSON, while ReadFromFiles picks JSON or the legacy card layout per file by extension.
 * The JSON readers replace Classes, Cells, Harvest and Zones wholesale, whereas the card readers
 * fill Classes plus the arrays CELLINDEX, FARMGR, EA, AQHR, HarvestTimes and HarvestWeight. The
 * species count m_NC is shared state set by the NSF setter, ResizeClasses and card C1, and every
 * per-species list and array is sized from it, so it must be set before per-species data are read
 * or resized. Two harvest counts coexist, m_NHR for the legacy arrays and Harvest.Count behind
 * NHR, and CellMap links grid cells back to rows of the farm data.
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
    /// <summary>
    /// Shellfish Module
    /// </summary>
    public class ShellfishModule : WCTransportModule<ShellfishClass>
    {
        /// <summary>The shellfish module's input file.</summary>
        public string SHLFINP = "SHELLFISH.INP";

        /// <summary>        
        /// Property: if(NHR>0) allocate(HarvestTimes(NHR),HarvestWeight(NC,NHR)) ! NHR - Number of shellfish harvests
        /// </summary>
        protected int m_NHR;

        /// <summary>
        /// Temperature carried as the last value of card C1; the constructor starts it at 20 and
        /// the legacy reader overwrites it, setting it to 0 if the token does not parse, because
        /// TryParse writes its default on failure.
        /// </summary>
        public float TempB;

        /// <summary>
        /// INDEX RESORTED BY CELL FROM MODINP
        /// </summary>
        public int[] CellMap;

        /// <summary>
        /// if(NSF>0) allocate(Zones(NSF),death_rate(NC,NSF),??)
        /// </summary>
        public List<ShellfishFarm> Zones;

        ///<summary>ISHFMDL</summary>
        public int ISHFMDL;

        ///<summary>ISHFWQ</summary>
        public int ISHFWQ;

        /// <summary>List of shellfish cells</summary>
        public List<ShellfishCell> Cells;

        #region Variables and Arrays

        ///<summary>HAvest</summary>
        public ShellfishHarvest Harvest;

        ///<summary>in allocate(CELLINDEX(NFC))</summary>
        protected int m_NFC;

        ///<summary>WATER DEPTH OUTSIDE OF THE ZONE</summary>
        public float DepthAQ;

        /// <summary>
        /// Arrays ///// in allocate(CELLINDEX(NFC),FARMGR(NFC))
        /// </summary>
        public int[] CELLINDEX;

        /// <summary>
        /// Arrays ///// in allocate(CELLINDEX(NFC),FARMGR(NFC))
        /// </summary>
        public int[] FARMGR;

        /// <summary>
        /// Initial Condition INITIAL BIOMASS(GDW/m2)
        /// </summary>
        public float[][] EA;

        /// <summary>
        /// if(NHR>0) allocate(HarvestTimes(NHR),HarvestWeight(NC,NHR)) ! (C) - named as AQHR in fortran
        /// </summary>
        public float[] HarvestTimes;

        /// <summary>
        /// if(NHR>0) allocate(HarvestTimes(NHR),HarvestWeight(NC,NHR))
        /// </summary>
        public float[,] HarvestWeight;

        /// <summary>
        /// Harvest rates of each shellfish class in each farm cell
        /// </summary>
        public float[,,] AQHR;
        #endregion

        #region Properties
        ///<summary>NSF Number of shellfish species</summary>        
        public int NSF
        {
            // The species count is m_NC itself, so NSF and every per-species dimension in this
            // class read the same value.
            get { return m_NC; }
            set
            {
                // Setting NSF goes through ResizeClasses, so the Classes list and the class count
                // of each SFLSR series follow the new value in one step.
                ResizeClasses(value);
                // ICStats is cleared on every assignment, even when the new count equals the old
                // one.
                ICStats = null;
            }
        }

        ///<summary>NSF Number of shellfish farms</summary>        
        public int NsfZones
        {
            get
            {
                // A null list reports zero zones, so callers need no null check before reading the
                // count.
                if (Zones == null) return 0;
                return Zones.Count;
            }
            set
            {
                // The list is created only when a positive count is requested; setting zero or a
                // negative count on a null list leaves it null.
                if (Zones == null && value > 0) Zones = new List<ShellfishFarm>();
                while (Zones != null && Zones.Count < value)
                {
                    // New zones are built from the current species count m_NC, so when both
                    // change, set NSF before NsfZones.
                    Zones.Add(new ShellfishFarm(m_NC));
                }
                while (Zones != null && Zones.Count > value && Zones.Count > 0)
                {
                    // Zones are removed from the end, so the survivors keep their positions; going
                    // from 5 to 3 drops the zones at indexes 4 and 3.
                    Zones.RemoveAt(Zones.Count - 1);
                }
            }
        }

        ///<summary>NSFCELLS Number of shellfish Cells</summary>        
        public int NSFCELLS  //NSFCELLS
        {
            get
            {
                // A null list counts as zero cells.
                if (Cells == null) return 0;
                return Cells.Count;
            }
            set
            {
                // Harvest must be non-null here, because its count is read before Cells is
                // checked; that count gives the harvest slots of each new cell.
                int numHarvests = Harvest.Count;
                // When Cells is null the setter does nothing and the count stays 0; no list is
                // created.
                if (Cells != null)
                {
                    while (Cells.Count < value)
                    {
                        // New cells are appended with the current species and harvest counts until
                        // the list reaches the requested size.
                        Cells.Add(new ShellfishCell(m_NC, numHarvests));
                    }
                    while (Cells.Count > value)
                    {
                        // Surplus cells are dropped from the end, so the remaining cells keep
                        // their indexes and any CellMap entries pointing at them stay valid.
                        Cells.RemoveAt(Cells.Count - 1);
                    }
                }
            }
        }

        ///<summary>NHR - Number of shellfish harvests</summary>
        public int NHR
        {
            // NHR reports the harvest object's count, not m_NHR; the legacy readers and writers
            // use m_NHR, so the two can differ after loading one format and reading the other.
            get { return Harvest.Count; }
            set
            {
                // Resizing goes through Harvest with the current species count, and m_NHR is left
                // unchanged.
                Harvest.Resize(m_NC, value);
            }
        }
        #endregion

        /// <summary>
        /// Registers the module with the base transport class as the SFL constituent and sets
        /// defaults: no species, empty Classes and Cells and an empty harvest schedule, so the
        /// NSFCELLS and NHR accessors work before any file is read.
        /// </summary>
        public ShellfishModule(Model model) : base(model, ConstituentType.SFL)
        {
            // Start temperature, model and water-quality flags and the water depth outside the
            // zone, used until a file supplies them.
            TempB = 20.0f;

            ISHFMDL = 1;
            ISHFWQ = 1;
            DepthAQ = 6.5f;
            FileIC = "_shl.inp";
            FileBC = "_sfl.inp";
            m_prec = 5;
            // With m_NC at zero, every per-species loop is empty until NSF or a reader sets the
            // count.
            m_NC = 0;
            Classes = new List<ShellfishClass>();
            Cells = new List<ShellfishCell>();
            Harvest = new ShellfishHarvest();
        }

        /// <summary>
        /// Brings Classes to exactly NC entries. Extra classes are removed from the end and missing
        /// ones are appended with 1-based numbers, so going from 2 to 4 adds classes numbered 3 and
        /// 4 while the first two keep their parameters.
        /// </summary>
        public override void ResizeClasses(int NC)
        {
            m_NC = NC;
            // Classes may have been set to null elsewhere, so it is recreated before counting.
            Classes = Classes ?? new List<ShellfishClass>();
            while (Classes.Count > m_NC)
            {
                Classes.RemoveAt(Classes.Count - 1);
            }
            while (Classes.Count < m_NC)
            {
                Classes.Add(new ShellfishClass(Classes.Count + 1, 0));
            }
            // Each concentration series in the model's SFLSR list receives the new class count, so
            // series and species stay in step.
            foreach (ConcentrationDataSeries box in m_model.SFLSR)
            {
                box.ClassCnt = m_NC;
            }
        }

        /// <summary>
        /// Sizes every array from the counts already stored in m_NC, m_NFC and m_NHR and does not
        /// change those counts, so set them first. Classes are resized first so that the
        /// per-species dimension used below matches the list.
        /// </summary>
        public override void ResizeArrays()
        {
            ResizeClasses(m_NC);
            // Harvest is recreated if it is absent and then resized to m_NC species and m_NHR
            // harvests.
            if (Harvest == null) Harvest = new ShellfishHarvest();
            Harvest.Resize(m_NC, m_NHR);
            // CELLINDEX and FARMGR hold one entry per farm cell, and EA is jagged with one row of
            // m_NC values per farm cell.
            ArrayResize.Resize1D(ref CELLINDEX, m_NFC);
            ArrayResize.Resize1D(ref FARMGR, m_NFC);
            ArrayResize.Resize2D(ref EA, m_NFC, m_NC);
            // AQHR holds at least one row per farm cell (m_NFC) and per listed cell (NSFCELLS),
            // with one entry per species and harvest.
            ArrayResize.Resize3D(ref AQHR, Math.Max(m_NFC, NSFCELLS), m_NC, m_NHR);
            // HarvestTimes has one entry per harvest, and HarvestWeight is indexed [species,
            // harvest], the layout card C13 writes.
            ArrayResize.Resize1D(ref HarvestTimes, m_NHR);
            ArrayResize.Resize2D(ref HarvestWeight, m_NC, m_NHR);
            // Zones can be null when no zone was ever requested; only existing zones are resized
            // to the species count.
            if (Zones != null)
            {
                foreach (var fm in Zones)
                {
                    fm.Resize(m_NC);
                }
            }
            // Cells is recreated if null so that AddCell and the loop below can rely on it.
            if (Cells == null) Cells = new List<ShellfishCell>();
            foreach (var cell in Cells)
            {
                // Every shellfish cell is brought to the current species and legacy harvest
                // counts.
                cell.Resize(m_NC, m_NHR);
            }
        }

        /// <summary>
        /// This is called from Transport ZeroArrays when ALGAE or POM is resized
        /// Resize arrays SFGATB, SFPRB, SFMB as NALGAE or NPOM changes.
        /// </summary>
        /// <param name="nalgae">New number of algae</param>
        public void ResizeArraysAlgaes(int nalgae)
        {
            // Each class resizes its own algae-dependent arrays to the new algae count passed in.
            foreach (var cls in Classes)
            {
                cls.ResizeArraysAlgaes(nalgae);
            }
        }

        /// <summary>
        /// Creates a shellfish cell for a grid cell, appends it to Cells and returns it for further
        /// setup; Cells must not be null at this point.
        /// </summary>
        public ShellfishCell AddCell(Cell cell)
        {
            // The new cell takes m_NHR harvest slots, whereas the NSFCELLS setter uses
            // Harvest.Count.
            ShellfishCell newCell = new ShellfishCell(m_NC, m_NHR);
            newCell.address.I = cell.Col;
            newCell.address.J = cell.Row;
            newCell.address.L = cell.ID + 1; // add one to increment so set correctly for 1 based systems
            Cells.Add(newCell);
            return newCell;
        }

        #region Input and Output Files

        /// <summary>
        /// Resets the base header table to a single title line for this constituent.
        /// </summary>
        public override void InitializeHeaderArray()
        {
            header.Clear();
            header.Add("* Shellfish Concentration Values (SHL)", "");
        }

        /// <summary>
        /// Loads species parameters and then farm data, each from JSON when a JSON candidate exists
        /// and otherwise from the card format; an empty path loads nothing.
        /// </summary>
        public override void ReadFromFiles(Model model, string strPath, IODiagnostic diag)
        {
            if (string.IsNullOrEmpty(strPath)) return;
            // The default file name is tried first, then the same name with the sflx extension;
            // whichever exists is read as JSON, so a file under the default name is also treated
            // as JSON.
            string filePath = Path.Combine(strPath, Constants.FileNames.SHL);
            if (!File.Exists(filePath)) filePath = System.IO.Path.ChangeExtension(filePath, "sflx");
            if (File.Exists(filePath))
            {
                ReadShellfishJSON(model, filePath);
            }
            else
            {
                // With neither JSON candidate present, the shli extension is tried and passed to
                // the card reader, which returns without reading if that file is missing too.
                if (!File.Exists(filePath)) filePath = Path.ChangeExtension(filePath, "shli");
                ReadShellfishFile(model, filePath, diag, Constants.InputFormat.EEMS10);
            }
            // Farm data follow the same lookup with the SFL name, and the card-format fallback
            // uses the sfli extension.
            filePath = Path.Combine(strPath, Constants.FileNames.SFL);
            if (!File.Exists(filePath)) filePath = Path.ChangeExtension(filePath, "sflx");
            if (File.Exists(filePath))
            {
                ReadFarmJSON(model, filePath);
            }
            else
            {
                if (!File.Exists(filePath)) filePath = Path.ChangeExtension(filePath, "sfli");
                ReadFarmFile(model, filePath, diag, Constants.InputFormat.EEMS10);
            }
        }

        /// <summary>
        /// Writes both JSON files whatever fileFormat and diag hold; the card writers are not
        /// called from here.
        /// </summary>
        public override void WriteToFiles(Model model, string strPath, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            // Species parameters go under the SHL file name and farm data under the SFL name, the
            // same names ReadFromFiles tries first.
            WriteShellfishJSON(model, Path.Combine(strPath, Constants.FileNames.SHL));
            WriteFarmJSON(model, Path.Combine(strPath, Constants.FileNames.SFL));
        }

        #endregion

        #region Legacy Input File Code

        /// <summary>
        /// Lists cards C1 to C13 in file order, each paired with the function that builds its
        /// comment header. WriteShellfishFile walks this list to interleave headers with data, so
        /// the order here is the order of the file.
        /// </summary>
        public static List<InputCard> InputCards(Model model, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            List<InputCard> lst = new List<InputCard>();
            InputCard.AddCard(lst, "C1", new HeaderFunction(CardHeader_C1));
            InputCard.AddCard(lst, "C2", new HeaderFunction(CardHeader_C2));
            InputCard.AddCard(lst, "C3", new HeaderFunction(CardHeader_C3));
            InputCard.AddCard(lst, "C4", new HeaderFunction(CardHeader_C4));
            InputCard.AddCard(lst, "C5", new HeaderFunction(CardHeader_C5));
            InputCard.AddCard(lst, "C6", new HeaderFunction(CardHeader_C6));
            InputCard.AddCard(lst, "C7", new HeaderFunction(CardHeader_C7));
            InputCard.AddCard(lst, "C8", new HeaderFunction(CardHeader_C8));
            InputCard.AddCard(lst, "C9", new HeaderFunction(CardHeader_C9));
            InputCard.AddCard(lst, "C10", new HeaderFunction(CardHeader_C10));
            InputCard.AddCard(lst, "C11", new HeaderFunction(CardHeader_C11));
            InputCard.AddCard(lst, "C12", new HeaderFunction(CardHeader_C12));
            InputCard.AddCard(lst, "C13", new HeaderFunction(CardHeader_C13));
            return lst;
        }

        /// <summary>
        /// Builds the asterisk-prefixed comment block printed before card C1's line of counts and
        /// flags. Like every CardHeader function it ignores model and fileFormat and returns its
        /// text only through header.
        /// </summary>
        public static void CardHeader_C1(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine(MasterCards.strAsterisks);
            sw.WriteLine("* SHELLFISH TOXICITY AND LARVAE SIMULATION PARAMETERS");
            sw.WriteLine("*");
            sw.WriteLine("* C1  NSF,NSFCELLS,NSFZONES,NHR,ISHFMDL,ISHFWQ,TEMPB");
            sw.WriteLine("*				");
            sw.WriteLine("* NSF - Number of shellfish species");
            sw.WriteLine("* NSFCELLS - Number of shellfish cells");
            sw.WriteLine("* NSFZONES - Number of predator zones");
            sw.WriteLine("* NHR - Number of shellfish harvests");
            sw.WriteLine("* ISHFMDL - Flag for shellfish module: 0 = No; 1 = Yes");
            sw.WriteLine("* ISHFWQ  - Flag for nutrient cycling of dissolved and particulate nutrients by shellfish: 0 = No; 1 = Yes - Module 2");
            sw.WriteLine("* TEMPB   - Initial water column temperatire in location of mussel bed");
            header = sw.ToString();
        }

        /// <summary>
        /// Header for the per-species constants card; under it WriteShellfishFile writes the class
        /// number, IC, six physical constants and the name.
        /// </summary>
        public static void CardHeader_C2(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine(MasterCards.strSeparator);
            sw.WriteLine("* C2 TITLE(NC)");
            sw.WriteLine("*");
            sw.WriteLine("* TITLE - Title associated with each shellfish species - a 50 character string");
            header = sw.ToString();
        }

        /// <summary>
        /// Header for the per-species filtration card; its data lines carry five integer options
        /// followed by six rates.
        /// </summary>
        public static void CardHeader_C3(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine(MasterCards.strSeparator);
            sw.WriteLine("* C3 SFGCF(NC),SFGCS(NC),SFGCO(NC),SFGNO(NC),SFGHC(NC),SFGAWQ(NC),SFGBWQ(NC)");
            sw.WriteLine("*");
            sw.WriteLine("* SFGCF  - Shellfish density ratio from wet weight to expanded volume in form of density ratio of an individual animal to water, for attached shellfish this value is the product of the ration of a cluster to water and number of animals in the cluster");
            sw.WriteLine("* SFGCS  - Shellfish carbon to meat dry weight ratio");
            sw.WriteLine("* SFGCO  - Shellfish stoichiometric coefficient in g-N/g-C  (for zebra mussel = 0.19409, for the clam Mercenaria mercenaria = 0.22415602, for another mussel specie Mytilus galloprovinci = 0.1667; and for Crassostrea gigas = ?)");
            sw.WriteLine("* SFGNO  - Nitrogen to carbon ration within the shellfish (= stoichiometric coefficient)");
            sw.WriteLine("* SFGHC  - Shellfish conversion factors from dry weight to calorie (? = 10000 cal/gDW for Mytilus edulis or M. galloprovincialis, 12380.8 in g-cal/g-DW for mussels)");
            sw.WriteLine("* SFGAWQ - Scalar for relationship between the length of an individual animal and it carbon content");
            sw.WriteLine("* SFGBWQ - Exponent for relationship between length and carbon content");
            header = sw.ToString();
        }

        /// <summary>
        /// Header for the per-species respiration card; it ends with the user-input marker line
        /// that also closes the later card headers.
        /// </summary>
        public static void CardHeader_C4(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine(MasterCards.strSeparator);
            sw.WriteLine("* C4 SFGTN - Max Filtration rates Optimum");
            sw.WriteLine("* C5 SFGTO - Optimal temperature for shellfish (^ C)");
            sw.WriteLine("* C5 SFGSO - Optimal salinities for shellfish (practical salinity)");
            sw.WriteLine("* C5 SSFTS - Adjustment factor for the amount of sediment POC   ");
            sw.WriteLine("* C5 SFGDO - Optimal dissolved oxygen for shellfish (mg/L)");
            sw.WriteLine("* C4 SFGT  - Max Filtration rate as liter of water per C02 consumed per gram of DW carbon per day");
            sw.WriteLine("* C4 SFGTO - Optimal water column temperature of shellfish");
            sw.WriteLine("* C4 SFGTE - Maximum temperature effect on shellfish: - most data sets results in tempe of 0.01759.");
            sw.WriteLine("* C4 SFGSH - Salinity (practical salinity) for shellfish where rate effect drops by one half: - if <0, no harmful effect, if 6.5 for grams per liter convert to pps use (frac=s*(10.**(-3.))*1/1.806.)");   
            sw.WriteLine("* C4 SFGDH - Dissolved oxygen level (mg/L) for shellfish where rate effect drops by ONE HALF. - ☐If >0 then DO harmful effect if <0, no DO harmful effect.");
            sw.WriteLine("* C4 SFGDM - Dissolved oxygen level (mg/L) for shellfish where rate effect drops by ONE FOURTH. - If >0 then DO harmful effect if <0, no DO harmful effect.");
            sw.WriteLine("*");
            sw.WriteLine("* INPUT BY USER  ------------------------------------------->");
            header = sw.ToString();
        }

        /// <summary>
        /// Header for the growth card; the data lines under it hold two efficiencies, three algae
        /// assimilation values and POC assimilation.
        /// </summary>
        public static void CardHeader_C5(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine(MasterCards.strSeparator);
            sw.WriteLine("* C5 SFGN  - Assimilation efficiency of POC by gill: ");
            sw.WriteLine("* C6 SFGA  - Assimilation efficiency of algae ");
            sw.WriteLine("* C7 SFGAS - Growth efficiency of shellfish");
            sw.WriteLine("* SFGN  - Fraction of individuals that survive to spatfall ");
            sw.WriteLine("* SFGA  - Fraction of PHYTOPLANKTON C, N, P cols consumed that is assimilated by shellfish ");
            sw.WriteLine("* SFGAS - Fraction of zooplankton consumed that is available for growth");
            sw.WriteLine("*");
            sw.WriteLine("* INPUT BY USER  ------------------------------------------->");
            header = sw.ToString();
        }

        /// <summary>
        /// Header for the mortality card with its temperature flag, coefficient and specific rate.
        /// </summary>
        public static void CardHeader_C6(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine(MasterCards.strSeparator);
            sw.WriteLine("* C6 SFGM  - Adjustment factor for the amount of phytoplankton remaining after mortality used for respiration");
            sw.WriteLine("* C6 SFGDM - Adjustment factor for the amount of detrital POC remaining after mortality used for respiration");
            sw.WriteLine("* C6 SFGB  - Basal metabolic rate at 20 ^ C and zero ration (N.B. value for clam)");
            sw.WriteLine("*");
            sw.WriteLine("* INPUT BY USER  ------------------------------------------->");
            header = sw.ToString();
        }

        /// <summary>
        /// Header for the spawning card: flag, minimum dry weight, minimum temperature and minimum
        /// reproductive biomass per species.
        /// </summary>
        public static void CardHeader_C7(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine(MasterCards.strSeparator);
            sw.WriteLine("* C7 SFGFX - Fraction of carbon excretion partitioned to labile POC form - =1-egest  ");
            sw.WriteLine("* C7 SFGPX - Fraction of excretion partitioned to labile phosphate");
            sw.WriteLine("* C7 SFGNX - Fraction of excretion partitioned to ammonia");
            sw.WriteLine("*");
            sw.WriteLine("* INPUT BY USER  ------------------------------------------->");
            header = sw.ToString();
        }

        /// <summary>
        /// Header for the egg card: dry weight, caloric content and temperature and salinity
        /// survival limits.
        /// </summary>
        public static void CardHeader_C8(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine(MasterCards.strSeparator);
            sw.WriteLine("* C8 SFGMO - Adjustment parameter for mortality rates in optimal environmental conditions");
            sw.WriteLine("* C8 SFGRO - Adjustment parameter for respiration rates in optimal environmental conditions");
            sw.WriteLine("* SFGMO - Proportion of shellfish biomass lost by mortality in plumes where control is not available - program assigns a value of 0.00005 if MO is < 0.00005.");
            sw.WriteLine("* SFGRO - Production partitioned to reproduction or adverse conditions in a plume");
            sw.WriteLine("*");
            sw.WriteLine("* INPUT BY USER  ------------------------------------------->");
            header = sw.ToString();
        }

        /// <summary>
        /// Header for the larvae card: hatched fraction, spat survival, recruitment fraction and
        /// life span per species.
        /// </summary>
        public static void CardHeader_C9(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine(MasterCards.strSeparator);
            sw.WriteLine("* C9 ISHFMO,SFGMTEM,SFGMHO - Flags for adjusting mortality rates of shellfish in all predator zones to include temperature or harmful effects and several other input variables: - 0 = no adjustment of mortality rates due to either harmful or temperature conditions outside of the predator zones; = 1 = adjustment of mortality rates to equal 0.2 day-1 where harmful conditions occur outside of the system.");
            sw.WriteLine("* SFGMRO - Reference temperature where temperature mortality rate is set to zero");
            sw.WriteLine("* SFGMTC - Temperature coefficient for increase in mortality rates versus temperature");
            sw.WriteLine("* ISSOMETH - Flags when > 0 for the production partitioned to the production of larvae or reproductive material (eggs and sperm) in the predator zones.");
            sw.WriteLine("* SSOTMX1 - Minimum temperature for spawning");
            sw.WriteLine("* SSOWMN  - Minimum dry weight for spawning");
            sw.WriteLine("* SSOBMN - Minimum cumulative biomass of reproductive material needed before spawning can occur");
            sw.WriteLine("* AWU  - Dry weight of individual eggs and sperm (Mytilus galloprovincialis)");
            sw.WriteLine("* AHU  - Caloric content of individual eggs and sperm");
            sw.WriteLine("*");
            sw.WriteLine("* INPUT BY USER  ------------------------------------------->");
            header = sw.ToString();
        }

        /// <summary>
        /// Header for the carbon and silica partition card; its data lines hold three
        /// dead-shellfish carbon fractions, three excreted carbon fractions and the silica
        /// fraction.
        /// </summary>
        public static void CardHeader_C10(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine(MasterCards.strSeparator);
            sw.WriteLine("* C10 EHTSLX, SFGSLD, SFGSFD, ERSLD, ERSFD - Assimilation efficiency of algae for growth into larvae.");
            sw.WriteLine("* C10 SSETSM - Minimum temperature for larvae to survive");
            sw.WriteLine("* C10 SSETSX - Maximum temperature for larvae to survive");
            sw.WriteLine("* C10 SSSTSM - Minimum salinity for larvae to survive");
            sw.WriteLine("* C10 SSSTSX - Maximum salinity for larvae to survive");
            sw.WriteLine("* EHTSL  - Fraction of larvae hatched each day as function of spawning at previous time steps: - this acts as an approximate reduction in initial larval concentration to reflect the potential for death in the first several days of life, the average life span is about 5 days, so that values between 0.2 and 0.1 for EHTSL for a time step of 0.04 generally reflect rates of death to match data.");
            sw.WriteLine("* SFGSF  - Fraction of larvae that survive to spatfall");
            sw.WriteLine("* SFGSR  - Percent of larvae which are recruited to the primary substrate");
            sw.WriteLine("* SSLFSP - Maximum number of days larvae may survive");
            sw.WriteLine("*");
            sw.WriteLine("* INPUT BY USER  ------------------------------------------->");
            header = sw.ToString();
        }

        /// <summary>
        /// Header for the phosphorus and nitrogen partition card, with four fractions of each per
        /// species.
        /// </summary>
        public static void CardHeader_C11(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine(MasterCards.strSeparator);
            sw.WriteLine("* C11 SSDWRP,SSDWLP,SSDWDP,SSDFRPOC,SSDFLPOC,SSDFDOC,SSDFRSU - Shellfish dead weight fractions of RPOC, LPOC, DOC partition for mortality and respiration");
            sw.WriteLine("* C11 SFGFRPOC,SFGFLPOC,SFGFDOC,SFGFSU,SFGFRPOP,SFGFLPOP,SFGFDOP,SFGFPO4,SFGFRPON,SFGFLPON,SFGFDON,SFGFNH4 - Shellfish partitioning of total phytoplankton C, P and N consumption into excretion and egestion");
            sw.WriteLine("* SSDWRP	- Combined fraction of the water wet weight lost due to the mortality going to RPOC model cols");
            sw.WriteLine("* SSDWLP	- Combined fraction of the water wet weight lost due to the mortality going to LPOC model cols");
            sw.WriteLine("* SSDWDP	- Combined fraction of the water wet weight lost due to the mortality going to dissolved organic C model cols");
            sw.WriteLine("* SSDFRPOC - Fraction of the total detrital carbon (entire shellfish biomass) in the carcasses with a faster decay rate that goes to forming RPOC (range of values assumes most of body carbon is slowly decaying RPOC).");
            sw.WriteLine("* SSDFLPOC - Fraction of total detrital carbon (entire shellfish biomass) in the carcasses with a slower decay rate that goes to forming LPOC.  Only visceral mass going to LPOC on quick and slow fraction.");
            sw.WriteLine("* SSDFDOC	 - Fraction of total detrital carbon (entire shellfish biomass) in the carcasses with a faster decay rate that goes to forming DOC");
            sw.WriteLine("* SSDFRSW	 - Combined fraction of the total detrital carbon (entire shellfish biomass) in the carcasses that goes to demand on SU instead of oxygen");
            sw.WriteLine("* SSGFRPOC - Fraction of egested carbon partitioned to RPOC model col");
            sw.WriteLine("* SSGFLPOC - Fraction of egested carbon partitioned to LPOC model col");
            sw.WriteLine("* SSGFDOC	 - Fraction of excreted carbon partitioned to DOC model col");
            sw.WriteLine("* SSGFSU	 - Fraction of excreted silica partitioned to SU model col");
            sw.WriteLine("* SSGFRPOP - Fraction of egested phosphorus partitioned to RPOP model col");
            sw.WriteLine("* SSGFLPOP - Fraction of egested phosphorus partitioned to LPOP model col");
            sw.WriteLine("* SSGFDOP	 - Fraction of excreted phosphorus partitioned to DOP model col");
            sw.WriteLine("* SSGFPO4	 - Fraction of excreted phosphorus partitioned to PO4 model col");
            sw.WriteLine("* SSGFRPON - Fraction of egested nitrogen partitioned to RPON model col");
            sw.WriteLine("* SSGFLPON - Fraction of egested nitrogen partitioned to LPON model col");
            sw.WriteLine("* SSGFDON	 - Fraction of excreted nitrogen partitioned to DON model col");
            sw.WriteLine("* SSGFNH4	 - Fraction of excreted nitrogen partitioned to NH4 model col");
            sw.WriteLine("*");
            sw.WriteLine("* INPUT BY USER  ------------------------------------------->");
            header = sw.ToString();
        }

        /// <summary>
        /// Header for the C12 block; WriteShellfishFile writes one zone line per predator zone
        /// under it.
        /// </summary>
        public static void CardHeader_C12(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine(MasterCards.strSeparator);
            sw.WriteLine("* NSKIP,(CDENS(SFPCELL(L),K,NS),K=1,2) - Farm");
            sw.WriteLine("* L	 - Farm #");
            sw.WriteLine("* NSKIP  - Remaining number of harvests to skip before harvesting NHR at current rate.");
            sw.WriteLine("* CDENS  - Harvest DRY Weight in pounds per acre");
            sw.WriteLine("*");
            sw.WriteLine("* INPUT BY USER  ------------------------------------------->");
            header = sw.ToString();
        }

        /// <summary>
        /// Header for the C13 block; WriteShellfishFile writes one line per harvest under it, and
        /// this header alone omits the user-input marker line.
        /// </summary>
        public static void CardHeader_C13(Model model, out string header, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            StringWriter sw = new StringWriter();
            sw.WriteLine(MasterCards.strSeparator);
            sw.WriteLine("* C13 (I,J,L,SFZMAD1(I,J),SFZMAD2(I,J),SFZMAD3(I,J)) - Mortality modification for harmful variables [not activated in 1994 version]");
            sw.WriteLine("*");
            sw.WriteLine("* SFZMAD1  - mortality rate multiplier for I,J where DO is ONE HALF OPTIMAL  (no multiplier =1.0)");
            sw.WriteLine("* SFZMAD2  - mortality rate multiplier for I,J where DO is ONE FOURTH OPTIMAL (no multiplier =1.0)");
            sw.WriteLine("* SFZMAD3  - mortality rate multiplier for I,J where TEMPERATURE is above the half maximal temperature（no multiplier =1.0)");
            sw.WriteLine("*");
            header = sw.ToString();
        }

        /// <summary>
        /// Writes the card-format species file. For each card from InputCards, the header text goes
        /// out first and then that card's data lines in fixed-width composite formats. Any
        /// exception, a failed open included, is reported through CommonLib.ShowReadWriteFileError
        /// and whatever was already written stays in the file.
        /// </summary>
        public void WriteShellfishFile(Model model, string fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            try
            {
                string x;
                string value;
                // ToLower lower-cases the whole path, directories included, before the file is
                // opened.
                using (StreamWriter s = new StreamWriter(fileName.ToLower()))
                {
                    foreach (InputCard card in InputCards(model, fileFormat))
                    {
                        x = card.Name;
                        value = "";
                        // A card without a header function contributes an empty header, and its
                        // data still follow.
                        if (card.Function != null) { card.Function(model, out value, fileFormat); }
                        s.Write(value);
                        // C1 is a single line whose second value is m_NFC, the farm-cell count.
                        // With 2 species, 3 farm cells, no zones, no harvests, both flags 1 and
                        // TempB 20, it shows six right-aligned 8-wide integers followed by 20.00
                        // in 14 columns, using the current culture's decimal separator.
                        if (x == "C1")
                        { s.WriteLine("{0,8:d}{1,8:d}{2,8:d}{3,8:d}{4,8:d}{5,8:d} {6,14:f}"
                        , m_NC, m_NFC, NsfZones, m_NHR, ISHFMDL, ISHFWQ, TempB); }
                        else if (x == "C2")
                        {
                            // Per-species cards write one line per class, starting with the
                            // 1-based class number and ending with the class name; Classes must
                            // hold at least m_NC entries.
                            for (int l = 0; l < m_NC; l++)
                            {
                                ShellfishClass cls = this.Classes[l];
                                s.WriteLine("{0,3:d} {1,10:f} {2,10:f} {3,10:f} {4,12:f} {5,10:f} {6,12:f} {7,10:f}  {8}",
                                    l + 1, cls.IC, cls.density_ratio, cls.dry_meat_carbon, cls.stoichiometry.nitrogen_to_carbon_ratio,
                                    cls.dry_meat_caloric, cls.length_weight_factor, cls.length_weight_exponent, cls.Name);
                            }
                        }
                        else if (x == "C3")
                        {
                            for (int l = 0; l < m_NC; l++)
                            {
                                ShellfishClass cls = Classes[l];
                                // C3 mixes five integer options written with the d specifier and
                                // six rates written with f, which rounds to two decimals.
                                s.WriteLine("{0,6:d} {1,8:d} {2,8:d} {3,8:d} {4,8:d} {5,8:d} {6,13:f} {7,13:f} {8,14:f} {9,14:f} {10,13:f} {11,13:f}  {12}",
                                    l + 1, cls.filtration.max_filtration_opt, cls.filtration.temperature_opt, cls.filtration.salinity_opt,
                                    cls.filtration.sediment_opt, cls.filtration.dissolved_oxygen_opt, cls.filtration.max_filtration_rate,
                                    cls.filtration.temperature_optimal, cls.filtration.temperature_effect, cls.filtration.halved_rate_salinity,
                                    cls.filtration.one_half_rate_DO, cls.filtration.one_fourth_rate_DO, cls.Name);
                            }
                        }
                        else if (x == "C4")
                        {
                            for (int l = 0; l < m_NC; l++)
                            {
                                ShellfishClass cls = this.Classes[l];
                                // C4 writes five integer options followed by the basal rate,
                                // temperature coefficient and energy consumption.
                                s.WriteLine(
                                    "{0,8:d}" +
                                    "{1,13:d}" +
                                    "{2,14:d}" +
                                    "{3,14:d}" +
                                    "{4,14:d}" +
                                    "{5,14:d}" +
                                    "{6,14:f}" +
                                    "{7,15:f}" +
                                    "{8,14:f}" +
                                    "  {9}",
                                    l + 1, cls.respiration.respiration_opt, cls.respiration.temperature_opt, cls.respiration.salinity_opt,
                                    cls.respiration.sediment_opt, cls.respiration.dissolved_oxygen_opt,
                                    cls.respiration.basal_metabolic_rate, cls.respiration.temperature_coeff,
                                    cls.respiration.energy_consumption,
                                    cls.Name
                                );
                            }
                        }
                        else if (x == "C5")
                        {
                            for (int l = 0; l < m_NC; l++)
                            {
                                ShellfishClass cls = this.Classes[l];
                                // Exactly three algae assimilation values are written, so
                                // assimilation_of_algaes must hold at least three entries or the
                                // indexer throws.
                                s.WriteLine(
                                    "{0,7:d}" +
                                    "{1,12:f}" +
                                    "{2,12:f}" +
                                    "{3,12:f}" + "{4,12:f}" + "{5,12:f}" +
                                    "{6,12:f}" +
                                    " {7}",
                                    l + 1, cls.growth.growth_efficiency, cls.growth.assimilation_efficiency,
                                    cls.growth.assimilation_of_algaes[0], cls.growth.assimilation_of_algaes[1], cls.growth.assimilation_of_algaes[2],
                                    cls.growth.assimilation_of_POC,
                                    cls.Name
                                );
                            }
                        }
                        else if (x == "C6")
                        {
                            for (int l = 0; l < m_NC; l++)
                            {
                                ShellfishClass cls = this.Classes[l];
                                // The mortality temperature flag is an integer and is written with
                                // d, while the two rates use f.
                                s.WriteLine("{0,7:d} {1,12:d} {2,14:f} {3,14:f}  {4}",
                                    l + 1, cls.mortality.temperature_dependent_flag, cls.mortality.temperature_coeff,
                                    cls.mortality.specific_rate, cls.Name);
                            }
                        }
                        else if (x == "C7")
                        {
                            for (int l = 0; l < m_NC; l++)
                            {
                                ShellfishClass cls = this.Classes[l];
                                s.WriteLine("{0,7:d} {1,12:d} {2,14:f} {3,14:f} {4,14:f}  {5}",
                                    l + 1, cls.spawning.spawning_flag, cls.spawning.min_dry_weight, cls.spawning.min_temperature,
                                    cls.spawning.min_cumulative_reproductive_biomass, cls.Name);
                            }
                        }
                        else if (x == "C8")
                        {
                            for (int l = 0; l < m_NC; l++)
                            {
                                ShellfishClass cls = this.Classes[l];
                                s.WriteLine("{0,7:d} {1,12:f} {2,14:f} {3,14:f} {4,14:f} {5,14:f} {6,14:f}  {7}",
                                    l + 1, cls.eggs.dry_weight, cls.eggs.caloric_content, cls.eggs.min_temp_to_survive,
                                    cls.eggs.max_temp_to_survive, cls.eggs.min_salt_to_survive, cls.eggs.max_salt_to_survive, cls.Name);
                            }
                        }
                        else if (x == "C9")
                        {
                            for (int l = 0; l < m_NC; l++)
                            {
                                ShellfishClass cls = this.Classes[l];
                                s.WriteLine("{0,7:d} {1,12:f} {2,14:f} {3,14:f} {4,14:f}  {5}",
                                    l + 1, cls.larvae.fraction_hatched, cls.larvae.fraction_to_spat_survival,
                                    cls.larvae.fraction_recruited_per_spawn, cls.larvae.life_span, cls.Name);
                            }
                        }
                        else if (x == "C10")
                        {
                            for (int l = 0; l < m_NC; l++)
                            {
                                ShellfishClass cls = this.Classes[l];
                                // C10 combines dead-shellfish carbon fractions, excreted carbon
                                // fractions and the silica fraction on one line per species.
                                s.WriteLine("{0,7:d} {1,12:f} {2,14:f} {3,14:f} {4,13:f} {5,13:f} {6,13:f} {7,14:f}  {8}",
                                    l + 1, cls.mortality.dead_shellfish.RPOC, cls.mortality.dead_shellfish.LPOC, cls.mortality.dead_shellfish.DOC,
                                    cls.excretion.fraction_of_carbon.RPOC, cls.excretion.fraction_of_carbon.LPOC, cls.excretion.fraction_of_carbon.DOC,
                                    cls.excretion.fraction_of_silica.SU, cls.Name);
                            }
                        }
                        else if (x == "C11")
                        {
                            for (int l = 0; l < m_NC; l++)
                            {
                                ShellfishClass cls = this.Classes[l];
                                // C11 writes the four phosphorus fractions and then the four
                                // nitrogen fractions, and the name is padded to at least 8
                                // characters.
                                s.WriteLine("{0,9:d} {1,13:f} {2,13:f} {3,13:f} {4,13:f} {5,13:f} {6,13:f} {7,13:f} {8,13:f} {9,8}",
                                    l + 1, cls.excretion.fraction_of_phosphorus.RPOP, cls.excretion.fraction_of_phosphorus.LPOP, cls.excretion.fraction_of_phosphorus.DOP,
                                    cls.excretion.fraction_of_phosphorus.PO4, cls.excretion.fraction_of_nitrogen.RPON, cls.excretion.fraction_of_nitrogen.LPON,
                                    cls.excretion.fraction_of_nitrogen.DON, cls.excretion.fraction_of_nitrogen.NH4, cls.Name);
                            }
                        }
                        else if (x == "C12")
                        {
                            // C12 writes one line per zone: number, type, installed depth, one
                            // death rate per species, then the name. Nothing is written when there
                            // are no zones.
                            if (NsfZones > 0 && Zones != null)
                            {
                                for (int L = 0; L < NsfZones; L++)
                                {
                                    s.Write("{0,4:d} {1,5:d} {2,10:f}", L + 1, Zones[L].Type, Zones[L].installed_depth);
                                    for (int n = 0; n < m_NC; n++)
                                    {
                                        s.Write(" {0,10:f}", Zones[L].death_rate[n]);
                                    }
                                    s.WriteLine(" {0}", Zones[L].Name);
                                }
                            }
                        }
                        else if (x == "C13")
                        {
                            // C13 writes one line per harvest: number, time and one weight per
                            // species from HarvestWeight[species, harvest]. It is skipped when
                            // m_NHR is 0 or HarvestTimes was never allocated.
                            if (m_NHR > 0 && HarvestTimes != null)
                            {
                                for (int i = 0; i < m_NHR; i++)
                                {
                                    s.Write("{0,2:d} {1,6:f}", i + 1, HarvestTimes[i]);
                                    for (int n = 0; n < m_NC; n++)
                                    {
                                        s.Write(" {0,10:f}", HarvestWeight[n, i]);
                                    }
                                    s.WriteLine();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported rather than thrown, so the caller gets no signal of whether
                // the write succeeded.
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Parses the card-format species file line by line. A line starting with a card tag
        /// selects a branch that consumes that card's data lines through
        /// InputUtilities.ReadDataLine, and other lines are passed over. C1 sets the counts that
        /// later cards loop over, and C2 rebuilds the Classes that C3 to C11 index, so the cards
        /// must appear in that order.
        /// </summary>
        public void ReadShellfishFile(Model model, string fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            if (!File.Exists(fileName))
            {
                // A missing file is not an error; it is only reported on the console when
                // diag.CheckFileExist is set.
                if (diag.CheckFileExist) System.Console.WriteLine("File Doesn't Exist: {0}", fileName);
                return;
            }
            // Format for per-line errors, where {0} is the 1-based class number and {1} the card
            // tag.
            const string lineerr = "{0}:{1}Unable to read from shellfish file.";
            string line1;
            if (diag != null)
            {
                // Progress text is shown only when a diagnostic object is supplied.
                diag.Text = "Reading Shellfish File: " + fileName + " ...";
            }
            try
            {
                using (StreamReader file = new StreamReader(new System.IO.FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    while (!file.EndOfStream)
                    {
                        line1 = file.ReadLine().Trim();
                        // Reading stops at the first blank line, so no card after one is read.
                        if (string.IsNullOrEmpty(line1)) break;
                        // A line that starts with C2 but not with "C2 " makes the following line
                        // be consumed and discarded.
                        if (line1.Length >= 2 && line1.Substring(0, 2) == "C2" && !line1.StartsWith("C2 "))
                        {
                            if (!file.EndOfStream)
                                line1 = file.ReadLine();
                        }
                        else if (line1.Length >= 3 && line1.Substring(0, 3) == "C1 ")
                        {
                            // ReadDataLine returns the token count, the tokens and a name string;
                            // C1 needs at least seven tokens.
                            int lenDat = InputUtilities.ReadDataLine(file, out string[] data, out string name);
                            if (lenDat > 6)
                            {
                                // TryParse writes 0 into the target when a token does not parse,
                                // so a bad token zeroes a count instead of keeping its previous
                                // value. m_NC is set directly here, bypassing ResizeClasses.
                                int.TryParse(data[0], out m_NC);
                                int.TryParse(data[1], out m_NFC);
                                int.TryParse(data[2], out int n);
                                // The zone count goes through the NsfZones setter, which builds
                                // empty farms from the m_NC just read; C12 replaces them later.
                                NsfZones = n;
                                int.TryParse(data[3], out m_NHR);
                                int.TryParse(data[4], out ISHFMDL);
                                int.TryParse(data[5], out ISHFWQ);
                                // Float parsing here and f formatting in the writer both follow
                                // the current culture.
                                float.TryParse(data[6], out TempB);
                            }
                        }
                        else if (line1.Length >= 3 && line1.Substring(0, 3) == "C2 ")
                        {
                            // Classes is rebuilt from scratch with m_NC entries, each created for
                            // the model's current algae count. A class whose line is too short is
                            // still added with its constructor values, so indexes stay aligned for
                            // the later cards.
                            Classes.Clear();
                            for (int l = 0; l < m_NC; l++)
                            {
                                ShellfishClass cls = new ShellfishClass(l + 1, model.NALGAE);
                                int lenDat = InputUtilities.ReadDataLine(file, out string[] data, out string name);
                                if (lenDat > 7)
                                {
                                    // Each per-species card sets the class name again from its own
                                    // line, so the last card read decides the name.
                                    cls.Name = name;  // careful
                                    // data[0] holds the class number and is not checked; values
                                    // are taken by position from data[1] on.
                                    float.TryParse(data[1], out cls.IC);
                                    float.TryParse(data[2], out cls.density_ratio);
                                    float.TryParse(data[3], out cls.dry_meat_carbon);
                                    float.TryParse(data[4], out cls.stoichiometry.nitrogen_to_carbon_ratio);
                                    float.TryParse(data[5], out cls.dry_meat_caloric);
                                    float.TryParse(data[6], out cls.length_weight_factor);
                                    float.TryParse(data[7], out cls.length_weight_exponent);
                                }
                                else
                                {
                                    System.Console.WriteLine(lineerr, l + 1, "C2");
                                }
                                Classes.Add(cls);
                            }
                        }
                        else if (line1.Length >= 3 && line1.Substring(0, 3) == "C3 ")
                        {
                            // Cards C3 to C11 index Classes directly, so they need C2 to have
                            // built m_NC classes first; otherwise Classes[l] throws and the catch
                            // below ends the read.
                            for (int l = 0; l < m_NC; l++)
                            {
                                ShellfishClass cls = this.Classes[l];
                                int lenDat = InputUtilities.ReadDataLine(file, out string[] data, out string name);
                                if (lenDat > 5)
                                {
                                    cls.Name = name;  // careful
                                    int.TryParse(data[1], out cls.filtration.max_filtration_opt);
                                    int.TryParse(data[2], out cls.filtration.temperature_opt);
                                    int.TryParse(data[3], out cls.filtration.salinity_opt);
                                    int.TryParse(data[4], out cls.filtration.sediment_opt);
                                    int.TryParse(data[5], out cls.filtration.dissolved_oxygen_opt);
                                    // The six rates are read only when at least twelve tokens are
                                    // present; with six to eleven tokens only the integer options
                                    // change.
                                    if (lenDat > 11)
                                    {
                                        float.TryParse(data[6], out cls.filtration.max_filtration_rate);
                                        float.TryParse(data[7], out cls.filtration.temperature_optimal);
                                        float.TryParse(data[8], out cls.filtration.temperature_effect);
                                        float.TryParse(data[9], out cls.filtration.halved_rate_salinity);
                                        float.TryParse(data[10], out cls.filtration.one_half_rate_DO);
                                        float.TryParse(data[11], out cls.filtration.one_fourth_rate_DO);
                                    }
                                }
                                else
                                {
                                    System.Console.WriteLine(lineerr, l + 1, "C3");
                                }
                            }
                        }
                        else if (line1.Length >= 3 && line1.Substring(0, 3) == "C4 ")
                        {
                            for (int l = 0; l < m_NC; l++)
                            {
                                ShellfishClass cls = this.Classes[l];
                                int lenDat = InputUtilities.ReadDataLine(file, out string[] data, out string name);
                                // C4 needs nine tokens: the class number, five integer options and
                                // three rates.
                                if (lenDat > 8)
                                {
                                    cls.Name = name;  // careful
                                    int.TryParse(data[1], out cls.respiration.respiration_opt);
                                    int.TryParse(data[2], out cls.respiration.temperature_opt);
                                    int.TryParse(data[3], out cls.respiration.salinity_opt);
                                    int.TryParse(data[4], out cls.respiration.sediment_opt);
                                    int.TryParse(data[5], out cls.respiration.dissolved_oxygen_opt);
                                    float.TryParse(data[6], out cls.respiration.basal_metabolic_rate);
                                    float.TryParse(data[7], out cls.respiration.temperature_coeff);
                                    float.TryParse(data[8], out cls.respiration.energy_consumption);
                                }
                                else
                                {
                                    System.Console.WriteLine(lineerr, l + 1, "C4");
                                }
                            }
                        }
                        else if (line1.Length >= 3 && line1.Substring(0, 3) == "C5 ")
                        {
                            for (int l = 0; l < m_NC; l++)
                            {
                                ShellfishClass cls = this.Classes[l];
                                int lenDat = InputUtilities.ReadDataLine(file, out string[] data, out string name);
                                if (lenDat > 6)
                                {
                                    cls.Name = name;  // careful
                                    float.TryParse(data[1], out cls.growth.growth_efficiency);
                                    float.TryParse(data[2], out cls.growth.assimilation_efficiency);
                                    // The three algae values are collected first and then replace
                                    // the whole assimilation list, so after this card the list
                                    // holds exactly three entries whatever model.NALGAE is.
                                    float[] alg = new float[3];
                                    float.TryParse(data[3], out alg[0]);
                                    float.TryParse(data[4], out alg[1]);
                                    float.TryParse(data[5], out alg[2]);
                                    float.TryParse(data[6], out cls.growth.assimilation_of_POC);
                                    cls.growth.assimilation_of_algaes.Clear();
                                    cls.growth.assimilation_of_algaes.AddRange(alg);
                                }
                                else
                                {
                                    System.Console.WriteLine(lineerr, l + 1, "C5");
                                }
                            }
                        }
                        else if (line1.Length >= 3 && line1.Substring(0, 3) == "C6 ")
                        {
                            for (int l = 0; l < m_NC; l++)
                            {
                                ShellfishClass cls = this.Classes[l];
                                int lenDat = InputUtilities.ReadDataLine(file, out string[] data, out string name);
                                // C6 needs four tokens: the class number, the integer temperature
                                // flag and two rates.
                                if (lenDat > 3)
                                {
                                    cls.Name = name;  // careful
                                    int.TryParse(data[1], out cls.mortality.temperature_dependent_flag);
                                    float.TryParse(data[2], out cls.mortality.temperature_coeff);
                                    float.TryParse(data[3], out cls.mortality.specific_rate);
                                }
                                else
                                {
                                    System.Console.WriteLine(lineerr, l + 1, "C6");
                                }
                            }
                        }
                        else if (line1.Length >= 3 && line1.Substring(0, 3) == "C7 ")
                        {
                            for (int l = 0; l < m_NC; l++)
                            {
                                ShellfishClass cls = this.Classes[l];
                                int lenDat = InputUtilities.ReadDataLine(file, out string[] data, out string name);
                                if (lenDat > 4)
                                {
                                    cls.Name = name;  // careful
                                    int.TryParse(data[1], out cls.spawning.spawning_flag);
                                    float.TryParse(data[2], out cls.spawning.min_dry_weight);
                                    float.TryParse(data[3], out cls.spawning.min_temperature);
                                    float.TryParse(data[4], out cls.spawning.min_cumulative_reproductive_biomass);
                                }
                                else
                                {
                                    System.Console.WriteLine(lineerr, l + 1, "C7");
                                }
                            }
                        }
                        else if (line1.Length >= 3 && line1.Substring(0, 3) == "C8 ")
                        {
                            for (int l = 0; l < m_NC; l++)
                            {
                                ShellfishClass cls = this.Classes[l];
                                int lenDat = InputUtilities.ReadDataLine(file, out string[] data, out string name);
                                // C8 needs seven tokens, and all six values after the class number
                                // are floats.
                                if (lenDat > 6)
                                {
                                    cls.Name = name;  // careful
                                    float.TryParse(data[1], out cls.eggs.dry_weight);
                                    float.TryParse(data[2], out cls.eggs.caloric_content);
                                    float.TryParse(data[3], out cls.eggs.min_temp_to_survive);
                                    float.TryParse(data[4], out cls.eggs.max_temp_to_survive);
                                    float.TryParse(data[5], out cls.eggs.min_salt_to_survive);
                                    float.TryParse(data[6], out cls.eggs.max_salt_to_survive);
                                }
                                else
                                {
                                    System.Console.WriteLine(lineerr, l + 1, "C8");
                                }
                            }
                        }
                        else if (line1.Length >= 3 && line1.Substring(0, 3) == "C9 ")
                        {
                            for (int l = 0; l < m_NC; l++)
                            {
                                ShellfishClass cls = this.Classes[l];
                                int lenDat = InputUtilities.ReadDataLine(file, out string[] data, out string name);
                                if (lenDat > 4)
                                {
                                    cls.Name = name;  // careful
                                    float.TryParse(data[1], out cls.larvae.fraction_hatched);
                                    float.TryParse(data[2], out cls.larvae.fraction_to_spat_survival);
                                    float.TryParse(data[3], out cls.larvae.fraction_recruited_per_spawn);
                                    float.TryParse(data[4], out cls.larvae.life_span);
                                }
                                else
                                {
                                    System.Console.WriteLine(lineerr, l + 1, "C9");
                                }
                            }
                        }
                        else if (line1.Length >= 3 && line1.Substring(0, 3) == "C10")
                        {
                            for (int l = 0; l < m_NC; l++)
                            {
                                ShellfishClass cls = this.Classes[l];
                                int lenDat = InputUtilities.ReadDataLine(file, out string[] data, out string name);
                                // C10 needs eight tokens: three dead-shellfish fractions, three
                                // carbon fractions and one silica fraction after the class number.
                                if (lenDat > 7)
                                {
                                    cls.Name = name;  // careful
                                    float.TryParse(data[1], out cls.mortality.dead_shellfish.RPOC);
                                    float.TryParse(data[2], out cls.mortality.dead_shellfish.LPOC);
                                    float.TryParse(data[3], out cls.mortality.dead_shellfish.DOC);
                                    float.TryParse(data[4], out cls.excretion.fraction_of_carbon.RPOC);
                                    float.TryParse(data[5], out cls.excretion.fraction_of_carbon.LPOC);
                                    float.TryParse(data[6], out cls.excretion.fraction_of_carbon.DOC);
                                    float.TryParse(data[7], out cls.excretion.fraction_of_silica.SU);
                                }
                                else
                                {
                                    System.Console.WriteLine(lineerr, l + 1, "C10");
                                }
                            }
                        }
                        else if (line1.Length >= 3 && line1.Substring(0, 3) == "C11")
                        {
                            for (int l = 0; l < m_NC; l++)
                            {
                                ShellfishClass cls = this.Classes[l];
                                int lenDat = InputUtilities.ReadDataLine(file, out string[] data, out string name);
                                // C11 needs nine tokens, four phosphorus and four nitrogen
                                // fractions after the class number.
                                if (lenDat > 8)
                                {
                                    cls.Name = name;  // careful
                                    float.TryParse(data[1], out cls.excretion.fraction_of_phosphorus.RPOP);
                                    float.TryParse(data[2], out cls.excretion.fraction_of_phosphorus.LPOP);
                                    float.TryParse(data[3], out cls.excretion.fraction_of_phosphorus.DOP);
                                    float.TryParse(data[4], out cls.excretion.fraction_of_phosphorus.PO4);
                                    float.TryParse(data[5], out cls.excretion.fraction_of_nitrogen.RPON);
                                    float.TryParse(data[6], out cls.excretion.fraction_of_nitrogen.LPON);
                                    float.TryParse(data[7], out cls.excretion.fraction_of_nitrogen.DON);
                                    float.TryParse(data[8], out cls.excretion.fraction_of_nitrogen.NH4);
                                }
                                else
                                {
                                    System.Console.WriteLine(lineerr, l + 1, "C11");
                                }
                            }
                        }
                        else if (line1.Length >= 3 && line1.Substring(0, 3) == "C12" && NsfZones > 0)
                        {
                            int type = 0;
                            float installed_depth = 0.0034F;
                            // The count is captured before Zones is replaced, because NsfZones
                            // reads Zones.Count and would report 0 once the new empty list is
                            // assigned.
                            int numZones = NsfZones;
                            Zones = new List<ShellfishFarm>();
                            for (int n = 0; n < numZones; n++)
                            {
                                var lenDat = InputUtilities.ReadDataLine(file, out string[] data, out string name);
                                if (lenDat > 3)
                                {
                                    int.TryParse(data[1], out type);
                                    float.TryParse(data[2], out installed_depth);
                                    ShellfishFarm fm = new ShellfishFarm(m_NC);
                                    fm.Name = name;
                                    fm.Type = type;
                                    fm.installed_depth = installed_depth;
                                    for (int C = 0; C < m_NC; C++)
                                    {
                                        // Death rates start at data[3], one per species; with two
                                        // species, tokens 1, 2, 0.5, 0.01 and 0.02 give type 2,
                                        // depth 0.5 and rates 0.01 and 0.02.
                                        float.TryParse(data[C + 3], out fm.death_rate[C]);
                                    }
                                    Zones.Add(fm);
                                }
                                else if (data != null)
                                {
                                    System.Console.WriteLine("Data Error: {0}: C13: Shellfish Farm Entry Incorrect.", n + 1);
                                }
                            }
                        }
                        else if (line1.Length >= 3 && line1.Substring(0, 3) == "C13" && m_NHR > 0)
                        {
                            // HarvestTimes and HarvestWeight are reallocated, so values from an
                            // earlier load are discarded and harvests whose lines are short stay
                            // 0.
                            if (m_NHR > 0)
                            {
                                HarvestTimes = new float[m_NHR];
                                HarvestWeight = new float[m_NC, m_NHR];
                                for (int l = 0; l < m_NHR; l++)
                                {
                                    var lenDat = InputUtilities.ReadDataLine(file, out string[] data, out string name);
                                    if (lenDat > 2)
                                    {
                                        float.TryParse(data[1], out HarvestTimes[l]);
                                        // Weights start at data[2], and the bound on data.Length
                                        // stops at the last token, so a short line leaves the
                                        // remaining species at 0. With three species, tokens 1,
                                        // 30, 5 and 6 give time 30, weights 5 and 6, and 0 for the
                                        // third species.
                                        for (int N = 0; N < m_NC && N < data.Length - 2; N++)
                                        {
                                            float.TryParse(data[N + 2], out HarvestWeight[N, l]);
                                        }
                                    }
                                    else if (data != null)
                                    {
                                        System.Console.WriteLine("Data Error: {0}: C14: Shellfish Harvest Entry Incorrect.", l + 1);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the read at that point, and the values already parsed are
                // kept.
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Writes the legacy farm file: a comment header, one control line, then for each farm cell
        /// a location line followed by its per-species harvest-rate lines.
        /// </summary>
        public void WriteFarmFile(Model model, string fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            try
            {
                using (StreamWriter s = new StreamWriter(fileName.ToLower()))
                {
                    // The header lines start with "*", and the version and project title are
                    // informational only.
                    s.WriteLine("* {0,10}     {1,10}", "S01C A FORTRAN", EFDC_Data.Version);
                    s.WriteLine("* DATE                        TIME      TITLE      " + model.ProjectTitle);
                    s.WriteLine("* "); s.WriteLine("*------1----*----2----*----3----*----4----*----5----*----6----*----7----*");
                    s.WriteLine("*");
                    s.WriteLine("*SFL.INP - Shellfish harvest information and shellfish distribution parameters");
                    s.WriteLine("*");
                    s.WriteLine("* This input file is used when ISHFMDL=1.");
                    s.WriteLine("* C1 (NSFCELLS,NHR,ISFSTD,ISFSRT) - Harvest Information flags");
                    s.WriteLine("* C2 (ICFARM(K),JCFARM(K),EA(K,M),M=1,NC) - Grid location and ;initial conditions (wet g/m ^2) of ");
                    s.WriteLine("*                 each farm");
                    s.WriteLine("* C3 (AQHRWW(K,M,L),M=1,NC) - Harvest rates (grams DRYweight/square meter/harvest) of each shellfish in ");
                    s.WriteLine("*                 each model cell containing a shellfish farm");
                    s.WriteLine("*");
                    // The control line carries 1, m_NFC, 1 and 0; ReadFarmFile reads the third and
                    // fourth values as scale and offset for EA, so 1 and 0 bring the stored values
                    // back unchanged.
                    s.WriteLine(string.Format(" {0} {1} {2} {3}", 1, m_NFC, 1, 0));
                    for (int K = 0; K < m_NFC; K++)
                    {
                        // A farm cell whose CELLINDEX lies outside 1..LC is skipped entirely;
                        // neither its location line nor its harvest lines are written.
                        if (CELLINDEX[K] > 0 && CELLINDEX[K] <= m_model.Grid.LC)
                        {
                            int n = CELLINDEX[K] - 1;
                            var cl = m_model.Grid.Cell(n);
                            // Location line: cell index, column, row, group, then EA for each
                            // species in exponent form with five decimals, so 2500 is written as
                            // 2.50000e+003.
                            s.Write("{0,8} {1,8} {2,8} {3,8}", CELLINDEX[K], cl.Col, cl.Row, FARMGR[K]);
                            for (int M = 0; M < m_NC; M++)
                            {
                                s.Write(" {0,13:e5}", EA[K][M]);
                            }
                            s.WriteLine();
                            // When there are harvests, each cell line is followed by NC lines, one
                            // per species, each holding NHR harvest rates. The reader expects exactly this layout.
                            for (int M = 0; M < m_NC && m_NHR > 0; M++)
                            {
                                // The leading space is removed by Trim when the line is read back,
                                // so it does not create an empty first token.
                                s.Write (" ");
                                for (int L = 0; L < m_NHR; L++)
                                {
                                    // Rates come from AQHR[farm cell, species, harvest], one line
                                    // per species with m_NHR values.
                                    s.Write(" {0,13:e5}", AQHR[K, M, L]);
                                }
                                s.WriteLine();
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { CommonLib.ShowReadWriteFileError(fileName, ex, true); }
        }

        /// <summary>
        /// Reads the legacy farm file into CELLINDEX, FARMGR, EA and AQHR and rebuilds CellMap. It
        /// uses m_NC and m_NHR as already set, normally by the species file, because array sizes
        /// and the number of harvest lines depend on them.
        /// </summary>
        public void ReadFarmFile(Model model, string fileName, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            if (!File.Exists(fileName))
            {
                if (diag.CheckFileExist) System.Console.WriteLine("File Doesn't Exist: {0}", fileName);
                return;
            }
            string line;
            int j, i, k;
            string [] data;

            // CellMap has one slot per grid cell, with -1 meaning no farm cell; a matched cell
            // stores the row index n of its farm entry.
            this.CellMap = new int[m_model.Grid.LC];
            for (i = 0; i < m_model.Grid.LC; i++) this.CellMap[i] = -1;
 
            // These defaults apply when the control line has fewer than four tokens; scale 1 and
            // offset 0 leave EA values as read.
            int mtimes = 1;
            int NWRP = 0;
            float sk = 1.0f;
            float bias = 0.0f;
            try
            {
                using (StreamReader file = new StreamReader(new System.IO.FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    #region Header
                    //skip header lines until one not starting with comment line
                    do
                    {
                        // Blank lines and lines starting with a character from Utilities.Comments
                        // are skipped. On an empty file ReadLine returns null and Trim throws,
                        // which the catch reports.
                        line = file.ReadLine().Trim();
                    } while ((string.IsNullOrEmpty(line) || Utilities.Comments.Contains(line[0])) && !file.EndOfStream);

                    // Control line tokens are a count read into mtimes, the farm-cell count, then
                    // scale and offset.
                    data = Regex.Split(line, "\\s+");
                    if (data.Length > 3)
                    {
                        int.TryParse(data[0], out mtimes);
                        int.TryParse(data[1], out m_NFC);
                        float.TryParse(data[2], out sk);
                        float.TryParse(data[3], out bias);

                    }
                    // Arrays are allocated fresh here, so values from an earlier load are dropped
                    // and entries for missing lines stay 0.
                    CELLINDEX = new int[m_NFC];
                    FARMGR = new int[m_NFC];
                    EA = new float[m_NFC][];
                    for (k = 0; k < m_NFC; k++)
                    {
                        EA[k] = new float[m_NC];
                    }
                    // AQHR is [farm cell, species, harvest]; with m_NHR at 0 its last dimension is
                    // empty and no harvest lines are read.
                    AQHR = new float[m_NFC, m_NC, m_NHR];
                    #endregion

                    // At most m_NFC farm lines are read, and the loop also stops at end of file,
                    // leaving any remaining rows at zero.
                    for (int n = 0; n < m_NFC && !file.EndOfStream; n++)
                    {
                        line = file.ReadLine().Trim();
                        data = Regex.Split(line, "\\s+");
                        NWRP = data.Length;

                        // A farm line needs at least five tokens: index, column, row, group and
                        // one EA value. A shorter line is skipped without reading harvest lines
                        // after it.
                        if (NWRP > 4)
                        {
                            // j, k and i are reused here: j is the cell index token, k the column
                            // and i the row, and k and i serve again as loop counters below.
                            j = Utilities.ParseInt(data[0], 0, ""); // first data column is cell
                            k = Utilities.ParseInt(data[1], 0, "");
                            i = Utilities.ParseInt(data[2], 0, "");
                            // Column and row win when both are positive; otherwise the first token
                            // is used as the cell index. So "12 0 0 3 ..." looks up index 12,
                            // while "12 4 7 3 ..." looks up column 4, row 7.
                            var c = (k > 0 && i > 0) ? m_model.Grid.Cell(k, i) : m_model.Grid.Cell(j);
                            if (c != null)
                            {
                                j = c.ID;
                                // c.ID is used 1-based: CellMap slot ID-1 points back to farm row
                                // n, and CELLINDEX keeps the ID itself.
                                this.CellMap[j - 1] = n;
                                this.CELLINDEX[n] = j;
                                // The group number comes from the fourth token.
                                this.FARMGR[n] = Utilities.ParseInt(data[3], this.FARMGR[n], "");
                                for (k = 0; k < m_NC && k < NWRP - 4; k++)
                                {
                                    // EA = token × sk + bias, so a token of 2.5 with sk 1000 and
                                    // bias 0 stores 2500. At most NWRP-4 species are filled, so a
                                    // short line leaves the later species at 0.
                                    this.EA[n][k] = Utilities.ParseFlt(data[4 + k], this.EA[n][k], "") * sk + bias;
                                }
                            }

                            // Harvest lines are read even when the cell lookup failed, which keeps
                            // the following farm lines in step.
                            if (m_NHR > 0)
                            {
                                for (k = 0; k < m_NC; k++)
                                {
                                    line = file.ReadLine().Trim();
                                    data = Regex.Split(line, "\\s+");
                                    // Each of the m_NC following lines gives up to m_NHR rates for
                                    // one species, taken in order from the first token.
                                    for (i = 0; i < m_NHR && i < data.Length; i++)
                                    {
                                        AQHR[n, k, i] = Utilities.ParseFlt(data[i], AQHR[n, k, i], "");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { CommonLib.ShowReadWriteFileError(fileName, ex, true); }
        }
        #endregion

        #region Input and Output JSON Files
        /// <summary>
        /// Replaces Classes with one class per species entry of the JSON document and then syncs
        /// the count through NSF; farm data are left untouched.
        /// </summary>
        private void ReadShellfishJSON(Model model, string filePath)
        {
            if (!File.Exists(filePath)) return;
            // The file is read before the try, so an I/O failure is not caught here, while
            // deserialisation errors are shown in a message box.
            string json = File.ReadAllText(filePath);
            try
            {
                // A null result, which Newtonsoft returns for empty text, leaves the module
                // unchanged.
                ShellfishData shlData = Newtonsoft.Json.JsonConvert.DeserializeObject<ShellfishData>(json);
                if (shlData != null)
                {
                    // Classes is cleared before building, so a document with an empty species list
                    // leaves no classes and NSF at 0.
                    this.Classes.Clear();

                    for (int sp = 0; sp < shlData.species.Count; sp++)
                    {
                        // Classes are numbered from 1 in the order they appear in the species
                        // list.
                        ShellfishClass shellY = new ShellfishClass(sp + 1, shlData.species[sp]);

                        this.Classes.Add(shellY);
                    }
                    // Assigning NSF calls ResizeClasses, which finds the list already at the right
                    // size and only updates the SFLSR series counts and clears ICStats.
                    NSF = Classes.Count;
                    // Only the water-quality flag is taken from the document; ISHFMDL, TempB and
                    // the zone count keep their current values.
                    ISHFWQ = shlData.wq_interact_flag;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Serialises a ShellfishData snapshot built from the model with indented formatting; the
        /// path goes through Utilities.LowerFileName before writing, and failures are reported
        /// rather than thrown.
        /// </summary>
        public void WriteShellfishJSON(Model model, string fileName)
        {
            ShellfishData raftData = new ShellfishData(model);

            try
            {
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(raftData, Newtonsoft.Json.Formatting.Indented);
                System.IO.File.WriteAllText(Utilities.LowerFileName(fileName), json);
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, false);
            }
        }

        /// <summary>
        /// Loads farm cells, the harvest schedule and zones from JSON, rebuilds CellMap and copies
        /// initial weights into the species.
        /// </summary>
        private void ReadFarmJSON(Model model, string filePath)
        {
            if (!File.Exists(filePath)) return;
            string json = File.ReadAllText(filePath);
            try
            {
                ShellfishFarmJSON farmData = Newtonsoft.Json.JsonConvert.DeserializeObject<ShellfishFarmJSON>(json);
                if (farmData != null)
                {
                    // Both setters act on the current Harvest and Cells objects, which the next
                    // lines then replace with those from the document.
                    NHR = farmData.number_of_harvests;
                    NSFCELLS = farmData.number_of_cells;

                    // The document's cells list becomes Cells directly, and the loop below walks
                    // the same list.
                    Cells = farmData.cells;

                    Harvest = farmData.shellfish_harvest;
                    Zones = farmData.zones;
                    // CellMap is reallocated with one slot per grid cell; slots without a
                    // shellfish cell stay 0, whereas ReadFarmFile fills them with -1.
                    CellMap = new int[m_model.Grid.LC];

                    // The loop index shl is the position in Cells, and that position is what
                    // CellMap stores for the matched grid cell.
                    for (int shl = 0; shl < farmData.cells.Count; shl++)
                    {
                        var shfcell = farmData.cells[shl];
                        var cell = (shfcell.address.I > 0 && shfcell.address.J > 0) ? m_model.Grid.Cell(shfcell.address.I, shfcell.address.J) : m_model.Grid.Cell(shfcell.address.L - 1); // *NOTE L-1 as cell usually 1 based but this timeseries struct is zero based so to convert we must sub 1.
                        if (cell != null)
                        {
                            // The found cell's ID is used 1-based, so slot ID-1 of CellMap
                            // receives the position.
                            int celli= cell.ID;
                            this.CellMap[celli - 1] = shl;
                        }
                        
                        // Every cell writes its weights into the species IC values, so the last
                        // cell in the list supplies the values that remain; weights must hold at
                        // least NSF entries.
                        for (int i = 0; i < NSF; i++)
                        {
                            Classes[i].IC = shfcell.initial_conditions.weights[i];
                        }
                        // Each cell's harvest_rates grid is sized [species, harvests] from the
                        // class count and the NHR of the Harvest just loaded, reached through
                        // model.SFLModule with the same index shl.
                        ArrayResize.Resize2D(ref model.SFLModule.Cells[shl].harvest_rates, model.SFLModule.Classes.Count, model.SFLModule.NHR);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Counterpart of ReadFarmJSON: it serialises a ShellfishFarmJSON built from the model,
        /// indented, and reports rather than throws on failure.
        /// </summary>
        public void WriteFarmJSON(Model model, string fileName)
        {
            ShellfishFarmJSON shlData = new ShellfishFarmJSON(model);

            try
            {
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(shlData, Newtonsoft.Json.Formatting.Indented);
                System.IO.File.WriteAllText(Utilities.LowerFileName(fileName), json);
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, false);
            }
        }
        #endregion

        #region Locket Stuff
        /// <summary>
        /// Builds a display table with one label column and one column per species. Rows are fixed
        /// at 53, each labelled in column 0, and every species fills its column with strings, so
        /// the table holds text only.
        /// </summary>
        public DataTable SpeciesTable(List<ShellfishClass> species)
        {
            DataTable tblSh = new DataTable("SFL");
            tblSh.Columns.Add("SFL");
            for (int s = 0; s < species.Count; s++)
            {
                tblSh.Columns.Add(string.Format("Species #{0}", s + 1));
            }
            DataRow row;
            // Rows are created before labelling because the label and value assignments below
            // address them by index 0 to 52.
            for (int i = 0; i < 53; i++)
            {
                row = tblSh.NewRow(); tblSh.Rows.Add(row);
            }
            // Labels are fixed strings set once, independent of the species count.
            tblSh.Rows[0][0] = "SFGFRPON";
            tblSh.Rows[1][0] = "SFSIMO";
            tblSh.Rows[2][0] = "SFGVOL";
            tblSh.Rows[3][0] = "SFGCS";
            tblSh.Rows[4][0] = "SFGHC";
            tblSh.Rows[5][0] = "SFGAWQ";
            tblSh.Rows[6][0] = "SFGBWQ";
            tblSh.Rows[7][0] = "SFGT";
            tblSh.Rows[8][0] = "SFGTEM";
            tblSh.Rows[9][0] = "SFGTO";
            tblSh.Rows[10][0] = "SFGTC";
            tblSh.Rows[11][0] = "SFGHSH";
            tblSh.Rows[12][0] = "SFGHDO";
            tblSh.Rows[13][0] = "SFGHDM";
            tblSh.Rows[14][0] = "SFGSO";
            tblSh.Rows[15][0] = "SFGDO";
            tblSh.Rows[16][0] = "SFGN";
            tblSh.Rows[17][0] = "SFGAS";
            tblSh.Rows[18][0] = "SFGA";
            tblSh.Rows[19][0] = "SFGB";
            tblSh.Rows[20][0] = "SFGMTMP";
            tblSh.Rows[21][0] = "SFGMTO";
            tblSh.Rows[22][0] = "SFSMTC";
            tblSh.Rows[23][0] = "SFGMO";
            tblSh.Rows[24][0] = "SSOFLAG";
            tblSh.Rows[25][0] = "SSOTMX";
            tblSh.Rows[26][0] = "SSOWMN";
            tblSh.Rows[27][0] = "SSOBMN";
            tblSh.Rows[28][0] = "SSOWW";
            tblSh.Rows[29][0] = "SSOKCO2MAX";
            tblSh.Rows[30][0] = "SSDFRPOC";
            tblSh.Rows[31][0] = "SSDFLPOC";
            tblSh.Rows[32][0] = "SSDFDOC";
            tblSh.Rows[33][0] = "SSDFRSW";
            tblSh.Rows[34][0] = "SSETSM";
            tblSh.Rows[35][0] = "SSETSX";
            tblSh.Rows[36][0] = "SSSTSM";
            tblSh.Rows[37][0] = "SSSTSX";
            tblSh.Rows[38][0] = "EHTSL";
            tblSh.Rows[39][0] = "EHTSLX";
            tblSh.Rows[40][0] = "SFGSF";
            tblSh.Rows[41][0] = "SFGSR";
            tblSh.Rows[42][0] = "SSLFSP";
            tblSh.Rows[43][0] = "SFSGSLD";
            tblSh.Rows[44][0] = "SFSGSFD";
            tblSh.Rows[45][0] = "SFSRSLD";
            tblSh.Rows[46][0] = "SFSRSFD";
            tblSh.Rows[47][0] = "SSDWRP";
            tblSh.Rows[48][0] = "SSDWLP";
            tblSh.Rows[49][0] = "SSDWDP";
            tblSh.Rows[50][0] = "SSGFRPOC";
            tblSh.Rows[51][0] = "SSGFLPOC";
            tblSh.Rows[52][0] = "SSGFDOC";

            // Values go in as strings through ToString, so they follow the current culture's
            // number format; the row indexes here must stay aligned with the labels above.
            for (int s = 0; s < species.Count; s++)
            {
                tblSh.Rows[0][s + 1] = species[s].Name;
                tblSh.Rows[1][s + 1] = species[s].IC.ToString();
                tblSh.Rows[2][s + 1] = species[s].dry_meat_carbon.ToString();
                tblSh.Rows[3][s + 1] = species[s].stoichiometry.nitrogen_to_carbon_ratio.ToString();
                tblSh.Rows[4][s + 1] = species[s].dry_meat_caloric.ToString();
                tblSh.Rows[5][s + 1] = species[s].length_weight_factor.ToString();
                tblSh.Rows[6][s + 1] = species[s].length_weight_exponent.ToString();
                tblSh.Rows[7][s + 1] = species[s].filtration.max_filtration_opt.ToString();
                tblSh.Rows[8][s + 1] = species[s].filtration.max_filtration_rate.ToString();
                tblSh.Rows[9][s + 1] = species[s].filtration.temperature_opt.ToString();
                tblSh.Rows[10][s + 1] = species[s].filtration.temperature_optimal.ToString();
                tblSh.Rows[11][s + 1] = species[s].filtration.temperature_effect.ToString();
                tblSh.Rows[12][s + 1] = species[s].filtration.salinity_opt.ToString();
                tblSh.Rows[13][s + 1] = species[s].filtration.halved_rate_salinity.ToString();
                tblSh.Rows[14][s + 1] = species[s].filtration.sediment_opt.ToString();
                tblSh.Rows[15][s + 1] = species[s].filtration.dissolved_oxygen_opt.ToString();
                tblSh.Rows[16][s + 1] = species[s].filtration.one_half_rate_DO.ToString();
                tblSh.Rows[17][s + 1] = species[s].filtration.one_fourth_rate_DO.ToString();
                tblSh.Rows[18][s + 1] = species[s].growth.assimilation_of_POC.ToString();
                tblSh.Rows[19][s + 1] = species[s].growth.assimilation_efficiency.ToString();
                tblSh.Rows[20][s + 1] = species[s].growth.growth_efficiency.ToString();
                tblSh.Rows[21][s + 1] = species[s].respiration.respiration_opt.ToString();
                tblSh.Rows[22][s + 1] = species[s].respiration.basal_metabolic_rate.ToString();
                tblSh.Rows[23][s + 1] = species[s].respiration.temperature_opt.ToString();
                tblSh.Rows[24][s + 1] = species[s].respiration.ref_temperature.ToString();
                tblSh.Rows[25][s + 1] = species[s].respiration.temperature_coeff.ToString();
                tblSh.Rows[26][s + 1] = species[s].respiration.salinity_opt.ToString();
                tblSh.Rows[27][s + 1] = species[s].respiration.energy_consumption.ToString();
                tblSh.Rows[28][s + 1] = species[s].mortality.specific_rate.ToString();
                tblSh.Rows[29][s + 1] = species[s].mortality.temperature_dependent_flag.ToString();
                tblSh.Rows[30][s + 1] = species[s].mortality.ref_temperature.ToString();
                tblSh.Rows[31][s + 1] = species[s].mortality.temperature_coeff.ToString();
                tblSh.Rows[32][s + 1] = species[s].spawning.spawning_flag.ToString();
                tblSh.Rows[33][s + 1] = species[s].spawning.min_temperature.ToString();
                tblSh.Rows[34][s + 1] = species[s].spawning.min_dry_weight.ToString();
                tblSh.Rows[35][s + 1] = species[s].spawning.min_cumulative_reproductive_biomass.ToString();
                tblSh.Rows[36][s + 1] = species[s].eggs.dry_weight.ToString();
                tblSh.Rows[37][s + 1] = species[s].eggs.caloric_content.ToString();
                tblSh.Rows[38][s + 1] = species[s].mortality.dead_shellfish.RPOC.ToString();
                tblSh.Rows[39][s + 1] = species[s].mortality.dead_shellfish.LPOC.ToString();
                tblSh.Rows[40][s + 1] = species[s].mortality.dead_shellfish.DOC.ToString();
                tblSh.Rows[41][s + 1] = species[s].excretion.fraction_of_carbon.RPOC.ToString();
                tblSh.Rows[42][s + 1] = species[s].excretion.fraction_of_carbon.LPOC.ToString();
                tblSh.Rows[43][s + 1] = species[s].excretion.fraction_of_carbon.DOC.ToString();
                tblSh.Rows[44][s + 1] = species[s].excretion.fraction_of_silica.SU.ToString();
                tblSh.Rows[45][s + 1] = species[s].excretion.fraction_of_phosphorus.RPOP.ToString();
                tblSh.Rows[46][s + 1] = species[s].excretion.fraction_of_phosphorus.LPOP.ToString();
                tblSh.Rows[47][s + 1] = species[s].excretion.fraction_of_phosphorus.DOP.ToString();
                tblSh.Rows[48][s + 1] = species[s].excretion.fraction_of_phosphorus.PO4.ToString();
                tblSh.Rows[49][s + 1] = species[s].excretion.fraction_of_nitrogen.RPON.ToString();
                tblSh.Rows[50][s + 1] = species[s].excretion.fraction_of_nitrogen.LPON.ToString();
                tblSh.Rows[51][s + 1] = species[s].excretion.fraction_of_nitrogen.DON.ToString();
                tblSh.Rows[52][s + 1] = species[s].excretion.fraction_of_nitrogen.NH4.ToString();
            }
            // The caller receives a new table each call; changes made to it do not flow back to
            // the species.
            return tblSh;
        }
        #endregion
    }
}
