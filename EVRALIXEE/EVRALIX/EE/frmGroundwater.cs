/*
 * A dialog that edits a model's groundwater settings: a method index from a combo box, per-cell
 * series and factor arrays, scalar quantities, a class list and a seepage field. SetControls fills
 * the controls, makes deep-cloned working copies of the arrays, then snapshots the model's current
 * values. The Quantities, Classes and Compose editors write straight into the model, while
 * Iteration Factor only updates the working arrays. OK commits the method and, for methods 2 and
 * 3, the working arrays, then refreshes the caller. Cancel writes the snapshot back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;
using static EVRALIX.EE_General;
#pragma warning disable 1591

namespace EVRALIX.EE
{
	public class frmGroundwater : System.Windows.Forms.Form
	{
        protected Form m_parent;
        /// <summary>
        /// Set only by SetControls and null until then; every handler other than the help handlers
        /// dereferences it, so SetControls must have run with a non-null model first.
        /// </summary>
        private Model m_model;
        /// <summary>
        /// Working copies with one entry per grid cell (length LC); the interpolation editor fills
        /// them, and OK hands them to the model.
        /// </summary>
        private int[] m_gwSeries;
        private float[] m_gwFactor;
        /// <summary>
        /// The method index currently picked in the combo, which can differ from the model's ISGWIT
        /// until OK; it decides which quantities are shown and whether interpolation results are
        /// kept.
        /// </summary>
        private int m_gwType;
        /// <summary>
        /// Called once from OK; may be null, in which case no refresh is raised.
        /// </summary>
        private EventHandler m_refreshHandler;
        /// <summary>
        /// Snapshot fields filled by SaveOriginalValues and written back by RestoreOriginalValues.
        /// </summary>
        private int m_origGwType;
        private int[] m_origGwSeries;
        private float[] m_origGwFactor;
        private int m_origISGWIE;
        private float m_origDAGWZ;
        private float m_origRNPOR;
        private float m_origRIFTRM;
        private int m_origISPERC;
        private IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnIterationFactor;
        private System.Windows.Forms.Button btnQuantities;
        private System.Windows.Forms.Button btnClasses;
        private System.Windows.Forms.Button btnMargins;
        private System.Windows.Forms.Label lblSubroutine;
        private System.Windows.Forms.ComboBox cboGroundwaterType;
        private System.Windows.Forms.GroupBox grpSeepage;
        private System.Windows.Forms.Button btnCompose;
        private System.Windows.Forms.Label lblSeepageType;
        private System.Windows.Forms.ComboBox cboSeepageType;
        /// <summary>
        /// Builds the controls and takes the form icon from the running executable's associated
        /// icon.
        /// </summary>
        public frmGroundwater()
		{
            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }
        /// <summary>
        /// Runs SetControls before the seepage index is set, because the seepage line reads
        /// m_model; if model is null SetControls returns early and that line throws.
        /// </summary>
        public frmGroundwater(Form parent, EventHandler OnRefreshEventHandler, Model model) : this()
		{
            m_parent = parent;
            this.SetControls(model);
            m_refreshHandler = OnRefreshEventHandler;
            cboSeepageType.SelectedIndex = m_model.SeepageFlag;
        }
        /// <summary>
        /// Can be called again to load another model; a null model leaves all fields and controls
        /// as they were.
        /// </summary>
        public void SetControls(Model model)
        {
            if (model == null) return;
            m_model = model;
            // kc is read but not used below.
            int lc = m_model.Grid.LC;
            int kc = m_model.Grid.KC;
            // ISGWIT must be between -1 and 3, the combo's item range; any other value makes the
            // ComboBox setter throw ArgumentOutOfRangeException.
            cboGroundwaterType.SelectedIndex = m_model.ISGWIT;
            m_gwType = m_model.ISGWIT;
            // Classes needs method 3, Iteration Factor and Margins need 2 or above, Quantities
            // needs 1 or 3; the combo handler repeats these rules and both must change together.
            btnClasses.Enabled = m_model.ISGWIT == 3;
            btnIterationFactor.Enabled = m_model.ISGWIT >= 2;
            btnMargins.Enabled = m_model.ISGWIT >= 2;
            btnQuantities.Enabled = m_model.ISGWIT == 3 || m_model.ISGWIT == 1;
            // Cloned so that interpolation edits never touch the model's own array before OK. For
            // example, with LC = 100 and a stored array of 80 entries, the check below swaps in
            // 100 zeros.
            m_gwSeries = DeepCopyByExpressionTrees.DeepClone<int[]>(m_model.GroundwaterModule.GWSeries);
            // A stored array whose length differs from the grid's LC is replaced by a zeroed array
            // of length LC, so the editors always get one entry per cell.
            if (m_gwSeries.Length != lc) m_gwSeries = new int[lc];
            m_gwFactor = DeepCopyByExpressionTrees.DeepClone<float[]>(m_model.GroundwaterModule.GWFactor);
            if (m_gwFactor.Length != lc) m_gwFactor = new float[lc];
            // The snapshot is taken after the working copies are made, so Cancel goes back to the
            // values present when the dialog was filled.
            SaveOriginalValues();
        }
        /// <summary>
        /// Because btnOK has DialogResult.OK, the modal dialog closes after this handler returns.
        /// </summary>
        void btnOK_Click(object sender, System.EventArgs e)
        {
            m_model.ISGWIT = cboGroundwaterType.SelectedIndex;
            // The per-cell arrays are only written for methods 2 and 3; for 0 and 1 the model
            // keeps whatever series and factors it had.
            if (m_model.ISGWIT > 1)
            {
                // The working arrays are assigned by reference, so the model now holds these
                // instances; the next SetControls clones them again.
                m_model.GroundwaterModule.GWSeries = m_gwSeries;
                m_model.GroundwaterModule.GWFactor = m_gwFactor;
            }
            // Runs after ISGWIT is set so it sees the chosen method. The refresh handler is called
            // with null event args.
            m_model.Parameters.ActivateQuantities();
            if (m_refreshHandler != null) m_refreshHandler(sender, null);
        }
        /// <summary>
        /// Opens the per-cell interpolation editor over the working arrays; the model's arrays are
        /// not written here.
        /// </summary>
        void btnIterationFactor_Click(object sender, System.EventArgs e)
        {
            int prevGwType = m_model.ISGWIT;
            // The interpolation form reads the method from the model, so the combo value is pushed
            // into ISGWIT while the form is open and the old value is put back afterwards.
            m_model.ISGWIT = cboGroundwaterType.SelectedIndex;
            frmInterpGW_VEG frmInterpGW_VEG = new frmInterpGW_VEG(m_model.Grid, m_gwSeries, m_model, -1, true, m_gwFactor);
            frmInterpGW_VEG.Text = string.Format("{0} - {1}", Constants.InterpolationFormTitle, "Groundwater Iteration Factors");
            Utilities.SetControlCenter(this, frmInterpGW_VEG);
            if (frmInterpGW_VEG.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // m_gwType follows the combo choice, so results are kept only when the chosen
                // method is above 1.
                if (m_gwType > 1)
                {
                    // Cloned so the working copies do not share arrays with the interpolation
                    // form.
                    m_gwSeries = DeepCopyByExpressionTrees.DeepClone<int[]>(frmInterpGW_VEG.Results);
                    m_gwFactor = DeepCopyByExpressionTrees.DeepClone<float[]>(frmInterpGW_VEG.Factor);
                }
            }
            // Restored whatever the dialog returned, so the model's method only changes on OK.
            m_model.ISGWIT = prevGwType;
        }
        /// <summary>
        /// Setting SelectedIndex in SetControls also runs this handler, so m_gwType follows the
        /// combo from then on.
        /// </summary>
        void cboGroundwaterType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            m_gwType = cboGroundwaterType.SelectedIndex;
            btnClasses.Enabled = m_gwType == 3;
            btnIterationFactor.Enabled = m_gwType > 1;
            btnMargins.Enabled = m_gwType > 1;
            btnQuantities.Enabled = m_gwType == 3 || m_gwType == 1;
        }
        /// <summary>
        /// GenOpts is shared static state that the option view is built around; its Prompt and Def
        /// entries are set here and read back after the dialog closes. Only methods 1 and 3 reach
        /// this handler, because the button is disabled otherwise.
        /// </summary>
        void btnQuantities_Click(object sender, System.EventArgs e)
        {
            // Prompt, Def and DefToolTips are sized from nOpts, so nOpts must be set before the
            // arrays are built: 4 for method 1 and 1 otherwise.
            GenOpts.nOpts = 1;
            if (m_gwType == 1)
            {
                GenOpts.Caption = "Groundwater Quantities";
                GenOpts.nOpts = 4;
            }
            else if (m_gwType == 3)
            {
                GenOpts.Caption = "Canopy Coefficient";
            }
            GenOpts.Prompt = new string[GenOpts.nOpts];
            GenOpts.Def = new string[GenOpts.nOpts];
            GenOpts.DefToolTips = new string[GenOpts.nOpts];
            if (m_gwType == 1)
            {
                GenOpts.Prompt[0] = "Infiltration Indicator";
                GenOpts.Def[0] = m_model.GroundwaterModule.ISGWIE.ToString();
                GenOpts.Prompt[1] = "Surface Depth (m)";
                GenOpts.Prompt[2] = "Layer Porosity";
                GenOpts.Prompt[3] = "Layer Thickness (m)";
                GenOpts.Def[1] = m_model.GroundwaterModule.DAGWZ.ToString();
                GenOpts.Def[2] = m_model.GroundwaterModule.RNPOR.ToString();
                GenOpts.Def[3] = m_model.GroundwaterModule.RIFTRM.ToString();
            }
            else if (m_gwType == 3)
            {
                GenOpts.Prompt[0] = "Percolation";
                GenOpts.Def[0] = m_model.ISPERC.ToString();
            }
            frmOptionView frmOptionView = new frmOptionView(null);
            Utilities.SetControlCenter(this, frmOptionView);
            // Edits accepted here go straight into the model, so only the Cancel snapshot can undo
            // them.
            if (frmOptionView.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                if (m_gwType == 1)
                {
                    // Each field falls back to its current value when the text does not parse, so
                    // bad input leaves that setting unchanged.
                    m_model.GroundwaterModule.ISGWIE = Utilities.ParseInt(GenOpts.Def[0], m_model.GroundwaterModule.ISGWIE);
                    m_model.GroundwaterModule.DAGWZ = Utilities.ParseFlt(GenOpts.Def[1], m_model.GroundwaterModule.DAGWZ);
                    m_model.GroundwaterModule.RNPOR = Utilities.ParseFlt(GenOpts.Def[2], m_model.GroundwaterModule.RNPOR);
                    m_model.GroundwaterModule.RIFTRM = Utilities.ParseFlt(GenOpts.Def[3], m_model.GroundwaterModule.RIFTRM);
                    // A zero porosity is raised to 1E-12 so the value stays nonzero; any other
                    // parsed value, including a negative one, is stored as entered.
                    if (m_model.GroundwaterModule.RNPOR == 0)
                        m_model.GroundwaterModule.RNPOR = 1E-12f;
                }
                else if (m_gwType == 3)
                {
                    m_model.ISPERC = Utilities.ParseInt(GenOpts.Def[0], m_model.ISPERC);
                }
            }
        }
        void btnClasses_Click(object sender, System.EventArgs e)
        {
            // The editor is given the whole model, and its GWClasses list is taken back as a
            // whole.
            frmInput_GWClass frmInput_GWClass = new frmInput_GWClass(m_model);
            Utilities.SetControlCenter(this, frmInput_GWClass);
            if (frmInput_GWClass.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                // The class list is replaced only on OK; a cancelled editor leaves the model's
                // classes unchanged.
                m_model.GroundwaterModule.Classes = frmInput_GWClass.GWClasses;
            }
        }
        /// <summary>
        /// Clones the model's arrays rather than the working copies, so a later OK that assigns the
        /// working arrays cannot alter the snapshot. Requires m_model to be set.
        /// </summary>
        void SaveOriginalValues()
        {
            var oldvalues = m_model.GroundwaterModule;
            m_origGwType = m_model.ISGWIT;
            m_origGwSeries = DeepCopyByExpressionTrees.DeepClone<int[]>(oldvalues.GWSeries);
            m_origGwFactor = DeepCopyByExpressionTrees.DeepClone<float[]>(oldvalues.GWFactor);
            m_origISGWIE = oldvalues.ISGWIE;
            m_origDAGWZ = oldvalues.DAGWZ;
            m_origRNPOR = oldvalues.RNPOR;
            m_origRIFTRM = oldvalues.RIFTRM;
            m_origISPERC = m_model.ISPERC;
        }
        /// <summary>
        /// The array fields get back the snapshot clones, not the working copies. Classes and the
        /// seepage field are not part of the snapshot, so Cancel does not undo edits made to them.
        /// </summary>
        void RestoreOriginalValues()
        {
            // oldvalues is the model's own module object, so every assignment below lands in the
            // model.
            var oldvalues = m_model.GroundwaterModule;
            m_model.ISGWIT = m_origGwType;
            oldvalues.GWSeries = m_origGwSeries;
            oldvalues.GWFactor = m_origGwFactor;
            oldvalues.ISGWIE = m_origISGWIE;
            oldvalues.DAGWZ = m_origDAGWZ;
            oldvalues.RNPOR = m_origRNPOR;
            oldvalues.RIFTRM = m_origRIFTRM;
            m_model.ISPERC = m_origISPERC;
        }
        /// <summary>
        /// Restoring happens only in this click handler; btnCancel's DialogResult.Cancel then
        /// closes the dialog.
        /// </summary>
        void btnCancel_Click(object sender, System.EventArgs e)
        {
            RestoreOriginalValues();
        }
        void frmGroundwater_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
        }
        void frmGroundwater_HelpRequested(object sender, HelpEventArgs e)
        {
            System.Windows.Forms.Control ctrl = (System.Windows.Forms.Control)sender;
            CommonLib.ShowHelp(this);
            // Marking the request handled stops it from being passed on to parent controls.
            e.Handled = true;
        }
        /// <summary>
        /// Edits the seepage field in the field editor, reusing the model's field when one exists.
        /// </summary>
        void btnCompose_Click(object sender, System.EventArgs e)
        {
            EVRALIX.EFDC.Fields.FieldDataType fieldType = EVRALIX.EFDC.Fields.FieldDataType.Groundwater;
            // When there is no seepage field yet, a new INT field is built from SeepageFlag; it is
            // stored on the model only if the field editor returns OK.
            EVRALIX.EFDC.Fields.EfdcField ef = m_model.Seepage;
            if (m_model.Seepage == null) 
                ef = new EVRALIX.EFDC.Fields.EfdcField(m_model, fieldType, (EVRALIX.EFDC.Fields.FieldFileType)m_model.SeepageFlag);
            // Set on a reused field as well, so whatever field is passed to the editor carries the
            // Groundwater type.
            ef.Type = fieldType;
            frmDataField frmDataField = new frmDataField(this, m_model, ef, fieldType);
            Utilities.SetControlCenter(this, frmDataField);
            if (frmDataField.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                m_model.Seepage = ef;
                // Syncing the combo to the field's FileFlag also re-runs the Compose enable rule.
                cboSeepageType.SelectedIndex = ef.FileFlag;
            }
        }
        void cboSeepageType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Compose is only enabled when the seepage type is not the first entry, Constant.
            this.btnCompose.Enabled = cboSeepageType.SelectedIndex > 0;
        }
        /// <summary>
        /// Disposes the component container along with the form when disposing is true.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
        /// <summary>
        /// Lays out the controls and wires the handlers. The groundwater combo's item order maps to
        /// method indices 0 to 3, and the seepage combo's item order maps to flags 0 to 2. Margins
        /// is created hidden and has no click handler wired. Compose starts disabled until a
        /// seepage type above 0 is selected.
        /// </summary>
        void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            this.btnIterationFactor = new System.Windows.Forms.Button();
            this.btnQuantities = new System.Windows.Forms.Button();
            this.btnClasses = new System.Windows.Forms.Button();
            this.btnMargins = new System.Windows.Forms.Button();
            lblSubroutine = new System.Windows.Forms.Label();
            this.cboGroundwaterType = new System.Windows.Forms.ComboBox();
            this.grpSeepage = new System.Windows.Forms.GroupBox();
            this.cboSeepageType = new System.Windows.Forms.ComboBox();
            this.btnCompose = new System.Windows.Forms.Button();
            lblSeepageType = new System.Windows.Forms.Label();
            this.grpSeepage.SuspendLayout();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(328, 184);
            this.btnCancel.Name = "button2";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // button1
            // 
            btnOK.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(247, 184);
            btnOK.Name = "button1";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 7;
            btnOK.Text = "&OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // button3
            // 
            this.btnIterationFactor.Location = new System.Drawing.Point(211, 53);
            this.btnIterationFactor.Margin = new System.Windows.Forms.Padding(4);
            this.btnIterationFactor.Name = "button3";
            this.btnIterationFactor.Size = new System.Drawing.Size(87, 23);
            this.btnIterationFactor.TabIndex = 14;
            this.btnIterationFactor.Text = "Iteration Factor";
            this.btnIterationFactor.UseVisualStyleBackColor = true;
            this.btnIterationFactor.Click += new System.EventHandler(btnIterationFactor_Click);
            // 
            // button4
            // 
            this.btnQuantities.Location = new System.Drawing.Point(306, 53);
            this.btnQuantities.Margin = new System.Windows.Forms.Padding(4);
            this.btnQuantities.Name = "button4";
            this.btnQuantities.Size = new System.Drawing.Size(87, 23);
            this.btnQuantities.TabIndex = 11;
            this.btnQuantities.Text = "Quantities";
            this.btnQuantities.UseVisualStyleBackColor = true;
            this.btnQuantities.Click += new System.EventHandler(btnQuantities_Click);
            // 
            // button1
            // 
            this.btnClasses.Location = new System.Drawing.Point(21, 53);
            this.btnClasses.Margin = new System.Windows.Forms.Padding(4);
            this.btnClasses.Name = "button1";
            this.btnClasses.Size = new System.Drawing.Size(87, 23);
            this.btnClasses.TabIndex = 12;
            this.btnClasses.Text = "Classes";
            this.btnClasses.UseVisualStyleBackColor = true;
            this.btnClasses.Click += new System.EventHandler(btnClasses_Click);
            // 
            // button2
            // 
            this.btnMargins.Location = new System.Drawing.Point(116, 53);
            this.btnMargins.Margin = new System.Windows.Forms.Padding(4);
            this.btnMargins.Name = "button2";
            this.btnMargins.Size = new System.Drawing.Size(87, 23);
            this.btnMargins.TabIndex = 13;
            this.btnMargins.Text = "Margins";
            this.btnMargins.UseVisualStyleBackColor = true;
            this.btnMargins.Visible = false;
            // 
            // label1
            // 
            lblSubroutine.Location = new System.Drawing.Point(12, 15);
            lblSubroutine.Name = "label1";
            lblSubroutine.Size = new System.Drawing.Size(96, 20);
            lblSubroutine.TabIndex = 9;
            lblSubroutine.Text = "Subroutine Call ";
            lblSubroutine.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBox1
            // 
            this.cboGroundwaterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGroundwaterType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, (System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold), System.Drawing.GraphicsUnit.Point, 0);
            this.cboGroundwaterType.FormattingEnabled = true;
            this.cboGroundwaterType.Items.AddRange(new object[] {
            "Disabled Version of EFDC",
            "Infiltration A (Not Medium)",
            "Infiltration B",
            "OBSOLETE Infiltration C (Medium)"});
            this.cboGroundwaterType.Location = new System.Drawing.Point(116, 14);
            this.cboGroundwaterType.Name = "comboBox1";
            this.cboGroundwaterType.Size = new System.Drawing.Size(182, 22);
            this.cboGroundwaterType.TabIndex = 10;
            this.cboGroundwaterType.SelectedIndexChanged += new System.EventHandler(cboGroundwaterType_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.grpSeepage.Controls.Add(this.cboSeepageType);
            this.grpSeepage.Controls.Add(this.btnCompose);
            this.grpSeepage.Controls.Add(lblSeepageType);
            this.grpSeepage.Location = new System.Drawing.Point(13, 93);
            this.grpSeepage.Margin = new System.Windows.Forms.Padding(2);
            this.grpSeepage.Name = "groupBox1";
            this.grpSeepage.Padding = new System.Windows.Forms.Padding(2);
            this.grpSeepage.Size = new System.Drawing.Size(389, 76);
            this.grpSeepage.TabIndex = 15;
            this.grpSeepage.TabStop = false;
            this.grpSeepage.Text = "Seepage Field";
            // 
            // comboBox2
            // 
            this.cboSeepageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSeepageType.FormattingEnabled = true;
            this.cboSeepageType.Items.AddRange(new object[] {
            "Constant",
            "Spatially Variable",
            "LSPC Watershed Mapping"});
            this.cboSeepageType.Location = new System.Drawing.Point(103, 28);
            this.cboSeepageType.Margin = new System.Windows.Forms.Padding(2);
            this.cboSeepageType.Name = "comboBox2";
            this.cboSeepageType.Size = new System.Drawing.Size(182, 21);
            this.cboSeepageType.TabIndex = 30;
            this.cboSeepageType.SelectedIndexChanged += new System.EventHandler(cboSeepageType_SelectedIndexChanged);
            // 
            // button1
            // 
            this.btnCompose.Enabled = false;
            this.btnCompose.Location = new System.Drawing.Point(305, 29);
            this.btnCompose.Name = "button1";
            this.btnCompose.Size = new System.Drawing.Size(75, 23);
            this.btnCompose.TabIndex = 10;
            this.btnCompose.Tag = "I1";
            this.btnCompose.Text = "Compose";
            this.btnCompose.UseVisualStyleBackColor = true;
            this.btnCompose.Click += new System.EventHandler(btnCompose_Click);
            // 
            // label1
            // 
            lblSeepageType.Location = new System.Drawing.Point(5, 28);
            lblSeepageType.Name = "label1";
            lblSeepageType.Size = new System.Drawing.Size(93, 20);
            lblSeepageType.TabIndex = 8;
            lblSeepageType.Text = "Seepage Type";
            lblSeepageType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmGroundwater
            // 
            this.AcceptButton = btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(415, 219);
            this.Controls.Add(this.grpSeepage);
            this.Controls.Add(this.btnIterationFactor);
            this.Controls.Add(this.btnQuantities);
            this.Controls.Add(this.btnClasses);
            this.Controls.Add(this.btnMargins);
            this.Controls.Add(lblSubroutine);
            this.Controls.Add(this.cboGroundwaterType);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGroundwater";
            this.Tag = "M3";
            this.Text = "Groundwater";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(frmGroundwater_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(frmGroundwater_HelpRequested);
            this.grpSeepage.ResumeLayout(false);
            this.ResumeLayout(false);

		}
	}
}
