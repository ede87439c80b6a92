using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// The water quality module's boundary bookkeeping, fraction check and zone file writers: each
    /// writer writes the file its reader (Read_wq_kin_zn, Read_wq_bio_zones, Read_wq_bio_zoo_zn,
    /// Read_WQ_Kinetics, read_ZN_PHAEOPHYTIN, read_ZN_SETTLING) reads back.
    /// </summary>
    public partial class WaterQualityModule
    {
        /// <summary>
        /// Checks that the carbon, phosphorus and nitrogen reactivity fractions of predation and
        /// metabolism each sum to 1: while a file is read the sums that do not are logged to the
        /// console, otherwise they are shown.
        /// </summary>
        public void CheckFractions(int group = 0, bool isReadFile = false)
        {
            StringWriter builder = new StringWriter();
            void Check(double sum, string label)
            {
                if (sum < .9999 | sum > 1.0001)
                {
                    if (isReadFile) Console.WriteLine("Assignment of Non Corrected Fractions: " + label);
                    else builder.WriteLine(label);
                }
            }
            Check(FCRP + FCLP + FCDP, "FCRP+FCLP+FCDP");
            Check(FPRP + FPLP + FPDP + FPIP, "FPRP+FPLP+FPDP+FPIP");
            Check(FNRP + FNLP + FNDP + FNIP, "FNRP+FNLP+FNDP+FNIP");
            Check(FCRPM + FCLPM + FCDPM, "FCRPM+FCLPM+FCDPM");
            Check(FPRPM + FPLPM + FPDPM + FPIPM, "FPRPM+FPLPM+FPDPM+FPIPM");
            Check(FNRPM + FNLPM + FNDPM + FNIPM, "FNRPM+FNLPM+FNDPM+FNIPM");
            string text = builder.ToString();
            if (!isReadFile && text.Length > 0)
                MessageBox.Show("The fractions below do not sum to 1:\r\n" + text, "Water Quality", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Keeps one water quality boundary for every open boundary cell of the model (and none for
        /// a cell that is no longer open) and counts them by side. When saving, the concentrations
        /// of the boundary cells are taken over first.
        /// </summary>
        public void Set_WQ_OpenBCs(Model model, bool isPointSourceSeries, bool isSaving)
        {
            var cells = model.BcGroupLevel.SelectMany(g => g.Cells).OfType<BcLevelCell>().ToList();
            bcCells.RemoveAll(b => !cells.Any(c => c.IBBC == b.IWQCB && c.JBBC == b.JWQCB));
            foreach (BcLevelCell c in cells)
            {
                WQ_Boundary b = bcCells.FirstOrDefault(x => x.IWQCB == c.IBBC && x.JWQCB == c.JBBC);
                if (b == null)
                {
                    b = new WQ_Boundary { Type = c.Type, IWQOB = new int[NWQV + 1], WQOBC = new float[2][] };
                    b.WQOBC[0] = new float[NWQV + 1];
                    b.WQOBC[1] = new float[NWQV + 1];
                    b.SetCellIndices(c.IBBC, c.JBBC);
                    bcCells.Add(b);
                }
                if (isSaving && c.CWQ != null)
                {
                    for (int k = 0; k < 2 && k < c.CWQ.GetLength(0); k++)
                        for (int n = 0; n < c.CWQ.GetLength(1) && n < b.WQOBC[k].Length; n++)
                            b.WQOBC[k][n] = c.CWQ[k, n];
                }
            }
            NWQOBS = bcCells.Count(b => b.Type == BoundaryType.South);
            NWQOBW = bcCells.Count(b => b.Type == BoundaryType.West);
            NWQOBE = bcCells.Count(b => b.Type == BoundaryType.East);
            NWQOBN = bcCells.Count(b => b.Type == BoundaryType.North);
        }

        /// <summary>Gives the open boundary cells the concentrations of their water quality boundaries.</summary>
        public static void Get_WQ_OpenBCs(Model model)
        {
            WaterQualityModule wq = model.WQModule;
            foreach (BcLevelCell c in model.BcGroupLevel.SelectMany(g => g.Cells).OfType<BcLevelCell>())
            {
                WQ_Boundary b = wq.bcCells.FirstOrDefault(x => x.IWQCB == c.IBBC && x.JWQCB == c.JBBC);
                if (b == null || b.WQOBC == null) continue;
                c.CWQ = new float[2, wq.NWQV];
                for (int k = 0; k < 2; k++)
                    for (int n = 0; n < wq.NWQV && b.WQOBC[k] != null && n < b.WQOBC[k].Length; n++)
                        c.CWQ[k, n] = b.WQOBC[k][n];
            }
        }

        /// <summary>
        /// Sets up the water quality of a group of open (level) boundary cells: each cell keeps its
        /// water quality boundary, which takes the cell's side, or gets a new one whose bottom and
        /// surface concentrations are the cell's initial bottom and surface layer values. The cells
        /// then hold these concentrations (CWQ), and the boundaries are counted again by side.
        /// </summary>
        public static void Initialize_WQBC_Open(Model model, BoundaryGroup group)
        {
            WaterQualityModule wq = model == null ? null : model.WQModule;
            if (wq == null || group == null || group.Cells == null) return;
            if (wq.bcCells == null) wq.bcCells = new List<WQ_Boundary>();
            foreach (BcLevelCell c in group.Cells.OfType<BcLevelCell>())
            {
                Cell cell = model.Grid == null ? null : model.Grid.Cell(c.IBBC, c.JBBC);
                WQ_Boundary b = wq.bcCells.FirstOrDefault(x => x.IWQCB == c.IBBC && x.JWQCB == c.JBBC);
                if (b == null)
                {
                    b = new WQ_Boundary { IWQOB = new int[wq.NWQV + 1], WQOBC = new float[2][] };
                    b.WQOBC[0] = new float[wq.NWQV + 1];
                    b.WQOBC[1] = new float[wq.NWQV + 1];
                    b.SetCellIndices(c.IBBC, c.JBBC);
                    if (cell != null && wq.IC != null)
                    {
                        for (int n = 0; n < wq.NWQV && n + 1 < wq.IC.Length; n++)
                        {
                            float[][] variable = wq.IC[n + 1];
                            if (variable == null || cell.ID - 1 < 0 || cell.ID - 1 >= variable.Length) continue;
                            float[] layers = variable[cell.ID - 1];
                            if (layers == null || layers.Length == 0) continue;
                            b.WQOBC[0][n] = layers[0];
                            b.WQOBC[1][n] = layers[layers.Length - 1];
                        }
                    }
                    wq.bcCells.Add(b);
                }
                b.Type = c.Type;
                if (cell != null) b.L = cell.ID;
                if (b.WQOBC == null) b.WQOBC = new float[2][];
                c.CWQ = new float[2, wq.NWQV];
                for (int k = 0; k < 2; k++)
                    for (int n = 0; n < wq.NWQV && b.WQOBC[k] != null && n < b.WQOBC[k].Length; n++)
                        c.CWQ[k, n] = b.WQOBC[k][n];
            }
            wq.NWQOBS = wq.bcCells.Count(b => b.Type == BoundaryType.South);
            wq.NWQOBW = wq.bcCells.Count(b => b.Type == BoundaryType.West);
            wq.NWQOBE = wq.bcCells.Count(b => b.Type == BoundaryType.East);
            wq.NWQOBN = wq.bcCells.Count(b => b.Type == BoundaryType.North);
        }

        /// <summary>
        /// Turns the point source loads of a model that gives them as loads (IWQPSL 1) into
        /// concentrations: each source's constant load becomes the concentration it makes in its
        /// constant flow (WaterQualityData.Convert_Mass_Loading), the flow boundary cells at the
        /// source take these as their constant concentrations, and the model then reads them as
        /// concentrations (IWQPSL 0). A model without loads is left as it is.
        /// </summary>
        public static void ConvertMassLoadingToConcentration(Model model)
        {
            WaterQualityModule wq = model == null ? null : model.WQModule;
            if (wq == null || wq.IWQPSL != 1 || wq.psCells == null) return;
            WaterQualityData.Convert_Mass_Loading(model);
            wq.GetWQFlowBCs(model);
            foreach (WQ_PointSource ps in wq.psCells)
            {
                if (ps.WQ == null) continue;
                foreach (BoundaryCell c in model.BcGroupFlow.SelectMany(g => g.Cells).Where(x => x.FindBcCell(ps.I, ps.J) != null))
                {
                    if (c.CWQ == null) continue;
                    for (int r = 0; r < c.CWQ.GetLength(0); r++)
                        for (int n = 0; n < c.CWQ.GetLength(1) && n < ps.WQ.Length; n++)
                            c.CWQ[r, n] = ps.WQ[n];
                }
            }
            wq.IWQPSL = 0;
        }

        /// <summary>Sizes the constant concentrations of the flow boundary cells to the water quality variables.</summary>
        public void GetWQFlowBCs(Model model)
        {
            foreach (BoundaryCell c in model.BcGroupFlow.SelectMany(g => g.Cells))
            {
                int rows = c.CWQ == null ? 1 : Math.Max(1, c.CWQ.GetLength(0));
                if (c.CWQ == null || c.CWQ.GetLength(1) != NWQV)
                    ArrayResize.Resize2D(ref c.CWQ, rows, NWQV);
            }
        }

        /// <summary>The layer values of a cell's initial condition of water quality variable var (IC[var + 1], as EE_EditCell writes them).</summary>
        public float[] GetWQIC(int cellIdx, int var)
        {
            return IC[var + 1][cellIdx];
        }

        /// <summary>Gives every cell the algal mapping values of the first column.</summary>
        public void Initalize_Zones_for_algae()
        {
            int lc = m_model.Grid.LC;
            float[,] map = new float[8, Math.Max(lc, 1)];
            for (int i = 0; i < 8; i++)
                for (int l = 0; l < map.GetLength(1); l++)
                    map[i, l] = WQALGMP[i, 0];
            WQALGMP = map;
        }

        /// <summary>Fills the per-cell algal mapping from the zone values of the fixed (macro) algae.</summary>
        public void FillWQALGMP()
        {
            Initalize_Zones_for_algae();
            PhytoplanktonClass algal = m_model.PhytoModule?.Classes.FirstOrDefault(a => a.mobility_flag == 0);
            if (algal == null || WQZone == null) return;
            for (int l = 0; l < m_model.Grid.LC && l < WQZone.Length; l++)
            {
                int n = Math.Max(0, Math.Min(NWQZ - 1, WQZone[l][0] - 1));
                WQALGMP[2, l] = algal.plant_density_zone[n];
                WQALGMP[0, l] = algal.velocity_limitation_zone[0, n];
                WQALGMP[1, l] = algal.velocity_limitation_zone[1, n];
                for (int i = 2; i < 7; i++) WQALGMP[i + 1, l] = algal.velocity_limitation_zone[i, n];
            }
        }

        /// <summary>Reads the settling rate of each algal class, one line a zone ("zone s1 s2 ...").</summary>
        private void read_ZN_SETTLING(WaterQualityModule wq, string strWorkPath, PhytoplanktonModule algae)
        {
            string filename = Path.Combine(strWorkPath, InputWQ3DWC_Zone.JSON_ZN_SETTLING_INFILE);
            try
            {
                using (StreamReader sr = Common.GetFileReader(filename))
                {
                    Console.WriteLine("Reading Algal Settling Zone data");
                    int k = 0;
                    while (!sr.EndOfStream && k < NWQZ)
                    {
                        string line = sr.ReadLine().Trim();
                        if (line.Length == 0 || Utilities.Comments.Contains(line[0])) continue;
                        string[] items = Regex.Split(line, @"\s+");
                        for (int i = 0; i < algae.Classes.Count && i + 1 < items.Length; i++)
                            algae.Classes[i].settling_zone[k] = Utilities.ParseFlt(items[i + 1], algae.Classes[i].settling_zone[k]);
                        k++;
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(filename, ex);
            }
        }

        static JArray ZoneArray(float[] values, int count)
        {
            return new JArray(Enumerable.Range(0, count).Select(i => values != null && i < values.Length ? values[i] : 0f));
        }

        JArray KineticRow(int row)
        {
            return new JArray(Enumerable.Range(0, NWQZ).Select(i => KineticZones[row, i]));
        }

        static void WriteJSON(string fileName, JObject root)
        {
            File.WriteAllText(fileName, root.ToString(Formatting.Indented));
        }

        /// <summary>Writes the kinetic zone file that Read_wq_kin_zn reads (KineticZones rows 0 to 10).</summary>
        public void Write_WQZones(string strPath, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var root = new JObject
            {
                ["Algae"] = new JObject
                {
                    ["Temp_Phy_Rates"] = KineticRow(0),
                    ["Solar_Rad_Phy_Rates"] = KineticRow(1),
                    ["NO3_Half_Sat_Phy"] = KineticRow(2),
                    ["PO4_Half_Sat_Phy"] = KineticRow(3),
                },
                ["TSED"] = KineticRow(4),
                ["Zoop"] = new JObject { ["Temp_Zoop_Rates"] = KineticRow(5), ["Phy_Half_Sat_Const"] = KineticRow(6) },
                ["O2Atm"] = KineticRow(7),
                ["DOM"] = new JObject { ["Hydrolysis_DOC_to_POC"] = KineticRow(8), ["DOC_Decay_Rate_Slow"] = KineticRow(9), ["DOC_Resp_Rate_S"] = KineticRow(10) },
            };
            WriteJSON(Path.Combine(strPath, InputWQ3DWC_Zone.JSON_ZN_KINETICWQ_INFILE), root);
        }

        /// <summary>Writes the phytoplankton zone file that Read_wq_bio_zones reads.</summary>
        public void Write_PhytoZoneFile(string strPath, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var phyto = new JArray();
            foreach (PhytoplanktonClass p in m_model.PhytoModule.Classes)
            {
                JArray Limit(int row) => new JArray(Enumerable.Range(0, NWQZ).Select(i => p.velocity_limitation_zone[row, i]));
                phyto.Add(new JObject
                {
                    ["Parameters"] = new JObject
                    {
                        ["max_growth_zone"] = ZoneArray(p.max_growth_zone, NWQZ),
                        ["max_metabolism_zone"] = ZoneArray(p.max_metabolism_zone, NWQZ),
                        ["max_predation_zone"] = ZoneArray(p.max_predation_zone, NWQZ),
                    },
                    ["Optimal_depth"] = ZoneArray(p.optimal_depth_zone, NWQZ),
                    ["Initial_volicity"] = ZoneArray(p.initial_biomass_zone, NWQZ),
                    ["Minimum_biomass"] = ZoneArray(p.minimum_biomass_zone, NWQZ),
                    ["Plant_density"] = ZoneArray(p.plant_density_zone, NWQZ),
                    ["Settling"] = ZoneArray(p.settling_zone, NWQZ),
                    ["KDC_algm"] = ZoneArray(p.KDCalgm_zone, NWQZ),
                    ["KHRa"] = ZoneArray(p.KHRa_zone, NWQZ),
                    ["Velocity_limitation"] = new JObject
                    {
                        ["hlimit_wake1_reference"] = Limit(0),
                        ["hlimit_wake2_reference"] = Limit(1),
                        ["hlimit_skin_friction_reference"] = new JObject
                        {
                            ["tta"] = Limit(2), ["hlstt_max"] = Limit(3), ["pst"] = Limit(4), ["uds"] = Limit(5), ["nx"] = Limit(6),
                        },
                    },
                });
            }
            WriteJSON(Path.Combine(strPath, "wq_bio_zn.inp"), new JObject { ["Phytoplankton"] = phyto });
        }

        /// <summary>Writes the zooplankton zone file that Read_wq_bio_zoo_zn reads.</summary>
        public void Write_ZoopZoneFile(string strPath, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            var zoop = new JArray();
            foreach (ZooplanktonClass z in m_model.ZoopModule.Classes)
            {
                zoop.Add(new JObject
                {
                    ["Parameters"] = new JObject
                    {
                        ["max_grazing_ratio_zn"] = ZoneArray(z.max_grazing_ration_zn, NWQZ),
                        ["metabolism_rate_zn"] = ZoneArray(z.metabolism_rate_zn, NWQZ),
                        ["predation_rate_zn"] = ZoneArray(z.predation_rate_zn, NWQZ),
                    },
                });
            }
            WriteJSON(Path.Combine(strPath, "wq_bio_zn_51.inp"), new JObject { ["Zooplankton"] = zoop });
        }

        /// <summary>
        /// Writes the kinetics zone file of the older layout that Read_WQ_Kinetics reads: one line a
        /// zone, the zone, KineticZones rows 0 to 4, the fixed algae's KDCalgm, KHRa and optimal
        /// depth, then rows 5 and 6.
        /// </summary>
        private void Create_WQ_RefMeta_Zones(string strPath, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            string fileName = Path.ChangeExtension(Path.Combine(strPath, "wq_kin"), EFDCInputFile.FilenameExtensionJSON);
            PhytoplanktonClass algal = m_model.PhytoModule?.Classes.FirstOrDefault(a => a.mobility_flag == 0);
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                sw.WriteLine("C " + m_model.ProjectTitle);
                sw.WriteLine("C ZONE  IWQKA  KRO  KTR  REAADJ  KDC  KDCALGM  KHRA  OPTDEPTH  KCD  KHCOD");
                for (int n = 0; n < NWQZ; n++)
                {
                    sw.Write("{0}", n + 1);
                    for (int i = 0; i < 5; i++) sw.Write(" {0}", KineticZones[i, n]);
                    sw.Write(" {0} {1} {2}", algal?.KDCalgm_zone[n] ?? 0f, algal?.KHRa_zone[n] ?? 0f, algal?.optimal_depth_zone[n] ?? 0f);
                    sw.WriteLine(" {0} {1}", KineticZones[5, n], KineticZones[6, n]);
                }
            }
        }

        /// <summary>
        /// Writes the settling zone file that read_ZN_PHAEOPHYTIN reads: one line a zone, the
        /// settling of the first three algae, KineticZones rows 8 to 10, then the fourth algae's.
        /// </summary>
        private void Create_WQ_Light_Zones(PhytoplanktonModule phyto, string strPath, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            float Settling(int a, int n) => phyto != null && a < phyto.Classes.Count ? phyto.Classes[a].settling_zone[n] : 0f;
            using (StreamWriter sw = new StreamWriter(Path.Combine(strPath, InputWQ3DWC_Zone.ZN_PHAEOPHYTIN_INFILE)))
            {
                sw.WriteLine("C " + m_model.ProjectTitle);
                sw.WriteLine("C ZONE  WSC  WSD  WSG  WSRP  WSLP  WSS  WSM");
                for (int n = 0; n < NWQZ; n++)
                    sw.WriteLine("{0} {1} {2} {3} {4} {5} {6} {7}", n + 1, Settling(0, n), Settling(1, n), Settling(2, n),
                        KineticZones[8, n], KineticZones[9, n], KineticZones[10, n], Settling(3, n));
            }
        }
    }
}
