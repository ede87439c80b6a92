using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EVRALIX.EFDC
{
    public partial class Model
    {
        #region Input file names
        // The names under which the load reads a model's files, the save writes them and the file
        // inventory lists them. The master file keeps the name the open dialog looks for; the grid
        // files keep the names of the file inventory.

        /// <summary>The master input file (cards).</summary>
        public string inputFilename = Constants.FILE_CSC;

        /// <summary>The cell map: one code a grid position, row by row.</summary>
        public string GridFile = "msm.tmp";

        /// <summary>Each cell's DX, DY, depth, bottom elevation, roughness and vegetation class.</summary>
        public string OBCDynamicOut = "mcm.inp";

        /// <summary>Each cell's four corner coordinates.</summary>
        public string RSTIFile = "mdm.tmp";

        /// <summary>Each cell's centre and orientation.</summary>
        public string CellFile = "mfl.bin";

        public string WSEL_PSERT = Constants.FILE_WSEL;
        public string STRTFile = Constants.FILE_QCTLT;
        public string QCTLPFile = Constants.FILE_QCTL;
        public string QCTRulesFile = Constants.FILE_QCTRULES;
        public string QSERT = Constants.FILE_FLOW;
        public string QWRTFile = Constants.FILE_WITH;
        public string WSERT = Constants.FILE_WIND;
        public string HeatingInp = Constants.FILE_ASER;
        public string SPLROTFile = Constants.FILE_SAL_2;
        public string SSERFile = Constants.FILE_SAL;
        public string TSERFile = Constants.FILE_TEM;
        public string DYEINP = Constants.FILE_DYE_2;
        public string ZOOPINP = Constants.FILE_ZOO;
        public string ICEINP = Constants.FILE_ICE_NET, ICEPRP = "ICEPRP.INP", ICEDPF = "ICEDPF.INP", ICEDSF = "ICEDSF.INP", ICEDSF1 = "ICEDSF1.INP";

        /// <summary>The restart file the load reads when the run restarts.</summary>
        public string InputRestartFile => Restart.outMainFile;

        /// <summary>Other input files by position; entry 34 is the bed temperature file.</summary>
        public List<string> InputFileNamesList = new List<string>(Enumerable.Repeat(string.Empty, 34)) { Constants.FILE_BEDTEMP };

        /// <summary>Line counts of the inventoried files, in the order of the inventory; a position
        /// past the list reads 0 lines, as the inventory's own entries do (the load reports a step by
        /// a fixed position, which the options may not have listed).</summary>
        public FileLineCounts FileLinesList => new FileLineCounts(fileList);

        public class FileLineCounts
        {
            readonly FileInventory inventory;
            public FileLineCounts(FileInventory inventory) { this.inventory = inventory; }
            public int this[int index] => inventory == null ? 0 : inventory.List[index].LineCount;
        }
        #endregion

        /// <summary>
        /// Sizes the per-layer water column arrays of the model, its modules and its series to the
        /// grid that has been read, so the snapshot and restart readers can fill them.
        /// </summary>
        public void FloodArrays()
        {
            ResizeWCLayers();
        }

        /// <summary>
        /// A data file of the original folder is copied on save-as unless it is hidden or gone.
        /// </summary>
        private static bool IsCopyableFile(string file)
        {
            return File.Exists(file) && (File.GetAttributes(file) & FileAttributes.Hidden) == 0;
        }
    }
}
