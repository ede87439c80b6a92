/*
 * Shows a dialog that edits a model's vertical layering settings and can recompute per-cell layers
 * in place. SetControls copies the model's values into the controls, and GetControls (run from OK)
 * writes them back. The Run button reads the text boxes directly, stores the mode and layer count,
 * and then calls CalcLayers, which sets each cell's KL and ZScale. Redistribute passes
 * boundary-condition rework to the grid. The model is shared state: all handlers read and write
 * the object given to the constructor, so changes take effect before the dialog closes.
 */
using System;
using ee = EVRALIX.EFDC;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX;

namespace EVRALIX.EE
{
    public class frmGVC : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set only by SetControls when it is given a non-null model. GetControls, CalcLayers and
        /// every button handler use it directly, and their writes go to the model passed in.
        /// </summary>
        ee.Model _Model;

        private System.ComponentModel.IContainer components;
        private ToolTip ToolTip1;
        private GroupBox Layers;
        private RadioButton bAll;
        private RadioButton bTrue;
        private GroupBox GroupBox3;
        private Button cmdRun;
        private Button cmdRedist;
        private GroupBox groupBox4;
        private Label label2;
        private TextBox tSELVREF;
        private TextBox tBELVREF;
        private Label label3;
        private Button cmdCancel;
        private Button cmdOK;
        private CheckBox cScaleToWL;
        private Label label4;
        private TextBox tNLayers;
        private CheckBox cScaleDepth;

        /// <summary>
        /// Controls are created first because SetControls writes straight into them.
        /// </summary>
        public frmGVC(ee.Model model)
        {
            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            this.SetControls(model);
        }

        /// <summary>
        /// Can be called again to bind the dialog to another model. It only fills controls and does
        /// not change the model.
        /// </summary>
        public void SetControls(ee.Model model)
        {
            // With a null model, _Model stays unset and later handlers that read it will throw.
            if (model == null) return;

            this._Model = model;
            ee.HydrodynamicModule Hydro = this._Model.HydroModule;

            // Both are cleared first so that exactly one is checked after the branch below.
            this.bTrue.Checked = false;
            this.bAll.Checked = false;

            if (this._Model.Grid.IGRIDV == 0) this.bAll.Checked = true;
            else this.bTrue.Checked = true;

            // ISETGVC 0 means scale to water level; any other value leaves the box unchecked.
            this.cScaleToWL.Checked = Hydro.ISETGVC == 0 ? true : false;
            this.tNLayers.Text = Hydro.KSIG.ToString();
            // The sense is the reverse of ISETGVC: a nonzero ISGVCCK checks the box.
            this.cScaleDepth.Checked = Hydro.ISGVCCK == 0 ? false : true;

            this.tSELVREF.Text = Hydro.SELVREF.ToString();
            this.tBELVREF.Text = Hydro.BELVREF.ToString();

            // Called directly because assigning Checked raises no CheckedChanged when the value is
            // already the same, for example when rebinding to a model with the same IGRIDV.
            SetControlState();
        }

        /// <summary>
        /// cmdRedist is not touched, so it stays enabled in both layering modes.
        /// </summary>
        private void SetControlState()
        {
            // Every layer-calculation input is editable only when variable layering is selected.
            this.cmdRun.Enabled = this.bTrue.Checked;
            this.cScaleToWL.Enabled = this.bTrue.Checked;
            this.tNLayers.Enabled = this.bTrue.Checked;
            this.cScaleDepth.Enabled = this.bTrue.Checked;
            this.tSELVREF.Enabled = this.bTrue.Checked;
            this.tBELVREF.Enabled = this.bTrue.Checked;
            this.cmdRun.Enabled = this.bTrue.Checked;
        }

        /// <summary>
        /// Requires SetControls to have run with a non-null model. Unlike cmdRun, bad text here is
        /// not reported and falls back to the stored value.
        /// </summary>
        public void GetControls()
        {
            ee.HydrodynamicModule Hydro = this._Model.HydroModule;

            // bAll maps to IGRIDV 0 and bTrue to 1, the reverse of the order SetControls reads
            // them.
            this._Model.Grid.IGRIDV = this.bAll.Checked ? 0 : 1;
            Hydro.ISETGVC = this.cScaleToWL.Checked ? 0 : 1;
            // A failed parse keeps the stored value instead of overwriting it with zero. The same
            // holds for the two elevations below.
            Hydro.KSIG = Utilities.ParseInt(this.tNLayers.Text, Hydro.KSIG);
            Hydro.ISGVCCK = this.cScaleDepth.Checked ? 1 : 0;
            Hydro.SELVREF = Utilities.ParseDbl(this.tSELVREF.Text, Hydro.SELVREF);
            Hydro.BELVREF = Utilities.ParseDbl(this.tBELVREF.Text, Hydro.BELVREF);
        }

        /// <summary>
        /// When the form is shown modally, the button's DialogResult closes it after this handler
        /// returns.
        /// </summary>
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            // Only OK copies the controls back to the model. Cancel leaves these settings alone,
            // but a layer run already applied to the cells stays.
            this.GetControls();
        }

        /// <summary>
        /// MaxELV and MinELV come from the two reference-elevation boxes. Mode and layer count are
        /// read from the model, not the dialog. The refs return the smallest and largest KL seen
        /// across the cells.
        /// </summary>
        private void CalcLayers(double MaxELV, double MinELV, ref int minLayers, ref int maxLayers)
        {
            double diff;
            int lays;
            // Counts cells whose iGVC is neither 1 nor 2.
            int flat = 0;
            ee.HydrodynamicModule Hydro = this._Model.HydroModule;
            ee.Grid Grd = this._Model.Grid;

            // ISETGVC 1 corresponds to cScaleToWL being unchecked.
            if (Hydro.ISETGVC == 1)
            {
                diff = MaxELV - MinELV;

                // Guards the division on line 125. The min/max refs keep their caller values on
                // this early return.
                if (diff < 0.01)
                {
                    MessageBox.Show("Model is flat", EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Sentinels so the first cell sets both bounds; if Grid.Cells is empty, the caller
                // reports 1000:-1.
                minLayers = 1000;
                maxLayers = -1;

                foreach (ee.Cell c in Grd.Cells)
                {
                    if (c.iGVC == 2) //All layers
                    {
                        // Uniform cells keep KSIG layers; with KC 20 and KSIG 5 this gives KL 16
                        // and ZScale 4.
                        c.KL = Grd.KC - Hydro.KSIG + 1;
                        // Float division keeps fractions: KC 20 with KSIG 3 gives KL 18 and ZScale
                        // about 6.67.
                        c.ZScale = (Grd.KC / (float)Hydro.KSIG);
                    }
                    else if (c.iGVC == 1) //Cell can vary
                    {
                        // Layer count is this cell's share of KC, in proportion to its depth below
                        // SELVREF over the reference range, rounded half up. Example: with SELVREF
                        // 10, BELVREF 0, KC 20 and BELV 4, (10-4)/10*20 = 12, and 12.5 truncates
                        // to 12 layers, so KL = 9.
                        lays = (int)(((MaxELV - c.BELV) / diff * Grd.KC) + 0.5);
                        // Clamps cells above MaxELV and below MinELV. BELV 12 with SELVREF 10 and
                        // BELVREF 0 gives -3.5, which casts to -3 and is raised to 1. BELV -5
                        // gives 30.5, which casts to 30 and is lowered to KC 20.
                        lays = Math.Max(1, Math.Min(Grd.KC, lays));
                        // Active layers run from KL to KC, so KL = KC - lays + 1 keeps exactly
                        // lays layers. lays is kept within 1..KC, so KL stays within 1..KC.
                        c.KL = Grd.KC - lays + 1;
                        // lays is at least 1, so ZScale stays finite and positive.
                        c.ZScale = (Grd.KC / (float)lays);
                    }
                    else
                    {
                        // Cells with other iGVC values keep their previous KL, which still feeds
                        // the min/max below.
                        flat += 1;
                    }

                    minLayers = Math.Min(minLayers, c.KL);
                    maxLayers = Math.Max(maxLayers, c.KL);
                }
            }
            else
            {
                // Scaling to water level: every cell is forced to uniform layering over all KC
                // layers, and min/max are not updated, so the report shows 0:0.
                foreach (ee.Cell c in Grd.Cells)
                {
                    c.iGVC = 2;
                    c.KL = 1;
                    c.ZScale = 1F;
                }
            }


            // flat stays 0 after the water-level branch and after the flat-model return, so this
            // message appears only after a variable-layer pass.
            if (flat > 0)
            {
                MessageBox.Show(string.Format("There are {0} cells where BELV=SELV which were not used in calc of ZScale", flat));
            }
        }

        /// <summary>
        /// Validates the boxes itself instead of calling GetControls. Only ISETGVC and KSIG are
        /// stored. SELVREF, BELVREF, IGRIDV and ISGVCCK reach the model only through OK, while cell
        /// changes apply at once.
        /// </summary>
        private void cmdRun_Click(object sender, System.EventArgs e)
        {
            // These zeros are what the report shows when CalcLayers leaves the refs alone.
            int minLayers = 0;
            int maxLayers = 0;

            // Answering No leaves every cell's KL and ZScale unchanged.
            if (MessageBox.Show("Do you want to redistribue the layer structure?  If not, then new cells may be created dynamically?", EE_Config.ApplicationName(), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Parsing uses the current culture, so the decimal separator follows the user's
                // regional settings.
                if (!double.TryParse(this.tSELVREF.Text, out double MaxELV))
                {
                    System.Windows.Forms.MessageBox.Show("MaxELV has invalid type.", EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!double.TryParse(this.tBELVREF.Text, out double MinELV))
                {
                    System.Windows.Forms.MessageBox.Show("MinELV has invalid type.", EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Rejects equal values too, so a zero reference range never reaches CalcLayers
                // from here.
                if (MaxELV <= MinELV)
                {
                    System.Windows.Forms.MessageBox.Show("Maximum reference elevation must be greater than minimum reference elevation.", EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!int.TryParse(this.tNLayers.Text, out int nLayers))
                {
                    System.Windows.Forms.MessageBox.Show("Number of layers has invalid type.", EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Stored before CalcLayers because that method reads the model's ISETGVC and KSIG,
                // not the controls.
                this._Model.HydroModule.ISETGVC = this.cScaleToWL.Checked ? 0 : 1;
                this._Model.HydroModule.KSIG = nLayers;

                CalcLayers(MaxELV, MinELV, ref minLayers, ref maxLayers);

                // Shows minimum:maximum KL, e.g. 1:20 when some cell spans all layers and another
                // has one.
                MessageBox.Show($"Completed.  {minLayers}:{maxLayers}", EE_Config.ApplicationName(), MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Runs only after the user confirms. It acts on the grid as it stands, including any KL
        /// values just set by Run.
        /// </summary>
        private void cmdRedist_CLick(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("Do you want to redistribute boundary conditions (i.e. QWNC, WSPH ...)?", EE_Config.ApplicationName(), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this._Model.Grid.Layering_RedistributeBCs();
            }
        }

        /// <summary>
        /// Toggling one radio unchecks the other, so both handlers fire on a single change and each
        /// one just recomputes enabled states.
        /// </summary>
        private void bAll_Checked(object sender, System.EventArgs e)
        {
            SetControlState();
        }

        private void bTrue_Checked(object sender, System.EventArgs e)
        {
            SetControlState();
        }

        /// <summary>
        /// The container owns the tooltip. The base call disposes the form's child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and nests the controls and wires the events. Only cmdOK, cmdRun, cmdRedist and
        /// the two radios have handlers, and cmdCancel closes the dialog through its DialogResult
        /// alone.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bTrue = new System.Windows.Forms.RadioButton();
            this.bAll = new System.Windows.Forms.RadioButton();
            this.cmdRun = new System.Windows.Forms.Button();
            this.cmdRedist = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tBELVREF = new System.Windows.Forms.TextBox();
            this.tSELVREF = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cScaleDepth = new System.Windows.Forms.CheckBox();
            this.cScaleToWL = new System.Windows.Forms.CheckBox();
            this.Layers = new System.Windows.Forms.GroupBox();
            this.tNLayers = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.GroupBox3 = new System.Windows.Forms.GroupBox();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.groupBox4.SuspendLayout();
            this.Layers.SuspendLayout();
            this.GroupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // bTrue
            // 
            this.bTrue.AutoSize = true;
            this.bTrue.Location = new System.Drawing.Point(16, 42);
            this.bTrue.Name = "bTrue";
            this.bTrue.Size = new System.Drawing.Size(172, 17);
            this.bTrue.TabIndex = 1;
            this.bTrue.TabStop = true;
            this.bTrue.Text = "";
            this.ToolTip1.SetToolTip(this.bTrue, "");
            this.bTrue.UseVisualStyleBackColor = true;
            this.bTrue.CheckedChanged += new System.EventHandler(this.bTrue_Checked);
            // 
            // bAll
            // 
            this.bAll.AutoSize = true;
            this.bAll.Location = new System.Drawing.Point(16, 19);
            this.bAll.Name = "bAll";
            this.bAll.Size = new System.Drawing.Size(160, 17);
            this.bAll.TabIndex = 2;
            this.bAll.TabStop = true;
            this.bAll.Text = "";
            this.ToolTip1.SetToolTip(this.bAll, "");
            this.bAll.UseVisualStyleBackColor = true;
            this.bAll.CheckedChanged += new System.EventHandler(this.bAll_Checked);
            // 
            // cmdRun
            // 
            this.cmdRun.Location = new System.Drawing.Point(30, 23);
            this.cmdRun.Name = "cmdRun";
            this.cmdRun.Size = new System.Drawing.Size(120, 23);
            this.cmdRun.TabIndex = 0;
            this.cmdRun.Text = "";
            this.ToolTip1.SetToolTip(this.cmdRun, "");
            this.cmdRun.UseVisualStyleBackColor = true;
            this.cmdRun.Click += new System.EventHandler(this.cmdRun_Click);
            // 
            // cmdRedist
            // 
            this.cmdRedist.Location = new System.Drawing.Point(30, 53);
            this.cmdRedist.Name = "cmdRedist";
            this.cmdRedist.Size = new System.Drawing.Size(120, 23);
            this.cmdRedist.TabIndex = 1;
            this.cmdRedist.Text = "";
            this.ToolTip1.SetToolTip(this.cmdRedist, "");
            this.cmdRedist.UseVisualStyleBackColor = true;
            this.cmdRedist.Click += new System.EventHandler(this.cmdRedist_CLick);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.tBELVREF);
            this.groupBox4.Controls.Add(this.tSELVREF);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Location = new System.Drawing.Point(345, 122);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(187, 88);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "";
            this.ToolTip1.SetToolTip(this.groupBox4, "");
            // 
            // tBELVREF
            // 
            this.tBELVREF.Location = new System.Drawing.Point(103, 53);
            this.tBELVREF.Name = "tBELVREF";
            this.tBELVREF.Size = new System.Drawing.Size(78, 20);
            this.tBELVREF.TabIndex = 1;
            this.ToolTip1.SetToolTip(this.tBELVREF, "");
            // 
            // tSELVREF
            // 
            this.tSELVREF.Location = new System.Drawing.Point(103, 24);
            this.tSELVREF.Name = "tSELVREF";
            this.tSELVREF.Size = new System.Drawing.Size(78, 20);
            this.tSELVREF.TabIndex = 1;
            this.ToolTip1.SetToolTip(this.tSELVREF, "");
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(7, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 20);
            this.label3.TabIndex = 0;
            this.label3.Text = "";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(11, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 20);
            this.label2.TabIndex = 0;
            this.label2.Text = "";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cScaleDepth
            // 
            this.cScaleDepth.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cScaleDepth.Location = new System.Drawing.Point(171, 179);
            this.cScaleDepth.Name = "cScaleDepth";
            this.cScaleDepth.Size = new System.Drawing.Size(168, 20);
            this.cScaleDepth.TabIndex = 4;
            this.cScaleDepth.Text = "";
            this.cScaleDepth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ToolTip1.SetToolTip(this.cScaleDepth, "");
            this.cScaleDepth.UseVisualStyleBackColor = true;
            // 
            // cScaleToWL
            // 
            this.cScaleToWL.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cScaleToWL.Location = new System.Drawing.Point(89, 127);
            this.cScaleToWL.Name = "cScaleToWL";
            this.cScaleToWL.Size = new System.Drawing.Size(250, 20);
            this.cScaleToWL.TabIndex = 4;
            this.cScaleToWL.Text = "";
            this.cScaleToWL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ToolTip1.SetToolTip(this.cScaleToWL, "");
            this.cScaleToWL.UseVisualStyleBackColor = true;
            // 
            // Layers
            // 
            this.Layers.Controls.Add(this.tNLayers);
            this.Layers.Controls.Add(this.label4);
            this.Layers.Controls.Add(this.cScaleDepth);
            this.Layers.Controls.Add(this.cScaleToWL);
            this.Layers.Controls.Add(this.groupBox4);
            this.Layers.Controls.Add(this.GroupBox3);
            this.Layers.Controls.Add(this.bTrue);
            this.Layers.Controls.Add(this.bAll);
            this.Layers.Location = new System.Drawing.Point(12, 12);
            this.Layers.Name = "Layers";
            this.Layers.Size = new System.Drawing.Size(538, 226);
            this.Layers.TabIndex = 0;
            this.Layers.TabStop = false;
            this.Layers.Text = "";
            // 
            // tNLayers
            // 
            this.tNLayers.Location = new System.Drawing.Point(311, 153);
            this.tNLayers.Name = "tNLayers";
            this.tNLayers.Size = new System.Drawing.Size(28, 20);
            this.tNLayers.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(50, 153);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(259, 20);
            this.label4.TabIndex = 5;
            this.label4.Text = "";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GroupBox3
            // 
            this.GroupBox3.Controls.Add(this.cmdRedist);
            this.GroupBox3.Controls.Add(this.cmdRun);
            this.GroupBox3.Location = new System.Drawing.Point(345, 19);
            this.GroupBox3.Name = "GroupBox3";
            this.GroupBox3.Size = new System.Drawing.Size(187, 88);
            this.GroupBox3.TabIndex = 3;
            this.GroupBox3.TabStop = false;
            this.GroupBox3.Text = "";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(476, 251);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(387, 251);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // frmGVC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(562, 281);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.Layers);
            this.MaximizeBox = false;
            this.Name = "frmGVC";
            this.Text = "";
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.Layers.ResumeLayout(false);
            this.Layers.PerformLayout();
            this.GroupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
