/*
 * Edits the initial toxic concentrations for the water column and the sediment bed, one toxic
 * class at a time. Setup deep-clones the module's water-column and bed arrays and copies its class
 * list, so edits go to working copies. Choosing another class in the combo box first writes the
 * controls back into the previous class, then loads the new one. The "Set by Cell" buttons open an
 * interpolation dialog on the working arrays. OK writes the classes and the water-column array
 * back to the module, refills bed cells for every class marked constant, then assigns the bed
 * array.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;
using static EVRALIX.CommonLib;

namespace EVRALIX.EE
{
    /// <summary>
    /// Form to edit the initial conditions associated with
    /// toxic chemicals. Usage:
    ///     frmIC_Toxic dlg = new frmIC_Toxic(this, OnRefresh, submodel, menuItem);
    /// where:
    ///     this = link to parent form
    ///     OnRefresh = link to event handler for Form Cancel
    ///     model = reference to model
    ///     menuItem = MainMenuItems value indicating which submenu item was selected.
    /// </summary>
    public class frmIC_Toxic : Form
    {
        /// <summary>
        /// The Sub-Windows(parent) that owns this form
        /// </summary>
        protected Form m_parent;

        /// <summary>
        /// The submodel to use when setting and getting parameters.
        /// </summary>
        protected Model                         m_model;
        /// <summary>
        /// Toxic module of the current model; the source of the snapshots and the target of
        /// GetControls.
        /// </summary>
        protected  EVRALIX.EFDC.ToxicModule        m_toxmod;
        /// <summary>
        /// Invoked after OK, once GetControls has written the edits back; may be null.
        /// </summary>
        private EventHandler                    m_OnRefreshEventHandler;

        /// <summary>
        /// The EE parameters set for this form.
        /// </summary>
        protected EEParameter[] sParam;

        // contains a copy of certain parameters to check for consistency between states of the module
        private double m_oldLoadSalinityWC, m_oldLoadSalinityBed;

        // contains a list of toxics class. One entry per toxic chemical class modeled.
        private List<string> m_toxics;

        // contain temporary copies of the 3D grid data for each toxic chemical class.
        //
        // Toxic concentration. Dimensions are the number classes, the number of cells
        // and the number layers in the model.
        private float[][][] m_tox;

        // toxic water column sediment concentration
        //
        // Dimensions are the number classes, the number of cells
        // and the number layers in the model.
        private float[][][] m_bics;

        // The selected class when form was loaded
        private System.Int32 m_SelectedClass;

        // List of toxics class. One entry per toxic chemical class modeled.
        protected List<ToxicClass> m_Classes;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region UI Fields

        private System.Windows.Forms.GroupBox   grpLocation;
        private System.Windows.Forms.ComboBox   cbToxic;
        private System.Windows.Forms.Button     btnSetBedTox;
        private System.Windows.Forms.TextBox    txtBedConc;
        private System.Windows.Forms.Button     btnSetToxConc;
        private System.Windows.Forms.Label      label1;
        private System.Windows.Forms.Label      label2;
        private System.Windows.Forms.TextBox    txtWCConc;
        private System.Windows.Forms.Label      label3;
        private System.Windows.Forms.Button     btnUpdate;
        private System.Windows.Forms.Button     btnCancel;
        private System.Windows.Forms.GroupBox   gbWater;
        private System.Windows.Forms.TextBox    txtWC;
        private System.Windows.Forms.Label      labInitWCConc;
        private System.Windows.Forms.GroupBox   gbSediment;
        private System.Windows.Forms.RadioButton rbTypeGram;
        private System.Windows.Forms.TextBox    txtBC;
        private System.Windows.Forms.Label      label7;
        private System.Windows.Forms.RadioButton rbTypeAreal;
        private System.Windows.Forms.RadioButton rbTypeConc;
        private System.Windows.Forms.ToolTip    ttSetTox;
        /// <summary>
        /// Checked means the bed uses the single constant in txtBC; it is one of the two inputs
        /// that SetValuesForClass turns into ICFLAG.
        /// </summary>
        private System.Windows.Forms.CheckBox cbByPool;
        /// <summary>
        /// Checked means the water column uses the single constant in txtWC; it is the other input
        /// to ICFLAG.
        /// </summary>
        private System.Windows.Forms.CheckBox cbToxssConcIn;
        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor used to create the controls of this form.
        /// </summary>
        public frmIC_Toxic()
        {
            // Created before SetControls runs, because SetControls appends one name per class to
            // it.
            m_toxics = new List<string>();
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent form.</param>
        /// <param name="OnRefreshEventHandler">Event handle to process form cancel.</param>
        /// <param name="model">The model to use when setting and getting parameters.</param>
        /// <param name="item">The menuitem used by this form to manage "context sensitive" parameters.</param>
        public frmIC_Toxic(Form parent, EventHandler OnRefreshEventHandler, Model model, MainMenuItems item)
            : this()
        {
            m_parent = parent;
            m_OnRefreshEventHandler = OnRefreshEventHandler;
            // Runs after InitializeComponent in the chained constructor, so every control it
            // touches already exists.
            SetControls(model, item);
        }

        public void SetControls(Model model, MainMenuItems item)
        {
            // With a null model no field is set, and the form stays empty.
            if (model == null) return; //Prevents check from executing when DLL(s) do not match EXE

            m_model = model;
            m_toxmod = m_model.ToxicModule;

            // Each menu item enables only its own group; ToxicModule enables both.
            gbWater.Enabled = (item == MainMenuItems.ToxicWCIC || item == MainMenuItems.ToxicModule);
            gbSediment.Enabled = (item == MainMenuItems.ToxicBedIC || item == MainMenuItems.ToxicModule);

            // Don't delete!  This is where we save the current state the equations so we can cancel.
            m_tox =  DeepCopyByExpressionTrees.DeepClone<float[][][]>(m_model.ToxicModule.ToxWC); //Issue #153
            // Together with the line above, this snapshots both grids. The "Set by Cell" dialogs
            // and UpdateBedConcentrations work only on these copies.
            m_bics = DeepCopyByExpressionTrees.DeepClone<float[][][]>(m_toxmod.BedToxicIC); //Issue #153

            // Fetch cached copy of state variables
            m_Classes = m_toxmod.CopyToxClasses(m_toxmod.Classes);

            // These names become the class labels passed to the interpolation dialogs.
            foreach (ToxicClass cls in m_Classes)
                m_toxics.Add(cls.ToString());

            // The combo box is filled first, so SelectToxicClass can read the selected index.
            InitializeToxClasses();
            SelectToxicClass();
        }

        private void InitializeToxClasses()
        {
            cbToxic.Items.Clear();
            // Display values are 1-based class numbers, while the combo index stays 0-based and
            // indexes m_Classes directly. The loop expects m_Classes to hold at least NTOX
            // entries.
            for (int c = 0; c < m_toxmod.NTOX; c++)
                cbToxic.Items.Add(new ComboboxItem(m_Classes[c].Name, c + 1));

            // Setting SelectedIndex here raises SelectedIndexChanged, but that handler does
            // nothing while the combo box is not focused. SelectToxicClass is therefore called
            // explicitly afterwards.
            if (cbToxic.Items.Count > 0)
                cbToxic.SelectedIndex = 0;
        }

        private void cbToxic_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Limits the handler to user selections, so changes made in code do not save and
            // reload a class.
            if (cbToxic.Focused)
            {
                // At this point m_SelectedClass still holds the previous index, so this saves the
                // previous class. SelectToxicClass then reads the new index. Swapping the two
                // calls would write the old controls into the new class.
                SetValuesForClass();
                SelectToxicClass();
            }
        }

        /// <summary>
        /// Loads the selected class into the controls and refreshes the average boxes. The old
        /// averages are captured after the refresh, so they match the values shown for the newly
        /// selected class. CheckLoadingNeeds compares against these values.
        /// </summary>
        private void SelectToxicClass()
        {
            // Later edits and saves use this field, not the combo box.
            m_SelectedClass = cbToxic.SelectedIndex;
            if (m_SelectedClass < 0) return;

            // Get the toxic class
            ToxicClass cls = m_Classes[m_SelectedClass];

            // init the check boxes and data entry fields
            txtWC.Text = cls.TOXINTW.ToString();
            // ICFLAG encodes which constants apply: 0 means both, 1 means bed only, 2 means water
            // column only, and 3 means neither. Values 0 and 2 mean a constant water-column value.
            if (cls.ICFLAG == 0 || cls.ICFLAG == 2)
            {
                // WC initial conditions must be specified
                cbToxssConcIn.Checked = true;
                txtWC.Enabled = true;
                btnSetToxConc.Enabled = false;
            }
            else
            {
                // WC initial conditions do not have to be specified
                cbToxssConcIn.Checked = false;
                txtWC.Enabled = false;
                btnSetToxConc.Enabled = true;
            }

            txtBC.Text = cls.TOXINTB.ToString();
            // Values 0 and 1 mean a constant bed value. While it is constant, the unit radio
            // buttons apply and per-cell editing is disabled.
            if (cls.ICFLAG == 0 || cls.ICFLAG == 1)
            {
                // Bed initial conditions must be specified
                cbByPool.Checked = true;
                txtBC.Enabled = true;
                rbTypeConc.Enabled = true;
                rbTypeAreal.Enabled = true;
                rbTypeGram.Enabled = true;
                btnSetBedTox.Enabled = false;
            }
            else
            {
                // Bed initial conditions do not have to be specified
                cbByPool.Checked = false;
                txtBC.Enabled = false;
                rbTypeConc.Enabled = false;
                rbTypeAreal.Enabled = false;
                rbTypeGram.Enabled = false;
                btnSetBedTox.Enabled = true;
            }

            // Maps bed units 0, 1 and 2 to the three radio buttons. Any other value leaves the
            // previous radio choice in place.
            if (cls.ITXBDUT == 0)
                rbTypeConc.Checked = true;
            if (cls.ITXBDUT == 1)
                rbTypeAreal.Checked = true;
            if (cls.ITXBDUT == 2)
                rbTypeGram.Checked = true;

            // The averages come from the working arrays for the selected class.
            UpdateWCAndBedConcentrations();

            // Save the load concentrations in case user cancels. TryParse leaves 0 on unparsable
            // text, so an empty box counts as an average of zero.
            Double.TryParse(txtWCConc.Text, out m_oldLoadSalinityWC);
            // These saved values are the baseline for CheckLoadingNeeds, so they must be captured
            // after the averages are refreshed.
            Double.TryParse(txtBedConc.Text, out m_oldLoadSalinityBed);
        }

        /// <summary>
        /// The button's DialogResult is OK, so the form closes after this handler runs.
        /// </summary>
        void btnUpdate_Click(object sender, EventArgs e)
        {
            GetControls();

            // Send the event back to the parent form
            m_OnRefreshEventHandler?.Invoke(sender, null);
        }

        /// <summary>
        /// Get the toxic class corresponding to what the user selected, put the changes to the data.
        /// </summary>
        private void SetValuesForClass()
        {
            // -1 means the combo box is empty, and there is no class to write into.
            if (m_SelectedClass < 0) return;

            // Get the toxic to set
            ToxicClass cls = m_Classes[m_SelectedClass];

            // TryParse stores 0 in TOXINTW when the text does not parse, so invalid input becomes
            // zero rather than keeping the old value.
            if (cbToxssConcIn.Checked)
                Double.TryParse(txtWC.Text, out cls.TOXINTW);

            if (cbByPool.Checked)
            {
                if (rbTypeConc.Checked)
                    cls.ITXBDUT = 0;
                if (rbTypeAreal.Checked)
                    cls.ITXBDUT = 1;
                if (rbTypeGram.Checked)
                    cls.ITXBDUT = 2;

                // Bed units and the bed constant are written only when the bed uses a constant.
                // Otherwise the per-cell bed data is what counts.
                Double.TryParse(txtBC.Text, out cls.TOXINTB);
            }

            // For example, water-column constant checked and bed constant unchecked gives ICFLAG
            // 2. The four branches cover every combination of the two check boxes.
            if (cbToxssConcIn.Checked && cbByPool.Checked)
                cls.ICFLAG = 0;
            else if (!cbToxssConcIn.Checked && cbByPool.Checked)
                cls.ICFLAG = 1;
            else if (cbToxssConcIn.Checked && !cbByPool.Checked)
                cls.ICFLAG = 2;
            else if (!cbToxssConcIn.Checked && !cbByPool.Checked)
                cls.ICFLAG = 3;

            // Any change to the restart settings happens on the model immediately, not when OK is
            // pressed.
            CheckLoadingNeeds();
        }

        /// <summary>
        /// Update EE UI control blocks for this form
        /// </summary>
        public void GetControls()
        {
            // Saves the currently shown class first, so the class list written back below includes
            // the latest edits.
            SetValuesForClass();

            // Reset the toxic classes
            m_toxmod.Classes = m_Classes;

            // Reset WC concentrations
            m_toxmod.ToxWC = m_tox;

            // Update sediment concentrations
            UpdateBedConcentrations();

            // Reset sediment initial concentrations
            m_toxmod.BedToxicIC = m_bics;
        }

        /// <summary>
        /// For each class with a constant bed (ICFLAG 0 or 1), every cell and layer gets TOXINTB
        /// scaled by the unit. With unit 0, TOXINTB 2 and layer thickness 0.5 give 1.0. With unit
        /// 1, TOXINTB 2 and sediment masses 300 and 200 give 2 × 500/1000 = 1.0. With unit 2, the
        /// value is stored unchanged. The flags are read from m_toxmod.Classes, so this must run
        /// after GetControls assigns m_Classes.
        /// </summary>
        private void UpdateBedConcentrations()
        {
            for (int tox = 0; tox < m_model.NTOX; tox++)
            {
                if (m_toxmod.Classes[tox].ICFLAG == 0 || m_toxmod.Classes[tox].ICFLAG == 1)
                {
                    for (int c = 0; c < m_model.Grid.LC; c++)
                    {
                        for (int L = 0; L < m_model.KB; L++)
                        {
                            m_bics[tox][c][L] = (float)m_toxmod.Classes[tox].TOXINTB;
                            if (m_toxmod.Classes[tox].ITXBDUT == 0)  // Concentration per cell
                                m_bics[tox][c][L] *= m_model.SedimentModule.ThicknessIC[c][L];

                            // sum of all segments (g/kg sed ?)
                            else if (m_toxmod.Classes[tox].ITXBDUT == 1)
                            {
                                float dSum = 0f;
                                for (int nx = 0; nx < m_model.NSXD; nx++)
                                    dSum += m_model.SedimentModule.MassIC[nx][c][L];

                                // Total sediment mass in the cell layer across all NSXD classes,
                                // divided by 1000, scales the constant.
                                m_bics[tox][c][L] *= dSum / 1000f;
                            }
                        }
                    }
                }
            }
        }

        private void btnSetToxConc_Click(object sender, EventArgs e)
        {
            // Edits the whole working water-column array, starting at the selected class.
            frmInterpClass<string> dlg = new frmInterpClass<string>(m_model.Grid, m_tox, m_toxics, cbToxic.SelectedIndex, 0);   //Issue #153/#146
            dlg.Text = Constants.InterpolationFormTitle + " - Toxic Concentration";
            Utilities.SetControlCenter(this, dlg);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // Only OK replaces the working array; a cancelled dialog leaves m_tox unchanged.
                m_tox = dlg.Results;

                int idx = cbToxic.SelectedIndex;
                if (idx >= 0 && idx < m_Classes.Count)
                {
                    TrackLogs.InsertCode(95001);
                    // Only the first element of the returned array is shown as the average.
                    float[] avg = m_toxmod.WCAverage(m_tox[idx], -1);   //Issue #153/#146
                    txtWCConc.Text = avg[0].ToString("0.00E+00");
                }
            }
        }
        /// <summary>
        /// Set the average concentrations in the UI controls
        /// </summary>
        private void UpdateWCAndBedConcentrations()
        {
            // Also resynchronises m_SelectedClass with the combo box.
            m_SelectedClass = cbToxic.SelectedIndex;
            if (m_SelectedClass >= 0 && m_SelectedClass < m_Classes.Count)
            {
                float[] avg = m_toxmod.WCAverage(m_tox[m_SelectedClass], -1);
                txtWCConc.Text = avg[0].ToString("0.00E+00");

                float bed = GetAverageBedConc(m_SelectedClass);
                // The bed uses "E" format while the water column uses "0.00E+00".
                // CheckLoadingNeeds parses both back and compares them with a 0.0001 tolerance.
                txtBedConc.Text = bed.ToString("E");
            }
        }

        /// <summary>
        /// Set the initial bed condition at a station
        /// </summary>
        private void btnSetBedTox_Click(object sender, EventArgs e)
        {
            ToxicClass cls = m_Classes[cbToxic.SelectedIndex];

            // The bed constant and units are copied into the working class before the dialog
            // opens, because the dialog receives m_Classes.
            Double.TryParse(txtBC.Text, out cls.TOXINTB);
            // Hands the working bed array to the module before the dialog is shown.
            m_toxmod.BedToxicIC = m_bics;

            if (rbTypeConc.Checked) cls.ITXBDUT = 0;
            if (rbTypeAreal.Checked) cls.ITXBDUT = 1;
            if (rbTypeGram.Checked) cls.ITXBDUT = 2;

            frmInterpClass<string> dlg = new frmInterpClass<string>(m_model.Grid, m_bics, m_toxics, cbToxic.SelectedIndex, m_toxmod, m_Classes);
            dlg.Text = Constants.InterpolationFormTitle + " - Bed Toxic Concentration";
            // The dialog gets one layer per bed layer (KB).
            dlg.LyrCnt = m_model.KB;
            Utilities.SetControlCenter(this, dlg);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                TrackLogs.InsertCode(95002);
                // The working bed array is replaced only when the dialog returns OK.
                m_bics = dlg.Results;

                int idx = cbToxic.SelectedIndex;
                if (idx >= 0 && idx < m_toxmod.Classes.Count)
                {
                    // Re-selects the radio button that matches cls.ITXBDUT after the dialog
                    // returns.
                    if (cls.ITXBDUT == 0) rbTypeConc.Checked = true;
                    if (cls.ITXBDUT == 1) rbTypeAreal.Checked = true;
                    if (cls.ITXBDUT == 2) rbTypeGram.Checked = true;

                    float bed = GetAverageBedConc(idx);
                    txtBedConc.Text = bed.ToString("E");
                }
            }
        }

        // Compute the average bed concentration
        private float GetAverageBedConc(int tox)
        {
            // Sediment bed pool concentraion volume concentration computation
            double deltaWeightedVolume = 0.0;
            // Returns an area-weighted average over the cells included by the bed map (all cells
            // when ISBEDMAP is 0). Each included cell gets a thickness-weighted mean of its
            // layers, multiplied by the cell area. For one cell of area 10 with layers of
            // thickness 1 and 3 holding 2 and 4, the sum is (2 + 12) / 4 × 10 = 35. Dividing by
            // the area of 10 gives 3.5.
            double volume = 0.0;
            double deltaLayerThickness;
            double thickness;
            double deltaCellArea;
            double totalArea = 0.0;

            for (int c = 0; c < m_model.Grid.LC; c++)
            {
                if (m_model.SedimentBed.ISBEDMAP == 0 || m_model.SedimentBed.BedMap[c] > 0) // don't do this cell if it's not part of the plot
                {
                    deltaWeightedVolume = 0.0;
                    thickness = 0.0;
                    EVRALIX.EFDC.Cell cell = m_model.Grid.Cells[c];
                    // Area is added before the thickness test, so cells with zero bed thickness
                    // still count in the denominator and pull the average down.
                    totalArea += cell.Area;

                    // Total depth of column
                    for (int L = 0; L < m_model.KB; L++)
                        thickness += m_model.SedimentModule.ThicknessIC[c][L];

                    // Skips columns with no thickness, which also avoids dividing by zero below.
                    if (thickness > 0.0)
                    {
                        // Start or develop weighted sum of volumes
                        deltaLayerThickness = 0.0;
                        for (int L = 0; L < m_model.KB; L++)
                        {
                            deltaWeightedVolume = 0.0;

                            for (int s = 0; s < m_model.NSXD; s++)
                                deltaWeightedVolume += m_model.SedimentModule.MassIC[s][c][L];

                            // The summed sediment mass serves only as a test: layers with no
                            // sediment add nothing to the weighted sum.
                            if (deltaWeightedVolume > 0.0)
                                deltaLayerThickness += m_bics[tox][c][L] * m_model.SedimentModule.ThicknessIC[c][L];
                        }
                        deltaCellArea = cell.Area;
                        volume += deltaLayerThickness * deltaCellArea / thickness;
                    }
                }
            }
            // With no included cells, the average is 0 instead of a division by zero.
            if (totalArea > 0.0)
                volume /= totalArea;
            else
                volume = 0;
            return (float)volume;
        }



        /// <summary>
        /// Check changes to restart parameters.
        /// </summary>
        private void CheckLoadingNeeds()
        {
            // Check changes to restart parameters.
            if (m_model.Restart.ISRESTI > 0 && m_model.Restart.ISCI[5] > 0)
            {
                // Runs only while a restart is active and ISCI[5] is positive. The displayed
                // water-column average is compared with the value captured when the class was
                // loaded. A difference over 0.0001 clears ISRESTI and ICONTINUE on the model and
                // shows a message.
                Double dSalinity = 0;
                Double.TryParse(txtWCConc.Text, out dSalinity);
                if (Math.Abs(dSalinity - m_oldLoadSalinityWC) > .0001)
                {
                    MessageBox.Show("Toxic restart WC concentration options have been deactivated.", EE_Config.ApplicationName());
                    m_model.Restart.ISRESTI = 0;
                    m_model.Restart.ICONTINUE = 0;
                }

                // The bed comparison runs only if the water-column check has not already turned
                // the restart off, so at most one message appears.
                if (m_model.Restart.ISRESTI > 0)
                {
                    dSalinity = 0;
                    Double.TryParse(txtBedConc.Text, out dSalinity);
                    if (Math.Abs(dSalinity - m_oldLoadSalinityBed) > .0001)
                    {
                        MessageBox.Show("Toxic restart sediment concentration options have been deactivated.", EE_Config.ApplicationName());
                        m_model.Restart.ISRESTI = 0;
                        m_model.Restart.ICONTINUE = 0;
                    }
                }
            }
        }

        private void txtWC_Leave(object sender, EventArgs e)
        {
            if (m_SelectedClass < 0) return;
            // Writes straight into the working class when focus leaves the box. Unparsable text
            // stores 0.
            Double.TryParse(txtWC.Text, out m_Classes[m_SelectedClass].TOXINTW);
        }

        /// <summary>
        /// KeyPress fires before the typed character reaches Text, so this parse misses the latest
        /// keystroke. txtBC_Leave repeats it with the final text.
        /// </summary>
        private void txtBC_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (m_SelectedClass < 0) return;
            Double.TryParse(txtBC.Text, out m_Classes[m_SelectedClass].TOXINTB);
        }

        private void txtBC_Leave(object sender, EventArgs e)
        {
            // The event arguments are not read, so null is passed.
            txtBC_KeyPress(sender, null);
        }

        private void frmIC_Toxic_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            ShowHelp(this);
        }

        private void frmIC_Toxic_HelpRequested(object sender, HelpEventArgs e)
        {
            ShowHelp(this);
            // Marks the help request as handled after showing help.
            e.Handled = true;
        }

        private void rbTypeGram_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbTypeAreal_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbTypeConc_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Switches between the constant entry and the per-cell button. The states match those
        /// SelectToxicClass sets for the same check state.
        /// </summary>
        private void cbToxssConcIn_CheckedChanged(object sender, EventArgs e)
        {
            if (cbToxssConcIn.Checked)
            {
                txtWC.Enabled = true;
                btnSetToxConc.Enabled = false;
            }
            else
            {
                txtWC.Enabled = false;
                btnSetToxConc.Enabled = true;
            }
        }

        /// <summary>
        /// A constant bed enables the value box and unit choices and disables per-cell editing.
        /// Unchecking reverses every state.
        /// </summary>
        private void cbByPool_CheckedChanged(object sender, EventArgs e)
        {
            if (cbByPool.Checked)
            {
                txtBC.Enabled = true;
                rbTypeConc.Enabled = true;
                rbTypeAreal.Enabled = true;
                rbTypeGram.Enabled = true;
                btnSetBedTox.Enabled = false;
            }
            else
            {
                txtBC.Enabled = false;
                rbTypeConc.Enabled = false;
                rbTypeAreal.Enabled = false;
                rbTypeGram.Enabled = false;
                btnSetBedTox.Enabled = true;
            }
        }

        private void frmIC_Toxic_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed; it owns the tooltip.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIC_Toxic));
            this.grpLocation = new System.Windows.Forms.GroupBox();
            this.gbSediment = new System.Windows.Forms.GroupBox();
            this.cbByPool = new System.Windows.Forms.CheckBox();
            this.rbTypeGram = new System.Windows.Forms.RadioButton();
            this.txtBC = new System.Windows.Forms.TextBox();
            this.rbTypeAreal = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.btnSetBedTox = new System.Windows.Forms.Button();
            this.rbTypeConc = new System.Windows.Forms.RadioButton();
            this.txtBedConc = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gbWater = new System.Windows.Forms.GroupBox();
            this.cbToxssConcIn = new System.Windows.Forms.CheckBox();
            this.txtWC = new System.Windows.Forms.TextBox();
            this.labInitWCConc = new System.Windows.Forms.Label();
            this.txtWCConc = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSetToxConc = new System.Windows.Forms.Button();
            this.cbToxic = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.ttSetTox = new System.Windows.Forms.ToolTip(this.components);
            this.grpLocation.SuspendLayout();
            this.gbSediment.SuspendLayout();
            this.gbWater.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpLocation
            // 
            this.grpLocation.Controls.Add(this.gbSediment);
            this.grpLocation.Controls.Add(this.gbWater);
            this.grpLocation.Controls.Add(this.cbToxic);
            this.grpLocation.Controls.Add(this.label1);
            this.grpLocation.Location = new System.Drawing.Point(12, 12);
            this.grpLocation.Name = "grpLocation";
            this.grpLocation.Size = new System.Drawing.Size(409, 272);
            this.grpLocation.TabIndex = 1;
            this.grpLocation.TabStop = false;
            this.grpLocation.Text = "Toxic Initial Conditions";
            // 
            // gbSediment
            // 
            this.gbSediment.Controls.Add(this.cbByPool);
            this.gbSediment.Controls.Add(this.rbTypeGram);
            this.gbSediment.Controls.Add(this.txtBC);
            this.gbSediment.Controls.Add(this.rbTypeAreal);
            this.gbSediment.Controls.Add(this.label7);
            this.gbSediment.Controls.Add(this.btnSetBedTox);
            this.gbSediment.Controls.Add(this.rbTypeConc);
            this.gbSediment.Controls.Add(this.txtBedConc);
            this.gbSediment.Controls.Add(this.label2);
            this.gbSediment.Location = new System.Drawing.Point(9, 127);
            this.gbSediment.Name = "gbSediment";
            this.gbSediment.Size = new System.Drawing.Size(389, 135);
            this.gbSediment.TabIndex = 6;
            this.gbSediment.TabStop = false;
            this.gbSediment.Text = "Sediment Bed";
            // 
            // cbByPool
            // 
            this.cbByPool.AutoSize = true;
            this.cbByPool.Location = new System.Drawing.Point(224, 22);
            this.cbByPool.Margin = new System.Windows.Forms.Padding(2);
            this.cbByPool.Name = "cbByPool";
            this.cbByPool.Size = new System.Drawing.Size(90, 17);
            this.cbByPool.TabIndex = 15;
            this.cbByPool.Text = "Use Constant";
            this.cbByPool.UseVisualStyleBackColor = true;
            this.cbByPool.CheckedChanged += new System.EventHandler(this.cbByPool_CheckedChanged);
            // 
            // rbTypeGram
            // 
            this.rbTypeGram.AutoSize = true;
            this.rbTypeGram.Location = new System.Drawing.Point(146, 61);
            this.rbTypeGram.Name = "rbTypeGram";
            this.rbTypeGram.Size = new System.Drawing.Size(168, 17);
            this.rbTypeGram.TabIndex = 14;
            this.rbTypeGram.TabStop = true;
            this.rbTypeGram.Tag = "2";
            this.rbTypeGram.Text = "Mass per Gram of Sediment";
            this.rbTypeGram.UseVisualStyleBackColor = true;
            this.rbTypeGram.CheckedChanged += new System.EventHandler(this.rbTypeGram_CheckedChanged);
            // 
            // txtBC
            // 
            this.txtBC.Location = new System.Drawing.Point(146, 21);
            this.txtBC.Name = "txtBC";
            this.txtBC.Size = new System.Drawing.Size(74, 20);
            this.txtBC.TabIndex = 10;
            this.txtBC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBC_KeyPress);
            this.txtBC.Leave += new System.EventHandler(this.txtBC_Leave);
            // 
            // rbTypeAreal
            // 
            this.rbTypeAreal.AutoSize = true;
            this.rbTypeAreal.Location = new System.Drawing.Point(146, 80);
            this.rbTypeAreal.Name = "rbTypeAreal";
            this.rbTypeAreal.Size = new System.Drawing.Size(135, 17);
            this.rbTypeAreal.TabIndex = 8;
            this.rbTypeAreal.TabStop = true;
            this.rbTypeAreal.Tag = "1";
            this.rbTypeAreal.Text = "Areal Mass";
            this.rbTypeAreal.UseVisualStyleBackColor = true;
            this.rbTypeAreal.CheckedChanged += new System.EventHandler(this.rbTypeAreal_CheckedChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(9, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(136, 20);
            this.label7.TabIndex = 9;
            this.label7.Text = "Initial Bed Concentration:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSetBedTox
            // 
            this.btnSetBedTox.Location = new System.Drawing.Point(225, 107);
            this.btnSetBedTox.Name = "btnSetBedTox";
            this.btnSetBedTox.Size = new System.Drawing.Size(75, 23);
            this.btnSetBedTox.TabIndex = 13;
            this.btnSetBedTox.Text = "Set by Cell";
            this.btnSetBedTox.UseVisualStyleBackColor = true;
            this.btnSetBedTox.Click += new System.EventHandler(this.btnSetBedTox_Click);
            // 
            // rbTypeConc
            // 
            this.rbTypeConc.AutoSize = true;
            this.rbTypeConc.Location = new System.Drawing.Point(146, 42);
            this.rbTypeConc.Name = "rbTypeConc";
            this.rbTypeConc.Size = new System.Drawing.Size(181, 17);
            this.rbTypeConc.TabIndex = 1;
            this.rbTypeConc.TabStop = true;
            this.rbTypeConc.Tag = "0";
            this.rbTypeConc.Text = "Bulk Concentration";
            this.rbTypeConc.UseVisualStyleBackColor = true;
            this.rbTypeConc.CheckedChanged += new System.EventHandler(this.rbTypeConc_CheckedChanged);
            // 
            // txtBedConc
            // 
            this.txtBedConc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtBedConc.Location = new System.Drawing.Point(146, 110);
            this.txtBedConc.Name = "txtBedConc";
            this.txtBedConc.ReadOnly = true;
            this.txtBedConc.Size = new System.Drawing.Size(74, 20);
            this.txtBedConc.TabIndex = 12;
            this.ttSetTox.SetToolTip(this.txtBedConc, "Average bed concentration");
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(142, 20);
            this.label2.TabIndex = 11;
            this.label2.Text = "Average Bed Concentration:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbWater
            // 
            this.gbWater.Controls.Add(this.cbToxssConcIn);
            this.gbWater.Controls.Add(this.txtWC);
            this.gbWater.Controls.Add(this.labInitWCConc);
            this.gbWater.Controls.Add(this.txtWCConc);
            this.gbWater.Controls.Add(this.label3);
            this.gbWater.Controls.Add(this.btnSetToxConc);
            this.gbWater.Location = new System.Drawing.Point(9, 39);
            this.gbWater.Name = "gbWater";
            this.gbWater.Size = new System.Drawing.Size(389, 82);
            this.gbWater.TabIndex = 3;
            this.gbWater.TabStop = false;
            this.gbWater.Text = "Water Column";
            // 
            // cbToxssConcIn
            // 
            this.cbToxssConcIn.AutoSize = true;
            this.cbToxssConcIn.Location = new System.Drawing.Point(237, 21);
            this.cbToxssConcIn.Margin = new System.Windows.Forms.Padding(2);
            this.cbToxssConcIn.Name = "cbToxssConcIn";
            this.cbToxssConcIn.Size = new System.Drawing.Size(90, 17);
            this.cbToxssConcIn.TabIndex = 16;
            this.cbToxssConcIn.Text = "Use Constant";
            this.cbToxssConcIn.UseVisualStyleBackColor = true;
            this.cbToxssConcIn.CheckedChanged += new System.EventHandler(this.cbToxssConcIn_CheckedChanged);
            // 
            // txtWC
            // 
            this.txtWC.Location = new System.Drawing.Point(146, 21);
            this.txtWC.Name = "txtWC";
            this.txtWC.Size = new System.Drawing.Size(74, 20);
            this.txtWC.TabIndex = 2;
            this.txtWC.Leave += new System.EventHandler(this.txtWC_Leave);
            // 
            // labInitWCConc
            // 
            this.labInitWCConc.Location = new System.Drawing.Point(32, 21);
            this.labInitWCConc.Name = "labInitWCConc";
            this.labInitWCConc.Size = new System.Drawing.Size(113, 20);
            this.labInitWCConc.TabIndex = 1;
            this.labInitWCConc.Text = "Initial Concentration:";
            this.labInitWCConc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWCConc
            // 
            this.txtWCConc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtWCConc.Location = new System.Drawing.Point(146, 48);
            this.txtWCConc.Name = "txtWCConc";
            this.txtWCConc.ReadOnly = true;
            this.txtWCConc.Size = new System.Drawing.Size(74, 20);
            this.txtWCConc.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(139, 20);
            this.label3.TabIndex = 3;
            this.label3.Text = "Average Concentration:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnSetToxConc
            // 
            this.btnSetToxConc.Location = new System.Drawing.Point(235, 46);
            this.btnSetToxConc.Name = "btnSetToxConc";
            this.btnSetToxConc.Size = new System.Drawing.Size(75, 23);
            this.btnSetToxConc.TabIndex = 5;
            this.btnSetToxConc.Text = "Set by Cell";
            this.btnSetToxConc.UseVisualStyleBackColor = true;
            this.btnSetToxConc.Click += new System.EventHandler(this.btnSetToxConc_Click);
            // 
            // cbToxic
            // 
            this.cbToxic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbToxic.FormattingEnabled = true;
            this.cbToxic.Location = new System.Drawing.Point(155, 12);
            this.cbToxic.Name = "cbToxic";
            this.cbToxic.Size = new System.Drawing.Size(154, 21);
            this.cbToxic.TabIndex = 2;
            this.cbToxic.SelectedIndexChanged += new System.EventHandler(this.cbToxic_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(38, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(116, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Toxic Class:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(346, 290);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 38;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnUpdate
            // 
            this.btnUpdate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnUpdate.Location = new System.Drawing.Point(241, 290);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 37;
            this.btnUpdate.Text = "OK";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // frmIC_Toxic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(431, 320);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.grpLocation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmIC_Toxic";
            this.Tag = "Toxics";
            this.Text = "Toxic Initial Conditions";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmIC_Toxic_HelpButtonClicked);
            this.Load += new System.EventHandler(this.frmIC_Toxic_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmIC_Toxic_HelpRequested);
            this.grpLocation.ResumeLayout(false);
            this.gbSediment.ResumeLayout(false);
            this.gbSediment.PerformLayout();
            this.gbWater.ResumeLayout(false);
            this.gbWater.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
