using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// The SEDZLJ sediment bed: erosion measured on sediment cores. Its options, the erosion-rate
    /// table by size class (TAUCRITE, SCND, ERATEND, the active-layer coefficients), the cores
    /// (layer thickness, densities, size fractions and erosion rates by shear stress) and the core
    /// that each cell takes (LCORENO, 1-based). Files: BED.SDF (options and tables),
    /// CORE_FIELD.SDF (the core of each cell) and EROSION.SDF (the cores).
    /// </summary>
    public class SedZLJModule
    {
        public const string FileBed = "BED.SDF", FileCoreField = "CORE_FIELD.SDF", FileErosion = "EROSION.SDF";

        protected Model m_model;

        public int NSXD;
        public int KB;
        /// <summary>Number of shear stress levels of the cores' erosion rates.</summary>
        public int ITBM = 1;
        /// <summary>Number of size classes of the erosion-rate table.</summary>
        public int NSICM = 1;
        /// <summary>Number of cores.</summary>
        public int INCORE;
        public int IHTSTRT, ISSLOPE, IMORPH, VAR_BED, NCALC_BL, CF_Format = 1;
        public long ISEDTIME;
        public float HPMIN, ZBSKIN, TAUCONST, MAXDEPLIMIT, LayerMultiplier = 1f, Bedload_Cutoff;
        public int SNL_DefaultCore = 1, SNL_CoreAssignment;
        public string SNL_CoreICFile = "";

        public float[] TAUCRITE, SCND, ActDepA, ActDepN, ActDepMax;
        /// <summary>[shear level, size class]</summary>
        public float[,] ERATEND;
        public SedZLJCore[] Cores;
        /// <summary>The core of each cell, 1-based (0: none).</summary>
        public int[] LCORENO;

        public SedZLJModule(Model model)
        {
            m_model = model;
            NSXD = model.NSXD;
            KB = model.KB;
            ResizeArray();
        }

        /// <summary>Sizes the tables, the cores and the cell map to the current counts.</summary>
        public void ResizeArray()
        {
            int n = Math.Max(1, NSICM);
            ArrayResize.Resize1D(ref TAUCRITE, n);
            ArrayResize.Resize1D(ref SCND, n);
            ArrayResize.Resize1D(ref ActDepA, n);
            ArrayResize.Resize1D(ref ActDepN, n);
            ArrayResize.Resize1D(ref ActDepMax, n);
            ArrayResize.Resize2D(ref ERATEND, Math.Max(1, ITBM), n);
            ResizeCores(ref Cores, INCORE, Math.Max(1, KB), Math.Max(1, NSXD), Math.Max(1, ITBM));
            if (m_model != null && m_model.Grid != null) ArrayResize.Resize1D(ref LCORENO, m_model.Grid.LC);
        }

        /// <summary>
        /// Sizes a set of cores: incore cores of kb layers, nsxd size fractions and itbm shear
        /// levels; existing cores keep their values, new ones are numbered on.
        /// </summary>
        public static void ResizeCores(ref SedZLJCore[] cores, int incore, int kb, int nsxd, int itbm)
        {
            List<SedZLJCore> list = cores == null ? new List<SedZLJCore>() : cores.Take(Math.Max(0, incore)).ToList();
            foreach (SedZLJCore core in list)
            {
                core.ResizeArray(kb, nsxd, itbm);
                if (core.MassFrac.GetLength(1) != nsxd) ArrayResize.Resize2D(ref core.MassFrac, kb, nsxd);
                if (core.Tau.Length != itbm)
                {
                    ArrayResize.Resize1D(ref core.Tau, itbm);
                    ArrayResize.Resize2D(ref core.ERate, kb, itbm);
                }
            }
            while (list.Count < incore)
                list.Add(new SedZLJCore(kb, nsxd, itbm) { ID = (list.Count + 1).ToString() });
            cores = list.ToArray();
        }

        /// <summary>Follows a renumbering of the grid's cells (new cells take no core).</summary>
        public void UpdateCellIndices()
        {
            m_model.Grid.UpdateCellArray(ref LCORENO, 0);
        }

        /// <summary>
        /// Puts the cores into the model's bed initial conditions: each cell's bed layers take the
        /// thickness, wet density, porosity and size fractions of its core. cellIdx -1: every cell.
        /// </summary>
        public void SetSEDZLJ_EE_Bed(int cellIdx)
        {
            SedimentModule sed = m_model.SedimentModule;
            if (sed == null || Cores == null || LCORENO == null) return;
            int first = cellIdx < 0 ? 0 : cellIdx, last = cellIdx < 0 ? LCORENO.Length - 1 : cellIdx;
            for (int l = first; l <= last && l < LCORENO.Length; l++)
            {
                int n = LCORENO[l] - 1;
                if (n < 0 || n >= Cores.Length) continue;
                SedZLJCore core = Cores[n];
                for (int k = 0; k < core.LayerThick.Length; k++)
                {
                    if (sed.ThicknessIC != null && l < sed.ThicknessIC.Length && k < sed.ThicknessIC[l].Length)
                        sed.ThicknessIC[l][k] = core.LayerThick[k];
                    if (sed.WetDensityIC != null && l < sed.WetDensityIC.Length && k < sed.WetDensityIC[l].Length)
                        sed.WetDensityIC[l][k] = core.WetDens[k];
                    if (sed.PorosityIC != null && l < sed.PorosityIC.Length && k < sed.PorosityIC[l].Length && core.SedDens > 0)
                        sed.PorosityIC[l][k] = 1f - core.DryDens[k] / core.SedDens;
                    if (sed.FractionIC != null)
                        for (int s = 0; s < sed.FractionIC.Length && s < core.MassFrac.GetLength(1); s++)
                            if (l < sed.FractionIC[s].Length && k < sed.FractionIC[s][l].Length)
                                sed.FractionIC[s][l][k] = core.MassFrac[k, s];
                }
            }
        }

        #region Files
        /// <summary>Reads BED.SDF, EROSION.SDF and CORE_FIELD.SDF of the folder.</summary>
        public void ReadFromFiles(Model model, string strPath, IODiagnostic diag = null)
        {
            m_model = model;
            string path = Path.Combine(strPath, FileBed);
            if (!File.Exists(path)) return;
            if (diag != null) diag.Text = "Reading " + FileBed;
            try
            {
                Queue<string[]> lines = DataLines(path);
                string[] w = lines.Dequeue();
                IHTSTRT = Int(w, 0, IHTSTRT); ISSLOPE = Int(w, 1, ISSLOPE); ITBM = Int(w, 2, ITBM); NSICM = Int(w, 3, NSICM); INCORE = Int(w, 4, INCORE);
                w = lines.Dequeue();
                ZBSKIN = Flt(w, 0, ZBSKIN); TAUCONST = Flt(w, 1, TAUCONST); HPMIN = Flt(w, 2, HPMIN);
                MAXDEPLIMIT = Flt(w, 3, MAXDEPLIMIT); LayerMultiplier = Flt(w, 4, LayerMultiplier); Bedload_Cutoff = Flt(w, 5, Bedload_Cutoff);
                w = lines.Dequeue();
                IMORPH = Int(w, 0, IMORPH); VAR_BED = Int(w, 1, VAR_BED); NCALC_BL = Int(w, 2, NCALC_BL);
                ISEDTIME = w.Length > 3 ? long.Parse(w[3], CultureInfo.InvariantCulture) : ISEDTIME; CF_Format = Int(w, 4, CF_Format);
                ResizeArray();
                foreach (float[] row in new[] { SCND, TAUCRITE, ActDepA, ActDepN, ActDepMax })
                {
                    w = lines.Dequeue();
                    for (int j = 0; j < row.Length; j++) row[j] = Flt(w, j, row[j]);
                }
                for (int r = 0; r < ITBM; r++)
                {
                    w = lines.Dequeue();
                    for (int j = 0; j < NSICM; j++) ERATEND[r, j] = Flt(w, j, ERATEND[r, j]);
                }
                ReadCores(Path.Combine(strPath, FileErosion));
                ReadCoreField(Path.Combine(strPath, FileCoreField));
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(path, e, true);
            }
        }

        /// <summary>Writes the files ReadFromFiles reads.</summary>
        public void WriteToFiles(string strPath)
        {
            string path = Path.Combine(strPath, FileBed);
            try
            {
                using (StreamWriter sw = new StreamWriter(path))
                {
                    sw.WriteLine("C  SEDZLJ bed: " + (m_model != null ? m_model.ProjectTitle : ""));
                    sw.WriteLine("C  IHTSTRT ISSLOPE ITBM NSICM INCORE");
                    sw.WriteLine(" {0} {1} {2} {3} {4}", IHTSTRT, ISSLOPE, ITBM, NSICM, INCORE);
                    sw.WriteLine("C  ZBSKIN TAUCONST HPMIN MAXDEPLIMIT LAYERMULT BEDLOAD_CUTOFF");
                    sw.WriteLine(" {0} {1} {2} {3} {4} {5}", G(ZBSKIN), G(TAUCONST), G(HPMIN), G(MAXDEPLIMIT), G(LayerMultiplier), G(Bedload_Cutoff));
                    sw.WriteLine("C  IMORPH VAR_BED NCALC_BL ISEDTIME CF_FORMAT");
                    sw.WriteLine(" {0} {1} {2} {3} {4}", IMORPH, VAR_BED, NCALC_BL, ISEDTIME, CF_Format);
                    string[] titles = { "SCND", "TAUCRITE", "ACTDEPA", "ACTDEPN", "ACTDEPMAX" };
                    float[][] rows = { SCND, TAUCRITE, ActDepA, ActDepN, ActDepMax };
                    for (int i = 0; i < rows.Length; i++)
                    {
                        sw.WriteLine("C  " + titles[i] + " by size class");
                        sw.WriteLine(" " + string.Join(" ", rows[i].Select(G)));
                    }
                    sw.WriteLine("C  ERATEND by shear level (rows) and size class");
                    for (int r = 0; r < ERATEND.GetLength(0); r++)
                    {
                        for (int j = 0; j < ERATEND.GetLength(1); j++) sw.Write(" " + G(ERATEND[r, j]));
                        sw.WriteLine();
                    }
                }
                WriteCores(Path.Combine(strPath, FileErosion));
                WriteCoreField(Path.Combine(strPath, FileCoreField));
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(path, e, false);
            }
        }

        static string G(float v)
        {
            return v.ToString("G7", CultureInfo.InvariantCulture);
        }

        static int Int(string[] w, int i, int def)
        {
            return i < w.Length ? Utilities.ParseInt(w[i], def) : def;
        }

        static float Flt(string[] w, int i, float def)
        {
            return i < w.Length ? Utilities.ParseFlt(w[i], def) : def;
        }

        static Queue<string[]> DataLines(string path)
        {
            Queue<string[]> lines = new Queue<string[]>();
            foreach (string raw in File.ReadLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || Utilities.Comments.Contains(line[0])) continue;
                lines.Enqueue(Regex.Split(line, @"[\s,]+"));
            }
            return lines;
        }

        /// <summary>
        /// Per core: "X Y Z SEDDENS WATERDENS ID", the shear levels, then per layer "THICK DRYDENS
        /// WETDENS TAUC EA EN MAXRATE", its size fractions and its erosion rates by shear level.
        /// </summary>
        void WriteCores(string path)
        {
            using (StreamWriter sw = new StreamWriter(path))
            {
                sw.WriteLine("C  SEDZLJ cores: {0} cores, {1} layers, {2} size fractions, {3} shear levels", INCORE, KB, NSXD, ITBM);
                for (int n = 0; n < INCORE && n < Cores.Length; n++)
                {
                    SedZLJCore c = Cores[n];
                    sw.WriteLine("C  core {0}", n + 1);
                    sw.WriteLine(" {0} {1} {2} {3} {4} {5}", c.X.ToString("R", CultureInfo.InvariantCulture), c.Y.ToString("R", CultureInfo.InvariantCulture),
                        G(c.Z), G(c.SedDens), G(c.WaterDens), string.IsNullOrEmpty(c.ID) ? (n + 1).ToString() : c.ID);
                    sw.WriteLine(" " + string.Join(" ", c.Tau.Select(G)));
                    for (int k = 0; k < c.LayerThick.Length; k++)
                    {
                        sw.WriteLine(" {0} {1} {2} {3} {4} {5} {6}", G(c.LayerThick[k]), G(c.DryDens[k]), G(c.WetDens[k]), G(c.TauC[k]), G(c.EA[k]), G(c.EN[k]), G(c.MaxRate[k]));
                        sw.WriteLine(" " + string.Join(" ", Enumerable.Range(0, c.MassFrac.GetLength(1)).Select(s => G(c.MassFrac[k, s]))));
                        sw.WriteLine(" " + string.Join(" ", Enumerable.Range(0, c.ERate.GetLength(1)).Select(s => G(c.ERate[k, s]))));
                    }
                }
            }
        }

        void ReadCores(string path)
        {
            if (!File.Exists(path)) return;
            Queue<string[]> lines = DataLines(path);
            for (int n = 0; n < Cores.Length && lines.Count > 0; n++)
            {
                SedZLJCore c = Cores[n];
                string[] w = lines.Dequeue();
                c.X = Utilities.ParseDbl(w[0], c.X);
                c.Y = w.Length > 1 ? Utilities.ParseDbl(w[1], c.Y) : c.Y;
                c.Z = Flt(w, 2, c.Z); c.SedDens = Flt(w, 3, c.SedDens); c.WaterDens = Flt(w, 4, c.WaterDens);
                if (w.Length > 5) c.ID = string.Join(" ", w.Skip(5));
                w = lines.Dequeue();
                for (int j = 0; j < c.Tau.Length; j++) c.Tau[j] = Flt(w, j, c.Tau[j]);
                for (int k = 0; k < c.LayerThick.Length && lines.Count > 0; k++)
                {
                    w = lines.Dequeue();
                    c.LayerThick[k] = Flt(w, 0, 0); c.DryDens[k] = Flt(w, 1, 0); c.WetDens[k] = Flt(w, 2, 0);
                    c.TauC[k] = Flt(w, 3, 0); c.EA[k] = Flt(w, 4, 0); c.EN[k] = Flt(w, 5, 0); c.MaxRate[k] = Flt(w, 6, 0);
                    w = lines.Dequeue();
                    for (int s = 0; s < c.MassFrac.GetLength(1); s++) c.MassFrac[k, s] = Flt(w, s, 0);
                    w = lines.Dequeue();
                    for (int s = 0; s < c.ERate.GetLength(1); s++) c.ERate[k, s] = Flt(w, s, 0);
                }
            }
        }

        /// <summary>One line a cell: "I J core".</summary>
        void WriteCoreField(string path)
        {
            using (StreamWriter sw = new StreamWriter(path))
            {
                sw.WriteLine("C  SEDZLJ core of each cell: I J core");
                for (int l = 0; l < m_model.Grid.LC && LCORENO != null && l < LCORENO.Length; l++)
                    sw.WriteLine(" {0} {1} {2}", m_model.Grid.Cells[l].Col, m_model.Grid.Cells[l].Row, LCORENO[l]);
            }
        }

        void ReadCoreField(string path)
        {
            if (!File.Exists(path)) return;
            foreach (string[] w in DataLines(path))
            {
                if (w.Length < 3) continue;
                Cell cell = m_model.Grid.Cell(Utilities.ParseInt(w[0], 0), Utilities.ParseInt(w[1], 0));
                if (cell != null && cell.ID - 1 < LCORENO.Length) LCORENO[cell.ID - 1] = Utilities.ParseInt(w[2], 0);
            }
        }
        #endregion
    }
}
