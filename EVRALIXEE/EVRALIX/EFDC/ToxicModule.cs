using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// The toxics module: the toxic classes, their water-column initial conditions (IC, also
    /// ToxWC) and bed initial conditions (BedToxicIC), the organic carbon fields that govern
    /// partitioning (DOCW/POCW in the water column, DOCB/POCB in the bed, the POC fractions
    /// FPOCW/FPOCB/FOCB per class) and the global options of the C44/C45 cards.
    /// </summary>
    public partial class ToxicModule : WCTransportModule<ToxicClass>
    {
        public const string FileWC = "TOXW.INP", FileBed = "TOXB.INP";
        public const string FileDOCW = "DOCW.INP", FilePOCW = "POCW.INP", FileDOCB = "DOCB.INP", FilePOCB = "POCB.INP";
        public const string FileFPOCW = "FPOCW.INP", FileFPOCB = "FPOCB.INP", FileFOCB = "FOCB.INP";

        #region Global options
        public int ITOXTEMP;
        public float TOXSTEPW, TOXSTEPB, TOX_VEL_MAX, TOX_DEP_MAX, TOXTEMP;
        public int IADTOXDP, IADTOXCOR, ISTOXALL, NSTOXALL;
        /// <summary>Carbon options: 0 constant (ST..C), 1 a field per cell (DOCW.INP, ...), 3 POC fractions per cell.</summary>
        public int ISTDOCW, ISTPOCW, ISTDOCB, ISTPOCB;
        public double STDOCWC, STPOCWC, STDOCBC, STPOCBC;
        #endregion

        /// <summary>[class][cell][bed layer]</summary>
        public float[][][] BedToxicIC;
        /// <summary>[cell][layer]</summary>
        public float[][] DOCW, POCW;
        /// <summary>[cell][bed layer]</summary>
        public float[][] DOCB, POCB;
        /// <summary>[class][cell][layer] and [class][cell][bed layer]</summary>
        public float[][][] FPOCW, FPOCB, FOCB;

        public ToxicModule(Model model) : base(model, ConstituentType.Toxic, model.NTOX)
        {
        }

        public int NTOX { get { return m_NC; } }

        /// <summary>The water-column initial conditions, [class][cell][layer].</summary>
        public float[][][] ToxWC { get { return IC; } set { IC = value; } }

        /// <summary>Every class's water-column values in one cell, [class][layer].</summary>
        public float[][] ToxWCByCell(int cellIdx)
        {
            return GetIC(cellIdx);
        }

        /// <summary>
        /// Checks the toxic settings before the carbon card is read: the module exists and its
        /// arrays match the model's class, cell and layer counts.
        /// </summary>
        public static void CheckQCToxic(Model model)
        {
            if (model.ToxicModule == null) model.ToxicModule = new ToxicModule(model);
            model.ToxicModule.ResizeArrays();
        }

        /// <summary>Keeps the class list at NC, each class sized for the sediment classes.</summary>
        public override void ResizeClasses(int NC)
        {
            m_NC = NC;
            Classes = Classes ?? new List<ToxicClass>();
            while (Classes.Count > m_NC) Classes.RemoveAt(Classes.Count - 1);
            while (Classes.Count < m_NC) Classes.Add(new ToxicClass(Classes.Count + 1));
            foreach (ToxicClass cls in Classes) cls.ResizeArrays(m_model.NSED, m_model.NSND);
        }

        /// <summary>Sizes every array to the model's toxic classes, cells, layers and bed layers.</summary>
        public override void ResizeArrays()
        {
            m_clsCnt = Math.Max(1, m_model.NTOX);
            base.ResizeArrays();
            int LC = m_model.Grid.LC, KC = m_model.Grid.KC, KB = Math.Max(1, m_model.KB);
            ArrayResize.Resize3D(ref BedToxicIC, m_NC, LC, KB);
            ArrayResize.Resize2D(ref DOCW, LC, KC);
            ArrayResize.Resize2D(ref POCW, LC, KC);
            ArrayResize.Resize2D(ref DOCB, LC, KB);
            ArrayResize.Resize2D(ref POCB, LC, KB);
            ArrayResize.Resize3D(ref FPOCW, m_NC, LC, KC);
            ArrayResize.Resize3D(ref FPOCB, m_NC, LC, KB);
            ArrayResize.Resize3D(ref FOCB, m_NC, LC, KB);
        }

        /// <summary>Follows the grid's layer count.</summary>
        public void ResizeWCLayers()
        {
            int LC = m_model.Grid.LC, KC = m_model.Grid.KC;
            base.ResizeWCLayers(KC);
            ArrayResize.Resize2D(ref DOCW, LC, KC);
            ArrayResize.Resize2D(ref POCW, LC, KC);
            ArrayResize.Resize3D(ref FPOCW, m_NC, LC, KC);
        }

        /// <summary>Follows a renumbering of the grid's cells.</summary>
        public override void UpdateCellIndices(float value = float.NaN)
        {
            base.UpdateCellIndices(value);
            m_model.Grid.UpdateCellArray(ref BedToxicIC, value);
            m_model.Grid.UpdateCellArray(ref DOCW, value);
            m_model.Grid.UpdateCellArray(ref POCW, value);
            m_model.Grid.UpdateCellArray(ref DOCB, value);
            m_model.Grid.UpdateCellArray(ref POCB, value);
            m_model.Grid.UpdateCellArray(ref FPOCW, value);
            m_model.Grid.UpdateCellArray(ref FPOCB, value);
            m_model.Grid.UpdateCellArray(ref FOCB, value);
        }

        /// <summary>Working copies of the classes for an editing form.</summary>
        public List<ToxicClass> CopyToxClasses(List<ToxicClass> classes)
        {
            List<ToxicClass> copies = new List<ToxicClass>();
            if (classes == null) return copies;
            foreach (ToxicClass cls in classes)
            {
                ToxicClass copy = new ToxicClass(cls.ID);
                copy.ResizeArrays(m_model.NSED, m_model.NSND);
                copy.UpdateClass(cls);
                copies.Add(copy);
            }
            return copies;
        }

        #region Files
        /// <summary>
        /// Reads the toxic initial conditions and the carbon fields the options call for from the
        /// folder (or the folder of the file) given; a missing file leaves the class's constant
        /// initial value (TOXINTW, TOXINTB) or the constant carbon (ST..C) in place.
        /// </summary>
        public override void ReadFromFiles(Model model, string strPath, IODiagnostic diag = null)
        {
            m_model = model;
            ResizeArrays();
            if (string.IsNullOrEmpty(strPath)) return;
            if (File.Exists(strPath)) strPath = Path.GetDirectoryName(strPath);
            for (int c = 0; c < m_NC; c++)
            {
                SetConstantIC(ref IC[c], model.Grid.KC, (float)Classes[c].TOXINTW);
                SetConstantIC(ref BedToxicIC[c], BedToxicIC[c].Length > 0 ? BedToxicIC[c][0].Length : 0, (float)Classes[c].TOXINTB);
            }
            Fill(DOCW, (float)STDOCWC); Fill(POCW, (float)STPOCWC);
            Fill(DOCB, (float)STDOCBC); Fill(POCB, (float)STPOCBC);
            if (diag != null) diag.Text = "Reading toxic initial conditions...";
            ReadCellFile(Path.Combine(strPath, FileWC), IC);
            ReadCellFile(Path.Combine(strPath, FileBed), BedToxicIC);
            if (ISTDOCW == 1) ReadCellFile(Path.Combine(strPath, FileDOCW), new[] { DOCW });
            if (ISTPOCW == 1) ReadCellFile(Path.Combine(strPath, FilePOCW), new[] { POCW });
            if (ISTDOCB == 1) ReadCellFile(Path.Combine(strPath, FileDOCB), new[] { DOCB });
            if (ISTPOCB == 1) ReadCellFile(Path.Combine(strPath, FilePOCB), new[] { POCB });
            if (ISTPOCW == 3) ReadCellFile(Path.Combine(strPath, FileFPOCW), FPOCW);
            if (ISTPOCB == 3)
            {
                ReadCellFile(Path.Combine(strPath, FileFPOCB), FPOCB);
                ReadCellFile(Path.Combine(strPath, FileFOCB), FOCB);
            }
        }

        /// <summary>Writes the files ReadFromFiles reads.</summary>
        public override void WriteToFiles(Model model, string strPath, IODiagnostic diag, Constants.InputFormat fileFormat = Constants.InputFormat.EEMS10)
        {
            m_model = model;
            if (diag != null) diag.Text = "Writing toxic initial conditions...";
            WriteCellFile(Path.Combine(strPath, FileWC), "Toxic water column initial conditions", IC);
            WriteCellFile(Path.Combine(strPath, FileBed), "Toxic bed initial conditions", BedToxicIC);
            if (ISTDOCW == 1) WriteCellFile(Path.Combine(strPath, FileDOCW), "Water column DOC", new[] { DOCW });
            if (ISTPOCW == 1) WriteCellFile(Path.Combine(strPath, FilePOCW), "Water column POC", new[] { POCW });
            if (ISTDOCB == 1) WriteCellFile(Path.Combine(strPath, FileDOCB), "Bed DOC", new[] { DOCB });
            if (ISTPOCB == 1) WriteCellFile(Path.Combine(strPath, FilePOCB), "Bed POC", new[] { POCB });
            if (ISTPOCW == 3) WriteCellFile(Path.Combine(strPath, FileFPOCW), "Water column POC fractions", FPOCW);
            if (ISTPOCB == 3)
            {
                WriteCellFile(Path.Combine(strPath, FileFPOCB), "Bed POC fractions", FPOCB);
                WriteCellFile(Path.Combine(strPath, FileFOCB), "Bed organic carbon fractions", FOCB);
            }
        }

        static void Fill(float[][] a, float value)
        {
            if (a == null) return;
            foreach (float[] row in a)
                for (int k = 0; k < row.Length; k++) row[k] = value;
        }

        /// <summary>
        /// One line a cell and class, "I J v(1..n)", the classes one after another; each line
        /// goes to the cell at (I, J).
        /// </summary>
        void WriteCellFile(string path, string title, float[][][] data)
        {
            if (data == null) return;
            try
            {
                using (StreamWriter sw = new StreamWriter(path))
                {
                    sw.WriteLine("C  {0}: {1}", title, m_model.ProjectTitle);
                    sw.WriteLine("C  I    J    values by layer");
                    for (int c = 0; c < data.Length; c++)
                    {
                        sw.WriteLine("C  class {0}", c + 1);
                        for (int l = 0; l < m_model.Grid.LC && l < data[c].Length; l++)
                        {
                            Cell cell = m_model.Grid.Cells[l];
                            sw.Write("{0,5} {1,5}", cell.Col, cell.Row);
                            foreach (float v in data[c][l])
                                sw.Write(" " + (float.IsNaN(v) ? 0f : v).ToString("G7", CultureInfo.InvariantCulture));
                            sw.WriteLine();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(path, e, false);
            }
        }

        void ReadCellFile(string path, float[][][] data)
        {
            if (data == null || !File.Exists(path)) return;
            try
            {
                int c = -1;
                foreach (string raw in File.ReadLines(path))
                {
                    string line = raw.Trim();
                    if (line.Length == 0) continue;
                    if (Utilities.Comments.Contains(line[0]))
                    {
                        if (line.IndexOf("class", StringComparison.OrdinalIgnoreCase) > 0) c++;
                        continue;
                    }
                    if (c < 0) c = 0;
                    if (c >= data.Length) break;
                    string[] w = Regex.Split(line, @"[\s,]+");
                    if (w.Length < 3) continue;
                    Cell cell = m_model.Grid.Cell(Utilities.ParseInt(w[0], 0), Utilities.ParseInt(w[1], 0));
                    if (cell == null || cell.ID - 1 >= data[c].Length) continue;
                    float[] row = data[c][cell.ID - 1];
                    for (int k = 0; k < row.Length && k + 2 < w.Length; k++) row[k] = Utilities.ParseFlt(w[k + 2], row[k]);
                }
            }
            catch (Exception e)
            {
                CommonLib.ShowReadWriteFileError(path, e, true);
            }
        }
        #endregion
    }
}
