/*
 * Edits water quality initial conditions for a model through a dialog that offers constant values,
 * a binary file or an ASCII file. SetControls copies the model's water quality, phytoplankton and
 * zooplankton modules into working copies. The method combo box then drives the grid: editable
 * per-class constants for index 0, and read-only layer-0 averages of the three-dimensional IC
 * array otherwise. Load, interpolate and bottom-minimum actions change the working IC array, which
 * is indexed by variable, cell and layer. GetControls, run by OK, writes the edited constants or
 * the working IC array back into the model's module.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;


namespace EVRALIX.EE {
  public class frmIC_WQ : Form {
    private Model m_Model;

    protected Form m_parent;

    /// <summary>
    /// Parameter descriptors; grid row i of the first 19 rows takes its name, units and number
    /// format from entry i + 9.
    /// </summary>
    protected EEParameter[] m_params;
    protected int nWCParams;
    protected int nWQVars;
    protected WaterQualityModule wq;
    protected PhytoplanktonModule phyto;
    protected ZooplanktonModule zooph;
    /// <summary>
    /// Per-variable values shown as defaults in the override-options dialog and overwritten by its
    /// results.
    /// </summary>
    private float[] Bmin0;
    /// <summary>
    /// Working initial-condition array indexed [variable][cell L][layer K]; SetControls and
    /// cmdInterp_Click set it to the same array as wq.IC, so writes through either are seen by
    /// both.
    /// </summary>
    private float[][][] ICArray;

    private System.ComponentModel.IContainer components;
    private Button cmdCancel;
    private Button cmdOK;
    private GroupBox grpMethod;
    private Label lblMethod;
    private GroupBox grpActions;
    private Button btnUpdateFile;
    private Button btnUpdateInitCond;
    private ComboBox cbMethod;
    private GroupBox grpInitCond;
    private DataGridView dgInitCond;
    private DataGridViewTextBoxColumn colName;
    private DataGridViewTextBoxColumn colValue;
    private Button btnLoadFile;
    private ToolTip toolTip;
    
    public frmIC_WQ() { 

      
      InitializeComponent();
    }

    /// <summary>
    /// The model is bound at once through SetControls, so the grid is already filled before the
    /// form is shown.
    /// </summary>
    public frmIC_WQ(Form parent, EventHandler OnRefreshEventHandler, Model model, MainMenuItems item) : this() {

      
      m_parent = parent;
      SetControls(model);
    }

    private void GetParameters() {
      nWQVars = 55;
      nWCParams = 9 + nWQVars;
      // The descriptor set depends on the model's IsWQ102 flag, passed negated; m_Model must
      // already be assigned.
      m_params = EVRALIX.EFDC.WaterQuality.GetParametersWQ(!m_Model.WQModule.IsWQ102);
    }

    /// <summary>
    /// A null model leaves the form unbound. Bmin0 is a deep copy and ICArray is the working
    /// module's own copy of IC, so option edits, interpolation and Bottom Minimum leave the model's
    /// own WQV and IC as they were until OK.
    /// </summary>
    public void SetControls(Model model) {
      if (model == null) {
        return;
      }

      m_Model = model;
      wq = new WaterQualityModule(m_Model);
      wq.GetDataFrom(m_Model.WQModule);
      zooph = new ZooplanktonModule(m_Model);
      zooph.GetDataFrom(m_Model.ZoopModule);
      phyto = new PhytoplanktonModule(m_Model);
      phyto.GetDataFrom(m_Model.PhytoModule);
      // GetParameters must run before SelectedIndex is assigned, because that assignment raises
      // SelectedIndexChanged, whose BindGrid and BindGridAVG read m_params and the module copies
      // built just above.
      GetParameters();
      cbMethod.SelectedIndex = model.WQModule.IWQICI;
      btnUpdateInitCond.Enabled = cbMethod.SelectedIndex != 0;
      btnUpdateFile.Enabled = cbMethod.SelectedIndex != 0;
      btnLoadFile.Enabled = cbMethod.SelectedIndex != 0;

      Bmin0 = DeepCopyByExpressionTrees.DeepClone(m_Model.WQModule.WQV, null);
      ICArray = wq.IC;
    }

    public void GetControls() {
      if (m_Model != null) {
        // For the file methods, the working IC array becomes the model's array, whether it was
        // loaded, interpolated or zeroed by Bottom Minimum.
        if (cbMethod.SelectedIndex != 0) {
          m_Model.WQModule.IC = wq.IC;
        }

        // From here wq is the model's own module, so the grid parse below writes straight into it
        // and the form no longer holds a separate copy.
        wq = m_Model.WQModule;
        wq.IWQICI = cbMethod.SelectedIndex;
        if (wq.IWQICI == 0) {
          // Rows 0 to 18 map to the first 19 classes; each row's value becomes the class IC and
          // the matching WQV entry, and the name, abbreviation and unit label are reset.
          for (int i = 0; i < 19; i++) {
            WaterQualityClass cls = wq.Classes[i];
            cls.Name = dgInitCond.Rows[i].Cells[0].Value.ToString();
            cls.Abbr = m_params[i + 9].Name;
            cls.UnitLabel = m_params[i + 9].Units;

            cls.IC = Utilities.ParseFlt(dgInitCond.Rows[i].Cells[1].Value.ToString(), 0f);
            wq.WQV[i] = cls.IC;
          }

          // Phytoplankton rows follow at 19 + k; the WQV copy is skipped when that slot lies past
          // the end of WQV.
          if (m_Model.PhytoModule.Classes != null) {
            for (int k = 0; k < m_Model.PhytoModule.Classes.Count; k++) {
              PhytoplanktonClass alg = m_Model.PhytoModule.Classes[k];
              alg.IC = Utilities.ParseFlt(dgInitCond.Rows[k + 19].Cells[1].Value.ToString(), 0f);
              if (k + 19 < wq.WQV.Length) {
                wq.WQV[k + 19] = alg.IC;
              }
            }
          }

          if (m_Model.ZoopModule != null) {
            // Zooplankton rows begin after the algae rows; for example, with NALGAE = 3, class 0
            // is read from row 22. Rows past the grid's RowCount are skipped.
            int startIndex = 19;
            startIndex += phyto.NALGAE;
            for (int i = 0; i < m_Model.ZoopModule.Classes.Count; i++) {
              if (i + startIndex >= dgInitCond.RowCount) continue;
              
              ZooplanktonClass cls = m_Model.ZoopModule.Classes[i];
              cls.IC = Utilities.ParseFlt(dgInitCond.Rows[i + startIndex].Cells[1].Value.ToString(), 0f);
              if (i + 19 + phyto.NALGAE < wq.WQV.Length) {
                wq.WQV[i + startIndex] = cls.IC;
              }
            }
          }
        }

        m_Model.WQModule.IC = wq.IC;
        m_Model.WQModule.WQV = wq.WQV;
      }
    }

    private void cmdOK_Click(object sender, EventArgs e) {
      GetControls();
    }

    private void cmdInterp_Click(object sender, EventArgs e) {
      var parameters = new List<string>();

      // Names are collected for NWQV + 2 parameters starting at WQ_CHC; null entries are left out,
      // so the list can be shorter than that count.
      for (int i = 0; i < m_Model.WQModule.NWQV + 2; i++) {
        Parameter param = m_Model.Parameters[Parameters.WQ_CHC + i];
        if (param != null) {
          parameters.Add(param.Name);
        }
      }

      frmInterpClass<string> interp = new frmInterpClass<string>(m_Model.Grid, ICArray,
        parameters, 0, 8);
      
      Utilities.SetControlCenter(this, interp);
      // On OK, ICArray and wq.IC both take the interpolated result, keeping them one array; on
      // cancel nothing changes.
      if (interp.ShowDialog(this) == DialogResult.OK) {
        ICArray = interp.Results;
        wq.IC = ICArray;
      }
    }

    /// <summary>
    /// Applies the chosen method directly to the model's own module and to ICArray: an options
    /// dialog, a fixed temp.ics file, or a chosen .ici file.
    /// </summary>
    private void LoadInitialCondition(object sender, EventArgs e) {
      WaterQualityModule wqModule = m_Model.WQModule;
      PhytoplanktonModule phytoModule = m_Model.PhytoModule;

      if (cbMethod.SelectedIndex == 0) // Using Options
      {

        TrackLogs.InsertCode(96001);

        // set general options - real and integer input.
        EE_General.GenOpts.Caption = "Override initial conditions";
        // Option layout: 19 class slots, one slot per algae class, one Bmin slot, then one slot
        // per zooplankton class. For example, NALGAE = 3 and NZOOP = 2 give 25 options, with Bmin
        // at index 22 and zooplankton at 23 and 24.
        EE_General.GenOpts.nOpts = 19 + phytoModule.NALGAE + m_Model.NZOOP + 1;
        EE_General.GenOpts.Prompt = new string[EE_General.GenOpts.nOpts];
        EE_General.GenOpts.Def = new string[EE_General.GenOpts.nOpts];
        EE_General.GenOpts.DefToolTips = new string[EE_General.GenOpts.nOpts];
        
        long lastOptsIndex;

        for (int i = 0; i < 19; i++) {
          EE_General.GenOpts.Prompt[i] = m_params[i + 9].NameWithUnits();
          EE_General.GenOpts.Def[i] = Bmin0[i].ToString();
        }

        int BminIndex = 19;

        for (int i = 0; i < phytoModule.NALGAE; i++) {
          // Algae prompts are filled only when the first class's ISTRWQ is positive; otherwise
          // those slots keep null prompts and defaults.
          if (wqModule.Classes[0].ISTRWQ > 0) {
            EE_General.GenOpts.Prompt[i + BminIndex] = phytoModule.Classes[i].NameWithUnits();
            EE_General.GenOpts.Def[i + BminIndex] = Bmin0[i + BminIndex].ToString();
          }
        }

        BminIndex = 19 + m_Model.NALGAE;

        EE_General.GenOpts.Prompt[BminIndex] = "Bmin";
        EE_General.GenOpts.Def[BminIndex] = wqModule.Bmin.ToString();

        // Remembered so the results loop can route the Bmin slot to wqModule.Bmin instead of
        // treating it as a variable.
        lastOptsIndex = BminIndex;

        for (int i = 0; i < m_Model.NZOOP; i++) {
          EE_General.GenOpts.Prompt[i + BminIndex + 1] = m_Model.ZoopModule.Classes[i].NameWithUnits();
          EE_General.GenOpts.Def[i + BminIndex + 1] = Bmin0[i + BminIndex].ToString();
        }

        using (frmOptionView genOptions = new frmOptionView(null)) {
          Utilities.SetControlCenter(this, genOptions);
          if (genOptions.ShowDialog(this) == DialogResult.OK) {
            int count = 19 + m_Model.NALGAE + m_Model.NZOOP + 1;

            // Each non-Bmin option is parsed into Bmin0, where float.TryParse leaves 0 when the
            // text is not a number. UpdateIC then spreads the option over every cell and layer of
            // that variable.
            for (int i = 0; i < count; i++) {
              if (i != lastOptsIndex) {
                float.TryParse(EE_General.GenOpts.Def[i], out Bmin0[i]);
                UpdateIC(i);
              }
            }

            float.TryParse(EE_General.GenOpts.Def[lastOptsIndex], out wqModule.Bmin);
          }
        }
      } else if (cbMethod.SelectedIndex == 2) {
        // This branch reads a fixed temp.ics from the model's work path into ICArray without
        // showing a dialog.
        wqModule.Read_WQWCRST(m_Model.WorkPath, "temp.ics", ICArray);
        TrackLogs.InsertCode(96003);
      } else if (cbMethod.SelectedIndex == 1) // Water quality file
      {
        try {
          OpenFileDialog ofd = new OpenFileDialog();
          ofd.Title = "Specify Initial Conditions For Water Quality";
          ofd.Filter = "ICI files (*.ici)|*.ici";
          ofd.InitialDirectory = FolderSettings.GetWorkingFolder();
          if (ofd.ShowDialog(this) == DialogResult.OK) {
            TrackLogs.InsertCode(96002);
            wqModule.Read_WQ_ICI(Path.GetDirectoryName(ofd.FileName), Path.GetFileName(ofd.FileName), ICArray);
            FolderSettings.SetWorkingFolder(Path.GetDirectoryName(ofd.FileName));
          }
        } catch (Exception ex) {
          MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }

    }

    /// <summary>
    /// Writes the option text for the given index into every cell and layer of ICArray[index]; an
    /// index past the array's first dimension writes nothing.
    /// </summary>
    private void UpdateIC(int index) {
      for (int index_L = 0; index_L < m_Model.Grid.LC; index_L++) {
        for (int index_K = 0; index_K < m_Model.Grid.KC; index_K++) {

          if (index < ICArray.GetLength(0)) {
            ICArray[index][index_L][index_K] =
              Utilities.ParseFlt(EE_General.GenOpts.Def[index], ICArray[index][index_L][index_K]);
          }
        }
      }
    }

    /// <summary>
    /// Runs only after OK. For each cell it zeroes every variable in ICArray in each layer below
    /// KL.
    /// </summary>
    private void cmdBottomMin_Click(object sender, EventArgs e) {
      if (MessageBox.Show("Apply the minimum water column depth as the default bottom layer thickness?", EE_Config.ApplicationName(), MessageBoxButtons.OKCancel) == DialogResult.OK) {
        for (int index_L = 0; index_L < m_Model.Grid.LC; index_L++) {
          for (int index_K = 0; index_K < m_Model.Grid.KC; index_K++) {
            for (int index_V = 0; index_V < m_Model.WQModule.NWQV; index_V++) {
              // Layers whose index K is below the cell's KL are cleared; layers at or above KL
              // keep their values.
              if (index_K < m_Model.Grid.Cells[index_L].KL) {
                ICArray[index_V][index_L][index_K] = 0f;
              }
            }
          }
        }
        
        MessageBox.Show("Minimum bottom layer thickness applied. Please refer to EFDC user documentation for additional details.", EE_Config.ApplicationName(), MessageBoxButtons.OK);
      }
    }

    private void frmHelp(object sender, System.ComponentModel.CancelEventArgs hlpevent) {
      CommonLib.ShowHelp(this);
    }

    /// <summary>
    /// Setting Handled stops the help request from also bubbling up to parent controls.
    /// </summary>
    private void Form_HelpRequested(object sender, HelpEventArgs ev) {
      Control source = (Control)sender;
      CommonLib.ShowHelp(this);
      ev.Handled = true;
    }

    /// <summary>
    /// Fills the editable grid from the working copies, keeping the working WQV in step with each
    /// IC shown. It adds 19 rows formatted by their parameter's Format, then algae and zooplankton
    /// rows in scientific notation. Row order must match the row indexes GetControls reads back.
    /// </summary>
    public void BindGrid() {
      dgInitCond.Rows.Clear();
      dgInitCond.Columns[1].HeaderText = "Value";
      for (int i = 0; i < 19; i++) {
        WaterQualityClass cls = wq.Classes[i];
        string name = m_params[i + 9].NameWithUnits();
        string formatString = m_params[i + 9].Format;
        dgInitCond.Rows.Add(name, cls.IC.ToString(formatString));
        wq.WQV[i] = cls.IC;
      }

      if (phyto.Classes != null) {
        for (int i = 0; i < phyto.Classes.Count; i++) {
          PhytoplanktonClass alg = phyto.Classes[i];
          string formatString = "0.00E+0";
          dgInitCond.Rows.Add(alg.ToString(), alg.IC.ToString(formatString));
          if (i + 19 < wq.WQV.Length) {
            wq.WQV[i + 19] = alg.IC;
          }
        }
      }

      if (zooph != null) {
        int startIndex = 19;
        startIndex += phyto.NALGAE;

        for (int i = 0; i < zooph.Classes.Count; i++) {
          ZooplanktonClass cls = zooph.Classes[i];
          string formatString = "0.00E+0";
          dgInitCond.Rows.Add(cls.ToString(), cls.IC.ToString(formatString));
          if (i + 19 + phyto.NALGAE < wq.WQV.Length) {
            wq.WQV[i + startIndex] = cls.IC;
          }
        }
      }

      // Editable only in this view; BindGridAVG sets the column back to read-only.
      dgInitCond.Columns[1].ReadOnly = false;
    }

    private void cbMethod_SelectedIndexChanged(object sender, EventArgs e) {
      btnUpdateInitCond.Enabled = cbMethod.SelectedIndex != 0;
      btnUpdateFile.Enabled = cbMethod.SelectedIndex != 0;
      btnLoadFile.Enabled = cbMethod.SelectedIndex != 0;
      // Constant values get the editable grid; the two file methods relabel the load button and
      // show read-only averages.
      if (cbMethod.SelectedIndex == 0) {
        BindGrid();
        return;
      }

      if (cbMethod.SelectedIndex == 1) {
        btnLoadFile.Text = "Load EFDC File";
        toolTip.SetToolTip(btnLoadFile, "Load binary file containing Kingdoms initial conditions");
        ShowAverages();
        return;
      }

      if (cbMethod.SelectedIndex == 2) {
        btnLoadFile.Text = "Load from File";
        toolTip.SetToolTip(btnLoadFile, "Load from ASCII file containing Kingdoms initial conditions");
        ShowAverages();
      }
    }

    private void ShowAverages() {
      // A module without an IC array yet gets one sized NWQV × LC × KC, so the averaging below has
      // data to work on.
      if (wq.IC == null) {
        ArrayResize.Resize3D<float>(ref wq.IC, m_Model.WQModule.NWQV, m_Model.Grid.LC, m_Model.Grid.KC);
      }

      // ICStats is cleared before averaging, and each variable's WCAverage result feeds one grid
      // row.
      wq.ICStats = null;
      float[][] AVG = new float[wq.IC.Length][];
      for (int i = 0; i < wq.IC.Length; i++) {
        AVG[i] = wq.WCAverage(wq.IC[i], -1);
      }

      BindGridAVG(AVG);
    }

    /// <summary>
    /// Shows element 0 of each variable's average array. Zooplankton rows read from AVG index 22 +
    /// NALGAE for WQ102 models and 19 + NALGAE otherwise, so with three algae classes under WQ102
    /// the first one reads AVG[25].
    /// </summary>
    public void BindGridAVG(float[][] AVG) {
      dgInitCond.Rows.Clear();
      int startIndex = 0;
      dgInitCond.Columns[1].HeaderText = "Value";
      for (int i = 0; i < 19; i++) {
        WaterQualityClass cls = wq.Classes[i];
        string name = m_params[i + 9].NameWithUnits();
        string formatString = m_params[i + 9].Format;
        dgInitCond.Rows.Add(name, AVG[i][0].ToString(formatString));
      }

      if (phyto.Classes != null) {
        startIndex = 19;
        for (int i = 0; i < phyto.Classes.Count; i++) {
          PhytoplanktonClass alg = phyto.Classes[i];
          string formatString = "0.00E+0";
          dgInitCond.Rows.Add(alg.ToString(), AVG[i + startIndex][0].ToString(formatString));
        }
      }

      if (zooph != null) {
        startIndex = wq.IsWQ102 ? 22 : 19;
        startIndex += phyto.NALGAE;

        for (int i = 0; i < zooph.Classes.Count; i++) {
          ZooplanktonClass cls = zooph.Classes[i];
          string formatString = "0.00E+0";
          dgInitCond.Rows.Add(cls.ToString(), AVG[i + startIndex][0].ToString(formatString));
        }
      }

      dgInitCond.Columns[1].ReadOnly = true;
    }

    /// <summary>
    /// The binary method reads the .ici file through the model's module, and the ASCII method reads
    /// an .ics file through the working module. Both fill wq.IC in place, and the grid is refreshed
    /// with averages even when the dialog is cancelled.
    /// </summary>
    private void btnLoadFile_Click(object sender, EventArgs e) {
      if (cbMethod.SelectedIndex == 1) {
        try {
          using (OpenFileDialog openFileDialog = new OpenFileDialog()) {
            openFileDialog.Title = "Specify Initial Conditions For Water Quality";
            openFileDialog.Filter = "ICI files (*.ici)|*.ici";
            openFileDialog.InitialDirectory = FolderSettings.ModelFolder;
            if (openFileDialog.ShowDialog(this) == DialogResult.OK) {
              m_Model.WQModule.Read_WQ_ICI(Path.GetDirectoryName(openFileDialog.FileName), Path.GetFileName(openFileDialog.FileName), wq.IC);
              FolderSettings.SetWorkingFolder(Path.GetDirectoryName(openFileDialog.FileName));
            }
          }

          ShowAverages();
          return;
        } catch (Exception ex) {
          MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return;
        }
      }

      if (cbMethod.SelectedIndex == 2) {
        try {
          OpenFileDialog openFileDialog2 = new OpenFileDialog();
          openFileDialog2.Title = "Specify Initial Conditions For Water Quality";
          openFileDialog2.Filter = "ICI files (*.ics)|*.ics";
          openFileDialog2.InitialDirectory = FolderSettings.ModelFolder;
          if (openFileDialog2.ShowDialog(this) == DialogResult.OK) {
            string directoryName = Path.GetDirectoryName(openFileDialog2.FileName);
            string fileName = Path.GetFileName(openFileDialog2.FileName);
            wq.Read_WQWCRST(directoryName, fileName, wq.IC);
            FolderSettings.SetWorkingFolder(Path.GetDirectoryName(openFileDialog2.FileName));
          }

          ShowAverages();
          return;
        } catch (Exception ex2) {
          MessageBox.Show(ex2.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
          return;
        }
      }

    }

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// The combo item order fixes the method indexes used throughout: 0 constants, 1 binary, 2
    /// ASCII. OK and Cancel close the form through their DialogResult, and OK runs GetControls
    /// first.
    /// </summary>
    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIC_WQ));
      cmdCancel = new Button();
      cmdOK = new Button();
      grpMethod = new GroupBox();
      lblMethod = new Label();
      grpActions = new GroupBox();
      btnUpdateFile = new Button();
      btnUpdateInitCond = new Button();
      cbMethod = new ComboBox();
      grpInitCond = new GroupBox();
      dgInitCond = new DataGridView();
      colName = new DataGridViewTextBoxColumn();
      colValue = new DataGridViewTextBoxColumn();
      btnLoadFile = new Button();
      toolTip = new ToolTip(components);
      grpMethod.SuspendLayout();
      grpActions.SuspendLayout();
      grpInitCond.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)dgInitCond).BeginInit();
      SuspendLayout();
      //
      // cmdCancel
      //
      cmdCancel.DialogResult = DialogResult.Cancel;
      cmdCancel.Location = new Point(526, 390);
      cmdCancel.Name = "cmdCancel";
      cmdCancel.Size = new Size(75, 23);
      cmdCancel.TabIndex = 37;
      cmdCancel.Text = "Cancel";
      cmdCancel.UseVisualStyleBackColor = true;
      //
      // cmdOK
      //
      cmdOK.DialogResult = DialogResult.OK;
      cmdOK.Location = new Point(428, 390);
      cmdOK.Name = "cmdOK";
      cmdOK.Size = new Size(75, 23);
      cmdOK.TabIndex = 6;
      cmdOK.Text = "OK";
      cmdOK.UseVisualStyleBackColor = true;
      cmdOK.Click += new EventHandler(cmdOK_Click);
      //
      // grpMethod
      //
      grpMethod.Controls.Add(lblMethod);
      grpMethod.Controls.Add(grpActions);
      grpMethod.Controls.Add(cbMethod);
      grpMethod.Location = new Point(11, 12);
      grpMethod.Name = "grpMethod";
      grpMethod.Size = new Size(614, 117);
      grpMethod.TabIndex = 1;
      grpMethod.TabStop = false;
      grpMethod.Text = "Initial Conditions Method";
      //
      // lblMethod
      //
      lblMethod.Location = new Point(7, 26);
      lblMethod.Name = "lblMethod";
      lblMethod.Size = new Size(93, 20);
      lblMethod.TabIndex = 1;
      lblMethod.Text = "Method:";
      lblMethod.TextAlign = ContentAlignment.MiddleRight;
      //
      // grpActions
      //
      grpActions.Controls.Add(btnLoadFile);
      grpActions.Controls.Add(btnUpdateFile);
      grpActions.Controls.Add(btnUpdateInitCond);
      grpActions.Location = new Point(348, 19);
      grpActions.Name = "grpActions";
      grpActions.Size = new Size(260, 85);
      grpActions.TabIndex = 4;
      grpActions.TabStop = false;
      grpActions.Text = "Options";
      //
      // btnUpdateFile
      //
      btnUpdateFile.Location = new Point(18, 19);
      btnUpdateFile.Name = "btnUpdateFile";
      btnUpdateFile.Size = new Size(103, 23);
      btnUpdateFile.TabIndex = 3;
      btnUpdateFile.Text = "Bottom Minimum";
      btnUpdateFile.UseVisualStyleBackColor = true;
      btnUpdateFile.Click += new EventHandler(cmdBottomMin_Click);
      //
      // btnUpdateInitCond
      //
      btnUpdateInitCond.Location = new Point(139, 19);
      btnUpdateInitCond.Name = "btnUpdateInitCond";
      btnUpdateInitCond.Size = new Size(103, 23);
      btnUpdateInitCond.TabIndex = 2;
      btnUpdateInitCond.Text = "Interpolate";
      btnUpdateInitCond.UseVisualStyleBackColor = true;
      btnUpdateInitCond.Click += new EventHandler(cmdInterp_Click);
      //
      // cbMethod
      //
      cbMethod.DropDownStyle = ComboBoxStyle.DropDownList;
      cbMethod.FormattingEnabled = true;
      cbMethod.Items.AddRange(new object[] {
        "Constant Values",
        "Binary File",
        "ASCII File"});
      cbMethod.Location = new Point(106, 25);
      cbMethod.Name = "cbMethod";
      cbMethod.Size = new Size(222, 21);
      cbMethod.TabIndex = 2;
      cbMethod.SelectedIndexChanged += new EventHandler(cbMethod_SelectedIndexChanged);
      //
      // grpInitCond
      //
      grpInitCond.Controls.Add(dgInitCond);
      grpInitCond.Location = new Point(11, 135);
      grpInitCond.Name = "grpInitCond";
      grpInitCond.Size = new Size(614, 249);
      grpInitCond.TabIndex = 38;
      grpInitCond.TabStop = false;
      grpInitCond.Text = "Initial Conditions";
      //
      // dgInitCond
      //
      dgInitCond.AllowUserToAddRows = false;
      dgInitCond.AllowUserToDeleteRows = false;
      dgInitCond.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
      dgInitCond.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dgInitCond.Columns.AddRange(new DataGridViewColumn[] {
        colName,
        colValue});
      dgInitCond.Dock = DockStyle.Fill;
      dgInitCond.Location = new Point(3, 16);
      dgInitCond.Margin = new Padding(2);
      dgInitCond.Name = "dgInitCond";
      dgInitCond.RowHeadersWidth = 51;
      dgInitCond.RowTemplate.Height = 24;
      dgInitCond.Size = new Size(608, 230);
      dgInitCond.TabIndex = 38;
      //
      // colName
      //
      colName.HeaderText = "Parameter";
      colName.MinimumWidth = 6;
      colName.Name = "colName";
      colName.Width = 43;
      //
      // colValue
      //
      colValue.HeaderText = "Value";
      colValue.MinimumWidth = 6;
      colValue.Name = "colValue";
      colValue.Width = 87;
      //
      // btnLoadFile
      //
      btnLoadFile.Location = new Point(75, 48);
      btnLoadFile.Name = "btnLoadFile";
      btnLoadFile.Size = new Size(137, 23);
      btnLoadFile.TabIndex = 4;
      btnLoadFile.Text = "Load from File";
      btnLoadFile.UseVisualStyleBackColor = true;
      btnLoadFile.Click += new EventHandler(btnLoadFile_Click);
      //
      // frmIC_WQ
      //
      AcceptButton = cmdOK;
      AutoScaleDimensions = new SizeF(6f, 13f);
      AutoScaleMode = AutoScaleMode.Font;
      ClientSize = new Size(634, 425);
      Controls.Add(grpInitCond);
      Controls.Add(grpMethod);
      Controls.Add(cmdCancel);
      Controls.Add(cmdOK);
      FormBorderStyle = FormBorderStyle.FixedSingle;
      HelpButton = true;
      Icon = (Icon)resources.GetObject("$this.Icon");
      MaximizeBox = false;
      MinimizeBox = false;
      Name = "frmIC_WQ";
      Tag = "frmIC_WQ";
      Text = "Water Quality Initial Conditions";
      HelpButtonClicked += new System.ComponentModel.CancelEventHandler(frmHelp);
      HelpRequested += new HelpEventHandler(Form_HelpRequested);
      grpMethod.ResumeLayout(false);
      grpActions.ResumeLayout(false);
      grpInitCond.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)dgInitCond).EndInit();
      ResumeLayout(false);
    }
  }
}
