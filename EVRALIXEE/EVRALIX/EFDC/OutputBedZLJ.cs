/*
 * Reads the binary bed output of a sediment model and returns one parameter at a time as arrays
 * indexed by class, cell and layer. Open reads the header once and chooses a scan by format
 * version: 8400 and above, 100, 102, or the 8300 layout for every other version. The scan sets the
 * header, block and field sizes and registers the fields, and Open then allocates the working
 * arrays. ReadData is the entry point. Step 0 returns initial state from the sediment module, a
 * cell list goes through ReadCellBedOut and ReadCellData, and other calls go to the full-grid
 * reader for the version. The 8400 and 8300 full-grid readers decode a whole block into shared
 * arrays and derive the bed quantities in UpdateBedParam; the other readers decode only what was
 * asked for.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
namespace EVRALIX.EFDC
{
    /// <summary>
    /// Instances keep the state of the last decoded time step. The inherited m_Buffer and m_TimeIdx
    /// decide whether ReadField_8_4_0, ReadField_8_3_0 and ReadField_1_0_2 decode again, and the
    /// array fields below are overwritten in place by each full decode. A caller that keeps a
    /// returned array which was not deep-copied will see it change on the next time step.
    /// </summary>
    public class OutputBedZLJ : Output
    {
        /// <summary>
        /// Number of sediment classes. It sizes the first dimension of every class-indexed array.
        /// The 8400, 8300 and 102 scans read it from the header, and the 100 scan takes it from the
        /// model as NSED + NSND.
        /// </summary>
        protected int m_NSCM;
        protected int m_ITBM;
        protected int m_NSICM;
        /// <summary>
        /// Read only in ScanData8400. When it is positive, the 8400 layout holds the bed-load
        /// blocks and, with toxics, the toxic-load block. The pre-8400 readers also test it to
        /// decide whether toxic load is present and how long a cell record is.
        /// </summary>
        protected int NCALC_BL;
        /// <summary>
        /// Filled by ScanData102 with one header integer per cell, stored as float.
        /// </summary>
        protected float[] m_ConsolMap;
        protected string m_layername;
        protected string m_units;
        /// <summary>
        /// Shape [1][LC][1]. Holds one top-layer value per cell. The 8400 decode writes a 0-based
        /// flag index here, and UpdateBedParam then replaces it with a 1-based index taken from
        /// thickness.
        /// </summary>
        protected float[][][] m_TopLayer;
        /// <summary>
        /// Shape [1][LC][KB]. Thickness, dry density, wet density and porosity per cell and layer
        /// are rebuilt by UpdateBedParam after each full decode.
        /// </summary>
        protected float[][][] m_Thickness;
        protected float[][][] m_DryDensity;
        protected float[][][] m_WetDensity;
        protected float[][][] m_Porosity;
        /// <summary>
        /// Shape [NSCM][LC][KB]. Fractions are decoded raw. UpdateBedParam zeroes them for empty
        /// layers and multiplies them by the layer mass to fill m_Mass.
        /// </summary>
        protected float[][][] m_Fraction;
        protected float[][][] m_Mass;
        /// <summary>
        /// Shape [NTOX][LC][KB]. Filled by the full-grid decoders and by both per-parameter toxics
        /// readers. ReadData returns it as-is for step 0.
        /// </summary>
        protected float[][][] m_BedToxic;
        protected float[][][] m_D50;
        /// <summary>
        /// Raw layer mass per cell and layer, [LC][KB], in file units. UpdateBedParam uses it for
        /// thickness and for m_MassLayer.
        /// </summary>
        protected float[][] m_TSED;
        /// <summary>
        /// Layer mass scaled by 10000 from m_TSED. An entry below 1e-9 marks a layer as empty for
        /// the fraction and porosity rules.
        /// </summary>
        protected float[][] m_MassLayer;
        /// <summary>
        /// Single-layer fields shaped [1][LC][1] for shear, erosion and deposition, and [NSCM or
        /// NTOX][LC][1] for the load fields below. Open reallocates them on every scan.
        /// </summary>
        protected float[][][] m_TAU;
        protected float[][][] m_ETOTO;
        protected float[][][] m_DEPO;
        protected float[][][] m_CBL;
        protected float[][][] m_CBLTox;
        protected float[][][] m_QSBDLDX;
        protected float[][][] m_QSBDLDY;
        /// <summary>
        /// Solids density used by the static porosity helper in the on-demand readers and in the
        /// non-102 wet-density path of ReadCellBedOut. UpdateBedParam and the porosity path of
        /// ReadCellBedOut use each core's SedDens instead.
        /// </summary>
        public float SSG;
        /// <summary>
        /// Passed as the water density to BedWetDensity by the on-demand readers. UpdateBedParam
        /// does not pass it and uses the helper's default of 1.
        /// </summary>
        public float WaterDensity;

        public string LayerName => m_layername;

        public string Units => m_units;

        /// <summary>
        /// Sets only the layer text, density defaults and model reference. File sizes, counts and
        /// arrays stay unset until Open runs with a scan request.
        /// </summary>
        public OutputBedZLJ(Model model, string fileName = "")
          : base(model, fileName)
        {
            // An empty name and units mean no layer description is set yet. The density defaults
            // are used by the static density and porosity helpers.
            this.m_layername = "";
            this.m_units = "";
            this.SSG = 2.65f;
            this.WaterDensity = 1f;
            // With a null model only the defaults are set; the scan and read methods need a model
            // for layer counts and grid cells.
            if (model == null)
                return;
            this.m_model = model;
        }

        /// <summary>
        /// Opens the file and, on a scan request that has not been done yet, reads the header for
        /// the detected format version and builds the item layout. It then allocates the per-time
        /// working arrays. When the file does not exist it returns without any change.
        /// </summary>
        public override void Open(string fileName, bool isScan = false)
        {
            // A missing file returns before the base open, so m_IsScanned, the item list and all
            // arrays keep whatever they held before.
            if (!File.Exists(fileName))
                return;
            // The base call always gets isScan false. The version-specific scan is done in this
            // override, after the base has opened the file and set m_ver.
            base.Open(fileName, false);
            // Scanning happens once per instance; later opens only reattach the stream.
            if (!this.m_IsOpened || !isScan || this.m_IsScanned)
                return;
            // The item list is emptied before the scan, so it holds only the fields that the
            // chosen ScanData method registers. The per-cell readers look up offsets and counts in
            // this list.
            this.m_items.Clear();
            // Dispatch is by format version. 8400 and above, 100 and 102 each have their own
            // layout, and every other version is read as the 8300 layout.
            if (this.m_ver >= 8400)
                this.m_IsScanned = this.ScanData8400();
            else if (this.m_ver == 100)
                this.m_IsScanned = this.ScanData100();
            else if (this.m_ver == 102)
                this.m_IsScanned = this.ScanData102();
            else
                this.m_IsScanned = this.ScanData8300();
            // The file name is stored only when a scan actually ran.
            this.m_FileName = fileName;
            // Version 102 has no layer dimension, so it works with a single layer. All other
            // versions take the layer count from the model.
            this.m_KB = this.Version == 102 ? 1 : this.m_model.KB;
            // These arrays keep any earlier allocation across reopen. The ones below are always
            // reallocated, so their size follows the current LC and KB.
            this.m_TopLayer = this.m_TopLayer ?? ArrayResize.New<float>(1, this.m_LC, 1);
            this.m_Thickness = this.m_Thickness ?? ArrayResize.New<float>(1, this.m_LC, this.m_KB);
            this.m_DryDensity = this.m_DryDensity ?? ArrayResize.New<float>(1, this.m_LC, this.m_KB);
            this.m_WetDensity = this.m_WetDensity ?? ArrayResize.New<float>(1, this.m_LC, this.m_KB);
            this.m_Porosity = this.m_Porosity ?? ArrayResize.New<float>(1, this.m_LC, this.m_KB);
            // Class arrays take NSCM as their first size, so NSCM = 2 gives 2 x LC x KB. Toxics
            // use m_NTOX, which the 8400 and 8300 scans read from the header.
            this.m_Mass = this.m_Mass ?? ArrayResize.New<float>(this.m_NSCM, this.m_LC, this.m_KB);
            this.m_Fraction = this.m_Fraction ?? ArrayResize.New<float>(this.m_NSCM, this.m_LC, this.m_KB);
            this.m_BedToxic = this.m_BedToxic ?? ArrayResize.New<float>(this.m_NTOX, this.m_LC, this.m_KB);
            this.m_D50 = this.m_D50 ?? ArrayResize.New<float>(1, this.m_LC, 1);
            // TSED and MassLayer are two-dimensional, cell by layer, because they hold one value
            // per layer with no class split.
            this.m_TSED = ArrayResize.New<float>(this.m_LC, this.m_KB);
            this.m_MassLayer = ArrayResize.New<float>(this.LC, this.m_KB);
            this.m_TAU = ArrayResize.New<float>(1, this.LC, 1);
            this.m_ETOTO = ArrayResize.New<float>(1, this.LC, 1);
            this.m_DEPO = ArrayResize.New<float>(1, this.LC, 1);
            // Load arrays keep a single layer slot. The bed-load decoders write only index 0 of
            // the last dimension.
            this.m_CBL = ArrayResize.New<float>(this.m_NSCM, this.LC, 1);
            this.m_CBLTox = ArrayResize.New<float>(this.m_NTOX, this.LC, 1);
            this.m_QSBDLDX = ArrayResize.New<float>(this.m_NSCM, this.LC, 1);
            this.m_QSBDLDY = ArrayResize.New<float>(this.m_NSCM, this.LC, 1);
        }

        /// <summary>
        /// Reads the self-describing header of 8400+ files: sizes, grid dimensions, transport flags
        /// and class counts. It then registers each field with its full-grid element count. The
        /// AddParam order must match the field order in each time block.
        /// </summary>
        public bool ScanData8400()
        {
            // The header size and block size from the file are kept as they are. Seeks compute a
            // block start as header size plus step times block size.
            this.m_HeaderSize = this.m_Reader.ReadInt32();
            this.m_BlockSize = this.m_Reader.ReadInt32();
            this.m_IGRIDV = this.m_Reader.ReadInt32();
            this.m_Cell3D = this.m_Reader.ReadInt32();
            this.m_IC = this.m_Reader.ReadInt32();
            this.m_JC = this.m_Reader.ReadInt32();
            this.m_KC = this.m_Reader.ReadInt32();
            this.m_KB = this.m_Reader.ReadInt32();
            this.m_LC = this.m_Reader.ReadInt32();
            // Seven transport flags are read into m_IsTran by position.
            for (int index = 0; index < 7; ++index)
                this.m_IsTran[index] = this.m_Reader.ReadInt32();
            // Class, toxic and bed-load counts follow the flags. NCALC_BL and m_NTOX decide which
            // optional fields the scan registers below.
            this.m_NSCM = this.m_Reader.ReadInt32();
            this.m_ITBM = this.m_Reader.ReadInt32();
            this.m_NSICM = this.m_Reader.ReadInt32();
            this.m_NTOX = this.m_Reader.ReadInt32();
            this.NCALC_BL = this.m_Reader.ReadInt32();
            // Each time block starts with an 8-byte double time stamp, so the data begins 8 bytes
            // into the block.
            this.m_TimeIsDouble = true;
            this.m_TimeOffset = 0;
            this.m_FieldOffset = 8;
            // The running value is passed into each AddParam call and replaced by its return, so
            // each field is registered after the one before it in block order.
            int index1 = 0;
            // Layer flags are integers, one per cell and layer. With LC = 100 and KB = 3 that is
            // 300 values, the first 1200 bytes of the data.
            index1 = this.AddParam(Parameters.Bed_Top, 1, this.m_KB, 1, 0, typeof(int), this.m_KB * this.m_LC, index1);
            index1 = this.AddParam(Parameters.Bed_TAU, 1, 1, 1, 0, typeof(float), this.m_LC, index1);
            index1 = this.AddParam(Parameters.Bed_Mass, 1, this.m_KB, 1, 0, typeof(float), this.m_KB * this.m_LC, index1);
            index1 = this.AddParam(Parameters.Bed_DryDensity, 1, this.m_KB, 1, 0, typeof(float), this.m_KB * this.m_LC, index1);
            // Fractions are registered as one item of NSCM * KB * LC values, matching the class,
            // cell, layer order in which ReadField_8_4_0 decodes them.
            index1 = this.AddParam(Parameters.Bed_Frac, this.m_NSCM, this.m_KB, 1, 0, typeof(float), this.m_NSCM * this.m_KB * this.m_LC, index1);
            index1 = this.AddParam(Parameters.Bed_D50, 1, 1, 1, 0, typeof(float), this.m_LC, index1);
            index1 = this.AddParam(Parameters.Bed_ErosionRate, 1, 1, 1, 0, typeof(float), this.m_LC, index1);
            index1 = this.AddParam(Parameters.Bed_DepositionRate, 1, 1, 1, 0, typeof(float), this.m_LC, index1);
            // Bed-load and toxic-load fields are registered only when NCALC_BL > 0, which matches
            // their presence in the block.
            if (this.NCALC_BL > 0)
            {
                index1 = this.AddParam(Parameters.Bed_Load, this.m_NSCM, 1, 1, 0, typeof(float), this.m_NSCM * this.m_LC, index1);
                index1 = this.AddParam(Parameters.Bed_LoadX, this.m_NSCM, 1, 1, 0, typeof(float), this.m_NSCM * this.m_LC, index1);
                index1 = this.AddParam(Parameters.Bed_LoadY, this.m_NSCM, 1, 1, 0, typeof(float), this.m_NSCM * this.m_LC, index1);
            }
            // Bed toxics are registered whenever HasToxics is true. Toxic load also needs bed load
            // to be computed.
            if (this.HasToxics)
            {
                index1 = this.AddParam(Parameters.Bed_Toxics, this.m_NTOX, this.m_KB, 1, 0, typeof(float), this.m_NTOX * this.m_KB * this.m_LC, index1);
                if (this.NCALC_BL > 0)
                    index1 = this.AddParam(Parameters.Bed_ToxicLoad, this.m_NTOX, 1, 1, 0, typeof(float), this.m_NTOX * this.m_LC, index1);
            }
            // The field size is the block size minus the time stamp.
            this.m_FieldSize = this.m_BlockSize - this.m_FieldOffset;
            // This scan always reports success. The header reads throw if the file is shorter than
            // the header.
            return true;
        }

        /// <summary>
        /// Version 100 carries only two header integers. The class and layer counts come from the
        /// model, and the header is a fixed 12 bytes.
        /// </summary>
        public bool ScanData100()
        {
            // Only these two integers follow the version. Grid and layer counts are not read from
            // the file for this version.
            this.m_ITBM = this.m_Reader.ReadInt32();
            this.m_NSICM = this.m_Reader.ReadInt32();
            this.m_TimeIsDouble = false;
            this.m_TimeOffset = 0;
            // The time stamp is a 4-byte float here.
            this.m_FieldOffset = 4;
            // This fixed header size is what block seeks use for version 100 files.
            this.m_HeaderSize = 12L;
            // With NSED = 1 and NSND = 2 this gives 3 classes.
            this.m_NSCM = this.m_model.NSED + this.m_model.NSND;
            this.m_KB = this.m_model.KB;
            int index1 = 0;
            // Each item is registered with an element count of 1 because this layout groups values
            // per cell. The running value then grows by the per-cell size of each field.
            index1 = this.AddParam(Parameters.Bed_TAU, 1, 1, 1, 0, typeof(float), 1, index1);
            index1 = this.AddParam(Parameters.Bed_D50, 1, 1, 1, 0, typeof(float), 1, index1);
            index1 = this.AddParam(Parameters.Bed_ErosionRate, 1, 1, 1, 0, typeof(float), 1, index1);
            index1 = this.AddParam(Parameters.Bed_Top, 1, this.m_KB, 1, 0, typeof(int), 1, index1);
            index1 = this.AddParam(Parameters.Bed_Mass, 1, this.m_KB, 1, 0, typeof(float), 1, index1);
            index1 = this.AddParam(Parameters.Bed_DryDensity, 1, this.m_KB, 1, 0, typeof(float), 1, index1);
            index1 = this.AddParam(Parameters.Bed_Load, this.m_NSCM, 1, 1, 0, typeof(float), 1, index1);
            index1 = this.AddParam(Parameters.Bed_LoadX, this.m_NSCM, 1, 1, 0, typeof(float), 1, index1);
            index1 = this.AddParam(Parameters.Bed_LoadY, this.m_NSCM, 1, 1, 0, typeof(float), 1, index1);
            index1 = this.AddParam(Parameters.Bed_Frac, this.m_NSCM, this.m_KB, 1, 0, typeof(float), 1, index1);
            // For this version AddParam counts per-cell bytes. The running index after the last
            // field is the size of one cell record, and a block is the time stamp plus LC such
            // records.
            this.m_CellSize = index1;
            this.m_FieldSize = (long)this.m_LC * this.m_CellSize;
            // With LC = 100 and a 96-byte cell record, the field size is 9600 and the block size
            // is 9604, including the 4-byte float time.
            this.m_BlockSize = this.m_FieldOffset + this.m_FieldSize;
            return true;
        }

        /// <summary>
        /// Version 102 has a single lumped bed per class (mass, fraction and thickness per class)
        /// and a per-cell integer map after the header.
        /// </summary>
        public bool ScanData102()
        {
            // The header size read here is replaced below by a value computed from LC.
            this.m_HeaderSize = this.m_Reader.ReadInt32();
            this.m_KC = this.m_Reader.ReadInt32();
            this.m_KB = this.m_Reader.ReadInt32();
            // LC is read from the file here, and Open later sets m_KB to 1 for this version,
            // whatever the header said.
            this.m_LC = this.m_Reader.ReadInt32();
            this.m_NSCM = this.m_Reader.ReadInt32();
            this.m_ITBM = this.m_Reader.ReadInt32();
            this.m_NSICM = this.m_Reader.ReadInt32();
            // One integer per cell follows the counts, so the header grows by 4 * LC bytes. The
            // recomputed header size below relies on that.
            this.m_ConsolMap = new float[this.m_LC];
            for (int index = 0; index < this.m_LC; ++index)
                this.m_ConsolMap[index] = this.m_Reader.ReadInt32();
            this.m_TimeIsDouble = false;
            this.m_TimeOffset = 0;
            this.m_FieldOffset = 4;
            // The block lead-in is 8 bytes: the 4-byte float time plus 4 more.
            this.m_FieldOffset += 4;
            // The header size is recomputed from the fixed 32 bytes plus one int per cell. This
            // replaces the value read from the file.
            this.m_HeaderSize = 32 + this.m_LC * 4;
            int index1 = 0;
            // Per-cell fields in record order: shear, D50, then per-class mass, fraction and
            // thickness. ReadData102_Cell looks up these items for its seeks.
            index1 = this.AddParam(Parameters.Bed_TAU, 1, 1, 1, 0, typeof(float), 1, index1);
            index1 = this.AddParam(Parameters.Bed_D50, 1, 1, 1, 0, typeof(float), 1, index1);
            index1 = this.AddParam(Parameters.Bed_Mass, this.m_NSCM, 1, 1, 0, typeof(float), 1, index1);
            index1 = this.AddParam(Parameters.Bed_Frac, this.m_NSCM, 1, 1, 0, typeof(float), 1, index1);
            index1 = this.AddParam(Parameters.Bed_Thick, this.m_NSCM, 1, 1, 0, typeof(float), 1, index1);
            this.m_CellSize = index1;
            this.m_FieldSize = (long)this.m_LC * this.m_CellSize;
            // With NSCM = 2, ReadField_1_0_2 uses a 32-byte cell record, so LC = 100 gives 3200
            // bytes of fields and a 3208-byte block.
            this.m_BlockSize = this.m_FieldOffset + this.m_FieldSize;
            return true;
        }

        /// <summary>
        /// Reads pre-8400 files other than versions 100 and 102. Values are grouped per cell in the
        /// order registered below, which must match the offsets used in ReadField_8_3_0.
        /// </summary>
        public bool ScanData8300()
        {
            // The header layout matches version 102 up to the class counts, with NTOX added. These
            // files have no grid dimensions or flags in the header.
            this.m_HeaderSize = this.m_Reader.ReadInt32();
            this.m_KC = this.m_Reader.ReadInt32();
            this.m_KB = this.m_Reader.ReadInt32();
            this.m_LC = this.m_Reader.ReadInt32();
            this.m_NSCM = this.m_Reader.ReadInt32();
            this.m_ITBM = this.m_Reader.ReadInt32();
            this.m_NSICM = this.m_Reader.ReadInt32();
            this.m_NTOX = this.m_Reader.ReadInt32();
            // The time stamp is an 8-byte double, so fields start 8 bytes into each block.
            this.m_TimeIsDouble = true;
            this.m_TimeOffset = 0;
            this.m_FieldOffset = 8;
            // The transport flags come from the model here, shifted by one because ISTRAN is
            // indexed from 1.
            for (int index = 0; index < 7; ++index)
                this.m_IsTran[index] = this.m_model.ISTRAN[index + 1];
            int index1 = 0;
            index1 = this.AddParam(Parameters.Bed_TAU, 1, 1, 1, 0, typeof(float), 1, index1);
            index1 = this.AddParam(Parameters.Bed_D50, 1, 1, 1, 0, typeof(float), 1, index1);
            index1 = this.AddParam(Parameters.Bed_ErosionRate, 1, 1, 1, 0, typeof(float), 1, index1);
            // Open calls this scan only for versions other than 100, so on that path deposition
            // rate is always registered.
            if (this.m_ver != 100)
                index1 = this.AddParam(Parameters.Bed_DepositionRate, 1, 1, 1, 0, typeof(float), 1, index1);
            // The element counts here are per cell: NSCM values for each load, NSCM * KB for
            // fractions and KB for each layer field.
            index1 = this.AddParam(Parameters.Bed_Load, this.m_NSCM, 1, 1, 0, typeof(float), this.m_NSCM, index1);
            index1 = this.AddParam(Parameters.Bed_LoadX, this.m_NSCM, 1, 1, 0, typeof(float), this.m_NSCM, index1);
            index1 = this.AddParam(Parameters.Bed_LoadY, this.m_NSCM, 1, 1, 0, typeof(float), this.m_NSCM, index1);
            index1 = this.AddParam(Parameters.Bed_Frac, this.m_NSCM, this.m_KB, 1, 0, typeof(float), this.m_NSCM * this.m_KB, index1);
            // Top flags are registered as int, and the readers decode them with ToInt32 into float
            // arrays.
            index1 = this.AddParam(Parameters.Bed_Top, 1, this.m_KB, 1, 0, typeof(int), this.m_KB, index1);
            index1 = this.AddParam(Parameters.Bed_Mass, 1, this.m_KB, 1, 0, typeof(float), this.m_KB, index1);
            index1 = this.AddParam(Parameters.Bed_DryDensity, 1, this.m_KB, 1, 0, typeof(float), this.m_KB, index1);
            // Bed toxics are part of the record only from version 8200 on with toxics enabled, and
            // toxic load only from 8300 on with bed load also computed.
            if (this.m_ver >= 8200 && this.m_model.IsToxicsOn)
                index1 = this.AddParam(Parameters.Bed_Toxics, this.m_NTOX, this.m_KB, 1, 0, typeof(float), this.m_NTOX * this.m_KB, index1);
            if (this.m_ver >= 8300 && this.m_model.IsToxicsOn && this.NCALC_BL > 0)
                index1 = this.AddParam(Parameters.Bed_ToxicLoad, this.m_NTOX, 1, 1, 0, typeof(float), this.m_NTOX, index1);
            // With NSCM = 2, KB = 3 and toxics off, the record is expected to match the 100-byte
            // record that ReadField_8_3_0 computes. LC = 50 then gives a field size of 5000 and a
            // block of 5008.
            this.m_CellSize = index1;
            this.m_FieldSize = (long)this.m_LC * this.m_CellSize;
            this.m_BlockSize = this.m_FieldOffset + this.m_FieldSize;
            return true;
        }

        /// <summary>
        /// Derives thickness, layer mass, porosity, wet density, top layer and per-class mass from
        /// the raw TSED, dry density and fraction arrays. It must run after those arrays are filled
        /// for the current time step. With cellIdx null it covers the whole grid; otherwise it
        /// walks only the given cells.
        /// </summary>
        private void UpdateBedParam(int timeIdx, int[] cellIdx = null)
        {
            // The ZLJ module supplies the per-cell core numbers and each core's sediment density.
            // The bed module supplies the porosity used for empty layers.
            SedZLJModule sedZlj = this.m_model.SedZLJ;
            SedimentBed sedimentBed = this.m_model.SedimentBed;
            // The count comes from the model grid, not from m_LC, so both are expected to agree
            // when no cell list is given.
            int length = cellIdx == null ? this.m_model.Grid.LC : cellIdx.Length;
            for (int index1 = 0; index1 < length; ++index1)
            {
                // The listed cell number is used only to pick the core. All arrays are indexed by
                // the loop position.
                int index2 = cellIdx == null ? index1 : cellIdx[index1];
                // LCORENO holds 1-based core numbers; the minus one turns it into an index into
                // Cores.
                int index3 = sedZlj.LCORENO[index2] - 1;
                // The layer loop runs over the model's KB, while the second pass uses m_KB. Both
                // are expected to be equal for these versions.
                for (int index4 = 0; index4 < this.m_model.KB; ++index4)
                {
                    // Thickness from layer mass and dry density, both still in file units. With
                    // TSED = 2 and dry density 1.6 this gives 0.01 * 2 / 1.6 = 0.0125. Below 1e-9
                    // mass or at non-positive density the layer counts as empty and gets zero.
                    if (this.m_TSED[index1][index4] >= 1E-09 && this.m_DryDensity[0][index1][index4] > 0.0)
                        this.m_Thickness[0][index1][index4] = 0.01f * this.m_TSED[index1][index4] / this.m_DryDensity[0][index1][index4];
                    else
                        this.m_Thickness[0][index1][index4] = 0.0f;
                    // Layer mass in output units is TSED times 10000. For example, 0.5 becomes
                    // 5000.
                    this.m_MassLayer[index1][index4] = this.m_TSED[index1][index4] * 10000f;
                    // Porosity and wet density must be computed before dry density is scaled by
                    // 1000 below. Reordering these lines would feed the scaled value into both.
                    this.m_Porosity[0][index1][index4] = 1f - this.m_DryDensity[0][index1][index4] / sedZlj.Cores[index3].SedDens;
                    // Porosity comes from this core's SedDens, not from SSG. With dry density 1.6
                    // and SedDens 2.65 the porosity is 1 - 1.6 / 2.65 = 0.396, and the wet density
                    // is 1000 * (1.6 + 0.396) = 1996.
                    this.m_WetDensity[0][index1][index4] = 1000f * OutputBedZLJ.BedWetDensity(this.m_DryDensity[0][index1][index4], this.m_Porosity[0][index1][index4]);
                    // Dry density is scaled in place. The buffer and time check in the callers
                    // keeps this from running twice on the same data for one time step.
                    this.m_DryDensity[0][index1][index4] = 1000f * this.m_DryDensity[0][index1][index4];
                }
            }
            // The second pass needs the thicknesses from the first pass for every cell before it
            // can pick the top layer.
            for (int index5 = 0; index5 < length; ++index5)
            {
                // The top layer defaults to KB when no layer is thicker than 1e-7. Otherwise it is
                // the 1-based index of the first such layer.
                this.m_TopLayer[0][index5][0] = m_KB;
                for (int index6 = 0; index6 < this.m_KB; ++index6)
                {
                    // With thicknesses [0, 0, 0.0125] the first layer above 1e-7 is the third one,
                    // so the top layer becomes 3. With all layers at zero it stays at KB.
                    if (this.m_Thickness[0][index5][index6] > 1E-07)
                    {
                        this.m_TopLayer[0][index5][0] = index6 + 1;
                        break;
                    }
                }
                for (int index7 = 0; index7 < this.m_KB; ++index7)
                {
                    // Per-class mass is fraction times layer mass. An empty layer (below 1e-9) has
                    // its fractions and masses zeroed and its porosity set to BEDPORC instead of
                    // the density-based value.
                    if (this.m_MassLayer[index5][index7] >= 1E-09)
                    {
                        // Fraction 0.3 of a 5000 layer gives 1500 for that class.
                        for (int index8 = 0; index8 < this.m_NSCM; ++index8)
                            this.m_Mass[index8][index5][index7] = this.m_Fraction[index8][index5][index7] * this.m_MassLayer[index5][index7];
                    }
                    else
                    {
                        for (int index8 = 0; index8 < this.m_NSCM; ++index8)
                        {
                            this.m_Fraction[index8][index5][index7] = 0.0f;
                            this.m_Mass[index8][index5][index7] = 0.0f;
                        }
                        // This replaces the density-based porosity from the first pass. For an
                        // empty layer that value would be 1 - 0 / SedDens = 1.
                        this.m_Porosity[0][index5][index7] = (float)sedimentBed.BEDPORC;
                    }
                }
            }
        }

        /// <summary>
        /// Decodes one 8400+ time block and returns the requested field. The result has the shape
        /// class, cell, layer. Returns null for parameters not listed.
        /// </summary>
        public float[][][] ReadField_8_4_0(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            // Decoding and derivation run only when no buffer is cached or the time step changes.
            // Repeated calls for other parameters at the same step reuse the arrays filled here.
            if (this.m_Buffer == null || this.m_TimeIdx != timeIdx)
            {
                // The decode below reads only from m_Buffer, starting at offset 0, which is
                // expected to hold this step's field bytes after this call.
                this.ReadBuffer(timeIdx);
                // Files from 8400 on are laid out field by field over all cells, in this order:
                // layer flags (int, LC*KB), shear, layer mass, dry density, fractions (class,
                // cell, layer), D50, erosion, deposition, then the three bed-load blocks when
                // NCALC_BL > 0, then toxics and toxic load when toxics are present. The running
                // offset only works if the reads keep exactly this order.
                int startIndex = 0;
                // One scratch row of KB flags is reused for every cell.
                int[] numArray = new int[this.m_KB];
                for (int index1 = 0; index1 < this.m_LC; ++index1)
                {
                    for (int index2 = 0; index2 < this.m_KB; ++index2)
                    {
                        numArray[index2] = BitConverter.ToInt32(this.m_Buffer, startIndex);
                        startIndex += 4;
                    }
                    // This stores the 0-based index of the first layer flagged 1. UpdateBedParam
                    // later overwrites the top layer for the cells it visits with a 1-based value
                    // derived from thickness.
                    for (int index2 = 0; index2 < this.m_KB; ++index2)
                    {
                        // When no layer of a cell is flagged 1, its top-layer entry keeps the
                        // value from the earlier step or from allocation.
                        if (numArray[index2] == 1)
                        {
                            this.m_TopLayer[0][index1][0] = index2;
                            break;
                        }
                    }
                }
                // With LC = 100, KB = 3 and NSCM = 2, the offsets are: shear at 1200, layer mass
                // at 1600, dry density at 2800, fractions at 4000, D50 at 6400, erosion at 6800,
                // deposition at 7200, and bed load from 7600.
                for (int index = 0; index < this.m_LC; ++index)
                {
                    this.m_TAU[0][index][0] = BitConverter.ToSingle(this.m_Buffer, startIndex);
                    startIndex += 4;
                }
                for (int index1 = 0; index1 < this.m_LC; ++index1)
                {
                    for (int index2 = 0; index2 < this.m_KB; ++index2)
                    {
                        // Raw layer mass goes into TSED, not m_Mass. m_Mass is filled later from
                        // fractions in UpdateBedParam.
                        this.m_TSED[index1][index2] = BitConverter.ToSingle(this.m_Buffer, startIndex);
                        startIndex += 4;
                    }
                }
                for (int index1 = 0; index1 < this.m_LC; ++index1)
                {
                    for (int index2 = 0; index2 < this.m_KB; ++index2)
                    {
                        // Dry density is stored raw here, and UpdateBedParam scales it by 1000. A
                        // read at the same step that finds a cached buffer does not decode again,
                        // so the scaling is applied once per decode.
                        this.m_DryDensity[0][index1][index2] = BitConverter.ToSingle(this.m_Buffer, startIndex);
                        startIndex += 4;
                    }
                }
                // Classes form the outer loop, so all cells and layers of class 0 come before
                // class 1. This matches the registered item size NSCM * KB * LC.
                for (int index1 = 0; index1 < this.m_NSCM; ++index1)
                {
                    for (int index2 = 0; index2 < this.m_LC; ++index2)
                    {
                        for (int index3 = 0; index3 < this.m_KB; ++index3)
                        {
                            this.m_Fraction[index1][index2][index3] = BitConverter.ToSingle(this.m_Buffer, startIndex);
                            startIndex += 4;
                        }
                    }
                }
                for (int index = 0; index < this.m_LC; ++index)
                {
                    this.m_D50[0][index][0] = BitConverter.ToSingle(this.m_Buffer, startIndex);
                    startIndex += 4;
                }
                for (int index = 0; index < this.m_LC; ++index)
                {
                    this.m_ETOTO[0][index][0] = BitConverter.ToSingle(this.m_Buffer, startIndex);
                    startIndex += 4;
                }
                for (int index = 0; index < this.m_LC; ++index)
                {
                    this.m_DEPO[0][index][0] = BitConverter.ToSingle(this.m_Buffer, startIndex);
                    startIndex += 4;
                }
                // The bed-load blocks exist in the record only when NCALC_BL > 0. Reading them
                // otherwise would shift every later offset.
                if (this.NCALC_BL > 0)
                {
                    // Bed load, X load and Y load are each laid out class by class over all cells,
                    // NSCM * LC floats per block.
                    for (int index1 = 0; index1 < this.m_NSCM; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_LC; ++index2)
                        {
                            this.m_CBL[index1][index2][0] = BitConverter.ToSingle(this.m_Buffer, startIndex);
                            startIndex += 4;
                        }
                    }
                    for (int index1 = 0; index1 < this.m_NSCM; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_LC; ++index2)
                        {
                            this.m_QSBDLDX[index1][index2][0] = BitConverter.ToSingle(this.m_Buffer, startIndex);
                            startIndex += 4;
                        }
                    }
                    for (int index1 = 0; index1 < this.m_NSCM; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_LC; ++index2)
                        {
                            this.m_QSBDLDY[index1][index2][0] = BitConverter.ToSingle(this.m_Buffer, startIndex);
                            startIndex += 4;
                        }
                    }
                }
                // Toxics are ordered toxic, cell, layer, and the toxic-load block that may follow
                // has one value per toxic and cell.
                if (this.HasToxics)
                {
                    for (int index1 = 0; index1 < this.m_NTOX; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_LC; ++index2)
                        {
                            for (int index3 = 0; index3 < this.m_KB; ++index3)
                            {
                                this.m_BedToxic[index1][index2][index3] = BitConverter.ToSingle(this.m_Buffer, startIndex);
                                startIndex += 4;
                            }
                        }
                    }
                    if (this.NCALC_BL > 0)
                    {
                        for (int index1 = 0; index1 < this.m_NTOX; ++index1)
                        {
                            for (int index2 = 0; index2 < this.m_LC; ++index2)
                            {
                                this.m_CBLTox[index1][index2][0] = BitConverter.ToSingle(this.m_Buffer, startIndex);
                                startIndex += 4;
                            }
                        }
                    }
                }
                // Derived fields must be rebuilt after all raw fields are decoded, because they
                // read TSED, dry density and fractions.
                this.UpdateBedParam(timeIdx, cellIdx);
            }
            // Every call reaches this switch, and a cached step serves the request directly from
            // the arrays.
            switch (parId)
            {
                case Parameters.Bed_Top:
                    return this.m_TopLayer;
                // ShearTot and Bed_TAU both map to the same shear array.
                case Parameters.ShearTot:
                case Parameters.Bed_TAU:
                    return this.m_TAU;
                case Parameters.Bed_D50:
                    return this.m_D50;
                case Parameters.Bed_ErosionRate:
                    return this.m_ETOTO;
                case Parameters.Bed_DepositionRate:
                    return this.m_DEPO;
                case Parameters.Bed_Load:
                    return this.m_CBL;
                case Parameters.Bed_LoadX:
                    return this.m_QSBDLDX;
                case Parameters.Bed_LoadY:
                    return this.m_QSBDLDY;
                case Parameters.Bed_Toxics:
                    // Toxics, fractions, mass, thickness and porosity are returned as deep copies,
                    // so callers can change them without altering the cached state. The other
                    // cases return the cached arrays themselves, which the next time step
                    // overwrites.
                    return DeepCopyByExpressionTrees.DeepClone<float[][][]>(this.m_BedToxic, null);
                case Parameters.Bed_ToxicLoad:
                    return this.m_CBLTox;
                case Parameters.Bed_Frac:
                    return DeepCopyByExpressionTrees.DeepClone<float[][][]>(this.m_Fraction, null);
                case Parameters.Bed_Mass:
                    return DeepCopyByExpressionTrees.DeepClone<float[][][]>(this.m_Mass, null);
                case Parameters.Bed_Thick:
                    return DeepCopyByExpressionTrees.DeepClone<float[][][]>(this.m_Thickness, null);
                case Parameters.Bed_Change:
                    // Bed change is recomputed on every call from the current thickness and top
                    // layer; it is not cached.
                    return this.GetBedChange(timeIdx, cellIdx);
                case Parameters.Bed_WetDensity:
                    // Wet density is returned as the cached array and is not deep-copied, unlike
                    // porosity.
                    return this.m_WetDensity;
                case Parameters.Bed_Porosity:
                    return DeepCopyByExpressionTrees.DeepClone<float[][][]>(this.m_Porosity, null);
                // Bed_DryDensity has no case here, so it returns null from this reader.
                // ReadCellBedOut handles it for cell lists.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Decodes one pre-8400 time block, where each cell's values are contiguous, and returns
        /// the requested field. It follows the same caching and return rules as ReadField_8_4_0.
        /// </summary>
        public float[][][] ReadField_8_3_0(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            if (this.m_Buffer == null || this.m_TimeIdx != timeIdx)
            {
                // The decode below reads m_Buffer with offsets from the computed record size num2
                // and does not use the registered items.
                this.ReadBuffer(timeIdx);
                // Per-cell record size in bytes for pre-8400 files, where each cell's values sit
                // together. It holds 4 leading floats (shear, D50, erosion, deposition), then per
                // class 3 load floats plus KB fractions, then per layer 3 values plus NTOX toxics
                // when toxics are on, then NTOX toxic-load floats when that block is written. With
                // NSCM = 2, KB = 3 and toxics off this is (4 + 2*6 + 3*3) * 4 = 100 bytes.
                int num2 = (4 + this.m_NSCM * (3 + this.m_KB) + this.m_KB * (3 + (this.m_model.IsToxicsOn ? this.m_NTOX : 0))) * 4 + (this.m_model.IsToxicsOn && this.NCALC_BL > 0 && m_ver >= 8300 ? this.m_NTOX : 0) * 4;
                for (int index3 = 0; index3 < this.m_LC; ++index3)
                {
                    // The record of cell i starts at i * num2. With the 100-byte record, cell 3
                    // starts at 300 and its shear is read there.
                    int num3 = index3 * num2;
                    this.m_TAU[0][index3][0] = BitConverter.ToSingle(this.m_Buffer, num3);
                }
                for (int index3 = 0; index3 < this.m_LC; ++index3)
                {
                    int num3 = index3 * num2 + 4;
                    // D50, erosion and deposition follow shear at +4, +8 and +12 in the record.
                    this.m_D50[0][index3][0] = BitConverter.ToSingle(this.m_Buffer, num3);
                }
                for (int index3 = 0; index3 < this.m_LC; ++index3)
                {
                    int num3 = index3 * num2 + 8;
                    this.m_ETOTO[0][index3][0] = BitConverter.ToSingle(this.m_Buffer, num3);
                }
                for (int index3 = 0; index3 < this.m_LC; ++index3)
                {
                    int num3 = index3 * num2 + 12;
                    this.m_DEPO[0][index3][0] = BitConverter.ToSingle(this.m_Buffer, num3);
                }
                for (int index3 = 0; index3 < this.m_LC; ++index3)
                {
                    // Only index 0 of the layer dimension is written for loads.
                    for (int index4 = 0; index4 < this.m_NSCM; ++index4)
                    {
                        // Class blocks start 16 bytes in, after the four leading floats, and each
                        // is (3 + KB) * 4 bytes. Within a block, bed load is at +16, X load at
                        // +20, Y load at +24 and the KB fractions from +28.
                        int num3 = index3 * num2 + index4 * (3 + this.m_KB) * 4 + 16;
                        this.m_CBL[index4][index3][0] = BitConverter.ToSingle(this.m_Buffer, num3);
                    }
                }
                if (this.m_model.IsToxicsOn && this.NCALC_BL > 0 && m_ver >= 8300)
                {
                    for (int index3 = 0; index3 < this.m_LC; ++index3)
                    {
                        // Toxic load sits after the header, the class blocks and the whole layer
                        // section, at the end of the cell record.
                        int num3 = index3 * num2 + this.m_NSCM * (3 + this.m_KB) * 4 + this.m_KB * (3 + (this.m_model.IsToxicsOn ? this.m_NTOX : 0)) * 4 + 16;
                        for (int index4 = 0; index4 < this.m_NTOX; ++index4)
                        {
                            this.m_CBLTox[index4][index3][0] = BitConverter.ToSingle(this.m_Buffer, num3);
                            num3 += 4;
                        }
                    }
                }
                for (int index3 = 0; index3 < this.m_LC; ++index3)
                {
                    for (int index4 = 0; index4 < this.m_NSCM; ++index4)
                    {
                        // X load is the second float of each class block and Y load the third.
                        int num3 = index3 * num2 + index4 * (3 + this.m_KB) * 4 + 20;
                        this.m_QSBDLDX[index4][index3][0] = BitConverter.ToSingle(this.m_Buffer, num3);
                    }
                }
                for (int index3 = 0; index3 < this.m_LC; ++index3)
                {
                    for (int index4 = 0; index4 < this.m_NSCM; ++index4)
                    {
                        int num3 = index3 * num2 + index4 * (3 + this.m_KB) * 4 + 24;
                        this.m_QSBDLDY[index4][index3][0] = BitConverter.ToSingle(this.m_Buffer, num3);
                    }
                }
                for (int index3 = 0; index3 < this.m_LC; ++index3)
                {
                    for (int index4 = 0; index4 < this.m_KB; ++index4)
                    {
                        // Layer values start after the 16-byte header and all class blocks. Each
                        // layer then takes (3 + NTOX) * 4 bytes. Inside a layer, top flag is at
                        // +16, mass at +20, dry density at +24 and toxics at +28.
                        int num3 = index3 * num2 + this.m_NSCM * (3 + this.m_KB) * 4 + index4 * (3 + (this.m_model.IsToxicsOn ? this.m_NTOX : 0)) * 4 + 20;
                        this.m_TSED[index3][index4] = BitConverter.ToSingle(this.m_Buffer, num3);
                    }
                }
                for (int index3 = 0; index3 < this.m_LC; ++index3)
                {
                    for (int index4 = 0; index4 < this.m_KB; ++index4)
                    {
                        // Dry density is the float after layer mass and is scaled by 1000 later in
                        // UpdateBedParam.
                        int num3 = index3 * num2 + this.m_NSCM * (3 + this.m_KB) * 4 + index4 * (3 + (this.m_model.IsToxicsOn ? this.m_NTOX : 0)) * 4 + 24;
                        this.m_DryDensity[0][index3][index4] = BitConverter.ToSingle(this.m_Buffer, num3);
                    }
                }
                // Fractions are resized to the current class, cell and layer counts before
                // filling, since the cached array may come from a different shape.
                ArrayResize.Resize3D<float>(ref this.m_Fraction, this.m_NSCM, this.m_LC, this.m_KB);
                for (int index3 = 0; index3 < this.m_LC; ++index3)
                {
                    for (int index4 = 0; index4 < this.m_NSCM; ++index4)
                    {
                        // With KB = 3, class 1 fractions start at 1 * 6 * 4 + 28 = 52 bytes into
                        // the record, and KB floats are read in a row.
                        int num3 = index3 * num2 + index4 * (3 + this.m_KB) * 4 + 28;
                        for (int index5 = 0; index5 < this.m_KB; ++index5)
                        {
                            this.m_Fraction[index4][index3][index5] = BitConverter.ToSingle(this.m_Buffer, num3);
                            num3 += 4;
                        }
                    }
                }
                // Bed toxics appear in the record only from version 8200 on and only when toxics
                // are on.
                if (this.m_model.IsToxicsOn && m_ver >= 8200)
                {
                    // The toxic array is resized to NTOX x LC x KB before it is filled, in case an
                    // earlier read stored a different shape.
                    ArrayResize.Resize3D<float>(ref this.m_BedToxic, this.m_NTOX, this.m_LC, this.m_KB);
                    for (int index3 = 0; index3 < this.m_LC; ++index3)
                    {
                        for (int index4 = 0; index4 < this.m_KB; ++index4)
                        {
                            // Toxics start after the top flag, mass and dry density of each layer
                            // entry, at +28, and NTOX floats are read in a row.
                            int num3 = index3 * num2 + this.m_NSCM * (3 + this.m_KB) * 4 + index4 * (3 + (this.m_model.IsToxicsOn ? this.m_NTOX : 0)) * 4 + 28;
                            for (int index5 = 0; index5 < this.m_NTOX; ++index5)
                            {
                                this.m_BedToxic[index5][index3][index4] = BitConverter.ToSingle(this.m_Buffer, num3);
                                num3 += 4;
                            }
                        }
                    }
                }
                // Runs after TSED, dry density and fractions for this step are in place, because
                // the derived fields depend on all three.
                this.UpdateBedParam(timeIdx, cellIdx);
            }
            switch (parId)
            {
                case Parameters.Bed_Top:
                    return this.m_TopLayer;
                case Parameters.ShearTot:
                case Parameters.Bed_TAU:
                    return this.m_TAU;
                case Parameters.Bed_D50:
                    return this.m_D50;
                case Parameters.Bed_ErosionRate:
                    return this.m_ETOTO;
                case Parameters.Bed_DepositionRate:
                    return this.m_DEPO;
                case Parameters.Bed_Load:
                    return this.m_CBL;
                case Parameters.Bed_LoadX:
                    return this.m_QSBDLDX;
                case Parameters.Bed_LoadY:
                    return this.m_QSBDLDY;
                // The return rules match ReadField_8_4_0, so toxics, fractions, mass, thickness
                // and porosity come back as copies.
                case Parameters.Bed_Toxics:
                    return DeepCopyByExpressionTrees.DeepClone<float[][][]>(this.m_BedToxic, null);
                case Parameters.Bed_ToxicLoad:
                    return this.m_CBLTox;
                case Parameters.Bed_Frac:
                    return DeepCopyByExpressionTrees.DeepClone<float[][][]>(this.m_Fraction, null);
                case Parameters.Bed_Mass:
                    return DeepCopyByExpressionTrees.DeepClone<float[][][]>(this.m_Mass, null);
                case Parameters.Bed_Thick:
                    return DeepCopyByExpressionTrees.DeepClone<float[][][]>(this.m_Thickness, null);
                case Parameters.Bed_Change:
                    return this.GetBedChange(timeIdx, cellIdx);
                case Parameters.Bed_WetDensity:
                    return this.m_WetDensity;
                case Parameters.Bed_Porosity:
                    return DeepCopyByExpressionTrees.DeepClone<float[][][]>(this.m_Porosity, null);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds a single-class, single-layer field of bed change per cell. It uses the summed
        /// layer thickness and the top layer from the last decoded step, so UpdateBedParam must
        /// already have run for this time.
        /// </summary>
        private float[][][] GetBedChange(int timeIdx, int[] cellIdx = null)
        {
            // The result has one class and one layer, with LC cells, and is allocated new on each
            // call.
            float[][][] numArray1 = ArrayResize.New<float>(1, this.LC, 1);
            // Cell arrays here use m_LC, and a cell list is passed to GetBedDelta unchanged.
            float[] numArray2 = new float[this.m_LC];
            int[] numArray3 = new int[this.m_LC];
            for (int index = 0; index < this.m_LC; ++index)
            {
                // The top layer is stored as float and truncated back to an int for GetBedDelta.
                numArray3[index] = (int)this.m_TopLayer[0][index][0];
                // Total bed thickness is the sum over layers. [0.01, 0.02, 0] gives 0.03.
                numArray2[index] = this.m_Thickness[0][index].Sum();
            }
            // The time passed is the time of this step from Times, together with the step index.
            float[] bedDelta = this.m_model.SedimentBed.GetBedDelta(this.Times[timeIdx], timeIdx, cellIdx, numArray2, numArray3);
            // The result is read for every cell, so GetBedDelta is expected to return at least LC
            // values.
            for (int index = 0; index < this.m_LC; ++index)
                numArray1[0][index][0] = bedDelta[index];
            return numArray1;
        }

        /// <summary>
        /// Field-by-field reader for 8400+ blocks that decodes only the requested parameter from
        /// computed offsets. It keeps no derived state, except that bed toxics are stored in
        /// m_BedToxic.
        /// </summary>
        public float[][][] ReadField_8_4_0_bak(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            float[][][] f = null;
            // This reader calls ReadBuffer on every call and checks no cache. Each field is
            // located by an offset computed from the 8400 field order.
            this.ReadBuffer(timeIdx);
            int startIndex1 = 0;
            switch (parId)
            {
                case Parameters.Bed_Top:
                    // The top-layer case reads LC integers from the block start into a
                    // single-layer array.
                    ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, 1);
                    startIndex1 = 0;
                    for (int index = 0; index < this.m_LC; ++index)
                    {
                        f[0][index][0] = BitConverter.ToInt32(this.m_Buffer, startIndex1);
                        startIndex1 += 4;
                    }
                    return f;
                case Parameters.ShearTot:
                case Parameters.Bed_TAU:
                    ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, 1);
                    // Shear follows the LC*KB integer layer flags.
                    startIndex1 = this.m_LC * this.m_KB * 4;
                    for (int index = 0; index < this.m_LC; ++index)
                    {
                        f[0][index][0] = BitConverter.ToSingle(this.m_Buffer, startIndex1);
                        startIndex1 += 4;
                    }
                    return f;
                case Parameters.Bed_D50:
                    ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, 1);
                    // D50 follows layer flags, shear, layer mass, dry density and NSCM fraction
                    // blocks: ((3 + NSCM) * LC * KB + LC) floats. With NSCM = 2, LC = 100 and KB =
                    // 3 that is 1600 floats, or 6400 bytes.
                    startIndex1 = ((3 + this.m_NSCM) * (this.m_LC * this.m_KB) + this.m_LC) * 4;
                    for (int index = 0; index < this.m_LC; ++index)
                    {
                        f[0][index][0] = BitConverter.ToSingle(this.m_Buffer, startIndex1);
                        startIndex1 += 4;
                    }
                    return f;
                case Parameters.Bed_ErosionRate:
                    ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, 1);
                    // Erosion is one more LC block past D50, 6800 bytes in the same example, and
                    // deposition is at 7200.
                    startIndex1 = ((3 + this.m_NSCM) * (this.m_LC * this.m_KB) + 2 * this.m_LC) * 4;
                    for (int index = 0; index < this.m_LC; ++index)
                    {
                        f[0][index][0] = BitConverter.ToSingle(this.m_Buffer, startIndex1);
                        startIndex1 += 4;
                    }
                    return f;
                case Parameters.Bed_DepositionRate:
                    ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, 1);
                    startIndex1 = ((3 + this.m_NSCM) * (this.m_LC * this.m_KB) + 3 * this.m_LC) * 4;
                    for (int index = 0; index < this.m_LC; ++index)
                    {
                        f[0][index][0] = BitConverter.ToSingle(this.m_Buffer, startIndex1);
                        startIndex1 += 4;
                    }
                    return f;
                case Parameters.Bed_Load:
                    // When NCALC_BL is not positive the load cases return null, since f is never
                    // allocated.
                    if (this.NCALC_BL > 0)
                    {
                        ArrayResize.Resize3D<float>(ref f, this.m_NSCM, this.m_LC, 1);
                        // Bed load starts after deposition, 7600 bytes in the example. X and Y
                        // load follow at NSCM * LC floats each.
                        startIndex1 = ((3 + this.m_NSCM) * (this.m_LC * this.m_KB) + 4 * this.m_LC) * 4;
                        for (int index1 = 0; index1 < this.m_NSCM; ++index1)
                        {
                            for (int index2 = 0; index2 < this.m_LC; ++index2)
                            {
                                f[index1][index2][0] = BitConverter.ToSingle(this.m_Buffer, startIndex1);
                                startIndex1 += 4;
                            }
                        }
                    }
                    return f;
                case Parameters.Bed_LoadX:
                    if (this.NCALC_BL > 0)
                    {
                        ArrayResize.Resize3D<float>(ref f, this.m_NSCM, this.m_LC, 1);
                        startIndex1 = ((3 + this.m_NSCM) * (this.m_LC * this.m_KB) + 4 * this.m_LC + this.m_NSCM * this.m_LC) * 4;
                        for (int index1 = 0; index1 < this.m_NSCM; ++index1)
                        {
                            for (int index2 = 0; index2 < this.m_LC; ++index2)
                            {
                                f[index1][index2][0] = BitConverter.ToSingle(this.m_Buffer, startIndex1);
                                startIndex1 += 4;
                            }
                        }
                    }
                    return f;
                case Parameters.Bed_LoadY:
                    if (this.NCALC_BL > 0)
                    {
                        ArrayResize.Resize3D<float>(ref f, this.m_NSCM, this.m_LC, 1);
                        startIndex1 = ((3 + this.m_NSCM) * (this.m_LC * this.m_KB) + 4 * this.m_LC + 2 * this.m_NSCM * this.m_LC) * 4;
                        for (int index1 = 0; index1 < this.m_NSCM; ++index1)
                        {
                            for (int index2 = 0; index2 < this.m_LC; ++index2)
                            {
                                f[index1][index2][0] = BitConverter.ToSingle(this.m_Buffer, startIndex1);
                                startIndex1 += 4;
                            }
                        }
                    }
                    return f;
                case Parameters.Bed_Toxics:
                    if (this.HasToxics)
                    {
                        ArrayResize.Resize3D<float>(ref f, this.m_NTOX, this.m_LC, this.m_KB);
                        // Toxics start after the bed-load blocks when those are present, which
                        // adds 3 * NSCM * LC floats.
                        startIndex1 = ((3 + this.m_NSCM) * (this.m_LC * this.m_KB) + 4 * this.m_LC) * 4 + (this.NCALC_BL <= 0 ? 0 : 3 * this.m_NSCM * this.m_LC * 4);
                        for (int index1 = 0; index1 < this.m_NTOX; ++index1)
                        {
                            for (int index2 = 0; index2 < this.m_LC; ++index2)
                            {
                                for (int index3 = 0; index3 < this.m_KB; ++index3)
                                {
                                    f[index1][index2][index3] = BitConverter.ToSingle(this.m_Buffer, startIndex1);
                                    startIndex1 += 4;
                                }
                            }
                        }
                    }
                    // f is stored in m_BedToxic even when HasToxics is false and f is still null.
                    // The case then breaks, and f is returned after the switch.
                    this.m_BedToxic = f;
                    break;
                case Parameters.Bed_ToxicLoad:
                    if (this.NCALC_BL > 0)
                    {
                        ArrayResize.Resize3D<float>(ref f, this.m_NTOX, this.m_LC, 1);
                        // Toxic load follows the toxics block, which adds NTOX * LC * KB floats to
                        // the bed-load end offset.
                        startIndex1 = ((3 + this.m_NSCM + this.m_NTOX) * (this.m_LC * this.m_KB) + 4 * this.m_LC + 3 * (this.m_NSCM * this.m_LC)) * 4;
                        for (int index1 = 0; index1 < this.m_NTOX; ++index1)
                        {
                            for (int index2 = 0; index2 < this.m_LC; ++index2)
                            {
                                f[index1][index2][0] = BitConverter.ToSingle(this.m_Buffer, startIndex1);
                                startIndex1 += 4;
                            }
                        }
                    }
                    return f;
                case Parameters.Bed_Frac:
                    ArrayResize.Resize3D<float>(ref f, this.m_NSCM, this.m_LC, this.m_KB);
                    // Fractions follow layer flags, shear, layer mass and dry density, so they
                    // start at (3 * LC * KB + LC) floats. That is 4000 bytes with LC = 100 and KB
                    // = 3.
                    startIndex1 = (3 * (this.m_LC * this.m_KB) + this.m_LC) * 4;
                    for (int index1 = 0; index1 < this.m_NSCM; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_LC; ++index2)
                        {
                            for (int index3 = 0; index3 < this.m_KB; ++index3)
                            {
                                f[index1][index2][index3] = BitConverter.ToSingle(this.m_Buffer, startIndex1);
                                startIndex1 += 4;
                            }
                        }
                    }
                    return f;
                case Parameters.Bed_Change:
                case Parameters.Bed_WetDensity:
                case Parameters.Bed_Porosity:
                case Parameters.Bed_Thick:
                case Parameters.Bed_Mass:
                    float[][] numArray1 = ArrayResize.New<float>(this.m_LC, this.m_KB);
                    // Raw layer mass follows the flags and shear, 1600 bytes in the example.
                    startIndex1 = (this.m_LC * this.m_KB + this.m_LC) * 4;
                    for (int index1 = 0; index1 < this.m_LC; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_KB; ++index2)
                        {
                            numArray1[index1][index2] = BitConverter.ToSingle(this.m_Buffer, startIndex1);
                            startIndex1 += 4;
                        }
                    }
                    float[][] numArray2 = ArrayResize.New<float>(this.m_LC, this.m_KB);
                    // Raw dry density follows layer mass, 2800 bytes in the example.
                    startIndex1 = (2 * (this.m_LC * this.m_KB) + this.m_LC) * 4;
                    for (int index1 = 0; index1 < this.m_LC; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_KB; ++index2)
                        {
                            numArray2[index1][index2] = BitConverter.ToSingle(this.m_Buffer, startIndex1);
                            startIndex1 += 4;
                        }
                    }
                    switch (parId)
                    {
                        case Parameters.Bed_Thick:
                            ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, this.m_KB);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_KB; ++index2)
                                    f[0][index1][index2] = OutputBedZLJ.BedThickness(numArray1[index1][index2], numArray2[index1][index2]);
                            }
                            return f;
                        case Parameters.Bed_DryDensity:
                            ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, this.m_KB);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_KB; ++index2)
                                    f[0][index1][index2] = 1000f * numArray2[index1][index2];
                            }
                            return f;
                        case Parameters.Bed_WetDensity:
                            ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, this.m_KB);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_KB; ++index2)
                                    f[0][index1][index2] = 1000f * OutputBedZLJ.BedWetDensity(numArray2[index1][index2], OutputBedZLJ.BedPorosity(numArray2[index1][index2], this.SSG), this.WaterDensity);
                            }
                            return f;
                        case Parameters.Bed_Porosity:
                            ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, this.m_KB);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_KB; ++index2)
                                {
                                    f[0][index1][index2] = OutputBedZLJ.BedPorosity(numArray2[index1][index2], this.SSG);
                                    // The empty test uses the layer mass scaled by 10000, the same
                                    // value the mass case uses.
                                    if (10000f * numArray1[index1][index2] <= 1E-09)
                                        f[0][index1][index2] = (float)this.m_model.SedimentBed.BEDPORC;
                                }
                            }
                            return f;
                        case Parameters.Bed_Mass:
                            ArrayResize.Resize3D<float>(ref f, this.m_NSCM, this.m_LC, this.m_KB);
                            float[][][] numArray3 = null;
                            ArrayResize.Resize3D<float>(ref numArray3, this.m_NSCM, this.m_LC, this.m_KB);
                            // Fractions are re-read from the same offset as the Bed_Frac case.
                            startIndex1 = (3 * (this.m_LC * this.m_KB) + this.m_LC) * 4;
                            for (int index1 = 0; index1 < this.m_NSCM; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_LC; ++index2)
                                {
                                    for (int index3 = 0; index3 < this.m_KB; ++index3)
                                    {
                                        numArray3[index1][index2][index3] = BitConverter.ToSingle(this.m_Buffer, startIndex1);
                                        startIndex1 += 4;
                                    }
                                }
                            }
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_KB; ++index2)
                                {
                                    // Class 0's slot first holds the scaled layer mass. The class
                                    // loop runs downward so that class 0 is overwritten last,
                                    // after every other class has used the total. Mass 0.5 with
                                    // fractions 0.3 and 0.7 gives 3500 for class 1 and then 1500
                                    // for class 0.
                                    f[0][index1][index2] = 10000f * numArray1[index1][index2];
                                    for (int index3 = this.m_NSCM - 1; index3 >= 0; --index3)
                                        f[index3][index1][index2] = f[0][index1][index2] > 1E-09 ? numArray3[index3][index1][index2] * f[0][index1][index2] : 0.0f;
                                }
                            }
                            return f;
                        case Parameters.Bed_Change:
                            float[] thickness = new float[this.m_LC];
                            int[] topLayer = new int[this.m_LC];
                            ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, this.m_KB);
                            startIndex1 = 0;
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_KB; ++index2)
                                {
                                    // The flag integers are read for every cell and layer into a
                                    // per-cell slot, so each cell's entry ends up holding the last
                                    // of its KB integers.
                                    topLayer[index1] = BitConverter.ToInt32(this.m_Buffer, startIndex1);
                                    startIndex1 += 4;
                                }
                            }
                            // The resize to one layer replaces the earlier three-dimensional shape
                            // before the per-cell deltas are written.
                            ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, 1);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_KB; ++index2)
                                    thickness[index1] += OutputBedZLJ.BedThickness(numArray1[index1][index2], numArray2[index1][index2]);
                            }
                            // Bed change here uses thickness summed with BedThickness from the raw
                            // values, not the cached arrays.
                            float[] bedDelta = this.m_model.SedimentBed.GetBedDelta(this.Times[timeIdx], timeIdx, cellIdx, thickness, topLayer);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                                f[0][index1][0] = bedDelta[index1];
                            return f;
                    }
                    break;
            }
            return f;
        }

        /// <summary>
        /// Per-parameter reader for the pre-8400 per-cell layout, using the same record size and
        /// offsets as ReadField_8_3_0, but decoding only what was asked for.
        /// </summary>
        public float[][][] ReadField_8_3_0_bak(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            float[][][] f = null;
            // No cached state is used, and each call decodes only the requested field from the
            // freshly read block.
            this.ReadBuffer(timeIdx);
            // The record size is computed with the same formula as ReadField_8_3_0, so both
            // readers agree on cell offsets.
            int num1 = (4 + this.m_NSCM * (3 + this.m_KB) + this.m_KB * (3 + (this.m_model.IsToxicsOn ? this.m_NTOX : 0))) * 4 + (this.m_model.IsToxicsOn && this.NCALC_BL > 0 && m_ver >= 8300 ? this.m_NTOX : 0) * 4;
            switch (parId)
            {
                case Parameters.Bed_Top:
                    ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, this.m_KB);
                    for (int index1 = 0; index1 < this.m_LC; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_KB; ++index2)
                        {
                            // The top flag is the first value of each layer entry and is read as
                            // an int.
                            int num2 = index1 * num1 + this.m_NSCM * (3 + this.m_KB) * 4 + index2 * (3 + (this.m_model.IsToxicsOn ? this.m_NTOX : 0)) * 4 + 16;
                            f[0][index1][index2] = BitConverter.ToInt32(this.m_Buffer, num2);
                        }
                    }
                    return f;
                case Parameters.ShearTot:
                case Parameters.Bed_TAU:
                    ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, 1);
                    for (int index = 0; index < this.m_LC; ++index)
                    {
                        // Shear is the first float of each cell record, followed by D50, erosion
                        // and deposition at +4, +8 and +12.
                        int num2 = index * num1;
                        f[0][index][0] = BitConverter.ToSingle(this.m_Buffer, num2);
                    }
                    return f;
                case Parameters.Bed_D50:
                    ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, 1);
                    for (int index = 0; index < this.m_LC; ++index)
                    {
                        int num2 = index * num1 + 4;
                        f[0][index][0] = BitConverter.ToSingle(this.m_Buffer, num2);
                    }
                    return f;
                case Parameters.Bed_ErosionRate:
                    ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, 1);
                    for (int index = 0; index < this.m_LC; ++index)
                    {
                        int num2 = index * num1 + 8;
                        f[0][index][0] = BitConverter.ToSingle(this.m_Buffer, num2);
                    }
                    return f;
                case Parameters.Bed_DepositionRate:
                    ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, 1);
                    for (int index = 0; index < this.m_LC; ++index)
                    {
                        int num2 = index * num1 + 12;
                        f[0][index][0] = BitConverter.ToSingle(this.m_Buffer, num2);
                    }
                    return f;
                case Parameters.Bed_Load:
                    ArrayResize.Resize3D<float>(ref f, this.m_NSCM, this.m_LC, 1);
                    for (int index1 = 0; index1 < this.m_LC; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_NSCM; ++index2)
                        {
                            // Class block k starts at 16 + k * (3 + KB) * 4 bytes. With KB = 3,
                            // class 1 bed load is at 40.
                            int num2 = index1 * num1 + index2 * (3 + this.m_KB) * 4 + 16;
                            f[index2][index1][0] = BitConverter.ToSingle(this.m_Buffer, num2);
                        }
                    }
                    return f;
                case Parameters.Bed_LoadX:
                    ArrayResize.Resize3D<float>(ref f, this.m_NSCM, this.m_LC, 1);
                    for (int index1 = 0; index1 < this.m_LC; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_NSCM; ++index2)
                        {
                            int num2 = index1 * num1 + index2 * (3 + this.m_KB) * 4 + 20;
                            f[index2][index1][0] = BitConverter.ToSingle(this.m_Buffer, num2);
                        }
                    }
                    return f;
                case Parameters.Bed_LoadY:
                    ArrayResize.Resize3D<float>(ref f, this.m_NSCM, this.m_LC, 1);
                    for (int index1 = 0; index1 < this.m_LC; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_NSCM; ++index2)
                        {
                            int num2 = index1 * num1 + index2 * (3 + this.m_KB) * 4 + 24;
                            f[index2][index1][0] = BitConverter.ToSingle(this.m_Buffer, num2);
                        }
                    }
                    return f;
                case Parameters.Bed_Toxics:
                    if (this.HasToxics)
                    {
                        ArrayResize.Resize3D<float>(ref f, this.m_NTOX, this.m_LC, this.m_KB);
                        for (int index1 = 0; index1 < this.m_LC; ++index1)
                        {
                            for (int index2 = 0; index2 < this.m_KB; ++index2)
                            {
                                // Toxics of layer k start at +28 in that layer's entry, after the
                                // top flag, mass and dry density.
                                int num2 = index1 * num1 + this.m_NSCM * (3 + this.m_KB) * 4 + index2 * (3 + (this.m_model.IsToxicsOn ? this.m_NTOX : 0)) * 4 + 28;
                                for (int index3 = 0; index3 < this.m_NTOX; ++index3)
                                {
                                    f[index3][index1][index2] = BitConverter.ToSingle(this.m_Buffer, num2);
                                    num2 += 4;
                                }
                            }
                        }
                    }
                    // Bed toxics are also kept in m_BedToxic, which ReadData returns for step 0.
                    this.m_BedToxic = f;
                    break;
                case Parameters.Bed_ToxicLoad:
                    if (this.m_model.IsToxicsOn && this.NCALC_BL > 0 && m_ver >= 8300)
                    {
                        ArrayResize.Resize3D<float>(ref f, this.m_NTOX, this.m_LC, 1);
                        for (int index1 = 0; index1 < this.m_LC; ++index1)
                        {
                            // Toxic load is at the end of the cell record, after the header
                            // floats, the class blocks and the layer section.
                            int num2 = index1 * num1 + this.m_NSCM * (3 + this.m_KB) * 4 + this.m_KB * (3 + (this.m_model.IsToxicsOn ? this.m_NTOX : 0)) * 4 + 16;
                            for (int index2 = 0; index2 < this.m_NTOX; ++index2)
                            {
                                f[index2][index1][0] = BitConverter.ToSingle(this.m_Buffer, num2);
                                num2 += 4;
                            }
                        }
                    }
                    return f;
                case Parameters.Bed_Frac:
                    ArrayResize.Resize3D<float>(ref f, this.m_NSCM, this.m_LC, this.m_KB);
                    for (int index1 = 0; index1 < this.m_LC; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_NSCM; ++index2)
                        {
                            // Each class block holds its KB fractions after the three load floats.
                            int num2 = index1 * num1 + index2 * (3 + this.m_KB) * 4 + 28;
                            for (int index3 = 0; index3 < this.m_KB; ++index3)
                            {
                                f[index2][index1][index3] = BitConverter.ToSingle(this.m_Buffer, num2);
                                num2 += 4;
                            }
                        }
                    }
                    return f;
                case Parameters.Bed_WetDensity:
                case Parameters.Bed_Porosity:
                case Parameters.Bed_Thick:
                case Parameters.Bed_Mass:
                    float[][] numArray1 = ArrayResize.New<float>(this.m_LC, this.m_KB);
                    for (int index1 = 0; index1 < this.m_LC; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_KB; ++index2)
                        {
                            // Layer mass is the second value of each layer entry, at +20 from the
                            // start of the layer section.
                            int num2 = index1 * num1 + this.m_NSCM * (3 + this.m_KB) * 4 + index2 * (3 + (this.m_model.IsToxicsOn ? this.m_NTOX : 0)) * 4 + 20;
                            numArray1[index1][index2] = BitConverter.ToSingle(this.m_Buffer, num2);
                        }
                    }
                    float[][] numArray2 = ArrayResize.New<float>(this.m_LC, this.m_KB);
                    for (int index1 = 0; index1 < this.m_LC; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_KB; ++index2)
                        {
                            // Dry density is the third value of each layer entry.
                            int num2 = index1 * num1 + this.m_NSCM * (3 + this.m_KB) * 4 + index2 * (3 + (this.m_model.IsToxicsOn ? this.m_NTOX : 0)) * 4 + 24;
                            numArray2[index1][index2] = BitConverter.ToSingle(this.m_Buffer, num2);
                        }
                    }
                    switch (parId)
                    {
                        case Parameters.Bed_Mass:
                            float[][][] numArray3 = null;
                            ArrayResize.Resize3D<float>(ref numArray3, this.m_NSCM, this.m_LC, this.m_KB);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_NSCM; ++index2)
                                {
                                    int num2 = index1 * num1 + index2 * (3 + this.m_KB) * 4 + 28;
                                    for (int index3 = 0; index3 < this.m_KB; ++index3)
                                    {
                                        numArray3[index2][index1][index3] = BitConverter.ToSingle(this.m_Buffer, num2);
                                        num2 += 4;
                                    }
                                }
                            }
                            ArrayResize.Resize3D<float>(ref f, this.m_NSCM, this.m_LC, this.m_KB);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_KB; ++index2)
                                {
                                    // Class 0 holds the scaled layer mass until the downward class
                                    // loop overwrites it last, as in the 8400 reader.
                                    f[0][index1][index2] = 10000f * numArray1[index1][index2];
                                    for (int index3 = this.m_NSCM - 1; index3 >= 0; --index3)
                                        f[index3][index1][index2] = f[0][index1][index2] > 1E-09 ? numArray3[index3][index1][index2] * f[0][index1][index2] : 0.0f;
                                }
                            }
                            return f;
                        case Parameters.Bed_Thick:
                            ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, this.m_KB);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_KB; ++index2)
                                    f[0][index1][index2] = OutputBedZLJ.BedThickness(numArray1[index1][index2], numArray2[index1][index2]);
                            }
                            return f;
                        case Parameters.Bed_WetDensity:
                            ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, this.m_KB);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_KB; ++index2)
                                    f[0][index1][index2] = 1000f * OutputBedZLJ.BedWetDensity(numArray2[index1][index2], OutputBedZLJ.BedPorosity(numArray2[index1][index2], this.SSG), this.WaterDensity);
                            }
                            return f;
                        case Parameters.Bed_Porosity:
                            ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, this.m_KB);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_KB; ++index2)
                                {
                                    f[0][index1][index2] = OutputBedZLJ.BedPorosity(numArray2[index1][index2], this.SSG);
                                    // A scaled layer mass at or below 1e-9 takes BEDPORC instead
                                    // of the SSG-based porosity.
                                    if (10000f * numArray1[index1][index2] <= 1E-09)
                                        f[0][index1][index2] = (float)this.m_model.SedimentBed.BEDPORC;
                                }
                            }
                            return f;
                    }
                    break;
            }
            return f;
        }

        /// <summary>
        /// Reads a version 100 time block. Each cell record holds 3 leading floats, then per class
        /// 3 load floats plus KB fractions, then per layer 3 values (top, mass, dry density).
        /// </summary>
        public float[][][] ReadField_1_0_0(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            float[][][] f = null;
            this.ReadBuffer(timeIdx);
            // The record is 3 leading floats, NSCM blocks of 3 + KB floats, and 3 floats per
            // layer. With NSCM = 2 and KB = 3 that is (3 + 12 + 9) * 4 = 96 bytes.
            int num = (3 + this.m_NSCM * (3 + this.m_KB) + this.m_KB * 3) * 4;
            switch (parId)
            {
                case Parameters.Bed_Toxics:
                    // Version 100 records have no toxics, so this reader returns null for them.
                    return null;
                case Parameters.Bed_Top:
                    ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, this.m_KB);
                    for (int index1 = 0; index1 < this.m_LC; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_KB; ++index2)
                        {
                            // Layer values come after the leading 3 floats and all class blocks, 3
                            // floats per layer, with the top flag first.
                            int num1 = index1 * num + (this.m_NSCM * (3 + this.m_KB) + index2 * 3 + 3) * 4;
                            // With NSCM = 2 and KB = 3, the top flag of layer 1 is at (12 + 3 + 3)
                            // * 4 = 72 bytes into the record.
                            f[0][index1][index2] = BitConverter.ToInt32(this.m_Buffer, num1);
                        }
                    }
                    return f;
                case Parameters.ShearTot:
                case Parameters.Bed_TAU:
                    ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, 1);
                    for (int index = 0; index < this.m_LC; ++index)
                    {
                        // Shear, D50 and erosion are the three leading floats at +0, +4 and +8.
                        // There is no deposition rate in this layout.
                        int num1 = index * num;
                        f[0][index][0] = BitConverter.ToSingle(this.m_Buffer, num1);
                    }
                    return f;
                case Parameters.Bed_D50:
                    ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, 1);
                    for (int index = 0; index < this.m_LC; ++index)
                    {
                        int num1 = index * num + 4;
                        f[0][index][0] = BitConverter.ToSingle(this.m_Buffer, num1);
                    }
                    return f;
                case Parameters.Bed_ErosionRate:
                    ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, 1);
                    for (int index = 0; index < this.m_LC; ++index)
                    {
                        int num1 = index * num + 8;
                        f[0][index][0] = BitConverter.ToSingle(this.m_Buffer, num1);
                    }
                    return f;
                case Parameters.Bed_Load:
                    ArrayResize.Resize3D<float>(ref f, this.m_NSCM, this.m_LC, 1);
                    for (int index1 = 0; index1 < this.m_LC; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_NSCM; ++index2)
                        {
                            // Class block k starts after the 3 leading floats. With KB = 3, class
                            // 1 bed load is at (6 + 3) * 4 = 36 bytes.
                            int num1 = index1 * num + (index2 * (3 + this.m_KB) + 3) * 4;
                            f[index2][index1][0] = BitConverter.ToSingle(this.m_Buffer, num1);
                        }
                    }
                    return f;
                case Parameters.Bed_LoadX:
                    ArrayResize.Resize3D<float>(ref f, this.m_NSCM, this.m_LC, 1);
                    for (int index1 = 0; index1 < this.m_LC; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_NSCM; ++index2)
                        {
                            int num1 = index1 * num + (index2 * (3 + this.m_KB) + 4) * 4;
                            f[index2][index1][0] = BitConverter.ToSingle(this.m_Buffer, num1);
                        }
                    }
                    return f;
                case Parameters.Bed_LoadY:
                    ArrayResize.Resize3D<float>(ref f, this.m_NSCM, this.m_LC, 1);
                    for (int index1 = 0; index1 < this.m_LC; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_NSCM; ++index2)
                        {
                            int num1 = index1 * num + (index2 * (3 + this.m_KB) + 5) * 4;
                            f[index2][index1][0] = BitConverter.ToSingle(this.m_Buffer, num1);
                        }
                    }
                    return f;
                case Parameters.Bed_Frac:
                    ArrayResize.Resize3D<float>(ref f, this.m_NSCM, this.m_LC, this.m_KB);
                    for (int index1 = 0; index1 < this.m_LC; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_NSCM; ++index2)
                        {
                            // Fractions come after the three load floats of each class block, at
                            // float 6 for class 0.
                            int num1 = index1 * num + (index2 * (3 + this.m_KB) + 6) * 4;
                            for (int index3 = 0; index3 < this.m_KB; ++index3)
                            {
                                f[index2][index1][index3] = BitConverter.ToSingle(this.m_Buffer, num1);
                                num1 += 4;
                            }
                        }
                    }
                    return f;
                case Parameters.Bed_WetDensity:
                case Parameters.Bed_Porosity:
                case Parameters.Bed_Thick:
                case Parameters.Bed_Mass:
                    float[][] numArray1 = ArrayResize.New<float>(this.m_LC, this.m_KB);
                    for (int index1 = 0; index1 < this.m_LC; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_KB; ++index2)
                        {
                            // Layer mass is at float 4 of each layer entry counted from the class
                            // section end, one past the top flag. Dry density is at float 5.
                            int num1 = index1 * num + (this.m_NSCM * (3 + this.m_KB) + index2 * 3 + 4) * 4;
                            numArray1[index1][index2] = BitConverter.ToSingle(this.m_Buffer, num1);
                        }
                    }
                    float[][] numArray2 = ArrayResize.New<float>(this.m_LC, this.m_KB);
                    for (int index1 = 0; index1 < this.m_LC; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_KB; ++index2)
                        {
                            int num1 = index1 * num + (this.m_NSCM * (3 + this.m_KB) + index2 * 3 + 5) * 4;
                            numArray2[index1][index2] = BitConverter.ToSingle(this.m_Buffer, num1);
                        }
                    }
                    switch (parId)
                    {
                        case Parameters.Bed_Mass:
                            float[][][] numArray3 = null;
                            ArrayResize.Resize3D<float>(ref numArray3, this.m_NSCM, this.m_LC, this.m_KB);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_NSCM; ++index2)
                                {
                                    int num1 = index1 * num + (index2 * (3 + this.m_KB) + 6) * 4;
                                    for (int index3 = 0; index3 < this.m_KB; ++index3)
                                    {
                                        numArray3[index2][index1][index3] = BitConverter.ToSingle(this.m_Buffer, num1);
                                        num1 += 4;
                                    }
                                }
                            }
                            ArrayResize.Resize3D<float>(ref f, this.m_NSCM, this.m_LC, this.m_KB);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_KB; ++index2)
                                {
                                    // The layer total is scaled by 10000 and split by fraction,
                                    // with class 0 written last, as in the other readers.
                                    f[0][index1][index2] = 10000f * numArray1[index1][index2];
                                    for (int index3 = this.m_NSCM - 1; index3 >= 0; --index3)
                                        f[index3][index1][index2] = f[0][index1][index2] > 1E-09 ? numArray3[index3][index1][index2] * f[0][index1][index2] : 0.0f;
                                }
                            }
                            return f;
                        case Parameters.Bed_Thick:
                            ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, this.m_KB);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_KB; ++index2)
                                    f[0][index1][index2] = OutputBedZLJ.BedThickness(numArray1[index1][index2], numArray2[index1][index2]);
                            }
                            return f;
                        case Parameters.Bed_WetDensity:
                            ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, this.m_KB);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_KB; ++index2)
                                    f[0][index1][index2] = 1000f * OutputBedZLJ.BedWetDensity(numArray2[index1][index2], OutputBedZLJ.BedPorosity(numArray2[index1][index2], this.SSG), this.WaterDensity);
                            }
                            return f;
                        case Parameters.Bed_Porosity:
                            float[][][] numArray4 = null;
                            float[][][] numArray5 = null;
                            ArrayResize.Resize3D<float>(ref numArray4, this.m_NSCM, this.m_LC, this.m_KB);
                            ArrayResize.Resize3D<float>(ref numArray5, this.m_NSCM, this.m_LC, this.m_KB);
                            // Here the class masses are read from a field-major offset rather than
                            // through the per-cell stride used above.
                            int startIndex2 = (3 * (this.m_LC * this.m_KB) + this.m_LC) * 4;
                            for (int index1 = 0; index1 < this.m_NSCM; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_LC; ++index2)
                                {
                                    for (int index3 = 0; index3 < this.m_KB; ++index3)
                                    {
                                        numArray5[index1][index2][index3] = BitConverter.ToSingle(this.m_Buffer, startIndex2);
                                        startIndex2 += 4;
                                    }
                                }
                            }
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_KB; ++index2)
                                    numArray4[0][index1][index2] = 10000f * numArray1[index1][index2];
                            }
                            ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, this.m_KB);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_KB; ++index2)
                                {
                                    f[0][index1][index2] = OutputBedZLJ.BedPorosity(numArray2[index1][index2], this.SSG);
                                    // A layer at or below 1e-9 scaled mass gets BEDPORC. Other
                                    // layers get the SSG-based porosity of their raw dry density.
                                    if (numArray4[0][index1][index2] <= 1E-09)
                                        f[0][index1][index2] = (float)this.m_model.SedimentBed.BEDPORC;
                                }
                            }
                            return f;
                    }
                    break;
            }
            return f;
        }

        /// <summary>
        /// Reads a version 102 time block and returns one field with the shape class, cell, single
        /// layer. Unlike the other readers it loads the block itself and opens the file only for
        /// the duration of the read when it was closed.
        /// </summary>
        public float[][][] ReadField_1_0_2(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            float[][][] f = null;
            if (this.m_Buffer == null || this.m_TimeIdx != timeIdx)
            {
                // The time index is set before the read, so a read at the same step on a later
                // call reuses m_Buffer.
                this.m_TimeIdx = timeIdx;
                bool isOpened = this.m_IsOpened;
                if (!isOpened)
                    this.Open(false);
                // Seeks to the start of the time block and skips the block lead-in, then
                // reads FieldSize bytes.
                long num = this.m_HeaderSize + timeIdx * this.m_BlockSize + this.m_FieldOffset;
                // With a 432-byte header, a 3208-byte block and an 8-byte lead-in, step 2 starts
                // at 432 + 6416 + 8 = 6856.
                this.m_Stream.Position = num;
                this.m_Buffer = this.m_Reader.ReadBytes((int)this.m_FieldSize);
                if (!isOpened)
                    this.Close();
            }
            // Each cell record has 2 leading floats and 3 floats per class. NSCM = 2 gives (2 + 6)
            // * 4 = 32 bytes.
            int num1 = (2 + 3 * this.m_NSCM) * 4;
            switch (parId)
            {
                case Parameters.Bed_Toxics:
                    return null;
                case Parameters.Bed_Top:
                    // Version 102 has one bed layer, so the top layer is always 1.
                    f = ArrayResize.Assign<float>(1, this.m_LC, 1, 1f);
                    return f;
                case Parameters.ShearTot:
                case Parameters.Bed_TAU:
                    ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, 1);
                    for (int index = 0; index < this.m_LC; ++index)
                    {
                        // Shear is the first float of the cell record and D50 the second.
                        int num2 = index * num1;
                        f[0][index][0] = BitConverter.ToSingle(this.m_Buffer, num2);
                    }
                    return f;
                case Parameters.Bed_D50:
                    ArrayResize.Resize3D<float>(ref f, 1, this.m_LC, 1);
                    for (int index = 0; index < this.m_LC; ++index)
                    {
                        int num2 = index * num1 + 4;
                        f[0][index][0] = BitConverter.ToSingle(this.m_Buffer, num2);
                    }
                    return f;
                case Parameters.Bed_Frac:
                    ArrayResize.Resize3D<float>(ref f, this.m_NSCM, this.m_LC, 1);
                    for (int index1 = 0; index1 < this.m_LC; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_NSCM; ++index2)
                        {
                            // Fractions are taken at float class * 3 + 3 of the cell record. With
                            // NSCM = 2, class 1 is at (3 + 3) * 4 = 24 bytes.
                            int num2 = index1 * num1 + (index2 * 3 + 3) * 4;
                            f[index2][index1][0] = BitConverter.ToSingle(this.m_Buffer, num2);
                        }
                    }
                    return f;
                case Parameters.Bed_WetDensity:
                case Parameters.Bed_Porosity:
                case Parameters.Bed_Thick:
                case Parameters.Bed_Mass:
                    // These scratch arrays are class by cell and have no layer dimension, since
                    // the layout has one bed per class.
                    float[][] numArray1 = ArrayResize.New<float>(this.m_NSCM, this.m_LC);
                    for (int index1 = 0; index1 < this.m_LC; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_NSCM; ++index2)
                        {
                            // Each class in a cell takes 3 floats. Mass is read at class*3 + 2 and
                            // thickness at class*3 + 4, counted in floats from the cell start.
                            int num2 = index1 * num1 + (index2 * 3 + 2) * 4;
                            numArray1[index2][index1] = BitConverter.ToSingle(this.m_Buffer, num2);
                        }
                    }
                    float[][] numArray2 = ArrayResize.New<float>(this.m_NSCM, this.m_LC);
                    for (int index1 = 0; index1 < this.m_LC; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_NSCM; ++index2)
                        {
                            int num2 = index1 * num1 + (index2 * 3 + 4) * 4;
                            numArray2[index2][index1] = BitConverter.ToSingle(this.m_Buffer, num2);
                        }
                    }
                    switch (parId)
                    {
                        case Parameters.Bed_Mass:
                            float[][][] numArray3 = null;
                            ArrayResize.Resize3D<float>(ref numArray3, this.m_NSCM, this.m_LC, 1);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_NSCM; ++index2)
                                {
                                    int num2 = index1 * num1 + (index2 * 3 + 3) * 4;
                                    numArray3[index2][index1][0] = BitConverter.ToSingle(this.m_Buffer, num2);
                                }
                            }
                            ArrayResize.Resize3D<float>(ref f, this.m_NSCM, this.m_LC, 1);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_NSCM; ++index2)
                                {
                                    f[index2][index1][0] = 10000f * numArray1[index2][index1];
                                    // Raw mass 0.5 with fraction 0.4 gives 5000 * 0.4 = 2000. A
                                    // scaled mass at or below 1e-9 gives zero.
                                    f[index2][index1][0] = f[index2][index1][0] > 1E-09 ? numArray3[index2][index1][0] * f[index2][index1][0] : 0.0f;
                                }
                            }
                            return f;
                        case Parameters.Bed_Thick:
                            ArrayResize.Resize3D<float>(ref f, this.m_NSCM, this.m_LC, 1);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_NSCM; ++index2)
                                    f[index2][index1][0] = numArray2[index2][index1];
                            }
                            return f;
                        case Parameters.Bed_WetDensity:
                            ArrayResize.Resize3D<float>(ref f, this.m_NSCM, this.m_LC, 1);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_NSCM; ++index2)
                                {
                                    // Dry density is rebuilt from mass and thickness because this
                                    // version stores no density. An empty class yields NaN from
                                    // BedDryDensity.
                                    float dryDensity = OutputBedZLJ.BedDryDensity(numArray1[index2][index1], numArray2[index2][index1]);
                                    // The value is returned as BedWetDensity gives it, with no
                                    // further scaling. Mass 5000 over thickness 0.5 gives dry
                                    // density 1.0, porosity 1 - 1 / 2.65 = 0.623 and wet density
                                    // 1.623.
                                    f[index2][index1][0] = OutputBedZLJ.BedWetDensity(dryDensity, OutputBedZLJ.BedPorosity(dryDensity, this.SSG), this.WaterDensity);
                                }
                            }
                            return f;
                        case Parameters.Bed_Porosity:
                            float[][][] numArray4 = null;
                            ArrayResize.Resize3D<float>(ref numArray4, this.m_NSCM, this.m_LC, this.m_KB);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_KB; ++index2)
                                    numArray4[0][index1][index2] = 10000f * numArray1[0][index1];
                            }
                            ArrayResize.Resize3D<float>(ref f, this.m_NSCM, this.m_LC, 1);
                            for (int index1 = 0; index1 < this.m_LC; ++index1)
                            {
                                for (int index2 = 0; index2 < this.m_NSCM; ++index2)
                                {
                                    float dryDensity = OutputBedZLJ.BedDryDensity(numArray1[index2][index1], numArray2[index2][index1]);
                                    // Porosity comes from the dry density rebuilt from mass and
                                    // thickness. An empty class gives NaN there and is then caught
                                    // by the BEDPORC rule only when class 0 is empty.
                                    f[index2][index1][0] = OutputBedZLJ.BedPorosity(dryDensity, this.SSG);
                                    if (numArray4[0][index1][0] <= 1E-09)
                                        f[index2][index1][0] = (float)this.m_model.SedimentBed.BEDPORC;
                                }
                            }
                            return f;
                    }
                    break;
            }
            return f;
        }

        /// <summary>
        /// Entry point for one parameter at one time step. Step 0 returns the initial bed state
        /// held by the sediment module. A cell list routes to the per-cell readers; otherwise the
        /// full-grid reader for the file version is used. Steps past SnapShots return null.
        /// </summary>
        public override float[][][] ReadData(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            float[][][] numArray = null;
            // Step 0 is served from initial state, and every later step is read from the file.
            int num = timeIdx == 0 ? 0 : 1;
            // A step index equal to SnapShots is still read, and only larger indices return null.
            if (timeIdx > this.SnapShots)
                return null;
            // The sediment module holds the initial-condition arrays used for step 0.
            SedimentModule sedimentModule = this.m_model.SedimentModule;
            if (num == 1)
            {
                // Full-grid reads dispatch on version: 8400 and above, 102, 100, then everything
                // else as 8300.
                if (cellIdx == null)
                    numArray = this.m_ver < 8400 ? (this.m_ver != 100 ? (this.m_ver != 102 ? this.ReadField_8_3_0(parId, timeIdx, cellIdx) : this.ReadField_1_0_2(parId, timeIdx, cellIdx)) : this.ReadField_1_0_0(parId, timeIdx, cellIdx)) : this.ReadField_8_4_0(parId, timeIdx, cellIdx);
                else
                    return this.ReadCellBedOut(parId, timeIdx, cellIdx);
            }
            else if (num == 0)
            {
                switch (parId)
                {
                    case Parameters.Bed_Top:
                        numArray = new float[1][][];
                        numArray[0] = new float[1][];
                        // The initial top layer is returned as a single row holding one value per
                        // cell, converted from int.
                        numArray[0][0] = Array.ConvertAll<int, float>(sedimentModule.TopLayerIC, x => x);
                        return numArray;
                    case Parameters.Bed_Mass:
                        return sedimentModule.MassIC;
                    case Parameters.Bed_Frac:
                        return sedimentModule.FractionIC;
                    case Parameters.Bed_Thick:
                        return new float[1][][] { sedimentModule.ThicknessIC };
                    case Parameters.Bed_WetDensity:
                        return new float[1][][] { sedimentModule.WetDensityIC };
                    case Parameters.Bed_Porosity:
                        return new float[1][][] { sedimentModule.PorosityIC };
                    case Parameters.Bed_Toxics:
                        // Toxics at step 0 come from m_BedToxic, which holds whatever the last
                        // toxics read stored, or null if none ran.
                        return this.m_BedToxic;
                    default:
                        // Parameters without an initial state give a zero field of one class, LC
                        // cells and one layer.
                        ArrayResize.Resize3D<float>(ref numArray, 1, this.LC, 1);
                        return numArray;
                }
            }
            return numArray;
        }

        /// <summary>
        /// Reads one parameter for chosen cells of a version 100 file by seeking straight to each
        /// cell's record. A null cell list means every cell. Cells the grid does not know are left
        /// at zero.
        /// </summary>
        public float[][][] ReadData100_Cell(
          Parameters parId,
          int timeIdx,
          int[] cellIdx = null)
        {
            // Only parameters registered during the scan can be read; others give null.
            if (!this.m_items.ContainsKey(parId))
                return null;
            // The item registered by the scan supplies the offset of this field inside a cell
            // record and its class and layer counts.
            OutputItem outputItem = this.m_items[parId];
            int layers = outputItem.Layers;
            int classes = outputItem.Classes;
            int length = cellIdx == null ? this.m_LC : cellIdx.Length;
            float[][][] f = null;
            // The result has one row per requested cell, in list order, not per grid cell.
            ArrayResize.Resize3D<float>(ref f, classes, length, layers);
            bool isOpened = this.m_IsOpened;
            // When the file was closed, it is opened here and closed again at the end, so the
            // caller's open state is kept.
            if (!isOpened)
                this.Open(false);
            for (int index = 0; index < length; ++index)
            {
                int numIdx = cellIdx == null ? index : cellIdx[index];
                // Grid.Cell takes a 1-based number, so the 0-based cell index is shifted by one.
                // Rows for cells it does not find stay zero.
                if (this.m_model.Grid.Cell(numIdx + 1) != null)
                {
                    // Record position: header, plus whole time blocks, plus the block lead-in,
                    // plus the cell number times the cell record size, plus the field offset
                    // within the record.
                    this.m_Stream.Position = this.m_HeaderSize + timeIdx * this.m_BlockSize + this.m_FieldOffset + (long)numIdx * this.m_CellSize + outputItem.Offset;
                    int count = outputItem.Classes * outputItem.Layers;
                    // One read covers all values of the item for this cell. Bed_Frac with NSCM = 2
                    // and KB = 3 reads 6 floats, 24 bytes.
                    byte[] buffer = this.m_Reader.ReadBytes(count * 4);
                    int num5 = 0;
                    if (parId == Parameters.Bed_TAU)
                        f[0][index][0] = BitConverter.ToSingle(buffer, 0);
                    if (parId == Parameters.Bed_D50)
                        f[0][index][0] = BitConverter.ToSingle(buffer, 0);
                    if (parId == Parameters.Bed_ErosionRate)
                        f[0][index][0] = BitConverter.ToSingle(buffer, 0);
                    // The buffer is walked class by class and then layer by layer, and only reads
                    // for the requested parameter advance the position. Fraction values fill class
                    // 0 layers first, then class 1.
                    for (int index1 = 0; index1 < this.m_NSCM; ++index1)
                    {
                        if (parId == Parameters.Bed_Load)
                        {
                            f[index1][index][0] = BitConverter.ToSingle(buffer, num5);
                            num5 += 4;
                        }
                        if (parId == Parameters.Bed_LoadX)
                        {
                            f[index1][index][0] = BitConverter.ToSingle(buffer, num5);
                            num5 += 4;
                        }
                        if (parId == Parameters.Bed_LoadY)
                        {
                            f[index1][index][0] = BitConverter.ToSingle(buffer, num5);
                            num5 += 4;
                        }
                        for (int index2 = 0; index2 < this.m_KB; ++index2)
                        {
                            if (parId == Parameters.Bed_Frac)
                            {
                                f[index1][index][index2] = BitConverter.ToSingle(buffer, num5);
                                num5 += 4;
                            }
                        }
                    }
                    // Layer fields fill layer slots of class 0, one float or int per layer in
                    // buffer order.
                    for (int index1 = 0; index1 < this.m_KB; ++index1)
                    {
                        if (parId == Parameters.Bed_Top)
                        {
                            f[0][index][index1] = BitConverter.ToInt32(buffer, num5);
                            num5 += 4;
                        }
                        if (parId == Parameters.Bed_Mass)
                        {
                            f[0][index][index1] = BitConverter.ToSingle(buffer, num5);
                            num5 += 4;
                        }
                        if (parId == Parameters.Bed_DryDensity)
                        {
                            f[0][index][index1] = BitConverter.ToSingle(buffer, num5);
                            num5 += 4;
                        }
                    }
                }
            }
            if (!isOpened)
                this.Close();
            return f;
        }

        /// <summary>
        /// Per-cell reader for version 102. It only serves shear, D50, mass, fraction and
        /// thickness; anything else gives null.
        /// </summary>
        public float[][][] ReadData102_Cell(
          Parameters parId,
          int timeIdx,
          int[] cellIdx = null)
        {
            // Any parameter outside these five, or one the scan did not register, returns null
            // before the file is touched.
            if (!(new Parameters[5]
            {
        Parameters.Bed_TAU,
        Parameters.Bed_D50,
        Parameters.Bed_Mass,
        Parameters.Bed_Frac,
        Parameters.Bed_Thick
            }).Contains<Parameters>(parId) || !this.m_items.ContainsKey(parId))
                return null;
            OutputItem outputItem = this.m_items[parId];
            int layers = outputItem.Layers;
            int classes = outputItem.Classes;
            int length = cellIdx == null ? this.m_LC : cellIdx.Length;
            float[][][] f = null;
            int count;
            byte[] buffer;
            int startIndex = 0;
            ArrayResize.Resize3D<float>(ref f, classes, length, layers);
            bool isOpened = this.m_IsOpened;
            if (!isOpened)
                this.Open(false);
            for (int index = 0; index < length; ++index)
            {
                int numIdx = cellIdx == null ? index : cellIdx[index];
                if (this.m_model.Grid.Cell(numIdx + 1) != null)
                {
                    // The seek uses the item offset inside the cell record, as in the version 100
                    // cell reader.
                    this.m_Stream.Position = this.m_HeaderSize + timeIdx * this.m_BlockSize + this.m_FieldOffset + (long)numIdx * this.m_CellSize + outputItem.Offset;
                    count = outputItem.Classes * outputItem.Layers;
                    buffer = this.m_Reader.ReadBytes(count * 4);
                    startIndex = 0;
                    if (parId == Parameters.Bed_TAU)
                        f[0][index][0] = BitConverter.ToSingle(buffer, 0);
                    if (parId == Parameters.Bed_D50)
                        f[0][index][0] = BitConverter.ToSingle(buffer, 0);
                    // Each class takes the next float of the buffer, so the read assumes that the
                    // item's NSCM values lie next to each other from its offset.
                    for (int index1 = 0; index1 < this.m_NSCM; ++index1)
                    {
                        if (parId == Parameters.Bed_Mass)
                        {
                            f[index1][index][0] = BitConverter.ToSingle(buffer, startIndex);
                            startIndex += 4;
                        }
                        if (parId == Parameters.Bed_Frac)
                        {
                            f[index1][index][0] = BitConverter.ToSingle(buffer, startIndex);
                            startIndex += 4;
                        }
                        if (parId == Parameters.Bed_Thick)
                        {
                            f[index1][index][0] = BitConverter.ToSingle(buffer, startIndex);
                            startIndex += 4;
                        }
                    }
                }
            }
            if (!isOpened)
                this.Close();
            return f;
        }

        /// <summary>
        /// Per-cell reader for the pre-8400 per-cell layout. It seeks to each cell record and then
        /// to the field inside it, using the same record size as ReadField_8_3_0.
        /// </summary>
        public float[][][] ReadData8300_Cell(
          Parameters parId,
          int timeIdx,
          int[] cellIdx = null)
        {
            if (!this.m_items.ContainsKey(parId))
                return null;
            OutputItem outputItem = this.m_items[parId];
            int layers = outputItem.Layers;
            int classes = outputItem.Classes;
            int length = cellIdx == null ? this.m_LC : cellIdx.Length;
            float[][][] f = null;
            // Most fields read a single float. The layer section below changes this count.
            int count1 = 1;
            byte[] buffer;
            int startIndex = 0;
            ArrayResize.Resize3D<float>(ref f, classes, length, layers);
            bool isOpened = this.m_IsOpened;
            if (!isOpened)
                this.Open(false);
            // Same record size formula as ReadField_8_3_0. With NSCM = 2, KB = 3 and toxics off,
            // cell 4 starts 400 bytes into the block data.
            int num4 = (4 + this.m_NSCM * (3 + this.m_KB) + this.m_KB * (3 + (this.m_model.IsToxicsOn ? this.m_NTOX : 0))) * 4 + (this.m_model.IsToxicsOn && this.NCALC_BL > 0 && m_ver >= 8300 ? this.m_NTOX : 0) * 4;
            for (int index1 = 0; index1 < length; ++index1)
            {
                int num5 = cellIdx == null ? index1 : cellIdx[index1];
                if (this.m_model.Grid.Cell(num5 + 1) != null)
                {
                    // This is the start of this cell's record in the requested time block. Leading
                    // floats are then reached by skipping 0, 4, 8 or 12 bytes.
                    this.m_Stream.Position = this.m_HeaderSize + timeIdx * this.m_BlockSize + this.m_FieldOffset + num5 * (long)num4;
                    if (parId == Parameters.Bed_TAU)
                    {
                        buffer = this.m_Reader.ReadBytes(count1 * 4);
                        f[0][index1][0] = BitConverter.ToSingle(buffer, startIndex);
                    }
                    if (parId == Parameters.Bed_D50)
                    {
                        // The relative skip works because the stream sits at the record start
                        // right after the absolute seek.
                        this.m_Stream.Position += 4L;
                        buffer = this.m_Reader.ReadBytes(count1 * 4);
                        f[0][index1][0] = BitConverter.ToSingle(buffer, startIndex);
                    }
                    if (parId == Parameters.Bed_ErosionRate)
                    {
                        this.m_Stream.Position += 8L;
                        buffer = this.m_Reader.ReadBytes(count1 * 4);
                        f[0][index1][0] = BitConverter.ToSingle(buffer, startIndex);
                    }
                    if (parId == Parameters.Bed_DepositionRate)
                    {
                        this.m_Stream.Position += 12L;
                        buffer = this.m_Reader.ReadBytes(count1 * 4);
                        f[0][index1][0] = BitConverter.ToSingle(buffer, startIndex);
                    }
                    for (int index2 = 0; index2 < this.m_NSCM; ++index2)
                    {
                        // The stream is reset to the record start for every class, because each
                        // read above moved it forward.
                        this.m_Stream.Position = this.m_HeaderSize + timeIdx * this.m_BlockSize + this.m_FieldOffset + num5 * (long)num4;
                        startIndex = 0;
                        if (parId == Parameters.Bed_Load)
                        {
                            // Class block k starts at k * (3 + KB) * 4 + 16. Bed load is its first
                            // float, X load is at +20 and Y load at +24.
                            this.m_Stream.Position += index2 * (3 + this.m_KB) * 4 + 16;
                            buffer = this.m_Reader.ReadBytes(count1 * 4);
                            f[index2][index1][0] = BitConverter.ToSingle(buffer, startIndex);
                            startIndex += 4;
                        }
                        if (parId == Parameters.Bed_LoadX)
                        {
                            this.m_Stream.Position += index2 * (3 + this.m_KB) * 4 + 20;
                            buffer = this.m_Reader.ReadBytes(count1 * 4);
                            f[index2][index1][0] = BitConverter.ToSingle(buffer, startIndex);
                            startIndex += 4;
                        }
                        if (parId == Parameters.Bed_LoadY)
                        {
                            this.m_Stream.Position += index2 * (3 + this.m_KB) * 4 + 24;
                            buffer = this.m_Reader.ReadBytes(count1 * 4);
                            f[index2][index1][0] = BitConverter.ToSingle(buffer, startIndex);
                            startIndex += 4;
                        }
                        if (parId == Parameters.Bed_Frac)
                        {
                            this.m_Stream.Position += index2 * (3 + this.m_KB) * 4 + 28;
                            // All KB fractions of the class are read in one go from the start of
                            // its fraction run.
                            buffer = this.m_Reader.ReadBytes(this.m_KB * 4);
                            startIndex = 0;
                            for (int index3 = 0; index3 < this.m_KB; ++index3)
                            {
                                f[index2][index1][index3] = BitConverter.ToSingle(buffer, startIndex);
                                startIndex += 4;
                            }
                        }
                    }
                    if (parId == Parameters.Bed_Top || parId == Parameters.Bed_Mass || parId == Parameters.Bed_DryDensity || this.m_model.IsToxicsOn && parId == Parameters.Bed_Toxics)
                    {
                        // This skips the header floats and all class blocks to reach the first
                        // layer, then reads the whole layer section in one go.
                        this.m_Stream.Position += this.m_NSCM * (3 + this.m_KB) * 4 + 16;
                        // With toxics on, KB = 3 and NTOX = 1, the layer section is 12 floats, 48
                        // bytes. With toxics off it is 9 floats.
                        count1 = this.m_model.IsToxicsOn ? this.m_KB * (3 + this.m_NTOX) : this.m_KB * 3;
                        buffer = this.m_Reader.ReadBytes(count1 * 4);
                        startIndex = 0;
                        for (int index2 = 0; index2 < this.m_KB; ++index2)
                        {
                            // Each layer starts at a stride of (3 + NTOX) floats with toxics on,
                            // and 3 floats without. Top, mass and dry density sit at +0, +4 and +8
                            // within it.
                            startIndex = this.m_model.IsToxicsOn ? index2 * (3 + this.m_NTOX) * 4 : index2 * 3 * 4;
                            if (parId == Parameters.Bed_Top)
                            {
                                f[0][index1][index2] = BitConverter.ToInt32(buffer, startIndex);
                                startIndex += 4;
                            }
                            if (parId == Parameters.Bed_Mass)
                            {
                                // Mass is the second value of the layer entry, so 4 bytes are
                                // skipped past the top flag.
                                startIndex += 4;
                                f[0][index1][index2] = BitConverter.ToSingle(buffer, startIndex);
                                startIndex += 4;
                            }
                            if (parId == Parameters.Bed_DryDensity)
                            {
                                startIndex += 8;
                                f[0][index1][index2] = BitConverter.ToSingle(buffer, startIndex);
                                startIndex += 4;
                            }
                            if (this.m_model.IsToxicsOn && parId == Parameters.Bed_Toxics)
                            {
                                for (int index3 = 0; index3 < this.m_NTOX; ++index3)
                                {
                                    // Toxic j of a layer is at float 3 + j of that layer entry.
                                    startIndex = index2 * (3 + this.m_NTOX) * 4 + 4 * (3 + index3);
                                    f[index3][index1][index2] = BitConverter.ToSingle(buffer, startIndex);
                                    startIndex += 4;
                                }
                            }
                        }
                    }
                    if (m_ver >= 8300 && this.m_model.IsToxicsOn && this.NCALC_BL > 0 && parId == Parameters.Bed_ToxicLoad)
                    {
                        this.m_Stream.Position += this.m_NSCM * (3 + this.m_KB) * 4;
                        this.m_Stream.Position += this.m_model.IsToxicsOn ? m_KB * (long)(3 + this.m_NTOX) : this.m_KB * 3 + 16;
                        // NTOX floats are read from the reached position, one per toxic, into the
                        // single layer slot.
                        buffer = this.m_Reader.ReadBytes(this.m_NTOX * 4);
                        startIndex = 0;
                        for (int index2 = 0; index2 < this.m_NTOX; ++index2)
                        {
                            f[index2][index1][0] = BitConverter.ToSingle(buffer, startIndex);
                            startIndex += 4;
                        }
                    }
                }
            }
            if (!isOpened)
                this.Close();
            return f;
        }

        /// <summary>
        /// Per-cell dispatch by version, matching the full-grid dispatch in ReadData.
        /// </summary>
        public override float[][][] ReadCellData(Parameters parId, int timeIdx, int[] cellIdx = null)
        {
            // 8400 and later go to ReadCell_084 with its last argument set to true. The other
            // versions use the per-cell readers in this class.
            if (m_ver >= 8400)
                return this.ReadCell_084(parId, timeIdx, cellIdx, true);
            if (m_ver == 100)
                return this.ReadData100_Cell(parId, timeIdx, cellIdx);
            // Version 100 and 102 files get their own per-cell readers, and every other pre-8400
            // version uses the 8300 record layout.
            return m_ver == 102 ? this.ReadData102_Cell(parId, timeIdx, cellIdx) : this.ReadData8300_Cell(parId, timeIdx, cellIdx);
        }

        /// <summary>
        /// Per-cell counterpart of the full-grid readers. It reads raw values for the chosen cells
        /// and derives top layer, mass, thickness, densities and porosity from them. A null cell
        /// list means the whole model grid.
        /// </summary>
        public float[][][] ReadCellBedOut(
          Parameters parId,
          int timeIdx,
          int[] cellIdx = null)
        {
            float[][][] f1 = null;
            float[][][] f2 = null;
            // The raw value of the requested parameter is read first. Pass-through cases return it
            // as is, and derived cases replace it.
            float[][][] f3 = this.ReadCellData(parId, timeIdx, cellIdx);
            // A null cell list sizes the result from the model grid, not from the file's LC.
            int length = cellIdx == null ? this.m_model.Grid.LC : cellIdx.Length;
            switch (parId)
            {
                case Parameters.Bed_Top:
                    float[][][] numArray1 = null;
                    // This scratch array holds per-layer thickness for the top-layer search, and
                    // only its layer 0 is filled for version 102.
                    ArrayResize.Resize3D<float>(ref numArray1, 1, length, this.m_KB);
                    if (this.m_ver != 102)
                    {
                        f1 = this.ReadCellData(Parameters.Bed_Mass, timeIdx, cellIdx);
                        f2 = this.ReadCellData(Parameters.Bed_DryDensity, timeIdx, cellIdx);
                        ArrayResize.Resize3D<float>(ref f3, 1, length, this.m_KB);
                        for (int index1 = 0; index1 < length; ++index1)
                        {
                            for (int index2 = 0; index2 < this.m_KB; ++index2)
                                numArray1[0][index1][index2] = OutputBedZLJ.BedThickness(f1[0][index1][index2], f2[0][index1][index2]);
                        }
                    }
                    else
                    {
                        f1 = this.ReadCellData(Parameters.Bed_Mass, timeIdx, cellIdx);
                        f2 = this.ReadCellData(Parameters.Bed_Thick, timeIdx, cellIdx);
                        ArrayResize.Resize3D<float>(ref f3, this.m_NSCM, length, 1);
                        for (int index1 = 0; index1 < length; ++index1)
                        {
                            for (int index2 = 0; index2 < this.m_NSCM; ++index2)
                                numArray1[0][index1][0] += f2[index2][index1][0];
                        }
                    }
                    // The search for the top layer runs over one layer for version 102 and over
                    // the model layer count otherwise. The result is the 1-based first layer
                    // thicker than 1e-7, or the layer count when none is.
                    int num1 = this.m_ver == 102 ? 1 : this.m_model.KB;
                    for (int index1 = 0; index1 < length; ++index1)
                    {
                        // With layer thicknesses [0, 0.02, 0.01] the result is 2. With all at zero
                        // it is the layer count.
                        f3[0][index1][0] = num1;
                        for (int index2 = 0; index2 < num1; ++index2)
                        {
                            if (numArray1[0][index1][index2] > 1E-07)
                            {
                                f3[0][index1][0] = index2 + 1;
                                break;
                            }
                        }
                    }
                    return f3;
                case Parameters.ShearTot:
                case Parameters.Bed_TAU:
                    // Shear, D50, rates, loads, toxics and fractions need no derivation, so the
                    // raw read is returned.
                    return f3;
                case Parameters.Bed_D50:
                    return f3;
                case Parameters.Bed_ErosionRate:
                    return f3;
                case Parameters.Bed_DepositionRate:
                    return f3;
                case Parameters.Bed_Load:
                    return f3;
                case Parameters.Bed_LoadX:
                    return f3;
                case Parameters.Bed_LoadY:
                    return f3;
                case Parameters.Bed_Toxics:
                    return f3;
                case Parameters.Bed_ToxicLoad:
                    return f3;
                case Parameters.Bed_Frac:
                    return f3;
                case Parameters.Bed_Mass:
                    float[][][] numArray2 = null;
                    ArrayResize.Resize3D<float>(ref numArray2, this.m_NSCM, length, this.m_KB);
                    // Fractions are read separately and applied to the scaled layer mass held in
                    // class 0 of the raw mass read.
                    float[][][] f4 = this.ReadCellData(Parameters.Bed_Frac, timeIdx, cellIdx);
                    for (int index1 = 0; index1 < length; ++index1)
                    {
                        for (int index2 = 0; index2 < this.m_KB; ++index2)
                        {
                            // Raw layer mass is scaled by 10000 before splitting by fraction. A
                            // mass of 0.5 with fraction 0.3 gives 5000 * 0.3 = 1500. Layers at or
                            // below 1e-9 give zero for every class.
                            f3[0][index1][index2] = 10000f * f3[0][index1][index2];
                            for (int index3 = 0; index3 < this.m_NSCM; ++index3)
                                numArray2[index3][index1][index2] = f3[0][index1][index2] > 1E-09 ? f4[index3][index1][index2] * f3[0][index1][index2] : 0.0f;
                        }
                    }
                    return numArray2;
                case Parameters.Bed_Thick:
                    if (this.m_ver != 102)
                    {
                        f1 = this.ReadCellData(Parameters.Bed_Mass, timeIdx, cellIdx);
                        f2 = this.ReadCellData(Parameters.Bed_DryDensity, timeIdx, cellIdx);
                        ArrayResize.Resize3D<float>(ref f3, 1, length, this.m_KB);
                        for (int index1 = 0; index1 < length; ++index1)
                        {
                            for (int index2 = 0; index2 < this.m_KB; ++index2)
                                f3[0][index1][index2] = OutputBedZLJ.BedThickness(f1[0][index1][index2], f2[0][index1][index2]);
                        }
                    }
                    else
                        f3 = this.ReadCellData(Parameters.Bed_Thick, timeIdx, cellIdx);
                    return f3;
                case Parameters.Bed_WetDensity:
                    if (this.m_ver != 102)
                    {
                        f2 = this.ReadCellData(Parameters.Bed_DryDensity, timeIdx, cellIdx);
                        ArrayResize.Resize3D<float>(ref f3, 1, length, this.m_KB);
                        for (int index1 = 0; index1 < length; ++index1)
                        {
                            for (int index2 = 0; index2 < this.m_KB; ++index2)
                                f3[0][index1][index2] = 1000f * OutputBedZLJ.BedWetDensity(f2[0][index1][index2], OutputBedZLJ.BedPorosity(f2[0][index1][index2], this.SSG), this.WaterDensity);
                        }
                    }
                    else
                    {
                        f1 = this.ReadCellData(Parameters.Bed_Mass, timeIdx, cellIdx);
                        f2 = this.ReadCellData(Parameters.Bed_Thick, timeIdx, cellIdx);
                        ArrayResize.Resize3D<float>(ref f3, 1, length, 1);
                        for (int index1 = 0; index1 < length; ++index1)
                        {
                            for (int index2 = 0; index2 < 1; ++index2)
                            {
                                // Only class 0 is used for version 102. Its dry density is rebuilt
                                // from mass and thickness and may be NaN for an empty class.
                                float dryDensity = OutputBedZLJ.BedDryDensity(f1[index2][index1][0], f2[index2][index1][0]);
                                f3[index2][index1][0] = OutputBedZLJ.BedWetDensity(dryDensity, OutputBedZLJ.BedPorosity(dryDensity, this.SSG), this.WaterDensity);
                            }
                        }
                    }
                    return f3;
                case Parameters.Bed_DryDensity:
                    // The 1000 scaling is applied only for 8400+ files; older versions return the
                    // raw values read.
                    if (this.m_ver >= 8400)
                    {
                        f2 = this.ReadCellData(Parameters.Bed_DryDensity, timeIdx, cellIdx);
                        ArrayResize.Resize3D<float>(ref f3, 1, length, this.m_KB);
                        for (int index1 = 0; index1 < length; ++index1)
                        {
                            for (int index2 = 0; index2 < this.m_KB; ++index2)
                                f3[0][index1][index2] = 1000f * f2[0][index1][index2];
                        }
                    }
                    // Before 8400 this case returns the raw values from the first read unchanged.
                    return f3;
                case Parameters.Bed_Porosity:
                    float[][][] numArray3 = null;
                    ArrayResize.Resize3D<float>(ref numArray3, 1, length, this.m_KB);
                    // Raw mass is needed in both branches for the empty-layer test.
                    f1 = this.ReadCellData(Parameters.Bed_Mass, timeIdx, cellIdx);
                    if (this.m_ver != 102)
                    {
                        f2 = this.ReadCellData(Parameters.Bed_DryDensity, timeIdx, cellIdx);
                        ArrayResize.Resize3D<float>(ref f3, 1, length, this.m_KB);
                        for (int index1 = 0; index1 < length; ++index1)
                        {
                            int cellNo = cellIdx == null ? index1 : cellIdx[index1];
                            // The porosity for each cell uses the sediment density of its core,
                            // found through the 1-based LCORENO.
                            int num3 = this.m_model.SedZLJ.LCORENO[cellNo] - 1;
                            for (int index2 = 0; index2 < this.m_KB; ++index2)
                            {
                                // Porosity uses the core's SedDens. Raw dry density 1.325 with
                                // SedDens 2.65 gives 0.5.
                                f3[0][index1][index2] = OutputBedZLJ.BedPorosity(f2[0][index1][index2], this.m_model.SedZLJ.Cores[num3].SedDens);
                                // A layer whose scaled mass is at or below 1e-9 takes the model's
                                // BEDPORC as its porosity.
                                if (10000f * f1[0][index1][index2] <= 1E-09)
                                    f3[0][index1][index2] = (float)this.m_model.SedimentBed.BEDPORC;
                            }
                        }
                    }
                    else
                    {
                        float[][][] f5 = this.ReadCellData(Parameters.Bed_Thick, timeIdx, cellIdx);
                        ArrayResize.Resize3D<float>(ref f3, 1, length, this.m_KB);
                        for (int index1 = 0; index1 < length; ++index1)
                        {
                            int cellNo = cellIdx == null ? index1 : cellIdx[index1];
                            int num3 = this.m_model.SedZLJ.LCORENO[cellNo] - 1;
                            float sedimentThickness = f5[0][index1][0];
                            // Version 102 uses class 0's mass and thickness to rebuild dry density
                            // before taking porosity, so the result has a single layer.
                            f3[0][index1][0] = OutputBedZLJ.BedPorosity(OutputBedZLJ.BedDryDensity(f1[0][index1][0], sedimentThickness), this.m_model.SedZLJ.Cores[num3].SedDens);
                            if (10000f * f1[0][index1][0] <= 1E-09)
                                f3[0][index1][0] = (float)this.m_model.SedimentBed.BEDPORC;
                        }
                    }
                    return f3;
                default:
                    return f3;
            }
        }

        /// <summary>
        /// Layer thickness from mass and dry density. It returns 0 when the mass is below 1e-12 or
        /// the density is not positive, so empty layers never divide by zero. Mass 2 with density
        /// 1.6 gives 0.01 * 2 / 1.6 = 0.0125.
        /// </summary>
        public static float BedThickness(float sedMass, float dryDensity)
        {
            float num = 0.0f;
            // The mass threshold here is 1e-12, while UpdateBedParam uses 1e-9 for TSED. A mass
            // between the two gets a thickness from this helper but zero there.
            if ((double)sedMass >= 1E-12 && (double)dryDensity > 0.0)
                num = 0.01f * sedMass / dryDensity;
            return num;
        }

        /// <summary>
        /// Porosity as one minus the ratio of dry density to solids density. With dry density 1.325
        /// and 2.65 this gives 0.5. A dry density above the solids density yields a negative value.
        /// </summary>
        public static float BedPorosity(float dryDensity, float ssg = 2.65f)
        {
            // The default of 2.65 equals the SSG field's default. UpdateBedParam and the porosity
            // case of ReadCellBedOut pass a core's SedDens instead.
            return 1f - dryDensity / ssg;
        }

        /// <summary>
        /// Wet density is dry density plus the pore volume filled with water. With dry density
        /// 1.325, porosity 0.5 and water 1 this gives 1.825.
        /// </summary>
        public static float BedWetDensity(float dryDensity, float porosity, float waterDensity = 1f)
        {
            // UpdateBedParam and the other callers multiply this result by 1000, except the
            // version 102 paths, which use it unscaled.
            return dryDensity + porosity * waterDensity;
        }

        /// <summary>
        /// Dry density from mass and thickness, 1e-4 * mass / thickness. Mass 5000 over thickness
        /// 0.5 gives 1.0. It returns NaN when the mass is below 1e-9 or the thickness is not
        /// positive, so callers see empty beds as NaN rather than zero.
        /// </summary>
        public static float BedDryDensity(float sedMass, float sedThickness)
        {
            float num = float.NaN;
            // Mass 5000 over thickness 0.5 gives 1e-4 * 5000 / 0.5 = 1.0, while mass 1e-10 gives
            // NaN.
            if ((double)sedMass >= 1E-09 && (double)sedThickness > 0.0)
                num = 1E-04f * sedMass / sedThickness;
            return num;
        }
    }
}
