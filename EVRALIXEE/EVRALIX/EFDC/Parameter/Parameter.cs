/*
 * Base class for model result quantities that have a number of classes (m_NC) and layers (m_NK).
 * It reads values through its Output reader m_out, or through a per-station high-frequency reader
 * m_outHF, and reduces them across classes and layers. It converts values to display units and
 * uses the results to fill 2D plan, 2D vertical and 3D layers and to extract time series at cells
 * or stations. Most readers take a time and an index: a non-negative time is turned into an index
 * by the output's TimeIndex, while a negative time uses the given index as is. Readers are opened
 * only when closed, and a method closes only those it opened, so callers can keep a file open
 * across many calls.
 */
namespace EVRALIX.EFDC.Parameter {
  using System.Collections.Generic;

  /// <summary>
  /// Subclasses supply initial conditions through GetIC, SetIC and UpdateCellLayerIC, and may
  /// override the readers and builders; the base versions of GetIC, GetVerticalProfileValues and
  /// Get2DVValues return null.
  /// </summary>
  public abstract class Parameter {
    protected Model m_model;
    protected int m_NC;
    /// <summary>
    /// Last class option used by a 2D or 3D builder or a data-loading handler; -1 until one of them
    /// runs.
    /// </summary>
    protected int m_clsOpt = -1;
    protected int m_NK;
    /// <summary>
    /// Last layer option stored by BuildLayer2DH and the data-loading handlers.
    /// </summary>
    protected int m_lyrOpt;
    /// <summary>
    /// With the full float range as defaults, ValueInRange and IsRangeValid accept every finite
    /// value until SetValidRange narrows the range.
    /// </summary>
    protected float m_ValidMin = float.MinValue;
    protected float m_ValidMax = float.MaxValue;
    /// <summary>
    /// Index 0 holds the model's internal units; m_uid selects the entry used for display. The
    /// constructor replaces this array with two dimensionless units.
    /// </summary>
    protected Units[] m_units = new Units[2];
    protected int m_uid = 0;    // model unit by default
    protected string m_format = "";
    protected View3DType m_3D;
    protected bool m_editable;
    protected Output m_out;
    /// <summary>
    /// High-frequency station reader, created on first use by GetValuesHF or GetTimeSeriesValuesHF
    /// as a HYD, WC or WQ reader according to m_prefixNameHF.
    /// </summary>
    protected Output m_outHF;
    /// <summary>
    /// Picks the high-frequency reader type and forms the file name in GetFileNameHF, for example
    /// "WC" gives names like HFWC0003.OUT.
    /// </summary>
    protected string m_prefixNameHF = "";
    protected int m_offset = 0; // The starting position in the Outputfile
    protected int m_size = 0;   // Total bytes of the parameter data

    protected IODiagnostic m_diag;

    public Group Group;
    public Parameters ID;
    public string Name;
    public string Desc;
    public string Abbr;
    public int Index;
    public bool Active = true;
    /// <summary>
    /// All eight view bits are set by default (value 255); each Build method returns early when its
    /// own bit has been cleared.
    /// </summary>
    public int ViewOpt = VIEW_TS | VIEW_VP | VIEW_LP | VIEW_2DV | VIEW_2DH | VIEW_3D | VIEW_CR | VIEW_LPT;
    public BoundaryGroup BCGroup;
    /// <summary>
    /// The view flags are distinct powers of two, so ViewOpt combines them with | and the builders
    /// test them with &amp;.
    /// </summary>
    public static int VIEW_TS = 1;
    public static int VIEW_VP = 2;
    public static int VIEW_LP = 4;
    public static int VIEW_2DV = 8;
    public static int VIEW_2DH = 16;
    public static int VIEW_3D = 32;
    public static int VIEW_CR = 64;
    public static int VIEW_LPT = 128;

    public event System.EventHandler<EFDCDataEventArgs> UpdateData;

    public bool IsEditable {
      get { return m_editable; }
    }

    public int Classes {
      get { return m_NC; }
      set { m_NC = value; }
    }

    public int Layers {
      get { return m_NK; }
      set { m_NK = value; }
    }

    public IODiagnostic Diag {
      get { return m_diag; }
      set { m_diag = value; }
    }

    public string Format {
      get { return m_format; }
      set { m_format = value; }
    }

    public UnitSystem UnitSystem {
      // m_uid is the index into m_units that DisplayUnits and DisplayValue use; 0 means values are
      // shown in model units.
      get { return (UnitSystem)m_uid; }
      set { m_uid = (int)value; }
    }

    public Units[] Units {
      get { return m_units; }
      set { m_units = value; }
    }

    public Units ModelUnits {
      get { return m_units[0]; }
      set { m_units[0] = value; }
    }

    public Units DisplayUnits {
      // The getter returns null and the setter does nothing when fewer than two units are present,
      // so callers such as NameWithUnits must handle null.
      get { return (m_units != null && m_units.Length > 1) ? m_units[m_uid] : null; }
      set { if (m_units != null && m_units.Length > 1) m_units[m_uid] = value; }
    }

    public Output Output {
      get { return m_out; }
      set { m_out = value; }
    }

    public Output OutputHF {
      get { return m_outHF; }
      set { m_outHF = value; }
    }

    public float[][][] IC {
      // Forwards to the virtual GetIC and SetIC, which in this base class return null and do
      // nothing.
      get { return GetIC(); }
      set { SetIC(value); }
    }

    public int ClassOpt {
      get { return m_clsOpt; }
    }

    public View3DType View3D {
      get { return m_3D; }
      set { m_3D = value; }
    }

    public Parameter(Model model, Parameters id) {
      m_model = model;
      ID = id;
      // The new object is added to the model's parameter collection under its id before its units
      // are set up.
      model.Parameters.AddParameter(id, this);
      m_units = new Units[] { new UnitDimensionless(), new UnitDimensionless() };
    }

    /// <summary>
    /// Called first by parameters whose texts are set in plain characters: their name, description
    /// and abbreviation are used as written, so there is nothing to convert.
    /// </summary>
    protected void SetUnicode() {
    }

    public virtual int TimeIndex(double time, int timeIdx) {
      // Returns an index only when an output exists and its Times array is still null; in every
      // other case the result is -1.
      return (m_out != null && m_out.Times == null) ? m_out.TimeIndex(time, timeIdx, m_diag) : -1;
    }

    public void SetValidRange(float minRange = float.NaN, float maxRange = float.NaN) {
      // Each bound changes only when a real value is passed. NaN (the default) leaves it
      // unchanged, as do a maximum of negative infinity and a minimum of positive infinity.
      // SetValidRange(0) sets only the minimum to 0.
      if (!float.IsNaN(maxRange) && maxRange > float.NegativeInfinity) m_ValidMax = maxRange;
      if (!float.IsNaN(minRange) && minRange < float.PositiveInfinity) m_ValidMin = minRange;
    }

    public float ValueInRange(float value, bool alert = false) {
      // Clamps to the valid range, for example a range of 0 to 100 turns 120 into 100 and -5 into
      // 0; NaN fails both tests and is returned unchanged.
      return (value < m_ValidMin) ? m_ValidMin : (value > m_ValidMax) ? m_ValidMax : value;
    }

    public bool IsRangeValid(float value, bool alert = false) {
      var msg = string.Format("{0} valid range is from {1} to {2}.", this.Name, m_ValidMin, m_ValidMax);
      // Both bounds are inclusive. A message box with the range is shown only when the value is
      // outside it and alert is set.
      var isValid = value >= m_ValidMin && value <= m_ValidMax;
      if (!isValid & alert) System.Windows.Forms.MessageBox.Show(msg);
      return isValid;
    }

    /// <summary>
    /// Convert internal model values for display unit.
    /// </summary>
    public double DisplayValue(double value) {
      // No conversion is done when the model units are unknown or the display index is 0;
      // otherwise the value goes from m_units[0] to m_units[m_uid].
      return (m_units[0] == null || m_uid == 0) ? value : EVRALIX.Units.Convert(value, m_units[0], m_units[m_uid]);
    }

    /// <summary>
    /// Convert internal model values to display unit.
    /// </summary>
    public float DisplayValue(float value) {
      return (m_units[0] == null || m_uid == 0) ? value : (float)EVRALIX.Units.Convert(value, m_units[0], m_units[m_uid]);
    }

    public string NameWithUnits() {
      var name = this.Name;
      // AsPrefix output of the display units is appended to the name when display units exist.
      if (DisplayUnits != null) name += DisplayUnits.AsPrefix();
      return name;
    }

    public string AbbrWithUnits() {
      var abbr = this.Abbr;
      if (DisplayUnits != null) abbr += DisplayUnits.AsPrefix();
      return abbr;
    }

    public override string ToString() {
      return Name;
    }

    public bool LayerIsValid(int lyrIdx, int clsIdx, object level) {
      // Indices equal to m_NK or m_NC still count as valid, and level is not used in the check.
      return (lyrIdx > m_NK || clsIdx > m_NC) ? false : true;
    }

    public virtual float[][][] GetClassValues(float[][][] values, int clsOpt, int[] cellIdx = null) {
      // Accepted class options run from -1 to m_NC: -1 averages the classes, 0 sums them, and a
      // positive value picks that 1-based class.
      if (values == null || clsOpt < -1 || clsOpt > m_NC) return null;

      // Get valid cell count
      int LC = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;

      // Init return values
      float[][][] retValues = ArrayResize.New<float>(1, LC, m_NK);
      // For a single class, the freshly allocated row is replaced by the caller's array for that
      // class, so the result shares storage with values.
      if (clsOpt > 0) {
        retValues[0] = values[clsOpt - 1];
      }
      else {
        int count = 0;
        for (int c = 0; c < LC; c++) {
          for (int k = 0; k < m_NK; k++) {
            retValues[0][c][k] = 0.0f;
            count = 0;
            for (int i = 0; i < m_NC; i++) {
              // NaN entries and classes beyond the supplied array are left out of both the sum and
              // the count. For class values 2, NaN and 4 the sum is 6 and the mean is 3; if every
              // class is NaN, the mean is 0/0, which is NaN.
              if (i < values.Length && !float.IsNaN(values[i][c][k])) {
                retValues[0][c][k] += values[i][c][k];
                count++;
              }
            }
            if (clsOpt == -1) retValues[0][c][k] /= count;
          }
        }
      }
      return retValues;
    }

    public float[][] GetClassValues(float[][] values, int clsOpt, int[] cellIdx = null) {
      // Here the class option is checked against the number of rows supplied rather than m_NC, and
      // that row count sets the number of classes used.
      if (values == null || clsOpt < -1 || clsOpt > values.Length) return null;

      // Get valid cell count
      int LC = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
      int NC = values.Length;

      // Init return values
      float[][] retValues = ArrayResize.New<float>(1, LC);
      if (clsOpt > 0) {
        retValues[0] = values[clsOpt - 1];
      }
      else {
        int count = 0;
        for (int c = 0; c < LC; c++) {
          retValues[0][c] = 0.0f;
          count = 0;
          for (int i = 0; i < NC; i++) {
            // Unlike the 3D overload, a NaN in any class makes the cell NaN, and later additions
            // keep it NaN. For 2, NaN and 4 the result is NaN for both the sum and the mean; this
            // keeps dry cells marked by GetPlanViewValues as NaN.
            if (!float.IsNaN(values[i][c])) {
              retValues[0][c] += values[i][c];
              count++;
            }
            else {
              retValues[0][c] = float.NaN;
            }
          }
          if (clsOpt == -1) retValues[0][c] /= count;
        }
      }
      return retValues;
    }

    public virtual float[][] GetTotalClasses(double time, int timeIdx, int[] cellIdx = null) {
      // Water depth is read for the same cells so that cells at or below HOFF can be skipped;
      // their rows are left as ArrayResize allocated them.
      float[] wd = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx, false);
      float[][][] values = GetValues(time, timeIdx, cellIdx);
      if (values == null) return null;

      float[][] retValues = null;
      int N = cellIdx == null ? m_model.Grid.LC : cellIdx.Length;
      ArrayResize.Resize2D(ref retValues, N, m_model.Grid.KC);
      int NC = values.Length;
      for (int c = 0; c < N; c++) {
        if (wd[c] <= m_model.HOFF) continue;
        // Sums all classes from the cell's KL-1 layer up to KC-1, using cellIdx to find the grid
        // cell when a subset is given.
        for (int k = m_model.Grid.Cells[(cellIdx == null) ? c : cellIdx[c]].KL - 1; k < m_model.Grid.KC; k++) {
          for (int i = 0; i < NC; i++) {
            retValues[c][k] += values[i][c][k];
          }
        }
      }
      return retValues;
    }

    public virtual float[][][] GetIC(int[] cellIdx = null) {
      return null;
    }

    public virtual void SetIC(float[][][] values) { }

    public virtual float[][][] GetValues(double time, int timeIdx, int[] cellIdx = null) {
      if (this.m_out == null) return null;

      // A negative time keeps the caller's index; a time of zero or more is looked up through the
      // output, which may return -1 and so give null.
      if (time >= 0) timeIdx = m_out.TimeIndex(time, timeIdx, m_diag);
      return (timeIdx < 0) ? null : m_out.ReadData(this.ID, timeIdx, cellIdx);
    }

    public virtual float[][] GetValuesHF(double time, int timeIdx, int isub, int nPts, int iPt, Cell cell = null) {
      var fileNameHF = GetFileNameHF(isub);
      // Returns null when the station file for subset isub does not exist, before any reader is
      // created.
      if (!System.IO.File.Exists(fileNameHF)) return null;
      if (m_outHF == null && m_prefixNameHF == "HYD") m_outHF = new OutputHF_HYD(m_model, fileNameHF);
      if (m_outHF == null && m_prefixNameHF == "WC") m_outHF = new OutputHF_WC(m_model, fileNameHF);
      if (m_outHF == null && m_prefixNameHF == "WQ") m_outHF = new OutputHF_WQ(m_model, fileNameHF);
      var MIsOpened = m_outHF.IsOpened;
      // Opens the reader only if it was closed and closes it again afterwards, so a caller that
      // opened it beforehand keeps it open across calls.
      if (!MIsOpened) m_outHF.Open(fileNameHF, true);

      float[][] retValues = (timeIdx < 0) ? null : m_outHF.ReadDataHF(this.ID, timeIdx, nPts, iPt, cell);
      if (!MIsOpened) m_outHF.Close();

      return retValues;
    }

    public virtual float[][] GetLayeredValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null) {
      // Returns null when the class option is above m_NC.
      if (lyrOpts.ClassOption > m_NC) return null;

      if (time >= 0) {
        timeIdx = (m_out == null) ? -1 : m_out.TimeIndex(time, timeIdx, m_diag);
      }
      // An index that cannot be resolved falls back to the first output time rather than ending
      // the call.
      if (timeIdx < 0) {
        timeIdx = 0;
      }

      float[][][] values = GetValues(time, timeIdx, cellIdx);
      // A positive class option returns that class's cell-by-layer array as stored in values.
      if (lyrOpts.ClassOption > 0) return values[lyrOpts.ClassOption - 1];

      int N = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
      float[][] retValues = new float[N][];
      // With no data, every cell gets m_NK zeros.
      if (values == null) {
        for (int c = 0; c < N; c++) {
          retValues[c] = new float[m_NK];
          for (int k = 0; k < m_NK; k++) {
            retValues[c][k] = 0.0f;
          }
        }
      }
      else {
        for (int c = 0; c < N; c++) {
          int id = (cellIdx == null) ? c : cellIdx[c];
          var cell = m_model.Grid.Cells[id];
          retValues[c] = new float[m_NK];
          for (int k = 0; k < m_NK; k++) {
            retValues[c][k] = 0.0f;
            // Any class option of 0 or less, including -1, gives the sum of the non-NaN classes
            // here, not a mean.
            for (int i = 0; i < m_NC; i++) {
              if (!float.IsNaN(values[i][c][k])) retValues[c][k] += values[i][c][k];
            }
          }
        }
      }
      return retValues;
    }

    public virtual float[] GetLayeredValuesHF(double time, int timeIdx, int clsOpt, int isub, int nPts, int iPt, Cell cell = null) {
      // Returns null for a class option above m_NC or a negative index.
      if (clsOpt > m_NC || timeIdx < 0) return null;

      float[][] values = GetValuesHF(time, timeIdx, isub, nPts, iPt, cell);
      if (values == null) return null;
      // Values are indexed by class and then by layer; a positive class option returns that
      // class's row directly.
      if (clsOpt > 0) return values[clsOpt - 1];

      var layered = new float[m_NK];
      for (int k = 0; k < m_NK; k++) {
        layered[k] = 0.0f;
        // Class option 0 or below sums the non-NaN classes in each layer, as GetLayeredValues
        // does.
        for (int i = 0; i < m_NC; i++) {
          if (!float.IsNaN(values[i][k])) layered[k] += values[i][k];
        }
      }
      return layered;
    }

    public virtual float[][] GetPlanViewValues(double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null) {
      // Get water depth and bottom elevation
      float[] wd = m_model.Results.GetWaterDepth(time, timeIdx, cellIdx, false);
      float[] belv = null;
      if (lyrOpts.LayerOption == -3)
        belv = m_model.Results.GetBottomElevation(time, timeIdx, cellIdx, false);

      if (time >= 0) {
        timeIdx = (m_out == null) ? - 1 :  m_out.TimeIndex(time, timeIdx, m_diag);
      }
      // The index is resolved as in GetLayeredValues, falling back to 0 when no time matches.
      if (timeIdx < 0) {
        timeIdx = 0;
      }

      // Get original 3D values
      float[][][] values = GetValues(time, timeIdx, cellIdx);
      if (values == null) {
        return null;
      }

      // Initialize PV values
      int idx;
      int N = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
      float[][] PVvalues = new float[m_NC][];

      // Processing
      for (int i = 0; i < m_NC; i++) {
        PVvalues[i] = new float[N];
        for (int c = 0; c < N; c++) {
          // Get cell with idx
          idx = (cellIdx == null) ? c : cellIdx[c];
          Cell cell = m_model.Grid.Cells[idx];

          float cellWD = (wd != null) ? wd[c] : cell.Depth;
          float cellBELV = (belv != null) ? belv[c] : cell.BELV;
          if (m_NK == 1) {
            // Cells whose depth is at or below HOFF become NaN. For a single layer, layer 0 is
            // used directly; otherwise VerticalAggregation reduces the layers of that class using
            // the layer option and level, and its first element is kept.
            PVvalues[i][c] = (wd != null && wd[c] <= m_model.HOFF) ? float.NaN : values[i][c][0];
          }
          else {
            PVvalues[i][c] = (wd != null && wd[c] <= m_model.HOFF) ? float.NaN:
              VerticalAggregation.AggregationWCbyCell(m_model, cell, lyrOpts.LayerOption, values[i][c], cellWD, cellBELV, lyrOpts.Level)[0];
          }
        }
      }
      // The result holds one row of N values, or the stored row for a positive class option;
      // callers read row 0.
      return GetClassValues(PVvalues, lyrOpts.ClassOption, cellIdx);
    }

    public virtual float GetPlanViewValuesHF(double time, int timeIdx, LayerOptions lyrOpts, int isub, int nPts, int iPt, Cell cell) {
      // Returns NaN when the station file for the subset is missing.
      if (!System.IO.File.Exists(GetFileNameHF(isub))) return float.NaN;

      float wd = m_model.Results.GetWaterDepthHF(time, timeIdx, isub, nPts, iPt, cell);
      float belv = m_model.Results.GetBottomElevatioHF(time, timeIdx, isub, nPts, iPt, cell);

      // Reads through m_outHF without creating it, so a reader must already exist from an earlier
      // call such as GetValuesHF.
      float[][] values = m_outHF.ReadDataHF(this.ID, timeIdx, nPts, iPt, cell);
      if (values == null) return float.NaN;

      // Depth, bottom elevation and all class values at the station go to AggregationByClass_HF,
      // which applies both the layer and the class options; its first element is returned.
      return VerticalAggregation.AggregationByClass_HF(m_model, cell, lyrOpts.LayerOption, values, wd, belv, lyrOpts.Level, lyrOpts.ClassOption, 1)[0];
    }

    public virtual float[] GetVerticalProfileValues(double time, int timeIdx, int clsOpt, int lyrOpt, int[] cellIdx) {
      return null;
    }

    public virtual float[][] Get2DVValues(double time, int timeIdx, int clsOpt, int[] cellIdx) {
      return null;
    }

    public string GetFileNameHF(int cellIdx) {
      // The subset index is shown 1-based and padded to four digits, for example prefix "WQ" and
      // index 0 give HFWQ0001.OUT in the model's work folder.
      return System.IO.Path.Combine(m_model.WorkPath, "HF" + string.Format("{0}{1:D4}", m_prefixNameHF, cellIdx + 1) + ".OUT");
    }

    public virtual float[][][] GetTimeSeriesValues(int timeIdxBegin, ref int timeIdxEnd, LayerOptions lyrOpts, int[] cellIdx, IODiagnostic m_diag = null) {
      float[][][] retValues = null;
      // cellIdx is required here because its length sets the number of rows in the result.
      int C = cellIdx.Length;

      float[][] values = null;
      bool cOutIsOpen = false;
      // Opens the parameter output and the model's water-surface output only if they are closed,
      // remembering which ones were opened here so that only those are closed at the end.
      cOutIsOpen = (this.m_out != null) ? this.m_out.IsOpened : false;
      if ((this.m_out != null) && !cOutIsOpen) {
        this.m_out.Open(false);
      }

      OutputWS outws = this.m_model.Results.OutputWS;
      bool oIsOpen = outws != null ? outws.IsOpened : false;
      if (!oIsOpen) {
        if (outws != null) outws.Open(false);
      }

      // Prepare outputs
      double[] times = m_model.GetTimes(this.ID, false);
      // The end index is clamped to the last stored time, for example a begin of 10 and an end of
      // 20 with 15 times give an end of 14 and N = 5.
      timeIdxEnd = System.Math.Min(timeIdxEnd, (times == null) ? timeIdxEnd : times.Length - 1);
      int N = timeIdxEnd - timeIdxBegin + 1;

      ArrayResize.Resize3D(ref retValues, C, N, 1);

      // Without a time list, progress is shown between the model's TBEGIN and TEND.
      double timeValue = (times == null) ? m_model.Timing.TBEGIN : times[timeIdxBegin];
      double endTimeValue = (times == null) ? m_model.Timing.TEND : times[timeIdxEnd];

      // Progress goes to the m_diag argument, which hides the field of the same name inside this
      // method.
      if (m_diag != null) m_diag.Reset(N);
      Utilities.isEscape = false;
      for (int n = 0; n < N; n++) {
        int i = timeIdxBegin + n;
        // When the user presses Esc or a time step gives no data, the loop stops and timeIdxEnd is
        // set back to the last step read, returned through ref. Rows for later steps stay as
        // allocated.
        if (Utilities.AskToESC("To end the process of extraction, please press [ESC]...") || Utilities.isEscape) {
          N = n;
          timeIdxEnd = i - 1;
          break;
        }
        timeValue = (times == null) ? m_model.Timing.TBEGIN : times[i];
        // A time of -1 makes GetPlanViewValues use index i directly; row 0 holds the class-reduced
        // value for each requested cell.
        values = GetPlanViewValues(-1, i, lyrOpts, cellIdx);
        if (values == null) {
          N = n;
          timeIdxEnd = i - 1;
          break;
        }
        else {
          for (int c = 0; c < C; c++) {
            retValues[c][n][0] = values[0][c];
          }
        }
        if (m_diag != null) m_diag.UpdateText(N, n, timeValue, endTimeValue, true);
      }

      if ((this.m_out != null) && !cOutIsOpen) {
        this.m_out.Close();
      }
      if (!oIsOpen) {
        if (outws != null) outws.Close();
      }

      return retValues;
    }

    public static int GetLocationHF(Cell cell, Model model, out int iSub) {
      // Subsets and their locations are searched in order, and the first location inside the cell
      // wins. On no match, iSub stays 0 and int.MinValue is returned.
      iSub = 0;
      for (int nLk = 0; nLk < model.Linkage.Subsets.Count; nLk++) {
        for (int iPt = 0; iPt < model.Linkage.Subsets[nLk].Locations.Count; iPt++) {
          if (cell.Contains(model.Linkage.Subsets[nLk].Locations[iPt].X, model.Linkage.Subsets[nLk].Locations[iPt].Y)) {
            iSub = nLk;
            return iPt;
          }
        }
      }
      return int.MinValue;
    }

    public virtual float[][] GetTimeSeriesValuesHF(int timeIdxBegin, ref int timeIdxEnd, ref double[] times, float Tolerence, LayerOptions lyrOpts, Cell cell, IODiagnostic m_diag = null, bool isClose = true) {
      float[][] retValues = null;
      int N = (timeIdxEnd - timeIdxBegin + 1);
      int rTLocHF = 0, nPoints = 0, iWCLoc = 0;
      float[][][] values = null;

      // The station is found by cell position; rTLocHF receives the subset index and iWCLoc the
      // location within it.
      iWCLoc = GetLocationHF(cell, m_model, out rTLocHF);
      if (iWCLoc == int.MinValue) return null;

      nPoints = m_model.Linkage.Subsets[rTLocHF].Locations.Count;
      var fileNameHF = GetFileNameHF(rTLocHF);
      if (!System.IO.File.Exists(fileNameHF)) return null;
      if (m_outHF == null && m_prefixNameHF == "HYD") m_outHF = new OutputHF_HYD(m_model, fileNameHF);
      if (m_outHF == null && m_prefixNameHF == "WC") m_outHF = new OutputHF_WC(m_model, fileNameHF);
      if (m_outHF == null && m_prefixNameHF == "WQ") m_outHF = new OutputHF_WQ(m_model, fileNameHF);
      var MIsOpened = m_outHF.IsOpened;
      if (!MIsOpened) m_outHF.Open(fileNameHF, true);
      else if (isClose) m_outHF.Close();
      // A file with no snapshots ends the call with null, after closing the reader if it was
      // opened here.
      if (m_outHF.SnapShots == 0) {
        if (!MIsOpened) m_outHF.Close();
        return null;
      }
      // Times is allocated per snapshot if missing, and only its first entry is set here, to the
      // model's TBEGIN.
      if (m_outHF.Times == null) m_outHF.Times = new double[m_outHF.SnapShots];
      m_outHF.Times[0] = m_model.Timing.TBEGIN;
      if (m_outHF is OutputHF_HYD) {
        ((OutputHF_HYD)m_outHF).nPoints = nPoints;
      }

      ArrayResize.Resize2D(ref retValues, N, 3);
      values = new float[N][][];
      if (m_diag != null) m_diag.Reset(N);
      // Water depth for the same station comes from the WaterDepth parameter's HYD file of the
      // same subset, so that file must exist as well.
      Parameter m_param = m_model.GetParameter(Parameters.WaterDepth);
      var name = System.IO.Path.Combine(m_model.WorkPath, "HF" + string.Format("{0}{1:D4}", @"HYD", rTLocHF + 1) + ".OUT");
      if (!System.IO.File.Exists(name)) {
        if (!MIsOpened) m_outHF.Close();
        return null;
      }
      if (m_param.OutputHF == null) m_param.OutputHF = new OutputHF_HYD(m_model, name);
      var m2IsOpened = m_param.OutputHF.IsOpened;
      // The depth reader is opened here so that each GetValuesHF call in the loop finds it open
      // and leaves it open. With isClose set, a depth reader that is already open ends the call
      // with null after both readers are closed.
      if (!m2IsOpened) m_param.OutputHF.Open(name, true);
      else if (isClose) {
        if (!MIsOpened) m_outHF.Close();
        m_param.OutputHF.Close();
        return null;
      }
      if (m_param.OutputHF.Times == null) m_param.OutputHF.Times = new double[m_param.OutputHF.SnapShots];
      m_param.OutputHF.Times[0] = m_model.Timing.TBEGIN;
      Utilities.isEscape = false;
      if (m_diag != null) m_diag.Reset(N);
      for (int ic = 0; ic < N; ic++) {
        int tIdx = ic + timeIdxBegin;
        // Esc or a missing read stops the loop, and timeIdxEnd is set to the last step read. Depth
        // and class values are both read with time 0, so tIdx is used directly.
        if (Utilities.AskToESC("To end the process of extraction, please press [ESC]...") || Utilities.isEscape) {
          N = ic;
          timeIdxEnd = tIdx - 1;
          break;
        }
        float[][] wdValues = m_param.GetValuesHF(0, tIdx, rTLocHF, nPoints, iWCLoc, cell);
        if (wdValues == null) {
          N = ic;
          timeIdxEnd = tIdx - 1;
          break;
        }
        // Bottom elevation is read from the high-frequency results at the same station and time.
        float[][] belValues = new float[][] { new float[] { m_model.Results.GetBottomElevatioHF(0, tIdx, rTLocHF, nPoints, iWCLoc, cell) } };
        if (belValues == null) {
          N = ic;
          timeIdxEnd = tIdx - 1;
          break;
        }
        values[ic] = GetValuesHF(0, tIdx, rTLocHF, nPoints, iWCLoc, cell);
        if (values[ic] == null) {
          N = ic;
          timeIdxEnd = tIdx - 1;
          break;
        }
        // Converts the 3D concentration at the station to a depth average
        // using the water depth and bottom elevation at the same time.
        retValues[ic] = VerticalAggregation.AggregationByClass_HF(m_model, cell, lyrOpts.LayerOption, values[ic], wdValues[0][0], belValues[0][0], lyrOpts.Level, lyrOpts.ClassOption, 1);
        if (m_diag != null) m_diag.UpdateText(N, ic, -1.0d, -1.0d, true);
      }

      // The reader's Times array is handed back through ref. Readers opened here are closed only
      // when isClose is set, so with false they stay open for the next call.
      times = m_outHF.Times;
      if (!MIsOpened & isClose) m_outHF.Close();
      if (!m2IsOpened & isClose) m_param.OutputHF.Close();

      return retValues;
    }

    public virtual float[][][] GetCellValues(double time, int timeIdx, int[] cellIdx = null) {
      // By default the values for cells are the same as the full read from GetValues.
      return GetValues(time, timeIdx, cellIdx);
    }

    public virtual void BuildLayer2DH(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts) {
      if ((ViewOpt & VIEW_2DH) == 0) return;

      // Stores the chosen options in the shared fields before reading, as the data-loading
      // handlers also do.
      m_lyrOpt = lyrOpts.LayerOption;
      m_clsOpt = lyrOpts.ClassOption;
      float[][] values = GetPlanViewValues(time, timeIdx, lyrOpts, null);
      if (values != null) {
        string name = this.Name;
        // Multi-layer parameters other than Bed_Load get a suffix naming the layer choice.
        if (m_NK > 1 && this.ID != Parameters.Bed_Load)
          name += VerticalAggregation.LayerName(lyrOpts.LayerOption, m_model.Grid.KC, lyrOpts.Level);

        // On the first call the layer is created and given to the caller through ref. Its
        // DataLoading event is tied to UpdateLayerData2DH so that the layer can reload itself for
        // another time or option.
        if (layer == null) {
          layer = new EE_Surface(0, m_model, this, null, true, View3DType.None);
          layer.DataLoading += new System.EventHandler<EFDCDataEventArgs>(UpdateLayerData2DH);
        }
        // A name the user changed is kept, and the format is updated together with the name.
        if (!layer.IsUserChanged) { layer.Name = name; layer.Format = m_format; }
        layer.Level = lyrOpts.Level;
        layer.Parameter = this;
        layer.Group = this.Group;

        layer.StationId = lyrOpts.StationId;
        layer.LayerOption = lyrOpts.LayerOption;
        layer.ClassOption = lyrOpts.ClassOption;
        layer.ToxicOption = lyrOpts.ToxicOption;
        layer.WQOption = lyrOpts.WQOption;
        layer.DOCutoff = lyrOpts.DOCutoff;
        layer.TimeIdx = timeIdx;
        layer.UseIce = lyrOpts.UseIce;
        layer.BlockTimeId = lyrOpts.BlockTimeId;
        layer.TimeOption = lyrOpts.TimeOption;
        layer.TimeLen = lyrOpts.TimeLen;
        layer.Time = time;

        // Row 0 holds the class-reduced plan values.
        if (values != null) (layer as EE_Surface).Update2DH(values[0]);
      }
    }

    public virtual void BuildVector2DH(ref EFDC_Layer layer, double time, int timeIdx, int lyrOpt, object fixedLevel) {
      if ((ViewOpt & VIEW_2DH) == 0) return;

      var ls = new LayerOptions(layer);
      // Vector plan values always average the classes, whatever the layer's own class option.
      ls.ClassOption = -1;
      ls.LayerOption = lyrOpt;
      ls.Level = fixedLevel;

      float[][] values = GetPlanViewValues(time, timeIdx, ls, null);

      if (values != null) {
        string name = this.Name;
        if (m_NK > 1)
          name += VerticalAggregation.LayerName(lyrOpt, m_model.Grid.KC, fixedLevel);

        if (layer == null) {
          // The first call creates a vector layer that reloads itself through UpdateVectorData2DH.
          layer = new EE_Vector2D(0, m_model, this, values, View3DType.None);
          layer.DataLoading += new System.EventHandler<EFDCDataEventArgs>(UpdateVectorData2DH);
        }
        if (!layer.IsUserChanged) layer.Name = name;

        layer.Level = fixedLevel;
        layer.Group = this.Group;
        layer.LayerOption = lyrOpt;
        layer.Time = time;

        var v2D = layer as EE_Vector2D;
        // The whole result array is passed on, and labels are regenerated only for labeled layers.
        v2D.Update2DH(values);
        if (v2D.IsLabeled)
          if (v2D.IsLabeled) v2D.GenerateLables();
      }
    }

    public virtual float[][] BuildLayer2DV(ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx) {
      if ((ViewOpt & VIEW_2DV) == 0) return null;

      // Only the class option is stored here; the layered values are returned to the caller and
      // not given to the layer.
      m_clsOpt = lyrOpts.ClassOption;
      float[][] values = GetLayeredValues(time, timeIdx, lyrOpts, cellIdx);
      if (values != null) {
        if (layer == null) {
          layer = new EFDC_Layer(0, m_model, this);
          // The layer reloads through UpdateLayerData2DV when it asks for new data.
          layer.DataLoading += new System.EventHandler<EFDCDataEventArgs>(UpdateLayerData2DV);
        }
        layer.Time = time;
        layer.Parameter = this;
        layer.Group = this.Group;
        layer.ClassOption = lyrOpts.ClassOption;
      }
      return values;
    }

    private void UpdateLayerName(ref EFDC_Layer layer, double time, int clsOpt, int lyrOpt, object level) {
      if (layer == null) return;
      // Skips both null layers and names the user has changed.
      if (layer.IsUserChanged) return;   // If user change name, do not update the name

      string name = Name;
      int cOpt = clsOpt;
      // For the bed quantities listed, the class option is forced to -1, and Bed_Top also switches
      // the format to two decimals.
      switch (this.ID) {
      case Parameters.Bed_Top:
        cOpt = -1;
        layer.Format = "f2";
        break;
      case Parameters.Bed_Change:
      case Parameters.Bed_Map:
        cOpt = -1;
        break;
      case Parameters.Bed_WetDensity:
      case Parameters.Bed_Porosity:
      case Parameters.Bed_D50:
      case Parameters.Bed_Thick:
        cOpt = -1;
        break;
      }

      // Class 0 prefixes "Total"; a positive class appends its number and the sediment class name,
      // for example "Name in 2" and then the second class's name. Option -1 keeps the plain name.
      if (cOpt == 0) {
        name = "Total " + name;
      }
      else if (cOpt > 0) {
        name = Name + " in " + cOpt.ToString() + " " + m_model.SedimentModule.Classes[cOpt - 1].Name;
      }
      layer. Name = name;
      layer.ClassOption = cOpt;
    }

    /// <summary>
    /// Update 3D layer data
    /// </summary>
    public virtual void BuildLayer3D(View3D viewer, ref EFDC_Layer layer, double time, int timeIdx, LayerOptions lyrOpts, int[] cellIdx = null) {
      if ((ViewOpt & VIEW_3D) == 0) return;

      // Get water depth
      float[] wd = m_model.Results.GetWaterDepth(time, timeIdx, null, false);
      float[] belv = m_model.Results.GetBottomElevation(time, timeIdx, null, false);

      // Build 3D layer
      switch (this.m_3D) {
      // Any 3D type not listed, including none, builds nothing.
      default:
        return;
      case View3DType.VolumeWC:
      case View3DType.VolumeBed:
      case View3DType.VolumeZLJ:
        float[][] values = GetLayeredValues(time, timeIdx, lyrOpts, cellIdx);
        if (values != null) {
          if (layer == null) {
            layer = new EE_Volume(viewer, 0, m_model, this, time, values, wd, belv);
            layer.IsView3D = true;
          }
          (layer as EE_Volume).BuildVolume(time, values, wd, belv, m_uid); 
          if (!layer.IsUserChanged) layer.Name = this.Name;
          layer.Parameter = this;
          layer.Units = DisplayUnits;
          layer.LayerOption = lyrOpts.LayerOption;
          layer.ClassOption = lyrOpts.ClassOption;
          layer.Group = this.Group;
          layer.Level = lyrOpts.Level;
          layer.TimeIdx = timeIdx;
          layer.Time = time;
        }
        // Bed and other non-water-column volumes are renamed through UpdateLayerName, which also
        // overrides the class option on the layer.
        if (m_3D != View3DType.VolumeWC) {
          UpdateLayerName(ref layer, time, lyrOpts.ClassOption, lyrOpts.LayerOption, lyrOpts.Level);
        }
        break;
      case View3DType.SurfaceGradient:
      case View3DType.SurfaceShade:
      case View3DType.BottomGradient:
      case View3DType.BottomShade:
      case View3DType.SurfaceTrack:
      case View3DType.BottomTrack:
        float[][] PVvalues = GetPlanViewValues(time, timeIdx, lyrOpts, cellIdx);
        if (PVvalues != null) {
          if (layer == null) {
              // The 3D type picks the layer class: ship track, prop-wash mesh or shaded surface.
              // All of them are fed row 0 of the plan values.
              if (m_3D == View3DType.SurfaceTrack) layer = new ShipTrackLayer(0, m_model, "", m_model.Timing.DateBase, m_model.UTMZ, true);
              else if (m_3D == View3DType.BottomTrack) layer = new PropWashMeshLayer(0, m_model, lyrOpts.ClassOption);
              else layer = new EE_Surface(0, m_model, this, null, true, m_3D);
          }
          layer.Parameter = this;
          if (!layer.IsUserChanged) layer.Name = this.Name;
          layer.Units = DisplayUnits;
          layer.LayerOption = lyrOpts.LayerOption;
          layer.ClassOption = lyrOpts.ClassOption;
          layer.Group = this.Group;
          layer.Level = lyrOpts.Level;
          layer.TimeIdx = timeIdx;
          layer.Time = time;
          layer.IsView3D = true;

          if (this.m_3D == View3DType.SurfaceTrack) {
            ((ShipTrackLayer)layer).Update3D(viewer, time, 0, PVvalues[0]);
          }
          else if (this.m_3D == View3DType.BottomTrack) {
            ((PropWashMeshLayer)layer).Update3D(viewer, time, 0, PVvalues[0]);
          }
          else {
            (layer as EE_Surface).UpdateData3D(PVvalues[0], layer.ColorRamp);
            (layer as EE_Surface).Update3D(viewer, time, timeIdx);
          }
        }
        else
          System.Windows.Forms.MessageBox.Show("There is no selected layer for WC Surface view 3D.");
        break;
      case View3DType.VectorWC:
        float[][][] vectorValues = GetValues(time, timeIdx);
        // Raw per-class, per-layer values are used, and nothing is built unless depth and bottom
        // elevation are both available.
        if (vectorValues != null && wd != null && belv != null) {
          if (layer == null) {
            layer = new EE_Vector3D(viewer, 0, m_model, this, time, vectorValues, wd, belv);
          }
          if (!layer.IsUserChanged) layer.Name = Name + (!Name.EndsWith("SPATIAL") ? " SPATIAL" : "");
          if (!layer.IsUserChanged) layer.Name = this.Name;
          layer.Parameter = this;
          layer.Units = DisplayUnits;
          layer.Group = this.Group;
          layer.Level = lyrOpts.Level;
          layer.TimeIdx = timeIdx;
          layer.Time = time;
          (layer as EE_Vector3D).BuildVector(time, vectorValues, wd, belv);
          layer.IsView3D = true;
        }
        break;
      case View3DType.VectorSurface:
      case View3DType.VectorBed:
        LayerOptions ls = new LayerOptions();
        // Surface and bed vector layers average the classes and take the caller's layer option and
        // level, like BuildVector2DH, but keep the 3D type and mark the layer as 3D.
        ls.ClassOption = -1;
        ls.LayerOption = lyrOpts.LayerOption;
        // Level takes lyrOpts.Level, as the suffix below does.
        ls.Level = lyrOpts.Level;
        float[][] values2D = GetPlanViewValues(time, timeIdx, ls, null);

        if (values2D != null) {
          string name = this.Name;
          if (m_NK > 1)
            name += VerticalAggregation.LayerName(lyrOpts.LayerOption, m_model.Grid.KC, lyrOpts.Level);

          if (layer == null) {
            layer = new EE_Vector2D(0, m_model, this, values2D, m_3D);
            layer.DataLoading += new System.EventHandler<EFDCDataEventArgs>(UpdateVectorData2DH);
          }
          if (!layer.IsUserChanged) layer.Name = name;

          layer.Level = lyrOpts.Level;
          layer.Group = this.Group;
          layer.LayerOption = lyrOpts.LayerOption;
          layer.Time = time;

          var v2D = layer as EE_Vector2D;
          v2D.Update2DH(values2D);
          if (v2D.IsLabeled)
            v2D.GenerateLables();
          layer.IsView3D = true;
        }
        break;
      }
    }

    public virtual void BuildVector3D(View3D viewer, ref EFDC_Layer layer, double time, int timeIdx) {
      if ((ViewOpt & VIEW_3D) == 0) return;

      // Get water depth
      float[] wd = m_model.Results.GetWaterDepth(time, timeIdx, null, false);
      float[] belv = m_model.Results.GetBottomElevation(time, timeIdx, null, false);

      float[][][] vectorValues = GetValues(time, timeIdx);
      if (vectorValues != null && wd != null && belv != null) {
        if (layer == null) {
          layer = new EE_Vector3D(viewer, 0, m_model, this, time, vectorValues, wd, belv);
        }
        else if(layer is EE_Vector3D) {
          (layer as EE_Vector3D).BuildVector(time, vectorValues, wd, belv);
        }
        // " SPATIAL" is appended only when the name does not already end with it, so repeated
        // calls do not stack it.
        if (!layer.IsUserChanged) layer.Name = Name + (!Name.EndsWith("SPATIAL") ? " SPATIAL" : "");

        layer.Units = DisplayUnits;
        layer.Group = this.Group;
        layer.TimeIdx = timeIdx;
        layer.Time = time;
        layer.IsView3D = true;
      }
    }

    public void UpdateLayerData2DH(object sender, EFDCDataEventArgs e) {
      // Handler for DataLoading on 2D plan surfaces. The sender must be an EE_Surface, and the
      // level arrives in e.Data.
      EE_Surface layer = (EE_Surface)sender;

      double time = e.TimeValue;
      int timeIdx = e.TimeIndex;
      int clsOpt = e.ClassOption;
      int lyrOpt = e.LayerOption;
      object level = e.Data;

      m_lyrOpt = lyrOpt;
      m_clsOpt = clsOpt;

      LayerOptions lyropts = new LayerOptions();
      lyropts.ClassOption = clsOpt;
      lyropts.LayerOption = lyrOpt;
      lyropts.Level = level;

      // Reloads plan values with the options from the event and passes row 0 to the surface.
      float[][] values = GetPlanViewValues(time, timeIdx, lyropts, null);
      if (values != null)
        layer.Update2DH(values[0]);
    }

    public void UpdateVectorData2DH(object sender, EFDCDataEventArgs e) {
      EE_Vector2D layer = (EE_Vector2D)sender;

      double time = e.TimeValue;
      int timeIdx = e.TimeIndex;
      int clsOpt = e.ClassOption;
      int lyrOpt = e.LayerOption;
      object level = e.Data;

      m_lyrOpt = lyrOpt;
      m_clsOpt = clsOpt;

      LayerOptions lyropts = new LayerOptions();
      // The class option is forced to -1 for the reload, although m_clsOpt keeps the event's
      // value.
      lyropts.ClassOption = -1;
      lyropts.LayerOption = lyrOpt;
      lyropts.Level = level;

      float[][] values = GetPlanViewValues(time, timeIdx, lyropts, null);

      if (values != null) {
        layer.Update2DH(values);
        if (layer.IsLabeled) 
          layer.GenerateLables();
      }
    }

    public void UpdateVectorData2DV(object sender, EFDCDataEventArgs e) {
    }

    public void UpdateLayerData3D(object sender, EFDCDataEventArgs e) {
    }

    public void UpdateVectorData3D(object sender, EFDCDataEventArgs e) {
    }

    public void UpdateLayerData2DV(object sender, EFDCDataEventArgs e) {
      // Handler for DataLoading on 2D vertical layers. The selected cells and level come from the
      // event, and the options are stored in the shared fields.
      EFDC_Layer layer = (EFDC_Layer)sender;

      double time = e.TimeValue;
      int timeIdx = e.TimeIndex;
      int clsOpt = e.ClassOption;
      int lyrOpt = e.LayerOption;
      int[] cellIdx = e.SelectedCells;
      object level = e.Data;

      m_lyrOpt = lyrOpt;
      m_clsOpt = clsOpt;
      LayerOptions lyropts = new LayerOptions(layer);
      lyropts.ClassOption = clsOpt;
      lyropts.LayerOption = lyrOpt;
      lyropts.Level = level;
      GetLayeredValues(time, timeIdx, lyropts, cellIdx);
    }

    /// <summary>
    /// Sets one class, one 0-based layer and one cell; the base class does nothing.
    /// </summary>
    public virtual void UpdateCellLayerIC(float value, int clsIdx, int cellIdx, int lyrIdx) {
      // implemented by derived class
    }

    public virtual void UpdateCellIC(float value, int clsOpt, int cellIdx, int lyrOpt) {
      // Check input
      if (cellIdx < 0 || cellIdx >= m_model.Grid.LC) return;

      // Check value range
      if (value < m_ValidMin)
        value = m_ValidMin;

      // Update values
      if (lyrOpt > 0 && lyrOpt <= m_NK) {
        UpdateCellLayerIC(value, clsOpt - 1, cellIdx, lyrOpt - 1);
        return;
      }
      else if (lyrOpt == 0) {
        for (int k = 0; k < m_NK; k++) {
          UpdateCellLayerIC(value, clsOpt - 1, cellIdx, k);
        }
        return;
      }
      else if (lyrOpt == -2 && m_NK == m_model.KB) {
        UpdateCellLayerIC(value, clsOpt - 1, cellIdx, m_NK - 1);
        return;
      }
      else if (lyrOpt == -7 && m_NK == m_model.Grid.KC ||
        lyrOpt == -4 && m_NK == m_model.KB) {
        UpdateCellLayerIC(value, clsOpt - 1, cellIdx, 0);
        return;
      }
      else {
        System.Windows.Forms.MessageBox.Show("Parameter: IC layer number mismatch");
        return;
      }
    }

    public virtual void UpdateIC(float[] data, int clsOpt, int[] cellIdx, int lyrOpt) {
      // Check valid number of cell
      if (data == null || (cellIdx == null && data.Length != m_model.Grid.LC)) return;

      int C = (cellIdx == null) ? m_model.Grid.LC : cellIdx.Length;
      for (int c = 0; c < C; c++) {
        int cell = (cellIdx == null) ? c : cellIdx[c];
        UpdateCellIC(data[c], clsOpt, cell, lyrOpt);
      }
    }

    public int[] GetBCCells(Model model, BoundaryGroup group) {
      var list = new List<int>();
      // Flow groups locate cells by IQS and JQS and WR groups by IWRU and JWRU. Grid lookups that
      // fail are skipped, IDs are returned 0-based, and other group types give an empty array.
      if (group.Type == BoundaryType.Flow) {
        foreach (BcFlowCell bc in group.Cells) {
          var cell = model.Grid.Cell(bc.IQS, bc.JQS);
          if (cell != null) list.Add(cell.ID - 1);
        }
      }
      else if (group.Type == BoundaryType.WR) {
        foreach (BcWRCell bc in group.Cells) {
          var cell = model.Grid.Cell(bc.IWRU, bc.JWRU);
          if (cell != null) list.Add(cell.ID - 1);
        }
      }
      return list.ToArray();
    }

    public float GetValue_Withdrawal(Model model, double time, BoundaryGroup group, int timeIdx, float[][] data) {
      float retValue = -999.0f;

      // Get flow value at boundary
      float x = 0.0f;
      double[][] values = null;
      // values[b][k] holds the flow of boundary b in layer k at the given time.
      BoundaryLayer.GetBC_Flow(model, group, time, out values, 0, -999.0);

      // Retrieve value on corresponding layers
      bool valid = false;
      float v = 0.0f;
      float w = 0.0f;
      for (int b = 0; b < data.Length; b++) {
        for (int k = 0; k < model.Grid.KC; k++) {
          valid = false;
          // Only negative flows count for Flow groups and only positive ones for WR groups. Each
          // layer's data is weighted by the flow's size, for example flows -2 and -1 with data 10
          // and 4 give (20 + 4) / 3 = 8.
          if (group.Type == BoundaryType.Flow && values[b][k] < 0) valid = true;
          if (group.Type == BoundaryType.WR && values[b][k] > 0) valid = true;
          if (valid) {
            x = (float)System.Math.Abs(values[b][k]);
            v += (data[b][k] * x);
            w += x;
          }
        }
      }

      // Update value
      if (w > 0) retValue = v / w;

      return retValue;
    }

    public int GetTimeIdx(double time, int timeIdx) {
      int tIdx = timeIdx;
      if (m_out != null) {
        // Resolves the index as the readers do, but clamps a negative result to 0 instead of
        // returning nothing.
        if (time >= 0) tIdx = m_out.TimeIndex(time, timeIdx, m_diag);
      }
      if (tIdx < 0) tIdx = 0;
      return tIdx;
    }
  }
}
