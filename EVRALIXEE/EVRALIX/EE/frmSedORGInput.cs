/*
 * A Windows Forms dialog for editing the sediment settings of a Model. LoadModel keeps references
 * to the model's SedimentModule, SedORG and SedimentBed objects, deep-clones the class list and
 * the class-max array into working fields, and fills each tab while isLoading is true. The Apply
 * methods read the controls back into those model objects. ApplyGeneralSettings must run first: it
 * validates the typed class counts and resizes the working class list and classMax to match. The
 * other Apply methods index sedimentClasses with cohesive classes first and noncohesive classes
 * after them, so they rely on counts that have already been applied. StoreClasses copies the
 * working classes back into the module.
 */
namespace EVRALIX.EE
{
    using EVRALIX;
    using EVRALIX.EFDC;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    public partial class frmSedORGInput : Form
    {
        private Model model;
        private SedOrigModule sedOrig;
        private SedimentBed sedimentBed;
        /// <summary>
        /// Cached from model.SedimentModule in LoadModel; StoreClasses and CopyClasses move class
        /// data between this module and the working copy.
        /// </summary>
        private SedimentModule sedimentModule;
        /// <summary>
        /// Seeded from a.KB and then replaced only by ApplyClassCounts, which also writes the new
        /// value back to model.KB.
        /// </summary>
        private int bedLayerCount;
        private int cohesiveCount;
        private int noncohesiveCount;
        /// <summary>
        /// True only while LoadModel fills the controls; it returns to false after
        /// UpdateControlStates has run.
        /// </summary>
        private bool isLoading;
        /// <summary>
        /// Working copy of the module's classes. Cohesive classes occupy indices 0 to
        /// cohesiveCount-1, and noncohesive classes follow from index cohesiveCount onward.
        /// </summary>
        private List<SedimentClass> sedimentClasses;
        /// <summary>
        /// One float per class, shown in gridClassMax and read back by ReadClassMaxGrid;
        /// ApplyClassCounts resizes it whenever the class counts change.
        /// </summary>
        private float[] classMax;
        private EventHandler refreshHandler;
        /// <summary>
        /// Set to -1 by the parameterless constructor before any controls exist.
        /// </summary>
        private int currentClassIndex;
        private IContainer components;
        private GroupBox grpButtons;
        private Button btnOK;
        private Button btnCancel;
        private Label lblBedLayers;
        private Label lblNoncohesiveCount;
        private TextBox txtBedLayers;
        private TextBox txtNoncohesiveCount;
        private TextBox txtCohesiveCount;
        private Label lblCohesiveCount;
        private Label lblClassCounts;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel1;
        private ToolStripStatusLabel statusLabel2;
        private ToolStripStatusLabel statusLabel3;
        private ToolStripProgressBar progressBar;
        private ErrorProvider errorProvider;
        private TabControl tabControl;
        private TabPage tabGeneral;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private ComboBox comboBox1;
        private TextBox textBox1;
        private CheckBox checkBox1;
        private TextBox textBox2;
        private Label label1;
        private Label label2;
        private Label label3;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private RadioButton radioButton3;
        private RadioButton radioButton4;
        private RadioButton radioButton5;
        private RadioButton radioButton6;
        private GroupBox groupBox3;
        private CheckBox checkBox2;
        private TextBox textBox3;
        private Label label4;
        private GroupBox groupBox4;
        private TextBox textBox4;
        private TextBox textBox5;
        private ComboBox comboBox2;
        private Label label5;
        private Label label6;
        private GroupBox grpTransport;
        private CheckBox chkBedload;
        private CheckBox chkNoncohesive;
        private CheckBox chkCohesive;
        private TabPage tabCohesive;
        private GroupBox grpCohesiveClasses;
        private DataGridView gridCohesive;
        private Panel panelCohesive;
        private GroupBox grpCohesiveOptions;
        private Label label7;
        private Label label8;
        private TextBox txtSedMdMax;
        private Label label9;
        private TextBox txtSedMdMin;
        private Label label10;
        private CheckBox checkBox3;
        private CheckBox chkCohesiveBedResuspension;
        private Label label11;
        private CheckBox chkCohesiveArmoring;
        private TextBox txtCohesiveDiagnostics;
        private CheckBox checkBox4;
        private TabPage tabNoncohesive;
        private GroupBox grpNoncohesiveClasses;
        private DataGridView gridNoncohesive;
        private Panel panelNoncohesive;
        private Label label12;
        private GroupBox grpNoncohesiveDiagnostics;
        private Button button1;
        private Button button2;
        private TextBox txtNoncohesiveDiagnostics;
        private GroupBox grpNoncohesiveMethod;
        private RadioButton rdoNoncohesiveMethod5;
        private RadioButton rdoNoncohesiveMethod4;
        private RadioButton rdoNoncohesiveMethod2;
        private RadioButton rdoNoncohesiveMethod3;
        private RadioButton rdoNoncohesiveMethod1;
        private RadioButton rdoNoncohesiveMethod0;
        private CheckBox chkNoncohesiveOption;
        private TabPage tabBedload;
        private TextBox txtBedloadFactor;
        private Label label13;
        private ComboBox cboBedloadFunction;
        private Label label14;
        private GroupBox groupBox5;
        private TextBox textBox6;
        private ComboBox comboBox3;
        private Label label15;
        private GroupBox groupBox6;
        private Button button3;
        private Button button4;
        private TextBox textBox7;
        private TextBox textBox8;
        private TextBox textBox9;
        private TextBox textBox10;
        private Label label16;
        private Label label17;
        private Label label18;
        private Label label19;
        private Label label20;
        private HScrollBar scrollClass;
        private TextBox textBox11;
        private Label label21;
        private TextBox textBox12;
        private TextBox textBox13;
        private Label label22;
        private TabPage tabBed;
        private GroupBox groupBox7;
        private GroupBox grpBedMechanics;
        private TextBox txtBmech3;
        private TextBox txtBmech5;
        private TextBox txtBmech2;
        private TextBox txtBmech4;
        private TextBox txtBmech1;
        private TextBox txtBmechK;
        private Label label23;
        private Label label24;
        private Label label25;
        private Label label26;
        private Label label27;
        private Label label28;
        private TextBox txtSedVrdt;
        private TextBox txtBmech;
        private Label label29;
        private Label label30;
        private GroupBox grpBedProperties;
        private TextBox txtMaxBedThickness;
        private Label label31;
        private TextBox txtSedVdrm;
        private TextBox txtSedVdrd;
        private TextBox txtBedPorosity;
        private Label label32;
        private Label label33;
        private Label label34;
        private GroupBox groupBox8;
        private TabPage tabArmoring;
        private GroupBox grpEffects;
        private RadioButton rdoEffect2;
        private RadioButton rdoEffect1;
        private RadioButton rdoEffect0;
        private Label label35;
        private TextBox txtEffectCoefficient2;
        private Label label36;
        private TextBox txtEffectCoefficient1;
        private GroupBox groupBox9;
        private CheckBox chkArmorStartup;
        private GroupBox grpArmorType;
        private RadioButton rdoArmorType1;
        private TextBox txtArmorLayerThickness;
        private RadioButton rdoArmorType0;
        private Label label37;
        private Label label38;
        private RadioButton rdoArmoring2;
        private RadioButton rdoArmoring1;
        private RadioButton rdoArmoring0;
        private TabPage tabInitial;
        private GroupBox groupBox10;
        private GroupBox grpBedInitial;
        private RadioButton rdoBedInitialSpatial;
        private RadioButton rdoBedInitialConstant;
        private RadioButton rdoInitial3;
        private RadioButton rdoInitial1;
        private RadioButton rdoInitial2;
        private RadioButton rdoInitialConstant;
        private Panel panelInitial;
        private TextBox textBox14;
        private Label label39;
        private ToolTip toolTip;
        private CheckBox chkBedloadOption;
        private GroupBox groupBox11;
        private Button button5;
        private CheckBox chkBedMap;
        private CheckBox chkMorphology;
        private Button button6;
        private GroupBox grpClassMax;
        private DataGridView gridClassMax;

        /// <summary>
        /// Cohesive plus noncohesive count; for example, 2 cohesive and 3 noncohesive classes give
        /// 5, the length classMax takes after ApplyClassCounts.
        /// </summary>
        private int TotalClassCount
        {
            get
            {
                return (this.cohesiveCount + this.noncohesiveCount);
            }
        }

        public frmSedORGInput()
        {
            this.currentClassIndex = -1;
            this.InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor, so InitializeComponent has created every
        /// control before LoadModel writes into them; the refresh handler is stored only after
        /// loading has finished.
        /// </summary>
        public frmSedORGInput(Model model, EventHandler OnRefreshEventHandler) : this()
        {
            this.LoadModel(model);
            this.refreshHandler = OnRefreshEventHandler;
        }

        /// <summary>
        /// Deep-cloning the classes means later edits in the form do not reach the module until
        /// StoreClasses is called again.
        /// </summary>
        private void StoreClasses()
        {
            sedimentModule.Classes = sedimentClasses.DeepClone();
            this.sedimentModule.ClassMax = this.classMax;
        }

        /// <summary>
        /// Replaces the working classes and classMax with fresh clones of the module's values,
        /// which discards any unsaved edits made in the form.
        /// </summary>
        private void CopyClasses()
        {
            this.sedimentClasses = sedimentModule.Classes.DeepClone();
            this.classMax = this.sedimentModule.ClassMax.DeepClone();
        }

        private void LoadModel(Model a)
        {
            // With a null model nothing is cached and the controls keep their designer defaults.
            if (a == null)
            {
                return;
            }

            this.isLoading = true;
            this.model = a;
            this.sedimentModule = this.model.SedimentModule;
            this.sedOrig = this.model.SedORG;
            this.sedimentBed = this.model.SedimentBed;
            this.classMax = this.sedimentModule.ClassMax.DeepClone();
            // The counts are cached here, but ApplyClassCounts compares the typed values against
            // the model's own fields, not against these copies.
            this.bedLayerCount = a.KB;
            this.cohesiveCount = a.NSED;
            this.noncohesiveCount = a.NSND;
            this.CopyClasses();
            // The Show methods run only after the counts and the class copies are in place;
            // ShowClassMaxGrid comes last among them so it can size the grid from both counts.
            this.ShowGeneralSettings();
            this.ShowClassCounts();
            this.ShowCohesiveSettings();
            this.ShowNoncohesiveSettings();
            this.ShowBedloadSettings();
            this.ShowBedSettings();
            this.ShowArmoringSettings();
            this.ShowInitialConditionSettings();
            this.ShowClassMaxGrid();
            this.tabControl.SelectedIndex = 0;
            // Runs while isLoading is still true, before the flag is cleared on the next line.
            this.UpdateControlStates();
            this.isLoading = false;
            // The log codes are written only after loading has finished, one for each transport
            // type the model has switched on.
            if (a.IsCohesiveOn)
            {
                TrackLogs.InsertCode(63001, "");
            }

            if (a.IsNoncohesiveOn)
            {
                TrackLogs.InsertCode(63002, "");
            }
        }

        private void ShowClassCounts()
        {
            // A zero count is shown as a blank box. ApplyClassCounts parses a blank box back to 0,
            // so for example a cohesiveCount of 0 round-trips unchanged, while the layer count is
            // always shown, even when it is 0.
            this.txtCohesiveCount.Text = (this.cohesiveCount > 0) ? this.cohesiveCount.ToString() : "";
            this.txtNoncohesiveCount.Text = (this.noncohesiveCount > 0) ? this.noncohesiveCount.ToString() : "";
            this.txtBedLayers.Text = this.bedLayerCount.ToString();
        }

        private void ShowClassMaxGrid()
        {
            if (this.classMax == null)
            {
                return;
            }

            // CheckClassMax receives the array by ref together with the total class count, so
            // classMax may be replaced before the table is built from it.
            SedimentModule.CheckClassMax(ref this.classMax, this.sedimentClasses, this.cohesiveCount + this.noncohesiveCount);
            DataTable table = new DataTable("");
            table.Columns.Add("");
            table.Columns.Add("");
            DataRow row = null;
            // Builds one row per element: a 1-based class number and its value. For example, {0.5,
            // 1.2} becomes the rows (1, 0.5) and (2, 1.2).
            for (int i = 0; i < this.classMax.Length; i++)
            {
                row = table.NewRow();
                row[0] = i + 1;
                row[1] = this.classMax[i];
                table.Rows.Add(row);
            }

            this.gridClassMax.DataSource = table;
            // The class-number column is read-only; only the value column is edited and read back
            // by ReadClassMaxGrid.
            this.gridClassMax.Columns[0].ReadOnly = true;
            this.gridClassMax.Columns[0].Width = 50;
            this.gridClassMax.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.gridClassMax.Columns[1].Width = 100;
            this.gridClassMax.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.gridClassMax.Columns.Cast<DataGridViewColumn>().ToList().ForEach(FormatClassMaxColumn);
        }

        private void ReadClassMaxGrid()
        {
            // Reading only up to the shorter of the two lengths keeps the indices in range; for
            // example, a grid with 3 rows and an array of 2 reads just 2 values.
            int upperBound = Math.Min(this.gridClassMax.Rows.Count, this.classMax.Length);
            for (int j = 0; j < upperBound; j++)
            {
                // When parsing fails, TryParse writes 0 into the element, so text that cannot be
                // parsed clears that class's value.
                float.TryParse(this.gridClassMax.Rows[j].Cells[1].Value.ToString(), out this.classMax[j]);
            }
        }

        private bool ApplyClassCounts(bool confirm = true)
        {
            // These starting values are overwritten by the TryParse calls below, which leave 0
            // when the text is blank or not a number.
            int i = this.bedLayerCount;
            int num2 = this.cohesiveCount;
            int num3 = this.noncohesiveCount;
            int.TryParse(this.txtBedLayers.Text, out i);
            int.TryParse(this.txtCohesiveCount.Text, out num2);
            int.TryParse(this.txtNoncohesiveCount.Text, out num3);
            // When confirm is true, the counts are rejected if there are zero bed layers or no
            // classes at all. For example, layers "3", cohesive "" and noncohesive "2" parse to 3,
            // 0 and 2, which passes.
            if (confirm && ((i == 0) || ((num2 + num3) == 0)))
            {
                MessageBox.Show("");
                return false;
            }

            // Any positive layer count sets Linkage.ISBEXP to 1; this method never sets it back to
            // 0.
            if (i > 0)
            {
                this.model.Linkage.ISBEXP = 1;
            }

            if (((i != this.model.KB) || (num2 != this.model.NSED)) || (num3 != this.model.NSND))
            {
                // When confirm is false, changed counts are applied without asking.
                if (confirm && (MessageBox.Show("", this.Text, MessageBoxButtons.OKCancel) == DialogResult.Cancel))
                {
                    return false;
                }

                // The classes and classMax are resized only when a class count changes; a change
                // to the layer count alone leaves them as they are. For example, 1 cohesive and 2
                // noncohesive classes resize classMax to 3.
                if ((num2 != this.model.NSED) || (num3 != this.model.NSND))
                {
                    SedimentModule.ResizeClasses(this.model, ref this.sedimentClasses, num2, num3, -1f);
                    int size = num2 + num3;
                    ArrayResize.Resize1D<float>(ref this.classMax, size);
                }

                // The cached counts and the model fields are updated together, then the model
                // arrays are resized using the model's existing NDYE and NTOX.
                this.cohesiveCount = num2;
                this.noncohesiveCount = num3;
                this.bedLayerCount = i;
                this.model.NSED = this.cohesiveCount;
                this.model.NSND = this.noncohesiveCount;
                this.model.KB = this.bedLayerCount;
                this.model.ResizeModuleArrays(this.model.NDYE, this.model.NSED, this.model.NSND, this.model.NTOX);
            }

            return true;
        }

        private bool ApplyGeneralSettings(bool confirm = true)
        {
            // This method returns false when the counts were refused or the user cancelled.
            if (!this.ApplyClassCounts(confirm))
            {
                return false;
            }
            // Only when there is more than one bed layer and Linkage.ISPPH is positive are both
            // Dummy arrays set to 1 at index 4.
            if ((this.bedLayerCount > 1) && (this.model.Linkage.ISPPH > 0))
            {
                this.model.Dummy.ISSPH[4] = 1;
                this.model.Dummy.NPSPH[4] = 1;
            }

            // Runs every time the counts are accepted, including when they did not change.
            this.model.SedimentBed.SetTopLayer(null);
            return true;
        }

        private void ApplyInitialConditions()
        {
            // The constant option writes each class's SEDO into IC for every cell j below Grid.LC,
            // across the layers from that cell's KL-1 through Grid.KC-1.
            if (this.rdoInitialConstant.Checked)
            {
                this.sedOrig.ISEDINT = 0;
                // Reads SEDO from the module's own Classes, not from the working sedimentClasses,
                // so form edits take effect here only after StoreClasses has run.
                SedimentModule sediments = this.model.SedimentModule;
                // The class loop runs over model.NSXD entries, not over the form's cached counts.
                int num5 = this.model.NSXD - 1;
                for (int i = 0; i <= num5; i++)
                {
                    int lc = this.model.Grid.LC;
                    for (int j = 0; j < lc; j++)
                    {
                        int num3 = this.model.Grid.KC - 1;
                        for (int k = this.model.Grid.Cells[j].KL - 1; k <= num3; k++)
                        {
                            sediments.IC[i][j][k] = (float)sediments.Classes[i].SEDO;
                        }
                    }
                }
            }
            else if (this.rdoInitial1.Checked)
            {
                // The non-constant options set only ISEDINT and leave IC untouched; if no option
                // is checked, ISEDINT keeps its previous value.
                this.sedOrig.ISEDINT = 1;
            }
            else if (this.rdoInitial2.Checked)
            {
                this.sedOrig.ISEDINT = 2;
            }
            else if (this.rdoInitial3.Checked)
            {
                this.sedOrig.ISEDINT = 3;
            }

            // Set to 0 only when the constant bed option is checked, and to 1 in every other case.
            this.sedOrig.ISEDBINT = this.rdoBedInitialConstant.Checked ? 0 : 1;
        }

        private void ApplyArmoringSettings()
        {
            // The whole body is skipped when the model has no SedimentModule, which leaves every
            // armoring field unchanged.
            if (this.model.SedimentModule != null)
            {
                // Each radio group maps to its index, falling back to 0 when none of its buttons
                // is checked.
                int num = 0;
                if (this.rdoArmoring0.Checked)
                {
                    num = 0;
                }
                else if (this.rdoArmoring1.Checked)
                {
                    num = 1;
                }
                else if (this.rdoArmoring2.Checked)
                {
                    num = 2;
                }

                this.sedOrig.ISNDAL = num;
                // If neither armor-type button is checked, IALTYP keeps its previous value.
                if (this.rdoArmorType0.Checked)
                {
                    this.sedOrig.IALTYP = 0;
                }

                if (this.rdoArmorType1.Checked)
                {
                    this.sedOrig.IALTYP = 1;
                }

                num = 0;
                if (this.rdoEffect0.Checked)
                {
                    num = 0;
                }
                else if (this.rdoEffect1.Checked)
                {
                    num = 1;
                }
                else if (this.rdoEffect2.Checked)
                {
                    num = 2;
                }

                this.sedOrig.ISEDEFF = num;
                // Text that cannot be parsed stores 0 in the coefficient or thickness field.
                double.TryParse(this.txtEffectCoefficient1.Text, out this.sedOrig.COEHEFF);
                double.TryParse(this.txtEffectCoefficient2.Text, out this.sedOrig.COEHEFF2);
                double.TryParse(this.txtArmorLayerThickness.Text, out this.sedOrig.HBEDAL);
                this.sedOrig.IALSTUP = this.chkArmorStartup.Checked ? 1 : 0;
                this.sedimentBed.ISBEDMAP = this.chkBedMap.Checked ? 1 : 0;
                // The bed map is created only when it is still null, so a map that already exists
                // is kept when the box stays checked.
                if (this.chkBedMap.Checked)
                {
                    this.sedimentBed.ISBEDMAP = 1;
                    if (this.sedimentBed.BedMap == null)
                    {
                        this.sedimentBed.Initialize_BedMap();
                    }
                }
                else
                {
                    this.sedimentBed.ISBEDMAP = 0;
                }
            }
        }

        private void ApplyBedSettings()
        {
            // As with the other parsed fields, any text box that cannot be parsed sets its target
            // field to 0.
            this.sedimentBed.IMORPH = this.chkMorphology.Checked ? 1 : 0;
            double.TryParse(this.txtMaxBedThickness.Text, out this.sedOrig.HBEDMAX);
            double.TryParse(this.txtBedPorosity.Text, out this.sedimentBed.BEDPORC);
            double.TryParse(this.txtSedVdrd.Text, out this.sedOrig.SEDVDRD);
            double.TryParse(this.txtSedVdrm.Text, out this.sedOrig.SEDVDRM);
            int.TryParse(this.txtBmech.Text, out this.sedOrig.IBMECH);
            double.TryParse(this.txtSedVrdt.Text, out this.sedOrig.SEDVRDT);
            int.TryParse(this.txtBmechK.Text, out this.sedOrig.IBMECHK);
            double.TryParse(this.txtBmech1.Text, out this.sedOrig.BMECH1);
            double.TryParse(this.txtBmech2.Text, out this.sedOrig.BMECH2);
            double.TryParse(this.txtBmech3.Text, out this.sedOrig.BMECH3);
            double.TryParse(this.txtBmech4.Text, out this.sedOrig.BMECH4);
            double.TryParse(this.txtBmech5.Text, out this.sedOrig.BMECH5);
            // The class-max grid is read back only here, so edits in gridClassMax reach classMax
            // only when this method runs.
            this.ReadClassMaxGrid();
        }

        private void ApplyBedloadSettings()
        {
            // Does nothing when there are no noncohesive classes or no working class list.
            if ((this.noncohesiveCount > 0) && (this.sedimentClasses != null))
            {
                // The scroll bar is 1-based, so subtracting 1 gives the zero-based noncohesive
                // class to store before the shared settings are written.
                this.StoreNoncohesiveClass(false, this.scrollClass.Value - 1, false);
                int num = 0;
                if (this.rdoNoncohesiveMethod0.Checked)
                {
                    num = 0;
                }
                else if (this.rdoNoncohesiveMethod1.Checked)
                {
                    num = 1;
                }
                else if (this.rdoNoncohesiveMethod2.Checked)
                {
                    num = 2;
                }
                else if (this.rdoNoncohesiveMethod3.Checked)
                {
                    num = 3;
                }
                else if (this.rdoNoncohesiveMethod4.Checked)
                {
                    num = 4;
                }
                else if (this.rdoNoncohesiveMethod5.Checked)
                {
                    num = 5;
                }

                double result = 0.0;
                double.TryParse(this.txtBedloadFactor.Text, out result);
                // Noncohesive classes start at index cohesiveCount; for example, 2 cohesive and 3
                // noncohesive classes are updated at indices 2, 3 and 4, and every one gets the
                // same method, factor and function.
                int num4 = this.noncohesiveCount - 1;
                for (int i = 0; i <= num4; i++)
                {
                    SedimentClass sediment = this.sedimentClasses[this.cohesiveCount + i];
                    sediment.ISNDEQ = num;
                    sediment.BLBSNT = result;
                    // SelectedIndex is -1 when no function is selected, and that -1 is stored as
                    // it stands.
                    sediment.ISBLFUC = this.cboBedloadFunction.SelectedIndex;
                    // IBEDLD is 1 when bedload is on and the option is checked, 2 when bedload is
                    // on without the option, and 0 when bedload is off.
                    if (this.chkBedload.Checked)
                    {
                        sediment.IBEDLD = 1;
                        if (!this.chkBedloadOption.Checked)
                        {
                            sediment.IBEDLD = 2;
                        }
                    }
                    else
                    {
                        sediment.IBEDLD = 0;
                    }
                }

                this.UpdateNoncohesiveGrid();
            }
        }

        private void UpdateClassScrollRange()
        {
            // The value is clamped down when the count shrinks; for example, a value of 4 becomes
            // 3 when the count drops from 5 to 3.
            this.scrollClass.Minimum = 1;
            this.scrollClass.Maximum = this.noncohesiveCount;
            if (this.scrollClass.Value > this.scrollClass.Maximum)
            {
                this.scrollClass.Value = this.scrollClass.Maximum;
            }
        }

        private void ApplyNoncohesiveSettings()
        {
            // Index 7 of ISTRAN becomes 1 only when the box is checked and at least one
            // noncohesive class exists. A checked box with no classes sets it to 0 and shows a
            // message.
            if (this.chkNoncohesive.Checked)
            {
                if (this.noncohesiveCount > 0)
                {
                    this.model.ISTRAN[7] = 1;
                }
                else
                {
                    this.model.ISTRAN[7] = 0;
                    MessageBox.Show("");
                }
            }
            else
            {
                this.model.ISTRAN[7] = 0;
            }

            int.TryParse(this.txtNoncohesiveDiagnostics.Text, out this.sedOrig.ISNDVW);
            this.model.ISTOPT[7] = this.chkNoncohesiveOption.Checked ? 1 : 0;
            int num = 0;
            // The method number comes from the Tag of the first checked radio button that has a
            // non-null Tag, and stays 0 if there is none.
            foreach (Control current in this.grpNoncohesiveMethod.Controls)
            {
                if (((current is RadioButton) && (((RadioButton) current).Tag != null)) && ((RadioButton) current).Checked)
                {
                    num = Utilities.ParseInt(((RadioButton) current).Tag.ToString(), 0, "");
                    break;
                }
            }

            // This writes ISNDEQ and a 0-or-1 IBEDLD for every noncohesive class.
            // ApplyBedloadSettings writes the same two fields, and can set IBEDLD to 2, so
            // whichever of the two runs last decides the stored values.
            int num3 = this.noncohesiveCount - 1;
            for (int i = 0; i <= num3; i++)
            {
                SedimentClass sediment = this.sedimentClasses[this.cohesiveCount + i];
                sediment.ISNDEQ = num;
                sediment.IBEDLD = this.chkBedload.Checked ? 1 : 0;
            }

            this.UpdateNoncohesiveGrid();
        }

        private void ApplyCohesiveSettings()
        {
            // Same rule as the noncohesive flag, applied to index 6 of ISTRAN and the cohesive
            // count.
            if (this.chkCohesive.Checked)
            {
                if (this.cohesiveCount > 0)
                {
                    this.model.ISTRAN[6] = 1;
                }
                else
                {
                    this.model.ISTRAN[6] = 0;
                    MessageBox.Show("");
                }
            }
            else
            {
                this.model.ISTRAN[6] = 0;
            }

            // The resuspension flag is copied to every cohesive class, indices 0 to
            // cohesiveCount-1.
            if (this.cohesiveCount > 0)
            {
                int num3 = this.cohesiveCount - 1;
                for (int i = 0; i <= num3; i++)
                {
                    this.sedimentClasses[i].IWRSPB = this.chkCohesiveBedResuspension.Checked ? 1 : 0;
                }
            }

            this.sedOrig.ISEDAL = this.chkCohesiveArmoring.Checked ? 1 : 0;
            int.TryParse(this.txtCohesiveDiagnostics.Text, out this.sedOrig.ISEDVW);
            double.TryParse(this.txtSedMdMin.Text, out this.sedOrig.SEDMDMN);
            double.TryParse(this.txtSedMdMax.Text, out this.sedOrig.SEDMDMX);
            // StoreCohesiveGrid runs after the per-class flags are set, so it sees the classes as
            // updated above.
            this.StoreCohesiveGrid();
        }
    }
}
