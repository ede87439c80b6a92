/*
 * Builds a core record from a whitespace-delimited text stream: a located point (X, Y, Z from the
 * base class) with a list of layer samples. ReadFromFile parses a header line, then for each layer
 * a property line and, unless a shared sample list supplies the grading, lines of diameters and
 * passing values. Each layer gets a level, a porosity, a bulk density and a D50 from its grading
 * sorted by diameter. The core's D50 is copied from one layer: the highest-level layer after
 * ReadFromFile, the lowest-level layer after ComputeD50. Equality and hashing use the ID alone.
 */
using System;
using System.Data;
using System.Linq;
using Newtonsoft.Json;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace EVRALIX
{
    [Serializable]
    public class BedCore : Point3D
    {
        public int ID;
        public String Name;
        public bool ShowID;
        /// <summary>
        /// Count below reads m_layers.Count directly, not this field.
        /// </summary>
        protected int m_count;
        protected List<BedSample> m_layers;
        /// <summary>
        /// Set by ReadFromFile or ComputeD50 from a single layer, or directly through the D50
        /// property; it is not recomputed when Layers changes.
        /// </summary>
        protected float m_D50;
        //-----IASMPM------
        public float[,] Fractions;

        public float D50
        {
            get { return m_D50; }
            set { m_D50 = value; }
        }

        public int Count
        {
            get { return m_layers.Count; }
        }

        /// <summary>
        /// Sums every layer's thickness on each read. For example, layers of 0.5, 0.1 and 1.2 give
        /// 1.8. An empty list gives 0.
        /// </summary>
        public float TotalThickness
        {
            get
            {
                float result = 0f;
                for (int i = 0; i < m_layers.Count; i++)
                {
                    result += m_layers[i].Thickness;
                }

                return result;
            }
        }

        /// <summary>
        /// The setter replaces the list reference, so Count, TotalThickness and the readers then
        /// work on the new list.
        /// </summary>
        public List<BedSample> Layers
        {
            get { return m_layers; }
            set { m_layers = value; }
        }

        /// <summary>
        /// ShowID starts true, so ToString returns the name, for example "Core 5" for id 5, until
        /// ShowID is cleared.
        /// </summary>
        public BedCore(int id)
        {
            ShowID = true;
            m_layers = new List<BedSample>();
            ID = id;
            Name = string.Format("Core {0}", id);
        }

        /// <summary>
        /// Leaves m_D50 unchanged on a null or empty list. Otherwise it takes the layer with the
        /// smallest Level, writes GrainSize(50) into that layer's D50 and copies it to the core.
        /// </summary>
        public void ComputeD50()
        {
            if (m_layers == null || m_layers.Count == 0)
            {
                return;
            }

            BedSample l = m_layers.OrderBy(x => x.Level).First();
            l.D50 = l.GrainSize(50);
            m_D50 = l.D50;
        }

        /// <summary>
        /// Reads the same header and layer layout as ReadFromFile's inline-grading path, but every
        /// layer keeps Level equal to Z and nGSMax is increased once per layer that has at least
        /// four fields. It has no checks for end of stream, no sorting and no D50 step.
        /// </summary>
        public void ReadFromFile_bak(StreamReader fi, ref int nGSMax)
        {
            String s = fi.ReadLine().Trim();
            string[] parts = Regex.Split(s, @"\s+");
            int nLayers;
            if (parts.Length >= 4)
            {
                //   X     Y     ZB    LAYERN  CNAME(25 char)
                X = Utilities.ParseDbl(parts[0]);
                Y = Utilities.ParseDbl(parts[1]);
                Z = Utilities.ParseDbl(parts[2]);
                // Fields after the fourth are joined with no separator, so a name written as "Core
                // A" is stored as "CoreA".
                Name = string.Join("", parts.Skip(4));
                nLayers = Utilities.ParseInt(parts[3]);
                float level = (float)Z;
                for (int k = 0; k < nLayers; k++)
                {

                    BedSample bd = new BedSample(k + 1);
                    bd.Level = level;
                    // DTSED, POROS, SG, (NGS(L,I),I=1,NSED+NSAND)

                    //WRITE(2,3009)((SMD50(NGS(I)),NGS(I)),I=NGSMIN,NGSMAX)
                    // 3009   FORMAT(10X,5(10X,F5.3,' D50=',I3))
                    s = fi.ReadLine().Trim();
                    parts = Regex.Split(s, @"\s+");
                    if (parts.Length >= 4)
                    {
                        nGSMax++;
                        bd.BulkDen = nGSMax;
                        bd.Thickness = Utilities.ParseFlt(parts[0], bd.Thickness);
                        if (bd.Thickness <= 0)
                        {
                            bd.Thickness = 0.1f;
                        }

                        bd.Porosity = Utilities.ParseFlt(parts[1], bd.Porosity);
                        if (bd.Porosity > 1)
                        {
                            // converted from units to porosity 
                            bd.Porosity /= 100;
                        }
                        bd.SpecGrav = Utilities.ParseFlt(parts[2], bd.SpecGrav);
                        // The bulk density formula below weights 1.0e6 for the pore part against
                        // 1.0e6 times the specific gravity for the solid part, then divides by
                        // 1000. For example, porosity 0.4 and SG 2.65 give (0.4e6 + 0.6 × 2.65e6)
                        // / 1000 = 1990.
                        float x = 1.0e6f * bd.SpecGrav;
                        bd.BulkDen = (bd.Porosity * 1.0e6f + (1.0f - bd.Porosity) * x) / 1000;
                        int nDiameters = Utilities.ParseInt(parts[3]);
                        int z;
                        // z advances only inside the inner loop, so the diameters may run over
                        // several lines. For example, 7 diameters written 5 per line need two
                        // lines.
                        for (z = 0; z < nDiameters; )
                        {
                            // Diameters
                            s = fi.ReadLine().Trim();
                            parts = Regex.Split(s, @"\s+");
                            for (int i = 0; i < parts.Length && z < nDiameters; i++, z++)
                            {
                                SamplePoint p = new SamplePoint();

                                p.Diameter = Utilities.ParseFlt(parts[i], p.Diameter);
                                bd.Data.Add(p);
                            }
                        }
                        z = 0;
                        while (z < nDiameters)
                        {
                            //Passing
                            s = fi.ReadLine().Trim();
                            parts = Regex.Split(s, @"\s+");
                            for (int i = 0; i < parts.Length && z < nDiameters; z++, i++)
                            {
                                SamplePoint p = bd.Data[z];

                                p.Passing = Utilities.ParseFlt(parts[i], p.Passing);
                            }
                        }
                    }

                    m_layers.Add(bd);
                }
            }
        }

        /// <summary>
        /// Appends layers to m_layers without clearing it. A null or empty line at any point
        /// returns at once: the layers already added stay, the current layer is dropped and m_D50
        /// is left unchanged. A positive OverridePor replaces every layer's porosity from the file.
        /// When lstSample is given, the fourth field on a layer line is a one-based index into it
        /// rather than a diameter count.
        /// </summary>
        public void ReadFromFile(StreamReader fi, List<BedSample> lstSample, float OverridePor = 0.0f)
        {
            String s = fi.ReadLine();
            if (string.IsNullOrEmpty(s))
            {
                return;
            }
            string[] parts = Regex.Split(s.Trim(), @"\s+");
            // These track which layer index has the greatest starting level, so the core's D50 can
            // be taken from it after the loop.
            float maxLevel = System.Single.MinValue;
            int imaxLevel = -1;
            float x;
            int nLayers;
            try
            {
                if (parts.Length >= 4)
                {
                    //   X     Y     ZB    LAYERN  CNAME(25 char)
                    X = Utilities.ParseDbl(parts[0]);
                    Y = Utilities.ParseDbl(parts[1]);
                    Z = Utilities.ParseDbl(parts[2]);
                    Name = string.Join("", parts.Skip(4));
                    nLayers = Utilities.ParseInt(parts[3]);
                    // Each layer's Level is its bottom: Z plus the thicknesses of the layers read
                    // before it. With Z = 10 and thicknesses 0.5 and 0.3, the levels are 10 and
                    // 10.5.
                    float level = (float)Z;
                    for (int k = 0; k < nLayers; k++)
                    {

                        BedSample bd = new BedSample(k + 1);
                        bd.Level = level;

                        // The comparison runs before level is raised by this layer's thickness.
                        // Thickness is forced positive, so levels only grow and imaxLevel ends on
                        // the last layer read.
                        if (maxLevel < level)
                        {
                            maxLevel = level;
                            imaxLevel = k;
                        }

                        s = fi.ReadLine();
                        if (string.IsNullOrEmpty(s))
                        {
                            return;
                        }

                        // DTSED, POROS, SG, (NGS(L,I),I=1,NSED+NSAND)

                        //WRITE(2,3009)((SMD50(NGS(I)),NGS(I)),I=NGSMIN,NGSMAX)
                        // 3009   FORMAT(10X,5(10X,F5.3,' D50=',I3))
                        parts = Regex.Split(s.Trim(), @"\s+");
                        if (parts.Length >= 4)
                        {
                            bd.Thickness = Utilities.ParseFlt(parts[0], bd.Thickness);
                            // A zero, negative or unparsed thickness becomes 0.1, which keeps the
                            // level moving upward.
                            if (bd.Thickness <= 0)
                            {
                                bd.Thickness = 0.1f;
                            }
                            level += bd.Thickness;

                            if (OverridePor > 0)
                            {
                                bd.Porosity = OverridePor;
                            }
                            else
                            {
                                bd.Porosity = Utilities.ParseFlt(parts[1], bd.Porosity);
                            }
                            // A value above 1 is treated as a percentage, so 35 becomes 0.35. This
                            // also applies to OverridePor.
                            if (bd.Porosity > 1)
                            {
                                // converted from units to porosity 
                                bd.Porosity /= 100;
                            }
                            bd.SpecGrav = Utilities.ParseFlt(parts[2], bd.SpecGrav);
                            x = 1.0e6f * bd.SpecGrav;
                            bd.BulkDen = (bd.Porosity * 1.0e6f + (1.0f - bd.Porosity) * x) / 1000;
                            //WRITE(2,3001)(IGETBCNM(NGS(I)),I=NGSMIN,NGSMAX)
                            // 3001 FORMAT(1X,F8.3,F8.1,F7.4,5(5X,A5))
                            if (lstSample != null)
                            {
                                // For example, a value of 2 selects lstSample[1]. An index outside
                                // the list leaves the layer with no grading points.
                                int j = Utilities.ParseInt(parts[3]);
                                j--;
                                if (j >= 0 && j < lstSample.Count)
                                {
                                    for (int i = 0; i < lstSample[j].Data.Count; i++)
                                    {
                                        // New points are made so that later sorting or edits on
                                        // this layer do not share objects with the sample list.
                                        SamplePoint sp = new SamplePoint();
                                        sp.Diameter = lstSample[j].Data[i].Diameter;
                                        sp.Passing = lstSample[j].Data[i].Passing;
                                        bd.Data.Add(sp);
                                    }
                                }
                            }
                            else
                            {
                                int z;
                                int nDiameters = Utilities.ParseInt(parts[3]);
                                for (z = 0; z < nDiameters; )
                                {
                                    // Diameters
                                    s = fi.ReadLine();
                                    if (string.IsNullOrEmpty(s))
                                    {
                                        return;
                                    }
                                    parts = Regex.Split(s.Trim(), @"\s+");
                                    for (int i = 0; i < parts.Length && z < nDiameters; i++, z++)
                                    {
                                        SamplePoint p = new SamplePoint();

                                        p.Diameter = Utilities.ParseFlt(parts[i], p.Diameter);
                                        bd.Data.Add(p);
                                    }
                                }
                                z = 0;
                                while (z < nDiameters)
                                {
                                    //Passing
                                    s = fi.ReadLine();
                                    if (string.IsNullOrEmpty(s))
                                    {
                                        return;
                                    }
                                    parts = Regex.Split(s.Trim(), @"\s+");
                                    for (int i = 0; i < parts.Length && z < nDiameters; z++, i++)
                                    {
                                        // Relies on the diameter pass having added exactly
                                        // nDiameters points in order, so index z pairs each
                                        // passing value with its diameter.
                                        SamplePoint p = bd.Data[z];

                                        p.Passing = Utilities.ParseFlt(parts[i], p.Passing);
                                    }
                                }
                            }
                        }
                        // Runs even when the property line had fewer than four fields, in which
                        // case Data keeps whatever the new BedSample holds.
                        bd.Data = bd.Data.OrderBy(pt => pt.Diameter).ToList();
                        bd.D50 = bd.GrainSize(50);

                        m_layers.Add(bd);
                    }

                    // If the header gave zero layers, imaxLevel stays -1 and the core's D50 keeps
                    // its previous value.
                    if (imaxLevel >= 0)
                    {
                        m_D50 = m_layers[imaxLevel].D50;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any parse or index exception ends the read with a message box. Layers added
                // before the failure remain in the list.
                MessageBox.Show(ex.Message);
            }
        }

        public override bool Equals(object obj)
        {
            // Any object that is a BedCore, including a derived type, compares equal when the IDs
            // match, whatever its name, position or layers.
            if (obj == null || !(obj is BedCore))
                return false;
            return this.ID.Equals((obj as BedCore).ID);
        }

        public override int GetHashCode()
        {
            // Matches Equals, so cores used as dictionary or set keys are grouped by ID only.
            return this.ID.GetHashCode();
        }

        public override string ToString()
        {
            // With ShowID cleared, the text shows the core's stored D50 instead of the name, for
            // example "D50=0.25".
            if (ShowID == false)
            {
                return String.Format("D50={0}", m_D50);
            }

            return Name;
        }
    }
}
