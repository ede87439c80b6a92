/*
 * Reads a set of vertical profiles from a text file and spreads them horizontally. Selected
 * profiles are resampled onto model layers, and values at any point and layer are then
 * interpolated across those profiles. Calls are expected in the order ClearUses, AddUses for each
 * profile in use, PrepareUses, then Interpolate. m_uses holds the resampled profiles. PrepareUses
 * turns them into coordinate arrays plus one value array per layer, and Interpolate hands these to
 * Interpolation2D.Interpolate_XYZ.
 */
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace EVRALIX.EE
{
    public class VerticalProfileData
    {
        protected string Name;                          // Header line of the file
        protected List<VerticalProfile> m_profiles;     // all profiles
        protected List<VerticalProfile> m_uses;         // profiles to interpolate values
        protected double[] m_X;                         // Profile X
        protected double[] m_Y;                         // Profile Y
        protected float[][] m_Values;                   // kth value

        public List<VerticalProfile> Profiles
        {
            set { m_profiles = value; }
            get { return m_profiles; }
        }
        public int Count
        {
            get { return m_profiles.Count; }
        }

        public VerticalProfileData()
        {
            m_profiles = new List<VerticalProfile>();
            m_uses = new List<VerticalProfile>();
        }

        public void ClearUses()
        {
            m_uses.Clear();
        }
        /// <summary>
        /// prof itself is resampled in place, and then a separate object built by GetSetting is
        /// stored. Each Interpolate call assigns a new Layers array, so resampling the same prof
        /// later for another cell leaves stored entries untouched. cell.KL limits filling to that
        /// cell's active layers.
        /// </summary>
        public void AddUses(VerticalProfile prof, EFDC.Grid grid, EFDC.Cell cell, int KC)
        {
            prof.Interpolate(grid, cell.Depth, cell.ID - 1, KC, cell.KL);
            VerticalProfile o = new VerticalProfile();
            o.GetSetting(prof);
            m_uses.Add(o);
        }
        /// <summary>
        /// This overload resamples over all grid.KC layers by passing 1 as the bottom layer, using
        /// the L and depth given by the caller.
        /// </summary>
        public void AddUses(VerticalProfile prof, EFDC.Grid grid, int L, float depth )
        {
            prof.Interpolate(grid, depth, L, grid.KC, 1 );
            VerticalProfile o = new VerticalProfile();
            o.GetSetting(prof);
            m_uses.Add(o);
        }

        public void PrepareUses()
        {
            // With no uses, the earlier m_X, m_Y and m_Values are kept as they were, so
            // Interpolate keeps returning results from them.
            int cnt = m_uses.Count;
            if (cnt == 0) return;
            // The layer count comes from the first use, so every use must have been resampled with
            // the same KC.
            int n = m_uses[0].Layers.Length;
            
            m_X = new double[cnt];
            m_Y = new double[cnt];
            // Values are transposed to one array per layer, where m_Values[k][i] is layer k of use
            // i and matches m_X[i] and m_Y[i].
            m_Values = new float[n][];
            for (int k = 0; k < n; k++)
            {
                m_Values[k] = new float[cnt];
                for(int i = 0; i < cnt;i++) m_Values[k][i] = m_uses[i].Layers[k];
            }

            for (int i = 0; i < cnt; i++)
            {
                m_X[i] = m_uses[i].X;
                m_Y[i] = m_uses[i].Y;
            }
        }
        public float Interpolate(double x, double y, int k, double power, int neighbors)
        {
            // Before PrepareUses has built anything the result is NaN; power and neighbors pass
            // straight through to the 2D interpolation.
            if (m_Values == null) return float.NaN;
            else return Interpolation2D.Interpolate_XYZ(x, y, m_X, m_Y, m_Values[k],float.NaN, power, neighbors);
        }

        /// <summary>
        /// The file starts with a header line kept in Name. Each profile then has a name line, a
        /// line with X, Y, the point count and an optional layout flag, and numeric lines holding
        /// its depth and value numbers.
        /// </summary>
        public void ReadFromFile(string fileName)
        {
            if (!File.Exists(fileName)) return;
            string[] pars;
            string line = "";
            try
            {
                float val;
                // FileShare.ReadWrite lets the file be read while another process still has it
                // open for writing.
                using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    Name = sr.ReadLine();
                    while (!sr.EndOfStream)
                    {
                        line = sr.ReadLine();
                        VerticalProfile prof = new VerticalProfile();
                        prof.Name = line;

                        line = sr.ReadLine();
                        pars = Regex.Split(line.Trim(), @"\s+");
                        // A coordinate line with fewer than three fields still adds the profile,
                        // but with no Depth or Value arrays.
                        if (pars.Length > 2)
                        {
                            prof.X = Utilities.ParseFlt(pars[0],prof.X);
                            prof.Y = Utilities.ParseFlt(pars[1], prof.Y);
                            int count = Utilities.ParseInt(pars[2], 0);
                            int column = 0;
                            // A fourth field that is missing or not an integer leaves the layout
                            // flag at 0.
                            if (pars.Length > 3)
                                int.TryParse(pars[3], out column);

                            prof.Count = count;
                            prof.Depth = new float[count];
                            prof.Value = new float[count];
                            List<float> values = new List<float>();

                            bool isNormalLine = false;
                            // Numbers are collected line by line until 2*count are in hand or a
                            // line holds a non-numeric token; numbers before that token on the
                            // same line are still kept.
                            while (values.Count < 2 * count && !isNormalLine)
                            {
                                line = sr.ReadLine();
                                pars = Regex.Split(line.Trim(), @"\s+");
                                for (int j = 0; j < pars.Length; j++)
                                {
                                    if (float.TryParse(pars[j], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out val)) 
                                        values.Add(val);
                                    else
                                    {
                                        isNormalLine = true;
                                        break;
                                    }
                                }
                            } 

                            // When fewer than 2*count numbers were found, Depth and Value stay
                            // zero-filled arrays of length count.
                            if (values.Count >= 2*count)
                            {
                                // Layout flag 0 means all depths come first, then all values: for
                                // count=3, the numbers 1 2 3 10 20 30 give depths 1, 2, 3 with
                                // values 10, 20, 30. Any other flag means depth-value pairs, so 1
                                // 10 2 20 3 30 gives the same profile.
                                if (column == 0)
                                {
                                    for (int i = 0; i < prof.Count; i++)
                                    {
                                        prof.Depth[i] = values[i];
                                        prof.Value[i] = values[i + count];
                                    }
                                }
                                else
                                {
                                    for (int i = 0; i < prof.Count; i++)
                                    {
                                        prof.Depth[i] = values[2*i];
                                        prof.Value[i] = values[2*i+1];
                                    }
                                }
                                
                            }
                        }
                        m_profiles.Add(prof);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A read or parse failure is reported here, including a file that ends partway
                // through a profile so that ReadLine returns null. Profiles added before the
                // failure stay in m_profiles.
                CommonLib.ShowReadWriteFileError(fileName, ex, true);
            }
        }
    }
}
