/*
 * Writes model results into NetCDF files, either as one file or as one file per day, driven by the
 * Vars catalogue, which InitNCVars must fill first because every writer looks up entries by a
 * fixed index. ExportFile runs in a fixed order: CreateDimensionsVars defines dimensions and
 * variables and leaves define mode; then grid locations, layers and bed elevation, time steps and
 * waves are written; and the file is closed on every path. Each per-step writer pairs a Fill
 * method with a Put method. The Fill method flattens cell-indexed data into a row-major buffer on
 * the NCVar, using missing_value for absent or dry cells, and the Put method writes that buffer as
 * one time record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVRALIX.EFDC.Parameter;

namespace EVRALIX.EFDC
{
   public class NetCDF
   {
      #region Variables and Properties
      /// <summary>
      /// NCDF output flag; it is set to 0 in the constructor.
      /// </summary>
      public int NCDFOUT;        //  NCDF
      public int DEFLEV;
      /// <summary>
      /// Set to -999.0 in the constructor, the same number as missing_value; the writers use
      /// missing_value itself.
      /// </summary>
      public double BLK;
      public string PROJ;
      /// <summary>
      /// Copied from the model's timing settings when the object is built; the export methods take
      /// their own start and end instead.
      /// </summary>
      public double TBegin { get; set; }   // Start Time
      public double TEnd { get; set; }   // End Time
      public int Type;
#pragma warning disable IDE1006
      public int[] Params;
#pragma warning restore IDE1006

      /// <summary>
      /// The model that every method reads from: grid, timing, module counts, parameters and
      /// results. It is set once, in the constructor.
      /// </summary>
      protected Model m_model = null;
      protected int m_id = 0;
      /// <summary>
      /// Output catalogue, empty after construction. ExportFile and the writers index it directly
      /// (Vars[0], Vars[42] and so on), so InitNCVars must run before an export, or those lookups
      /// throw.
      /// </summary>
      public System.Collections.Generic.List<NCVar> Vars;

      /// <summary>
      /// Same value as the variable id -1 passed when CreateDimensionsVars writes the global
      /// attributes.
      /// </summary>
      protected const int NC_GLOBAL = -1;
      /// <summary>
      /// Serves two purposes: it is the _FillValue attribute of every defined variable, and it is
      /// the value stored in buffers for absent or dry cells. Readers therefore mask those cells.
      /// </summary>
      protected const float missing_value = -999.0f;
      #region dimension identifiers
      /// <summary>
      /// Filled by the out parameters of nc_def_dim in CreateDimensionsVars and read by DefineVars
      /// and DefineCSVars. They belong to the file being built and are redefined for each file.
      /// </summary>
      protected int time_dim = 0;
      protected int timew_dim = 0;    // waves
      protected int row_dim = 0;
      protected int col_dim = 0;
      protected int lyr_dim = 0;
      protected int kb_dim = 0;       // bed
      protected int cnr_dim = 0;
      protected int wave_dim = 0;
      protected int dye_dim = 0;     // dye
      protected int sed_dim = 0;     // cec
      protected int snd_dim = 0;     // sand
      protected int sxd_dim = 0;     // stotal = cec + sand
      protected int tox_dim = 0;     // toxic
      protected int cwq_dim = 0;     // water qualiyt in the column
      protected int lpt_dim = 0;     // lagrangian drifters
      protected int alg_dim = 0;     // algae
      protected int zoo_dim = 0;     // zoo
      #endregion
      #region Dimension Lengths
      protected const long time_len = 0;
      protected long timew_len = 0;
      /// <summary>
      /// Set by ExportNetCDF from the grid bounds. Every Fill buffer size and every Put count uses
      /// row_len and col_len, so they must be set before CreateDimensionsVars runs.
      /// </summary>
      protected int row_len = 0;
      protected int col_len = 0;
      /// <summary>
      /// KC from the grid; sizes both the lyr dimension and the 1-D sigma array.
      /// </summary>
      protected int lyr_len = 0;
      /// <summary>
      /// Four corners per cell, matching the four-entry corner loops in WriteGridLocationInfo.
      /// </summary>
      protected const int cnr_len = 4;
      /// <summary>
      /// Number of wave cells; set only when entry 8 is enabled.
      /// </summary>
      protected int wave_len = 0;
      #endregion
      #region variable Ids
      /// <summary>
      /// Coordinate variable ids. They are defined only when writeGrid is true, which is also the
      /// only case in which WriteGridLocationInfo writes to them.
      /// </summary>
      protected int nc_xc = 0;
      protected int nc_yc = 0;
      protected int nc_xb = 0;
      protected int nc_yb = 0;
      /// <summary>
      /// Drifter track variable ids, set by DefineCSVars and written each step by WriteDrifters.
      /// </summary>
      protected int nc_trk_xc = 0;
      protected int nc_trk_yc = 0;
      protected int nc_trk_sig = 0;
      protected int nc_trk_vol = 0;

      /// <summary>
      /// nc_tim is the record variable that PutTimeValue fills once per written step, from both
      /// WriteTimeSeries and WriteWaves.
      /// </summary>
      protected int nc_crs = 0;
      protected int nc_sig = 0;
      protected int nc_tim = 0;
      protected int nc_timw = 0;
      #endregion

      /// <summary>
      /// Id of LayerCountAtCell. It is defined and written only when IGRIDV is greater than 0.
      /// </summary>
      protected int nc_kc = 0;

      /// <summary>
      /// Set by WriteTimeSeries to a short reason when a per-step writer fails, and cleared at the
      /// start of every step; exposed through ErrorMessage.
      /// </summary>
      protected string m_error;
      public string ErrorMessage => m_error;
      #endregion

      /// <summary>
      /// Stores the model and the default settings; Vars stays empty until InitNCVars is called.
      /// </summary>
      public NetCDF(Model model)
      {
         NCDFOUT = 0;
         DEFLEV = 2;
         BLK = -999.0;
         PROJ = "";

         Type = 1;

         this.Vars = new List<NCVar>();

         TBegin = model.Timing.TBEGIN;
         TEnd = model.Timing.TEND;
         // Twelve parameter slots; none of them is read in this class.
         Params = new int[12];

         m_model = model;
      }

      /// <summary>
      /// INIT_NCVAR - Set all initial variable properties for NetCDF
      /// </summary>
      public void InitNCVars()
      {
         // Each entry's Index must equal its position in the list, because the writers address
         // Vars by literal index.
         Vars.Clear();

         // Entry 0 holds bed elevation (BELV) per cell, written once in WriteLayersAndBottom.
         Vars.Add(new NCVar(0, "SC", "CELL", "1", "CELL", "1", 2, missing_value, "", ""));
         // Entry 1 is filled each step by WriteWaterElevation from the model's water elevation.
         Vars.Add(new NCVar(1, "SURFACE", "Surface Elevation", "m", "up", "1", 3, missing_value, "", ""));
         // Entries 2, 3 and 4 are filled together by WriteVelocity from the three components of
         // one velocity result; only entry 2's flag is checked.
         Vars.Add(new NCVar(2, "VELOCITY_X", "X Velocity Component", "m/sec", "", "1", 4, missing_value, "CELL", ""));
         Vars.Add(new NCVar(3, "VELOCITY_Y", "Y Velocity Component", "m/sec", "", "1", 4, missing_value, "CELL", ""));
         Vars.Add(new NCVar(4, "VELOCITY_Z", "Z Velocity Component", "m/sec", "", "1", 4, missing_value, "CELL", ""));
         // Entry 5 is filled by WriteSediments from the total bed shear parameter. Its flag alone
         // does not start the time-series loop in ExportFile.
         Vars.Add(new NCVar(5, "SALINITY", "Salinity", "ppt", "", "1", 3, missing_value, "CELL", ""));
         // Entry 6 is reused by WriteWinds for the wind U component, and entry 7 for wind V, both
         // only when entry 6 is enabled.
         Vars.Add(new NCVar(6, "TEMPERATURE", "Temperature", "C", "", "1", 3, missing_value, "CELL", ""));
         Vars.Add(new NCVar(7, "DYE", "Dye", "mg/l", "", "0", 3, missing_value, "CELL", ""));
         // Entry 8's flag decides whether the timew and wave dimensions exist and whether
         // WriteWaves runs; entries 9 and 10 are written along with it.
         Vars.Add(new NCVar(8, "WAVE_HEIGHT", "Significant Wave Height", "m", "", "0", 0, missing_value, "", ""));
         Vars.Add(new NCVar(9, "WAVE_PERIOD", "Peak Wave Period", "sec", "", "0", 0, missing_value, "", ""));
         Vars.Add(new NCVar(10, "WAVE_DIRECTION", "Wave Direction", "degree", "", "0", 0, missing_value, "", ""));
         // Entries 11, 12 and 13 are filled by WriteConstituents from salinity, temperature and
         // dye respectively; entry 13 carries NDYE classes.
         Vars.Add(new NCVar(11, "BED_THICKNESS", "Sediment Bed Thickness", "m", "", "1", 4, missing_value, "FIXED", ""));
         Vars.Add(new NCVar(12, "BED_DENSITY", "Sediment Bed Density", "kg/m^3", "", "1", 4, missing_value, "FIXED", ""));
         Vars.Add(new NCVar(13, "BED_POROSITY", "Sediment Bed Porosity", "-", "", "1", 10, missing_value, "FIXED", ""));
         Vars.Add(new NCVar(14, "BED_MASS", "Sediment Bed Mass", "kg/m^2", "", "1", 4, missing_value, "FIXED", ""));
         // Entry 15 is filled with water-column toxics, NTOX classes over KC layers.
         Vars.Add(new NCVar(15, "SED_MASS", "Total Sediment Mass", "kg/m^2", "", "0", 7, missing_value, "FIXED", ""));
         // Entries 16 and 17 are filled by WriteSediments with NSED cohesive and NSND noncohesive
         // classes over KC layers.
         Vars.Add(new NCVar(16, "CEC_MASS", "Cohesive Sediment", "kg/m^2", "", "1", 5, missing_value, "FIXED", ""));
         Vars.Add(new NCVar(17, "SND_MASS", "Noncohesive Sediment", "kg/m^2", "", "1", 6, missing_value, "FIXED", ""));
         Vars.Add(new NCVar(18, "WQ_CONSTITUENTS_CELL", "WQ Constituents in Cell", "mg/l", "", "1", 4, missing_value, "CSED,SSED,WQ,DYE,TOX,LPT", ""));
         Vars.Add(new NCVar(19, "WQ_CONSTITUENTS_BED", "WQ Constituents in Bed", "mg/kg", "", "0", 4, missing_value, "", ""));
         Vars.Add(new NCVar(20, "BED_LAYER_THICKNESS", "Bed Layer Sediment Thickness", "m", "", "1", 4, missing_value, "FIXED", ""));
         // Entry 21's flag gates the whole water-quality block in WriteWaterQualityComponents,
         // which then also writes entries 22 to 41.
         Vars.Add(new NCVar(21, "WATER_QUALITY", "WQ Model State Variables", "mg/l", "", "0", 4, missing_value, "WQ", ""));
         Vars.Add(new NCVar(22, "WQ_D_O", "Dissolved_Oxygen", "mg/l", "", "0", 4, missing_value, "WQ", ""));
         Vars.Add(new NCVar(23, "WQ_D_PO4", "Inorganic_Phosphorus", "mg/l", "", "0", 4, missing_value, "WQ", ""));
         Vars.Add(new NCVar(24, "WQ_NH4", "Ammonia_Nitrogen", "mg/l", "", "0", 4, missing_value, "WQ", ""));
         Vars.Add(new NCVar(25, "WQ_NO32", "Nitrate_Nitrite", "mg/l", "", "0", 4, missing_value, "WQ", ""));
         Vars.Add(new NCVar(26, "WQ_HS", "Hydrogen_Sulfide", "mg/l", "", "0", 4, missing_value, "WQ", ""));
         Vars.Add(new NCVar(27, "WQ_DON", "Dissolved_Organic_Nitrogen", "mg/l", "", "0", 4, missing_value, "WQ", ""));
         Vars.Add(new NCVar(28, "WQ_DOP", "Dissolved_Organic_Phosphorus", "mg/l", "", "0", 4, missing_value, "WQ", ""));
         Vars.Add(new NCVar(29, "WQ_DOC", "Dissolved_Organic_Carbon", "mg/l", "", "0", 4, missing_value, "WQ", ""));
         Vars.Add(new NCVar(30, "WQ_LPOC", "Labile_Particulate_Organic_Carbon", "mg/l", "", "0", 4, missing_value, "WQ", ""));
         Vars.Add(new NCVar(31, "WQ_RPOC", "Refractory_Particulate_Organic_Carbon", "mg/l", "", "0", 4, missing_value, "WQ", ""));
         Vars.Add(new NCVar(32, "WQ_LPON", "Labile_Particulate_Organic_Nitrogen", "mg/l", "", "0", 4, missing_value, "WQ", ""));
         Vars.Add(new NCVar(33, "WQ_RPON", "Refractory_Particulate_Organic_Nitrogen", "mg/l", "", "0", 4, missing_value, "WQ", ""));
         Vars.Add(new NCVar(34, "WQ_LPOP", "Labile_Particulate_Organic_Phosphorus", "mg/l", "", "0", 4, missing_value, "WQ", ""));
         Vars.Add(new NCVar(35, "WQ_RPOP", "Refractory_Particulate_Organic_Phosporus", "mg/l", "", "0", 4, missing_value, "WQ", ""));
         Vars.Add(new NCVar(36, "WQ_CH4", "Methane", "mg/l", "", "0", 4, missing_value, "WQ", ""));
         Vars.Add(new NCVar(37, "WQ_BOD", "Dissolved_BOD", "mg/l", "", "0", 4, missing_value, "WQ", ""));
         Vars.Add(new NCVar(38, "WQ_NO3", "Dissolved_NO3", "mg/l", "", "0", 4, missing_value, "WQ", ""));
         // Entry 39 is skipped by the state-variable loop and later receives one selected algae
         // class.
         Vars.Add(new NCVar(39, "WQ_D_ALG_1", "Diatoms", "mg/l", "", "0", 4, missing_value, "WQ", ""));
         // Entry 40 receives all NALGAE algae classes as one class-layered record.
         Vars.Add(new NCVar(40, "WQ_Z_ALG_1", "Greens", "mg/l", "", "0", 16, missing_value, "WQ", ""));
         // Entry 41 receives all NZOOP zooplankton classes as one class-layered record.
         Vars.Add(new NCVar(41, "WQ_Z_ZOO_1", "Zooplankton", "mg/l", "", "0", 17, missing_value, "WQ", ""));
         // When this flag is set, WriteDrifters writes four track variables per step instead of a
         // single variable built from these fields.
         Vars.Add(new NCVar(42, "track_x", "x-coordinates of the particles", "m", "", "1", 3, missing_value, "CELL", ""));
         // Entry 43 is filled from integer bed-top values through the int overload of
         // FillPlanView.
         Vars.Add(new NCVar(43, "Bed_Layer_Top", "Sediment bed top layer position", "", "", "0", 3, missing_value, "Bed_Layer_Top", ""));
         // Entries 44 to 46 are layered over KB bed layers, not KC water layers.
         Vars.Add(new NCVar(44, "Bed_Layer_Thickness", "Sediment bed layer thickness", "m", "", "0", 11, missing_value, "Bed_Layer_Thickness", ""));
         Vars.Add(new NCVar(45, "Bed_Layer_Density", "Sediment bed layer density", "kg/m^3", "", "0", 11, missing_value, "Bed_Layer_Density", ""));
         Vars.Add(new NCVar(46, "Bed_Layer_Porosity", "Sediment bed layer porosity", "-", "", "0", 11, missing_value, "Bed_Layer_Porosity", ""));
         // Entry 47 carries NSXD classes over KB bed layers.
         Vars.Add(new NCVar(47, "Bed_Layer_Mass", "Sediment bed layer mass", "g/m^2", "", "0", 12, missing_value, "Bed_Layer_Mass", ""));
         // Entry 48 is filled with bed toxics, NTOX classes over KB layers.
         Vars.Add(new NCVar(48, "Bed_Toxics", "Sediment Bed Toxicity", "unknown", "", "0", 14, missing_value, "", ""));
         // Entry 49 is written only on steps where the D50 parameter returns a non-null first
         // component.
         Vars.Add(new NCVar(49, "Bed_D50", "D50 of Noncohesive Sediment", "mm", "", "0", 3, missing_value, "none", ""));
         Vars.Add(new NCVar(50, "Bed_CoreZone", "Sediment core zone position", "-", "", "0", 3, missing_value, "none", ""));
         Vars.Add(new NCVar(51, "Bed_D50Active", "D50 of noncohesive active-layer", "mm", "", "0", 3, missing_value, "none", ""));
         Vars.Add(new NCVar(52, "Bed_ErosionRate", "Bed erosion rate", "kg/m^2/s", "", "0", 3, missing_value, "none", ""));
         Vars.Add(new NCVar(53, "Bed_DepositionRate", "Bed deposition rate", "kg/m^2/s", "", "0", 3, missing_value, "none", ""));
         Vars.Add(new NCVar(54, "Bed_LoadMass", "Bed load sediment mass per area", "kg/m^2", "", "0", 3, missing_value, "none", ""));
         Vars.Add(new NCVar(55, "Bed_LoadFlux", "Bed load sediment flux", "kg/m/s", "", "0", 3, missing_value, "none", ""));
         Vars.Add(new NCVar(56, "Bed_ToxicLoad", "Bed toxic load", "kg/m", "", "0", 3, missing_value, "none", ""));
         Vars.Add(new NCVar(57, "Bed_TAU", "Bed shear stress for sediment erosion", "N/m^2", "", "0", 3, missing_value, "", ""));
      }

      /// <summary>
      /// Sets the grid dimension lengths shared by every file, then exports one file or a run of
      /// daily files. It returns false as soon as one file fails.
      /// </summary>
      public bool ExportNetCDF(string filename, System.DateTime start, System.DateTime end, bool writeGrid, bool isDaily, IODiagnostic diag)
      {
         Grid grid = m_model.Grid;

         // Lengths come from inclusive grid bounds, e.g. IMin=1 and IMax=50 give 50 rows.
         row_len = grid.IMax - grid.IMin + 1;
         col_len = grid.JMax - grid.JMin + 1;
         // Layer dimension length is KC.
         lyr_len = grid.KC;

         bool bRet = true;
         if (isDaily)
         {
            // Daily files land in the same folder as filename and reuse its name without the
            // extension.
            string dir = Path.GetDirectoryName(filename);
            string srcFilename = Path.GetFileNameWithoutExtension(filename);
            // day is the midnight that begins start's date. Example: start at 06:00 on day D and
            // end at 12:00 on day D+2 give three files: 06:00 to the next midnight, one full day,
            // and midnight to 12:00.
            DateTime day = new DateTime(start.Year, start.Month, start.Day);
            DateTime? t1;
            DateTime? t2;

            // A day is exported only if its midnight is before end, so an end at exactly midnight
            // adds no empty file.
            while (day < end)
            {
               // The first day begins at the requested start time and later days at midnight; the
               // last day ends at end, the others at the next midnight.
               t1 = day.Year == start.Year && day.Month == start.Month && day.Day == start.Day ? start : day;
               t2 = day.Year == end.Year && day.Month == end.Month && day.Day == end.Day ? end : day.AddDays(1);

               // Each file name gets days since DateBase as a suffix, which keeps the daily files
               // apart.
               string fn = Path.Combine(dir, string.Format("{0}{1}.nc", srcFilename, day.Subtract(m_model.Timing.DateBase).TotalDays));
               // Each daily file is a complete ExportFile run, so it gets its own dimensions, grid
               // and time records, with records starting at index 0.
               bRet = ExportFile(fn, t1.Value, t2.Value, writeGrid, diag);
               // Files already written for earlier days stay on disk when a later day fails.
               if (bRet == false) break;
               day = day.AddDays(1);
            }
         }
         else
            bRet = ExportFile(filename, start, end, writeGrid, diag);

         return bRet;
      }

      /// <summary>
      /// Builds one file: deletes any old copy, defines its structure, writes the static data, then
      /// the time steps and the waves. Every exit goes through Close, which returns the result.
      /// </summary>
      private bool ExportFile(string filename, DateTime start, DateTime end, bool writeGrid, IODiagnostic diag)
      {
         int iRetVal = 0;

         // Any existing output is deleted first, because the create call would fail or clash if
         // the file were still there.
         if (File.Exists(filename))
         {
            // If the delete throws, for example on a locked file, the export stops before any file
            // is created.
            try { File.Delete(filename); }
            catch { diag.Text = "Open Access Error - unable to write to " + filename; return false; }
         }

         // Clears the escape flag so a cancel from an earlier file or run does not stop this one
         // before it starts.
         Utilities.isEscape = false;
         int NCDFID;

         // Returns the open file id, or a negative value with diag.Text already set.
         NCDFID = CreateDimensionsVars(filename, writeGrid, diag);
         if (NCDFID < 0)
         {
            // Any negative id becomes -1 so that CheckNcError reports it.
            iRetVal = -1;
         }

         // diag.Text already carries the reason, set by CreateDimensionsVars, so it is passed back
         // as the message.
         if (CheckNcError(iRetVal, diag.Text, diag))
         {
            // Close is called even when the id is negative.
            return Close(NCDFID, false);
         }

         // When writeGrid is false, iRetVal keeps the 0 from the step above, so the check below
         // passes.
         if (writeGrid)
            iRetVal = WriteGridLocationInfo(NCDFID);

         if (CheckNcError(iRetVal, "Failed to write grid location", diag))
         {
            return Close(NCDFID, false);
         }

         // WriteLayersAndBottom also writes sigma and LayerCountAtCell, so with entry 0 disabled
         // those defined variables stay unwritten.
         if (Vars[0].Enabled)
            iRetVal = WriteLayersAndBottom(NCDFID, diag);

         if (CheckNcError(iRetVal, "Failed to write layers and bottom elevation", diag))
         {
            return Close(NCDFID, false);
         }

         // Time-series output runs only when one of these flags is set; otherwise only static grid
         // data (and waves) go into the file.
         if (Vars[12].Enabled || Vars[11].Enabled || Vars[13].Enabled || Vars[16].Enabled || Vars[17].Enabled ||
                Vars[15].Enabled || Vars[21].Enabled || Vars[42].Enabled || Vars[6].Enabled)
         {
            // Entries outside the flag list above, such as surface (1) or velocity (2), are
            // written only when at least one listed entry is also enabled.
            if (!WriteTimeSeries(NCDFID, start, end, diag))
            {
               return Close(NCDFID, false);
            }

            // An escape still closes the file as a success, keeping the steps written so far.
            if (Utilities.isEscape)
            {
               return Close(NCDFID, true);
            }
         }

         // Waves are written after the main time series, with their records counted from 0 again.
         if (Vars[8].Enabled && !WriteWaves(NCDFID, start, end, diag))
         {
            return Close(NCDFID, false);
         }
         return Close(NCDFID, true);
      }

      private bool Close(int id, bool ret)
      {
         // Closes the file whatever ret is; the caller passes ret through as its result.
         ScientificData.NetCDFWrapper.Close(id);
         return ret;
      }

      private bool CheckNcError(int retVal, string message, IODiagnostic diag)
      {
         // Zero means success; any other code records the message and reports a failure.
         if (retVal == 0) return false;
         // The caller's message replaces any earlier text in diag.
         diag.Text = message;
         return true;
      }

      /// <summary>
      /// CREATE_DIMENSIONS_AND_VARS - Create the dimensions and var ids
      /// </summary>
      /// <param name="filename"></param>
      /// <returns></returns>
      private int CreateDimensionsVars(string filename, bool writeGrid, IODiagnostic diag)
      {
         // Any exception from the wrapper or from model access becomes -1, with the exception
         // message as the reason.
         try
         {
            int iRetVal = 0;

            int ncId = ScientificData.NetCDFWrapper.Create(filename, ScientificData.CreateMode.NC_NETCDF4);
            if (ncId < 0) { diag.Text = "Open Access Error - unable to write to the NetCDF file"; return -1; }

            #region dimensions
            // Only the last nc_def_dim return code is checked below; an earlier failure goes
            // unseen unless a later call also fails.
            iRetVal = ScientificData.NetCDFWrapper.nc_def_dim(ncId, "time", new IntPtr(ScientificData.NCConstants.NC_UNLIMITED), out time_dim);
            // row and col span the whole rectangular grid extent, so absent cells still occupy
            // slots in every variable.
            iRetVal = ScientificData.NetCDFWrapper.nc_def_dim(ncId, "row", new IntPtr(row_len), out row_dim);
            iRetVal = ScientificData.NetCDFWrapper.nc_def_dim(ncId, "col", new IntPtr(col_len), out col_dim);
            iRetVal = ScientificData.NetCDFWrapper.nc_def_dim(ncId, "lyr", new IntPtr(lyr_len), out lyr_dim);
            iRetVal = ScientificData.NetCDFWrapper.nc_def_dim(ncId, "cnr", new IntPtr(cnr_len), out cnr_dim);
            // Class dimension lengths come from model counts. A count of 0 equals NC_UNLIMITED, so
            // such a dimension is defined as unlimited rather than empty, which the NETCDF4 format
            // allows.
            iRetVal = ScientificData.NetCDFWrapper.nc_def_dim(ncId, "dye", new IntPtr(m_model.NDYE), out dye_dim);
            iRetVal = ScientificData.NetCDFWrapper.nc_def_dim(ncId, "tox", new IntPtr(m_model.NTOX), out tox_dim);
            iRetVal = ScientificData.NetCDFWrapper.nc_def_dim(ncId, "sed", new IntPtr(m_model.NSED), out sed_dim);
            iRetVal = ScientificData.NetCDFWrapper.nc_def_dim(ncId, "snd", new IntPtr(m_model.NSND), out snd_dim);
            iRetVal = ScientificData.NetCDFWrapper.nc_def_dim(ncId, "sxd", new IntPtr(m_model.NSXD), out sxd_dim);
            iRetVal = ScientificData.NetCDFWrapper.nc_def_dim(ncId, "cwq", new IntPtr(m_model.WQModule.NWQV), out cwq_dim);
            iRetVal = ScientificData.NetCDFWrapper.nc_def_dim(ncId, "alg", new IntPtr(m_model.NALGAE), out alg_dim);
            iRetVal = ScientificData.NetCDFWrapper.nc_def_dim(ncId, "zoo", new IntPtr(m_model.NZOOP), out zoo_dim);
            // lpt is defined only when drifters exist; DefineCSVars returns 1 (an error) when they
            // are null, which aborts creation if Vars[42] is enabled.
            if (m_model.LPTModule.Drifters != null)
            {
               iRetVal = ScientificData.NetCDFWrapper.nc_def_dim(ncId, "lpt", new IntPtr(m_model.LPTModule.Drifters.Count), out lpt_dim);
            }
            // kb uses the model's bed layer count KB, the layer length of every bed variable.
            iRetVal = ScientificData.NetCDFWrapper.nc_def_dim(ncId, "kb", new IntPtr(m_model.KB), out kb_dim);

            if (Vars[8].Enabled)
            {
               // WaveCells must be non-null whenever entry 8 is enabled; otherwise this line
               // throws and the catch returns -1.
               wave_len = m_model.WaveModule.WaveCells.Length;
               // timew_len is 0 here, so timew is a second unlimited dimension, which needs the
               // NETCDF4 format chosen at creation.
               iRetVal = ScientificData.NetCDFWrapper.nc_def_dim(ncId, "timew", new IntPtr(timew_len), out timew_dim);
               iRetVal = ScientificData.NetCDFWrapper.nc_def_dim(ncId, "wave", new IntPtr(wave_len), out wave_dim);
            }

            // NetCDF error codes are negative, so returning iRetVal here gives ExportFile the
            // negative result it treats as failure.
            if (CheckNcError(iRetVal, "Error - nc_def_dim failed", diag))
            {
               return iRetVal;
            }
            #endregion
            #region Grid Variables

            if (writeGrid)
            {
               int[] dimids;
               // Coordnate Information
               dimids = new int[] { 0 };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, "crs", ScientificData.NcType.NC_CHAR, 0, dimids, out nc_crs);
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_crs, "grid_mapping_name", "transverse_mercator");
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_crs, "false_easting", 0.0f);
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_crs, "longitude_of_central_meridian", 637813.7f);
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_crs, "semi_major_axis", 298.25f);
               if (CheckNcError(iRetVal, "putAtt Failed: grid_mapping crs", diag))
               {
                  return iRetVal;
               }
               // Cell centres are laid out {row, col}, matching the row-major order in which
               // WriteGridLocationInfo fills xc and yc.
               dimids = new int[] { row_dim, col_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, "xc", ScientificData.NcType.NC_FLOAT, 2, dimids, out nc_xc);
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_xc, "standard_name", "projection_x_coordinate");
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_xc, "long_name", "cell_center_x_coordinate");
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_xc, "units", "m");
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_xc, "positive", "EAST");
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_xc, "grid_mapping", "crs");
               // The _FillValue matches the missing_value that WriteGridLocationInfo stores for
               // absent cells.
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_xc, "_FillValue", missing_value);
               if (CheckNcError(iRetVal, "putAtt Failed: xc", diag))
               {
                  return iRetVal;
               }
               dimids = new int[] { row_dim, col_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, "yc", ScientificData.NcType.NC_FLOAT, 2, dimids, out nc_yc);
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_yc, "standard_name", "projection_y_coordinate");
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_yc, "long_name", "cell_center_y_coordinate");
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_yc, "units", "m");
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_yc, "positive", "NORTH");
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_yc, "grid_mapping", "crs");
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_yc, "_FillValue", missing_value);
               if (CheckNcError(iRetVal, "putAtt Failed: yc", diag))
               {
                  return iRetVal;
               }
               // xb and yb add the four-entry cnr dimension, so each cell's corners sit next to
               // each other in the order the inner corner loop fills them.
               dimids = new int[] { row_dim, col_dim, cnr_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, "xb", ScientificData.NcType.NC_FLOAT, 3, dimids, out nc_xb);
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_xb, "_FillValue", missing_value);
               if (CheckNcError(iRetVal, "putAtt Failed: xb", diag))
               {
                  return iRetVal;
               }
               // yb reuses the {row, col, cnr} dimids from xb.
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, "yb", ScientificData.NcType.NC_FLOAT, 3, dimids, out nc_yb);
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_yb, "_FillValue", missing_value);
               if (CheckNcError(iRetVal, "putAtt Failed: yb", diag))
               {
                  return iRetVal;
               }
            }

            // Grid Layer Information K or KC or H
            if (m_model.Grid.IGRIDV > 0)
            {
               // LayerCountAtCell holds each cell's active layer count, computed in
               // WriteLayersAndBottom.
               var dimids = new int[] { row_dim, col_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, "LayerCountAtCell", ScientificData.NcType.NC_FLOAT, 2, dimids, out nc_kc);
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_kc, "long_name", "Layer Count Based on Cell Bathymetry");
               dimids = new int[] { row_dim, col_dim, lyr_dim };
               // Per-cell sigma uses {row, col, lyr}, so one column of layer depths is stored for
               // each cell.
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, "sigma", ScientificData.NcType.NC_FLOAT, 3, dimids, out nc_sig);
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_sig, "standard_name", "ocean_zone_coordinate");
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_sig, "long_name", "nominal depth below sea level");
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_sig, "units", "m");
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_sig, "positive", "UP");
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_sig, "grid_mapping", "LayerCountAtCell");
               if (CheckNcError(iRetVal, "putAtt Failed: description [sigma]", diag))
               {
                  return iRetVal;
               }
            }
            else
            {
               var dimids = new int[] { lyr_dim };
               // With uniform layering, one sigma column is shared by all cells.
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, "sigma", ScientificData.NcType.NC_FLOAT, 1, dimids, out nc_sig);
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_sig, "standard_name", "ocean_sigma_coordinate");
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_sig, "long_name", "nominal depth below sea level");
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_sig, "units", "m");
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_sig, "positive", "UP");
               if (CheckNcError(iRetVal, "putAtt Failed: description [sigma]", diag))
               {
                  return iRetVal;
               }
            }
            // time is the record variable of the unlimited time dimension; PutTimeValue writes one
            // value per step, at the same record index as that step's data.
            var dim1ids = new int[] { time_dim };
            iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, "time", ScientificData.NcType.NC_FLOAT, 1, dim1ids, out nc_tim);
            iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_tim, "standard_name", "time");
            iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_tim, "long_name", "time since base date");
            // The values written are the model's result times in days, so the units tie them to
            // the model base date.
            iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_tim, "units", "days since " + m_model.Timing.BASEDATE);
            iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_tim, "calendar", "gregorian");
            if (CheckNcError(iRetVal, "putAtt Failed: description [time]", diag))
            {
               return iRetVal;
            }

            if (Vars[8].Enabled)
            {
               // Reuses the one-element dimids array for the separate wave time dimension.
               dim1ids[0] = timew_dim;
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, "timew", ScientificData.NcType.NC_FLOAT, 1, dim1ids, out nc_timw);
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_timw, "standard_name", "time");
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_timw, "long_name", "time since base date");
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_timw, "units", "days since " + m_model.Timing.BASEDATE);
               iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, nc_timw, "calendar", "gregorian");
               if (CheckNcError(iRetVal, "putAtt Failed: description [timew]", diag))
               {
                  return iRetVal;
               }
            }
            #endregion
            #region define variables
            // Variables are defined in catalogue order; DefineVars stores each enabled entry's
            // NetCDF id back on its NCVar.
            foreach (NCVar nc in Vars)
            {
               if (nc.Enabled)
               {
                  // Index 42 stands for the whole set of drifter track variables, not for a single
                  // variable defined from its NCVar entry.
                  if (nc.Index == 42)
                  {
                     iRetVal = DefineCSVars(ncId, diag);
                  }
                  else
                  {
                     // The entry's Type selects its dimensions inside DefineVars.
                     iRetVal = DefineVars(ncId, nc);
                  }
                  if (CheckNcError(iRetVal, "putAtt Failed: description " + nc.Name, diag))
                  {
                     // DefineCSVars' error code 1 is not negative, so the file is closed here and
                     // -1 returned, rather than the code being taken for the file id.
                     ScientificData.NetCDFWrapper.Close(ncId);
                     return -1;
                  }
               }
            }

            #region global attributes
            // A variable id of -1 attaches these attributes to the file itself rather than to a
            // variable.
            iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, -1, "FLOW-COORDINATE_SYSTEM", "CARTESIAN");
            iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, -1, "REFERENCE_DATE", this.m_model.Timing.BASEDATE);
            // TITLE and DESCRIPTION both take the project title.
            iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, -1, "TITLE", this.m_model.ProjectTitle);
            iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, -1, "DESCRIPTION", this.m_model.ProjectTitle);
            // Zone sign sets the hemisphere letter: -17 gives "17S" and 17 gives "17N".
            string utmz = string.Format("{0}{1}", Math.Abs(this.m_model.UTMZ), this.m_model.UTMZ > 0 ? "N" : "S");
            iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, -1, "_NATIVE_CRS", utmz);
            if (CheckNcError(iRetVal, "putAtt Failed: description [_NATIVE_CRS]", diag))
            {
               return iRetVal;
            }
            #endregion
            // Leaves define mode, which is required before any nc_put_var call.
            ScientificData.NetCDFWrapper.EndDef(ncId);
            // The file stays open; ExportFile's writers and Close use this id.
            return ncId;
            #endregion
         }
         catch (Exception ex)
         {
            diag.Text = ex.Message;
            return -1;
         }
      }

      /// <summary>
      /// Defines four drifter track variables over {time, lpt}: x and y as doubles, sig and vol as
      /// floats, matching the PutTrackDouble and PutTrackFloat calls in WriteDrifters. Returns 1
      /// when there is no drifter list, otherwise the last return code.
      /// </summary>
      private int DefineCSVars(int ncID, IODiagnostic diag)
      {
         if (m_model.LPTModule.Drifters == null) return 1;
         int iRetVal = 0;
         int[] dimids;
         dimids = new int[2] { time_dim, lpt_dim };
         // Track y is defined before x; each id goes to its own field, so the order does not
         // affect the writes.
         iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncID, "trk_yc", ScientificData.NcType.NC_DOUBLE, 2, dimids, out nc_trk_yc);
         iRetVal = ScientificData.NetCDFWrapper.putAtt(ncID, nc_trk_yc, "standard_name", "northing");
         iRetVal = ScientificData.NetCDFWrapper.putAtt(ncID, nc_trk_yc, "Coordinates", "ProjectionCoordinateSystem");
         iRetVal = ScientificData.NetCDFWrapper.putAtt(ncID, nc_trk_yc, "long_name", "y-coordinates of the particles");
         iRetVal = ScientificData.NetCDFWrapper.putAtt(ncID, nc_trk_yc, "units", "m");
         iRetVal = ScientificData.NetCDFWrapper.putAtt(ncID, nc_trk_yc, "grid_mapping", "crs");
         iRetVal = ScientificData.NetCDFWrapper.putAtt(ncID, nc_trk_yc, "_FillValue", missing_value);
         if (CheckNcError(iRetVal, "putAtt Failed: trk_yc", diag))
         {
            return iRetVal;
         }

         dimids = new int[2] { time_dim, lpt_dim };
         iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncID, "trk_xc", ScientificData.NcType.NC_DOUBLE, 2, dimids, out nc_trk_xc);
         iRetVal = ScientificData.NetCDFWrapper.putAtt(ncID, nc_trk_xc, "standard_name", "easting");
         iRetVal = ScientificData.NetCDFWrapper.putAtt(ncID, nc_trk_xc, "Coordinates", "ProjectionCoordinateSystem");
         iRetVal = ScientificData.NetCDFWrapper.putAtt(ncID, nc_trk_xc, "long_name", "x-coordinates of the particles");
         iRetVal = ScientificData.NetCDFWrapper.putAtt(ncID, nc_trk_xc, "units", "m");
         iRetVal = ScientificData.NetCDFWrapper.putAtt(ncID, nc_trk_xc, "grid_mapping", "crs");
         iRetVal = ScientificData.NetCDFWrapper.putAtt(ncID, nc_trk_xc, "_FillValue", missing_value);
         if (CheckNcError(iRetVal, "putAtt Failed: trk_xc", diag))
         {
            return iRetVal;
         }

         dimids = new int[2] { time_dim, lpt_dim };
         iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncID, "trk_sig", ScientificData.NcType.NC_FLOAT, 2, dimids, out nc_trk_sig);
         // Empty strings are written as long_name and units for the two float tracks.
         iRetVal = ScientificData.NetCDFWrapper.putAtt(ncID, nc_trk_sig, "long_name", "");
         iRetVal = ScientificData.NetCDFWrapper.putAtt(ncID, nc_trk_sig, "units", "");
         iRetVal = ScientificData.NetCDFWrapper.putAtt(ncID, nc_trk_sig, "Coordinates", "ProjectionCoordinateSystem");
         iRetVal = ScientificData.NetCDFWrapper.putAtt(ncID, nc_trk_sig, "_FillValue", missing_value);
         if (CheckNcError(iRetVal, "putAtt Failed: trk_sig", diag))
         {
            return iRetVal;
         }

         dimids = new int[2] { time_dim, lpt_dim };
         iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncID, "trk_vol", ScientificData.NcType.NC_FLOAT, 2, dimids, out nc_trk_vol);
         iRetVal = ScientificData.NetCDFWrapper.putAtt(ncID, nc_trk_vol, "long_name", "");
         iRetVal = ScientificData.NetCDFWrapper.putAtt(ncID, nc_trk_vol, "units", "");
         iRetVal = ScientificData.NetCDFWrapper.putAtt(ncID, nc_trk_vol, "Coordinates", "ProjectionCoordinateSystem");
         iRetVal = ScientificData.NetCDFWrapper.putAtt(ncID, nc_trk_vol, "_FillValue", missing_value);
         if (CheckNcError(iRetVal, "putAtt Failed: trk_vol", diag))
         {
            return iRetVal;
         }

         return iRetVal;
      }

      /// <summary>
      /// Defines one catalogue variable with the dimension layout chosen by its Type, adds its
      /// non-empty string attributes and _FillValue, and records the new id on the NCVar.
      /// </summary>
      private int DefineVars(int ncId, NCVar var)
      {
         int iRetVal = 0;
         int[] dimids;
         int varId = 0;
         // The Type field picks the dimension layout: 0 wave, 1 time only, 2 static grid, 3 time
         // plane, 4 layered, 5-17 layered or bed with a class dimension.
         switch (var.Type)
         {
            case 0:
               // Wave records use the second unlimited dimension, timew, so they are counted
               // separately from the main time records.
               dimids = new int[2] { timew_dim, wave_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, var.Name, ScientificData.NcType.NC_FLOAT, 2, dimids, out varId);
               break;
            case 1:
               dimids = new int[1] { time_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, var.Name, ScientificData.NcType.NC_FLOAT, 1, dimids, out varId);
               break;
            case 2:
               dimids = new int[2] { row_dim, col_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, var.Name, ScientificData.NcType.NC_FLOAT, 2, dimids, out varId);
               break;
            case 3:
               // Plan-view variables match the {1, row_len, col_len} slab that PutPlanView writes.
               dimids = new int[3] { time_dim, row_dim, col_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, var.Name, ScientificData.NcType.NC_FLOAT, 3, dimids, out varId);
               break;
            case 4:
               // Layered variables match PutLayered's {time, row, col, lyr} slab; bed variables
               // use case 11 with kb instead of lyr.
               dimids = new int[4] { time_dim, row_dim, col_dim, lyr_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, var.Name, ScientificData.NcType.NC_FLOAT, 4, dimids, out varId);
               break;
            case 5:
               // The class dimension is last, matching FillClassLayered's innermost class loop.
               dimids = new int[5] { time_dim, row_dim, col_dim, lyr_dim, sed_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, var.Name, ScientificData.NcType.NC_FLOAT, 5, dimids, out varId);
               break;
            case 6:
               dimids = new int[5] { time_dim, row_dim, col_dim, lyr_dim, snd_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, var.Name, ScientificData.NcType.NC_FLOAT, 5, dimids, out varId);
               break;
            case 7:
               dimids = new int[5] { time_dim, row_dim, col_dim, lyr_dim, tox_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, var.Name, ScientificData.NcType.NC_FLOAT, 5, dimids, out varId);
               break;
            case 8:
               dimids = new int[5] { time_dim, row_dim, col_dim, lyr_dim, cwq_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, var.Name, ScientificData.NcType.NC_FLOAT, 5, dimids, out varId);
               break;
            case 9:
               // Case 9 uses lpt_dim, which exists only when drifters exist.
               dimids = new int[2] { time_dim, lpt_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, var.Name, ScientificData.NcType.NC_FLOAT, 2, dimids, out varId);
               break;
            case 10:
               dimids = new int[5] { time_dim, row_dim, col_dim, lyr_dim, dye_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, var.Name, ScientificData.NcType.NC_FLOAT, 5, dimids, out varId);
               break;
            case 11:
               // Bed layer variables use kb, so their slab count must be KB, which WriteSediments
               // passes.
               dimids = new int[4] { time_dim, row_dim, col_dim, kb_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, var.Name, ScientificData.NcType.NC_FLOAT, 4, dimids, out varId);
               break;
            case 12:
               // Layer and class order here matches PutClassLayered's count {1, row, col, layers,
               // classes}.
               dimids = new int[5] { time_dim, row_dim, col_dim, kb_dim, sxd_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, var.Name, ScientificData.NcType.NC_FLOAT, 5, dimids, out varId);
               break;
            case 13:
               dimids = new int[4] { time_dim, row_dim, col_dim, sxd_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, var.Name, ScientificData.NcType.NC_FLOAT, 4, dimids, out varId);
               break;
            case 14:
               dimids = new int[5] { time_dim, row_dim, col_dim, kb_dim, tox_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, var.Name, ScientificData.NcType.NC_FLOAT, 5, dimids, out varId);
               break;
            case 15:
               dimids = new int[4] { time_dim, row_dim, col_dim, tox_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, var.Name, ScientificData.NcType.NC_FLOAT, 4, dimids, out varId);
               break;
            case 16:
               dimids = new int[5] { time_dim, row_dim, col_dim, lyr_dim, alg_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, var.Name, ScientificData.NcType.NC_FLOAT, 5, dimids, out varId);
               break;
            case 17:
               dimids = new int[5] { time_dim, row_dim, col_dim, lyr_dim, zoo_dim };
               iRetVal = ScientificData.NetCDFWrapper.nc_def_var(ncId, var.Name, ScientificData.NcType.NC_FLOAT, 5, dimids, out varId);
               break;
            default:
               break;
         }

         // A failed definition returns before any attribute is written, and var.ID keeps its
         // previous value.
         if (iRetVal != 0)
         {
            return iRetVal;
         }

         // Each attribute is added only when its string is non-null and non-empty.
         if (!string.IsNullOrEmpty(var.LongName))
         {
            iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, varId, "long_name", var.LongName);
         }

         if (!string.IsNullOrEmpty(var.Units))
         {
            iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, varId, "units", var.Units);
         }

         if (!string.IsNullOrEmpty(var.Positive))
         {
            iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, varId, "positive", var.Positive);
         }

         if (!string.IsNullOrEmpty(var.GridMapping))
         {
            iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, varId, "grid_mapping", var.GridMapping);
         }

         if (!string.IsNullOrEmpty(var.Coordinates))
         {
            iRetVal = ScientificData.NetCDFWrapper.putAtt(ncId, varId, "Coordinates", var.Coordinates);
         }

         // _FillValue is set for every variable even when the type is unrecognized; in that case
         // varId stays 0.
         ScientificData.NetCDFWrapper.putAtt(ncId, varId, "_FillValue", missing_value);

         // The id is kept on the NCVar so later writes find this variable.
         var.ID = varId;
         return iRetVal;
      }

      /// <summary>
      /// The message is ignored; only non-zero codes count as errors.
      /// </summary>
      private bool HasNcError(int retVal, string message) => retVal == 0 ? false : true;

      /// <summary>
      /// WRITE_GRID_LOCATION_INFO - gets the cell centers and boundaries in lat/long and store in the file
      /// </summary>
      /// <param name="ncId"></param>
      /// <returns></returns>
      private int WriteGridLocationInfo(int ncId)
      {
         // Buffers cover the full grid rectangle; X and Y hold four corners per cell.
         var xc = new float[col_len * row_len];
         var yc = new float[col_len * row_len];
         var X = new float[(col_len * row_len) * 4];
         var Y = new float[(col_len * row_len) * 4];
         // i counts cells and j counts corners, so j equals 4·i at the end of every cell, present
         // or absent.
         int i = 0, j = 0;
         double lat = 0, lon = 0;

         // One Projection set to the model's zone converts both the centres and the corners.
         Projection proj = new Projection();
         proj.Zone = m_model.UTMZ;

         Grid grid = m_model.Grid;

         // Same row-major order as the data writes; each cell adds four corner entries to the
         // xb/yb buffers.
         for (int u = grid.IMin; u <= grid.IMax; u++)
         {
            for (int v = grid.JMin; v <= grid.JMax; v++)
            {
               Cell c = grid.Cell(u, v);
               if (c != null)
               {
                  // Cell centres are unprojected from the model zone UTMZ, so the stored values
                  // are longitude and latitude.
                  proj.Unproject(c.Xc, c.Yc, out lon, out lat);
                  xc[i] = (float)lon;
                  yc[i] = (float)lat;

                  for (int k = 0; k < 4; k++)
                  {
                     // Corners are taken in the cell's own X/Y order, k = 0 to 3.
                     proj.Unproject(c.X[k], c.Y[k], out lon, out lat);
                     X[j] = (float)lon;
                     Y[j] = (float)lat;
                     j++;
                  }
               }
               else
               {
                  // Absent cells still fill their slot and their four corners, which keeps i and j
                  // in step with the grid.
                  xc[i] = missing_value;
                  yc[i] = missing_value;
                  for (int k = 0; k < 4; k++)
                  {
                     X[j] = missing_value;
                     Y[j] = missing_value;
                     j++;
                  }
               }
               i++;
            }
         }
         // Each put writes the whole variable in one call, so buffer lengths must equal
         // row_len·col_len (times 4 for corners).
         int iRetVal = ScientificData.NetCDFWrapper.nc_put_var_float(ncId, nc_xc, xc);
         if (iRetVal != (int)ScientificData.NcError.NC_NOERR) return iRetVal;
         iRetVal = ScientificData.NetCDFWrapper.nc_put_var_float(ncId, nc_yc, yc);
         if (iRetVal != (int)ScientificData.NcError.NC_NOERR) return iRetVal;
         iRetVal = ScientificData.NetCDFWrapper.nc_put_var_float(ncId, nc_xb, X);
         if (iRetVal != (int)ScientificData.NcError.NC_NOERR) return iRetVal;
         iRetVal = ScientificData.NetCDFWrapper.nc_put_var_float(ncId, nc_yb, Y);

         return iRetVal;
      }

      /// <summary>
      /// Writes the layer structure (sigma, plus per-cell layer counts when IGRIDV&gt;0) and then
      /// each cell's bed elevation into entry 0. Only the bed-elevation write's code is returned.
      /// </summary>
      private int WriteLayersAndBottom(int ncId, IODiagnostic diag)
      {
         // Used only in the uniform-layer branch.
         float[] sig = new float[lyr_len];

         float fValue;
         float[] surf = new float[col_len * row_len];

         int i = 0;
         int j = 0;
         Grid grid = m_model.Grid;

         // Cells can have their own layer count (IGRIDV>0), so sigma is written per cell here;
         // otherwise a single 1-D sigma column is shared by every cell.
         if (m_model.Grid.IGRIDV > 0)
         {
            // k and breaklinep start filled with missing_value, so absent cells and layers below
            // KL keep that value.
            var k = ArrayResize.Assign<float>(col_len * row_len, missing_value);
            var breaklinep = ArrayResize.Assign<float>(col_len * row_len * lyr_len, missing_value);
            // The loop variables are named the other way round here (v over rows, u over columns),
            // but the order is still row-major, like the other writers.
            for (int v = grid.IMin; v <= grid.IMax; v++)
            {
               for (int u = grid.JMin; u <= grid.JMax; u++)
               {
                  Cell c = grid.Cell(v, u);
                  if (c != null)
                  {
                     // Number of active layers at this cell. Example: KC=10 and KL=3 gives 8.
                     k[i] = m_model.Grid.KC - c.KL + 1;
                     float buffer = 0;
                     for (int h = 0; h < lyr_len; h++)
                     {
                        // Layers below the cell's bottom layer KL are left at missing_value, but j
                        // still advances so the next cell stays aligned.
                        if (h >= c.KL - 1)
                        {
                           // Layer centre depth is the accumulated thickness plus half this
                           // layer's thickness, negated so that it increases upward. Example:
                           // thicknesses 2 and 4 give -1 and -4.
                           fValue = -(float)(buffer + 0.5 * m_model.Grid.DZCK(c.ID, h, 1));
                           // A NaN from the layer thickness is stored as missing_value instead.
                           breaklinep[j] = float.IsNaN(fValue) ? missing_value : fValue;
                           buffer += m_model.Grid.DZCK(c.ID, h, 1);
                        }
                        j++;
                     }
                  }
                  else
                  {
                     // An absent cell skips a full column of layers so breaklinep stays aligned to
                     // the row/col/layer layout.
                     j += lyr_len;
                  }
                  i++;
               }
            }
            ScientificData.NetCDFWrapper.nc_put_var_float(ncId, nc_kc, k);
            ScientificData.NetCDFWrapper.nc_put_var_float(ncId, nc_sig, breaklinep);
         }
         else
         {
            float fBuffer = 0;
            for (int u = 0; u < lyr_len; u++)
            {
               fBuffer += m_model.Grid.DZC[u];
               // Centre of layer u as a fraction of total depth minus 1, so it lies in (-1,0) when
               // the DZC values sum to 1. Example: DZC={0.5,0.5} gives -0.75 and -0.25.
               sig[u] = (float)(fBuffer - 0.5 * m_model.Grid.DZC[u] - 1);
            }
            ScientificData.NetCDFWrapper.nc_put_var_float(ncId, nc_sig, sig);
         }

         // i is reset because the IGRIDV branch advanced it over the whole grid.
         i = 0;
         for (int u = grid.IMin; u <= grid.IMax; u++)
         {
            for (int v = grid.JMin; v <= grid.JMax; v++)
            {
               Cell c = grid.Cell(u, v);
               // Absent cells get missing_value; present cells get their bed elevation, BELV.
               surf[i] = c != null ? c.BELV : missing_value;
               i++;
            }
         }
         // Vars[0].ID was set by DefineVars, since this runs only when entry 0 is enabled.
         int iRetVal = ScientificData.NetCDFWrapper.nc_put_var_float(ncId, Vars[0].ID, surf);

         return iRetVal;
      }

      /// <summary>
      /// Converts start and end to days since DateBase and brackets them with indices into times,
      /// which must be in ascending order.
      /// </summary>
      private void FindTimeRange(double[] times, DateTime start, DateTime end, out int first, out int last)
      {
         // tStart and tEnd are days since DateBase, the unit the times array must also use.
         double tStart = start.Subtract(m_model.Timing.DateBase).TotalDays;
         // With an empty array, last becomes -1; when every time is before tStart, last ends below
         // first. Either way the caller's loop runs zero times.
         double tEnd = end.Subtract(m_model.Timing.DateBase).TotalDays;
         // first ends at the first time not before tStart. Example: times {0,1,2,3}, tStart 1.5
         // and tEnd 2.5 give first 2; last starts at 3, and times[3]=3 is not below 2.5, so the
         // range is 2..3.
         first = 0;
         while (first < times.Length && times[first] < tStart) first = first + 1;
         // last starts one past first, so a range always spans at least two steps when that many
         // exist; it is then clamped to the final index.
         last = first + 1;
         while (last < times.Length && times[last] < tEnd) last = last + 1;
         // Clamping keeps last usable as an index, even when the end time lies beyond the data.
         if (last > times.Length - 1) last = times.Length - 1;
      }

      /// <summary>
      /// Writes every result step in the range FindTimeRange picks, calling the writers in a fixed
      /// order and then writing the step's time value. Stops with false at the first failing
      /// writer.
      /// </summary>
      private bool WriteTimeSeries(int ncId, DateTime start, DateTime end, IODiagnostic diag)
      {
         int iRetVal = 0;
         int iTmin = 0, iTmax = 0;
         double time;
         FindTimeRange(m_model.Results.Times, start, end, out iTmin, out iTmax);
         // length is iTmax - iTmin + 1, so percent progress is (t - iTmin)/length, with t - iTmin
         // used as the record index in the unlimited time dimension.
         int length = iTmax - iTmin + 1;
         // diag's progress range is the number of steps in the range.
         diag.Reset(length);
         diag.isWriteLog = false;

         // t is the model time index; t - iTmin is the record index in this file, starting at 0.
         for (int t = iTmin; t <= iTmax; t++)
         {
            // When AskToESC reports a cancel or the escape flag is set, the loop ends and the
            // method returns true, keeping the records written so far.
            if (Utilities.AskToESC("Do you want to continue converting data from Binary to NetCDF") || Utilities.isEscape)
            {
               // Setting t back before break has no effect, because the loop ends right away;
               // records already written stay in the file.
               t -= 1;
               break;
            }

            time = m_model.Results.Times[t];
            // Water depth per cell for this step; every Fill method compares it, looked up by
            // cell.ID - 1, against HOFF.
            float[] wse = m_model.Results.GetWaterDepth(time, t, null, false);
            string info = "";
            // The last step shows an empty progress text.
            if (t < iTmax)
            {
               // Example: iTmin 10 and iTmax 19 give length 10; at t 15 the text shows 50 % and
               // the record index is 5.
               info = string.Format("{0} % completed. ", 100f * (t - iTmin) / length);
               info += string.Format("Process index {0} of {1} - [timeStep:{2}] is converting cur...( Total: {3}", (t - iTmin).ToString(), length.ToString(), time, m_model.Results.Times[iTmax]);
            }
            diag.Text = info;
            diag.MoveForward(t - iTmin);

            m_error = "";

            // Every writer for this step takes the same depth array (wse), which masks cells at or
            // below HOFF.
            if (!WriteWaterElevation(ncId, time, t, iTmin, wse, diag))
            {
               m_error = "Failed to write depth on day ";
               return false;
            }

            if (!WriteConstituents(ncId, time, t, iTmin, wse, diag))
            {
               m_error = "Failed to write water quality on day ";
               return false;
            }

            if (!WriteVelocity(ncId, time, t, iTmin, wse, diag))
            {
               m_error = "Failed to write velocity on day ";
               return false;
            }

            if (!WriteSediments(ncId, time, t, iTmin, wse, diag))
            {
               m_error = "Failed to write cec on day ";
               return false;
            }

            if (!WriteWaterQuality(ncId, time, t, iTmin, wse, diag))
            {
               m_error = "Failed to write toxics on day ";
               return false;
            }

            if (!WriteDrifters(ncId, time, t, iTmin, wse, diag))
            {
               m_error = "Failed to write drifters on day ";
               return false;
            }

            if (!WriteWinds(ncId, time, t, iTmin, wse, diag))
            {
               m_error = "Failed to write winds on day ";
               return false;
            }

            // Time is written after the step's data; an early failure leaves the data records with
            // no matching time value.
            iRetVal = PutTimeValue(ncId, nc_tim, time, t - iTmin);
            if (CheckNcError(iRetVal, "Failed to write time", diag))
            {
               return false;
            }
         }
         return true;
      }

      /// <summary>
      /// Writes wind U into entry 6 and, when present, wind V into entry 7 for this step. Does
      /// nothing unless entry 6 is enabled and the wind parameter returns data.
      /// </summary>
      private bool WriteWinds(int ncId, double time, int timeIndex, int firstIndex, float[] depth, IODiagnostic diag)
      {
         int iRetVal = 0;

         float[][] planview = null;
         var i = 6;

         if (Vars[i].Enabled)
         {
            EVRALIX.EFDC.Parameter.WindVector winds = (EVRALIX.EFDC.Parameter.WindVector)this.m_model.GetParameter(Parameters.WindVector);
            if (winds != null)
            {
               // planview holds one cell-indexed array per component; a null component is skipped.
               planview = winds.GetPlanViewValues(time, timeIndex, new LayerOptions(), null);
               if (planview != null)
               {
                  if (planview[0] != null)
                  {
                     // Vars 6 and 7 are reused for wind U and V, and only when Vars[6] is enabled.
                     FillPlanView(i, planview[0], depth);
                     // The record index is the step's offset from the first step written, the same
                     // index PutTimeValue uses.
                     iRetVal = PutPlanView(ncId, Vars[i].ID, Vars[i].Values, timeIndex - firstIndex);
                     if (CheckNcError(iRetVal, "NetCDF: write Winds U", diag))
                     {
                        return false;
                     }
                  }
                  if (planview[1] != null)
                  {
                     i = 7;
                     FillPlanView(i, planview[1], depth);
                     iRetVal = PutPlanView(ncId, Vars[i].ID, Vars[i].Values, timeIndex - firstIndex);
                     if (CheckNcError(iRetVal, "NetCDF: write Winds V", diag))
                     {
                        return false;
                     }
                  }
               }
            }
         }
         return true;
      }

      /// <summary>
      /// Writes this step's water elevation as a plan view into entry 1 when that entry is enabled.
      /// </summary>
      private bool WriteWaterElevation(int ncId, double time, int timeIndex, int firstIndex, float[] depth, IODiagnostic diag)
      {
         int iRetVal = 0;

         float[] values;
         var i = 1;

         if (Vars[i].Enabled)
         {
            values = this.m_model.Results.GetWaterElevation(time, timeIndex, false);
            FillPlanView(i, values, depth);
            iRetVal = PutPlanView(ncId, Vars[i].ID, Vars[i].Values, timeIndex - firstIndex);
            if (CheckNcError(iRetVal, "NetCDF: write Water Elevation", diag))
            {
               return false;
            }
         }
         return true;
      }

      /// <summary>
      /// Writes salinity, temperature, dye and water-column toxics for one step. Each block runs
      /// only when its entry is enabled and its parameter exists, and the first failing put stops
      /// the method.
      /// </summary>
      private bool WriteConstituents(int ncId, double time, int timeIndex, int firstIndex, float[] depth, IODiagnostic diag)
      {
         int iRetVal = 0;

         int layerCount = m_model.Grid.KC;

         float[][] value = null;
         float[][][] values3D = null;

         // Entry 12 receives the temperature parameter's layered values, shaped [cell][layer].
         var i = 12;
         if (Vars[i].Enabled)
         {
            EVRALIX.EFDC.Parameter.Temperature t = (EVRALIX.EFDC.Parameter.Temperature)this.m_model.GetParameter(Parameters.Temperature);
            if (t != null)
            {
               value = t.GetLayeredValues(time, timeIndex, new LayerOptions(), null);
               // FillLayered rebuilds entry 12's buffer from scratch each step, so no values carry
               // over.
               FillLayered(i, layerCount, value, depth);
               iRetVal = PutLayered(ncId, Vars[i].ID, Vars[i].Values, layerCount, timeIndex - firstIndex);
               if (CheckNcError(iRetVal, "NetCDF: write Temperature", diag))
               {
                  return false;
               }
            }
         }

         // Entry 11 receives salinity.
         i = 11;
         if (Vars[i].Enabled)
         {
            EVRALIX.EFDC.Parameter.Salinity s = (EVRALIX.EFDC.Parameter.Salinity)m_model.GetParameter(Parameters.Salinity);
            if (s != null)
            {
               value = s.GetLayeredValues(time, timeIndex, new LayerOptions(), null);
               FillLayered(i, layerCount, value, depth);
               iRetVal = PutLayered(ncId, Vars[i].ID, Vars[i].Values, layerCount, timeIndex - firstIndex);
               if (CheckNcError(iRetVal, "NetCDF: write Salinity", diag))
               {
                  return false;
               }
            }
         }

         i = 13;
         if (Vars[i].Enabled)
         {
            EVRALIX.EFDC.Parameter.Dye dye = (EVRALIX.EFDC.Parameter.Dye)m_model.GetParameter(Parameters.Dye);
            if (dye != null)
            {
               // Dye values come as [class][cell][layer], the shape FillClassLayered reads.
               values3D = dye.GetValues(time, timeIndex, null);
               // NDYE is the class count, the same count that sized the dye dimension.
               FillClassLayered(i, m_model.NDYE, layerCount, values3D, depth);
               iRetVal = PutClassLayered(ncId, Vars[i].ID, Vars[i].Values, m_model.NDYE, layerCount, timeIndex - firstIndex);
               if (CheckNcError(iRetVal, "NetCDF: write Dye", diag))
               {
                  return false;
               }
            }
         }

         // Entry 15 receives water-column toxics, NTOX classes.
         i = 15;
         if (Vars[i].Enabled)
         {
            EVRALIX.EFDC.Parameter.ToxicWC tt = (EVRALIX.EFDC.Parameter.ToxicWC)this.m_model.GetParameter(Parameters.Toxics);
            if (tt != null)
            {
               // ToxOpt is set to 0 before reading, which selects a particular toxic output mode
               // for GetValues.
               tt.ToxOpt = 0;
               values3D = tt.GetValues(time, timeIndex, null);
               FillClassLayered(i, m_model.NTOX, layerCount, values3D, depth);
               iRetVal = PutClassLayered(ncId, Vars[i].ID, Vars[i].Values, m_model.NTOX, layerCount, timeIndex - firstIndex);
               if (CheckNcError(iRetVal, "NetCDF: write " + Vars[i].Name, diag))
               {
                  return false;
               }
            }
         }
         return true;
      }

      /// <summary>
      /// Writes the three velocity components of one step into entries 2, 3 and 4, gated only by
      /// entry 2's flag.
      /// </summary>
      private bool WriteVelocity(int ncId, double time, int timeIndex, int firstIndex, float[] depth, IODiagnostic diag)
      {
         int iRetVal = 0;

         int layerCount = m_model.Grid.KC;

         float[][][] values3D = null;

         var i = 2;

         if (Vars[i].Enabled)
         {
            EVRALIX.EFDC.Parameter.VelocityVector v = (EVRALIX.EFDC.Parameter.VelocityVector)m_model.GetParameter(Parameters.VelVec);
            if (v != null)
            {
               // values3D[c] is the [cell][layer] array for component c.
               values3D = v.GetValues(time, timeIndex, null);
               // Components 0,1,2 go to Vars 2,3,4; only the last put's return code is checked.
               FillLayered(i, layerCount, values3D[0], depth);
               iRetVal = PutLayered(ncId, Vars[i].ID, Vars[i].Values, layerCount, timeIndex - firstIndex);
               i = 3;
               FillLayered(i, layerCount, values3D[1], depth);
               iRetVal = PutLayered(ncId, Vars[i].ID, Vars[i].Values, layerCount, timeIndex - firstIndex);
               i = 4;
               FillLayered(i, layerCount, values3D[2], depth);
               iRetVal = PutLayered(ncId, Vars[i].ID, Vars[i].Values, layerCount, timeIndex - firstIndex);
               if (CheckNcError(iRetVal, "NetCDF: write Velocity", diag))
               {
                  return false;
               }
            }
         }
         return true;
      }

      /// <summary>
      /// Water-quality output for a step goes entirely through WriteWaterQualityComponents.
      /// </summary>
      private bool WriteWaterQuality(int ncId, double time, int timeIndex, int firstIndex, float[] depth, IODiagnostic diag)
      {
         return WriteWaterQualityComponents(ncId, time, timeIndex, firstIndex, depth, diag);
      }

      private bool WriteWaterQualityVariables(int ncId, double time, int timeIndex, int firstIndex, float[] depth, IODiagnostic diag)
      {
         int iRetVal = 0;

         int layerCount = m_model.Grid.KC;

         float[][][] values3D = null;

         var i = 18;
         if (Vars[i].Enabled)
         {
            // Covers Vars[18] up to 18+NWQV-1; Vars must hold that many entries.
            var n = i + m_model.WQModule.NWQV;
            EVRALIX.EFDC.Parameter.WaterQuality w = (EVRALIX.EFDC.Parameter.WaterQuality)m_model.GetParameter(Parameters.WaterQuality);
            if (w != null)
            {
               values3D = w.GetValues(time, timeIndex, null);
               for (int j = i; j < n; j++)
               {
                  FillLayered(j, layerCount, values3D[j - i], depth);
                  iRetVal = PutLayered(ncId, Vars[j].ID, Vars[j].Values, layerCount, timeIndex - firstIndex);
                  if (CheckNcError(iRetVal, "NetCDF: write " + Vars[j].Name, diag))
                  {
                     return false;
                  }
               }
            }
         }
         return true;
      }

      /// <summary>
      /// Writes the water-quality state variables, one selected algae class, and the algae and
      /// zooplankton class groups for one step. Entries 22 to 41 are written whenever entry 21 is
      /// enabled; their own flags are not checked.
      /// </summary>
      private bool WriteWaterQualityComponents(int ncId, double time, int timeIndex, int firstIndex, float[] depth, IODiagnostic diag)
      {
         int iRetVal = 0;

         int layerCount = m_model.Grid.KC;
         var wq = m_model.WQModule;

         float[][][] tempValues3D = null, values3D = null;

         var i = 21;
         if (Vars[i].Enabled)
         {
            EVRALIX.EFDC.Parameter.WaterQuality w = (EVRALIX.EFDC.Parameter.WaterQuality)m_model.GetParameter(Parameters.WaterQuality);
            if (w != null)
            {
               // values3D is indexed [state variable][cell][layer]; both single variables and
               // class groups are taken from it.
               values3D = w.GetValues(time, timeIndex, null);
               var j = 21;
               // values3D indices 0..18 map to Vars 21..39, with m=18 skipped; j still advances so
               // the later mapping stays aligned.
               for (int m = 0; m < 19; m++)
               {
                  if (m != 18)
                  {
                     // Example: m 5 writes state variable 5 into entry 26.
                     FillLayered(j, layerCount, values3D[m], depth);
                     iRetVal = PutLayered(ncId, Vars[j].ID, Vars[j].Values, layerCount, timeIndex - firstIndex);
                     if (CheckNcError(iRetVal, "NetCDF: write " + Vars[j].Name, diag))
                     {
                        return false;
                     }
                  }
                  j += 1;
               }
               j = 40;
               // With no algae classes, entries 39 and 40 get no write this step.
               if (m_model.NALGAE > 0)
               {
                  // Algae classes start at index 19 of the water-quality state array and run for
                  // NALGAE entries.
                  tempValues3D = ExtractClasses(values3D, 19, m_model.NALGAE);
                  FillClassLayered(j, m_model.NALGAE, layerCount, tempValues3D, depth);
                  iRetVal = PutClassLayered(ncId, Vars[j].ID, Vars[j].Values, m_model.NALGAE, layerCount, timeIndex - firstIndex);
                  if (CheckNcError(iRetVal, "NetCDF: write " + Vars[j].Name, diag))
                  {
                     return false;
                  }
                  //Write Diatom as Solid
                  {
                     // Entry 39 is the slot the loop left out (m 18 maps to j 39), so it is
                     // written here once, from the chosen algae class.
                     j = 39;

                     int alg_d = 0;
                     // Picks the first algae class whose mobility_flag is 0; if none has that
                     // flag, class 0 is used.
                     for (int n = 0; n < m_model.NALGAE; n++)
                     {
                        if (m_model.PhytoModule.Classes[n].mobility_flag == 0)
                        {
                           alg_d = n;
                           break;
                        }
                     }

                     // tempValues3D[alg_d] is that class's [cell][layer] array.
                     FillLayered(j, layerCount, tempValues3D[alg_d], depth);
                     iRetVal = PutLayered(ncId, Vars[j].ID, Vars[j].Values, layerCount, timeIndex - firstIndex);
                     if (CheckNcError(iRetVal, "NetCDF: write " + Vars[j].Name, diag))
                     {
                        return false;
                     }
                  }
               }
               j = 41;
               // Zooplankton is written only when NZOOP is positive.
               if (m_model.NZOOP > 0)
               {
                  // Zooplankton classes start at 22 + NALGAE in the state array.
                  int NWQVNI = 22 + m_model.NALGAE;
                  tempValues3D = ExtractClasses(values3D, NWQVNI, m_model.NZOOP);
                  FillClassLayered(j, m_model.NZOOP, layerCount, tempValues3D, depth);
                  iRetVal = PutClassLayered(ncId, Vars[j].ID, Vars[j].Values, m_model.NZOOP, layerCount, timeIndex - firstIndex);
                  if (CheckNcError(iRetVal, "NetCDF: write " + Vars[j].Name, diag))
                  {
                     return false;
                  }
               }
            }
         }
         return true;
      }

      private float[][][] ExtractClasses(float[][][] values, int startIndex, int count)
      {
         // Source arrays are read as [class][cell][layer] over LC cells and KC layers; values must
         // hold at least startIndex+count classes.
         int cellCount = m_model.Grid.LC;
         int layerCount = m_model.Grid.KC;

         float[][][] buffer = null;
         // Sized count by LC by KC; elements are copied one by one, so later changes to values do
         // not reach the buffer.
         ArrayResize.Resize3D(ref buffer, count, cellCount, layerCount);
         for (int i = 0; i < count; i++)
         {
            for (int dim2 = 0; dim2 < cellCount; dim2++)
            {
               for (int k = 0; k < layerCount; k++)
               {
                  // Example: startIndex 19 and count 2 copy classes 19 and 20 into buffer slots 0
                  // and 1.
                  buffer[i][dim2][k] = values[startIndex + i][dim2][k];
               }
            }
         }
         return buffer;
      }

      /// <summary>
      /// Writes bed shear, the water-column sediments and the bed properties for one step, each
      /// gated by its entry flag and the presence of its parameter. The further bed outputs follow
      /// only under the IsSedZLJ option.
      /// </summary>
      private bool WriteSediments(int ncId, double time, int timeIndex, int firstIndex, float[] depth, IODiagnostic diag)
      {
         int iRetVal = 0;
         int layerCount = m_model.Grid.KC;
         // Bed variables use KB layers, matching the kb dimension.
         int layerKBCount = m_model.KB;

         float[][] values2D = null;

         float[][][] values3D = null;

         // Entry 5 receives the total bed shear as a plan view.
         var i = 5;

         if (Vars[i].Enabled)
         {
            EVRALIX.EFDC.Parameter.TotalBedShear t = (EVRALIX.EFDC.Parameter.TotalBedShear)this.m_model.GetParameter(Parameters.ShearTot);
            if (t != null)
            {
               values2D = t.GetPlanViewValues(time, timeIndex, new LayerOptions(), null);
               if (values2D != null && values2D.Length != 0)
               {
                  if (values2D[0] != null)
                  {
                     FillPlanView(i, values2D[0], depth);
                  }
               }
               // Written even when no plan-view data came back; the buffer is then whatever
               // FillPlanView last left, or the previous one.
               iRetVal = PutPlanView(ncId, Vars[i].ID, Vars[i].Values, timeIndex - firstIndex);
               if (CheckNcError(iRetVal, "NetCDF: write " + Vars[i].Name, diag))
               {
                  return false;
               }
            }
         }

         i = 16;

         if (Vars[i].Enabled)
         {
            EVRALIX.EFDC.Parameter.CohesiveSedimentWC c4 = (EVRALIX.EFDC.Parameter.CohesiveSedimentWC)this.m_model.GetParameter(Parameters.SED);
            if (c4 != null)
            {
               values3D = c4.GetValues(time, timeIndex, null);
               if (values3D != null)
               {
                  FillClassLayered(i, m_model.NSED, layerCount, values3D, depth);
               }
               iRetVal = PutClassLayered(ncId, Vars[i].ID, Vars[i].Values, m_model.NSED, layerCount, timeIndex - firstIndex);
               if (CheckNcError(iRetVal, "NetCDF: write CEC", diag))
               {
                  return false;
               }
            }
         }

         i = 17;
         if (Vars[i].Enabled)
         {
            EVRALIX.EFDC.Parameter.NoncohesiveSedimentWC s = (EVRALIX.EFDC.Parameter.NoncohesiveSedimentWC)this.m_model.GetParameter(Parameters.SND);
            if (s != null)
            {
               values3D = s.GetValues(time, timeIndex, null);
               if (values3D != null)
               {
                  FillClassLayered(i, m_model.NSND, layerCount, values3D, depth);
               }
               iRetVal = PutClassLayered(ncId, Vars[i].ID, Vars[i].Values, m_model.NSND, layerCount, timeIndex - firstIndex);
               if (CheckNcError(iRetVal, "NetCDF: write Noncohesive", diag))
               {
                  return false;
               }
            }
         }

         i = 43;
         if (Vars[i].Enabled)
         {
            EVRALIX.EFDC.Parameter.BedSedimentTop tb = (EVRALIX.EFDC.Parameter.BedSedimentTop)m_model.GetParameter(Parameters.Bed_Top);
            if (tb != null)
            {
               // Bed top is an integer per cell, converted to float in the buffer.
               int[] value = tb.GetBedTop(time, timeIndex, null);
               FillPlanView(i, value, depth);
               iRetVal = PutPlanView(ncId, Vars[i].ID, Vars[i].Values, timeIndex - firstIndex);
               if (CheckNcError(iRetVal, "NetCDF: write " + Vars[i].Name, diag))
               {
                  return false;
               }
            }
         }

         i = 44;
         if (Vars[i].Enabled)
         {
            EVRALIX.EFDC.Parameter.BedSedimentThickness b3 = (EVRALIX.EFDC.Parameter.BedSedimentThickness)m_model.GetParameter(Parameters.Bed_Thick);
            if (b3 != null)
            {
               // Layered bed values come as [cell][bed layer].
               values2D = b3.GetLayeredValues(time, timeIndex, new LayerOptions(), null);
               if (values2D != null)
               {
                  FillLayered(i, layerKBCount, values2D, depth);
               }
               iRetVal = PutLayered(ncId, Vars[i].ID, Vars[i].Values, layerKBCount, timeIndex - firstIndex);
               if (CheckNcError(iRetVal, "NetCDF: write " + Vars[i].Name, diag))
               {
                  return false;
               }
            }
         }

         i = 45;
         if (Vars[i].Enabled)
         {
            EVRALIX.EFDC.Parameter.BedSedimentDensity b4 = (EVRALIX.EFDC.Parameter.BedSedimentDensity)m_model.GetParameter(Parameters.Bed_WetDensity);
            if (b4 != null)
            {
               values2D = b4.GetLayeredValues(time, timeIndex, new LayerOptions(), null);
               if (values2D != null)
               {
                  FillLayered(i, layerKBCount, values2D, depth);
               }
               iRetVal = PutLayered(ncId, Vars[i].ID, Vars[i].Values, layerKBCount, timeIndex - firstIndex);
               if (CheckNcError(iRetVal, "NetCDF: write " + Vars[i].Name, diag))
               {
                  return false;
               }
            }
         }

         i = 46;
         if (Vars[i].Enabled)
         {
            EVRALIX.EFDC.Parameter.BedSedimentPorosity b5 = (EVRALIX.EFDC.Parameter.BedSedimentPorosity)m_model.GetParameter(Parameters.Bed_Porosity);
            if (b5 != null)
            {
               values2D = b5.GetLayeredValues(time, timeIndex, new LayerOptions(), null);
               if (values2D != null)
               {
                  FillLayered(i, layerKBCount, values2D, depth);
               }
               iRetVal = PutLayered(ncId, Vars[i].ID, Vars[i].Values, layerKBCount, timeIndex - firstIndex);
               if (CheckNcError(iRetVal, "NetCDF: write " + Vars[i].Name, diag))
               {
                  return false;
               }
            }
         }

         i = 47;
         if (Vars[i].Enabled)
         {
            EVRALIX.EFDC.Parameter.BedSedimentMass b6 = (EVRALIX.EFDC.Parameter.BedSedimentMass)m_model.GetParameter(Parameters.Bed_Mass);
            if (b6 != null)
            {
               values3D = b6.GetValues(time, timeIndex, null);
               // NSXD is the class count here, matching the sxd dimension length.
               int nsxd = m_model.NSXD;
               if (values3D != null)
               {
                  // Each bed mass value is multiplied by 0.001 before it is written.
                  FillClassLayered(i, nsxd, layerKBCount, values3D, depth, 0.001f);
               }
               iRetVal = PutClassLayered(ncId, Vars[i].ID, Vars[i].Values, nsxd, layerKBCount, timeIndex - firstIndex);
               if (CheckNcError(iRetVal, "NetCDF: write Toxics", diag))
               {
                  return false;
               }
            }
         }

         i = 49;
         if (Vars[i].Enabled)
         {
            EVRALIX.EFDC.Parameter.BedSedimentD50 d50 = (EVRALIX.EFDC.Parameter.BedSedimentD50)m_model.GetParameter(Parameters.Bed_D50);
            if (d50 != null)
            {
               values2D = d50.GetPlanViewValues(time, timeIndex, new LayerOptions(), null);
               // Unlike entry 5, D50 is written only when the parameter returns a non-empty first
               // component.
               if (values2D != null && values2D.Length > 0 && values2D[0] != null)
               {
                  FillPlanView(i, values2D[0], depth);
                  iRetVal = PutPlanView(ncId, Vars[i].ID, Vars[i].Values, timeIndex - firstIndex);
                  if (CheckNcError(iRetVal, "NetCDF: write " + Vars[i].Name, diag))
                  {
                     return false;
                  }
               }
            }
         }

         i = 48;
         if (Vars[i].Enabled)
         {
            EVRALIX.EFDC.Parameter.ToxicBed tb = (EVRALIX.EFDC.Parameter.ToxicBed)m_model.GetParameter(Parameters.Bed_Toxics);
            if (tb != null)
            {
               // ToxOpt is reset to 0 before reading, as for the water-column toxics.
               tb.ToxOpt = 0;
               values3D = tb.GetValues(time, timeIndex, null);
               if (values3D != null)
               {
                  FillClassLayered(i, m_model.NTOX, layerKBCount, values3D, depth);
               }
               iRetVal = PutClassLayered(ncId, Vars[i].ID, Vars[i].Values, m_model.NTOX, layerKBCount, timeIndex - firstIndex);
               if (CheckNcError(iRetVal, "NetCDF: write " + Vars[i].Name, diag))
               {
                  return false;
               }
            }
         }

         // The SEDZLJ bed outputs (indices 50-57) are written only when that sediment option is
         // on.
         if (m_model.SedimentModule.IsSedZLJ)
         {
            // Written in the order 55, 54, 56, 50, 51, 53, 52, 57, each to its own variable; the
            // first failing put ends the method.
            i = 55;
            if (Vars[i].Enabled)
            {
               EVRALIX.EFDC.Parameter.SedZLJBedloadFlux b2 = (EVRALIX.EFDC.Parameter.SedZLJBedloadFlux)m_model.GetParameter(Parameters.Bed_LoadFlux);
               if (b2 != null)
               {
                  values2D = b2.GetPlanViewValues(time, timeIndex, new LayerOptions(), null);
                  if (values2D != null && values2D[0] != null)
                  {
                     FillPlanView(i, values2D[0], depth);
                     iRetVal = PutPlanView(ncId, Vars[i].ID, Vars[i].Values, timeIndex - firstIndex);
                     if (CheckNcError(iRetVal, "NetCDF: write " + Vars[i].Name, diag))
                     {
                        return false;
                     }
                  }
               }
            }

            i = 54;
            if (Vars[i].Enabled)
            {
               EVRALIX.EFDC.Parameter.SedZLJBedLoadMass b1 = (EVRALIX.EFDC.Parameter.SedZLJBedLoadMass)m_model.GetParameter(Parameters.Bed_LoadMass);
               if (b1 != null)
               {
                  values2D = b1.GetPlanViewValues(time, timeIndex, new LayerOptions(), null);
                  if (values2D != null && values2D[0] != null)
                  {
                     FillPlanView(i, values2D[0], depth);
                     iRetVal = PutPlanView(ncId, Vars[i].ID, Vars[i].Values, timeIndex - firstIndex);
                     if (CheckNcError(iRetVal, "NetCDF: write " + Vars[i].Name, diag))
                     {
                        return false;
                     }
                  }
               }
            }

            i = 56;
            if (Vars[i].Enabled)
            {
               EVRALIX.EFDC.Parameter.SedZLJToxicLoad bc = (EVRALIX.EFDC.Parameter.SedZLJToxicLoad)m_model.GetParameter(Parameters.Bed_ToxicLoad);
               if (bc != null)
               {
                  // Toxic load has NTOX classes over KB layers and is written only when data come
                  // back.
                  values3D = bc.GetValues(time, timeIndex, null);
                  if (values3D != null)
                  {
                     FillClassLayered(i, m_model.NTOX, layerKBCount, values3D, depth);
                     iRetVal = PutClassLayered(ncId, Vars[i].ID, Vars[i].Values, m_model.NTOX, layerKBCount, timeIndex - firstIndex);
                     if (CheckNcError(iRetVal, "NetCDF: write " + Vars[i].Name, diag))
                     {
                        return false;
                     }
                  }
               }
            }

            i = 50;
            if (Vars[i].Enabled)
            {
               EVRALIX.EFDC.Parameter.SedZLJCoreZone ba = (EVRALIX.EFDC.Parameter.SedZLJCoreZone)m_model.GetParameter(Parameters.Bed_CoreZone);
               if (ba != null)
               {
                  values2D = ba.GetPlanViewValues(time, timeIndex, new LayerOptions(), null);
                  if (values2D != null && values2D[0] != null)
                  {
                     FillPlanView(i, values2D[0], depth);
                     iRetVal = PutPlanView(ncId, Vars[i].ID, Vars[i].Values, timeIndex - firstIndex);
                     if (CheckNcError(iRetVal, "NetCDF: write " + Vars[i].Name, diag))
                     {
                        return false;
                     }
                  }
               }
            }

            i = 51;
            if (Vars[i].Enabled)
            {
               EVRALIX.EFDC.Parameter.SEDZLJD50Active b9 = (EVRALIX.EFDC.Parameter.SEDZLJD50Active)m_model.GetParameter(Parameters.Bed_D50Active);
               if (b9 != null)
               {
                  values2D = b9.GetPlanViewValues(time, timeIndex, new LayerOptions(), null);
                  if (values2D != null && values2D[0] != null)
                  {
                     FillPlanView(i, values2D[0], depth);
                     iRetVal = PutPlanView(ncId, Vars[i].ID, Vars[i].Values, timeIndex - firstIndex);
                     if (CheckNcError(iRetVal, "NetCDF: write " + Vars[i].Name, diag))
                     {
                        return false;
                     }
                  }
               }
            }

            i = 53;
            if (Vars[i].Enabled)
            {
               EVRALIX.EFDC.Parameter.SedZLJDepositionRate b8 = (EVRALIX.EFDC.Parameter.SedZLJDepositionRate)m_model.GetParameter(Parameters.Bed_DepositionRate);
               if (b8 != null)
               {
                  values2D = b8.GetPlanViewValues(time, timeIndex, new LayerOptions(), null);
                  if (values2D != null && values2D[0] != null)
                  {
                     FillPlanView(i, values2D[0], depth);
                     iRetVal = PutPlanView(ncId, Vars[i].ID, Vars[i].Values, timeIndex - firstIndex);
                     if (CheckNcError(iRetVal, "NetCDF: write " + Vars[i].Name, diag))
                     {
                        return false;
                     }
                  }
               }
            }

            i = 52;
            if (Vars[i].Enabled)
            {
               EVRALIX.EFDC.Parameter.SedZLJErosionRate b7 = (EVRALIX.EFDC.Parameter.SedZLJErosionRate)m_model.GetParameter(Parameters.Bed_ErosionRate);
               if (b7 != null)
               {
                  values2D = b7.GetPlanViewValues(time, timeIndex, new LayerOptions(), null);
                  if (values2D != null && values2D[0] != null)
                  {
                     FillPlanView(i, values2D[0], depth);
                     iRetVal = PutPlanView(ncId, Vars[i].ID, Vars[i].Values, timeIndex - firstIndex);
                     if (CheckNcError(iRetVal, "NetCDF: write " + Vars[i].Name, diag))
                     {
                        return false;
                     }
                  }
               }
            }

            i = 57;
            if (Vars[i].Enabled)
            {
               EVRALIX.EFDC.Parameter.SEDZLJShearStress bd = (EVRALIX.EFDC.Parameter.SEDZLJShearStress)m_model.GetParameter(Parameters.Bed_TAU);
               if (bd != null)
               {
                  values2D = bd.GetPlanViewValues(time, timeIndex, new LayerOptions(), null);
                  if (values2D != null && values2D[0] != null)
                  {
                     FillPlanView(i, values2D[0], depth);
                     iRetVal = PutPlanView(ncId, Vars[i].ID, Vars[i].Values, timeIndex - firstIndex);
                     if (CheckNcError(iRetVal, "NetCDF: write " + Vars[i].Name, diag))
                     {
                        return false;
                     }
                  }
               }
            }
         }
         return true;
      }

      private float[] GetFirstLayer(float[][][] values)
      {
         if (values == null) return null;
         // Returns null unless the first class covers exactly LC cells.
         if (values[0] == null) return null;
         if (values[0].Length != m_model.Grid.LC) return null;
         float[] value = new float[m_model.Grid.LC];
         for (int i = 0; i < m_model.Grid.LC; i++)
         {
            // Layer 0 of class 0 for each cell.
            value[i] = values[0][i][0];
         }

         return value;
      }

      /// <summary>
      /// NCDF_LAGPART - Lagrangian particle locations
      /// </summary>
      /// <returns></returns>
      private bool WriteDrifters(int ncId, double time, int timeIndex, int firstIndex, float[] depth, IODiagnostic diag)
      {
         // Returns true without writing when tracks are disabled, when there is no drifter list,
         // or when the list is empty; such steps leave the track records unwritten.
         if (!Vars[42].Enabled) return true;
         if (m_model.LPTModule.Drifters == null) return true;
         int iRetVal = 0;
         var proj = new Projection();
         proj.Zone = m_model.UTMZ;

         // Track arrays are sized by the drifter count, the same length as the lpt dimension.
         int nids = m_model.LPTModule.Drifters.Count;
         if (nids == 0) return true;
         double[] TRK_XC = new double[nids];
         double[] TRK_YC = new double[nids];
         float[] TRK_SIG = new float[nids];
         float[] TRK_VOL = new float[nids];

         // Slots with no particle keep -999, which equals the variables' _FillValue.
         for (int t = 0; t < nids; t++)
         {
            TRK_XC[t] = -999.0;
            TRK_YC[t] = -999.0;
            TRK_SIG[t] = missing_value;
            TRK_VOL[t] = missing_value;
         }

         double lat, lon;
         // At the first model time, positions come from the drifter list itself; later steps use
         // the particle parameter's data at that time.
         if (time == m_model.Results.Times[0])
         {
            List<DrifterPosition> drifters = m_model.LPTModule.Drifters;
            for (int t = 0; t < drifters.Count; t++)
            {
               // At the initial time, each drifter's first stored position, Z and volume are used.
               proj.Unproject(drifters[t].X[0], drifters[t].Y[0], out lon, out lat);
               TRK_XC[t] = (float)lon;
               TRK_YC[t] = (float)lat;
               TRK_SIG[t] = drifters[t].Z[0];
               TRK_VOL[t] = drifters[t].Volume[0];
            }
         }
         else
         {
            // The particle data object is fetched from the model's parameters on each step.
            EVRALIX.EFDC.Parameter.ParticleCount dye = (EVRALIX.EFDC.Parameter.ParticleCount)m_model.GetParameter(Parameters.LPT_Count);
            if (dye != null)
            {
               // Particle data for this time; only the first list is used.
               List<DrifterPosition>[] values = dye.GetData(time, 0, 0f, null);
               if (values != null && values[0] != null && values[0][0] != null)
               {
                  // Assumes values[0] has no more entries than Drifters.Count, because the arrays
                  // are sized by nids.
                  for (int t = 0; t < values[0].Count; t++)
                  {
                     // Positions are unprojected to longitude and latitude, like the grid
                     // coordinates.
                     proj.Unproject(values[0][t].X[0], values[0][t].Y[0], out lon, out lat);
                     TRK_XC[t] = lon;
                     TRK_YC[t] = lat;
                     TRK_SIG[t] = values[0][t].Z[0];
                     TRK_VOL[t] = values[0][t].Volume[0];
                  }
               }
            }
         }

         // Only the last return code is checked, so an earlier failure among these four puts is
         // not reported.
         iRetVal = PutTrackDouble(ncId, nc_trk_xc, TRK_XC, timeIndex - firstIndex);
         iRetVal = PutTrackDouble(ncId, nc_trk_yc, TRK_YC, timeIndex - firstIndex);
         iRetVal = PutTrackFloat(ncId, nc_trk_sig, TRK_SIG, timeIndex - firstIndex);
         iRetVal = PutTrackFloat(ncId, nc_trk_vol, TRK_VOL, timeIndex - firstIndex);
         if (CheckNcError(iRetVal, "NetCDF: write lagrangian particle", diag))
         {
            return false;
         }
         return true;
      }

      private int PutTimeValue(int ncId, int varId, double time, int index)
      {
         int[] start = new int[1];
         int[] count = new int[1];
         start[0] = index;
         count[0] = 1;

         // Writes one scalar at the given record of a 1-D time variable.
         return ScientificData.NetCDFWrapper.PutVar(ncId, varId, start, count, time);
      }

      private void FillPlanView(int varIndex, float[] values, float[] depth)
      {
         // The buffer is reallocated on every call; when values is null the whole step is written
         // as zeros, not missing_value.
         Vars[varIndex].Values = new float[row_len * col_len];
         if (values == null) return;
         int i = 0;
         Grid grid = m_model.Grid;
         for (int u = grid.IMin; u <= grid.IMax; u++)
         {
            for (int v = grid.JMin; v <= grid.JMax; v++)
            {
               Cell cell = grid.Cell(u, v);
               // Row-major flattening: i advances once per (u,v), so index = (u-IMin)*col_len +
               // (v-JMin), matching the {row, col} dimension order. Cells at or below HOFF depth
               // and absent cells both get missing_value.
               Vars[varIndex].Values[i] = cell != null && depth[cell.ID - 1] > m_model.HOFF ? values[cell.ID - 1] : missing_value;
               i++;
            }
         }
      }

      /// <summary>
      /// Same layout and masking as the float overload; integer values are widened to float.
      /// </summary>
      private void FillPlanView(int varIndex, int[] values, float[] depth)
      {
         Vars[varIndex].Values = new float[row_len * col_len];
         if (values == null) return;
         int i = 0;
         Grid grid = m_model.Grid;
         for (int u = grid.IMin; u <= grid.IMax; u++)
         {
            for (int v = grid.JMin; v <= grid.JMax; v++)
            {
               Cell cell = grid.Cell(u, v);
               Vars[varIndex].Values[i] = cell != null && depth[cell.ID - 1] > m_model.HOFF ? values[cell.ID - 1] : missing_value;
               i++;
            }
         }
      }

      private int PutTrackFloat(int ncId, int varId, float[] values, int index)
      {
         // One record: one row of the time dimension across all particles.
         int[] start = new int[2] { index, 0 };
         int[] count = new int[2] { 1, values.Length };

         return ScientificData.NetCDFWrapper.PutVar(ncId, varId, start, count, values);
      }

      private int PutTrackDouble(int ncId, int varId, double[] values, int index)
      {
         int[] start = new int[2] { index, 0 };
         // Same one-row slab as PutTrackFloat, for the double-precision x and y tracks.
         int[] count = new int[2] { 1, values.Length };

         return ScientificData.NetCDFWrapper.PutVar(ncId, varId, start, count, values);
      }

      private int PutPlanView(int ncId, int varId, float[] values, int index)
      {
         // One record at time index, covering the whole row by column plane.
         int[] start = new int[3] { index, 0, 0 };
         int[] count = new int[3] { 1, row_len, col_len };

         return ScientificData.NetCDFWrapper.PutVar(ncId, varId, start, count, values);
      }

      /// <summary>
      /// Flattens [cell][layer] values into a row-major [row][col][layer] buffer on the entry. With
      /// null values the buffer stays all zeros, and a caller that writes anyway stores zeros.
      /// </summary>
      private void FillLayered(int varIndex, int layers, float[][] values, float[] depth)
      {
         Vars[varIndex].Values = new float[row_len * col_len * layers];
         if (values == null) return;
         int i = 0;
         Grid grid = m_model.Grid;
         for (int u = grid.IMin; u <= grid.IMax; u++)
         {
            for (int v = grid.JMin; v <= grid.JMax; v++)
            {
               Cell cell = grid.Cell(u, v);
               // values[cell.ID - 1] must hold at least layers entries.
               for (int j = 0; j < layers; j++)
               {
                  // Layer is the innermost loop, so the buffer order is [row][col][layer],
                  // matching the {time,row,col,lyr} dimensions in PutLayered.
                  Vars[varIndex].Values[i] = cell != null && depth[cell.ID - 1] > m_model.HOFF ? values[cell.ID - 1][j] : missing_value;
                  i++;
               }
            }
         }
      }

      private int PutLayered(int ncId, int varId, float[] values, int layers, int index)
      {
         // The fourth count is the layer count the caller passes in: KC for water-column data, KB
         // for bed data.
         int[] start = new int[4] { index, 0, 0, 0 };
         int[] count = new int[4] { 1, row_len, col_len, layers };

         return ScientificData.NetCDFWrapper.PutVar(ncId, varId, start, count, values);
      }

      /// <summary>
      /// factor defaults to 1. missing_value is never scaled, because it is chosen instead of the
      /// product.
      /// </summary>
      private void FillClassLayered(int varIndex, int classes, int layers, float[][][] values, float[] depth, float factor = 1)
      {
         // When values is null the buffer stays all zeros and the caller still writes it, so that
         // step holds 0 rather than missing_value.
         Vars[varIndex].Values = new float[classes * row_len * col_len * layers];
         if (values == null) return;
         int cnt = 0;
         for (int u = m_model.Grid.IMin; u <= m_model.Grid.IMax; u++)
         {
            for (int v = m_model.Grid.JMin; v <= m_model.Grid.JMax; v++)
            {
               Cell cell = m_model.Grid.Cell(u, v);
               for (int j = 0; j < layers; j++)
               {
                  for (int k = 0; k < classes; k++)
                  {
                     // Class is the innermost loop, so values are laid out
                     // [row][col][layer][class], matching the {time,row,col,lyr,class} dimension
                     // order used by PutClassLayered. Example: 2 classes, 3 layers, one cell gives
                     // 6 consecutive values.
                     Vars[varIndex].Values[cnt] = cell != null && depth[cell.ID - 1] > m_model.HOFF ? values[k][cell.ID - 1][j] * factor : missing_value;
                     cnt++;
                  }
               }
            }
         }
      }

      private int PutClassLayered(int ncId, int varId, float[] values, int classes, int layers, int index)
      {
         // Slab order {time,row,col,layer,class} matches FillClassLayered's loop nesting.
         int[] start = new int[5] { index, 0, 0, 0, 0 };
         int[] count = new int[5] { 1, row_len, col_len, layers, classes };

         return ScientificData.NetCDFWrapper.PutVar(ncId, varId, start, count, values);
      }

      private float[][] SplitClassLayered(int varIndex, int classes, int layers, float[][][] values, float[] depth)
      {
         float[][] rtn = new float[classes][];
         int cnt;
         Grid grid;
         Cell cell;
         for (int j = 0; j < classes; j++)
         {
            // Each class buffer starts as missing_value, so gaps left by an early return read as
            // missing rather than zero.
            rtn[j] = ArrayResize.Assign<float>(col_len * row_len * layers, missing_value);
         }
         if (values == null) return rtn;
         cnt = 0;
         grid = m_model.Grid;
         for (int j = 0; j < classes; j++)
         {
            cnt = 0;
            for (int u = grid.IMin; u <= grid.IMax; u++)
            {
               for (int v = grid.JMin; v <= grid.JMax; v++)
               {
                  cell = grid.Cell(u, v);
                  for (int k = 0; k < layers; k++)
                  {
                     rtn[j][cnt] = cell != null && depth[cell.ID - 1] > m_model.HOFF ? values[j][cell.ID - 1][k] : missing_value;
                     cnt++;
                  }
               }
            }
         }
         return rtn;
      }

      private int PutClassLayeredSplit(int ncId, int varId, float[][] values, int classes, int layers, int index)
      {
         int[] start = new int[5];
         int[] count = new int[5];
         int iRetVal = 0;
         for (int i = 0; i < classes; i++)
         {
            start[0] = index;
            start[1] = 0;
            start[2] = 0;
            start[3] = 0;
            start[4] = i;
            count[0] = 1;
            // Count here is col_len then row_len, the reverse of the row/col order used elsewhere.
            count[1] = col_len;
            count[2] = row_len;
            count[3] = layers;
            count[4] = 1;
            iRetVal = ScientificData.NetCDFWrapper.PutVar(ncId, varId, start, count, values[i]);
            if (iRetVal != 0) break;
         }
         return iRetVal;
      }

      /// <summary>
      /// Writes wave height, direction and period for each wave time in the range, with its own
      /// step loop and progress counter. Returns false when no wave times exist or a put fails.
      /// </summary>
      private bool WriteWaves(int ncId, DateTime start, DateTime end, IODiagnostic diag)
      {
         var wse = m_model.Grid;
         var lyrs = m_model.Grid.KC;
         int ret = 0;
         int iTmin = 0, iTmax = 0;
         // Wave times are separate from model result times and go into their own records.
         double[] times = m_model.GetTimes(Parameters.WavePeriod, false, null, -1);
         // Having no wave times fails the whole file, since ExportFile then closes with false.
         if (times == null) return false;
         FindTimeRange(times, start, end, out iTmin, out iTmax);
         var length = iTmax - iTmin + 1;
         diag.Reset(length);
         diag.isWriteLog = false;
         // Records count from 0 in this loop, independent of how many main time steps were
         // written.
         for (int t = iTmin; t <= iTmax; t++)
         {
            // A cancel works as in WriteTimeSeries: the loop ends and the method returns true.
            if (Utilities.AskToESC("Do you want to continue converting data from Binary to NetCDF")
                || Utilities.isEscape)
            {
               t -= 1;
               break;
            }
            double time = times[t];
            // The depth used for masking is taken at the wave time.
            float[] depth = m_model.Results.GetWaterDepth(time, t, null, false);

            string info = "";
            if (t < iTmax)
            {
               info = string.Format("{0} % completed. ", 100f * (t - iTmin) / length);
               info += string.Format("Process index {0} of {1} - [timeStep:{2}] is converting cur...( Total: {3}", (t - iTmin).ToString(), length.ToString(), time, times[iTmax]);
            }
            diag.Text = info;
            diag.MoveForward(t - iTmin);

            // ret first holds the entry index and is then overwritten with the put's return code.
            ret = 8;
            // Entry 8's flag alone gates height, direction and period; the flags of entries 9 and
            // 10 are not checked.
            if (Vars[ret].Enabled)
            {
               var shw = (EVRALIX.EFDC.Parameter.WaveHeight)(this.m_model.GetParameter(Parameters.WaveHeight));
               if (shw != null)
               {
                  // Each wave parameter reports its own layer count, which is used for both fill
                  // and put.
                  var values = shw.GetLayeredValues(time, t, new LayerOptions(), null);
                  // Vars 8-10 are type 0 (timew, wave), yet PutLayered writes them as 4-D; the
                  // wave cell count must match.
                  FillLayered(ret, shw.Layers, values, depth);
                  ret = PutLayered(ncId, Vars[ret].ID, Vars[ret].Values, shw.Layers, t - iTmin);
                  if (CheckNcError(ret, "NetCDF: write Wave Height", diag))
                  {
                     return false;
                  }
               }
               // Entry 9 receives wave direction and entry 10 wave period.
               ret = 9;
               var sdr = (EVRALIX.EFDC.Parameter.WaveDirection)(this.m_model.GetParameter(Parameters.WaveDirection));
               if (sdr != null)
               {
                  var values = sdr.GetLayeredValues(time, t, new LayerOptions(), null);
                  FillLayered(ret, sdr.Layers, values, depth);
                  ret = PutLayered(ncId, Vars[ret].ID, Vars[ret].Values, sdr.Layers, t - iTmin);
                  if (CheckNcError(ret, "NetCDF: write Wave Dir", diag))
                  {
                     return false;
                  }
               }
               ret = 10;
               var pkp = (EVRALIX.EFDC.Parameter.WavePeriod)(this.m_model.GetParameter(Parameters.WavePeriod));
               if (pkp != null)
               {
                  var values = pkp.GetLayeredValues(time, t, new LayerOptions(), null);
                  FillLayered(ret, pkp.Layers, values, depth);
                  ret = PutLayered(ncId, Vars[ret].ID, Vars[ret].Values, pkp.Layers, t - iTmin);
                  if (CheckNcError(ret, "NetCDF: write Wave Period", diag))
                  {
                     return false;
                  }
               }

            }
            // Wave steps write to nc_tim at record t - iTmin, the same slots as the main time
            // series.
            ret = PutTimeValue(ncId, nc_tim, time, t - iTmin);
            if (CheckNcError(ret, "Failed to write Wave time", diag))
            {
               return false;
            }
         }
         return true;
      }
   }
}
