using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace EVRALIX.EE
{
  public partial class frmFieldInterp : Form
  {
    protected System.Windows.Forms.Form m_parent;
    protected EFDC.Model m_model;
    protected EFDC.Fields.EfdcField m_field;
    protected EFDC.Fields.FieldDataType m_type;
    /// <summary>
    /// This is the number of minutes per day, used to convert between day times and the minute
    /// step.
    /// </summary>
    private double m_timeScale = 1440d; // convert days to minutes

    protected BindingList<EFDC.Fields.DataSeries> m_series = new BindingList<EFDC.Fields.DataSeries>();

    /// <summary>
    /// BeginTime and EndTime are in days, so the difference is scaled to minutes to match TimeStep.
    /// </summary>
    public double Duration { get { return (this.EndTime - this.BeginTime) * this.m_timeScale; } } // convert days to minutes
    /// <summary>
    /// NumSteps, NumLayers and NumInterp read and write straight through to the field. Setting them
    /// changes the field passed in.
    /// </summary>
    private int NumSteps { get { return m_field.NT; } set { m_field.NT = value; } }
    private int NumLayers { get { return m_field.NC; } set { m_field.NC = value; } }
    private int NumInterp { get { return m_field.NK; } set { m_field.NK = value; } }
    /// <summary>
    /// The caller's field object is edited in place, so the caller sees the results without copying
    /// them back.
    /// </summary>
    public EFDC.Fields.EfdcField Field { get { return m_field; } set { m_field = value; } }// shallow copy, CAUTION this is a refrence type

    private double BeginTime;
    private double EndTime;

    private double TimeStep;


    public frmFieldInterp(Form parent, EFDC.Model model, EFDC.Fields.EfdcField field, EFDC.Fields.FieldDataType type)
    {
      InitializeComponent();
      this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);

    m_parent = parent;
      m_model = model;
      m_field = field;
      m_type = type;

      dgvata.AutoGenerateColumns = false;
      createDataSeries();
      dgvata.DataSource = m_series;

      setWaveTimes();
      initFormValues();
    }

    private void setWaveTimes()
    {
      if(m_field.Times != null && m_field.Times.Length > 0)
      {
        this.BeginTime = m_field.Times[0];
        this.EndTime = m_field.Times[m_field.Times.Length - 1];
        // With existing times, the step in minutes is the span divided by the gaps. For example, 2
        // days over 5 steps gives 2880/4 = 720.
        if(NumSteps > 1) TimeStep = Duration / (NumSteps - 1);
        if(!(TimeStep > 0)) TimeStep = 1440.0;
      }
      else
      {
        this.BeginTime = this.m_model.Timing.TBEGIN;
        this.EndTime = this.m_model.Timing.TEND;
        // This is a one-day step expressed in minutes.
        this.TimeStep = 1440.0;
      }

      // update step and time count
      this.NumSteps = (int)(Duration / TimeStep) + 1;
      this.NumLayers = 1;
      this.NumInterp = 1;
    }

    private void initFormValues()
    {
      txt_BeginTime.Text = this.BeginTime.ToString();
      txt_EndTime.Text = this.EndTime.ToString();
      txt_TimeStep.Text = string.Format("{0:F3}", TimeStep);
      txt_NumStep.Text = NumSteps.ToString();

      btnintp.Enabled = (m_series != null && m_series.Count > 0);
    }

    private void readFormValues()
    {
      try
      {
        double.TryParse(txt_BeginTime.Text, out this.BeginTime);
        double.TryParse(txt_EndTime.Text, out this.EndTime);
        double.TryParse(txt_TimeStep.Text, out TimeStep);

        if(TimeStep > 0 && Duration > 0)
        {
          m_field.Times = new double[NumSteps];
          m_field.Data = new EFDC.Fields.FieldData[NumSteps];
        }
      }
      catch(Exception ex)
      {
        Console.WriteLine(ex);
        throw;
      }
    }

    private void readField2DScalar()
    {
      // The grid rows are flattened into five strings each, in column order: name, X, Y, layers
      // and file name. Readers of listrow must use the same order and stride.
      m_field.listrow.Clear();
      foreach(DataGridViewRow row in dgvata.Rows)
      { 
        m_field.listrow.Add(row.Cells[0].Value.ToString());
        m_field.listrow.Add(row.Cells[1].Value.ToString());
        m_field.listrow.Add(row.Cells[2].Value.ToString());
        m_field.listrow.Add(row.Cells[3].Value.ToString());
        m_field.listrow.Add(row.Cells[4].Value.ToString());
      }
    }

    private void createDataSeries()
    {
      // If no rows were stored before, the list stays empty and the grid starts with no series.
      if(m_field.listrow.Count == 0)
        return;
      m_series = EFDC.Fields.DataSeries.ReadFromString(m_model, this.m_type, m_field.listrow);

    }


    private void btnOk_Click(object sender, EventArgs e)
    {
      try
      {
        this.Cursor = Cursors.WaitCursor;
        btnintp.Visible = false;

        // do the interpolation
        System.Diagnostics.Stopwatch sw1 = new System.Diagnostics.Stopwatch();
        sw1.Reset();
        progressBar1.Visible = true;
        // The form's times are re-read here, because the text boxes may have changed since the
        // step count was last computed.
        readFormValues();

        // If the step or the span is not positive, the field is left untouched, but the rows are
        // still saved and the dialog closes with OK.
        if (TimeStep > 0 && Duration > 0)
        {
          sw1.Start();
          // This commits any cell still being edited, so its value is in m_series before
          // interpolating.
          dgvata.EndEdit();
          Interpolate(m_model.Grid, progressBar1);
          sw1.Stop();
          MessageBox.Show(string.Format("Interpolated {0} steps in {1}.", NumSteps, sw1.Elapsed), EE_Config.ApplicationName());

          //After field interpolation, we need change current file type to grid file because current field is a memory field in RAM not a real file like grid file
          Field.CurrentFileType = EFDC.Fields.FieldFileType.Ascii;
        }

        // The rows are stored after interpolation so that reopening the dialog rebuilds the same
        // series.
        readField2DScalar();
        progressBar1.Visible = false;
        btnintp.Visible = true;
        this.Cursor = Cursors.Default;
        this.DialogResult = DialogResult.OK;
        this.Close();
        this.Dispose();
      }
      catch(Exception ex)
      {
        progressBar1.Visible = false;
        btnintp.Visible = true;
        this.Cursor = Cursors.Default;
    
        MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Generate a normalized inverse distance weighted power.
    /// Input weights are re-normalized to sum to one after scaling by power.
    /// </summary>
    /// <param name="power">Power to scale the weights</param>
    /// <returns>Array of weights for each grid cell. If a grid cell is closer to one of the input data then that data has the higher weight</returns>
    private float[][] Weighting(float power = 3)
    {
      int dataCount = m_series.Count;
      int cellCount = m_model.Grid.LC;

      // generate the normalized inverse distance weightings
      float[][] W = new float[cellCount][];
      for(int L = 0; L < cellCount; L++)
      {
        EFDC.Cell cell = m_model.Grid.Cells[L];
        W[L] = new float[dataCount];
        for(int ii = 0; ii < dataCount; ii++)
        {
          double dx = cell.Xc - m_series[ii].X;
          double dy = cell.Yc - m_series[ii].Y;
          double dist = Math.Sqrt(dx * dx + dy * dy);
          W[L][ii] = (float)Math.Pow(1.0 / dist, power);
        }
      }

      return W;
    }

    /// <summary>
    /// Interpolate the data series onto the grid cells by normalized inverse distance weighting.
    /// Input weights are re-normalized to sum to one after scaling by power.
    /// </summary>
    /// <param name="Grid"></param>
    /// <param name="progressBar1"></param>
    /// <param name="quads">Number of foreground quadrants. divisions = 360/quadrants</param>
    /// <param name="neighbors">Number of neighbors to foreground points per quadrant</param>
    /// <param name="power">Power to scale the inverse distance weights</param>
    /// <returns>Number of neighbor weights in use</returns>
    private int Interpolate(EFDC.Grid grid, ProgressBar progressBar1, int quads = 8, int neighbors = 3, double power = 3)
    {
      // do the interpolation
      double eps = 0.00000001;
      double rMax = 1.0 / eps;
      // Sector width in radians is 2π/quads, so the default of 8 sectors gives π/4, or 45°, each.
      double divRad = Math.PI / (0.5 * quads);

      int dataCount = m_series.Count;
      int cellCount = grid.LC;

      // set aside room for the neighbors
      // the radii for each of the neighbors and the corresponding index of that neighbor
      double[,,] r = new double[cellCount, quads, neighbors];
      int[,,] n = new int[cellCount, quads, neighbors];
      for(int L = 0; L < cellCount; L++)
      {
        for(int q = 0; q < quads; q++)
        {
          for(int nn = 0; nn < neighbors; nn++)
          {
            r[L, q, nn] = rMax; // large radius can be perturbed by power in next section
            n[L, q, nn] = -1; // -1 is sentinel for unused. All neighbors not used at edges
          }
        }
      }

      Console.WriteLine("Finding closest neighbors for each grid point.");
      for(int ii = 0; ii < dataCount; ii++)
      {
        // go through each column. Each thread works on a different cell and writes to a different
        // set of cell-based memory in the r and n arrays, while the inputs are only read.
        Parallel.For(0, cellCount, (L) =>
        {
          // vector form distance between the cell and interpolated data
          double dx = m_series[ii].X - grid.Cells[L].Xc;
          double dy = m_series[ii].Y - grid.Cells[L].Yc;
          // the distance is just the magnitude
          double rmag = Math.Sqrt(dx * dx + dy * dy);

          // make sure this point is close enough to be considered and we are < rmag
          if(rmag < rMax)
          {
            // get the absolute angle <0 to 360)
            double angle = Math.Atan2(dy, dx);
            // which quadrant is this neighbor in? The use of floor asures we are always in the correct one
            int q = (int)Math.Floor(angle / divRad);
            // Atan2 returns angles in (-π, π], so negative angles are shifted into sectors quads/2
            // to quads-1. For example, an angle of -π/8 gives floor(-0.5) = -1, and adding 8 makes
            // it sector 7.
            if(angle < 0)
              q += quads;

            // only the k nearest neighbors in each quadrant
            if(neighbors < 2)
            {
              if(rmag < r[L, q, 0])
              {
                r[L, q, 0] = rmag;
                n[L, q, 0] = ii;
              }
            }
            else
            {
              // go through the neighbor list from nearest on...
              for(int nn = 0; nn < neighbors; nn++)
              {
                if(rmag < r[L, q, nn])
                {
                  // push down all the neighbors
                  for(int mm = neighbors - 2; mm >= nn; mm--)
                  {
                    r[L, q, mm + 1] = r[L, q, mm];
                    n[L, q, mm + 1] = n[L, q, mm];
                  }
                  // save the new nearest neighbor
                  r[L, q, nn] = (float)rmag;
                  n[L, q, nn] = ii;

                  break;
                }
              }
            }
          }
        });
      }

      Console.WriteLine("Raising weights to " + power + ".");
      // perturb and normalize the radii. note: sum of reciprocals normalized to 1
      // note: the normalized reciprocals of distances are 1/rmag * 1/sum(1/rmag)
      int weightCount = 0;
      for(int L = 0; L < cellCount; L++)
      {
        for(int q = 0; q < quads; q++)
        {
          for(int nn = 0; nn < neighbors; nn ++)
          {
            // Slots still at -1 had no point in that sector and are left out of both the weighting
            // and the count.
            if(n[L,q,nn] >= 0)
            {
              double weightStar = r[L, q, nn];
              // A cell centre that falls on a data point would give zero distance. The distance is
              // clamped to eps, so that point gets a very large finite weight (1e24 at power 3)
              // instead of dividing by zero.
              if(weightStar < eps)
                weightStar = eps;

              // calculate inverse weighted distance before normalization
              weightStar = Math.Pow(weightStar, power);

              // Don't let the weightStar go to zero or infinity.
              if(weightStar <= 0)
                weightStar = eps;
              
              // From here on r holds weights, not radii. For example, a distance of 2 at power 3
              // becomes the weight 1/8 = 0.125.
              r[L, q, nn] = 1.0 / weightStar;

              weightCount++;
            }
          }
        }
      }

      // make room for the output from the interpolation
      // the same number of data layers as the one input data series
      m_field.Times = new double[NumSteps];
      m_field.Data = new EFDC.Fields.FieldData[NumSteps];
      float[][][] data = new float[dataCount][][];

      progressBar1.Maximum = NumSteps;
      for(int tt = 0; tt < NumSteps; tt++) // recreate the step at correct time offset
      {
        progressBar1.Value = tt + 1;
        // TimeStep is in minutes and Times are in days. For example, with BeginTime 0 and a 60
        // minute step, step 3 falls at 0 + 3*60/1440 = 0.125 days.
        m_field.Times[tt] = BeginTime + tt * TimeStep / this.m_timeScale;
        // Each series is sampled at an absolute date, which is DateBase plus the step's offset in
        // days.
        DateTime time = this.m_model.Timing.DateBase.AddDays(m_field.Times[tt]);

        // get the time appropriate input data
        for(int ii = 0; ii < dataCount; ii++)
          data[ii] = m_series[ii].Interpolate(time);

        // The arrays are sized [layer][cell][interp] before the parallel pass. Each cell thread
        // then writes only its own entries.
        m_field.Data[tt].Values = new float[NumLayers][][]; 
        for(int kk = 0; kk < NumLayers; kk++)
        {
          m_field.Data[tt].Values[kk] = new float[m_model.Grid.LC][]; 
          for (int LL = 0; LL < cellCount; LL++)
          {
            m_field.Data[tt].Values[kk][LL] = new float[NumInterp]; 
          }
        }

        // divide up the output data upon cell
        Parallel.For(0, cellCount, (L) =>
        {
          for(int kk = 0; kk < NumLayers; kk++)
          {
            for(int pp = 0; pp < NumInterp; pp++)
            {

              double sumWeight = 0;
              double sumValue = 0;
              int validNeighbor = 0;

              // go through the neighbors for this point
              for(int q = 0; q < quads; q++)
              {
                for(int nn = 0; nn < neighbors; nn++)
                {
                  // get the index of the interpolated data
                  int ii = n[L, q, nn];
                  // A null entry means that series gave no value at this time, so only neighbours
                  // with data contribute. The weights are renormalised over those neighbours.
                  if(ii >= 0 && data[ii] != null) // only consider neighbors that are in use
                  {
                    sumWeight += r[L, q, nn];
                    sumValue += r[L, q, nn] * data[ii][kk][pp];

                    validNeighbor++;
                  }
                }
              }

              if(validNeighbor > 0)// got some valid points for this kk and L
              {
                // Dividing by the sum of the weights used makes them sum to one per cell. Cells
                // with no valid neighbour keep the default value 0.
                m_field.Data[tt].Values[kk][L][pp] = (float)(sumValue / sumWeight);
              }
            }
          }
        });
        
      }
      // This is the number of sector slots that hold a neighbour, summed over all cells.
      return weightCount;
    }

    private void btn_GetDataOnGridFile_Click(object sender, EventArgs e)
    {
      try
      {
        // read data from a file
        using(OpenFileDialog ofd = new OpenFileDialog())
        {
          ofd.Filter = "Text Files|*.txt|All Files|*.*";
          ofd.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder("");
          if(ofd.ShowDialog(this) == DialogResult.OK)
          {
            this.Cursor = Cursors.WaitCursor;

            m_series = EFDC.Fields.DataSeries.ReadListFromFile(m_model, m_type, ofd.FileName);
            // The source is set to null first so the grid rebinds to the new list object.
            dgvata.DataSource = null;
            dgvata.DataSource = m_series;
            bool isValid = (m_series != null && m_series.Count > 0);
            txt_numSeries.Text = m_series.Count.ToString();
            btn_AddSeries.Enabled = isValid;
            btnintp.Enabled = isValid;
            this.Cursor = Cursors.Default;
          }
        }
      }
      catch(Exception ex)
      {
        MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Save dat file for inverase distance interpolation
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btn_SaveDataGridFile_Click(object sender, EventArgs e)
    {
      dgvata.EndEdit();
      try
      {
        using (SaveFileDialog sfd = new SaveFileDialog())
        {
          sfd.Filter = "All Files|*.*";
          sfd.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder("");
          if (sfd.ShowDialog(this) == DialogResult.OK)
          {
            EVRALIX.FolderSettings.SetWorkingFolder(System.IO.Path.GetDirectoryName(sfd.FileName));
            EFDC.Fields.DataSeries.WriteListToFile(m_series, m_type, sfd.FileName);
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void dgvScalar_RowFileInput(int rowIndex)
    {
      try
      {
        using(OpenFileDialog ofd = new OpenFileDialog())
        {
          ofd.Filter = "Text Files|*.txt|All Files|*.*";
          ofd.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder(m_model.WorkPath);
          // RowIndex is -1 for a header click, and no row file is chosen then.
          if(rowIndex != -1)
          {
            ofd.FileName = (string)dgvata.Rows[rowIndex].Cells[4].Value;
            if(ofd.ShowDialog(this) == DialogResult.OK)
            {
              dgvata.Rows[rowIndex].Cells[4].Value = ofd.FileName;
            }
          }
        }
      }
      catch(Exception ex)
      {
        MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Browse for the file of a row
    /// </summary>
    /// <param name="rowIndex"></param>
    private void dgvScalar_RowFileView(int rowIndex)
    {
      try
      {
        using (OpenFileDialog ofd = new OpenFileDialog())
        {
          ofd.Filter = "Text Files|*.txt|All Files|*.*";
          ofd.FileName = (string)dgvata.Rows[rowIndex].Cells[5].Value;
          ofd.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder("");
          ofd.ShowDialog(this);
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Configuring mouse right click
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void dgvLine_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      if(e.Button == MouseButtons.Right)
      {
        int columnIndex = e.ColumnIndex;
        int rowIndex = e.RowIndex;
        // Column 4 is the file name column, so a right click there opens a file picker for that
        // row.
        if (columnIndex == 4)
        {
          dgvScalar_RowFileInput(rowIndex);
        }
      }
    }

    private void txt_NumInterp_KeyDown(object sender, KeyEventArgs e)
    {
      if(e.KeyCode == Keys.Return)
      {
        int number = 0;
        // A count that does not parse becomes 0, and every series is then removed.
        int.TryParse(txt_numSeries.Text, out number);
        // The grid is unbound while the list grows or shrinks, so it does not react to each single
        // add or remove.
        dgvata.DataSource = null;
        while(m_series.Count < number)
          m_series.Add(new EVRALIX.EFDC.Fields.DataSeries(m_model, m_type, NumLayers, NumInterp));
        while(m_series.Count > number)
          m_series.RemoveAt(m_series.Count - 1);
        dgvata.DataSource = m_series;
      }
    }

    private void dgvData_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
    {
      DataGrid.DataGridView_RowPostPaint(sender as DataGridView, e, this.Font);
  }

    private void dgvData_KeyDown(object sender, KeyEventArgs e)
    {
      DataGrid.dgvData_KeyDown(sender, e, dgvata, null);
    }

    private void dgvTimeSteps_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      // Any edit to a real row enables interpolation once at least one series exists.
      if(e.RowIndex > -1 && m_series.Count >= 1)
        btnintp.Enabled = true;
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.Dispose();
    }

    private void txt_NumFields_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Only digits, control keys and one decimal point are accepted. A minus sign cannot be
      // typed, so times and steps entered here are never negative.
      if(!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
        e.Handled = true;

      if(e.KeyChar == '.' && ((TextBox)sender).Text.IndexOf('.') > -1)
        e.Handled = true;
    }

    private void UpdateNumSteps()
    {
      string save = txt_TimeStep.Text;
      try
      {
        double timeStep = EVRALIX.Utilities.ParseDbl(txt_TimeStep.Text, 0.0, "");
        // The step count is recomputed from the current Begin and End times each time one of the
        // three time boxes changes, when the step is positive and the span is not negative.
        if(timeStep > 0 && Duration >= 0)
        {
          this.NumSteps = (int)(Duration / timeStep) + 1;
          txt_NumStep.Text = NumSteps.ToString();
        }
      }
      catch
      {
        txt_NumStep.Text = save;
      }

    }

    private void txt_BeginTime_TextChanged(object sender, EventArgs e)
    {
      if(!String.IsNullOrEmpty(txt_BeginTime.Text))
      {
        double.TryParse(txt_BeginTime.Text, out this.BeginTime);
        UpdateNumSteps();
      }
    }

    private void txt_EndTime_TextChanged(object sender, EventArgs e)
    {
      if(!String.IsNullOrEmpty(txt_EndTime.Text))
      {
        double.TryParse(txt_EndTime.Text, out this.EndTime);
        UpdateNumSteps();
      }
    }

    private void txt_TimeStep_TextChanged(object sender, EventArgs e)
    {
      if(!String.IsNullOrEmpty(txt_TimeStep.Text))
      {
        UpdateNumSteps();
      }
    }

    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
