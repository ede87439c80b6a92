/*
 * Edits the wave fields of a model grid one parameter at a time. LoadWaveValues copies layer 0 of
 * height, direction, period, length and dissipation for every cell into the five rows of m_Z, and
 * stores the cell centres. Each Interpolate press copies the row picked in cbParameter into a
 * scratch array. It then fills that array by Set Value or by interpolation, over all cells or only
 * cells inside the bounding polygons, and copies it back. OK then writes all five rows to the
 * model. The Model constructor must run first, because every handler relies on the arrays it
 * fills.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;


namespace EVRALIX.EE
{
  /// <summary>
  /// Dialog that edits one wave parameter at a time on the model grid. It keeps working copies in
  /// m_Z and writes them to the model only on OK.
  /// </summary>
  public class frmInterpWave : Form
  {
    /// <summary>
    /// Reference overlays bound to lbReference for display. The interpolation itself is given only
    /// their file paths from m_files, not these loaded objects.
    /// </summary>
    protected List<object> m_data;
    /// <summary>
    /// Bounding polygons bound to lbPolygons. They reach SetValue or Interpolate only while Cells
    /// Inside Polygons is checked; otherwise null is passed.
    /// </summary>
    protected List<OverlayLayer> m_polygons;
    /// <summary>
    /// Paths of the reference overlay files, one per entry in m_data, passed to the Voronoi
    /// interpolation.
    /// </summary>
    protected List<FileItem> m_files;
    /// <summary>
    /// Cell centre coordinates, one entry per cell, filled once by LoadWaveValues.
    /// </summary>
    protected double[] m_X, m_Y;
    /// <summary>
    /// m_Z has five rows of m_celcnt values each. m_Z_origin remains null until OK is pressed.
    /// </summary>
    protected float[][] m_Z, m_Z_origin;
    protected float[] m_depth;
    /// <summary>
    /// Starts at 0 by field default, which matches rbVoronoi being checked in the designer.
    /// </summary>
    protected int m_method;
    //0: voronoi  ,1: triangulation,2: naturalprojection
    protected EVRALIX.EFDC.Grid m_grid;
    /// <summary>
    /// m_clsId is the m_Z row edited by the last run.
    /// </summary>
    protected int m_celcnt, m_lyrcnt, m_clscnt, m_clsId;
    /// <summary>
    /// Search settings used only by the Voronoi branch of InterpolateXYZ.
    /// </summary>
    protected int m_quads, m_neighbours;
    protected double m_power;
    protected Model m_model;

    private IContainer components;
    private GroupBox grpMethod;
    private RadioButton rbNaturalProjection;
    private RadioButton rbTriangulation;
    private RadioButton rbVoronoi;
    private GroupBox grpOperation;
    private TextBox tbMissingValues;
    private RadioButton rbInterpolate;
    private RadioButton rbSetValue;
    private GroupBox grpCells;
    private RadioButton rbUsePolygons;
    private RadioButton rbAllCells;
    private ComboBox cbParameter;
    private Button btnCancel;
    private Button btnSave;
    private Button btnInterpolate;
    private GroupBox grpPolygons;
    private ListBox lbPolygons;
    private Panel pnlPolygonButtons;
    private Button btnDeletePolygon;
    private Button btnAddPolygon;
    private Panel pnlTop;
    private Panel pnlPolygons;
    private Panel pnlButtons;
    private Button btnOptions;
    private ProgressBar progressBar;
    private GroupBox grpProgress;
    private GroupBox grpReference;
    private ListBox lbReference;
    private Panel pnlReferenceButtons;
    private Button btnDeleteReference;
    private Button btnAddReference;
    private Label lblParameter;

    public int LyrCnt { get { return m_lyrcnt; } set { m_lyrcnt = value; } }

    public frmInterpWave()
    {
      m_data = new List<object>();
      m_polygons = new List<OverlayLayer>();
      m_files = new List<FileItem>();
      // Default search settings for the Voronoi interpolation: 8 quadrants, 3 neighbours, distance
      // power 3. They can be changed through Options.
      m_quads = 8;
      m_neighbours = 3;
      m_power = 3.0;
      InitializeComponent();
      Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
      SetToolTips();
    }

    public frmInterpWave(Model model) : this()
    {
      m_model = model;
      m_grid = m_model.Grid;
      // LC is taken as the number of cells, which sizes every working array.
      m_celcnt = m_model.Grid.LC;
      grpMethod.Visible = true;
      // Needs m_grid and m_celcnt, so it has to follow the assignments above.
      LoadWaveValues();
      // Starts on wave height, index 0 of the parameter list.
      cbParameter.SelectedIndex = 0;
    }

    /// <summary>
    /// Reads rbUsePolygons directly, so the same result comes out whichever of the two radios
    /// raised the event.
    /// </summary>
    private void rbCells_CheckedChanged(object a, EventArgs c) => this.grpPolygons.Enabled = this.rbUsePolygons.Checked;

    /// <summary>
    /// The reference list only matters for Interpolate from Overlays, so it follows that radio's
    /// state.
    /// </summary>
    private void rbOperation_CheckedChanged(object a, EventArgs c) => this.grpReference.Enabled = this.rbInterpolate.Checked;

    /// <summary>
    /// The radio Tag holds the method code: 0 Voronoi, 1 triangulation, 2 natural projection.
    /// </summary>
    private void rbMethod_CheckedChanged(object a, EventArgs c) => this.m_method = Convert.ToInt32(((RadioButton)a).Tag);

    /// <summary>
    /// Accepts any file type; each selected file is parsed by OverlayLayer.ReadFromFile.
    /// </summary>
    private void btnAddReference_Click(object a, EventArgs c)
    {
      try
      {
        var dlg = new OpenFileDialog();
        dlg.Title = "Select Spatial Overlay";
        dlg.Filter = "Overlays(*.*)|*.*";
        dlg.FilterIndex = 1;
        dlg.Multiselect = true;
        dlg.InitialDirectory = FolderSettings.GetWorkingFolder("");
        if (dlg.ShowDialog(this) == DialogResult.OK)
        {
          foreach (string s in dlg.FileNames)
          {
            // Overlay ids start at 1 and follow the current list length.
            OverlayLayer overlay = new OverlayLayer(m_data.Count + 1, false);
            overlay.ReadFromFile(s, true);
            m_data.Add(overlay);
            // The path is added right after the overlay, so m_data and m_files stay the same
            // length and order.
            m_files.Add(new FileItem(s));
          }
          // Setting DataSource to null first makes the ListBox rebind. A plain List raises no
          // change notifications, so it would not redraw otherwise.
          this.lbReference.DataSource = null;
          this.lbReference.DataSource = m_data;
          // With Multiselect, FileName is the first selected file, and its folder becomes the next
          // start folder.
          FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(dlg.FileName));
        }
      }
      catch (Exception ex)
      {
        // If a file fails to read, the message is shown and later files are skipped. Files read
        // before it stay in m_data and m_files.
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
    }

    /// <summary>
    /// Works like btnAddReference_Click, but no path list is kept, because polygons are passed to
    /// the interpolation as loaded objects.
    /// </summary>
    private void btnAddPolygon_Click(object a, EventArgs c)
    {
      try
      {

        var dlg = new OpenFileDialog();
        dlg.Title = "Select Spatial Overlay";
        dlg.Filter = "Overlays(*.*)|*.*";
        dlg.FilterIndex = 1;
        dlg.Multiselect = true;
        dlg.InitialDirectory = FolderSettings.GetWorkingFolder("");
        if (dlg.ShowDialog(this) == DialogResult.OK)
        {
          foreach (string s in dlg.FileNames)
          {
            OverlayLayer overlay = new OverlayLayer(m_polygons.Count + 1, false);
            overlay.ReadFromFile(s, true);
            m_polygons.Add(overlay);
          }
          this.lbPolygons.DataSource = null;
          this.lbPolygons.DataSource = m_polygons;
          FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(dlg.FileName));
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
    }

    private void btnDeleteReference_Click(object a, EventArgs c)
    {
      // Removes from the highest selected index down, so lower indices still point at the same
      // items after each removal.
      for (int i = lbReference.SelectedIndices.Count - 1; i >= 0; i--)
      {
        int idx = lbReference.SelectedIndices[i];
        m_data.RemoveAt(idx);
        // m_files is kept index-parallel to m_data, so the same position is dropped from both.
        if (idx < m_files.Count)
          m_files.RemoveAt(idx);
      }
      lbReference.DataSource = null;
      lbReference.DataSource = this.m_data;
      // Redraws after rebinding, so the removed entries disappear at once.
      lbReference.Refresh();
    }

    /// <summary>
    /// Removes from the highest selected index down so each remaining index stays valid; no
    /// parallel list needs trimming here.
    /// </summary>
    private void btnDeletePolygon_Click(object a, EventArgs c)
    {
      for (int i = lbPolygons.SelectedIndices.Count - 1; i >= 0; i--)
      {
        int idx = lbPolygons.SelectedIndices[i];
        m_polygons.RemoveAt(idx);
      }
      lbPolygons.DataSource = null;
      lbPolygons.DataSource = this.m_polygons;
      lbPolygons.Refresh();
    }

    private void btnSave_Click(object a, EventArgs c)
    {
      // Results hands back the same arrays the grid was edited in, not a copy, and stays null
      // until OK is pressed.
      m_Z_origin = m_Z;
      // All five rows are written back. Rows never run come back with the values they were loaded
      // with.
      this.StoreWaveValues();
    }

    private void LoadWaveValues()
    {
      // Five rows, in the same order as the cbParameter items: height, direction, period, length,
      // dissipation.
      int nCls = 5;
      m_Z = new float[nCls][];
      for (int i = 0; i < nCls; i++)
      {
        // Each row is sized to the cell count, matching the index range the loops below use.
        m_Z[i] = new float[m_celcnt];
      }
      // Cell centres, which Set Value and the non-Voronoi methods test against the polygons.
      m_X = new double[m_celcnt];
      m_Y = new double[m_celcnt];
      for (int i = 0; i < m_celcnt; i++)
      {
        m_X[i] = m_grid.Cells[i].Xc;
        m_Y[i] = m_grid.Cells[i].Yc;
        // Only layer 0 of each wave array is read. StoreWaveValues writes back the same layer.
        m_Z[0][i] = m_model.WaveModule.Height[0][i];
        m_Z[1][i] = m_model.WaveModule.Direction[0][i];
        m_Z[2][i] = m_model.WaveModule.Period[0][i];
        m_Z[3][i] = m_model.WaveModule.Length[0][i];
        m_Z[4][i] = m_model.WaveModule.Dissipation[0][i];
      }
    }

    /// <summary>
    /// Mirrors LoadWaveValues cell for cell. The model's wave arrays need at least m_celcnt entries
    /// in layer 0.
    /// </summary>
    private void StoreWaveValues()
    {
      for (int i = 0; i < m_celcnt; i++)
      {
        m_model.WaveModule.Height[0][i] = m_Z[0][i];
        m_model.WaveModule.Direction[0][i] = m_Z[1][i];
        m_model.WaveModule.Period[0][i] = m_Z[2][i];
        m_model.WaveModule.Length[0][i] = m_Z[3][i];
        m_model.WaveModule.Dissipation[0][i] = m_Z[4][i];
      }
    }
    /// <summary>
    /// A run always works on one parameter row: copy it out, fill it by the checked operation, copy
    /// it back. The model itself is untouched until OK.
    /// </summary>
    private void btnInterpolate_Click(object sender, EventArgs e)
    {
      this.Cursor = Cursors.WaitCursor;
      int nCls = this.m_Z.Length;
      // The combo items are listed in the same order as the m_Z rows, so the selected index is the
      // row index.
      m_clsId = cbParameter.SelectedIndex;
      float mv = 0;
      // If the text does not parse, TryParse sets mv to 0, so a blank or invalid box acts as 0.
      float.TryParse(tbMissingValues.Text, out mv);
      // Times only the operation call, not the copies around it.
      System.Diagnostics.Stopwatch timer = new System.Diagnostics.Stopwatch();

      // Works on a copy of the selected parameter's row, so the other four rows of m_Z are left as
      // they are.
      var Z = new float[m_celcnt];
      if (m_clsId >= 0)
      {
        for (int i = 0; i < m_celcnt; i++)
          Z[i] = m_Z[m_clsId][i];
      }

      // Neither operation raises the progress bar itself here, so it is forced to full once the
      // call returns.
      if (rbSetValue.Checked)
      {
        timer.Start();
        // In Set Value mode the text box value is the value written into the chosen cells.
        this.SetValues(mv, ref Z);
        progressBar.Value = progressBar.Maximum;
        timer.Stop();
      }
      else if (rbInterpolate.Checked)
      {
        timer.Start();
        // The cell list that InterpolateXYZ returns is not used here; the whole scratch row is
        // copied back regardless.
        this.InterpolateXYZ(mv, ref Z);

        progressBar.Value = progressBar.Maximum;
        timer.Stop();

        // The interpolated string has no format placeholders, so string.Format returns it as is,
        // for example "1200: time: 00:00:01.2345678" for 1200 cells.
        MessageBox.Show(string.Format($"{m_Z[m_clsId].Length}: time: {timer.Elapsed}"), EE_Config.ApplicationName());

      }
      // Writes the result back into the working rows only. The model itself changes only when OK
      // is pressed.
      for (int i = 0; i < m_celcnt; i++)
        m_Z[m_clsId][i] = Z[i];
      // OK becomes available only after at least one run, so pressing Save always stores a
      // computed state.
      btnSave.Enabled = true;
      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// level is the value to write. A null polygon list means the library call is not limited to
    /// polygons.
    /// </summary>
    public void SetValues(float level, ref float[] Z)
    {
      List<int> cells = null;
      List<OverlayLayer> polys = rbUsePolygons.Checked ? m_polygons : null;

      // Example: with polygons that enclose 37 cells, a returned list of 37 reports 37; a null
      // return on a 1200-cell grid reports 1200.
      int nao = 0;
      // The last argument to SetValue does not follow the radio tag: tag 1 passes 2 and tag 2
      // passes 1.
      switch (this.m_method)
      {
        case 0:
          cells = Interpolation2D.SetValue(m_X, m_Y, ref Z, polys, progressBar, level, 0);
          break;

        case 1:
          cells = Interpolation2D.SetValue(m_X, m_Y, ref Z, polys, progressBar, level, 2);
          break;

        case 2:
          cells = Interpolation2D.SetValue(m_X, m_Y, ref Z, polys, progressBar, level, 1);
          break;
      }
      // A null list means no subset was reported, so every cell in Z is counted as updated.
      nao = cells == null ? Z.Length : cells.Count;
      MessageBox.Show(string.Format($"Number of updated cells: {nao}"), EE_Config.ApplicationName());
    }
    /// <summary>
    /// Returns the cell list reported by the chosen library call. It stays null if m_method is
    /// outside 0 to 2. level is not passed to the Voronoi branch.
    /// </summary>
    public List<int> InterpolateXYZ(float level, ref float[] Z)
    {
      List<int> cells = null;
      List<OverlayLayer> polys = rbUsePolygons.Checked ? m_polygons : null;

      switch (this.m_method)
      {
        case 0:
          // Only the Voronoi choice reads the reference overlay files and the grid. The other two
          // choices call the same SetValue as the Set Value operation and never use the overlays.
          cells = global::Interpolations.Interpolate(m_grid, ref Z, this.m_files, polys, progressBar, m_quads, m_neighbours, m_power);
          break;

        case 1:
          cells = Interpolation2D.SetValue(m_X, m_Y, ref Z, polys, progressBar, level, 2);
          break;

        case 2:
          cells = Interpolation2D.SetValue(m_X, m_Y, ref Z, polys, progressBar, level, 1);
          break;

      }
      return cells;
    }



    /// <summary>
    /// Options are passed through the shared static GenOpts: index 0 is power, 1 is neighbours and
    /// 2 is quadrants. The read-back below uses the same indices.
    /// </summary>
    private void btnOptions_Click(object sender, EventArgs e)
    {
      int nopts = 3;
      EVRALIX.EE_General.GenOpts.Caption = "Select 2D Interpolation Parameters";
      EVRALIX.EE_General.GenOpts.nOpts = nopts;
      EVRALIX.EE_General.GenOpts.Prompt = new string[nopts];
      EVRALIX.EE_General.GenOpts.Def = new string[nopts];
      EVRALIX.EE_General.GenOpts.DefToolTips = new string[nopts];
      EVRALIX.EE_General.GenOpts.Prompt[0] = "Distance Weight Power";
      // Def carries the current settings in as defaults and is read back after OK, so a field left
      // unedited returns the same value.
      EVRALIX.EE_General.GenOpts.Def[0] = m_power.ToString();

      EVRALIX.EE_General.GenOpts.Prompt[1] = "Neighbours";
      EVRALIX.EE_General.GenOpts.Def[1] = m_neighbours.ToString();
      EVRALIX.EE_General.GenOpts.Prompt[2] = "Quadrants";
      EVRALIX.EE_General.GenOpts.Def[2] = m_quads.ToString();

      EVRALIX.frmOptionView frm = new EVRALIX.frmOptionView(null);
      if (frm.ShowDialog(this) == DialogResult.OK)
      {
        // When a field does not parse, the previous setting is kept.
        m_power = Utilities.ParseDbl(EVRALIX.EE_General.GenOpts.Def[0], m_power);
        m_neighbours = Utilities.ParseInt(EVRALIX.EE_General.GenOpts.Def[1], m_neighbours);
        m_quads = Utilities.ParseInt(EVRALIX.EE_General.GenOpts.Def[2], m_quads);
      }
      // ShowDialog does not dispose a modal form when it closes, so it is disposed here.
      frm.Dispose();
    }

    /// <summary>
    /// Null until OK is pressed; after that it is the m_Z array itself, so later edits to m_Z show
    /// through.
    /// </summary>
    public float[][] Results { get { return m_Z_origin; } }

    /// <summary>
    /// A single ToolTip instance serves every control listed.
    /// </summary>
    private void SetToolTips()
    {
      ToolTip tip = new System.Windows.Forms.ToolTip();
      tip.SetToolTip(rbAllCells, "Cells with missing values are interpolated");
      tip.SetToolTip(rbUsePolygons, "Cells with missing values are extrapolated");
      tip.SetToolTip(rbSetValue, "Calculate the average value based on the present value");

      tip.SetToolTip(tbMissingValues, "Missing Value");
      tip.SetToolTip(cbParameter, "Model Cell Characteristic");
      tip.SetToolTip(rbInterpolate, "Interpolation scheme");
      tip.SetToolTip(rbVoronoi, "Voronoi=Thessmeier-Polygon");
      tip.SetToolTip(rbTriangulation, "Triangulation=Delaunay");
      tip.SetToolTip(rbNaturalProjection, "Natural Projection");


      tip.SetToolTip(lbPolygons, "Porygon Layers bounding the interpolation");
      tip.SetToolTip(btnAddPolygon, "Add new spatial overlay");
      tip.SetToolTip(btnDeletePolygon, "Delete spatial overlay");

      tip.SetToolTip(lbReference, "Spatial overlay for reference");
      tip.SetToolTip(btnAddReference, "Add selected spatial overlay for reference");
      tip.SetToolTip(btnDeleteReference, "Delete selected spatial overlay");

      tip.SetToolTip(btnInterpolate, "Perform interpolation");
      tip.SetToolTip(btnSave, "Keep changes to the current state");
      tip.SetToolTip(btnCancel, "Undo changes");

      tip.SetToolTip(btnOptions, "Set the Power, number of Neigbours and Quadrants");
    }

    /// <summary>
    /// Releases designer components; the ToolTip from SetToolTips is not added to components.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. Radio Tags carry method codes, and Enter triggers Interpolate as the
    /// AcceptButton. OK starts disabled and closes with DialogResult.OK after btnSave_Click runs;
    /// Cancel closes without storing anything. The polygon group starts disabled to match All
    /// Cells.
    /// </summary>
    private void InitializeComponent()
    {
      this.grpMethod = new GroupBox();
      this.btnOptions = new Button();
      this.rbNaturalProjection = new RadioButton();
      this.rbTriangulation = new RadioButton();
      this.rbVoronoi = new RadioButton();
      this.grpOperation = new GroupBox();
      this.lblParameter = new Label();
      this.cbParameter = new ComboBox();
      this.tbMissingValues = new TextBox();
      this.rbInterpolate = new RadioButton();
      this.rbSetValue = new RadioButton();
      this.grpCells = new GroupBox();
      this.rbUsePolygons = new RadioButton();
      this.rbAllCells = new RadioButton();
      this.btnCancel = new Button();
      this.btnSave = new Button();
      this.btnInterpolate = new Button();
      this.grpPolygons = new GroupBox();
      this.lbPolygons = new ListBox();
      this.pnlPolygonButtons = new Panel();
      this.btnDeletePolygon = new Button();
      this.btnAddPolygon = new Button();
      this.pnlTop = new Panel();
      this.pnlPolygons = new Panel();
      this.pnlButtons = new Panel();
      this.progressBar = new ProgressBar();
      this.grpProgress = new GroupBox();
      this.grpReference = new GroupBox();
      this.lbReference = new ListBox();
      this.pnlReferenceButtons = new Panel();
      this.btnDeleteReference = new Button();
      this.btnAddReference = new Button();
      this.grpMethod.SuspendLayout();
      this.grpOperation.SuspendLayout();
      this.grpCells.SuspendLayout();
      this.grpPolygons.SuspendLayout();
      this.pnlPolygonButtons.SuspendLayout();
      this.pnlTop.SuspendLayout();
      this.pnlPolygons.SuspendLayout();
      this.pnlButtons.SuspendLayout();
      this.grpProgress.SuspendLayout();
      this.grpReference.SuspendLayout();
      this.pnlReferenceButtons.SuspendLayout();
      this.SuspendLayout();
      //
      // grpMethod
      //
      this.grpMethod.Controls.Add(this.btnOptions);
      this.grpMethod.Controls.Add(this.rbNaturalProjection);
      this.grpMethod.Controls.Add(this.rbTriangulation);
      this.grpMethod.Controls.Add(this.rbVoronoi);
      this.grpMethod.Location = new Point(221, 3);
      this.grpMethod.Name = "grpMethod";
      this.grpMethod.Size = new Size(239, 88);
      this.grpMethod.TabIndex = 2;
      this.grpMethod.TabStop = false;
      this.grpMethod.Text = "Interpolation Method";
      //
      // btnOptions
      //
      this.btnOptions.Location = new Point(168, 16);
      this.btnOptions.Margin = new Padding(2, 2, 2, 2);
      this.btnOptions.Name = "btnOptions";
      this.btnOptions.Size = new Size(63, 22);
      this.btnOptions.TabIndex = 4;
      this.btnOptions.Text = "Options";
      this.btnOptions.UseVisualStyleBackColor = true;
      this.btnOptions.Click += new EventHandler(this.btnOptions_Click);
      //
      // rbNaturalProjection
      //
      this.rbNaturalProjection.AutoSize = true;
      this.rbNaturalProjection.Location = new Point(10, 65);
      this.rbNaturalProjection.Name = "rbNaturalProjection";
      this.rbNaturalProjection.Size = new Size(95, 17);
      this.rbNaturalProjection.TabIndex = 3;
      this.rbNaturalProjection.Tag = "2";
      this.rbNaturalProjection.Text = "Natural Projection";
      this.rbNaturalProjection.UseVisualStyleBackColor = true;
      this.rbNaturalProjection.CheckedChanged += new EventHandler(this.rbMethod_CheckedChanged);
      //
      // rbTriangulation
      //
      this.rbTriangulation.AutoSize = true;
      this.rbTriangulation.Location = new Point(10, 42);
      this.rbTriangulation.Name = "rbTriangulation";
      this.rbTriangulation.Size = new Size(98, 17);
      this.rbTriangulation.TabIndex = 2;
      this.rbTriangulation.Tag = "1";
      this.rbTriangulation.Text = "Triangulation";
      this.rbTriangulation.UseVisualStyleBackColor = true;
      this.rbTriangulation.CheckedChanged += new EventHandler(this.rbMethod_CheckedChanged);
      //
      // rbVoronoi
      //
      this.rbVoronoi.AutoSize = true;
      this.rbVoronoi.Checked = true;
      this.rbVoronoi.Location = new Point(10, 19);
      this.rbVoronoi.Name = "rbVoronoi";
      this.rbVoronoi.Size = new Size(88, 17);
      this.rbVoronoi.TabIndex = 1;
      this.rbVoronoi.TabStop = true;
      this.rbVoronoi.Tag = "0";
      this.rbVoronoi.Text = "Voronoi";
      this.rbVoronoi.UseVisualStyleBackColor = true;
      this.rbVoronoi.CheckedChanged += new EventHandler(this.rbMethod_CheckedChanged);
      //
      // grpOperation
      //
      this.grpOperation.Controls.Add(this.lblParameter);
      this.grpOperation.Controls.Add(this.cbParameter);
      this.grpOperation.Controls.Add(this.tbMissingValues);
      this.grpOperation.Controls.Add(this.rbInterpolate);
      this.grpOperation.Controls.Add(this.rbSetValue);
      this.grpOperation.Location = new Point(3, 91);
      this.grpOperation.Name = "grpOperation";
      this.grpOperation.Size = new Size(457, 71);
      this.grpOperation.TabIndex = 3;
      this.grpOperation.TabStop = false;
      this.grpOperation.Text = "Operation";
      //
      // lblParameter
      //
      this.lblParameter.Location = new Point(154, 16);
      this.lblParameter.Name = "lblParameter";
      this.lblParameter.Size = new Size(109, 20);
      this.lblParameter.TabIndex = 4;
      this.lblParameter.Text = "Parameter";
      this.lblParameter.TextAlign = ContentAlignment.MiddleRight;
      //
      // cbParameter
      //
      this.cbParameter.FormattingEnabled = true;
      this.cbParameter.Items.AddRange(new object[] {
        "Wave Height",
        "Wave Direction",
        "Wave Period",
        "Wave Length",
        "Dissipation"});
      this.cbParameter.Location = new Point(266, 17);
      this.cbParameter.Name = "cbParameter";
      this.cbParameter.Size = new Size(183, 21);
      this.cbParameter.TabIndex = 5;
      //
      // tbMissingValues
      //
      this.tbMissingValues.Location = new Point(78, 17);
      this.tbMissingValues.Name = "tbMissingValues";
      this.tbMissingValues.Size = new Size(70, 20);
      this.tbMissingValues.TabIndex = 2;
      this.tbMissingValues.Text = "0";
      this.tbMissingValues.TextAlign = HorizontalAlignment.Center;
      //
      // rbInterpolate
      //
      this.rbInterpolate.AutoSize = true;
      this.rbInterpolate.Location = new Point(10, 42);
      this.rbInterpolate.Name = "rbInterpolate";
      this.rbInterpolate.Size = new Size(141, 17);
      this.rbInterpolate.TabIndex = 3;
      this.rbInterpolate.Tag = "1";
      this.rbInterpolate.Text = "Interpolate from Overlays";
      this.rbInterpolate.UseVisualStyleBackColor = true;
      this.rbInterpolate.CheckedChanged += new EventHandler(this.rbOperation_CheckedChanged);
      //
      // rbSetValue
      //
      this.rbSetValue.AutoSize = true;
      this.rbSetValue.Checked = true;
      this.rbSetValue.Location = new Point(10, 18);
      this.rbSetValue.Name = "rbSetValue";
      this.rbSetValue.Size = new Size(67, 17);
      this.rbSetValue.TabIndex = 1;
      this.rbSetValue.TabStop = true;
      this.rbSetValue.Tag = "0";
      this.rbSetValue.Text = "Set Value";
      this.rbSetValue.UseVisualStyleBackColor = true;
      this.rbSetValue.CheckedChanged += new EventHandler(this.rbOperation_CheckedChanged);
      //
      // grpCells
      //
      this.grpCells.Controls.Add(this.rbUsePolygons);
      this.grpCells.Controls.Add(this.rbAllCells);
      this.grpCells.Location = new Point(3, 3);
      this.grpCells.Name = "grpCells";
      this.grpCells.Size = new Size(211, 88);
      this.grpCells.TabIndex = 1;
      this.grpCells.TabStop = false;
      this.grpCells.Text = "Cells to Update";
      //
      // rbUsePolygons
      //
      this.rbUsePolygons.AutoSize = true;
      this.rbUsePolygons.Location = new Point(10, 42);
      this.rbUsePolygons.Name = "rbUsePolygons";
      this.rbUsePolygons.Size = new Size(165, 17);
      this.rbUsePolygons.TabIndex = 2;
      this.rbUsePolygons.Tag = "1";
      this.rbUsePolygons.Text = "Cells Inside Polygons";
      this.rbUsePolygons.UseVisualStyleBackColor = true;
      this.rbUsePolygons.CheckedChanged += new EventHandler(this.rbCells_CheckedChanged);
      //
      // rbAllCells
      //
      this.rbAllCells.AutoSize = true;
      this.rbAllCells.Checked = true;
      this.rbAllCells.Location = new Point(10, 19);
      this.rbAllCells.Name = "rbAllCells";
      this.rbAllCells.Size = new Size(80, 17);
      this.rbAllCells.TabIndex = 1;
      this.rbAllCells.TabStop = true;
      this.rbAllCells.Tag = "0";
      this.rbAllCells.Text = "All Cells";
      this.rbAllCells.UseVisualStyleBackColor = true;
      this.rbAllCells.CheckedChanged += new EventHandler(this.rbCells_CheckedChanged);
      //
      // btnCancel
      //
      this.btnCancel.DialogResult = DialogResult.Cancel;
      this.btnCancel.Location = new Point(377, 6);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new Size(75, 23);
      this.btnCancel.TabIndex = 52;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      //
      // btnSave
      //
      this.btnSave.DialogResult = DialogResult.OK;
      this.btnSave.Enabled = false;
      this.btnSave.Location = new Point(277, 6);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new Size(75, 23);
      this.btnSave.TabIndex = 51;
      this.btnSave.Text = "OK";
      this.btnSave.UseVisualStyleBackColor = true;
      this.btnSave.Click += new EventHandler(this.btnSave_Click);
      //
      // btnInterpolate
      //
      this.btnInterpolate.Location = new Point(27, 6);
      this.btnInterpolate.Name = "btnInterpolate";
      this.btnInterpolate.Size = new Size(163, 23);
      this.btnInterpolate.TabIndex = 50;
      this.btnInterpolate.Text = "Interpolate";
      this.btnInterpolate.UseVisualStyleBackColor = true;
      this.btnInterpolate.Click += new EventHandler(this.btnInterpolate_Click);
      //
      // grpPolygons
      //
      this.grpPolygons.Controls.Add(this.lbPolygons);
      this.grpPolygons.Controls.Add(this.pnlPolygonButtons);
      this.grpPolygons.Dock = DockStyle.Top;
      this.grpPolygons.Enabled = false;
      this.grpPolygons.Location = new Point(0, 0);
      this.grpPolygons.Name = "grpPolygons";
      this.grpPolygons.Size = new Size(472, 123);
      this.grpPolygons.TabIndex = 40;
      this.grpPolygons.TabStop = false;
      this.grpPolygons.Text = "Bounding Polygons";
      //
      // lbPolygons
      //
      this.lbPolygons.Dock = DockStyle.Fill;
      this.lbPolygons.FormattingEnabled = true;
      this.lbPolygons.Location = new Point(3, 16);
      this.lbPolygons.Name = "lbPolygons";
      this.lbPolygons.Size = new Size(466, 75);
      this.lbPolygons.TabIndex = 6;
      //
      // pnlPolygonButtons
      //
      this.pnlPolygonButtons.Controls.Add(this.btnDeletePolygon);
      this.pnlPolygonButtons.Controls.Add(this.btnAddPolygon);
      this.pnlPolygonButtons.Dock = DockStyle.Bottom;
      this.pnlPolygonButtons.Location = new Point(3, 91);
      this.pnlPolygonButtons.Name = "pnlPolygonButtons";
      this.pnlPolygonButtons.Size = new Size(466, 29);
      this.pnlPolygonButtons.TabIndex = 7;
      //
      // btnDeletePolygon
      //
      this.btnDeletePolygon.Location = new Point(112, 3);
      this.btnDeletePolygon.Name = "btnDeletePolygon";
      this.btnDeletePolygon.Size = new Size(75, 23);
      this.btnDeletePolygon.TabIndex = 8;
      this.btnDeletePolygon.Text = "Delete";
      this.btnDeletePolygon.UseVisualStyleBackColor = true;
      this.btnDeletePolygon.Click += new EventHandler(this.btnDeletePolygon_Click);
      //
      // btnAddPolygon
      //
      this.btnAddPolygon.Location = new Point(24, 3);
      this.btnAddPolygon.Name = "btnAddPolygon";
      this.btnAddPolygon.Size = new Size(75, 23);
      this.btnAddPolygon.TabIndex = 7;
      this.btnAddPolygon.Text = "Add";
      this.btnAddPolygon.UseVisualStyleBackColor = true;
      this.btnAddPolygon.Click += new EventHandler(this.btnAddPolygon_Click);
      //
      // pnlTop
      //
      this.pnlTop.Controls.Add(this.grpCells);
      this.pnlTop.Controls.Add(this.grpOperation);
      this.pnlTop.Controls.Add(this.grpMethod);
      this.pnlTop.Dock = DockStyle.Top;
      this.pnlTop.Location = new Point(0, 0);
      this.pnlTop.Margin = new Padding(2, 2, 2, 2);
      this.pnlTop.Name = "pnlTop";
      this.pnlTop.Size = new Size(472, 170);
      this.pnlTop.TabIndex = 32;
      //
      // pnlPolygons
      //
      this.pnlPolygons.Controls.Add(this.grpPolygons);
      this.pnlPolygons.Dock = DockStyle.Top;
      this.pnlPolygons.Location = new Point(0, 170);
      this.pnlPolygons.Margin = new Padding(2, 2, 2, 2);
      this.pnlPolygons.Name = "pnlPolygons";
      this.pnlPolygons.Size = new Size(472, 123);
      this.pnlPolygons.TabIndex = 40;
      //
      // pnlButtons
      //
      this.pnlButtons.Controls.Add(this.btnInterpolate);
      this.pnlButtons.Controls.Add(this.btnSave);
      this.pnlButtons.Controls.Add(this.btnCancel);
      this.pnlButtons.Dock = DockStyle.Bottom;
      this.pnlButtons.Location = new Point(0, 473);
      this.pnlButtons.Margin = new Padding(2, 2, 2, 2);
      this.pnlButtons.Name = "pnlButtons";
      this.pnlButtons.Size = new Size(472, 35);
      this.pnlButtons.TabIndex = 53;
      //
      // progressBar
      //
      this.progressBar.Dock = DockStyle.Fill;
      this.progressBar.Location = new Point(3, 16);
      this.progressBar.Name = "progressBar";
      this.progressBar.Size = new Size(466, 18);
      this.progressBar.TabIndex = 0;
      //
      // grpProgress
      //
      this.grpProgress.Controls.Add(this.progressBar);
      this.grpProgress.Dock = DockStyle.Bottom;
      this.grpProgress.Location = new Point(0, 436);
      this.grpProgress.Name = "grpProgress";
      this.grpProgress.Size = new Size(472, 37);
      this.grpProgress.TabIndex = 42;
      this.grpProgress.TabStop = false;
      this.grpProgress.Text = "Progress";
      //
      // grpReference
      //
      this.grpReference.Controls.Add(this.lbReference);
      this.grpReference.Controls.Add(this.pnlReferenceButtons);
      this.grpReference.Dock = DockStyle.Fill;
      this.grpReference.Location = new Point(0, 293);
      this.grpReference.Name = "grpReference";
      this.grpReference.Size = new Size(472, 143);
      this.grpReference.TabIndex = 41;
      this.grpReference.TabStop = false;
      this.grpReference.Text = "Reference Overlays";
      //
      // lbReference
      //
      this.lbReference.Dock = DockStyle.Fill;
      this.lbReference.FormattingEnabled = true;
      this.lbReference.Location = new Point(3, 16);
      this.lbReference.Name = "lbReference";
      this.lbReference.Size = new Size(466, 95);
      this.lbReference.TabIndex = 8;
      //
      // pnlReferenceButtons
      //
      this.pnlReferenceButtons.Controls.Add(this.btnDeleteReference);
      this.pnlReferenceButtons.Controls.Add(this.btnAddReference);
      this.pnlReferenceButtons.Dock = DockStyle.Bottom;
      this.pnlReferenceButtons.Location = new Point(3, 111);
      this.pnlReferenceButtons.Name = "pnlReferenceButtons";
      this.pnlReferenceButtons.Size = new Size(466, 29);
      this.pnlReferenceButtons.TabIndex = 9;
      //
      // btnDeleteReference
      //
      this.btnDeleteReference.Location = new Point(112, 3);
      this.btnDeleteReference.Name = "btnDeleteReference";
      this.btnDeleteReference.Size = new Size(75, 23);
      this.btnDeleteReference.TabIndex = 10;
      this.btnDeleteReference.Text = "Delete";
      this.btnDeleteReference.UseVisualStyleBackColor = true;
      this.btnDeleteReference.Click += new EventHandler(this.btnDeleteReference_Click);
      //
      // btnAddReference
      //
      this.btnAddReference.Location = new Point(24, 3);
      this.btnAddReference.Name = "btnAddReference";
      this.btnAddReference.Size = new Size(75, 23);
      this.btnAddReference.TabIndex = 9;
      this.btnAddReference.Text = "Add";
      this.btnAddReference.UseVisualStyleBackColor = true;
      this.btnAddReference.Click += new EventHandler(this.btnAddReference_Click);
      //
      // frmInterpWave
      //
      this.AcceptButton = this.btnInterpolate;
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(472, 508);
      this.Controls.Add(this.grpReference);
      this.Controls.Add(this.grpProgress);
      this.Controls.Add(this.pnlButtons);
      this.Controls.Add(this.pnlPolygons);
      this.Controls.Add(this.pnlTop);
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmInterpWave";
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "Wave Parameter Interpolation";
      this.grpMethod.ResumeLayout(false);
      this.grpMethod.PerformLayout();
      this.grpOperation.ResumeLayout(false);
      this.grpOperation.PerformLayout();
      this.grpCells.ResumeLayout(false);
      this.grpCells.PerformLayout();
      this.grpPolygons.ResumeLayout(false);
      this.pnlPolygonButtons.ResumeLayout(false);
      this.pnlTop.ResumeLayout(false);
      this.pnlPolygons.ResumeLayout(false);
      this.pnlButtons.ResumeLayout(false);
      this.grpProgress.ResumeLayout(false);
      this.grpReference.ResumeLayout(false);
      this.pnlReferenceButtons.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
