/*
 * A modal dialog that edits a SwanModel's settings, covering wave generation, physics flags,
 * frequency range, physical constants and convergence tolerances. The constructor builds the
 * controls and then fills them from the model. The check and selection handlers keep dependent
 * inputs enabled, visible and labelled as the flags and combo choices change. The two combos also
 * reload their coefficient boxes from the model when their selection changes. Only the OK button
 * copies control values back into the model's fields, and it does so through TryParse.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;


namespace EVRALIX.EE
{
  /// <summary>
  /// Summary description for frmSWANSettings.
  /// </summary>
  public class frmSWANSettings : System.Windows.Forms.Form
  {
    EFDC.Model _model;
    /// <summary>
    /// The one model instance that both LoadControls and SaveControls use. SaveControls passes its
    /// members as out arguments, so they must be fields rather than properties.
    /// </summary>
    SwanModel _swan;

    /// <summary>
    /// The container that owns toolTip1; Dispose releases it.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Button bCancel;
    private System.Windows.Forms.Button bOK;
    private System.Windows.Forms.GroupBox groupBox4;
    private System.Windows.Forms.RadioButton rbDimSpher;
    private System.Windows.Forms.RadioButton rbModePar;
    private System.Windows.Forms.RadioButton rbDimCart;
    private System.Windows.Forms.RadioButton rbModeStat;
    private System.Windows.Forms.TextBox tMaxFreq;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.TextBox tMinFreq;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.TextBox tNFreqBin;
    /// <summary>
    /// Shared by SetToolTips and cbFrictType_SelectedIndexChanged. Each SetToolTip call replaces
    /// the text that control had before.
    /// </summary>
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.ComboBox cbDomain;
    private System.Windows.Forms.CheckBox cbFriction;
    private System.Windows.Forms.CheckBox cbQuad;
    private System.Windows.Forms.CheckBox cbTriad;
    private System.Windows.Forms.TextBox tIrmsexp;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.TextBox tRelTol;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.TextBox tIrel;
    private System.Windows.Forms.Label label20;
    private System.Windows.Forms.TextBox tMaxIterNum;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.TextBox tConvCrit;
    private System.Windows.Forms.Label label19;
    private System.Windows.Forms.ComboBox cbGenModel;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox tCoeff1;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.GroupBox groupBox3;
    private System.Windows.Forms.TextBox tNoice;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.Label label22;
    private System.Windows.Forms.TextBox tGrav;
    private System.Windows.Forms.TextBox tMinDepth;
    private System.Windows.Forms.Label label23;
    private System.Windows.Forms.TextBox tRHO;
    private System.Windows.Forms.Label label25;
    private System.Windows.Forms.GroupBox groupBox6;
    private System.Windows.Forms.RadioButton cbCoord;
    private System.Windows.Forms.RadioButton radioButton1;
    private System.Windows.Forms.CheckBox cbAGROW;
    private System.Windows.Forms.TextBox tCoeff2;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.CheckBox cbWhitecap;
    private System.Windows.Forms.ComboBox cbWhitecapping;
    private System.Windows.Forms.TextBox tAGROW;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox tCoeff3;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.ComboBox cbFrictType;
    private System.Windows.Forms.TextBox tCoeff4;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.TextBox textBox1;
    private System.Windows.Forms.Label label24;
    private System.Windows.Forms.GroupBox groupBox5;

    /// <summary>
    /// Costructor
    /// </summary>
    /// <param name="swan"></param>
    public frmSWANSettings(EFDC.SwanModel swan)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      // The dialog edits this instance in place; nothing is copied, so changes reach the model as
      // soon as SaveControls runs.
      _swan=swan;

      // Must follow InitializeComponent, since it writes into controls that only exist after it.
      LoadControls();
    }

    /// <summary>
    /// Runs once from the constructor. The combo indexes are assigned before the text boxes are
    /// filled because their handlers also write into tCoeff1 to tCoeff4.
    /// </summary>
    void LoadControls()
    {
      this.cbDomain.Enabled = false;
      
      // The domain choice is fixed at index 2 and locked; it is not read back in SaveControls.
      cbDomain.SelectedIndex = 2;
      // Assigning SelectedIndex fires cbGenModel_CheckedChanged, which sets the coefficient
      // tooltips and their visibility. GenType must lie in 0..2, the item count, or this throws.
      cbGenModel.SelectedIndex = _swan.GenType;
      // If Mode is neither 0 nor 1, both lines store false. The designer's default check on
      // rbModeStat is then cleared, and a later save stores Mode as 1.
      rbModeStat.Checked = _swan.Mode == 0;
      rbModePar.Checked = _swan.Mode == 1;
      // The same holds for Dimention: a value outside 0..1 leaves both buttons unchecked, and a
      // save then writes 1.
      rbDimCart.Checked = _swan.Dimention == 0;
      rbDimSpher.Checked = _swan.Dimention == 1;
      // Setting Checked fires the CheckedChanged handlers only when the state changes, so they
      // are also called below and the enabled state of the related inputs follows the loaded
      // flags. cbQuad and cbTriad have no handler.
      cbAGROW.Checked = _swan.IsAGROW;
      cbQuad.Checked = _swan.IsQuadruplet;
      cbFriction.Checked = _swan.IsFriction;
      // cbCoord shares its group with radioButton1, so leaving it unchecked leaves the other one
      // selected.
      cbCoord.Checked = _swan.IsCartesian;
      cbWhitecap.Checked = _swan.IsWhitecapping;
      // WCAPType must be 0 or 1, and BotFricType below must be 0..3, matching the item counts;
      // other values throw.
      cbWhitecapping.SelectedIndex = _swan.WCAPType;
      cbTriad.Checked = _swan.IsTriad;
      cbAGROW_CheckChanged(cbAGROW, EventArgs.Empty);
      cbFriction_CheckedChanged(cbFriction, EventArgs.Empty);
      cbWhitecap_CheckChanged(cbWhitecap, EventArgs.Empty);

      // ToString and the TryParse calls in SaveControls both use the current culture, so the
      // decimal separator round-trips on the same machine.
      tAGROW.Text = _swan.AGROW.ToString();
      tNFreqBin.Text = _swan.NFreq.ToString();
      tMinFreq.Text = _swan.MinFreq.ToString();
      tMaxFreq.Text = _swan.MaxFreq.ToString();
      tRelTol.Text = _swan.RelTol.ToString();
      tIrel.Text = _swan.HsTol.ToString();
      tIrmsexp.Text = _swan.Tm01Tol.ToString();
      tConvCrit.Text = _swan.Convergence.ToString();
      tMaxIterNum.Text = _swan.MaxIterations.ToString();
      tRHO.Text = _swan.RHO.ToString();
      tGrav.Text = _swan.Grav.ToString();
      tMinDepth.Text = _swan.MinDepth.ToString();
      tNoice.Text = _swan.North.ToString();

      // The two coefficient boxes are reused; which model fields they show depends on the
      // generation model index.
      if (cbGenModel.SelectedIndex == 0)
      {
        // These repeat the values SetToolTips already wrote when GenType was assigned. For index 2
        // neither branch runs and the boxes stay hidden.
        tCoeff1.Text = _swan.cds1.ToString();
        tCoeff2.Text = _swan.delta.ToString();
      }
      else if (cbGenModel.SelectedIndex == 1)
      {
        tCoeff1.Text = _swan.cds2.ToString();
        tCoeff2.Text = _swan.stpm.ToString();
      }

      // Because the index starts at -1, assigning a value in 0..3 always changes it and fires
      // cbFrictType_SelectedIndexChanged. That handler sets the tooltip, loads tCoeff3 and shows
      // tCoeff4 only for type 3, before the branches below write tCoeff3 again.
      cbFrictType.SelectedIndex = _swan.BotFricType;
      // tCoeff4 is filled only for type 3; for other types it keeps whatever text it already had.
      if (_swan.BotFricType == 0)
        tCoeff3.Text = _swan.cfjon.ToString();
      else if (_swan.BotFricType == 1)
        tCoeff3.Text = _swan.cfw.ToString();
      else if (_swan.BotFricType == 2)
        tCoeff3.Text = _swan.kn.ToString();
      else if (_swan.BotFricType == 3)
      {
        tCoeff3.Text = _swan.ripS.ToString();
        tCoeff4.Text = _swan.diameter.ToString();
      }
    }  

    /// <summary>
    /// Called only from the OK button, so Cancel leaves the model untouched.
    /// </summary>
    void SaveControls()
    {
      // Stored for every index, including 2, which keeps no coefficients of its own.
      _swan.GenType = cbGenModel.SelectedIndex;
      // Anything other than the stationary/Cartesian button maps to 1, matching the two-state load
      // above.
      _swan.Mode = rbModeStat.Checked ? 0 : 1;
      _swan.Dimention = rbDimCart.Checked ? 0 : 1;
      _swan.IsAGROW = cbAGROW.Checked;
      _swan.IsQuadruplet = cbQuad.Checked;
      _swan.IsFriction = cbFriction.Checked;
      _swan.IsCartesian = cbCoord.Checked;
      _swan.IsWhitecapping = cbWhitecap.Checked;
      // Unlike the friction settings, this is saved even while whitecapping is unchecked, because
      // the disabled combo still has a selection.
      _swan.WCAPType = cbWhitecapping.SelectedIndex;
      _swan.IsTriad = cbTriad.Checked;

      // TryParse writes 0 into the field when the text fails to parse, so an empty or malformed
      // box silently stores zero rather than keeping the previous value.
      float.TryParse(tAGROW.Text, out _swan.AGROW);
      // The integer fields reject decimal text: "1.5" in this box fails to parse and stores 0.
      int.TryParse(tNFreqBin.Text, out _swan.NFreq);
      float.TryParse(tMinFreq.Text, out _swan.MinFreq);
      float.TryParse(tMaxFreq.Text, out _swan.MaxFreq);
      float.TryParse(tRelTol.Text, out _swan.RelTol);
      float.TryParse(tIrel.Text, out _swan.HsTol);
      float.TryParse(tIrmsexp.Text, out _swan.Tm01Tol);
      float.TryParse(tConvCrit.Text, out _swan.Convergence);
      int.TryParse(tMaxIterNum.Text, out _swan.MaxIterations);
      float.TryParse(tRHO.Text, out _swan.RHO);
      float.TryParse(tGrav.Text, out _swan.Grav);
      float.TryParse(tMinDepth.Text, out _swan.MinDepth);
      float.TryParse(tNoice.Text, out _swan.North);

      // Index 2 stores no coefficients; the boxes are hidden for it and the cds/delta/stpm fields
      // keep what they held.
      if (cbGenModel.SelectedIndex == 0)
      {
        float.TryParse(tCoeff1.Text, out _swan.cds1);
        float.TryParse(tCoeff2.Text, out _swan.delta);
      }
      else if (cbGenModel.SelectedIndex == 1)
      {
        float.TryParse(tCoeff1.Text, out _swan.cds2);
        float.TryParse(tCoeff2.Text, out _swan.stpm);
      }

      // With friction unchecked, BotFricType and the friction coefficients keep their earlier
      // values, so the stored choice survives disabling and re-enabling.
      if (cbFriction.Checked)
      {
        // Saved only under the friction flag. Type 3 is the only branch that reads tCoeff4.
        _swan.BotFricType = cbFrictType.SelectedIndex;
        if (_swan.BotFricType == 0)
          float.TryParse(tCoeff3.Text, out _swan.cfjon);
        else if (_swan.BotFricType == 1)
          float.TryParse(tCoeff3.Text, out _swan.cfw);
        else if (_swan.BotFricType == 2)
          float.TryParse(tCoeff3.Text, out _swan.kn);
        else if (_swan.BotFricType == 3)
        {
          float.TryParse(tCoeff3.Text, out _swan.ripS);
          float.TryParse(tCoeff4.Text, out _swan.diameter);
        }
      }
    }

    /// <summary>
    /// Uses the form's shared ToolTip, so each selection change replaces the earlier texts.
    /// </summary>
    void SetToolTips()
    {
      // Besides the tooltips, this reloads the coefficient boxes from the model. For example,
      // typing a new Cds1, switching to index 1 and back to 0 shows the stored cds1 again, and the
      // typed value is lost.
      ToolTip tooltip = toolTip1;
      if (cbGenModel.SelectedIndex == 0)
      {
        tooltip.SetToolTip(tCoeff1, "Cds1 - ratio between rate of propagation due to wave breaking %and fixed constant phase velocity speed: ");
        tooltip.SetToolTip(tCoeff2, "Delta - determination of ratio wave height / water depth, default 0.5");
        tCoeff1.Text = _swan.cds1.ToString();
        tCoeff2.Text = _swan.delta.ToString();
      }
      else if (cbGenModel.SelectedIndex == 1)
      {
        tooltip.SetToolTip(tCoeff1, "Cds2 - steepness coefficient: openocean: 2.36E-5, coastal: 5.05E-5, set-up: 2.23E-5");
        tooltip.SetToolTip(tCoeff2, "stpm - mean wave steepness");
        tCoeff1.Text = _swan.cds2.ToString();
        tCoeff2.Text = _swan.stpm.ToString();
      }

      // Index 2 has no coefficients, so the boxes and their labels are hidden for it.
      ShowWCAP(cbGenModel.SelectedIndex != 2);
    }
    
    /// <summary>
    /// Changes visibility only. The box text and the model fields are left unchanged.
    /// </summary>
    void ShowWCAP(bool show)
    {
      tCoeff1.Visible=show;
      tCoeff2.Visible=show;
      label6.Visible=show;
      label7.Visible=show;
    }


    //---------------------------------------------------------------------
    //---------------------------------------------------------------------

    void cbAGROW_CheckChanged(object sender, System.EventArgs e)
    {
      // Only the input's enabled state follows the flag. SaveControls still parses tAGROW whether
      // or not the box is checked.
      tAGROW.Enabled = cbAGROW.Checked;
    }

    void cbWhitecap_CheckChanged(object sender, System.EventArgs e)
    {
      // As with AGROW, disabling the combo does not stop SaveControls from storing its index.
      cbWhitecapping.Enabled = cbWhitecap.Checked;
    }


    /// <summary>
    /// The designer gives bOK a DialogResult of OK, so a modal dialog closes after this handler
    /// returns and the save has already happened.
    /// </summary>
    void bOK_Click(object sender, System.EventArgs e)
    {
      SaveControls();
    }


    /// <summary>
    /// The second box and its label start hidden and are shown only for type 3, the one option with
    /// two parameters.
    /// </summary>
    void cbFrictType_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      // The second box and its label are hidden before the switch so that types 0 to 2 never leave
      // it showing. An index outside 0..3, such as -1, only hides them.
      ToolTip tooltip = toolTip1;
      tCoeff4.Visible = false;
      label12.Visible = false;
      // Each case reloads tCoeff3 from the model, so switching type discards any unsaved text in
      // the box, as SetToolTips does for the generation coefficients.
      switch (cbFrictType.SelectedIndex)
      {

        case 0:
          tooltip.SetToolTip(tCoeff3, "Cfjon - addcoefficient,default 0.038 m**2/sec**3");
          tCoeff3.Text = _swan.cfjon.ToString();
          break;
        case 1:
          tooltip.SetToolTip(tCoeff3, "Cfwav - friction coefficient,default 0.067");
          tCoeff3.Text = _swan.cfw.ToString();
          break;
        case 2:
          tooltip.SetToolTip(tCoeff3, "Kn - effective Nikuradse roughness length,default 0.015 m");
          tCoeff3.Text = _swan.kn.ToString();
          break;
        case 3:
          tooltip.SetToolTip(tCoeff3, "Rippled - add parameter of rippled bed,default 2.68");
          tCoeff3.Text = _swan.ripS.ToString();
          tCoeff4.Text = _swan.diameter.ToString();
          tCoeff4.Visible = true;
          label12.Visible = true;
          break;
      }
    }
    
    /// <summary>
    /// The friction type and both coefficient boxes follow this flag; SaveControls also reads them
    /// only while it is checked.
    /// </summary>
    void cbFriction_CheckedChanged(object sender, System.EventArgs e)
    {
      // Only the enabled state changes here; tCoeff4's visibility is set by the friction type
      // handler. A hidden box stays hidden even when friction is checked.
      cbFrictType.Enabled = cbFriction.Checked;
      tCoeff3.Enabled = cbFriction.Checked;
      tCoeff4.Enabled = cbFriction.Checked;
    }


    void cbGenModel_CheckedChanged(object sender, System.EventArgs e)
    {
      // Wired to cbGenModel.SelectedIndexChanged in InitializeComponent, so it runs both for user
      // selections and for the assignment in LoadControls.
      SetToolTips();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // The components container holds toolTip1, so disposing it releases the tooltip along with
      // the form.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.cbTriad = new System.Windows.Forms.CheckBox();
      this.cbWhitecap = new System.Windows.Forms.CheckBox();
      this.cbAGROW = new System.Windows.Forms.CheckBox();
      this.cbFriction = new System.Windows.Forms.CheckBox();
      this.cbQuad = new System.Windows.Forms.CheckBox();
      this.cbFrictType = new System.Windows.Forms.ComboBox();
      this.cbWhitecapping = new System.Windows.Forms.ComboBox();
      this.cbGenModel = new System.Windows.Forms.ComboBox();
      this.cbDomain = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.tCoeff2 = new System.Windows.Forms.TextBox();
      this.label7 = new System.Windows.Forms.Label();
      this.tAGROW = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.tCoeff4 = new System.Windows.Forms.TextBox();
      this.label12 = new System.Windows.Forms.Label();
      this.tCoeff3 = new System.Windows.Forms.TextBox();
      this.label8 = new System.Windows.Forms.Label();
      this.tCoeff1 = new System.Windows.Forms.TextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.groupBox4 = new System.Windows.Forms.GroupBox();
      this.rbModePar = new System.Windows.Forms.RadioButton();
      this.rbModeStat = new System.Windows.Forms.RadioButton();
      this.groupBox5 = new System.Windows.Forms.GroupBox();
      this.rbDimSpher = new System.Windows.Forms.RadioButton();
      this.rbDimCart = new System.Windows.Forms.RadioButton();
      this.tMaxFreq = new System.Windows.Forms.TextBox();
      this.label13 = new System.Windows.Forms.Label();
      this.tMinFreq = new System.Windows.Forms.TextBox();
      this.label14 = new System.Windows.Forms.Label();
      this.tNFreqBin = new System.Windows.Forms.TextBox();
      this.label15 = new System.Windows.Forms.Label();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.tMaxIterNum = new System.Windows.Forms.TextBox();
      this.tIrmsexp = new System.Windows.Forms.TextBox();
      this.label16 = new System.Windows.Forms.Label();
      this.label17 = new System.Windows.Forms.Label();
      this.tRelTol = new System.Windows.Forms.TextBox();
      this.tConvCrit = new System.Windows.Forms.TextBox();
      this.label18 = new System.Windows.Forms.Label();
      this.label19 = new System.Windows.Forms.Label();
      this.tIrel = new System.Windows.Forms.TextBox();
      this.label20 = new System.Windows.Forms.Label();
      this.bCancel = new System.Windows.Forms.Button();
      this.bOK = new System.Windows.Forms.Button();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.tNoice = new System.Windows.Forms.TextBox();
      this.tGrav = new System.Windows.Forms.TextBox();
      this.tMinDepth = new System.Windows.Forms.TextBox();
      this.textBox1 = new System.Windows.Forms.TextBox();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.label21 = new System.Windows.Forms.Label();
      this.label22 = new System.Windows.Forms.Label();
      this.label23 = new System.Windows.Forms.Label();
      this.tRHO = new System.Windows.Forms.TextBox();
      this.label24 = new System.Windows.Forms.Label();
      this.label25 = new System.Windows.Forms.Label();
      this.groupBox6 = new System.Windows.Forms.GroupBox();
      this.cbCoord = new System.Windows.Forms.RadioButton();
      this.radioButton1 = new System.Windows.Forms.RadioButton();
      this.groupBox1.SuspendLayout();
      this.groupBox4.SuspendLayout();
      this.groupBox5.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.groupBox6.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.cbTriad);
      this.groupBox1.Controls.Add(this.cbWhitecap);
      this.groupBox1.Controls.Add(this.cbAGROW);
      this.groupBox1.Controls.Add(this.cbFriction);
      this.groupBox1.Controls.Add(this.cbQuad);
      this.groupBox1.Controls.Add(this.cbFrictType);
      this.groupBox1.Controls.Add(this.cbWhitecapping);
      this.groupBox1.Controls.Add(this.cbGenModel);
      this.groupBox1.Controls.Add(this.cbDomain);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.tCoeff2);
      this.groupBox1.Controls.Add(this.label7);
      this.groupBox1.Controls.Add(this.tAGROW);
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Controls.Add(this.tCoeff4);
      this.groupBox1.Controls.Add(this.label12);
      this.groupBox1.Controls.Add(this.tCoeff3);
      this.groupBox1.Controls.Add(this.label8);
      this.groupBox1.Controls.Add(this.tCoeff1);
      this.groupBox1.Controls.Add(this.label6);
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Controls.Add(this.groupBox4);
      this.groupBox1.Location = new System.Drawing.Point(12, 12);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(581, 233);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "";
      // 
      // cbTriad
      // 
      this.cbTriad.AutoSize = true;
      this.cbTriad.Location = new System.Drawing.Point(241, 18);
      this.cbTriad.Name = "cbTriad";
      this.cbTriad.Size = new System.Drawing.Size(151, 17);
      this.cbTriad.TabIndex = 11;
      this.cbTriad.Tag = "";
      this.cbTriad.Text = "";
      this.cbTriad.UseVisualStyleBackColor = true;
      // 
      // cbWhitecap
      // 
      this.cbWhitecap.AutoSize = true;
      this.cbWhitecap.Location = new System.Drawing.Point(241, 88);
      this.cbWhitecap.Name = "cbWhitecap";
      this.cbWhitecap.Size = new System.Drawing.Size(92, 17);
      this.cbWhitecap.TabIndex = 11;
      this.cbWhitecap.Tag = "";
      this.cbWhitecap.Text = "";
      this.cbWhitecap.UseVisualStyleBackColor = true;
      this.cbWhitecap.CheckedChanged += new System.EventHandler(this.cbWhitecap_CheckChanged);
      // 
      // cbAGROW
      // 
      this.cbAGROW.AutoSize = true;
      this.cbAGROW.Checked = true;
      this.cbAGROW.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbAGROW.Location = new System.Drawing.Point(241, 42);
      this.cbAGROW.Name = "cbAGROW";
      this.cbAGROW.Size = new System.Drawing.Size(88, 17);
      this.cbAGROW.TabIndex = 11;
      this.cbAGROW.Tag = "";
      this.cbAGROW.Text = "";
      this.cbAGROW.UseVisualStyleBackColor = true;
      this.cbAGROW.CheckedChanged += new System.EventHandler(this.cbAGROW_CheckChanged);
      // 
      // cbFriction
      // 
      this.cbFriction.AutoSize = true;
      this.cbFriction.Location = new System.Drawing.Point(241, 116);
      this.cbFriction.Name = "cbFriction";
      this.cbFriction.Size = new System.Drawing.Size(96, 17);
      this.cbFriction.TabIndex = 11;
      this.cbFriction.Tag = "";
      this.cbFriction.Text = "";
      this.cbFriction.UseVisualStyleBackColor = true;
      this.cbFriction.CheckedChanged += new System.EventHandler(this.cbFriction_CheckedChanged);
      // 
      // cbQuad
      // 
      this.cbQuad.AutoSize = true;
      this.cbQuad.Checked = true;
      this.cbQuad.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbQuad.Location = new System.Drawing.Point(241, 65);
      this.cbQuad.Name = "cbQuad";
      this.cbQuad.Size = new System.Drawing.Size(80, 17);
      this.cbQuad.TabIndex = 11;
      this.cbQuad.Tag = "";
      this.cbQuad.Text = "";
      this.cbQuad.UseVisualStyleBackColor = true;
      // 
      // cbFrictType
      // 
      this.cbFrictType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbFrictType.FormattingEnabled = true;
      this.cbFrictType.Items.AddRange(new object[] {
            "",
            "",
            "",
            ""});
      this.cbFrictType.Location = new System.Drawing.Point(434, 117);
      this.cbFrictType.Name = "cbFrictType";
      this.cbFrictType.Size = new System.Drawing.Size(121, 21);
      this.cbFrictType.TabIndex = 8;
      this.cbFrictType.SelectedIndexChanged += new System.EventHandler(this.cbFrictType_SelectedIndexChanged);
      // 
      // cbWhitecapping
      // 
      this.cbWhitecapping.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbWhitecapping.FormattingEnabled = true;
      this.cbWhitecapping.Items.AddRange(new object[] {
            "",
            ""});
      this.cbWhitecapping.Location = new System.Drawing.Point(434, 88);
      this.cbWhitecapping.Name = "cbWhitecapping";
      this.cbWhitecapping.Size = new System.Drawing.Size(121, 21);
      this.cbWhitecapping.TabIndex = 8;
      // 
      // cbGenModel
      // 
      this.cbGenModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbGenModel.FormattingEnabled = true;
      this.cbGenModel.Items.AddRange(new object[] {
            "",
            "",
            ""});
      this.cbGenModel.Location = new System.Drawing.Point(93, 46);
      this.cbGenModel.Name = "cbGenModel";
      this.cbGenModel.Size = new System.Drawing.Size(121, 21);
      this.cbGenModel.TabIndex = 8;
      this.cbGenModel.SelectedIndexChanged += new System.EventHandler(this.cbGenModel_CheckedChanged);
      // 
      // cbDomain
      // 
      this.cbDomain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbDomain.Enabled = false;
      this.cbDomain.FormattingEnabled = true;
      this.cbDomain.Items.AddRange(new object[] {
            "",
            "",
            ""});
      this.cbDomain.Location = new System.Drawing.Point(93, 19);
      this.cbDomain.Name = "cbDomain";
      this.cbDomain.Size = new System.Drawing.Size(121, 21);
      this.cbDomain.TabIndex = 8;
      this.toolTip1.SetToolTip(this.cbDomain, "");
      // 
      // label1
      // 
      this.label1.Location = new System.Drawing.Point(28, 43);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(62, 20);
      this.label1.TabIndex = 6;
      this.label1.Text = "";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // tCoeff2
      // 
      this.tCoeff2.Location = new System.Drawing.Point(93, 99);
      this.tCoeff2.Name = "tCoeff2";
      this.tCoeff2.Size = new System.Drawing.Size(54, 20);
      this.tCoeff2.TabIndex = 7;
      this.tCoeff2.Text = "";
      // 
      // label7
      // 
      this.label7.Location = new System.Drawing.Point(9, 98);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(81, 20);
      this.label7.TabIndex = 6;
      this.label7.Text = "";
      this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // tAGROW
      // 
      this.tAGROW.Location = new System.Drawing.Point(434, 40);
      this.tAGROW.Name = "tAGROW";
      this.tAGROW.Size = new System.Drawing.Size(54, 20);
      this.tAGROW.TabIndex = 7;
      this.tAGROW.Text = "";
      this.toolTip1.SetToolTip(this.tAGROW, "");
      // 
      // label3
      // 
      this.label3.Location = new System.Drawing.Point(337, 41);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(95, 20);
      this.label3.TabIndex = 6;
      this.label3.Text = "";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // tCoeff4
      // 
      this.tCoeff4.Location = new System.Drawing.Point(434, 170);
      this.tCoeff4.Name = "tCoeff4";
      this.tCoeff4.Size = new System.Drawing.Size(54, 20);
      this.tCoeff4.TabIndex = 7;
      this.tCoeff4.Text = "";
      this.toolTip1.SetToolTip(this.tCoeff4, "");
      // 
      // label12
      // 
      this.label12.Location = new System.Drawing.Point(328, 171);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(104, 20);
      this.label12.TabIndex = 6;
      this.label12.Text = "";
      this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // tCoeff3
      // 
      this.tCoeff3.Location = new System.Drawing.Point(434, 144);
      this.tCoeff3.Name = "tCoeff3";
      this.tCoeff3.Size = new System.Drawing.Size(54, 20);
      this.tCoeff3.TabIndex = 7;
      this.tCoeff3.Text = "";
      // 
      // label8
      // 
      this.label8.Location = new System.Drawing.Point(331, 146);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(101, 20);
      this.label8.TabIndex = 6;
      this.label8.Text = "";
      this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // tCoeff1
      // 
      this.tCoeff1.Location = new System.Drawing.Point(93, 73);
      this.tCoeff1.Name = "tCoeff1";
      this.tCoeff1.Size = new System.Drawing.Size(54, 20);
      this.tCoeff1.TabIndex = 7;
      this.tCoeff1.Text = "";
      // 
      // label6
      // 
      this.label6.Location = new System.Drawing.Point(6, 72);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(84, 20);
      this.label6.TabIndex = 6;
      this.label6.Text = "";
      this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label2
      // 
      this.label2.Location = new System.Drawing.Point(6, 18);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(84, 20);
      this.label2.TabIndex = 6;
      this.label2.Text = "";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // groupBox4
      // 
      this.groupBox4.Controls.Add(this.rbModePar);
      this.groupBox4.Controls.Add(this.rbModeStat);
      this.groupBox4.Controls.Add(this.groupBox5);
      this.groupBox4.Location = new System.Drawing.Point(9, 132);
      this.groupBox4.Name = "groupBox4";
      this.groupBox4.Size = new System.Drawing.Size(223, 95);
      this.groupBox4.TabIndex = 0;
      this.groupBox4.TabStop = false;
      this.groupBox4.Text = "";
      // 
      // rbModePar
      // 
      this.rbModePar.AutoSize = true;
      this.rbModePar.Location = new System.Drawing.Point(94, 22);
      this.rbModePar.Name = "rbModePar";
      this.rbModePar.Size = new System.Drawing.Size(92, 17);
      this.rbModePar.TabIndex = 1;
      this.rbModePar.Text = "";
      this.rbModePar.UseVisualStyleBackColor = true;
      // 
      // rbModeStat
      // 
      this.rbModeStat.AutoSize = true;
      this.rbModeStat.Checked = true;
      this.rbModeStat.Location = new System.Drawing.Point(9, 22);
      this.rbModeStat.Name = "rbModeStat";
      this.rbModeStat.Size = new System.Drawing.Size(72, 17);
      this.rbModeStat.TabIndex = 1;
      this.rbModeStat.TabStop = true;
      this.rbModeStat.Text = "";
      this.rbModeStat.UseVisualStyleBackColor = true;
      // 
      // groupBox5
      // 
      this.groupBox5.Controls.Add(this.rbDimSpher);
      this.groupBox5.Controls.Add(this.rbDimCart);
      this.groupBox5.Location = new System.Drawing.Point(12, 39);
      this.groupBox5.Name = "groupBox5";
      this.groupBox5.Size = new System.Drawing.Size(193, 47);
      this.groupBox5.TabIndex = 0;
      this.groupBox5.TabStop = false;
      this.groupBox5.Text = "";
      // 
      // rbDimSpher
      // 
      this.rbDimSpher.AutoSize = true;
      this.rbDimSpher.Location = new System.Drawing.Point(89, 21);
      this.rbDimSpher.Name = "rbDimSpher";
      this.rbDimSpher.Size = new System.Drawing.Size(73, 17);
      this.rbDimSpher.TabIndex = 1;
      this.rbDimSpher.Text = "";
      this.rbDimSpher.UseVisualStyleBackColor = true;
      // 
      // rbDimCart
      // 
      this.rbDimCart.AutoSize = true;
      this.rbDimCart.Checked = true;
      this.rbDimCart.Location = new System.Drawing.Point(9, 19);
      this.rbDimCart.Name = "rbDimCart";
      this.rbDimCart.Size = new System.Drawing.Size(73, 17);
      this.rbDimCart.TabIndex = 1;
      this.rbDimCart.TabStop = true;
      this.rbDimCart.Text = "";
      this.rbDimCart.UseVisualStyleBackColor = true;
      // 
      // tMaxFreq
      // 
      this.tMaxFreq.Location = new System.Drawing.Point(178, 65);
      this.tMaxFreq.Name = "tMaxFreq";
      this.tMaxFreq.Size = new System.Drawing.Size(54, 20);
      this.tMaxFreq.TabIndex = 7;
      this.tMaxFreq.Text = "";
      // 
      // label13
      // 
      this.label13.Location = new System.Drawing.Point(10, 61);
      this.label13.Name = "label13";
      this.label13.Size = new System.Drawing.Size(164, 20);
      this.label13.TabIndex = 6;
      this.label13.Text = "";
      this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // tMinFreq
      // 
      this.tMinFreq.Location = new System.Drawing.Point(178, 39);
      this.tMinFreq.Name = "tMinFreq";
      this.tMinFreq.Size = new System.Drawing.Size(54, 20);
      this.tMinFreq.TabIndex = 7;
      this.tMinFreq.Text = "";
      // 
      // label14
      // 
      this.label14.Location = new System.Drawing.Point(12, 35);
      this.label14.Name = "label14";
      this.label14.Size = new System.Drawing.Size(162, 20);
      this.label14.TabIndex = 6;
      this.label14.Text = "";
      this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // tNFreqBin
      // 
      this.tNFreqBin.Location = new System.Drawing.Point(178, 14);
      this.tNFreqBin.Name = "tNFreqBin";
      this.tNFreqBin.Size = new System.Drawing.Size(54, 20);
      this.tNFreqBin.TabIndex = 7;
      this.tNFreqBin.Text = "";
      this.toolTip1.SetToolTip(this.tNFreqBin, "");
      // 
      // label15
      // 
      this.label15.Location = new System.Drawing.Point(61, 10);
      this.label15.Name = "label15";
      this.label15.Size = new System.Drawing.Size(113, 20);
      this.label15.TabIndex = 6;
      this.label15.Text = "";
      this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.tMaxIterNum);
      this.groupBox2.Controls.Add(this.tIrmsexp);
      this.groupBox2.Controls.Add(this.label16);
      this.groupBox2.Controls.Add(this.label17);
      this.groupBox2.Controls.Add(this.tRelTol);
      this.groupBox2.Controls.Add(this.tConvCrit);
      this.groupBox2.Controls.Add(this.label18);
      this.groupBox2.Controls.Add(this.label19);
      this.groupBox2.Controls.Add(this.tIrel);
      this.groupBox2.Controls.Add(this.label20);
      this.groupBox2.Location = new System.Drawing.Point(12, 373);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(581, 98);
      this.groupBox2.TabIndex = 0;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "";
      // 
      // tMaxIterNum
      // 
      this.tMaxIterNum.Location = new System.Drawing.Point(399, 44);
      this.tMaxIterNum.Name = "tMaxIterNum";
      this.tMaxIterNum.Size = new System.Drawing.Size(54, 20);
      this.tMaxIterNum.TabIndex = 7;
      this.tMaxIterNum.Text = "";
      this.toolTip1.SetToolTip(this.tMaxIterNum, "");
      // 
      // tIrmsexp
      // 
      this.tIrmsexp.Location = new System.Drawing.Point(178, 73);
      this.tIrmsexp.Name = "tIrmsexp";
      this.tIrmsexp.Size = new System.Drawing.Size(54, 20);
      this.tIrmsexp.TabIndex = 7;
      this.tIrmsexp.Text = "";
      this.toolTip1.SetToolTip(this.tIrmsexp, "");
      // 
      // label16
      // 
      this.label16.Location = new System.Drawing.Point(13, 21);
      this.label16.Name = "label16";
      this.label16.Size = new System.Drawing.Size(161, 20);
      this.label16.TabIndex = 6;
      this.label16.Text = "";
      this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label17
      // 
      this.label17.Location = new System.Drawing.Point(286, 18);
      this.label17.Name = "label17";
      this.label17.Size = new System.Drawing.Size(109, 20);
      this.label17.TabIndex = 6;
      this.label17.Text = "";
      this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // tRelTol
      // 
      this.tRelTol.Location = new System.Drawing.Point(178, 22);
      this.tRelTol.Name = "tRelTol";
      this.tRelTol.Size = new System.Drawing.Size(54, 20);
      this.tRelTol.TabIndex = 7;
      this.tRelTol.Text = "";
      this.toolTip1.SetToolTip(this.tRelTol, "");
      // 
      // tConvCrit
      // 
      this.tConvCrit.Location = new System.Drawing.Point(399, 19);
      this.tConvCrit.Name = "tConvCrit";
      this.tConvCrit.Size = new System.Drawing.Size(54, 20);
      this.tConvCrit.TabIndex = 7;
      this.tConvCrit.Text = "";
      this.toolTip1.SetToolTip(this.tConvCrit, "");
      // 
      // label18
      // 
      this.label18.Location = new System.Drawing.Point(34, 46);
      this.label18.Name = "label18";
      this.label18.Size = new System.Drawing.Size(140, 20);
      this.label18.TabIndex = 6;
      this.label18.Text = "";
      this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label19
      // 
      this.label19.Location = new System.Drawing.Point(281, 43);
      this.label19.Name = "label19";
      this.label19.Size = new System.Drawing.Size(114, 20);
      this.label19.TabIndex = 6;
      this.label19.Text = "";
      this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // tIrel
      // 
      this.tIrel.Location = new System.Drawing.Point(178, 47);
      this.tIrel.Name = "tIrel";
      this.tIrel.Size = new System.Drawing.Size(54, 20);
      this.tIrel.TabIndex = 7;
      this.tIrel.Text = "";
      this.toolTip1.SetToolTip(this.tIrel, "");
      // 
      // label20
      // 
      this.label20.Location = new System.Drawing.Point(20, 72);
      this.label20.Name = "label20";
      this.label20.Size = new System.Drawing.Size(154, 20);
      this.label20.TabIndex = 6;
      this.label20.Text = "";
      this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // bCancel
      // 
      this.bCancel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.bCancel.Location = new System.Drawing.Point(507, 479);
      this.bCancel.Name = "bCancel";
      this.bCancel.Size = new System.Drawing.Size(75, 23);
      this.bCancel.TabIndex = 11;
      this.bCancel.Text = "";
      this.bCancel.UseVisualStyleBackColor = true;
      // 
      // bOK
      // 
      this.bOK.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
      this.bOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.bOK.Location = new System.Drawing.Point(388, 479);
      this.bOK.Name = "bOK";
      this.bOK.Size = new System.Drawing.Size(75, 23);
      this.bOK.TabIndex = 10;
      this.bOK.Text = "";
      this.bOK.UseVisualStyleBackColor = true;
      this.bOK.Click += new System.EventHandler(this.bOK_Click);
      // 
      // tNoice
      // 
      this.tNoice.Location = new System.Drawing.Point(414, 64);
      this.tNoice.Name = "tNoice";
      this.tNoice.Size = new System.Drawing.Size(54, 20);
      this.tNoice.TabIndex = 7;
      this.tNoice.Text = "";
      this.toolTip1.SetToolTip(this.tNoice, "");
      // 
      // tGrav
      // 
      this.tGrav.Location = new System.Drawing.Point(178, 91);
      this.tGrav.Name = "tGrav";
      this.tGrav.Size = new System.Drawing.Size(54, 20);
      this.tGrav.TabIndex = 7;
      this.tGrav.Text = "";
      this.toolTip1.SetToolTip(this.tGrav, "");
      // 
      // tMinDepth
      // 
      this.tMinDepth.Location = new System.Drawing.Point(414, 13);
      this.tMinDepth.Name = "tMinDepth";
      this.tMinDepth.Size = new System.Drawing.Size(54, 20);
      this.tMinDepth.TabIndex = 7;
      this.tMinDepth.Text = "";
      this.toolTip1.SetToolTip(this.tMinDepth, "");
      // 
      // textBox1
      // 
      this.textBox1.Location = new System.Drawing.Point(414, 90);
      this.textBox1.Name = "textBox1";
      this.textBox1.Size = new System.Drawing.Size(54, 20);
      this.textBox1.TabIndex = 7;
      this.textBox1.Text = "";
      this.toolTip1.SetToolTip(this.textBox1, "");
      // 
      // groupBox3
      // 
      this.groupBox3.Controls.Add(this.textBox1);
      this.groupBox3.Controls.Add(this.tNoice);
      this.groupBox3.Controls.Add(this.label21);
      this.groupBox3.Controls.Add(this.label22);
      this.groupBox3.Controls.Add(this.tGrav);
      this.groupBox3.Controls.Add(this.tMinDepth);
      this.groupBox3.Controls.Add(this.tMaxFreq);
      this.groupBox3.Controls.Add(this.label23);
      this.groupBox3.Controls.Add(this.label13);
      this.groupBox3.Controls.Add(this.tRHO);
      this.groupBox3.Controls.Add(this.label24);
      this.groupBox3.Controls.Add(this.tMinFreq);
      this.groupBox3.Controls.Add(this.label25);
      this.groupBox3.Controls.Add(this.label14);
      this.groupBox3.Controls.Add(this.groupBox6);
      this.groupBox3.Controls.Add(this.label15);
      this.groupBox3.Controls.Add(this.tNFreqBin);
      this.groupBox3.Location = new System.Drawing.Point(12, 251);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new System.Drawing.Size(581, 116);
      this.groupBox3.TabIndex = 0;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "";
      // 
      // label21
      // 
      this.label21.Location = new System.Drawing.Point(61, 87);
      this.label21.Name = "label21";
      this.label21.Size = new System.Drawing.Size(113, 20);
      this.label21.TabIndex = 6;
      this.label21.Text = "";
      this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label22
      // 
      this.label22.Location = new System.Drawing.Point(235, 13);
      this.label22.Name = "label22";
      this.label22.Size = new System.Drawing.Size(178, 20);
      this.label22.TabIndex = 6;
      this.label22.Text = "";
      this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label23
      // 
      this.label23.Location = new System.Drawing.Point(235, 38);
      this.label23.Name = "label23";
      this.label23.Size = new System.Drawing.Size(178, 20);
      this.label23.TabIndex = 6;
      this.label23.Text = "";
      this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // tRHO
      // 
      this.tRHO.Location = new System.Drawing.Point(414, 38);
      this.tRHO.Name = "tRHO";
      this.tRHO.Size = new System.Drawing.Size(54, 20);
      this.tRHO.TabIndex = 7;
      this.tRHO.Text = "";
      // 
      // label24
      // 
      this.label24.Location = new System.Drawing.Point(235, 90);
      this.label24.Name = "label24";
      this.label24.Size = new System.Drawing.Size(178, 20);
      this.label24.TabIndex = 6;
      this.label24.Text = "";
      this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // label25
      // 
      this.label25.Location = new System.Drawing.Point(235, 64);
      this.label25.Name = "label25";
      this.label25.Size = new System.Drawing.Size(178, 20);
      this.label25.TabIndex = 6;
      this.label25.Text = "";
      this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // groupBox6
      // 
      this.groupBox6.Controls.Add(this.cbCoord);
      this.groupBox6.Controls.Add(this.radioButton1);
      this.groupBox6.Location = new System.Drawing.Point(474, 14);
      this.groupBox6.Name = "groupBox6";
      this.groupBox6.Size = new System.Drawing.Size(101, 68);
      this.groupBox6.TabIndex = 0;
      this.groupBox6.TabStop = false;
      this.groupBox6.Text = "";
      // 
      // cbCoord
      // 
      this.cbCoord.AutoSize = true;
      this.cbCoord.Location = new System.Drawing.Point(6, 42);
      this.cbCoord.Name = "cbCoord";
      this.cbCoord.Size = new System.Drawing.Size(69, 17);
      this.cbCoord.TabIndex = 1;
      this.cbCoord.Text = "";
      this.cbCoord.UseVisualStyleBackColor = true;
      // 
      // radioButton1
      // 
      this.radioButton1.AutoSize = true;
      this.radioButton1.Checked = true;
      this.radioButton1.Location = new System.Drawing.Point(6, 19);
      this.radioButton1.Name = "radioButton1";
      this.radioButton1.Size = new System.Drawing.Size(64, 17);
      this.radioButton1.TabIndex = 1;
      this.radioButton1.TabStop = true;
      this.radioButton1.Text = "";
      this.radioButton1.UseVisualStyleBackColor = true;
      // 
      // frmSWANSettings
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(596, 514);
      this.Controls.Add(this.bCancel);
      this.Controls.Add(this.bOK);
      this.Controls.Add(this.groupBox3);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.groupBox1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "frmSWANSettings";
      this.Text = "";
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox4.ResumeLayout(false);
      this.groupBox4.PerformLayout();
      this.groupBox5.ResumeLayout(false);
      this.groupBox5.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      this.groupBox6.ResumeLayout(false);
      this.groupBox6.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion

  }
}
