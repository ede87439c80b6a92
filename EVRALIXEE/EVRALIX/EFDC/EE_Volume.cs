/*
 * Builds and draws colored 3D meshes of a value field stored per cell and per layer on a
 * structured grid, and can also show one data row as a 2D layer through Update2DH. A constructor
 * stores the value, depth and bottom arrays, and Update3D then picks a builder. ClipBlockPartially
 * runs when interpolation is on: it samples corner values by inverse-distance weighting over
 * ComputeVertexColor columns and cuts faces at the clip limits. BlockShadingWCwithLayer runs
 * otherwise and draws flat quads per layer interface. Each builder fills vertex, color and index
 * lists and swaps them in between ClearVBO and LoadVBO, and Draw3D renders them as triangles or
 * quads to match. The grid's vertex map and its bed and surface vertex arrays must be built by
 * BuildVertexMap before any builder runs.
 */
using EVRALIX.EFDC.Parameter;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms; 


namespace EVRALIX.EFDC
{
  /// <summary>
  /// Extends EE_Surface with layered data. Rows of m_data feed the 2D layer view through LayerIndex
  /// and Update2DH, and they also feed the 3D builders. m_depth and m_bottom, when non-null,
  /// replace each cell's Depth and BELV. The builders here only read the grid's shared vertex
  /// arrays; BlockShadingWCwithLayer copies them before moving any corner.
  /// </summary>
  public class EE_Volume : EE_Surface, IDisposable
  {
    /// <summary>
    /// Value range set by SetAutoColorRange, which falls back to 0 and 1 when no value qualifies.
    /// The first constructor copies it into the clip limits, and ChangeUnitSystem converts it to
    /// display units.
    /// </summary>
    protected float m_minVal = 0f;
    protected float m_maxVal = 0f;
    protected bool m_isUSC = false;
    protected bool m_movable = true;
    /// <summary>
    /// Copy of Grid.VertexMap taken at the start of the clip builders and BlockShadingWCwithLayer.
    /// For a cell at column a and row b, the entries at [a..a+1, b..b+1] give the four corner
    /// indices into VertexBed and VertexWSEL.
    /// </summary>
    protected int[,] m_map = null;
    /// <summary>
    /// The mesh builders read this as m_data[cell][layer], with the cell taken from Grid.Cells
    /// order or from Cell.ID - 1. The first constructor counts the outer rows and passes a single
    /// row to Update2DH.
    /// </summary>
    protected float[][] m_data = null;
    /// <summary>
    /// Optional per-cell overrides for Cell.Depth and Cell.BELV. Wherever the builders read them,
    /// null means the cell's own value is used.
    /// </summary>
    protected float[] m_depth = null;
    protected float[] m_bottom = null;
    /// <summary>
    /// Set from data.GetLength(0) in the first constructor; it bounds LayerIndex and sets the size
    /// of m_layers and the layer menu. The viewer constructor leaves it at 0, so that object's menu
    /// has no layer items.
    /// </summary>
    protected int m_count = 0;
    protected int m_lyrId = 0; // The current layer id
    /// <summary>
    /// One entry per data row, supplying the name, parameter and color ramp applied when the layer
    /// is switched; the first constructor makes its length equal m_count.
    /// </summary>
    protected EFDC_Layer[] m_layers = null;
		/// <summary>
		/// Within this class only the viewer constructor assigns it. BlockShadingWC and both
		/// BlockShadingWC variants read it, so they need an object built that way.
		/// </summary>
		protected Grid m_grid;
    public int ColCount = 1;
    /// <summary>
    /// Copy of m_blanking, refreshed by the constructors and the clip builders. The values 2 and 3
    /// switch ClipBlockPartially and the bed branches to their clipped drawing paths.
    /// </summary>
    public int blankIndex = 0; 

    /// <summary>
    /// Returns the live array, not a copy, so edits made through it show up in the next mesh build.
    /// </summary>
    public float[][] Data 
    {
      get { return m_data; }
    }

    public int LayerIndex
    {
      get { return m_lyrId; }
      // A repeat of the current index, or any value outside 0..m_count-1, changes nothing.
      // Otherwise the name always switches, while the parameter and ramp switch only when the
      // layer supplies one, since ?? keeps the current object. The 2D view is then redrawn from
      // that data row. Example: with m_count 3, setting 3 or -1 is ignored.
      set
      {
        if(m_lyrId != value && value >= 0 && value < m_count)
        {
          m_lyrId = value;
          this.Name = m_layers[m_lyrId].Name;
          m_par = m_layers[m_lyrId].Parameter ?? m_par;
          m_colorramp = m_layers[m_lyrId].ColorRamp ?? m_colorramp;
          Update2DH(m_data[m_lyrId]);
        }
      }
    }


    /// <summary>
    /// Plain access to the stored range. SetAutoColorRange and ChangeUnitSystem overwrite any value
    /// set here.
    /// </summary>
    public float Min
    {
      get { return m_minVal; }
      set { m_minVal = value; }
    }


    public float Max
    {
      get { return m_maxVal; }
      set { m_maxVal = value; }
    }


    public bool isUSC
    {
      get { return m_isUSC; }
      set { m_isUSC = value; }
    }


    /// <summary>
    /// Builds the layered volume used for 2D layer display. lyrIdx must be a valid row index of
    /// data, because it is used directly to pick the first row shown.
    /// </summary>
    public EE_Volume(int id, Model model, Parameter.Parameter par, float[] depth, float[] bottom, float[][] data, bool interp = false, int lyrIdx = 0, EFDC_Layer[] layers = null)
      : base(id)
    {
      m_type = LayerType.Volume3D;
      m_data = data;
      m_depth = depth;
      m_bottom = bottom;
      m_model = model;
      this.m_par = par;
      m_group = par.Group;
      m_interp = interp;
      m_count = data.GetLength(0);
      m_lyrId = lyrIdx;
      m_usenormals = true;
      // Update2DH runs before the clip limits are assigned, so LowerClipValue and UpperClipValue
      // take whatever m_minVal and m_maxVal hold after that call.
      Update2DH(data[m_lyrId]);
      LowerClipValue = m_minVal;
      UpperClipValue = m_maxVal;
      blankIndex = m_blanking;
      // A supplied layers array is kept only when it has exactly one entry per data row. Null or
      // any other length builds defaults that share the current parameter and color ramp, and only
      // layer 0 gets a localized name.
      if ((layers != null) && (layers.Length == m_count))
      {
        m_layers = layers;
      }
      else
      {
        m_layers = new EFDC_Layer[m_count];
        for(int i = 0; i < m_count; i++)
        {
          m_layers[i] = new EFDC_Layer(i, model, m_par);
          m_layers[i].ColorRamp = m_colorramp;
        }
        m_layers[0].Name = Local.Text(4);
      }
      if(m_par != null)
      {
        this.Name = m_layers[m_lyrId].Name;
        this.m_units = m_par.DisplayUnits;
      }
      // Runs last because the menu adds one item per entry in m_layers, so m_count and m_layers
      // must already be set.
      InitContexMenu();
    }


    /// <summary>
    /// Builds the 3D water-column volume for a viewer. The grid vertex map is built from time,
    /// depth and bottom before the color range and the mesh. The mesh builders need it: they read
    /// Grid.VertexMap, VertexBed and VertexWSEL.
    /// </summary>
    public EE_Volume(View3D viewer, int id, Model model, Parameter.Parameter par, double time, float[][] values, float[] depth, float[] bottom)
      : base(id)
    {
      m_type = LayerType.Volume3D_WC;
      m_viewer = viewer;
      m_model = model;
      m_grid = model.Grid;
      this.m_par = par;
      m_group = par.Group;
      if(m_par != null)
      {
        this.Name = m_par.Name;
        this.m_units = m_par.DisplayUnits;
      }
      m_data = values;
      m_depth = depth;
      m_bottom = bottom;
      m_usenormals = false;
      // Must precede Update3D, since every builder addresses corners through the map and
      // bed/surface vertices this call prepares.
      m_model.Grid.BuildVertexMap(time, depth, bottom);
      SetAutoColorRange();
      // The full float range leaves no value outside the clip limits until the clip dialog narrows
      // them.
      LowerClipValue = float.MinValue;
      UpperClipValue = float.MaxValue;
      blankIndex = m_blanking;
      // Receives this.Time and this.TimeIdx from the base object rather than the time argument
      // used for the vertex map.
      Update3D(m_viewer, this.Time, this.TimeIdx);
      InitContexMenu();
    }


    /// <summary>
    /// Replaces the data of an existing 3D volume. The steps run in the order the builders need:
    /// store the arrays, rebuild the vertex map, recompute the auto range, convert units, then
    /// rebuild the mesh. An m_unit of 1 selects English units and any other value metric. Passing
    /// false to ChangeUnitSystem skips its blanking reset and key send.
    /// </summary>
    public void BuildVolume(double time, float[][] values, float[] depth, float[] bottom, int m_unit)
    {
      m_data = values;
      m_depth = depth;
      m_bottom = bottom;
      m_model.Grid.BuildVertexMap(time, depth, bottom);
      SetAutoColorRange();
      UnitSystem m_units = UnitSystem.Metric;
      if (m_unit == 1) m_units = UnitSystem.English;
      ChangeUnitSystem(m_units, false);
      Update3D(m_viewer, time, TimeIdx);
    }
    


    #region Methods
    /// <summary>
    /// Scans all of m_data for the smallest and largest value, skipping NaN and any outer row whose
    /// m_depth entry is at or below m_model.HOFF. m_depth is indexed by the outer row, so it must
    /// be non-null and at least as long as m_data. Example: wet rows {NaN, 2, 5} and {3} give 2..5.
    /// </summary>
    public override void SetAutoColorRange()
    {
      m_minVal = float.MaxValue;
      m_maxVal = float.MinValue;
      // With no data the start values stay inverted (MaxValue over MinValue) and the color ramp is
      // left untouched.
      if (m_data == null) return;

      for (int l = 0; l < m_data.Length; l++)
      {
        for (int k = 0; k < m_data[l].Length; k++)
        {
          if (float.IsNaN(m_data[l][k]))
            continue;
          if(m_depth[l] <= m_model.HOFF)
            continue;
          if (m_minVal > m_data[l][k]) m_minVal = m_data[l][k];
          if (m_maxVal < m_data[l][k]) m_maxVal = m_data[l][k];
        }
      }
      if (m_maxVal < m_minVal)
      {
        m_minVal = 0f;
        m_maxVal = 1f;
      }
      // Only an automatic ramp follows the scanned range; a ramp with fixed limits keeps them. An
      // all-skipped scan leaves max below min, which the check above resets to 0..1 before this
      // point.
      if (m_colorramp.IsAuto) m_colorramp.SetLimits(m_minVal, m_maxVal);
    }


    /// <summary>
    /// Returns one Vector4 per grid layer for the cell at (i, j). X and Y come from cell.Xc and
    /// cell.Yc, Z is the middle of the layer, and W is the value. A slot stays Vector4.Zero for a
    /// missing cell, a cell at or below HOFF depth, a layer under cell.KL - 1 or past the row's
    /// length, or a NaN value. Interpolate skips zero slots, so each acts as "no sample". Null is
    /// returned only when m_data is null.
    /// </summary>
    private Vector4[] ComputeVertexColor(int i, int j)
    {
      if (m_data == null) return null;
      Vector4[] RGBA = new Vector4[m_model.Grid.KC];// colors of vertices
      Cell cell = m_model.Grid.Cell(i, j);
      if (cell != default(Cell))
      {
        // c = ID - 1 is the row used in m_data, m_depth and m_bottom for this cell.
        int c = cell.ID - 1;
        float depth = m_depth == null ? cell.Depth : m_depth[c];
        if (depth <= m_model.HOFF) return RGBA;
        float bed = m_bottom == null ? cell.BELV : m_bottom[c];
        float dzc;// layer thickness
        // Walks up from layer cell.KL - 1, adding each DZCK(c, k, depth) step to bed, so Z is the
        // running bottom plus half the current step. Example: bed -10 with steps 2 and 3 gives Z
        // -9 for the first layer and -6.5 for the second. The bound km keeps k inside both the
        // data row and RGBA.
        for (int k = cell.KL - 1, km = Math.Min(m_data[c].Length, m_model.Grid.KC); k < km; k++)
        {
          dzc = m_model.Grid.DZCK(c, k, depth);
          if (!float.IsNaN(m_data[c][k]))
            RGBA[k] = new Vector4((float)cell.Xc, (float)cell.Yc, bed + 0.5f * dzc, m_data[c][k]);
          bed += dzc;// Update bed
        }
      }
      return RGBA;
    }

    
    // Inverse distance weighting at point (x, y, z): K(r)=1/r^2.  r is the Euclidean distance.
    private float Interpolate(Vector4 v, Vector4[][] vertexColor, int k)
    {
      // From each non-null column only layers k-1 and k are sampled, so a point on an interface
      // blends the layers on both sides. Out-of-range indices and Vector4.Zero slots are skipped.
      // d is the squared distance, so each weight is 1/d. Example: W 10 at d 1 and W 20 at d 4
      // give (10 + 20*0.25) / 1.25 = 12.
      double d, d2, dx, dy, dz;
      double d3 = 0, d4 = 0;
      for (int l = 0; l < vertexColor.Length; l++)
      {
        if (vertexColor[l] != null)
        {
          for (int k1 = k - 1; k1 < k + 1; k1++)
          {
            if (k1 >= 0 && k1 < vertexColor[l].Length)
            {
              if (vertexColor[l][k1] == Vector4.Zero)
                continue;
              dx = vertexColor[l][k1].X - v.X;
              dy = vertexColor[l][k1].Y - v.Y;
              dz = vertexColor[l][k1].Z - v.Z;
              d = dx * dx + dy * dy + dz * dz;
              // A sample within 1e-9 squared distance is returned directly rather than dividing by
              // a near-zero distance.
              if (Math.Abs(d) < 1.0e-9)
                return vertexColor[l][k1].W;
              d2 = 1.0 / d;
              d4 += d2;
              d3 += d2 * vertexColor[l][k1].W;
            }
          }
        }
      }
      // With no usable sample the result is NaN. NaN compares false with both clip limits, so
      // ClipBlockPartially never counts such a corner as clipped.
      if (d4 <= 0)
        return float.NaN;
      return (float)(d3 / d4);
    }
    #endregion Methods

    #region Public Methods
    
    /// <summary>
    /// The two builders emit different primitives: ClipBlockPartially writes triangle indices and
    /// BlockShadingWCwithLayer writes quads. Draw3D picks Triangles or Quads from the same
    /// IsInterpolated flag, so both places must test it alike.
    /// </summary>
    public override void Update3D(Viewer viewer, double time, int timeIdx, object data = null)
    {
      if (IsInterpolated)
        ClipBlockPartially(viewer, time, timeIdx, data);
      else {
        BlockShadingWCwithLayer(viewer, time, timeIdx, data);
      }
      // Runs after the new buffers are loaded so the display list is rebuilt from the new mesh
      // rather than the previous one.
      ClearDisplayList();
    }

    /// <summary>
    /// For each cell inside the column/row window, builds triangles according to m_par.View3D. A
    /// wet VolumeWC cell gets a column whose corner values are interpolated from the cell and its
    /// eight neighbors. A dry VolumeWC cell gets a flat no-data patch. VolumeBed and VolumeZLJ get
    /// layered bed columns when bed-top and thickness results exist. Every vertex is appended with
    /// its color and counted in nvtx3D, so each tri3D index points into both xyz and color3D.
    /// </summary>
    public void ClipBlockPartially(Viewer viewer, double time, int timeIdx, object data = null)
    {
      if (viewer != null) m_viewer = viewer;
      Grid mesh3d = m_model.Grid;
      int nve = mesh3d.VertexCount;
      int a, b, d, i, l, q;
      m_map = mesh3d.VertexMap;
      blankIndex = m_blanking;
      // VB and VT hold the bed and water-surface position of every grid vertex and are addressed
      // through m_map.
      Vector3[] VB = mesh3d.VertexBed; // Re-output
      Vector3[] VT = mesh3d.VertexWSEL; // Re-output
      bool hasLPBed = false;
      int[] isLayer = null;
      float[][] vBotTh = null;// Variable bed thickness
      // The bed views need each cell's bed-top layer and the layered bed thickness at the current
      // time. hasLPBed stays false when sediment is off or when either parameter or result is
      // missing, and then both bed branches are skipped for every cell.
      if ((m_par.View3D == View3DType.VolumeBed || m_par.View3D == View3DType.VolumeZLJ) && m_model.IsSedimentOn)
      {
        BedSedimentTop p = (BedSedimentTop)m_model.GetParameter(Parameters.Bed_Top);
        BedSedimentThickness pp = (BedSedimentThickness)m_model.GetParameter(Parameters.Bed_Thick);
        if (p != null && pp != null)
        {
          isLayer = p.GetBedTop(this.Time, this.TimeIdx);
          vBotTh = pp.GetLayeredValues(this.Time, this.TimeIdx, new LayerOptions());
          if (isLayer != null && vBotTh != null) hasLPBed = true;// Stands for volume partitioning with variable bed thickness
        }
      }
      #region Variable declaration
      List<Vector4> color3D = new List<Vector4>();
      List<Vector3> xyz = new List<Vector3>();
      List<int> tri3D = new List<int>();
      int nvtx3D = 0;
      int[] vloc;
      Vector4 vertex;
      // Slots 0 to 7 hold the neighbor columns in the order SW, W, NW, N, NE, E, SE, S, and slot 8
      // holds the cell itself. vColor2 receives the cell plus the three neighbors sharing one
      // corner.
      Vector4[][] vertexColor = new Vector4[9][];// Vertices around
      Vector4[][] vColor2 = new Vector4[4][];// Vertices around for interpolation
      #endregion
      for (int e = 0; e < m_model.Grid.LC; e++)
      {
        Cell cell = m_model.Grid.Cells[e];
        a = cell.Col - 1;
        b = cell.Row - 1;
        float depth = m_depth == null ? cell.Depth : m_depth[e];
        // a and b are Col - 1 and Row - 1; cells outside [m_i1, m_i2] by [m_j1, m_j2] produce
        // nothing.
        if ((a >= m_i1 && a <= m_i2 && b >= m_j1 && b <= m_j2))
        {
          // Corner order is (a,b), (a,b+1), (a+1,b+1), (a+1,b); every ring, clip test and face
          // below uses d = 0..3 in this order.
          vloc = new int[4];
          q = m_map[a, b];
          vloc[0] = q;
          vloc[1] = m_map[a, b + 1];
          vloc[2] = m_map[a + 1, b + 1];
          vloc[3] = m_map[a + 1, b];

          if(m_par.View3D == View3DType.VolumeWC && depth > m_model.HOFF && m_colorramp.Opacity > 0)
          {
            // Outside automatic mode, a column is skipped when its mean is below MinValue and the
            // under color is transparent, or above MaxValue and the over color is transparent.
            // Example: a mean of 0.5 with MinValue 1 and a transparent under color draws nothing.
            if (m_colorramp.IsAuto || (m_colorramp.UnderColor != Color.Transparent || !(m_data[e].Average() < m_colorramp.MinValue)) && (m_colorramp.OverColor != Color.Transparent || !(m_data[e].Average() > m_colorramp.MaxValue)))
						{
							// Slots 0 to 7 are cleared first, so a neighbor missing here does not
							// keep the column found for the previous cell.
							Array.Clear(vertexColor, 0, 8);
							// ComputeVertexColor takes (col, row) one higher than a and b, so the
							// neighbors are read at a..a+2 by b..b+2.
							vertexColor[8] = ComputeVertexColor(a + 1, b + 1);// The position of the cell: (col, row)
							if (cell.SouthWest != default(Cell))
							{
								vertexColor[0] = ComputeVertexColor(a, b);
							}
							if (cell.West != default(Cell))
							{
								vertexColor[1] = ComputeVertexColor(a, b + 1);
							}
              if (cell.NorthWest != default(Cell))
              {
                vertexColor[2] = ComputeVertexColor(a, b + 2);
              }
              if (cell.North != default(Cell))
              {
                vertexColor[3] = ComputeVertexColor(a + 1, b + 2);
              }
              if (cell.NorthEast != default(Cell))
              {
                vertexColor[4] = ComputeVertexColor(a + 2, b + 2);
              }
              if (cell.East != default(Cell))
              {
                vertexColor[5] = ComputeVertexColor(a + 2, b + 1);
              }
              if (cell.SouthEast != default(Cell))
              {
                vertexColor[6] = ComputeVertexColor(a + 2, b);
              }
              if (cell.South != default(Cell))
              {
                vertexColor[7] = ComputeVertexColor(a + 1, b);
              }
              vColor2[0] = vertexColor[8];
              int k1 = cell.KL - 1;
              // k1 is the first layer used and k2 the number of interfaces from there to the top.
              // A column therefore has k2 + 1 rings of four corners, or 4 * k2 + 4 corner values.
              int k2 = mesh3d.KC - k1;
              int nclip = 0;// Num of vertices out of the clip range
              #region 3D_1
              // Blanking 2 or 3 selects clipped drawing; any other value draws every layer without
              // testing the clip limits.
              if (blankIndex == 2 || blankIndex == 3)
              {
                float WT = 0;
                // Layer 0, Bottom
                for (d = 0; d < 4; d++)
                {
                  q = vloc[d];
                  vertex = new Vector4(VB[q].X, VB[q].Y, VB[q].Z, 0);
                  // Construct vertex color structure
                  for (i = 0; i < 3; i++)
                  {
                    // For corner d the neighbor slots are (2d+7)%8, (2d+8)%8 and (2d+9)%8. d = 0
                    // gives S, SW, W for the corner at (a,b), and d = 2 gives N, NE, E for
                    // (a+1,b+1). Each corner is thus interpolated from the four columns that share
                    // it.
                    vColor2[i + 1] = vertexColor[(2 * d + i + 7) % 8];
                  }
                  vertex.W = Interpolate(vertex, vColor2, k1);
                  // This pass only counts clipped corners, to decide between skipping, full
                  // drawing and polygon clipping; the rings are rebuilt below.
                  if (vertex.W < LowerClipValue || vertex.W > UpperClipValue) nclip++;
                }
                // Layer 1 ~ k
                for (l = k1; l < mesh3d.KC; l++)
                {
                  // WT sums DZCK(e, l, 1f), and each interface sits at the corner's bed plus WT
                  // times that corner's own water depth. Example: sums 0.25 and 0.5 on a corner
                  // with depth 8 give interfaces 2 and 4 above the bed.
                  WT += mesh3d.DZCK(e, l, 1f);
                  // Determine if clipping drawing is available
                  for (d = 0; d < 4; d++)
                  {
                    q = vloc[d];
                    float wsel = VT[q].Z - VB[q].Z;// Water depth
                    float wslayer = VB[q].Z + wsel * WT;// Vertex on the interface with index l
                    vertex = new Vector4(VB[q].X, VB[q].Y, wslayer, 0);
                    // Construct vertex color structure
                    for (i = 0; i < 3; i++)
                    {
                      vColor2[i + 1] = vertexColor[(2 * d + i + 7) % 8];
                    }
                    // Passing l + 1 makes Interpolate sample layers l and l + 1, the two layers
                    // meeting at this interface.
                    vertex.W = Interpolate(vertex, vColor2, l + 1);
                    if (vertex.W < LowerClipValue || vertex.W > UpperClipValue) nclip++;
                  }
                }

                // If every corner is clipped, nothing is drawn. If none is clipped, the full rings
                // and walls are drawn. Anything in between goes to the polygon clipping. Example:
                // k2 = 3 gives 16 corner values, so nclip 16 skips the cell.
                if(nclip != 4 * k2 + 4)// Not all of the vertices are clipped
                {
                  if (nclip == 0)// Normal drawing
                  {
                    // Draw the volume within the cell
                    Vector4[][] rgba = new Vector4[k2 + 1][];
                    float th = 0f;
                    // Layer 0
                    rgba[0] = new Vector4[4];
                    for (d = 0; d < 4; d++)
                    {
                      q = vloc[d];
                      vertex = new Vector4(VB[q].X, VB[q].Y, VB[q].Z, 0);
                      // Construct vertex color structure
                      for (i = 0; i < 3; i++)
                      {
                        vColor2[i + 1] = vertexColor[(2 * d + i + 7) % 8];
                      }
                      vertex.W = Interpolate(vertex, vColor2, k1);
                      rgba[0][d] = vertex;
                    }

                    // Layer 1 ~ k
                    for (l = k1; l < mesh3d.KC; l++)
                    {
                      th += mesh3d.DZCK(e, l, 1f);
                      rgba[l - k1 + 1] = new Vector4[4];

                      for (d = 0; d < 4; d++)
                      {
                        q = vloc[d];
                        float wsel = VT[q].Z - VB[q].Z;// Water depth
                        float wslayer = VB[q].Z + wsel * th;// Vertex on the interface with index l
                        vertex = new Vector4(VB[q].X, VB[q].Y, wslayer, 0);
                        // Construct vertex color structure
                        for (i = 0; i < 3; i++)
                        {
                          vColor2[i + 1] = vertexColor[(2 * d + i + 7) % 8];
                        }
                        vertex.W = Interpolate(vertex, vColor2, l + 1);
                        rgba[l - k1 + 1][d] = vertex;
                      }
                    }

                    // Layer 0 and K
                    int km1 = ((m_k1 > cell.KL) ? m_k1 : cell.KL) - 1;
                    // km1 and km2 narrow drawing to the user's layer window m_k1..m_k2 within the
                    // cell's layers; ring q = l - k1 corresponds to interface l.
                    int km2 = (m_k2 < mesh3d.KC) ? m_k2 : mesh3d.KC;// We use the wet layers

                    // Arrange in reverse order
                    int[,] faces = new int[k2 + 1, 4];
                    // A horizontal quad is emitted at every interface in the window, not only at
                    // top and bottom. Each quad is split on one of its two diagonals, chosen by
                    // comparing |W2 - W0| with |W3 - W1|.
                    for (l = km1; l <= km2; l++)
                    {
                      q = l - k1;
                      for (d = 0; d < 4; d++)
                      {
                        vertex = rgba[q][3 - d];
                        xyz.Add(m_viewer.Transform(vertex.X, vertex.Y, vertex.Z));
                        color3D.Add(m_colorramp.GetColor(vertex.W, false));
                        faces[q, d] = nvtx3D++;
                      }
                      if (Math.Abs(rgba[q][2].W - rgba[q][0].W) > Math.Abs(rgba[q][3].W - rgba[q][1].W))
                      {
                        tri3D.AddRange(new int[] { faces[q, 1], faces[q, 2], faces[q, 3] });
                        tri3D.AddRange(new int[] { faces[q, 3], faces[q, 0], faces[q, 1] });
                      }
                      else
                      {
                        tri3D.AddRange(new int[] { faces[q, 0], faces[q, 1], faces[q, 2] });
                        tri3D.AddRange(new int[] { faces[q, 2], faces[q, 3], faces[q, 0] });
                      }
                    }
                    // Walls join ring q to ring q + 1 along each edge d to d + 1 with two
                    // triangles. The diagonal is again chosen by comparing the cross differences
                    // of the four values.
                    for (l = km1; l < km2; l++)
                    {
                      q = l - k1;
                      for (d = 0; d < 4; d++)
                      {
                        if (Math.Abs(rgba[q + 1][(d + 1) % 4].W - rgba[q][d].W) > Math.Abs(rgba[q + 1][d].W - rgba[q][(d + 1) % 4].W))
                        {
                          tri3D.AddRange(new int[] { faces[q, (d + 1) % 4], faces[q + 1, (d + 1) % 4], faces[q + 1, d] });
                          tri3D.AddRange(new int[] { faces[q + 1, d], faces[q, d], faces[q, (d + 1) % 4] });
                        }
                        else
                        {
                          tri3D.AddRange(new int[] { faces[q, d], faces[q, (d + 1) % 4], faces[q + 1, (d + 1) % 4] });
                          tri3D.AddRange(new int[] { faces[q + 1, (d + 1) % 4], faces[q + 1, d], faces[q, d] });
                        }
                      }
                    }
                  }
                  else if (nclip < 4 * k2 + 4 && nclip > 0)// Clipping drawing
                  {
                    // Polygon clipping. rgba3 keeps one vertex list per face: slot 5m is the
                    // horizontal face at interface m, and slots 5m+1..5m+4 are the four walls of
                    // layer m. p11 and p22 collect, per layer, the points where an edge crosses
                    // LowerClipValue and UpperClipValue.
                    Vector4 v4;
                    float th = 0f;// Layer thickness above the interface with index q
                    Vector4[][] rgba = new Vector4[4][], rgba2 = new Vector4[4][];
                    // Slot 0 of both neighbor sets is the cell's own column; slots 1 to 3 are
                    // refilled for each corner below.
                    rgba[0] = vertexColor[8];// Exterior exit vertices
                    rgba2[0] = vertexColor[8];// Interior inlet vertices
                    List<Vector4>[] rgba3 = new List<Vector4>[5 * mesh3d.KC + 1];// Auxiliary variable
                    for (i = 0; i < rgba3.Length; i++)
                      rgba3[i] = new List<Vector4>();
                    List<Vector4>[] p11 = new List<Vector4>[mesh3d.KC];
                    for (i = 0; i < p11.Length; i++)
                      p11[i] = new List<Vector4>();
                    List<Vector4>[] p22 = new List<Vector4>[mesh3d.KC];
                    for (i = 0; i < p22.Length; i++)
                      p22[i] = new List<Vector4>();
                    for (d = 0; d < 4; d++)
                    {
                      // Edge d runs from corner d to corner (d + 1) % 4; rgba2 holds the neighbor
                      // set of the far corner so ve is sampled from its own columns.
                      int j2 = d + 1 < 4 ? d + 1 : 0;
                      int q1 = vloc[d];
                      int q2 = vloc[j2];
                      Vector4 vs = new Vector4(VB[q1].X, VB[q1].Y, VB[q1].Z, 0);
                      Vector4 ve = new Vector4(VB[q2].X, VB[q2].Y, VB[q2].Z, 0);
                      for (i = 0; i < 3; i++)
                      {
                        vColor2[i + 1] = vertexColor[(2 * d + i + 7) % 8];
                        rgba2[i + 1] = vertexColor[(2 * j2 + i + 7) % 8];
                      }
                      vs.W = Interpolate(vs, vColor2, k1);
                      ve.W = Interpolate(ve, rgba2, k1);
                      // A bottom corner within the limits belongs to two walls, so it is added to
                      // wall d + 1 and to the preceding wall (slot + 4 when d = 0).
                      if (vs.W >= LowerClipValue && vs.W <= UpperClipValue)
                      {
                        rgba3[5 * k1 + d + 1].Add(vs);
                        if (d == 0) rgba3[5 * k1 + 4].Add(vs);
                        else rgba3[5 * k1 + d].Add(vs);
                      }
                      // A sign change of W - LowerClipValue along the edge marks a crossing. The
                      // crossing point is the linear blend (vs*(L - ve.W) + ve*(vs.W - L)) / (vs.W
                      // - ve.W). Example: vs.W 2, ve.W 6 and L 3 give 0.75*vs + 0.25*ve, whose
                      // value is exactly 3.
                      if ((vs.W - LowerClipValue) * (ve.W - LowerClipValue) < 0)
                      {
                        v4 = new Vector4((vs.X * (LowerClipValue - ve.W) + ve.X * (vs.W - LowerClipValue)) / (vs.W - ve.W),
                          (vs.Y * (LowerClipValue - ve.W) + ve.Y * (vs.W - LowerClipValue)) / (vs.W - ve.W),
                          (vs.Z * (LowerClipValue - ve.W) + ve.Z * (vs.W - LowerClipValue)) / (vs.W - ve.W),
                          LowerClipValue);
                        p11[k1].Add(v4);
                        rgba3[5 * k1 + d + 1].Add(v4);
                      }
                      // The same crossing test and blend against UpperClipValue, with the point
                      // stored in p22.
                      if ((UpperClipValue - vs.W) * (UpperClipValue - ve.W) < 0)
                      {
                        v4 = new Vector4((vs.X * (UpperClipValue - ve.W) + ve.X * (vs.W - UpperClipValue)) / (vs.W - ve.W),
                        (vs.Y * (UpperClipValue - ve.W) + ve.Y * (vs.W - UpperClipValue)) / (vs.W - ve.W),
                        (vs.Z * (UpperClipValue - ve.W) + ve.Z * (vs.W - UpperClipValue)) / (vs.W - ve.W),
                        UpperClipValue);
                        p22[k1].Add(v4);
                        rgba3[5 * k1 + d + 1].Add(v4);
                      }
                    }

                    // Layer 1 ~ l
                    for (l = k1; l < mesh3d.KC; l++)
                    {
                      // th0 and th bound layer l. vs and ve are the upper corners of edge d, and
                      // vu is the corner below vs, so crossings are sought along the top edge and
                      // down the vertical edge.
                      float th0 = th;// Layer thickness below the interface with index q - 1
                      th += mesh3d.DZCK(e, l, 1f);
                      for (d = 0; d < 4; d++)
                      {
                        int j2 = d + 1 < 4 ? d + 1 : 0;
                        int q1 = vloc[d];
                        int q2 = vloc[j2];
                        float wsel1 = VT[q1].Z - VB[q1].Z;// Water depth
                        float wsel2 = VT[q2].Z - VB[q2].Z;// Water depth
                        float wslayer1 = VB[q1].Z + wsel1 * th;// Vertex on the interface with index q
                        float wslayer11 = VB[q1].Z + wsel1 * th0;// Vertex on the interface with index q - 1
                        float wslayer2 = VB[q2].Z + wsel2 * th;// Vertex on the interface with index q
                        Vector4 vs = new Vector4(VB[q1].X, VB[q1].Y, wslayer1, 0);
                        Vector4 ve = new Vector4(VB[q2].X, VB[q2].Y, wslayer2, 0);
                        Vector4 vu = new Vector4(VB[q1].X, VB[q1].Y, wslayer11, 0);

                        for (i = 0; i < 3; i++)
                        {
                          rgba[i + 1] = vertexColor[(2 * d + i + 7) % 8];
                          rgba2[i + 1] = vertexColor[(2 * j2 + i + 7) % 8];
                        }
                        vs.W = Interpolate(vs, rgba, l + 1);
                        ve.W = Interpolate(ve, rgba2, l + 1);
                        // vu lies on interface l, so it is sampled with layer index l, while vs
                        // and ve use l + 1.
                        vu.W = Interpolate(vu, rgba, l);
                        // A top corner within the limits goes to the horizontal face at interface
                        // l + 1 and to walls d and d - 1 of layer l. Below the top interface it
                        // also goes to the matching walls of layer l + 1.
                        if (vs.W >= LowerClipValue && vs.W <= UpperClipValue)
                        {
                          rgba3[5 * (l + 1) + 0 + 0].Add(vs);
                          rgba3[5 * (l + 1) + d - 4].Add(vs);
                          if (d == 0) rgba3[5 * (l + 1) - 1].Add(vs);
                          else rgba3[5 * (l + 1) + d - 5].Add(vs);
                          if (l + 1 != mesh3d.KC)
                          {
                            rgba3[5 * (l + 1) + d + 1].Add(vs);
                            if (d == 0) rgba3[5 * (l + 1) + 4].Add(vs);
                            else rgba3[5 * (l + 1) + d].Add(vs);
                          }
                        }
                        if ((vs.W - LowerClipValue) * (ve.W - LowerClipValue) < 0)
                        {
                          v4 = new Vector4((vs.X * (LowerClipValue - ve.W) + ve.X * (vs.W - LowerClipValue)) / (vs.W - ve.W),
                            (vs.Y * (LowerClipValue - ve.W) + ve.Y * (vs.W - LowerClipValue)) / (vs.W - ve.W),
                            (vs.Z * (LowerClipValue - ve.W) + ve.Z * (vs.W - LowerClipValue)) / (vs.W - ve.W),
                            LowerClipValue);
                          // A crossing on a top edge lies on walls of both layer l and, below the
                          // top, layer l + 1, so it is added to both lists.
                          p11[l].Add(v4);// Lower and upper limits for 3d draw
                          if (l + 1 != mesh3d.KC) p11[l + 1].Add(v4);// Lower and upper limits for 3d draw
                          rgba3[5 * (l + 1) + 0 + 0].Add(v4);
                          rgba3[5 * (l + 1) + d - 4].Add(v4);
                          if (l + 1 != mesh3d.KC) rgba3[5 * (l + 1) + d + 1].Add(v4);
                        }
                        if ((UpperClipValue - vs.W) * (UpperClipValue - ve.W) < 0)
                        {
                          v4 = new Vector4((vs.X * (UpperClipValue - ve.W) + ve.X * (vs.W - UpperClipValue)) / (vs.W - ve.W),
                          (vs.Y * (UpperClipValue - ve.W) + ve.Y * (vs.W - UpperClipValue)) / (vs.W - ve.W),
                          (vs.Z * (UpperClipValue - ve.W) + ve.Z * (vs.W - UpperClipValue)) / (vs.W - ve.W),
                          UpperClipValue);
                          p22[l].Add(v4);// Lower and upper limits for 3d draw
                          if (l + 1 != mesh3d.KC) p22[l + 1].Add(v4);// Lower and upper limits for 3d draw
                          rgba3[5 * (l + 1) + 0 + 0].Add(v4);
                          rgba3[5 * (l + 1) + d - 4].Add(v4);
                          if (l + 1 != mesh3d.KC) rgba3[5 * (l + 1) + d + 1].Add(v4);
                        }
                        // Along vertical direction
                        if ((vs.W - LowerClipValue) * (vu.W - LowerClipValue) < 0)
                        {
                          // Vertical crossing: X and Y stay those of the corner, and only Z is
                          // blended between vu and vs, using the same weights as the edge
                          // crossings.
                          v4 = new Vector4(vs.X, vs.Y, (vs.Z * (LowerClipValue - vu.W) + vu.Z * (vs.W - LowerClipValue)) / (vs.W - vu.W),
                            LowerClipValue);
                          p11[l].Add(v4);
                          rgba3[5 * (l + 1) + d - 4].Add(v4);
                          if (d == 0) rgba3[5 * (l + 1) - 1].Add(v4);
                          else rgba3[5 * (l + 1) + d - 5].Add(v4);
                        }
                        if ((UpperClipValue - vs.W) * (UpperClipValue - vu.W) < 0)
                        {
                          v4 = new Vector4(vs.X, vs.Y,
                            (vs.Z * (UpperClipValue - vu.W) + vu.Z * (vs.W - UpperClipValue)) / (vs.W - vu.W),
                            UpperClipValue);
                          p22[l].Add(v4);
                          rgba3[5 * (l + 1) + d - 4].Add(v4);
                          if (d == 0) rgba3[5 * (l + 1) - 1].Add(v4);
                          else rgba3[5 * (l + 1) + d - 5].Add(v4);
                        }
                      }
                    }

                    // Layer 0 and K
                    int km1 = ((m_k1 > cell.KL) ? m_k1 : cell.KL) - 1;
                    // The same layer window as the unclipped path; face slots above 5 * km2 are
                    // ignored.
                    int km2 = (m_k2 < mesh3d.KC) ? m_k2 : mesh3d.KC;// We use the wet layers
                    // Arrange in reverse order
                    for (l = km1; l <= km2; l++)
                    {
                      // Each face slot is drawn by its vertex count. Five vertices give a fan of
                      // three triangles from the first vertex, four give three triangles sharing
                      // the first vertex, and three give one triangle. Vertices are read as (n -
                      // i) % n, which reverses their order.
                      for (d = 0; d < 5; d++)
                      {
                        if ((5 * l + d) <= (5 * km2))
                        {
                          if (rgba3[5 * l + d].Count == 5)
                          {
                            int[] lw = new int[5];
                            for (i = 0; i < 5; i++)
                            {
                              vertex = rgba3[5 * l + d][(5 - i) % 5];
                              xyz.Add(m_viewer.Transform(vertex.X, vertex.Y, vertex.Z));
                              color3D.Add(m_colorramp.GetColor(vertex.W, false));
                              lw[i] = nvtx3D++;
                            }
                            tri3D.AddRange(new int[] { lw[0], lw[4], lw[3] });
                            tri3D.AddRange(new int[] { lw[0], lw[3], lw[2] });
                            tri3D.AddRange(new int[] { lw[0], lw[2], lw[1] });
                          }
                          else if (rgba3[5 * l + d].Count == 4)
                          {
                            int[] lw = new int[4];
                            for (i = 0; i < 4; i++)
                            {
                              vertex = rgba3[5 * l + d][(4 - i) % 4];
                              xyz.Add(m_viewer.Transform(vertex.X, vertex.Y, vertex.Z));
                              color3D.Add(m_colorramp.GetColor(vertex.W, false));
                              lw[i] = nvtx3D++;
                            }
                            tri3D.AddRange(new int[] { lw[0], lw[3], lw[1] });
                            tri3D.AddRange(new int[] { lw[0], lw[3], lw[2] });
                            tri3D.AddRange(new int[] { lw[0], lw[2], lw[1] });
                          }
                          else if (rgba3[5 * l + d].Count == 3)
                          {
                            int[] lw = new int[3];
                            for (i = 0; i < 3; i++)
                            {
                              vertex = rgba3[5 * l + d][(3 - i) % 3];
                              xyz.Add(m_viewer.Transform(vertex.X, vertex.Y, vertex.Z));
                              color3D.Add(m_colorramp.GetColor(vertex.W, false));
                              lw[i] = nvtx3D++;
                            }
                            tri3D.AddRange(new int[] { lw[0], lw[2], lw[1] });// Counterclockwise has the positive sense
                          }
                          else if (rgba3[5 * l + d].Count == 2 && ((5 * l + 5) <= (5 * km2)) && rgba3[5 * l + 5].Count > 2)
                          {
                            // A face with only two vertices is closed when the next horizontal
                            // slot holds more than two. Both points are joined to every
                            // upper-limit and lower-limit crossing of layer l, and to consecutive
                            // pairs of those crossings.
                            int nElts11 = p22[(5 * l + d) / 5].Count;
                            int nElts22 = p11[(5 * l + d) / 5].Count;
                            int[] lII = new int[2];// Vertices of inlets
                            int[] lI1 = new int[nElts11];// Vertices of exlets
                            int[] lI2 = new int[nElts22];// Vertices of exlets
                            for (i = 0; i < 2; i++)
                            {
                              vertex = rgba3[5 * l + d][(2 - i) % 2];
                              xyz.Add(m_viewer.Transform(vertex.X, vertex.Y, vertex.Z));
                              color3D.Add(m_colorramp.GetColor(vertex.W, false));
                              lII[i] = nvtx3D++;
                              if (p22[(5 * l + d) / 5].Count > 0)
                              {
                                for (int u = 0; u < p22[(5 * l + d) / 5].Count; u++)
                                {
                                  vertex = p22[(5 * l + d) / 5][u];
                                  xyz.Add(m_viewer.Transform(vertex.X, vertex.Y, vertex.Z));
                                  color3D.Add(m_colorramp.GetColor(vertex.W, false));
                                  lI1[u] = nvtx3D++;
                                }
                              }
                              if (p11[(5 * l + d) / 5].Count > 0)
                              {
                                for (int u = 0; u < p11[(5 * l + d) / 5].Count; u++)
                                {
                                  vertex = p11[(5 * l + d) / 5][u];
                                  xyz.Add(m_viewer.Transform(vertex.X, vertex.Y, vertex.Z));
                                  color3D.Add(m_colorramp.GetColor(vertex.W, false));
                                  lI2[u] = nvtx3D++;
                                }
                              }
                            }
                            for (int u = 0; u < nElts11; u++)
                            {
                              tri3D.AddRange(new int[] { lII[0], lI1[u], lII[1] });
                            }
                            for (int u = 0; u < nElts22; u++)
                            {
                              tri3D.AddRange(new int[] { lII[0], lI2[u], lII[1] });
                            }
                            for (int t = 0; t < 2; t++)
                            {
                              for (int u = 0; u < nElts11; u++)
                              {
                                tri3D.AddRange(new int[] { lII[t], lI1[u], lI1[(u + 1) % nElts11] });
                              }
                            }
                            for (int t = 0; t < 2; t++)
                            {
                              for (int u = 0; u < nElts22; u++)
                              {
                                tri3D.AddRange(new int[] { lII[t], lI2[u], lI2[(u + 1) % nElts22] });
                              }
                            }
                          }
                        }
                      }
                    }
                    // Clip surface at the upper limit. Three points give one triangle, and four to
                    // six points give a triangle for every ordered triple of distinct points. 4, 5
                    // and 6 points therefore emit 24, 60 and 120 triangles.
                    for (l = km1; l < km2; l++)
                    {
                      if (p22[l].Count == 5)
                      {
                        int[] lw = new int[5];
                        for (i = 0; i < 5; i++)
                        {
                          vertex = p22[l][(5 - i) % 5];
                          xyz.Add(m_viewer.Transform(vertex.X, vertex.Y, vertex.Z));
                          color3D.Add(m_colorramp.GetColor(vertex.W, false));
                          lw[i] = nvtx3D++;
                        }
                        for (i = 0; i < 5; i++)
                        {
                          for (int j = 0; j < 5; j++)
                          {
                            if (j != i)
                            {
                              for (int k = 0; k < 5; k++)
                              {
                                if (k != i && k != j)
                                {
                                  tri3D.AddRange(new int[] { lw[i], lw[j], lw[k] });
                                }
                              }
                            }
                          }
                        }
                      }
                      else if (p22[l].Count == 6)
                      {
                        int[] lw = new int[6];
                        for (i = 0; i < 6; i++)
                        {
                          vertex = p22[l][(6 - i) % 6];
                          xyz.Add(m_viewer.Transform(vertex.X, vertex.Y, vertex.Z));
                          color3D.Add(m_colorramp.GetColor(vertex.W, false));
                          lw[i] = nvtx3D++;
                        }
                        for (i = 0; i < 6; i++)
                        {
                          for (int j = 0; j < 6; j++)
                          {
                            if (j != i)
                            {
                              for (int k = 0; k < 6; k++)
                              {
                                if (k != i && k != j)
                                {
                                  tri3D.AddRange(new int[] { lw[i], lw[j], lw[k] });
                                }
                              }
                            }
                          }
                        }
                      }
                      else if (p22[l].Count == 4)
                      {
                        int[] lw = new int[4];
                        for (i = 0; i < 4; i++)
                        {
                          vertex = p22[l][(4 - i) % 4];
                          xyz.Add(m_viewer.Transform(vertex.X, vertex.Y, vertex.Z));
                          color3D.Add(m_colorramp.GetColor(vertex.W, false));
                          lw[i] = nvtx3D++;
                        }
                        for (i = 0; i < 4; i++)
                        {
                          for (int j = 0; j < 4; j++)
                          {
                            if (j != i)
                            {
                              for (int k = 0; k < 4; k++)
                              {
                                if (k != i && k != j)
                                {
                                  tri3D.AddRange(new int[] { lw[i], lw[j], lw[k] });
                                }
                              }
                            }
                          }
                        }
                      }
                      else if (p22[l].Count == 3)
                      {
                        int[] lw = new int[3];
                        for (i = 0; i < 3; i++)
                        {
                          vertex = p22[l][(3 - i) % 3];
                          xyz.Add(m_viewer.Transform(vertex.X, vertex.Y, vertex.Z));
                          color3D.Add(m_colorramp.GetColor(vertex.W, false));
                          lw[i] = nvtx3D++;
                        }
                        tri3D.AddRange(new int[] { lw[0], lw[2], lw[1] });// Counterclockwise has the positive sense
                      }
                    }
                    // The same polygon emission for the lower-limit crossings collected in p11.
                    for (l = km1; l < km2; l++)
                    {
                      if (p11[l].Count == 5)
                      {
                        int[] lw = new int[5];
                        for (i = 0; i < 5; i++)
                        {
                          vertex = p11[l][(5 - i) % 5];
                          xyz.Add(m_viewer.Transform(vertex.X, vertex.Y, vertex.Z));
                          color3D.Add(m_colorramp.GetColor(vertex.W, false));
                          lw[i] = nvtx3D++;
                        }
                        for (i = 0; i < 5; i++)
                        {
                          for (int j = 0; j < 5; j++)
                          {
                            if (j != i)
                            {
                              for (int k = 0; k < 5; k++)
                              {
                                if (k != i && k != j)
                                {
                                  tri3D.AddRange(new int[] { lw[i], lw[j], lw[k] });
                                }
                              }
                            }
                          }
                        }
                      }
                      else if (p11[l].Count == 6)
                      {
                        int[] lw = new int[6];
                        for (i = 0; i < 6; i++)
                        {
                          vertex = p11[l][(6 - i) % 6];
                          xyz.Add(m_viewer.Transform(vertex.X, vertex.Y, vertex.Z));
                          color3D.Add(m_colorramp.GetColor(vertex.W, false));
                          lw[i] = nvtx3D++;
                        }
                        for (i = 0; i < 6; i++)
                        {
                          for (int j = 0; j < 6; j++)
                          {
                            if (j != i)
                            {
                              for (int k = 0; k < 6; k++)
                              {
                                if (k != i && k != j)
                                {
                                  tri3D.AddRange(new int[] { lw[i], lw[j], lw[k] });
                                }
                              }
                            }
                          }
                        }
                      }
                      else if (p11[l].Count == 4)
                      {
                        int[] lw = new int[4];
                        for (i = 0; i < 4; i++)
                        {
                          vertex = p11[l][(4 - i) % 4];
                          xyz.Add(m_viewer.Transform(vertex.X, vertex.Y, vertex.Z));
                          color3D.Add(m_colorramp.GetColor(vertex.W, false));
                          lw[i] = nvtx3D++;
                        }
                        for (i = 0; i < 4; i++)
                        {
                          for (int j = 0; j < 4; j++)
                          {
                            if (j != i)
                            {
                              for (int k = 0; k < 4; k++)
                              {
                                if (k != i && k != j)
                                {
                                  tri3D.AddRange(new int[] { lw[i], lw[j], lw[k] });
                                }
                              }
                            }
                          }
                        }
                      }
                      else if (p11[l].Count == 3)
                      {
                        int[] lw = new int[3];
                        for (i = 0; i < 3; i++)
                        {
                          vertex = p11[l][(3 - i) % 3];
                          xyz.Add(m_viewer.Transform(vertex.X, vertex.Y, vertex.Z));
                          color3D.Add(m_colorramp.GetColor(vertex.W, false));
                          lw[i] = nvtx3D++;
                        }
                        tri3D.AddRange(new int[] { lw[0], lw[2], lw[1] });// Counterclockwise has the positive sense
                      }
                    }
                  }
                }
              }
              #endregion
              #region 3D_2
              else
              {
                // By layer
                Vector4[][] rgba = new Vector4[k2 + 1][];
                // Unclipped drawing when blanking is neither 2 nor 3: the same rings, diagonal
                // choice and walls as the nclip == 0 case, with no clip test.
                float th = 0f;
                // Layer 0
                rgba[0] = new Vector4[4];
                for (d = 0; d < 4; d++)
                {
                  q = vloc[d];
                  vertex = new Vector4(VB[q].X, VB[q].Y, VB[q].Z, 0);
                  // Construct vertex color structure
                  for (i = 0; i < 3; i++)
                  {
                    vColor2[i + 1] = vertexColor[(2 * d + i + 7) % 8];
                  }
                  vertex.W = Interpolate(vertex, vColor2, k1);
                  rgba[0][d] = vertex;
                }

                // Layer 1 ~ k
                for (l = k1; l < mesh3d.KC; l++)
                {
                  th += mesh3d.DZCK(e, l, 1f);
                  rgba[l - k1 + 1] = new Vector4[4];

                  for (d = 0; d < 4; d++)
                  {
                    q = vloc[d];
                    float wsel = VT[q].Z - VB[q].Z;// Water depth
                    float wslayer = VB[q].Z + wsel * th;// Vertex on the interface with index k
                    vertex = new Vector4(VB[q].X, VB[q].Y, wslayer, 0);
                    // Construct vertex color structure
                    for (i = 0; i < 3; i++)
                    {
                      vColor2[i + 1] = vertexColor[(2 * d + i + 7) % 8];
                    }
                    vertex.W = Interpolate(vertex, vColor2, l + 1);
                    rgba[l - k1 + 1][d] = vertex;
                  }
                }

                // Vertex index for faces
                int km1 = ((m_k1 > cell.KL) ? m_k1 : cell.KL) - 1;
                int km2 = (m_k2 < mesh3d.KC) ? m_k2 : mesh3d.KC;// We use the wet layers
                // triEles[q, d] holds the vertex number of rgba[q][3 - d], reversing the corner
                // order as in the clipped path.
                int[,] triEles = new int[k2 + 1, 4];
                for (l = km1; l <= km2; l++)
                {
                  q = l - k1;
                  for (d = 0; d < 4; d++)
                  {
                    vertex = rgba[q][3 - d];
                    xyz.Add(m_viewer.Transform(vertex.X, vertex.Y, vertex.Z));
                    color3D.Add(m_colorramp.GetColor(vertex.W, false));
                    triEles[q, d] = nvtx3D++;
                  }
                  if (Math.Abs(rgba[q][2].W - rgba[q][0].W) > Math.Abs(rgba[q][3].W - rgba[q][1].W))
                  {
                    tri3D.AddRange(new int[] { triEles[q, 1], triEles[q, 2], triEles[q, 3] });
                    tri3D.AddRange(new int[] { triEles[q, 3], triEles[q, 0], triEles[q, 1] });
                  }
                  else
                  {
                    tri3D.AddRange(new int[] { triEles[q, 0], triEles[q, 1], triEles[q, 2] });
                    tri3D.AddRange(new int[] { triEles[q, 2], triEles[q, 3], triEles[q, 0] });
                  }
                }
                for (l = km1; l < km2; l++)
                {
                  q = l - k1;
                  for (d = 0; d < 4; d++)
                  {
                    if (Math.Abs(rgba[q + 1][(d + 1) % 4].W - rgba[q][d].W) > Math.Abs(rgba[q + 1][d].W - rgba[q][(d + 1) % 4].W))
                    {
                      tri3D.AddRange(new int[] { triEles[q, (d + 1) % 4], triEles[q + 1, (d + 1) % 4], triEles[q + 1, d] });
                      tri3D.AddRange(new int[] { triEles[q + 1, d], triEles[q, d], triEles[q, (d + 1) % 4] });
                    }
                    else
                    {
                      tri3D.AddRange(new int[] { triEles[q, d], triEles[q, (d + 1) % 4], triEles[q + 1, (d + 1) % 4] });
                      tri3D.AddRange(new int[] { triEles[q + 1, (d + 1) % 4], triEles[q + 1, d], triEles[q, d] });
                    }
                  }
                }
              }
              #endregion
            }
          }
          else if (m_par.View3D == View3DType.VolumeWC && depth <= m_model.HOFF)
          {
            // A dry VolumeWC cell draws nothing when the missing color is transparent. Otherwise
            // it draws one flat quad over the four water-surface corner vertices, colored from the
            // no-data value.
            if (base.ColorRamp.MissingColor == Color.Transparent) continue;
            Vector4 rgb = m_colorramp.GetColor2(m_nodata, false);// Generally transparent
            a = cell.Col - 1;
            b = cell.Row - 1;
            int[,] map = mesh3d.VertexMap;
            int v1, v2, v3, v4;
            int[] triEles = new int[4];
            v1 = map[a, b];
            v2 = map[a, b + 1];
            v3 = map[a + 1, b + 1];
            v4 = map[a + 1, b];
            vloc = new int[] { v1, v2, v3, v4 };
            for (int k = 0; k < 4; k++)
            {
              triEles[k] = nvtx3D++;
              xyz.Add(m_viewer.Transform(VT[vloc[k]], 0.0f));
              color3D.Add(rgb);
            }
            // The quad is split on the diagonal chosen by comparing the surface height differences
            // of the two opposite corner pairs.
            if (Math.Abs(VT[v3].Z - VT[v1].Z) > Math.Abs(VT[v4].Z - VT[v2].Z))
            {
              tri3D.AddRange(new int[] { triEles[3], triEles[2], triEles[1] });
              tri3D.AddRange(new int[] { triEles[1], triEles[0], triEles[3] });
            }
            else
            {
              tri3D.AddRange(new int[] { triEles[2], triEles[1], triEles[0] });
              tri3D.AddRange(new int[] { triEles[0], triEles[3], triEles[2] });
            }
          }
          else if (hasLPBed && m_par.View3D == View3DType.VolumeBed)
          {
            // From top to bottom (different from Layers)
            int km1 = ((m_k1 > 1) ? m_k1 : 1) - 1;// Layer 1 usually
            // km2 is capped by the cell's bed-top layer isLayer[e]. Ring i = l - km1 lies at the
            // bottom of layer l, and ring k2 lies at the bed surface. triEles starts at -1,
            // meaning "no vertex yet", and a face is emitted only when all of its corners exist.
            int km2 = ((m_k2 < isLayer[e]) ? m_k2 : isLayer[e]) - 1;
            int k2 = km2 - km1 + 1;// Real layers
            Vector3[][] VB2 = new Vector3[k2 + 1][];
            int[][] triEles = new int[k2 + 1][];
            Vector4 rgb;
            for (l = 0; l <= k2; l++)
            {
              VB2[l] = new Vector3[4];
              triEles[l] = new int[4];
              for (int k = 0; k < 4; k++)
                triEles[l][k] = -1;
            }
            if (blankIndex == 2 || blankIndex == 3)
            {
              float WT = 0;// Bed thickness from the top of the bed
              // Top of the bed
              if (km2 == isLayer[e] - 1 && m_data[e][km2] >= LowerClipValue && m_data[e][km2] <= UpperClipValue)
              {
                // The bed-surface ring at the original bed vertices is added only when the top bed
                // layer is inside both the window and the clip limits.
                i = km2 - km1 + 1;
                rgb = m_colorramp.GetColor(m_data[e][km2], false);
                for (d = 0; d < 4; d++)
                {
                  q = vloc[d];
                  VB2[i][d] = new Vector3(VB[q].X, VB[q].Y, VB[q].Z);
                  triEles[i][d] = nvtx3D++;
                  xyz.Add(m_viewer.Transform(VB2[i][d], 0.0f));
                  color3D.Add(rgb);
                }
              }
              for (l = isLayer[e] - 1; l >= km1; l--)// From top of bed to bottom
              {
                // WT0 and WT are the depths below the bed surface of the top and bottom of layer
                // l; ring vertices are VB moved down by WT.
                float WT0 = WT;// Original layer level
                WT += vBotTh[e][l];// Step down for bed
                // A layer inside the window and the limits gets its lower ring at depth WT.
                // Otherwise, when the neighboring layer is within the limits, the ring is placed
                // where the value reaches the limit. The continue checks keep the first ring
                // written for each slot.
                if ((l >= km1 && l <= km2) && m_data[e][l] >= LowerClipValue && m_data[e][l] <= UpperClipValue)
                {
                  i = l - km1;
                  rgb = m_colorramp.GetColor(m_data[e][l], false);
                  for (d = 0; d < 4; d++)
                  {
                    if (triEles[i][d] >= 0) continue;
                    q = vloc[d];
                    Vector3 diffV = new Vector3(0.0f, 0.0f, WT);
                    VB2[i][d] = VB[q] - diffV;
                    triEles[i][d] = nvtx3D++;
                    xyz.Add(m_viewer.Transform(VB2[i][d], 0.0f));
                    color3D.Add(rgb);
                  }
                }
                else if (l == 0 && m_data[e][l + 1] >= LowerClipValue && m_data[e][l + 1] <= UpperClipValue)
                {
                  i = l - km1;
                  rgb = Vector4.One;
                  float WT2 = 0;
                  if (m_data[e][l] < LowerClipValue)
                  {
                    rgb = m_colorramp.GetColor(LowerClipValue, false);
                    WT2 = LowerClipValue;
                  }
                  else if (m_data[e][l] > UpperClipValue)
                  {
                    rgb = m_colorramp.GetColor(UpperClipValue, false);
                    WT2 = UpperClipValue;
                  }
                  for (d = 0; d < 4; d++)
                  {
                    if (triEles[i][d] >= 0) continue;
                    q = vloc[d];
                    // Linear position of limit WT2 between the values of layers l and l + 1.
                    // Example: WT0 1, WT 3, value 1 at l, 5 at l + 1 and limit 3 give z = VB.Z - 1
                    // + (-2) * (3 - 5) / (1 - 5) = VB.Z - 2.
                    float z = VB[q].Z - WT0 + (WT0 - WT) * (WT2 - m_data[e][l + 1]) / (m_data[e][l] - m_data[e][l + 1]);// For limits
                    VB2[i][d] = new Vector3(VB[q].X, VB[q].Y, z);
                    triEles[i][d] = nvtx3D++;
                    xyz.Add(m_viewer.Transform(VB2[i][d], 0.0f));
                    color3D.Add(rgb);
                  }
                }
                else if (l == 0 && (m_data[e][l + 1] < LowerClipValue || m_data[e][l + 1] > UpperClipValue)) break;
                else if (m_data[e][l + 1] >= LowerClipValue && m_data[e][l + 1] <= UpperClipValue)
                {
                  // Interpolate
                  i = l - km1;
                  rgb = Vector4.One;
                  float WT2 = 0;
                  if (m_data[e][l] < LowerClipValue)
                  {
                    rgb = m_colorramp.GetColor(LowerClipValue, false);
                    WT2 = LowerClipValue;
                  }
                  else if (m_data[e][l] > UpperClipValue)
                  {
                    rgb = m_colorramp.GetColor(UpperClipValue, false);
                    WT2 = UpperClipValue;
                  }
                  for (d = 0; d < 4; d++)
                  {
                    if (triEles[i][d] >= 0) continue;
                    q = vloc[d];
                    float z = VB[q].Z - WT0 + (WT0 - WT) * (WT2 - m_data[e][l + 1]) / (m_data[e][l] - m_data[e][l + 1]);// For limits
                    VB2[i][d] = new Vector3(VB[q].X, VB[q].Y, z);
                    triEles[i][d] = nvtx3D++;
                    xyz.Add(m_viewer.Transform(VB2[i][d], 0.0f));
                    color3D.Add(rgb);
                  }
                }
                else if (l != 0 && m_data[e][l - 1] >= LowerClipValue && m_data[e][l - 1] <= UpperClipValue)
                {
                  i = l - km1;
                  rgb = Vector4.One;
                  float WT2 = 0;
                  if (m_data[e][l] < LowerClipValue)
                  {
                    rgb = m_colorramp.GetColor(LowerClipValue, false);
                    WT2 = LowerClipValue;
                  }
                  else if (m_data[e][l] > UpperClipValue)
                  {
                    rgb = m_colorramp.GetColor(UpperClipValue, false);
                    WT2 = UpperClipValue;
                  }
                  for (d = 0; d < 4; d++)
                  {
                    if (triEles[i][d] >= 0) continue;
                    q = vloc[d];
                    // Here the limit is placed from the layer below: the bottom of layer l is
                    // offset by vBotTh[e][l - 1] times (value of l minus WT2), divided by (value
                    // of l - 1 minus value of l).
                    float z = VB[q].Z - WT + vBotTh[e][l - 1] * (m_data[e][l] - WT2) / (m_data[e][l - 1] - m_data[e][l]);// For limits
                    VB2[i][d] = new Vector3(VB[q].X, VB[q].Y, z);
                    triEles[i][d] = nvtx3D++;
                    xyz.Add(m_viewer.Transform(VB2[i][d], 0.0f));
                    color3D.Add(rgb);
                  }
                }
              }
              // A horizontal face is drawn for every ring with all four corners, split on a
              // diagonal chosen by comparing |Z2 - Z0| with |Z3 - Z1|.
              for (l = km1; l <= km2 + 1; l++)// Symmetric point
              {
                i = l - km1;
                bool allGot = true;
                // Original sequence of vertices is counterclockwise always
                for (d = 0; d < 4; d++)
                {
                  if (triEles[i][3 - d] < 0)
                  {
                    allGot = false;
                    break;
                  }
                }
                if (allGot)
                {
                  if (Math.Abs(VB2[i][2].Z - VB2[i][0].Z) > Math.Abs(VB2[i][3].Z - VB2[i][1].Z))
                  {
                    tri3D.AddRange(new int[] { triEles[i][2], triEles[i][1], triEles[i][0] });
                    tri3D.AddRange(new int[] { triEles[i][0], triEles[i][3], triEles[i][2] });
                  }
                  else
                  {
                    tri3D.AddRange(new int[] { triEles[i][3], triEles[i][2], triEles[i][1] });
                    tri3D.AddRange(new int[] { triEles[i][1], triEles[i][0], triEles[i][3] });
                  }
                }
              }
              // Walls between rings i and i + 1 are drawn only where all four corners of that edge
              // exist, which leaves openings where a ring was not built.
              for (l = km1; l <= km2; l++)
              {
                i = l - km1;
                for (d = 0; d < 4; d++)
                {
                  if (triEles[i][d] < 0 || triEles[i][(d + 1) % 4] < 0 || triEles[i + 1][d] < 0 || triEles[i + 1][(d + 1) % 4] < 0) continue;
                  if (Math.Abs(VB2[i + 1][(d + 1) % 4].Z - VB2[i][d].Z) > Math.Abs(VB2[i + 1][d].Z - VB2[i][(d + 1) % 4].Z))
                  {
                    tri3D.AddRange(new int[] { triEles[i][d], triEles[i + 1][d], triEles[i][(d + 1) % 4] });
                    tri3D.AddRange(new int[] { triEles[i + 1][d], triEles[i + 1][(d + 1) % 4], triEles[i][(d + 1) % 4] });
                  }
                  else
                  {
                    tri3D.AddRange(new int[] { triEles[i][d], triEles[i + 1][d], triEles[i + 1][(d + 1) % 4] });
                    tri3D.AddRange(new int[] { triEles[i][d], triEles[i + 1][(d + 1) % 4], triEles[i][(d + 1) % 4] });
                  }
                }
              }
            }
            else
            {
              float WT = 0;// Bed thickness from the top of the bed
              // Top of the bed
              if (km2 == isLayer[e] - 1)
              {
                // Without clipping, the bed-surface ring is added whenever the window reaches the
                // top bed layer.
                i = km2 - km1 + 1;
                rgb = m_colorramp.GetColor(m_data[e][km2], false);
                for (d = 0; d < 4; d++)
                {
                  q = vloc[d];
                  VB2[i][d] = new Vector3(VB[q].X, VB[q].Y, VB[q].Z);
                  triEles[i][d] = nvtx3D++;
                  xyz.Add(m_viewer.Transform(VB2[i][d], 0.0f));
                  color3D.Add(rgb);
                }
              }
              for (l = isLayer[e] - 1; l >= km1; l--)// From top of bed to bottom
              {
                WT += vBotTh[e][l];// Step down for bed
                // A ring is built when layer l or layer l - 1 falls inside the window, so every
                // drawn layer has rings on both sides.
                if ((l >= km1 && l <= km2) || (l - 1 >= km1 && l - 1 <= km2))
                {
                  i = l - km1;
                  rgb = m_colorramp.GetColor(m_data[e][l], false);
                  for (d = 0; d < 4; d++)
                  {
                    if (triEles[i][d] >= 0) continue;
                    q = vloc[d];
                    Vector3 diffV = new Vector3(0.0f, 0.0f, WT);
                    VB2[i][d] = VB[q] - diffV;
                    triEles[i][d] = nvtx3D++;
                    xyz.Add(m_viewer.Transform(VB2[i][d], 0.0f));
                    color3D.Add(rgb);
                  }
                }
              }
              for (l = km1; l <= km2 + 1; l++)// Symmetric point
              {
                i = l - km1;
                bool allGot = true;
                // Original sequence of vertices is counterclockwise always
                for (d = 0; d < 4; d++)
                {
                  if (triEles[i][3 - d] < 0)
                  {
                    allGot = false;
                    break;
                  }
                }
                if (allGot)
                {
                  if (Math.Abs(VB2[i][2].Z - VB2[i][0].Z) > Math.Abs(VB2[i][3].Z - VB2[i][1].Z))
                  {
                    tri3D.AddRange(new int[] { triEles[i][2], triEles[i][1], triEles[i][0] });
                    tri3D.AddRange(new int[] { triEles[i][0], triEles[i][3], triEles[i][2] });
                  }
                  else
                  {
                    tri3D.AddRange(new int[] { triEles[i][3], triEles[i][2], triEles[i][1] });
                    tri3D.AddRange(new int[] { triEles[i][1], triEles[i][0], triEles[i][3] });
                  }
                }
              }
              for (l = km1; l <= km2; l++)
              {
                i = l - km1;
                for (d = 0; d < 4; d++)
                {
                  if (triEles[i][d] < 0 || triEles[i][(d + 1) % 4] < 0 || triEles[i + 1][d] < 0 || triEles[i + 1][(d + 1) % 4] < 0) continue;
                  if (Math.Abs(VB2[i + 1][(d + 1) % 4].Z - VB2[i][d].Z) > Math.Abs(VB2[i + 1][d].Z - VB2[i][(d + 1) % 4].Z))
                  {
                    tri3D.AddRange(new int[] { triEles[i][d], triEles[i + 1][d], triEles[i][(d + 1) % 4] });
                    tri3D.AddRange(new int[] { triEles[i + 1][d], triEles[i + 1][(d + 1) % 4], triEles[i][(d + 1) % 4] });
                  }
                  else
                  {
                    tri3D.AddRange(new int[] { triEles[i][d], triEles[i + 1][d], triEles[i + 1][(d + 1) % 4] });
                    tri3D.AddRange(new int[] { triEles[i][d], triEles[i + 1][(d + 1) % 4], triEles[i][(d + 1) % 4] });
                  }
                }
              }
            }
          }
          else if (m_par.View3D == View3DType.VolumeZLJ && hasLPBed)
          {
            // Draws from the bed-top layer isLayer[e] up to the window top or m_model.KB. Ring i =
            // l - km1 + 1 sits below VB by the running vBotTh total, and ring 0 sits at the bed
            // vertices when km1 is the bed-top layer.
            int km1 = ((m_k1 > isLayer[e] ? m_k1 : isLayer[e]) - 1);// Only layers intersecting layered bed should be drawn
            int km2 = (m_k2 < m_model.KB) ? (m_k2 - 1) : (m_model.KB - 1);
            int k2 = km2 - km1 + 1;// Real layers
            Vector3[][] VB2 = new Vector3[k2 + 1][];
            int[][] triEles = new int[k2 + 1][];
            Vector4 rgb;
            for (l = 0; l <= k2; l++)
            {
              VB2[l] = new Vector3[4];
              triEles[l] = new int[4];
              for (int k = 0; k < 4; k++)
                triEles[l][k] = -1;
            }
            if (blankIndex == 2 || blankIndex == 3)
            {
              float WT = 0;// Accumulated bed thickness
              if (km1 == isLayer[e] - 1 && m_data[e][km1] >= LowerClipValue && m_data[e][km1] <= UpperClipValue)
              {
                i = 0;
                rgb = m_colorramp.GetColor(m_data[e][km1], false);
                for (d = 0; d < 4; d++)
                {
                  q = vloc[d];
                  VB2[i][d] = new Vector3(VB[q].X, VB[q].Y, VB[q].Z);
                  triEles[i][d] = nvtx3D++;
                  xyz.Add(m_viewer.Transform(VB2[i][d], 0.0f));
                  color3D.Add(rgb);
                }
              }
              // Rings are filled moving up the layer index from the bed-top layer, subtracting the
              // running vBotTh total from VB. The same four cases as the VolumeBed branch place
              // each ring either at its layer or at an interpolated limit crossing.
              for (l = isLayer[e] - 1; l <= km2; l++)
              {
                float WT0 = WT;// Original layer level
                WT += vBotTh[e][l];
                if ((l >= km1 && l <= km2) && m_data[e][l] >= LowerClipValue && m_data[e][l] <= UpperClipValue)
                {
                  i = l - km1 + 1;
                  rgb = m_colorramp.GetColor(m_data[e][l], false);
                  for (d = 0; d < 4; d++)
                  {
                    if (triEles[i][d] >= 0) continue;
                    q = vloc[d];
                    Vector3 diffV = new Vector3(0.0f, 0.0f, WT);
                    VB2[i][d] = VB[q] - diffV;
                    triEles[i][d] = nvtx3D++;
                    xyz.Add(m_viewer.Transform(VB2[i][d], 0.0f));
                    color3D.Add(rgb);
                  }
                }
                else if (l == 0 && m_data[e][l + 1] >= LowerClipValue && m_data[e][l + 1] <= UpperClipValue)
                {
                  i = l - km1 + 1;
                  rgb = Vector4.One;
                  float WT2 = 0;
                  if (m_data[e][l] < LowerClipValue)
                  {
                    rgb = m_colorramp.GetColor(LowerClipValue, false);
                    WT2 = LowerClipValue;
                  }
                  else if (m_data[e][l] > UpperClipValue)
                  {
                    rgb = m_colorramp.GetColor(UpperClipValue, false);
                    WT2 = UpperClipValue;
                  }
                  for (d = 0; d < 4; d++)
                  {
                    if (triEles[i][d] >= 0) continue;
                    q = vloc[d];
                    float z = VB[q].Z - WT0 + (WT0 - WT) * (WT2 - m_data[e][l + 1]) / (m_data[e][l] - m_data[e][l + 1]);// For limits
                    VB2[i][d] = new Vector3(VB[q].X, VB[q].Y, z);
                    triEles[i][d] = nvtx3D++;
                    xyz.Add(m_viewer.Transform(VB2[i][d], 0.0f));
                    color3D.Add(rgb);
                  }
                }
                else if (m_data[e][l + 1] >= LowerClipValue && m_data[e][l + 1] <= UpperClipValue)
                {
                  i = l - km1 + 1;
                  rgb = Vector4.One;
                  float WT2 = 0;
                  if (m_data[e][l] < LowerClipValue)
                  {
                    rgb = m_colorramp.GetColor(LowerClipValue, false);
                    WT2 = LowerClipValue;
                  }
                  else if (m_data[e][l] > UpperClipValue)
                  {
                    rgb = m_colorramp.GetColor(UpperClipValue, false);
                    WT2 = UpperClipValue;
                  }
                  for (d = 0; d < 4; d++)
                  {
                    if (triEles[i][d] >= 0) continue;
                    q = vloc[d];
                    float z = VB[q].Z - WT0 + (WT0 - WT) * (WT2 - m_data[e][l + 1]) / (m_data[e][l] - m_data[e][l + 1]);// For limits
                    VB2[i][d] = new Vector3(VB[q].X, VB[q].Y, z);
                    triEles[i][d] = nvtx3D++;
                    xyz.Add(m_viewer.Transform(VB2[i][d], 0.0f));
                    color3D.Add(rgb);
                  }
                }
                else if (l != 0 && m_data[e][l - 1] >= LowerClipValue && m_data[e][l - 1] <= UpperClipValue)
                {
                  i = l - km1 + 1;
                  rgb = Vector4.One;
                  float WT2 = 0;
                  if (m_data[e][l] < LowerClipValue)
                  {
                    rgb = m_colorramp.GetColor(LowerClipValue, false);
                    WT2 = LowerClipValue;
                  }
                  else if (m_data[e][l] > UpperClipValue)
                  {
                    rgb = m_colorramp.GetColor(UpperClipValue, false);
                    WT2 = UpperClipValue;
                  }
                  for (d = 0; d < 4; d++)
                  {
                    if (triEles[i][d] >= 0) continue;
                    q = vloc[d];
                    float z = VB[q].Z - WT + vBotTh[e][l - 1] * (m_data[e][l] - WT2) / (m_data[e][l - 1] - m_data[e][l]);// For limits
                    VB2[i][d] = new Vector3(VB[q].X, VB[q].Y, z);
                    triEles[i][d] = nvtx3D++;
                    xyz.Add(m_viewer.Transform(VB2[i][d], 0.0f));
                    color3D.Add(rgb);
                  }
                }
              }
              for (l = km1; l <= km2 + 1; l++)// Symmetric point
              {
                i = l - km1;
                bool allGot = true;
                // Original sequence of vertices is counterclockwise always
                for (d = 0; d < 4; d++)
                {
                  if (triEles[i][3 - d] < 0)
                  {
                    allGot = false;
                    break;
                  }
                }
                if (allGot)
                {
                  if (Math.Abs(VB2[i][2].Z - VB2[i][0].Z) > Math.Abs(VB2[i][3].Z - VB2[i][1].Z))
                  {
                    tri3D.AddRange(new int[] { triEles[i][2], triEles[i][1], triEles[i][0] });
                    tri3D.AddRange(new int[] { triEles[i][0], triEles[i][3], triEles[i][2] });
                  }
                  else
                  {
                    tri3D.AddRange(new int[] { triEles[i][3], triEles[i][2], triEles[i][1] });
                    tri3D.AddRange(new int[] { triEles[i][1], triEles[i][0], triEles[i][3] });
                  }
                }
              }
              for (l = km1; l <= km2; l++)
              {
                i = l - km1;
                for (d = 0; d < 4; d++)
                {
                  if (triEles[i][d] < 0 || triEles[i][(d + 1) % 4] < 0 || triEles[i + 1][d] < 0 || triEles[i + 1][(d + 1) % 4] < 0) continue;
                  if (Math.Abs(VB2[i + 1][(d + 1) % 4].Z - VB2[i][d].Z) > Math.Abs(VB2[i + 1][d].Z - VB2[i][(d + 1) % 4].Z))
                  {
                    tri3D.AddRange(new int[] { triEles[i][d], triEles[i + 1][d], triEles[i][(d + 1) % 4] });
                    tri3D.AddRange(new int[] { triEles[i + 1][d], triEles[i + 1][(d + 1) % 4], triEles[i][(d + 1) % 4] });
                  }
                  else
                  {
                    tri3D.AddRange(new int[] { triEles[i][d], triEles[i + 1][d], triEles[i + 1][(d + 1) % 4] });
                    tri3D.AddRange(new int[] { triEles[i][d], triEles[i + 1][(d + 1) % 4], triEles[i][(d + 1) % 4] });
                  }
                }
              }
            }
            else
            {
              float WT2 = 0;// Accumulated bed thickness
              if (km1 == isLayer[e] - 1)
              {
                i = 0;
                rgb = m_colorramp.GetColor(m_data[e][km1], false);
                for (d = 0; d < 4; d++)
                {
                  q = vloc[d];
                  VB2[i][d] = new Vector3(VB[q].X, VB[q].Y, VB[q].Z);
                  triEles[i][d] = nvtx3D++;
                  xyz.Add(m_viewer.Transform(VB2[i][d], 0.0f));
                  color3D.Add(rgb);
                }
              }
              for (l = isLayer[e] - 1; l <= km2; l++)
              {
                WT2 += vBotTh[e][l];
                // A ring is built when layer l or layer l + 1 falls inside the window.
                if ((l >= km1 && l <= km2) || (l + 1 >= km1 && l + 1 <= km2))
                {
                  i = l - km1 + 1;
                  rgb = m_colorramp.GetColor(m_data[e][l], false);
                  for (d = 0; d < 4; d++)
                  {
                    if (triEles[i][d] >= 0) continue;
                    q = vloc[d];
                    Vector3 diffV = new Vector3(0.0f, 0.0f, WT2);
                    VB2[i][d] = VB[q] - diffV;
                    triEles[i][d] = nvtx3D++;
                    xyz.Add(m_viewer.Transform(VB2[i][d], 0.0f));
                    color3D.Add(rgb);
                  }
                }
              }
              for (l = km1; l <= km2 + 1; l++)// Symmetric point
              {
                i = l - km1;
                bool allGot = true;
                // Original sequence of vertices is counterclockwise always
                for (d = 0; d < 4; d++)
                {
                  if (triEles[i][3 - d] < 0)
                  {
                    allGot = false;
                    break;
                  }
                }
                if (allGot)
                {
                  if (Math.Abs(VB2[i][2].Z - VB2[i][0].Z) > Math.Abs(VB2[i][3].Z - VB2[i][1].Z))
                  {
                    tri3D.AddRange(new int[] { triEles[i][2], triEles[i][1], triEles[i][0] });
                    tri3D.AddRange(new int[] { triEles[i][0], triEles[i][3], triEles[i][2] });
                  }
                  else
                  {
                    tri3D.AddRange(new int[] { triEles[i][3], triEles[i][2], triEles[i][1] });
                    tri3D.AddRange(new int[] { triEles[i][1], triEles[i][0], triEles[i][3] });
                  }
                }
              }
              for (l = km1; l <= km2; l++)
              {
                i = l - km1;
                for (d = 0; d < 4; d++)
                {
                  if (triEles[i][d] < 0 || triEles[i][(d + 1) % 4] < 0 || triEles[i + 1][d] < 0 || triEles[i + 1][(d + 1) % 4] < 0) continue;
                  if (Math.Abs(VB2[i + 1][(d + 1) % 4].Z - VB2[i][d].Z) > Math.Abs(VB2[i + 1][d].Z - VB2[i][(d + 1) % 4].Z))
                  {
                    tri3D.AddRange(new int[] { triEles[i][d], triEles[i + 1][d], triEles[i][(d + 1) % 4] });
                    tri3D.AddRange(new int[] { triEles[i + 1][d], triEles[i + 1][(d + 1) % 4], triEles[i][(d + 1) % 4] });
                  }
                  else
                  {
                    tri3D.AddRange(new int[] { triEles[i][d], triEles[i + 1][d], triEles[i + 1][(d + 1) % 4] });
                    tri3D.AddRange(new int[] { triEles[i][d], triEles[i + 1][(d + 1) % 4], triEles[i][(d + 1) % 4] });
                  }
                }
              }
            }
          }
        }
      }
      // Output (like what Export does exactly)
      #region Set Mesh
      ClearVBO();
      // The new arrays replace the previous mesh between ClearVBO and LoadVBO, and normals stay
      // null.
      m_vertices = xyz.ToArray();
      m_normals = null;
      m_colors = (color3D != null) ? color3D.ToArray() : null;
      m_indices = (tri3D != null) ? tri3D.ToArray() : null;
      LoadVBO();
      #endregion
    }
    
    /// <summary>
    /// Clipping without cut polygons. Each wet VolumeWC cell in the window gets a ring at an
    /// interface only when an adjacent layer's cell value lies within the clip limits. Faces are
    /// drawn only where all needed corners exist. Corner values still come from Interpolate over
    /// the cell and its neighbors, and other View3D types draw nothing.
    /// </summary>
    public void ClipBlockEntirely(Viewer viewer, double time, int timeIdx, object data = null)
    {
      if (viewer != null) m_viewer = viewer;
      Grid mesh3d = m_model.Grid;
      int nve = mesh3d.VertexCount;
      int a, b, i, j;
      m_map = mesh3d.VertexMap;
      blankIndex = m_blanking;
      Vector3[] VB = mesh3d.VertexBed; // Re-output
      Vector3[] VT = mesh3d.VertexWSEL; // Re-output
      #region Variable declaration
      List<Vector4> color3D = new List<Vector4>();
      List<Vector3> xyz = new List<Vector3>();
      List<int> tri3D = new List<int>();
      int nvtx3D = 0;
      int[] vloc;
      Vector4 vertex;
      Vector4[][] vertexColor = new Vector4[9][];// Vertices around
      Vector4[][] vColor2 = new Vector4[4][];// Vertices around for interpolation
      #endregion
      for (int e = 0; e < m_model.Grid.LC; e++)
      {
        Cell cell = m_model.Grid.Cells[e];
        a = cell.Col - 1;
        b = cell.Row - 1;
        float depth = m_depth == null ? cell.Depth : m_depth[e];
        // Dry cells produce nothing here, whereas ClipBlockPartially can draw a no-data patch for
        // them.
        if (depth <= m_model.HOFF) continue;// No drawing for dry or low water
        if ((a >= m_i1 && a <= m_i2 && b >= m_j1 && b <= m_j2))
        {
          vloc = new int[4];
          int q = m_map[a, b];
          vloc[0] = q;
          vloc[1] = m_map[a, b + 1];
          vloc[2] = m_map[a + 1, b + 1];
          vloc[3] = m_map[a + 1, b];
          if (m_par.View3D == View3DType.VolumeWC)
          {
            Array.Clear(vertexColor, 0, 8);
            vertexColor[8] = ComputeVertexColor(a + 1, b + 1);// The position of the cell: (col, row)
            if (cell.SouthWest != default(Cell))
            {
              vertexColor[0] = ComputeVertexColor(a, b);
            }
            if (cell.West != default(Cell))
            {
              vertexColor[1] = ComputeVertexColor(a, b + 1);
            }
            if (cell.NorthWest != default(Cell))
            {
              vertexColor[2] = ComputeVertexColor(a, b + 2);
            }
            if (cell.North != default(Cell))
            {
              vertexColor[3] = ComputeVertexColor(a + 1, b + 2);
            }
            if (cell.NorthEast != default(Cell))
            {
              vertexColor[4] = ComputeVertexColor(a + 2, b + 2);
            }
            if (cell.East != default(Cell))
            {
              vertexColor[5] = ComputeVertexColor(a + 2, b + 1);
            }
            if (cell.SouthEast != default(Cell))
            {
              vertexColor[6] = ComputeVertexColor(a + 2, b);
            }
            if (cell.South != default(Cell))
            {
              vertexColor[7] = ComputeVertexColor(a + 1, b);
            }
            vColor2[0] = vertexColor[8];
            int k1 = cell.KL - 1;
            int k2 = mesh3d.KC - k1;
            // For clipping the current cell volume with column
            {
              // By layer
              int km1 = ((m_k1 > cell.KL) ? m_k1 : cell.KL) - 1;
              int km2 = (m_k2 < mesh3d.KC) ? m_k2 : mesh3d.KC;// We use the wet layers
              Vector4[][] rgba = new Vector4[k2 + 1][];
              int[][] triEles = new int[k2 + 1][];
              for (int k = 0; k <= k2; k++)
              {
                rgba[k] = new Vector4[4];
                triEles[k] = new int[4];
                for (int l = 0; l < 4; l++)
                  triEles[k][l] = -1;
              }
              float th = 0f;
              // Layer 0
              if (km1 == k1 && m_data[e][km1] >= LowerClipValue && m_data[e][km1] <= UpperClipValue)
              {
                // The bottom ring is added only when the window starts at the cell's first layer
                // and that layer's value lies within the limits.
                for (j = 0; j < 4; j++)
                {
                  q = vloc[j];
                  vertex = new Vector4(VB[q].X, VB[q].Y, VB[q].Z, 0);
                  // Construct vertex color structure
                  for (i = 0; i < 3; i++)
                  {
                    vColor2[i + 1] = vertexColor[(2 * j + i + 7) % 8];
                  }
                  vertex.W = Interpolate(vertex, vColor2, k1);
                  xyz.Add(m_viewer.Transform(vertex.X, vertex.Y, vertex.Z));
                  color3D.Add(m_colorramp.GetColor(vertex.W, false));
                  rgba[0][j] = vertex;
                  triEles[0][j] = nvtx3D++;
                }
              }


              // Layer 1 ~ k
              for (int l = k1; l < mesh3d.KC; l++)
              {
                th += mesh3d.DZCK(e, l, 1f);
                // Interface l + 1 gets a ring when layer l or layer l + 1 is inside the window and
                // the limits, so each kept layer has both bounding rings. The continue stops a
                // ring from being added twice.
                if ((l >= km1 && l < km2 && m_data[e][l] >= LowerClipValue && m_data[e][l] <= UpperClipValue) || 
                  (l + 1 >= km1 && l + 1 < km2 && m_data[e][l + 1] >= LowerClipValue && m_data[e][l + 1] <= UpperClipValue))
                {
                  for (j = 0; j < 4; j++)
                  {
                    if (triEles[l - k1 + 1][j] >= 0) continue;
                    q = vloc[j];
                    float wsel = VT[q].Z - VB[q].Z;// Water depth
                    float wslayer = VB[q].Z + wsel * th;// Vertex on the interface with index l
                    vertex = new Vector4(VB[q].X, VB[q].Y, wslayer, 0);
                    // Construct vertex color structure
                    for (i = 0; i < 3; i++)
                    {
                      vColor2[i + 1] = vertexColor[(2 * j + i + 7) % 8];
                    }
                    vertex.W = Interpolate(vertex, vColor2, l + 1);
                    xyz.Add(m_viewer.Transform(vertex.X, vertex.Y, vertex.Z));
                    color3D.Add(m_colorramp.GetColor(vertex.W, false));
                    rgba[l - k1 + 1][j] = vertex;
                    triEles[l - k1 + 1][j] = nvtx3D++;
                  }
                }
              }

              // Layer 0 and K
              // Arrange in reverse order
              for (int k = km1; k <= km2; k++)// Row, symmetric point
              {
                // Horizontal faces are drawn only for rings with all four corners, with the corner
                // order reversed as in the other builders.
                int lx1 = k - k1;
                bool flg2 = true;
                // Original sequence of vertices is counterclockwise always
                for (j = 0; j < 4; j++)
                {
                  if (triEles[lx1][3 - j] < 0)
                  {
                    flg2 = false;
                    break;
                  }
                }
                if(flg2)
                {
                  if (Math.Abs(rgba[lx1][2].W - rgba[lx1][0].W) > Math.Abs(rgba[lx1][3].W - rgba[lx1][1].W))
                  {
                    tri3D.AddRange(new int[] { triEles[lx1][2], triEles[lx1][1], triEles[lx1][0] });
                    tri3D.AddRange(new int[] { triEles[lx1][0], triEles[lx1][3], triEles[lx1][2] });
                  }
                  else
                  {
                    tri3D.AddRange(new int[] { triEles[lx1][3], triEles[lx1][2], triEles[lx1][1] });
                    tri3D.AddRange(new int[] { triEles[lx1][1], triEles[lx1][0], triEles[lx1][3] });
                  }
                }
              }
              // Walls between consecutive rings, skipped wherever any corner of the edge is
              // missing.
              for (int l = km1; l < km2; l++)
              {
                int lx1 = l - k1;
                for (j = 0; j < 4; j++)
                {
                  if (triEles[lx1][j] < 0 || triEles[lx1][(j + 1) % 4] < 0 || triEles[lx1 + 1][j] < 0 || triEles[lx1 + 1][(j + 1) % 4] < 0) continue;
                  if (Math.Abs(rgba[lx1 + 1][(j + 1) % 4].W - rgba[lx1][j].W) > Math.Abs(rgba[lx1 + 1][j].W - rgba[lx1][(j + 1) % 4].W))
                  {
                    tri3D.AddRange(new int[] { triEles[lx1][j], triEles[lx1 + 1][j], triEles[lx1][(j + 1) % 4] });
                    tri3D.AddRange(new int[] { triEles[lx1 + 1][j], triEles[lx1 + 1][(j + 1) % 4], triEles[lx1][(j + 1) % 4] });
                  }
                  else
                  {
                    tri3D.AddRange(new int[] { triEles[lx1][j], triEles[lx1 + 1][j], triEles[lx1 + 1][(j + 1) % 4] });
                    tri3D.AddRange(new int[] { triEles[lx1][j], triEles[lx1 + 1][(j + 1) % 4], triEles[lx1][(j + 1) % 4] });
                  }
                }
              }
            }
          }
        }
      }
      // Output (like what Export does exactly)
      #region Set Mesh
      ClearVBO();
      m_vertices = xyz.ToArray();
      m_normals = null;
      m_colors = (color3D != null) ? color3D.ToArray() : null;
      m_indices = (tri3D != null) ? tri3D.ToArray() : null;
      LoadVBO();
      #endregion
    }

    /// <summary>
    /// Flat-shaded quads with no interpolation. Each wet cell in the window gets a colored quad at
    /// every drawn interface from K1 to K2, plus wall quads between consecutive drawn interfaces.
    /// tri receives every interface vertex in order and then four indices per wall, so the buffer
    /// is drawn as quads.
    /// </summary>
    public void BlockShadingWC(Viewer viewer, double time, int timeIdx, object data = null)
    {
      int k;
      int kb = m_grid.KC;
      int K1, K2;
      // K2 caps the window top at the grid's top interface; vals and indices have one entry per
      // interface.
      K2 = (m_k2 < kb) ? m_k2 : kb;
      float[] vals = new float[kb + 1];
      int[] indices = new int[kb + 1];
      List<Vector3> verts = new List<Vector3>();
      List<Vector4> colors = new List<Vector4>();
      List<int> tri = new List<int>();
      int i = 0;
      for (int lc = 0; lc < m_grid.LC; lc++)
      {
        Cell cell = m_grid.Cells[lc];
        float depth = m_depth == null ? cell.Depth : m_depth[lc];
        if (depth <= m_model.HOFF) continue;
        int cellCol = cell.Col - 1;
        int cellRow = cell.Row - 1;
        int kBed = cell.KL - 1;
        K1 = (m_k1 > cell.KL ? m_k1 : cell.KL) - 1;
        if (cellCol >= m_i1 && cellCol <= m_i2 && cellRow >= m_j1 && cellRow <= m_j2)
        {
          // An interface inside the window takes the mean of the layers below and above when both
          // are within the limits, otherwise the one that is. At K1 it takes the layer above, at
          // K2 the layer below, and otherwise NaN. Example: values 4 and 6 both within the limits
          // give 5; with only 6 within them, 6.
          for (int kl = kBed; kl <= kb; kl++)
          {
            vals[kl] = float.NaN;
            if (kl > K1 && kl < K2)
            {
              if (m_data[lc][kl] >= LowerClipValue && m_data[lc][kl] <= UpperClipValue && 
                  m_data[lc][kl - 1] >= LowerClipValue && m_data[lc][kl - 1] <= UpperClipValue)
              {
                vals[kl] = (m_data[lc][kl - 1] + m_data[lc][kl]) / 2;
              }
              else if (m_data[lc][kl] >= LowerClipValue && m_data[lc][kl] <= UpperClipValue)
              {
                vals[kl] = m_data[lc][kl];
              }
              else if (m_data[lc][kl - 1] >= LowerClipValue && m_data[lc][kl - 1] <= UpperClipValue)
              {
                vals[kl] = m_data[lc][kl - 1];
              }
            }
            else if (kl == K1 && m_data[lc][kl] >= LowerClipValue && m_data[lc][kl] <= UpperClipValue)
            {
              vals[kl] = m_data[lc][kl];
            }
            else if (kl == K2 && m_data[lc][kl - 1] >= LowerClipValue && m_data[lc][kl - 1] <= UpperClipValue)
            {
              vals[kl] = m_data[lc][kl - 1];
            }
          }
          // z starts at the bottom and rises by DZCK(lc, kl, depth) after each interface, so each
          // quad sits at its own interface height.
          float z = m_bottom == null ? cell.BELV : m_bottom[lc];
          for (int kl = kBed; kl <= kb; kl++)
          {
            indices[kl] = i;
            // Each drawn interface appends its four corners in order 0, 3, 2, 1 and records the
            // number of its first vertex in indices[kl].
            if (kl >= K1 && kl <= K2 && !float.IsNaN(vals[kl]) &&
                vals[kl] >= LowerClipValue && vals[kl] <= UpperClipValue)
            {
              Vector4 RGBA = m_colorramp.GetColor(vals[kl], false);
              for (k = 0; k < 4; k++)
              {
                int n1 = (4 - k) % 4;
                verts.Add(m_viewer.Transform(cell.X[n1], cell.Y[n1], z));
                colors.Add(RGBA);
                tri.Add(i++);
              }
            }
            if (kl < kb) z += m_grid.DZCK(lc, kl, depth);
          }
          // A wall needs both of its bounding interfaces drawn; its indices are offsets from the
          // first vertex numbers recorded in indices[kl] and indices[kl + 1].
          for (int kl = kBed; kl < kb; kl++)
          {
            if (kl >= K1 && kl < K2 && !float.IsNaN(vals[kl]) && !float.IsNaN(vals[kl + 1]) &&
                vals[kl] >= LowerClipValue && vals[kl] <= UpperClipValue && 
                vals[kl + 1] >= LowerClipValue && vals[kl + 1] <= UpperClipValue)
            {
              for (k = 0; k < 4; k++)
              {
                int k1 = (4 - k) % 4;
                int k2 = (k1 + 1) % (4);
                tri.Add(indices[kl] + k1);
                tri.Add(indices[kl] + k2);
                tri.Add(indices[kl + 1] + k2);
                tri.Add(indices[kl + 1] + k1);
              }
            }
          }
        }
      }
      ClearVBO();
      this.m_vertices = verts.ToArray();
      this.m_normals = null;
      this.m_colors = (colors != null) ? colors.ToArray() : null;
      this.m_indices = (tri != null) ? tri.ToArray() : null;
      LoadVBO();
    }


    /// <summary>
    /// The quad builder Update3D uses when interpolation is off. The first pass averages, at each
    /// grid vertex, the surface position and top-layer value of every wet cell touching it. The
    /// second pass draws, per wet cell in the window, a smoothed top surface, a flat quad per drawn
    /// interface, and walls. tri is filled 0, 1, 2, … as vertices are appended, so each run of four
    /// appended vertices is one quad.
    /// </summary>
    public void BlockShadingWCwithLayer(Viewer viewer, double time, int timeIdx, object data = null)
    {
      int i, j, k, i1, i2;
      int kb = m_grid.KC;
      int K1, K2;
      K2 = (m_k2 < kb) ? m_k2 : kb;
      float[] vals = new float[kb + 1];
      int[,] indices = new int[kb + 1, 4];
      List<Vector3> verts = new List<Vector3>();
      List<Vector4> colors = new List<Vector4>();
      List<int> tri = new List<int>();
      int idxCount = 0;
      m_map = m_model.Grid.VertexMap;
      int v1, v2, v3, v4;
      int[] vloc;
      int nve = m_model.Grid.VertexCount;
      Vector3[] VB = m_model.Grid.VertexBed; // Re-output
      Vector3[] VT = m_model.Grid.VertexWSEL; // Re-output
      // Save original elevations of bed and water level
      Vector3[] ocVB = new Vector3[nve];
      // ocVB and ocVT hold element copies of the grid's bed and surface vertices (Vector3 is a
      // struct), so the corner moves below never change the grid arrays.
      Vector3[] ocVT = new Vector3[nve];
      for (i = 0; i < nve; i++)
      {
        ocVB[i] = VB[i];
        ocVT[i] = VT[i];
      }
      int imm = m_grid.IC + 1;
      int jmm = m_grid.JC + 1;
      // act maps a grid vertex (column, row) to its slot in vTemp, or -1 when no wet cell touches
      // it; cellCount counts the wet cells that did.
      int[,] act = new int[imm, jmm];// Map index
      int[,] cellCount = new int[imm, jmm];// The count of cells adjacent to a vertex
      Array.Clear(cellCount, 0, imm * jmm);
      List<Vector4> vTemp = new List<Vector4>();
      for (i = 0; i < imm; i++)
      {
        for (j = 0; j < jmm; j++)
        {
          act[i, j] = -1;
        }
      }
      int leftToRight = 0;
      // Average the water surface vertices shared by adjacent cells
      bool[] tdrc = new bool[m_grid.LC];
      for (int lc = 0; lc < m_grid.LC; lc++)
      {
        Cell cell = m_grid.Cells[lc];
        // A positive cell Area maps corners k = 0..3 to vertex offsets (0,0), (0,1), (1,1), (1,0);
        // otherwise they map to (0,0), (1,0), (1,1), (0,1).
        tdrc[lc] = cell.Area > 0;
        int cellCol = cell.Col - 1;
        int cellRow = cell.Row - 1;
        float depth = m_depth == null ? cell.Depth : m_depth[lc];
        float aBed = (m_bottom == null ? cell.BELV : m_bottom[lc]) + depth;// Water surface elevation
        if (depth <= m_model.HOFF) continue;// Entirely dry cell
        for (k = 0; k < 4; k++)
        {
          if (tdrc[lc])
          {
            i1 = k < 2 ? 0 : 1;
            j = (k > 0 && k < 3) ? 1 : 0;
          }
          else
          {
            j = k < 2 ? 0 : 1;
            i1 = (k > 0 && k < 3) ? 1 : 0;
          }
          // Sums X, Y, the surface elevation (bottom plus depth) and the top-layer value; dividing
          // by the count below gives the mean. Example: three cells meeting at a vertex with
          // surfaces 1.0, 1.2 and 1.4 give 1.2.
          Vector4 vert2 = new Vector4((float)cell.X[k], (float)cell.Y[k], aBed, m_data[lc][kb - 1]);
          if (cellCount[cellCol + i1, cellRow + j] == 0)
          {
            vTemp.Add(vert2);
            act[cellCol + i1, cellRow + j] = idxCount++;
          }
          else
          {
            int k1 = act[cellCol + i1, cellRow + j];
            vTemp[k1] += vert2;
          }
          cellCount[cellCol + i1, cellRow + j]++;
        }
      }
      // Determine the map
      for (i = 0; i < imm; i++)
      {
        for (j = 0; j < jmm; j++)
        {
          if (cellCount[i, j] > 0)
          {
            i1 = act[i, j];
            // Each used vertex is divided by the number of wet cells that added to it.
            vTemp[i1] /= cellCount[i, j];
          }
        }
      }
      // Plot element by element
      for (int lc = 0; lc < m_grid.LC; lc++)
      {
        Cell cell = m_grid.Cells[lc];
        float depth = m_depth == null ? cell.Depth : m_depth[lc];
        if (depth <= m_model.HOFF) continue;
        int cellCol = cell.Col - 1;
        int cellRow = cell.Row - 1;
        int kBed = cell.KL - 1;
        K1 = (m_k1 > cell.KL ? m_k1 : cell.KL) - 1;
        if (cellCol >= m_i1 && cellCol <= m_i2 && cellRow >= m_j1 && cellRow <= m_j2)
        {
          // Interface values are chosen as in BlockShadingWC but only for kl below kb; the top
          // surface is handled separately from the averaged vertices.
          for (int kl = kBed; kl < kb; kl++)
          {
            vals[kl] = float.NaN;
            if (kl > K1 && kl < K2)
            {
              if (m_data[lc][kl] >= LowerClipValue && m_data[lc][kl] <= UpperClipValue && 
                  m_data[lc][kl - 1] >= LowerClipValue && m_data[lc][kl - 1] <= UpperClipValue)
              {
                vals[kl] = (m_data[lc][kl - 1] + m_data[lc][kl]) / 2;
              }
              else if (m_data[lc][kl] >= LowerClipValue && m_data[lc][kl] <= UpperClipValue)
              {
                vals[kl] = m_data[lc][kl];
              }
              else if (m_data[lc][kl - 1] >= LowerClipValue && m_data[lc][kl - 1] <= UpperClipValue)
              {
                vals[kl] = m_data[lc][kl - 1];
              }
            }
            else if (kl == K1 && m_data[lc][kl] >= LowerClipValue && m_data[lc][kl] <= UpperClipValue)
            {
              vals[kl] = m_data[lc][kl];
            }
            else if (kl == K2 && m_data[lc][kl - 1] >= LowerClipValue && m_data[lc][kl - 1] <= UpperClipValue)
            {
              vals[kl] = m_data[lc][kl - 1];
            }
          }

          // The smoothed top surface is drawn only when the window reaches the top and the top
          // layer's value is within the limits. It uses the averaged positions and values, so
          // neighboring cells share height and color at common corners.
          if(K2 == kb && m_data[lc][kb - 1] >= LowerClipValue && m_data[lc][kb - 1] <= UpperClipValue)
          {
            for (k = 0; k < 4; k++)
            {
              if (tdrc[lc])
              {
                i1 = k < 2 ? 0 : 1;
                j = (k > 0 && k < 3) ? 1 : 0;
              }
              else
              {
                j = k < 2 ? 0 : 1;
                i1 = (k > 0 && k < 3) ? 1 : 0;
              }
              i2 = act[cellCol + i1, cellRow + j];
              Vector3 v3d = m_viewer.Transform(vTemp[i2].X, vTemp[i2].Y, vTemp[i2].Z);
              Vector4 c1 = m_colorramp.GetColor(vTemp[i2].W, false);
              verts.Add(v3d);
              colors.Add(c1);
              indices[kb, k] = leftToRight;
              tri.Add(leftToRight++);
            }
          }
          float z = (m_bottom == null ? cell.BELV : m_bottom[lc]);
          for (int kl = kBed; kl < kb; kl++)
          {
            if (kl >= K1 && kl <= K2 && !float.IsNaN(vals[kl]))
            {
              Vector4 RGBA = m_colorramp.GetColor(vals[kl], false);
              for (k = 0; k < 4; k++)
              {
                // Change the original coordinate variable by a map from the node coordinate;
                // just have to ensure that cells with adjacent vertices have the same coordinate
                v1 = m_map[cellCol, cellRow];
                v2 = m_map[cellCol, cellRow + 1];
                v3 = m_map[cellCol + 1, cellRow + 1];
                v4 = m_map[cellCol + 1, cellRow];
                vloc = new int[] { v1, v2, v3, v4 };
                // When both ends of edge k have the bed above the surface, the copies of both
                // corners are moved. Each goes to Geometry.IntersectLines_3D of the line through
                // its own VT and VB and the line through the neighboring corner's VT and VB. Later
                // walls read these moved positions.
                if (VB[vloc[k]].Z > VT[vloc[k]].Z && VB[vloc[(k + 1) % 4]].Z > VT[vloc[(k + 1) % 4]].Z)
                {
                  // Consider the variation of location among faces
                  // Elevations of 'facing' vertices
                  ocVT[vloc[k]] = ocVB[vloc[k]] = Geometry.IntersectLines_3D(VT[vloc[k]],
                    VB[vloc[k]], VT[vloc[(k + 3) % 4]], VB[vloc[(k + 3) % 4]]);
                  ocVB[vloc[(k + 1) % 4]] = ocVT[vloc[(k + 1) % 4]] =
                    Geometry.IntersectLines_3D(VT[vloc[(k + 1) % 4]],
                    VB[vloc[(k + 1) % 4]], VT[vloc[(k + 2) % 4]], VB[vloc[(k + 2) % 4]]);
                }
                // X and Y come from the possibly moved bed copy; z is the running interface height
                // of this cell.
                verts.Add(m_viewer.Transform(ocVB[vloc[k]].X, ocVB[vloc[k]].Y, z));
                colors.Add(RGBA);
                indices[kl, k] = leftToRight;
                tri.Add(leftToRight++);
              }
            }
            if (kl < kb) z += m_grid.DZCK(lc, kl, depth);
          }
          // Between horizontal layers
          z = m_bottom == null ? cell.BELV : m_bottom[lc];
          // Walls start from bottom z2. The lower edge sits at z2 + depth * layerDepth and the
          // upper edge at z2 + depth * layerDepth2, both built from running DZCK(lc, kl, 1) sums.
          depth = m_depth == null ? cell.Depth : m_depth[lc];
          float z2 = m_bottom == null ? cell.BELV : m_bottom[lc];
          float z3 = z2 + depth;
          // Get the actual water layer
          float layerDepth = 0;
          float layerDepth2 = 0;
          for (int kl = kBed; kl < kb; kl++)
          {
            layerDepth += m_model.Grid.DZCK(lc, kl, 1);
            if (kl >= K1 && kl < K2 && !float.IsNaN(vals[kl]) && !float.IsNaN(vals[kl + 1]))
            {
              if (kl < kb - 1)
              {
                layerDepth2 += m_model.Grid.DZCK(lc, kl + 1, 1);
              }
              z3 = z2 + depth * layerDepth;
              Vector4 c1 = m_colorramp.GetColor(vals[kl], false);
              for (k = 0; k < 4; k++)
              {
                int k1 = (4 - k) % 4;
                int k2 = (k1 + 1) % (4);
                verts.Add(m_viewer.Transform(cell.X[k1], cell.Y[k1], z3));
                colors.Add(c1);
                verts.Add(m_viewer.Transform(cell.X[k2], cell.Y[k2], z3));
                colors.Add(c1);
                if (kl < kb - 1)
                {
                  c1 = m_colorramp.GetColor(vals[kl + 1], false);
                }
                // On the top layer the wall's upper edge takes its Z from the bed copy of that
                // corner.
                if (kl == kb - 1)
                {
                  v1 = m_map[cellCol, cellRow];
                  v2 = m_map[cellCol, cellRow + 1];
                  v3 = m_map[cellCol + 1, cellRow + 1];
                  v4 = m_map[cellCol + 1, cellRow];
                  vloc = new int[] { v1, v2, v3, v4 };
                  verts.Add(m_viewer.Transform(cell.X[k2], cell.Y[k2], ocVB[vloc[k2]].Z));
                  colors.Add(c1);
                  verts.Add(m_viewer.Transform(cell.X[k1], cell.Y[k1], ocVB[vloc[k1]].Z));
                  colors.Add(c1);
                }
                else
                {
                  verts.Add(m_viewer.Transform(cell.X[k2], cell.Y[k2], z2 + depth * layerDepth2));
                  colors.Add(c1);
                  verts.Add(m_viewer.Transform(cell.X[k1], cell.Y[k1], z2 + depth * layerDepth2));
                  colors.Add(c1);
                }
                // indices is written for these wall vertices, but tri takes consecutive numbers,
                // so the four vertices just appended form this wall's quad.
                indices[kl, k1] = leftToRight;
                tri.Add(leftToRight++);
                indices[kl, k2] = leftToRight;
                tri.Add(leftToRight++);
                indices[kl + 1, k2] = leftToRight;
                tri.Add(leftToRight++);
                indices[kl + 1, k1] = leftToRight;
                tri.Add(leftToRight++);
              }
            }
          }
        }
      }
      ClearVBO();
      this.m_vertices = verts.ToArray();
      this.m_normals = null;
      this.m_colors = (colors != null) ? colors.ToArray() : null;
      this.m_indices = (tri != null) ? tri.ToArray() : null;
      LoadVBO();
    }

    /// <summary>
    /// Same interface values and window as BlockShadingWC, plus the averaged top surface built as
    /// in BlockShadingWCwithLayer. Walls reuse the interface vertices through indices[kl, corner]
    /// instead of appending new ones.
    /// </summary>
    public void BlockShadingWCwithSurfaceAveraged(Viewer viewer, double time, int timeIdx, object data = null)
    {
      int i, j, k, i1, i2;
      int kb = m_grid.KC;
      int K1, K2;
      K2 = (m_k2 < kb) ? m_k2 : kb;
      float[] vals = new float[kb + 1];
      int[,] indices = new int[kb + 1, 4];
      List<Vector3> verts = new List<Vector3>();
      List<Vector4> colors = new List<Vector4>();
      List<int> tri = new List<int>();
      int imm = m_grid.IC + 1;
      int jmm = m_grid.JC + 1;
      int[,] map = new int[imm, jmm];
      int[,] count = new int[imm, jmm];
      Array.Clear(count, 0, imm * jmm);
      List<Vector4> vTemp = new List<Vector4>();
      for (i = 0; i < imm; i++)
      {
        for (j = 0; j < jmm; j++)
        {
          map[i, j] = -1;
        }
      }
      // Average the water surface vertices shared by adjacent cells
      bool[] tdrc = new bool[m_grid.LC];
      int idxCount = 0;
      for (int lc = 0; lc < m_grid.LC; lc++)
      {
        Cell cell = m_grid.Cells[lc];
        tdrc[lc] = cell.Area > 0;
        int cellCol = cell.Col - 1;
        int cellRow = cell.Row - 1;
        float depth = m_depth == null ? cell.Depth : m_depth[lc];
        float aBed = (m_bottom == null ? cell.BELV : m_bottom[lc]) + depth;// Water surface elevation
        if (depth <= m_model.HOFF) continue;// Entirely dry cell
        for (k = 0; k < 4; k++)
        {
          if (tdrc[lc])
          {
            i1 = k < 2 ? 0 : 1;
            j = (k > 0 && k < 3) ? 1 : 0;
          }
          else
          {
            j = k < 2 ? 0 : 1;
            i1 = (k > 0 && k < 3) ? 1 : 0;
          }
          Vector4 vert2 = new Vector4((float)cell.X[k], (float)cell.Y[k], aBed, m_data[lc][kb - 1]);
          if (count[cellCol + i1, cellRow + j] == 0)
          {
            vTemp.Add(vert2);
            map[cellCol + i1, cellRow + j] = idxCount;
            idxCount++;
          }
          else
          {
            int k1 = map[cellCol + i1, cellRow + j];
            vTemp[k1] += vert2;
          }
            count[cellCol + i1, cellRow + j]++;
        }
      }
      // Determine the map
      for (i = 0; i < imm; i++)
      {
        for (j = 0; j < jmm; j++)
        {
          if (count[i, j] > 0)
          {
            i1 = map[i, j];
            vTemp[i1] /= count[i, j];
          }
        }
      }
      // idxCount restarts at 0 because the averaging pass used it only to number vTemp slots; from
      // here on it numbers appended vertices.
      idxCount = 0;
      // Plot element by element
      for (int lc = 0; lc < m_grid.LC; lc++)
      {
        Cell cell = m_grid.Cells[lc];
        float depth = m_depth == null ? cell.Depth : m_depth[lc];
        if (depth <= m_model.HOFF) continue;
        int cellCol = cell.Col - 1;
        int cellRow = cell.Row - 1;
        int kBed = cell.KL - 1;
        K1 = (m_k1 > cell.KL ? m_k1 : cell.KL) - 1;
        if (cellCol >= m_i1 && cellCol <= m_i2 && cellRow >= m_j1 && cellRow <= m_j2)
        {
          for (int kl = kBed; kl < kb; kl++)
          {
            vals[kl] = float.NaN;
            if (kl > K1 && kl < K2)
            {
              if (m_data[lc][kl] >= LowerClipValue && m_data[lc][kl] <= UpperClipValue && 
                  m_data[lc][kl - 1] >= LowerClipValue && m_data[lc][kl - 1] <= UpperClipValue)
              {
                vals[kl] = (m_data[lc][kl - 1] + m_data[lc][kl]) / 2;
              }
              else if (m_data[lc][kl] >= LowerClipValue && m_data[lc][kl] <= UpperClipValue)
              {
                vals[kl] = m_data[lc][kl];
              }
              else if (m_data[lc][kl - 1] >= LowerClipValue && m_data[lc][kl - 1] <= UpperClipValue)
              {
                vals[kl] = m_data[lc][kl - 1];
              }
            }
            else if (kl == K1 && m_data[lc][kl] >= LowerClipValue && m_data[lc][kl] <= UpperClipValue)
            {
              vals[kl] = m_data[lc][kl];
            }
            else if (kl == K2 && m_data[lc][kl - 1] >= LowerClipValue && m_data[lc][kl - 1] <= UpperClipValue)
            {
              vals[kl] = m_data[lc][kl - 1];
            }
          }
          if (K2 == kb && m_data[lc][kb - 1] >= LowerClipValue && m_data[lc][kb - 1] <= UpperClipValue)
          {
            for (k = 0; k < 4; k++)
            {
              if (tdrc[lc])
              {
                i1 = k < 2 ? 0 : 1;
                j = (k > 0 && k < 3) ? 1 : 0;
              }
              else
              {
                j = k < 2 ? 0 : 1;
                i1 = (k > 0 && k < 3) ? 1 : 0;
              }
              i2 = map[cellCol + i1, cellRow + j];
              Vector3 v3 = m_viewer.Transform(vTemp[i2].X, vTemp[i2].Y, vTemp[i2].Z);
              Vector4 c1 = m_colorramp.GetColor(vTemp[i2].W, false);
              verts.Add(v3);
              colors.Add(c1);
              indices[kb, k] = idxCount;
              tri.Add(idxCount);
              idxCount++;
            }
          }
          float z = (m_bottom == null ? cell.BELV : m_bottom[lc]);
          for (int kl = kBed; kl < kb; kl++)
          {
            if (kl >= K1 && kl <= K2 && !float.IsNaN(vals[kl]))
            {
              Vector4 RGBA = m_colorramp.GetColor(vals[kl], false);
              for (k = 0; k < 4; k++)
              {
                int k1 = (4 - k) % 4;
                verts.Add(m_viewer.Transform(cell.X[k1], cell.Y[k1], z));
                colors.Add(RGBA);
                indices[kl, k] = idxCount;
                tri.Add(idxCount);
                idxCount++;
              }
            }
            if (kl < kb) z += m_grid.DZCK(lc, kl, depth);
          }
          for (int kl = kBed; kl < kb; kl++)
          {
            if (kl >= K1 && kl < K2 && !float.IsNaN(vals[kl]) && !float.IsNaN(vals[kl + 1]))
            {
              for (k = 0; k < 4; k++)
              {
                int k1 = (4 - k) % 4;
                int k2 = (k1 + 1) % (4);
                tri.Add(indices[kl, k1]);
                tri.Add(indices[kl, k2]);
                tri.Add(indices[kl + 1, k2]);
                tri.Add(indices[kl + 1, k1]);
              }
            }
          }
        }
      }
      ClearVBO();
      this.m_vertices = verts.ToArray();
      this.m_normals = null;
      this.m_colors = (colors != null) ? colors.ToArray() : null;
      this.m_indices = (tri != null) ? tri.ToArray() : null;
      LoadVBO();
    }
    #endregion Public Methods
    #region Draw3D
    /// <summary>
    /// Renders the current buffers with lighting disabled and alpha blending (source alpha, one
    /// minus source alpha), so ramp colors with alpha below one let geometry behind show through.
    /// Polygon modes come from m_wireframe or the stored front and back modes.
    /// </summary>
    public override void Draw3D(View3D viewer, bool selectionMode = false)
    {
      if (!m_visible) return;
      bool lightswitch = Light.LightOn;
      GL.PushClientAttrib(ClientAttribMask.ClientVertexArrayBit);
      GL.Disable(EnableCap.Light0);
      GL.Disable(EnableCap.Lighting);// No reflection considered
      GL.Enable(EnableCap.Blend);
      GL.BlendFunc(BlendingFactorSrc.SrcAlpha, BlendingFactorDest.OneMinusSrcAlpha);
      if (m_wireframe)
      {
        GL.PolygonMode(MaterialFace.FrontAndBack, PolygonMode.Line);
      }
      else
      {
        GL.PolygonMode(MaterialFace.Front, m_frontmode);
        GL.PolygonMode(MaterialFace.Back, m_backmode);
      }
      // Color material is set up only while Light.LightOn is true, and is disabled again after
      // drawing so later objects start without it.
      if (Light.LightOn)// Needed for lighting effect
      {
        GL.ColorMaterial(MaterialFace.FrontAndBack, ColorMaterialParameter.AmbientAndDiffuse);
        GL.Enable(EnableCap.ColorMaterial);
        if(m_material != null)
          m_material.Setup();
      }
      // Must match the builder that Update3D chose: triangles from ClipBlockPartially when
      // interpolated, quads from BlockShadingWCwithLayer otherwise. viewer.VersionGL selects the
      // draw path: 1500 or more uses VBOs, 1100 or more vertex arrays, and anything lower
      // immediate mode.
      PrimitiveType _type = IsInterpolated ? PrimitiveType.Triangles : PrimitiveType.Quads;
      if (viewer.VersionGL >= 1500)
      {
        DrawVBO(viewer, _type, false, selectionMode);
      }
      else if (viewer.VersionGL >= 1100)
      {
        DrawVertexArrays(viewer, _type, false, selectionMode);
      }
      else
      {
        DrawImmediate(viewer, _type, false, selectionMode);
      }
      // Needed for others
      if (Light.LightOn)
      {
        GL.Disable(EnableCap.ColorMaterial);
      }
      // Light.LightOn is set back to true when it was on as Draw3D began.
      if (lightswitch)
      {
        Light.LightOn = true; //if lighting was on originally, turn it back on
      }
      GL.PopClientAttrib();
    }
    #endregion Draw3D

    /// <summary>
    /// Converts values to display units only when the parameter's unit system is not metric,
    /// looping over Grid.LC rows by Grid.KC entries of m_data for VolumeWC, VolumeBed and
    /// VolumeZLJ. Values are overwritten in place, so every qualifying call converts the current
    /// values again. Min, Max and the color ramp limits are converted the same way.
    /// </summary>
    public override void ChangeUnitSystem(UnitSystem unit_system, bool change = true)
    {
      m_unit = unit_system;

      if (m_par != null && m_par.UnitSystem != UnitSystem.Metric && m_data != null)
      {
        if (m_par.View3D == View3DType.VolumeWC)
        {
          for (int col = 0; col < m_model.Grid.LC; col++)
          {
            for (int k = 0; k < m_model.Grid.KC; k++)
            {
              m_data[col][k] = m_par.DisplayValue(m_data[col][k]);
            }
          }
        }
        else if (m_par.View3D == View3DType.VolumeBed || m_par.View3D == View3DType.VolumeZLJ)
        {
          for (int col = 0; col < m_model.Grid.LC; col++)
          {
            for (int k = 0; k < m_model.Grid.KC; k++)
            {
              m_data[col][k] = m_par.DisplayValue(m_data[col][k]);
            }
          }
        }
        Min = m_par.DisplayValue(m_minVal);
        Max = m_par.DisplayValue(m_maxVal);

        if (m_colorramp != null)
        {
          float min = m_par.DisplayValue(m_colorramp.MinValue);
          float max = m_par.DisplayValue(m_colorramp.MaxValue);
          m_colorramp.SetLimits(min, max);
        }
      }
      // With change true, blanking is reset to 0 and a localized key sequence is sent through
      // SendKeys; BuildVolume passes false to skip both.
      if(change) 
      {
        this.Blanking = 0;
        SendKeys.Send(Local.Text(-31382836));
      }
    }


    #region Static Methods
    /// <summary>
    /// Loads layered values per cell: rows 1..KC of the result hold the values and row 0 their
    /// mean, with one column per cell in file order. A null grid or a missing file returns null. On
    /// a read error the error is shown and the partly filled array is returned.
    /// </summary>
    public static float[][] ReadFromFile(Grid grid, string fileName)
    {
      float[][] data = null;
      if (grid == null || !File.Exists(fileName)) return data;
      data = new float[grid.KC + 1][];
      for (int k = 0; k <= grid.KC; k++)
        data[k] = new float[grid.LC];

      string ctemp;
      try
      {
        // FileShare.ReadWrite allows reading while another process still has the file open for
        // writing.
        using (StreamReader sr = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
        {
          // Skips lines until an empty line, or one whose first character is in
          // Utilities.Comments. Reaching end of file here makes ReadLine return null, and the Trim
          // call then throws into the catch.
          do
          {
            ctemp = sr.ReadLine().Trim();
          } while (!string.IsNullOrEmpty(ctemp) && !Utilities.Comments.Contains(ctemp[0]));

          // Stops after Grid.LC rows or at end of file; columns for cells not reached stay 0.
          for (int n = 0; n < grid.LC && !sr.EndOfStream; n++)
          {
            ctemp = sr.ReadLine();
            string[] rowValues = System.Text.RegularExpressions.Regex.Split(ctemp.Trim(), Local.Text(1403933776));
            // A row with fewer than KC fields is left at zero. After each data row one more line
            // is read and dropped.
            if (rowValues.Length >= grid.KC)
            {
              data[0][n] = 0f;
              // Example: with values 1, 2 and 6, rows 1 to 3 receive them and row 0 receives 3.
              // ParseFlt is handed the existing value as its second argument.
              for (int k = 0; k < grid.KC; k++)
              {
                data[k + 1][n] = Utilities.ParseFlt(rowValues[k], data[k + 1][n]);
                data[0][n] += data[k + 1][n];
              }
              data[0][n] /= grid.KC;
            }
            ctemp = sr.ReadLine();
          }
        }
      }
      catch (Exception error)
      {
        CommonLib.ShowReadWriteFileError(fileName, error, true);
      }
      return data;
    }
    #endregion Static Methods

		#region Methods: UI
		/// <summary>
		/// Reads the layer number from the clicked item's Tag. LayerIndex ignores the current index
		/// and any index out of range.
		/// </summary>
		public void ViewLayerClick(object sender, EventArgs e)
		{
			int l = Convert.ToInt16(((MenuItem) sender).Tag);
			this.LayerIndex = l;
		}


		/// <summary>
		/// Builds a fresh menu each call, replacing m_menu. The extent item appears only outside
		/// the 3D view, and an item with no handler follows the export and remove items. Then one
		/// item per layer is added, named from m_layers, with its index i passed to AddMenuItem for
		/// ViewLayerClick.
		/// </summary>
		public override ContextMenu InitContexMenu()
		{
			m_menu = new ContextMenu();
			AddMenuItem(Local.Text(-1317849148), ChangePropertiesClick);
			AddMenuItem(Local.Text(-1368728716), ModifyDataClick);
			AddMenuItem(Local.Text(-168307161), ClippingClick);
			AddMenuItem(Local.Text(-429062930), ShowColorBarClick);
			if(!m_isView3D)
				m_menu.MenuItems.Add(new MenuItem(Local.Text(-1006939823), new EventHandler(ViewExtentClick)));
			AddMenuItem(Local.Text(1147213857), ExportDataClick);
			AddMenuItem(Local.Text(-761211347), RemoveLayerClick);
			AddMenuItem(Local.Text(1383898833), null);
			for(int i = 0; i < m_count; i++)
			{
				AddMenuItem(m_layers[i].Name, new EventHandler(this.ViewLayerClick), i);
			}
			return m_menu;
		}


		/// <summary>
		/// Opens the clip dialog modally on this object. Only OK rebuilds the mesh, using the
		/// stored viewer, Time and TimeIdx.
		/// </summary>
		public virtual void ClippingClick(object sender, EventArgs e)
		{
			frmClip3D dlgClip = new frmClip3D(this, true);
			if (dlgClip.ShowDialog() == DialogResult.OK)
			{
        Update3D(this.m_viewer, this.Time, TimeIdx);
      }
		}
		#endregion
	}
}
