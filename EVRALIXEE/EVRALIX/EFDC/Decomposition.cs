/*
 * Holds a rectangular split of the grid into NH column bands and NV row bands, along with a flags
 * list; Widths and Heights give the cell count of each band. The counts and lists can be read and
 * written as comma strings, as JSON, or as a fixed-layout text input file. Transpose and the two
 * rotations build a new object with swapped lists and pass it to the grid's UpdateDecomp, leaving
 * this object unchanged. FlipI and FlipJ reverse this object's lists in place without telling the
 * grid. NH and NV are stored apart from the lists and are recomputed only by the string setters,
 * so IsValid is the way to check that they agree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    public class Decomposition
    {
        protected Grid m_grid;
        /// <summary>
        /// Cached total used by TotalCuts. Zero means it has not been computed yet.
        /// </summary>
        protected int m_N;

        private int m_NH;
        private int m_NV;
        private int m_ND;
        private List<int> m_widths;
        private List<int> m_heights;
        private List<int> m_flags;

        public int NH
        {
            get { return m_NH; }
            set { m_NH = value; }
        }

        public int NV
        {
            get { return m_NV; }
            set { m_NV = value; }
        }

        public int ND
        {
            get { return m_ND; }
            set { m_ND = value; }
        }

        public List<int> Widths
        {
            get { return m_widths; }
            set { m_widths = value; }
        }

        public List<int> Heights
        {
            get { return m_heights; }
            set { m_heights = value; }
        }

        public List<int> Flags
        {
            get { return m_flags; }
            set { m_flags = value; }
        }

        // Constructor
        public Decomposition(Grid grid)
        {
            m_grid = grid;
            m_NH = 1;
            m_NV = 1;
            m_ND = 1;
            m_widths = new List<int>();
            m_heights = new List<int>();
            m_flags = new List<int>();
        }

        /// <summary>
        /// Resets to a single piece covering the whole grid: widths [IC], heights [JC], flags [1],
        /// and all counts set to 1.
        /// </summary>
        public void Init()
        {
            m_NH = 1;
            m_NV = 1;
            m_ND = 1;
            if (m_widths != null) m_widths.Clear();
            if (m_heights != null) m_heights.Clear();
            m_flags.Clear();
            if (m_widths != null) m_widths.Add(m_grid.IC);
            if (m_heights != null) m_heights.Add(m_grid.JC);
            m_flags.Add(1);
        }

        /// <summary>
        /// The first read while the cache is zero computes NH * NV; for example, NH = 3 and NV = 2
        /// give 6. Later changes to NH or NV do not update the cached value unless it is set back
        /// to 0.
        /// </summary>
        public int TotalCuts
        {
            get
            {
                if (m_N == 0)
                {
                    m_N = m_NH * m_NV;
                }
                return m_N;
            }
            set { m_N = value; }
        }

        public string WidthList
        {
            get { return ListToString(m_widths); }
            set
            {
                m_widths = StringToList(value);
                // Tokens that fail to parse are dropped, and NH follows the parsed count. For
                // example, "10, x, 20" gives [10, 20] and NH = 2. An empty string gives a null
                // list and NH = 1.
                m_NH = (m_widths != null) ? m_widths.Count : 1;
            }
        }

        public string HeightList
        {
            get { return ListToString(m_heights); }
            set
            {
                m_heights = StringToList(value);
                // Works the same way as WidthList, but sets the row bands and NV.
                m_NV = (m_heights != null) ? m_heights.Count : 1;
            }
        }

        public string FlagList
        {
            get { return ListToString(m_flags); }
            set
            {
                m_flags = StringToList(value) ?? new List<int>();
                // ND counts only positive flags; for "1,0,1" it is 2. An empty string gives an
                // empty list and ND = 0.
                m_ND = m_flags.Where((v) => v > 0).Count<int>();
            }
        }

        private string ListToString(List<int> list)
        {
            if (list == null || list.Count == 0) return "";
            var n = list.Count;
            var strs = new string[n];
            for (var i = 0; i < n; i++)
            {
                strs[i] = list[i].ToString();
            }
            return string.Join(",", strs);
        }

        /// <summary>
        /// Returns null for a null or empty string. Otherwise it returns the tokens that parse as
        /// integers, trimmed of spaces. A string made only of bad tokens gives an empty list, not
        /// null.
        /// </summary>
        private List<int> StringToList(string s)
        {
            if (string.IsNullOrEmpty(s)) return null;
            var list = new List<int>();
            var strs = s.Split(',');
            for (var i = 0; i < strs.Length; i++)
            {
                int v = 0;
                if (int.TryParse(strs[i].Trim(), out v))
                {
                    list.Add(v);
                }
            }
            return list;
        }

        /// <summary>
        /// Checks only that both lists exist and that their lengths equal NH and NV.
        /// </summary>
        public bool IsValid(int total)
        {
            return m_widths != null && m_NH == m_widths.Count && m_heights != null && m_heights.Count == m_NV;
        }

        /// <summary>
        /// Checks that the bands exactly cover the grid. For example, widths [40, 60] fit ic = 100,
        /// while [40, 50] do not.
        /// </summary>
        public bool IsValid(int ic, int jc)
        {
            return m_widths != null && m_widths.Sum() == ic && m_heights != null && m_heights.Sum() == jc;
               
        }

        /// <summary>
        /// Pushes this object to the grid. Nothing happens when there is no grid.
        /// </summary>
        public void UpdateGrid()
        {
            if (m_grid != null)
            {
                m_grid.UpdateDecomp(this);
            }
        }

        /// <summary>
        /// Builds a swapped copy and hands it to the grid; this object's own lists and counts are
        /// left unchanged. The copy carries no flags: Grid.UpdateDecomp recounts them from the cells.
        /// </summary>
        public void TransposeIJ()
        {
            var decomp = new Decomposition(m_grid);
            decomp.NH = NV;
            decomp.NV = NH;
            decomp.ND = ND;
            decomp.Widths.Clear();
            decomp.Widths.AddRange(Heights);
            decomp.Heights.Clear();
            decomp.Heights.AddRange(Widths);
            m_grid.UpdateDecomp(decomp);
        }

        /// <summary>
        /// Reverses the list in place. The grid sees the change only through a later UpdateGrid.
        /// </summary>
        public void FlipI()
        {
            Widths.Reverse();
        }

        public void FlipJ()
        {
            Heights.Reverse();
        }

        /// <summary>
        /// Works like TransposeIJ, but the new heights are the old widths reversed. For example,
        /// widths [10, 20] and heights [5, 7] become widths [5, 7] and heights [20, 10].
        /// </summary>
        public void RotateCW()
        {
            var decomp = new Decomposition(m_grid);
            decomp.NH = NV;
            decomp.NV = NH;
            decomp.ND = ND;
            decomp.Widths.Clear();
            decomp.Widths.AddRange(Heights);
            decomp.Heights.Clear();
            decomp.Heights.AddRange(Widths);
            decomp.Heights.Reverse();
            m_grid.UpdateDecomp(decomp);
        }

        /// <summary>
        /// Works like TransposeIJ, but the new widths are the old heights reversed. Widths [10, 20]
        /// and heights [5, 7] become widths [7, 5] and heights [10, 20].
        /// </summary>
        public void RotateCCW()
        {
            var decomp = new Decomposition(m_grid);
            decomp.NH = NV;
            decomp.NV = NH;
            decomp.ND = ND;
            decomp.Widths.Clear();
            decomp.Widths.AddRange(Heights);
            decomp.Heights.Clear();
            decomp.Heights.AddRange(Widths);
            decomp.Widths.Reverse();
            m_grid.UpdateDecomp(decomp);
        }

    #region JSON

        /// <summary>
        /// Lowercases the whole text, then restores the expected key casing, so keys in any letter
        /// case map to the properties. The replacements apply to every occurrence in the text, not
        /// only to keys. On any failure it prints the message to the console and returns null.
        /// </summary>
        public static Decomposition LoadDecompJSON(string fileName)
        {
            try
            {
                return JsonConvert.DeserializeObject<Decomposition>(File.ReadAllText(fileName).ToLower().Replace("nh", "NH").Replace("nv", "NV").Replace("nd", "ND").Replace("widths", "Widths").Replace("heights", "Heights").Replace("flags", "Flags"));
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return null;
        }


        /// <summary>
        /// Copies the counts and list references from the loaded object, and the counts are taken
        /// as stored rather than recounted from the lists. When loading fails, it returns false and
        /// this object keeps its old values.
        /// </summary>
        public bool LoadJSON(string fileName)
        {
            var topoLoaded = false;

            var decomp = LoadDecompJSON(fileName);
            if (decomp != null)
            {
                NH = decomp.NH;
                NV = decomp.NV;
                ND = decomp.ND;
                Widths = decomp.Widths;
                Heights = decomp.Heights;
                Flags = decomp.Flags;
                topoLoaded = true;
            }
            return topoLoaded;
        }

        /// <summary>
        /// Writes the JSON by hand, building the lists from the comma strings. Errors are shown in
        /// a message box instead of being thrown.
        /// </summary>
        public void SaveJSON(string fileName)
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    sw.WriteLine("{");
                    sw.WriteLine("  \"NH\": " + NH + ",");
                    sw.WriteLine("  \"NV\": " + NV + ",");
                    sw.WriteLine("  \"ND\": " + ND + ",");
                    sw.WriteLine("  \"Widths\": [" + WidthList + "],");
                    sw.WriteLine("  \"Heights\": [" + HeightList + "],");
                    sw.WriteLine("  \"Flags\": [" + FlagList + "]");
                    sw.WriteLine("}");
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        public bool LoadInp(string fileName)
        {
            var topoLoaded = false;
            if (!File.Exists(fileName))
            {
                Console.WriteLine("File does not exist: " + fileName);
                return topoLoaded;
            }
            string[] sarray;
            string sline = "";

            try
            {
                using (StreamReader sr = new StreamReader(new System.IO.FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    for (var i = 0; i < 4; i++)
                    {
                        sline = sr.ReadLine();
                    }
                    sarray = Regex.Split(sline.Trim(), @"\s{1,}");
                    if (sarray.Length > 2)
                    {
                        NH = Utilities.ParseInt(sarray[0], NH);
                        NV = Utilities.ParseInt(sarray[1], NV);
                        ND = Utilities.ParseInt(sarray[2], ND);
                    }

                    // Skips the "!NH, NV, ND" comment line that follows the counts.
                    sline = sr.ReadLine();
                    Widths.Clear();
                    for (var i = 0; i < NH; i++)
                    {
                        sline = sr.ReadLine();
                        var val = Utilities.ParseInt(sline.Trim(), 0);
                        Widths.Add(val);
                    }
                    // Skips the "!ICELLS" line written between the two lists.
                    sline = sr.ReadLine();
                    Heights.Clear();
                    for (var i = 0; i < NV; i++)
                    {
                        sline = sr.ReadLine();
                        var val = Utilities.ParseInt(sline.Trim(), 0);
                        Heights.Add(val);
                    }
                    // Succeeds only when NH * NV is positive. For example, counts read as 0 give
                    // false even though the file was read.
                    topoLoaded = (NH * NV > 0);
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(fileName, e);
            }
            return topoLoaded;
        }

        /// <summary>
        /// The first three lines are a header: the file name, the ND note and "*". Then the counts
        /// follow right-aligned in 10-character fields, with one value per line for NH widths and
        /// NV heights. Flags are not written, only ND. Write errors are not caught here.
        /// </summary>
        public void SaveInp(string fileName)
        {
            // write control parameters
            using (StreamWriter sw = new StreamWriter(fileName))
            {
                sw.WriteLine(fileName);
                sw.WriteLine("! ND = " + ND);
                sw.WriteLine("*");
                sw.WriteLine("  {0,10} {1,10} {2,10}", NH, NV, ND);
                sw.WriteLine("  !NH,       NV,     ND");
                for (var i = 0; i < NH; i++)
                {
                    sw.WriteLine("  {0,10}", Widths[i]);
                }
                sw.WriteLine("  !ICELLS");
                for (var i = 0; i < NV; i++)
                {
                    sw.WriteLine("  {0,10}", Heights[i]);
                }
            }
        }

        #endregion
    }
}
