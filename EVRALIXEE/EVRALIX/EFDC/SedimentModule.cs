/*
 * Builds, checks, reads and writes the sediment side of a model: cohesive classes come first in
 * the class list and non-cohesive classes follow, so a class index below NSED is cohesive and the
 * rest run up to NSXD. ReadFromFiles must run first, because it attaches the model and sizes the
 * class list and concentration arrays before any input is loaded. Depending on IsSedZLJ, reading
 * and writing go either to the SedZLJ module or to the SedIO reader and the original-bed settings.
 * Everything that follows works on the shared class list, the IC array indexed as
 * [class][cell][layer], and the ClassMax bounds. SedParams and ShieldsCritical derive critical
 * stress, critical Shields number, dimensionless grain size and settling speed for classes that
 * lack them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    public class SedimentModule:WCTransportModule<SedimentClass>
    {
        /// <summary>
        /// Only forwards the model and the Sediment constituent type to the base; nothing is sized
        /// here, so the arrays stay unset until AttachModel runs from ReadFromFiles.
        /// </summary>
        public SedimentModule(Model model) : base(model, ConstituentType.Sediment)
        {
        }

        public float MorphD;
        /// <summary>
        /// Per-cell bed initial-condition arrays; UpdateCellIndices passes each of them to the grid
        /// with a zero fill.
        /// </summary>
        public float[][] ThicknessIC;
        public float[][] WetDensityIC;
        public float[][] VoidRatioIC;
        public float[][] PorosityIC;
        /// <summary>
        /// Read as [class][cell][layer] by WriteSedIC_Bed, which writes the bed-fraction input
        /// files from it.
        /// </summary>
        public float[][][] FractionIC;
        public float[][][] MassIC;
        public float[][] MassLayerIC;
        public int[] TopLayerIC;
        public double[] SSG;
        /// <summary>
        /// Upper grain-size bound of each class, with one entry per class up to NSXD; CheckClassMax
        /// rebuilds it from the class diameters whenever a diameter exceeds its bound.
        /// </summary>
        public float[] ClassMax;
        public string CorePath;

        /// <summary>
        /// The ZLJ bed path is selected only when a sediment bed exists and NSEDFLUME is positive,
        /// and that choice switches between the two read and write paths.
        /// </summary>
        public bool IsSedZLJ => m_model.SedimentBed != null && m_model.SedimentBed.NSEDFLUME > 0;

        /// <summary>
        /// True only when non-cohesive transport is on and at least one class in the non-cohesive
        /// range NSED..NSXD-1 has IBEDLD above zero.
        /// </summary>
        public bool IsBedload
        {
            get
            {
                if (!m_model.IsNoncohesiveOn) return false;
                bool IsBed = false;
                // The classes are taken from the model's SedimentModule reference, not from this
                // instance.
                var sediment = m_model.SedimentModule;
                for (int n = m_model.NSED; n < m_model.NSXD; n++)
                    if (sediment.Classes[n].IBEDLD > 0) IsBed = true;
                return IsBed;
            }
        }

        /// <summary>
        /// Any per-cell array added to this class has to be listed here as well, or it is not
        /// passed to the grid's UpdateCellArray.
        /// </summary>
        public virtual void UpdateCellIndices()
        {
            m_model.Grid.UpdateCellArray(ref IC, 0f);
            m_model.Grid.UpdateCellArray(ref ThicknessIC, 0f);
            m_model.Grid.UpdateCellArray(ref WetDensityIC, 0f);
            m_model.Grid.UpdateCellArray(ref VoidRatioIC, 0f);
            m_model.Grid.UpdateCellArray(ref PorosityIC, 0f);
            m_model.Grid.UpdateCellArray(ref FractionIC, 0f);
            m_model.Grid.UpdateCellArray(ref MassIC, 0f);
            m_model.Grid.UpdateCellArray(ref MassLayerIC, 0f);
            m_model.Grid.UpdateCellArray(ref TopLayerIC, 0);
        }

        /// <summary>
        /// Binds the model and sizes this module, the bed and the ZLJ arrays from the grid cell
        /// count LC and the bed layer count KB.
        /// </summary>
        private void AttachModel(Model model)
        {

            m_model = model;
            int lc = m_model.Grid.LC;
            int kb = m_model.KB;
            // Five is the precision passed to every writer in WriteToFiles.
            m_prec = 5;
            // With ZLJ on, the bedload cutoff is passed so that the classes are relabelled as silt
            // or sand by D50. The value -1 fails the blcoff > 0 test and selects the branch that
            // keeps each class's existing cohesive or non-cohesive flag.
            if (m_model.SedimentModule != null && m_model.SedimentModule.IsSedZLJ)
            {
                ResizeArrays(lc, kb, model.NSED, m_model.NSND, m_model.SedZLJ.Bedload_Cutoff);
            }
            else
            {
                ResizeArrays(lc, kb, model.NSED, m_model.NSND, -1);
            }

            m_model.SedimentBed?.ResizeArrays(lc, kb, m_model.NSXD);
            m_model.SedZLJ?.ResizeArray();
        }

        public override void InitializeHeaderArray()
        {
            header.Clear();
            header.Add(nameof(ClassMax), "");
            header.Add(nameof(CorePath), "");
            // nameof yields only the member name "MinDepthApply", so this key carries no owner
            // prefix.
            header.Add(nameof(SedimentBed.MinDepthApply), "");
            header.Add(nameof(IC), "");
        }

        /// <summary>
        /// Sets m_NC to NSED + NSND and resizes the water-column layers, the class list, ClassMax,
        /// SSG and the base class's per-class storage. IC ends up sized m_NC by LC by KC, where KC
        /// is the grid's water layer count and not the LC and KB arguments.
        /// </summary>
        public void ResizeArrays(int LC,int KB,int NSED,int NSND,float blcoff)
        {
            int nc = NSED + NSND;
            int KC = m_model.Grid.KC;
            m_NC = nc;
            ResizeWCLayers(KC, NSED, NSND);
            ResizeClasses(m_model, ref Classes, NSED, NSND, blcoff);
            ArrayResize.Resize1D(ref ClassMax, nc);
            ArrayResize.Resize1D(ref SSG, nc);
            ResizeClasses(m_NC);
            ArrayResize.Resize3D(ref IC, m_NC, LC, KC);
        }

        /// <summary>
        /// Brings the list to exactly nsed cohesive classes followed by nsnd non-cohesive ones, and
        /// then sets the class count on every cohesive and non-cohesive boundary series.
        /// </summary>
        public static void ResizeClasses(Model model, ref List<SedimentClass> classes, int nsed, int nsnd, float blcoff)
        {
            int newCnt = nsed + nsnd;
            if (classes == null) classes = new List<SedimentClass>();
            int countNon = 0;
            // In cutoff mode the list is first trimmed or padded from the end to nsed + nsnd
            // items. Each item is then relabelled by comparing its D50 with the cutoff. The
            // counter is shared, so D50 values below, above and below the cutoff give SILT1, SAND2
            // and SILT3 in their original order, and the two groups are not regrouped.
            if (blcoff > 0f)     // classes are resized using D50 cutoff value for silt VS sand
            {
                while (classes.Count > newCnt) classes.RemoveAt(classes.Count - 1);

                while (classes.Count < newCnt)
                {
                    var item = new SedimentClass(classes.Count + 1);
                    classes.Add(item);
                }

                foreach (SedimentClass item in classes)
                {
                    if (item.D50 < blcoff)
                    {
                        item.Name = string.Format("SILT{0}", ++countNon);
                        item.IsNonCohesive = false;
                    }
                    else
                    {
                        item.Name = string.Format("SAND{0}", ++countNon);
                        item.IsNonCohesive = true;
                    }
                }
            }
            else
            {
                // Without a cutoff, the classes are split by their current flag and each group is
                // trimmed from its end or padded with new default classes. For example, [sand,
                // silt, sand] with nsed = 1 and nsnd = 1 keeps the silt and the first sand, giving
                // [silt, sand].
                var sedSilt = new List<SedimentClass>();
                var sedSand = new List<SedimentClass>();
                foreach (SedimentClass item in classes)
                {
                    if (item.IsNonCohesive)
                        sedSand.Add(item);
                    else
                        sedSilt.Add(item);
                }

                while (sedSilt.Count > nsed) sedSilt.RemoveAt(sedSilt.Count - 1);

                while (sedSand.Count > nsnd) sedSand.RemoveAt(sedSand.Count - 1);

                while (sedSilt.Count < nsed)
                {
                    // classes resized as silt
                    var item = new SedimentClass(sedSilt.Count + 1)
                    {
                        Name = String.Format("SILT{0}", sedSilt.Count + 1),
                        IsNonCohesive = false
                    };
                    sedSilt.Add(item);
                }

                while (sedSand.Count < nsnd)
                {
                    // classes resized as sand
                    var item = new SedimentClass(sedSand.Count + 1)
                    {
                        Name = String.Format("SAND{0}", sedSand.Count + 1), IsNonCohesive = true
                    };
                    sedSand.Add(item);
                }

                // Rebuilding in place keeps the caller's list object, which ReadFromFiles passes
                // by ref from the model's module, and puts the silts ahead of the sands.
                classes.Clear();
                classes.AddRange(sedSilt);
                classes.AddRange(sedSand);
            }

            foreach (var item in model.SDSER) item.ClassCnt = nsed;
            foreach (var item in model.SNSER) item.ClassCnt = nsnd;
        }

        /// <summary>
        /// Resizes the vertical layers of each cohesive and non-cohesive boundary series to KC. It
        /// also reallocates IC as (NSED + NSND) by LC by KC.
        /// </summary>
        public void ResizeWCLayers(int KC,int NSED,int NSND)
        {
            int LC = m_model.Grid.LC;
            int nc = NSED + NSND;
            foreach (var item in m_model.SDSER)
                item.ResizeWCLayers(KC);
            foreach (var item in m_model.SNSER)
                item.ResizeWCLayers(KC);
            ArrayResize.Resize3D(ref IC,nc,LC,KC);
        }

        /// <summary>
        /// Fills in defaults and validates class parameters before a run. It returns false when no
        /// sediment transport is on, when the ZLJ bed is used, or when the user stops at a message
        /// box; otherwise it returns true.
        /// </summary>
        public bool CheckSedimentTransport(List<SedimentClass> classes = null)
        {
            if (!m_model.IsCohesiveOn && !m_model.IsNoncohesiveOn) return false;
            if (m_model.SedimentModule.IsSedZLJ) return false;
            SedOrigModule sedOrg = m_model.SedORG;

            if (classes == null) classes = this.Classes;
            for (int c = 0; c < m_model.NSXD; c++)
            {
                if (c < classes.Count)
                {
                    // A specific gravity of 1 or less is replaced by 2.65. A near-zero SDEN
                    // becomes 1 / (SSG * 1e6), so SSG 2.65 gives about 3.77e-7.
                    if (classes[c].SSG <= 1) classes[c].SSG = 2.65f;
                    if (classes[c].SDEN <= 0.000000000001) classes[c].SDEN = 1 / (classes[c].SSG * 1000000);
                }
            }


            // With ISEDBINT at 0, IBMECH is forced to 0 before the IBMECH prompts below read it.
            if (sedOrg.ISEDBINT == 0) sedOrg.IBMECH = 0;

            if (m_model.IsCohesiveOn)
            {
                if (sedOrg.ISBEDSTR == 1 || sedOrg.ISBEDSTR == 2)
                {
                    // Under bed-stress options 1 and 2, the product of COEFTSBL and VISMUDST has
                    // to be positive.
                    if (sedOrg.COEFTSBL * sedOrg.VISMUDST <= 0)
                    {
                        MessageBox.Show("COEFTSBL and VISMUDST must be greater than 0.0", "Sediment Transport");
                        return false;
                    }
                }

                for (int i = 0; i < m_model.NSED; i++)
                {
                    // Only classes with IWRSP equal to 0 need explicit TAUR and TAUD values; for
                    // them a TEXP of zero or less becomes 1.
                    if (classes[i].IWRSP == 0)
                    {
                        if (classes[i].TAUR < 1e-15)
                        {
                            MessageBox.Show("TAUR must be greater than 0.0 for sediment class " + (i + 1).ToString() + " if the flocculation status is false", "Sediment Transport");
                            return false;
                        }
                        if (classes[i].TAUD < 1e-15)
                        {
                            MessageBox.Show("TAUD must be greater than 0.0 for sediment class " + (i + 1).ToString() + " if the flocculation status is false", "Sediment Transport");
                            return false;
                        }
                        if (classes[i].TEXP <= 0) classes[i].TEXP = 1;
                    }
                }
            }


            if (m_model.IsNoncohesiveOn)
            {
                double tcsn = 0, dstn = 0;

                for (int i = 0; i < m_model.NSND; i++)
                {
                    // Non-cohesive classes start at index NSED, while the messages number them
                    // from 1 within the non-cohesive group.
                    SedimentClass c = classes[m_model.NSED + i];
                    if (c.SEDDIA < 1.0)
                    {
                        MessageBox.Show("Grain Diameter must be greater than 1.0 for sediment class " + (i + 1).ToString(), "Sediment Transport");
                        return false;
                    }
                    if (c.TAUR < 1e-15)
                    {
                        // SEDDIA is scaled by 1e-6 before it reaches SedParams, so 200 becomes
                        // 2e-4. That call fills TAUR, TCSHIELDS and WSEDO, and the locals tcsn and
                        // dstn receive D* and u* and are then dropped.
                        SedParams(c.SEDDIA / 1000000, c.SSG, ref c.TAUR, ref c.TCSHIELDS, ref tcsn, ref dstn, ref c.WSEDO);
                        c.SDEN = 1 / (c.SSG * 1000000);
                    }
                    // TAUN always mirrors TAUR, whether TAUR was given or derived. An ISNDEQ value
                    // outside 0..5 falls back to 3.
                    c.TAUN = c.TAUR;
                    if (c.ISNDEQ < 0 || c.ISNDEQ > 5) c.ISNDEQ = 3;
                }
            }

            // A No answer to either confirmation aborts with false; Yes goes on to the remaining
            // checks.
            if (sedOrg.IBMECH == 0 && sedOrg.ISEDINT > 1 && MessageBox.Show("BWebs: It seems ISBEDINT in sediment.inp > 1 and IBMECH = 0, which means sediment is predicted to be hydrodynamically active or not at each time step. \nPlease use IBDMECH = 1 (sediment is predicted to be hydrodynamically active or not once every daily cycle).\n\nSWAN recommends to keep IBDMECH = 0 to compute the sediment bed exchange flux in the water column every time step using the layered bed model result obTained from the daily bed change module with IBDMECH = 1.\n\nWhen IBMECH = 0, the sediment bed exchange flux may contain instabibility at the interface between bed and water column.\n\nDo you want to continueConnect?", "") == DialogResult.No)
                return false;
            if ((sedOrg.IBMECH < 0 || sedOrg.IBMECH > 2) && sedOrg.IBMECH != 99 && MessageBox.Show("It seems IBMECH IN sediment.inp IS NOT SET TO 0, 1, OR 2.\n\nPlease set IBDMECH = 0 to have the sediment model determine on a time step by time step baseis each when bed is hydrodynamically active based on the current bed shear stress.\n\nUse IBMECH = 0 if possible.\n\nDo you want to continue connecting?", "") == DialogResult.No)
                return false;
            // A positive SEDVRDT at or below 1e-4 is reset to 0.
            if (sedOrg.SEDVRDT > 0 && sedOrg.SEDVRDT <= 0.0001)
            {
                MessageBox.Show("\r\nWarning! The sediment time step is automatically changed to 0.01 secs because\r\nof NDSTKQ > 0\r\n", "");
                sedOrg.SEDVRDT = 0;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the class bounds only when some bound is below its class's diameter. Bounds are
        /// set in log-diameter space, so each one is the geometric midpoint between neighbouring
        /// sorted diameters.
        /// </summary>
        public static void CheckClassMax(ref float[] classMax, List<SedimentClass> classes, int nsxd)
        {
            bool needsUpdate = false;
            for (int i = 0; i < nsxd; i++)
                if (classMax[i] < classes[i].SEDDIA)
                    needsUpdate = true;
            if (!needsUpdate)
                return;
            if (nsxd > 1)
            {
                var numArray = new float[nsxd];
                var numArray2 = new int[nsxd];
                for (int i = 0; i < nsxd; i++)
                {
                    numArray[i] = (float)Math.Log(classes[i].SEDDIA);
                    numArray2[i] = i;
                }
                // Exchange sort of the log diameters in ascending order, so positions in classMax
                // follow sorted diameter rather than the original class order.
                for (int i = 0; i < nsxd - 1; i++)
                    for (int j = i + 1; j < nsxd; j++)
                        if (numArray[j] < (double)numArray[i])
                        {
                            var num = numArray[i];
                            numArray[i] = numArray[j];
                            numArray[j] = num;
                            var num2 = numArray2[i];
                            numArray2[i] = numArray2[j];
                            numArray2[j] = num2;
                        }
                // The loop runs from the top down, so when two diameters are equal, classMax[i +
                // 1] is already set by the time it is copied. For diameters 100 and 400, the first
                // bound is exp((4.605 + 5.991) / 2) = 200 and the last is exp(5.991 + 0.693) =
                // 800, extending half the final log gap.
                for (int i = nsxd - 1; i >= 0; i--)
                {
                    if (i < nsxd - 1)
                    {
                        classMax[i] = (numArray[i] + numArray[i + 1]) / 2.0f;
                        if (Math.Abs(classMax[i] - (double)numArray[i]) < 1E-09)
                            classMax[i] = classMax[i + 1];
                    }
                    else
                        classMax[i] = numArray[i] + (numArray[i] - numArray[i - 1]) / 2f;
                }
                for (int i = 0; i < nsxd; i++)
                    classMax[i] = (float)Math.Exp(classMax[i]);
            }
            else
            {
                if (nsxd <= 0)
                    return;
                // With a single class, exp(2 ln d) equals d squared, so a diameter of 100 gives a
                // bound of 10000.
                classMax[0] = (float)Math.Exp(2 * Math.Log(classes[0].SEDDIA));
            }
        }
        
        /// <summary>
        /// Reads CLASSMAX1..CLASSMAXn with a default of 8.0, then lets CheckClassMax raise bounds
        /// that fall below the diameters. It needs ClassMax to be sized already, as well as
        /// SedimentBed for the BMPDPTH value.
        /// </summary>
        public void ReadIniFile(IniFile fi, string section)
        {
            string str = "CLASSMAX";
            for (int index = 0; index < m_model.NSXD; index++)
                ClassMax[index] = (float)fi.ReadFloat(section, str + (index + 1).ToString(), 8.0);
            CheckClassMax(ref ClassMax, Classes, m_model.NSXD);
            str = "CORE";
            CorePath = fi.ReadString(section, str, "");
            str = "BMPDPTH";
            m_model.SedimentBed.MinDepthApply = (float)fi.ReadFloat(section, str, 0.0);
        }

        /// <summary>
        /// AttachModel has to run first, because the readers below rely on the resized class list,
        /// IC and bed arrays.
        /// </summary>
        public override void ReadFromFiles(Model model,string strPath,IODiagnostic diag)
        {
            AttachModel(model);
            var sedZlj = this.m_model.SedZLJ;
            var sedIo = this.m_model.SedIO;
            if (IsSedZLJ)
            {
                // A ZLJ module is created when none exists and is stored on the model only after
                // it has read its files. Its bedload cutoff then relabels the classes as silt or
                // sand.
                sedZlj = sedZlj ?? new SedZLJModule(model);
                sedZlj.NSXD = model.NSXD;
                sedZlj.KB = model.KB;
                sedZlj.ResizeArray();
                sedZlj.ReadFromFiles(model,strPath,diag);
                SedimentModule.ResizeClasses(model, ref model.SedimentModule.Classes, model.NSED, model.NSND, sedZlj.Bedload_Cutoff);
                this.m_model.SedZLJ = sedZlj;
                SedimentBed sedimentBed = this.m_model.SedimentBed;
                // A bed map is read only when the bed requests one, and it goes into the map that
                // Initialize_BedMap has just prepared.
                if (sedimentBed.ISBEDMAP > 0)
                {
                    sedimentBed.Initialize_BedMap();
                    sedIo.ReadFromFileBedMap(strPath,"SEDBDMAP.OUT",ref sedimentBed.BedMap);
                }
            }
            else
                sedIo.ReadFromFiles(model,strPath,diag);
            
            // The presence of either bed input file sets the initial-condition flag to 1; when
            // neither is found, the flag is left unchanged.
            if (!string.IsNullOrEmpty(strPath))
            {
                if (File.Exists(Path.Combine(strPath, "SEDBD.INP")) ||
                    File.Exists(Path.Combine(strPath, "sedbd.bnr")))
                {
                    SetICFlag(1);
                }
            }

            // IC is resized here to the full NSXD by LC by KC so that both initial-condition
            // readers below can write into their class ranges.
            ArrayResize.Resize3D(ref IC, m_model.NSXD, m_model.Grid.LC, m_model.Grid.KC);

            if (m_model.NCSER[6] > 0)
                BCSeriesData.ReadFromFile(m_model.SDSER, DataSeriesType.Cohesive, m_model.Grid.KC, m_model.NSED, strPath, diag, model.NCSER[6]);
            // The stored count of cohesive boundary series is replaced by the number of series
            // actually present after reading.
            if (m_model.NCSER[6] != m_model.SDSER.Count)
            {
                m_model.NCSER[6] = m_model.SDSER.Count;
                Console.WriteLine("NCSER[6] is wrong and value is corrected to {0}", m_model.NCSER[6]);
            }
            
            if (m_model.IsCohesiveOn)
            {
                // Cohesive concentrations fill classes 0..NSED-1, and the non-cohesive read below
                // starts at offset NSED.
                ReadFromFileIC(strPath, "SEDIC.INP", ref IC, m_model.Grid.KC, 0, m_model.NSED, diag);
            }

            if (m_model.NCSER[7] > 0)
                BCSeriesData.ReadFromFile(m_model.SNSER, DataSeriesType.NonCohesive, m_model.Grid.KC, m_model.NSND, strPath, diag, model.NCSER[7]);
            if (m_model.NCSER[7] != m_model.SNSER.Count)
            {
                m_model.NCSER[7] = m_model.SNSER.Count;
                Console.WriteLine("NCSER[7] is wrong and value is corrected to {0}", m_model.NCSER[7]);
            }

            if (m_model.IsNoncohesiveOn)
            {
                ReadFromFileIC(strPath, "SNDIC.INP", ref IC, m_model.Grid.KC, m_model.NSED, m_model.NSND, diag);
            }

            // For ISEDINT values 0 and 2, SedSUS is opened, runs its uniform water-column
            // generation and is closed again, in that order.
            if (m_model.SedORG.ISEDINT==0 || m_model.SedORG.ISEDINT == 2)
            {
                m_model.SedSUS.Open();
                m_model.SedSUS.Generate_Uniform_WC();
                m_model.SedSUS.Close();
            }
        }

        /// <summary>
        /// Each value is left-aligned in eight characters with three decimals, so a bound of 200 is
        /// written as "200.000 ".
        /// </summary>
        public void WriteIniFile(StreamWriter fo)
        {
            string str = "ClassMax";
            for (int i = 0; i < m_model.NSXD; i++)
                fo.WriteLine(str + (i + 1).ToString() + "= " + "{0,-8:F3}", ClassMax[i]);
            str = "CORE  =";
            fo.WriteLine(str + " {0}", CorePath);
            fo.WriteLine("BMPDPTH={0,-8:F3}", m_model.SedimentBed.MinDepthApply);
        }
        
        public void WriteLevelBcGroup(StreamWriter fo, BoundaryType type, int iSW, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            foreach (BoundaryGroup bcGroupLevel in m_model.BcGroupLevel)
            {
                if (bcGroupLevel.Type == type)
                {
                    foreach (BcLevelCell cell in bcGroupLevel.Cells)
                    {
                        if (fileFormat == Constants.InputFormat.EEMS85)
                            fo.WriteLine("{0,5}{1,5}{2,5}{3,5}{4,2}", cell.IBBC, cell.JBBC, 0, 0, iSW);
                        else
                            fo.WriteLine("{0,5}{1,5}{2,5}{3,5}{4,2}", cell.IBBC, cell.JBBC, 0, 0, iSW);
                    }
                }
            }
        }
        
        /// <summary>
        /// Writes the bedload boundary file. Its count line adds the structure count NQCTL to the
        /// four open-boundary counts, and a structure line and one line per open-boundary cell
        /// follow. Any exception is reported through ShowReadWriteFileError rather than rethrown.
        /// </summary>
        public void Write_SEDBLBC_File(string strPath, string fileName, int prec, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            int num = 0;
            try
            {
                using (var fo = new StreamWriter(Path.Combine(strPath, fileName.ToLower())))
                {
                    if (fileFormat == Constants.InputFormat.EEMS85)
                    {
                        fo.WriteLine("C     EE85 Cd File header ");
                        fo.WriteLine("C");
                        fo.WriteLine("C");
                        fo.WriteLine("C");
                        fo.WriteLine("C");
                        fo.WriteLine("C");
                        fo.WriteLine("C");
                        fo.WriteLine("C");
                        fo.WriteLine("C");
                        fo.WriteLine("C");
                        fo.WriteLine("C");
                        fo.WriteLine("C");
                        fo.WriteLine("{0,8}", m_model.NQCTL + m_model.NPBS + m_model.NPBE + m_model.NPBW + m_model.NPBN);
                    }
                    else
                    {
                        // The field widths are derived from the version text: with a
                        // three-character version they are 23 and 4, so "SEDBLBC.INP" and the
                        // version together fill 27 characters.
                        fo.WriteLine("{0," + (26 - EFDC_Data.Version.ToString().Length).ToString() + "}{1," +
                                     (EFDC_Data.Version.ToString().Length + 1).ToString() + "}", "SEDBLBC.INP", EFDC_Data.Version);
                        fo.WriteLine("C  " + m_model.ProjectTitle);
                        fo.WriteLine("C ");
                        fo.WriteLine("C  Lower-Left Corner Diagonal Cell Coordinates ( Dmn I , Dmn J )");
                        fo.WriteLine("C  Upper-Right Corner Diagonal Cell Coordinates ( Dmn I , Dmn J )");
                        fo.WriteLine("C");
                        fo.WriteLine("C");
                        fo.WriteLine("C");
                        fo.WriteLine("C");
                        fo.WriteLine("C");
                        fo.WriteLine("C  BLMIN  BLMAX  CBLSED CBLSND  IBLTYP   Comment");
                        fo.WriteLine("C");
                        fo.WriteLine(" {0,5:D}", m_model.NQCTL + m_model.NPBS + m_model.NPBE + m_model.NPBW + m_model.NPBN);
                    }

                    // A model without structure cells skips only the structure lines. The
                    // level-boundary lines below are still written.
                    if (m_model.NQSIJ > 0)
                    foreach (BoundaryGroup item in m_model.BcGroupStruct)
                        foreach (BcStructCell item1 in item.Cells)
                        {
                            // Structure cells whose upstream cell is missing or inactive are
                            // skipped and get no line.
                            var cell = m_model.Grid.Cell(item1.IQCTLU, item1.JQCTLU);
                            if (cell == null || cell.IsActive == false) continue;

                            var ce = cell.East;
                            var cw = cell.West;
                            var cn = cell.North;
                            var cs = cell.South;

                            // Neighbours that belong to the same structure group are cleared, so
                            // only neighbours outside the group affect the flag.
                            foreach (BcStructCell item2 in item.Cells)
                            {
                                if (item2.ID == item1.ID) continue;
                                if (ce != null && ce.ID == m_model.Grid.Cell(item2.IQCTLU, item2.JQCTLU).ID) ce = null;
                                if (cw != null && cw.ID == m_model.Grid.Cell(item2.IQCTLU, item2.JQCTLU).ID) cw = null;
                                if (cn != null && cn.ID == m_model.Grid.Cell(item2.IQCTLU, item2.JQCTLU).ID) cn = null;
                                if (cs != null && cs.ID == m_model.Grid.Cell(item2.IQCTLU, item2.JQCTLU).ID) cs = null;
                            }


                            if (cell.Masks == 1) cw = null; // cell is South boundary
                            if (cell.Masks == 2) cs = null; // cell is West boundary
                            if (ce != null && ce.Masks == 1) ce = null; // cell east is South boundary
                            if (cw != null && cw.Masks == 1) cw = null; // cell west is South boundary
                            if (cn != null && cn.Masks == 2) cn = null; // cell north is West boundary
                            if (cs != null && cs.Masks == 2) cs = null; // cell south is West boundary

                            // The flag is 1 when only an east or west neighbour is left and 2
                            // otherwise, which includes the case where all four are cleared.
                            if ((ce != null || cw != null) && (cs == null && cn == null))
                                num = 1;
                            else
                                num = 2;

                            fo.WriteLine(" {0,5:D}{1,5:D}{2,5:D}{3,5:D}  {4,-8:F3}  {0,5:D}{1,5:D}{2,5:D}{3,5:D}{4,5:D}", item1.IQCTLU, item1.JQCTLU, item1.IQCTLD, item1.JQCTLD, num);
                        }

                    // North and south boundaries get flag 2, east gets 1, and west gets 1.
                    num = 2;
                    if (m_model.NPBS > 0) WriteLevelBcGroup(fo, BoundaryType.South, num, fileFormat);
                    if (m_model.NPBN > 0) WriteLevelBcGroup(fo, BoundaryType.North, num, fileFormat);
                    num = 1;
                    if (m_model.NPBE > 0) WriteLevelBcGroup(fo, BoundaryType.East, num, fileFormat);
                    num = 1;
                    if (m_model.NPBW > 0) WriteLevelBcGroup(fo, BoundaryType.West, num, fileFormat);
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }

        /// <summary>
        /// Builds a numeric format from prec zeros for placeholder 8, with placeholders 6 and 7 as
        /// five-character left-aligned fields, and passes it with the class range n0..n1 to
        /// WriteToFileIC.
        /// </summary>
        public void WriteSedIC_WC(string strPath, string fileName, float[][][] IC, int n0, int n1, int prec, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            string s1 = new string('0', prec) + "E ";
            string fs = "{6,-5}{7,-5}{8:" + s1 + "}";
            WriteToFileIC(strPath, IC, n0, n1, fileName, fs, fileFormat);
        }
        
        /// <summary>
        /// Writes bed values for classes n1..n2-1 from IC[class][cell][layer], taking KB layer
        /// values per active cell. The sedbd.bnr name selects the SEDBD.OUT and NonBinary labels;
        /// every other name uses WCMASFINAL.OUT and Binary.
        /// </summary>
        public void WriteSedIC_Bed(string strPath, string fileName, float[][][] IC, int n1, int n2, int prec, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            int LC = m_model.Grid.LC;
            int KB = m_model.KB;

            try
            {
                string cid="", cp="";
                if (fileName == "sedbd.bnr")
                {
                    cid = "SEDBD.OUT";
                    cp = "NonBinary";
                }
                else
                {
                    cid = "WCMASFINAL.OUT";
                    cp = "Binary";
                }

                using (var fo = new StreamWriter(Path.Combine(strPath, fileName.ToLower())))
                {
                    string s1 = new string('0', prec) + "E ";
                    string fs = "{0:" + s1 + "}";
                    for (int i = n1; i < n2; i++)
                    {
                        // The EEMS85 layout repeats the full header before every class, while the
                        // other layout writes the header once and then a per-class line carrying
                        // the one-based class number and the binary label.
                        if (fileFormat == Constants.InputFormat.EEMS85)
                        {
                            fo.WriteLine("{0,-14}{1,8}", fileName, EFDC_Data.Version);
                            fo.WriteLine("C     " + m_model.ProjectTitle);
                            fo.WriteLine("C");
                            fo.WriteLine("C");
                            fo.WriteLine("C  {0}", cid);
                            fo.WriteLine("C");
                            fo.WriteLine("C");
                            fo.WriteLine("C");

                            fo.WriteLine("{0,-5}{1,7}{2,7}", 1, 1, KB);
                        }
                        else
                        {
                            if (i == n1)
                            {
                                fo.WriteLine("{0,-20}{1,10}", fileName, EFDC_Data.Version);
                                fo.WriteLine("C  " + m_model.ProjectTitle);
                                fo.WriteLine("C SEDIMENT CONCENTRATION INITIAL CONDITION (KG/M3) AT EFDC WATER CELLS");

                                fo.WriteLine("C  {0}", cid);
                                fo.WriteLine("C  {0}", cid);
                                fo.WriteLine("C  {0}", cid);
                                fo.WriteLine("C  {0}", cid);
                                fo.WriteLine("C");
                                fo.WriteLine("C");
                                fo.WriteLine("C");
                            }

                            fo.WriteLine("C");
                            fo.WriteLine("{0,-5}{1,7}{2,7}" + "{3,6}{4,-12}", 1, 1, KB, i + 1, cp);
                        }
                        // Grid cells are fetched with one-based ids, and inactive cells write
                        // nothing. Each line holds the cell label, column and row, followed by the
                        // layer values.
                        for (int cell_id = 0; cell_id < LC; cell_id++)
                        {
                            var c = m_model.Grid.Cell(cell_id + 1);
                            if (c.IsActive == false) continue;
                            fo.Write("{0,-5}{1,7}{2,7}", cell_id + 2, c.Col, c.Row);
                            for (var kc = 0; kc < KB; kc++) fo.Write(fs, IC[i][cell_id][kc]);
                            fo.WriteLine();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonLib.ShowReadWriteFileError(fileName, ex, false);
            }
        }

        /// <summary>
        /// Writes every sediment input file, choosing the ZLJ or the original bed files.
        /// Water-column initial conditions are written under ISTRAN[6] and ISTRAN[7], and the
        /// bedload boundary and bed-map files are written when those options are active.
        /// </summary>
        public override void WriteToFiles(Model model,string strPath,IODiagnostic diag,Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            SedimentBed sedimentBed = m_model.SedimentBed;
            var sedZlj = m_model.SedZLJ;
            var sedIo = m_model.SedIO;
            string fileName = "";
            if (IsSedZLJ)
            {
                sedZlj.WriteToFiles(strPath);
                if (sedimentBed.NSEDFLUME == 3)
                {
                    // When NSEDFLUME is 3, ISEDBINT is set to 1 before SedIO writes its files, so
                    // the written settings point at the sedbd.bnr bed file written next.
                    m_model.SedORG.ISEDBINT = 1;
                    sedIo.WriteToFiles(m_model,strPath,diag,fileFormat);
                    WriteSedIC_Bed(strPath, "sedbd.bnr", FractionIC, 0, m_model.NSED, m_prec, fileFormat);
                }
                
            }
            else
            {
                sedIo.WriteToFiles(m_model,strPath,diag,fileFormat);
                if (m_model.NSED > 0 && m_model.IsCohesiveOn)
                {
                    // Cohesive bed fractions cover classes 0..NSED-1 and non-cohesive ones cover
                    // NSED..NSXD-1, each in its own file.
                    WriteSedIC_Bed(strPath, "SEDBDINIT.INP", FractionIC, 0, m_model.NSED, m_prec, fileFormat);
                }
                if (m_model.NSND > 0 && m_model.IsNoncohesiveOn)
                {
                    WriteSedIC_Bed(strPath, "SNDBDINIT.INP", FractionIC, m_model.NSED, m_model.NSXD, m_prec, fileFormat);
                }
            }

            if (m_model.ISTRAN[6]>0)
            {
                WriteSedIC_WC(strPath, "SEDIC.INP", IC, 0, m_model.NSED, m_prec, fileFormat);
            }

            if (m_model.ISTRAN[7] > 0)
            {
                WriteSedIC_WC(strPath, "SNDIC.INP", IC, m_model.NSED, m_model.NSXD, m_prec, fileFormat);
            }

            fileName = "SEDBLBC.INP";
            // The bedload boundary file is written when the last non-cohesive class has bedload
            // on, or when ZLJ runs with NCALC_BL above 1.
            if ((m_model.IsNoncohesiveOn && Classes[m_model.NSXD - 1].IBEDLD > 0) || (m_model.IsSedimentOn && m_model.NSED > 0 && IsSedZLJ && sedZlj.NCALC_BL > 1))
            {
                Write_SEDBLBC_File(strPath, fileName, m_prec, fileFormat);
            }

            if (sedimentBed.ISBEDMAP > 0)
            {
                string fo = Path.Combine(strPath,"SEDBDMAP.OUT".ToLower());
                sedIo.WriteToFileBedMap(fo);
            }
        }

        /// <summary>
        /// Works in SI units with d in metres. g1 is the submerged gravity (s - 1)g, and
        /// critialStress is a kinematic stress g1·d·θc, so u* is its square root. If D* is zero,
        /// criticalShields keeps the value passed in.
        /// </summary>
        public void SedParams(double d, double ssg, ref double critialStress, ref double criticalShields, ref double dStar, ref double uStar, ref double velSettling, double waterVisc = 0)
        {
            if (waterVisc <= 0)
                waterVisc = 0.000001; // kinematic viscosity of freshwater at 20 C
            double g1 = (ssg - 1) * 9.8071; //EE8 is 9.8071; EE7 was 9.8
            double g2 = g1 / (waterVisc * waterVisc);
            // Raising to 0.333333 takes the cube root, so D* = d·(g1 / ν²)^(1/3). For d = 2e-4 and
            // s = 2.65 this gives g1 = 16.18 and D* ≈ 5.06.
            dStar = d * Math.Pow(g2, 0.333333);
            double gd = g1 * d;
            double sqrtGd = Math.Sqrt(gd);
            double ws = sqrtGd * d / waterVisc;
            if (dStar != 0) criticalShields = ShieldsCritical(dStar);

            critialStress = gd * criticalShields;
            uStar = Math.Sqrt(critialStress);

            // Below 0.1 mm the settling speed follows the Stokes form g1·d² / (18ν).
            if (d < 1.0E-4)
            {
                velSettling = sqrtGd * ws / 18.0;
                return;
            }

            // Between 0.1 and 1 mm the speed is 10ν/d·(sqrt(1 + 0.01·g1·d³/ν²) - 1). For d = 2e-4
            // this gives ws ≈ 11.38 and about 0.026 m/s.
            if (d >= 1.0E-4 && d < 1.0E-3)
            {
                g2 = Math.Sqrt(1 + 0.01 * ws * ws) - 1;
                velSettling = 10.0 * sqrtGd * g2 / ws;
                return;
            }

            // Grains of 1 mm and above settle at 1.1·sqrt(g1·d).
            velSettling = 1.1 * sqrtGd;
        }

        /// <summary>
        /// Piecewise critical Shields number over D*, with breaks at 4, 10, 20 and 150. For
        /// example, D* = 5.06 falls in the second range and gives 0.14·5.06^-0.64 ≈ 0.050, and any
        /// D* above 150 gives 0.055.
        /// </summary>
        public static double ShieldsCritical(double DStar)
        {
            // A D* of zero would divide by zero here, which is why SedParams calls this only when
            // D* is nonzero.
            if (DStar <= 4.0)
                return 0.24 / DStar;
            if (DStar <= 10.0)
                return 0.14 * Math.Pow(DStar, -0.64);
            if (DStar <= 20.0)
                return 0.04 * Math.Pow(DStar, -0.1);
            if (DStar <= 150.0)
                return 0.013 * Math.Pow(DStar, 0.29);
            return 0.055;
        }
    }
}
