/*
 * Lets the user change model input values for the cells in a selection. Picking a group fills the
 * parameter list, and picking a parameter decides which index and layer choices are enabled and
 * fills the index list. Each arithmetic button parses the value box and passes a factor and an
 * offset to ApplyOperation. ApplyOperation branches on the chosen parameter's id and writes a
 * field on each selected Cell, a module-wide scalar, or a per-cell array through helpers that read
 * the radio buttons, cboIndex and nudLayer at that moment. The handlers share m_model,
 * m_selection, m_par and m_group, and after each applied change the open 2D and 3D views redraw
 * and OnDataUpdated listeners are told.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX;
using EVRALIX.EFDC;
using EVRALIX.EFDC.Parameter;

namespace EVRALIX.EE
{
    /// <summary>
    /// Dialog that holds references to a model and a selection and writes straight into the model's
    /// arrays and cell fields. Every button click takes effect at once, so closing the form undoes
    /// nothing.
    /// </summary>
    public class frmSelectOpt : System.Windows.Forms.Form
    {

        #region Event definitions

        /// <summary>
        /// Raised by each arithmetic button after ApplyOperation returns, with the clicked button
        /// and its event arguments passed through. Assign skips it when its range check fails.
        /// </summary>
        public event System.EventHandler OnDataUpdated;

        #endregion

        #region  Fields 

        /// <summary>
        /// Model whose cells, modules and arrays are edited. ApplyOperation and the selection
        /// handlers use it without a null check; only BindParameterList and the index-binding
        /// helpers test it.
        /// </summary>
        private EVRALIX.EFDC.Model m_model;
        /// <summary>
        /// Set of objects picked elsewhere; only the Cell entries are edited, each at array slot ID
        /// - 1. With a null selection every button returns before doing anything.
        /// </summary>
        private EVRALIX.Selection m_selection;
        /// <summary>
        /// Main window whose MDI children are redrawn after an edit; it stays null with the
        /// two-argument constructor, and notifyFormChanged then returns at once.
        /// </summary>
        private frmMain m_frmMain;
        /// <summary>
        /// Parameter id to preselect, kept as object and cast back to Parameters wherever it is
        /// read; null means no preselection.
        /// </summary>
        private object m_parameter;
        /// <summary>
        /// Group chosen in cboGroup; GetSelectedParameter compares it with 2800 to decide whether
        /// the parameter comes from the list or is fixed.
        /// </summary>
        protected EVRALIX.EFDC.Group m_group;
        /// <summary>
        /// Parameter being edited. ApplyOperation branches on its ID, the array helpers pass each
        /// new value through its ValueInRange, and Assign checks its range first.
        /// </summary>
        protected EVRALIX.EFDC.Parameter.Parameter m_par;
        #region Windows Form Designer generated fields

        /// <summary>
        /// Disposed in Dispose when not null; InitializeComponent never assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Parameter list; its SelectedIndexChanged handler sets m_par and the state of the option
        /// groups.
        /// </summary>
        private System.Windows.Forms.ComboBox cboParameter;
        private System.Windows.Forms.Label lblParameter;
        /// <summary>
        /// Index group; cboParameter_SelectedIndexChanged enables it and may rewrite its caption
        /// and the captions of its two radio buttons.
        /// </summary>
        private System.Windows.Forms.GroupBox grpIndex;
        /// <summary>
        /// Index list whose SelectedIndex becomes planIndex in ApplyOperation, used either as a
        /// class number or as an offset from stratIndex.
        /// </summary>
        private System.Windows.Forms.ComboBox cboIndex;
        private System.Windows.Forms.RadioButton rdoSingleIndex;
        /// <summary>
        /// When checked, put3DValues and the SD branch edit every class or position instead of only
        /// the one chosen in cboIndex; the designer checks it by default.
        /// </summary>
        private System.Windows.Forms.RadioButton rdoAllIndices;
        private System.Windows.Forms.GroupBox grpLayer;
        /// <summary>
        /// One-based layer spinner with a designer minimum of 1; its maximum is set per parameter
        /// to KC, KB or 2.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudLayer;
        private System.Windows.Forms.RadioButton rdoSingleLayer;
        /// <summary>
        /// When checked, every layer is edited; otherwise only the layer in nudLayer. The designer
        /// checks it by default.
        /// </summary>
        private System.Windows.Forms.RadioButton rdoAllLayers;
        private System.Windows.Forms.Button btnAdd;
        /// <summary>
        /// Operand text, starting as "0"; each button parses it with float.TryParse, which follows
        /// the current culture's number format.
        /// </summary>
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.Button btnAssign;
        private System.Windows.Forms.Button btnDivide;
        private System.Windows.Forms.Button btnMultiply;
        private System.Windows.Forms.Button btnSubtract;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblGroup;
        private System.Windows.Forms.ComboBox cboGroup;

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the form with no preselected parameter and no main window, so the first group and
        /// its default parameter are shown and no views redraw after edits.
        /// </summary>
        public frmSelectOpt(EVRALIX.EFDC.Model model, EVRALIX.Selection selection)
        {
            // Called first, ahead of the designer setup and BindGroupList, which both go on to
            // read text through HiddenStrings.EEStrings.
            HiddenStrings.EERuntime.Initialize();
            InitializeComponent();
            // The window takes the icon associated with the running executable.
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            this.m_model = model;
            this.m_selection = selection;
            // Runs last because binding cboGroup raises its SelectedIndexChanged handler, which
            // needs m_model already set and the controls built.
            BindGroupList(model);
        }

        /// <summary>
        /// Same as the other constructor, but also keeps a parameter to preselect and the main
        /// window whose views are redrawn after edits.
        /// </summary>
        public frmSelectOpt(EVRALIX.EFDC.Model model, EVRALIX.Selection selection, object parameter, frmMain frmMain)
        {
            HiddenStrings.EERuntime.Initialize();
            InitializeComponent();
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            this.m_model = model;
            this.m_selection = selection;
            this.m_parameter = parameter;
            this.m_frmMain = frmMain;
            // m_parameter and m_frmMain are stored before this call because BindGroupList and the
            // group handler it triggers both read m_parameter.
            BindGroupList(model);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Wired to Load by the designer and empty, so all setup happens in the constructors.
        /// </summary>
        private void frmSelectOpt_Load(object a, System.EventArgs c)
        {
        }

        /// <summary>
        /// The group list is bound from a dictionary, so each item is a KeyValuePair;
        /// GetSelectedGroup relies on that.
        /// </summary>
        private void BindGroupList(EVRALIX.EFDC.Model a)
        {
            // Groups offered for editing, keyed by Group with a text value, as returned by the
            // model's parameter set.
            Dictionary<EVRALIX.EFDC.Group, string> c = a.Parameters.QuantityGroupsEdiable2DH();
            // Wrapping the dictionary in a BindingSource lets the ComboBox list its pairs; binding
            // selects the first pair and so runs cboGroup_SelectedIndexChanged once already.
            this.cboGroup.DataSource = new System.Windows.Forms.BindingSource(c, null);
            // DisplayMember and ValueMember name members of the bound pairs; the SelectedValue
            // assignment below can only match if ValueMember resolves to the Group key.
            this.cboGroup.DisplayMember = HiddenStrings.EEStrings.Get(-1866506439 ^ -1866521631);
            this.cboGroup.ValueMember = HiddenStrings.EEStrings.Get(-1904949066 ^ 1251708884 ^ -991135508);
            // Preselecting the group of the passed parameter raises cboGroup_SelectedIndexChanged,
            // which fills the parameter list.
            if (m_parameter != null)
                this.cboGroup.SelectedValue = a.GetParameter((Parameters)m_parameter).Group;
        }

        /// <summary>
        /// Items depend on the grid and the active modules, so parameters for modules that are off
        /// are never offered.
        /// </summary>
        public void BindParameterList(EVRALIX.EFDC.Model model)
        {
            // Cleared first so a repeated call rebuilds the list instead of appending duplicates.
            this.cboParameter.Items.Clear();
            // A null model leaves the list empty and skips the selection steps below.
            if (model == null)
                return;
            // Each entry is a ComboboxItem pairing display text with a Parameters id; the order of
            // the Add calls is the order shown to the user.
            this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(-1077998522 ^ -1078057338), (EVRALIX.EFDC.Parameters)1300));
            this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(-1866506439 ^ -1866707643), (EVRALIX.EFDC.Parameters)651));
            // Parameter 111 is offered only when the grid's IGRIDV equals 1.
            if (model.Grid.IGRIDV == 1)
                this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(1451493529 ^ 1451289971), (EVRALIX.EFDC.Parameters)111));
            // Ids 302, 301 and, further down, 650 are added unconditionally, alongside 1300 and
            // 651 above.
            this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(-973872551 >> 3 ^ -121988513), (EVRALIX.EFDC.Parameters)302));
            this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(435681046 ^ 435360040), (EVRALIX.EFDC.Parameters)301));
            if (model.IsSalinityOn)
                this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(-1592106431 ^ -1591835455), (EVRALIX.EFDC.Parameters)1001));
            if (model.IsTemperatureOn)
                this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(-402020454 ^ -401784514), (EVRALIX.EFDC.Parameters)1002));
            if (model.IsDyeOn)
                this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(unchecked(-(208256076)) ^ -208493190), (EVRALIX.EFDC.Parameters)1003));
            if (model.IsShellfishOn)
                this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(946153512 << 5 ^ 211935748), (EVRALIX.EFDC.Parameters)1004));
            if (model.IsSedimentOn)
                this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(1004576597 ^ 1004828781), (EVRALIX.EFDC.Parameters)1005));
            if (model.IsToxicsOn)
                this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(-1514479675 << 3 ^ 768743796), (EVRALIX.EFDC.Parameters)1009));
            // The water-quality switch adds three ids together: 1700, 1801 and 2200.
            if (model.IsWaterQualityOn)
            {
                this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(-564937786 ^ -564699974), (EVRALIX.EFDC.Parameters)1700));
                this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(-1565907339 ^ -1565605409), (EVRALIX.EFDC.Parameters)1801));
                this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(unchecked(679318654 + -360028858) ^ 318971394), (EVRALIX.EFDC.Parameters)2200));
            }
            this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(429474004 ^ 429762772), (EVRALIX.EFDC.Parameters)650));

            // Ids 502 and 501 appear only when NWSER exceeds 1; with 0 or 1 both are left out.
            if (model.NWSER > 1)
            {
                this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(116573156 ^ 116796362), (EVRALIX.EFDC.Parameters)502));
                this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(unchecked(-(-1128854551)) ^ 1129061449), (EVRALIX.EFDC.Parameters)501));
            }
            // Ids 511 and 510 follow the same rule with NASER.
            if (model.NASER > 1)
            {
                this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(1162144935 ^ 1161823275), (EVRALIX.EFDC.Parameters)511));
                this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(unchecked(-814769718 + 260628345) ^ -553872901), (EVRALIX.EFDC.Parameters)510));
            }
            if (model.IsWaveOn)
            {
                this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(~1867380183 ^ -1867062564), (EVRALIX.EFDC.Parameters)1510));
            }
            if (model.IsVegetationOn)
            {
                this.cboParameter.Items.Add(new EVRALIX.ComboboxItem(HiddenStrings.EEStrings.Get(-1445686252 ^ -1445954280), (EVRALIX.EFDC.Parameters)652));
            }
            // Index 0 is selected first so that a selection exists even when the passed parameter
            // is not in the list.
            this.cboParameter.SelectedIndex = 0;
            // With no preselection the first entry stays chosen; otherwise the first entry whose
            // id matches wins and the loop stops.
            if (m_parameter != null)
            {
                foreach (EVRALIX.ComboboxItem item in cboParameter.Items)
                {
                    // Compared by enum value because each item stores the parameter id, not the
                    // Parameter object.
                    if ((EVRALIX.EFDC.Parameters)item.Value == (EVRALIX.EFDC.Parameters)m_parameter)
                    {
                        cboParameter.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Fills cboIndex only for parameters that have classes or sub-quantities; the other ids
        /// leave it unchanged.
        /// </summary>
        private void FillIndexList(EVRALIX.EFDC.Parameter.Parameter a)
        {
            // Reached from cboParameter_SelectedIndexChanged for ids 1003, 1005 and 1009; each
            // case fills cboIndex from a different source.
            switch (a.ID)
            {
                case (EVRALIX.EFDC.Parameters)1700:
                    // Water-quality variables are listed by description, one per NWQV.
                    this.BindWaterQualityVariables();
                    return;
                case (EVRALIX.EFDC.Parameters)1005:
                    // One entry for each of the NSXD classes.
                    this.BindClassIndices(m_model.NSXD);
                    return;
                case (EVRALIX.EFDC.Parameters)1009:
                    // One entry for each of the NTOX classes.
                    this.BindClassIndices(m_model.NTOX);
                    return;
                case (EVRALIX.EFDC.Parameters)1003:
                    // One entry for each of the NDYE classes.
                    this.BindClassIndices(m_model.NDYE);
                    return;
                case (EVRALIX.EFDC.Parameters)1801:
                    // Lists the quantities of group 2000 in cboIndex.
                    this.BindGroupQuantities((EVRALIX.EFDC.Group)2000);
                    return;
                case (EVRALIX.EFDC.Parameters)2200:
                    this.BindGroupQuantities((EVRALIX.EFDC.Group)1400);
                    return;
                case (EVRALIX.EFDC.Parameters)650:
                    this.BindGroupQuantities((EVRALIX.EFDC.Group)600);
                    return;
                // Any other id leaves cboIndex exactly as it was.
                default:
                    return;
            }
        }

        /// <summary>
        /// Replaces the index list with the 2DH quantities of the given group.
        /// </summary>
        private void BindGroupQuantities(EVRALIX.EFDC.Group a)
        {
            // Checks WQModule even for groups outside water quality, so nothing is bound when that
            // module is absent.
            if (m_model == null || m_model.WQModule == null) return;
            // This helper fills cboIndex through DataSource, while the other index helpers add to
            // Items.
            cboIndex.DataSource = this.m_model.Parameters.GetQuatities(a, EVRALIX.EFDC.Parameter.Parameter.VIEW_2DH, false, false, false);
        }

        private void BindWaterQualityVariables()
        {
            if (m_model == null || m_model.WQModule == null) return;
            cboIndex.Items.Clear();
            // Loops over NWQV variables; with NWQV 3 the entries are the descriptions of 1701,
            // 1702 and 1703, valued 1, 2 and 3.
            for (int i = 0; i < m_model.WQModule.NWQV; ++i)
            {
                // Water-quality variables are consecutive ids starting at 1701, so variable i maps
                // to 1701 + i; the stored value is 1-based.
                EVRALIX.EFDC.Parameter.Parameter p = m_model.Parameters[(EVRALIX.EFDC.Parameters)(1701 + i)];
                // Each entry shows the parameter's Desc and stores the variable number i + 1.
                cboIndex.Items.Add(new EVRALIX.ComboboxItem(p.Desc, i + 1));
            }
            // Assumes NWQV is at least 1; an empty list cannot take index 0.
            cboIndex.SelectedIndex = 0;
        }

        /// <summary>
        /// Lists a numbered entry for each class from 1 to a; with a of 0 the list is empty.
        /// </summary>
        private void BindClassIndices(int a)
        {
            // Without a model the list is left unchanged, not cleared.
            if (m_model == null) return;
            cboIndex.Items.Clear();
            // Numbers the classes from 1; a count of 3 gives entries with values 1, 2 and 3.
            for (int i = 0; i < a; ++i)
            {
                // Entry text comes from a format string with the class number as its only
                // argument.
                cboIndex.Items.Add(new EVRALIX.ComboboxItem(string.Format(HiddenStrings.EEStrings.Get(unchecked(313918051 + 1404598871) ^ 1718489198), i + 1), i + 1));
            }
            // Assumes at least one class; an empty list cannot take index 0.
            cboIndex.SelectedIndex = 0;
        }

        /// <summary>
        /// Sets up the option groups for the newly chosen parameter; ApplyOperation later reads the
        /// same enabled states and radio buttons, so both must agree per id.
        /// </summary>
        private void cboParameter_SelectedIndexChanged(object a, System.EventArgs c)
        {
            // m_par is refreshed on every change, so the buttons always act on the parameter
            // shown.
            this.m_par = this.GetSelectedParameter();
            // With no parameter chosen the handler stops before touching captions or option
            // groups.
            if (this.m_par == null) return;
            // Group and radio captions are reset first because the 501/510 case overwrites them,
            // and a later pick of another parameter must not keep those captions.
            this.grpIndex.Text = HiddenStrings.EEStrings.Get(1947294410 ^ -1481966143 ^ -742437317);
            this.rdoAllIndices.Text = HiddenStrings.EEStrings.Get(-1514479675 << 3 ^ 768743290);
            this.rdoSingleIndex.Text = HiddenStrings.EEStrings.Get(1926056488 ^ 1925817156);
            // Each case below sets both group enabled states, except the default, which returns
            // without changing them.
            EVRALIX.EFDC.Parameters id = this.m_par.ID;
            switch (id)
            {
                // These ids need neither an index nor a layer, so both option groups are disabled.
                case (EVRALIX.EFDC.Parameters)301:
                case (EVRALIX.EFDC.Parameters)302:
                case (EVRALIX.EFDC.Parameters)303:
                case (EVRALIX.EFDC.Parameters)651:
                case (EVRALIX.EFDC.Parameters)1300:
                    this.grpIndex.Enabled = false;
                    this.grpLayer.Enabled = false;
                    break;

                // Ids 501 and 510 take literal captions and enable only the index group;
                // ApplyOperation answers both with a "Not supported." message and writes nothing.
                case (EVRALIX.EFDC.Parameters)501:
                case (EVRALIX.EFDC.Parameters)510:
                    this.grpIndex.Text = "Index";
                    rdoAllIndices.Text = "Series";
                    rdoSingleIndex.Text = HiddenStrings.EEStrings.Get(140242155 ^ 140444965);
                    grpIndex.Enabled = true;
                    grpLayer.Enabled = false;
                    break;

                // Single-value ids: both groups disabled, so ApplyOperation writes one value per
                // cell or one scalar.
                case (EVRALIX.EFDC.Parameters)502:
                case (EVRALIX.EFDC.Parameters)511:
                case (EVRALIX.EFDC.Parameters)652:
                case (EVRALIX.EFDC.Parameters)660:
                case (EVRALIX.EFDC.Parameters)661:
                case (EVRALIX.EFDC.Parameters)662:
                case (EVRALIX.EFDC.Parameters)663:
                case (EVRALIX.EFDC.Parameters)664:
                case (EVRALIX.EFDC.Parameters)665:
                case (EVRALIX.EFDC.Parameters)1510:
                    this.grpIndex.Enabled = false;
                    this.grpLayer.Enabled = false;
                    break;

                // These ids edit a [cell][layer] array, so only the layer group is enabled.
                case (EVRALIX.EFDC.Parameters)1001:
                case (EVRALIX.EFDC.Parameters)1002:
                case (EVRALIX.EFDC.Parameters)1004:
                    // Water-column parameters allow layers 1 to KC, the model's vertical layer
                    // count.
                    this.nudLayer.Maximum = m_model.Grid.KC;
                    this.grpIndex.Enabled = false;
                    this.grpLayer.Enabled = true;
                    break;

                // The index list is filled before the group is enabled, so the first class is
                // selected when the user reaches it.
                case (EVRALIX.EFDC.Parameters)1003:
                case (EVRALIX.EFDC.Parameters)1005:
                case (EVRALIX.EFDC.Parameters)1009:
                    this.nudLayer.Maximum = m_model.Grid.KC;
                    this.FillIndexList(this.m_par);
                    this.grpIndex.Enabled = true;
                    this.grpLayer.Enabled = true;
                    break;

                // Bed ids enable only the layer group.
                case (EVRALIX.EFDC.Parameters)1302:
                case (EVRALIX.EFDC.Parameters)1303:
                case (EVRALIX.EFDC.Parameters)1305:
                case (EVRALIX.EFDC.Parameters)1317:
                    // Bed parameters are limited by KB rather than KC.
                    this.nudLayer.Maximum = m_model.KB;
                    this.grpIndex.Enabled = false;
                    this.grpLayer.Enabled = true;
                    break;

                // Ids 1700, 1701 to 1765, 1830 and 1850 enable only the layer group, with a
                // spinner maximum of KC.
                case (EVRALIX.EFDC.Parameters)1700:
                case (EVRALIX.EFDC.Parameters)1701:
                case (EVRALIX.EFDC.Parameters)1702:
                case (EVRALIX.EFDC.Parameters)1703:
                case (EVRALIX.EFDC.Parameters)1704:
                case (EVRALIX.EFDC.Parameters)1705:
                case (EVRALIX.EFDC.Parameters)1706:
                case (EVRALIX.EFDC.Parameters)1707:
                case (EVRALIX.EFDC.Parameters)1708:
                // Layer and index choices keep whatever enabled state they had before, because the
                // default branch leaves them alone.
                case (EVRALIX.EFDC.Parameters)1709:
                case (EVRALIX.EFDC.Parameters)1710:
                case (EVRALIX.EFDC.Parameters)1711:
                case (EVRALIX.EFDC.Parameters)1712:
                case (EVRALIX.EFDC.Parameters)1713:
                case (EVRALIX.EFDC.Parameters)1714:
                case (EVRALIX.EFDC.Parameters)1715:
                case (EVRALIX.EFDC.Parameters)1716:
                case (EVRALIX.EFDC.Parameters)1717:
                case (EVRALIX.EFDC.Parameters)1718:
                case (EVRALIX.EFDC.Parameters)1719:
                case (EVRALIX.EFDC.Parameters)1720:
                case (EVRALIX.EFDC.Parameters)1721:
                case (EVRALIX.EFDC.Parameters)1723:
                case (EVRALIX.EFDC.Parameters)1724:
                case (EVRALIX.EFDC.Parameters)1725:
                case (EVRALIX.EFDC.Parameters)1726:
                case (EVRALIX.EFDC.Parameters)1727:
                case (EVRALIX.EFDC.Parameters)1728:
                case (EVRALIX.EFDC.Parameters)1729:
                case (EVRALIX.EFDC.Parameters)1730:
                case (EVRALIX.EFDC.Parameters)1731:
                case (EVRALIX.EFDC.Parameters)1732:
                case (EVRALIX.EFDC.Parameters)1733:
                case (EVRALIX.EFDC.Parameters)1734:
                case (EVRALIX.EFDC.Parameters)1735:
                case (EVRALIX.EFDC.Parameters)1736:
                case (EVRALIX.EFDC.Parameters)1737:
                case (EVRALIX.EFDC.Parameters)1738:
                case (EVRALIX.EFDC.Parameters)1739:
                case (EVRALIX.EFDC.Parameters)1740:
                case (EVRALIX.EFDC.Parameters)1741:
                case (EVRALIX.EFDC.Parameters)1742:
                case (EVRALIX.EFDC.Parameters)1743:
                case (EVRALIX.EFDC.Parameters)1744:
                case (EVRALIX.EFDC.Parameters)1745:
                case (EVRALIX.EFDC.Parameters)1746:
                case (EVRALIX.EFDC.Parameters)1747:
                case (EVRALIX.EFDC.Parameters)1748:
                case (EVRALIX.EFDC.Parameters)1749:
                case (EVRALIX.EFDC.Parameters)1750:
                case (EVRALIX.EFDC.Parameters)1751:
                case (EVRALIX.EFDC.Parameters)1752:
                case (EVRALIX.EFDC.Parameters)1753:
                case (EVRALIX.EFDC.Parameters)1754:
                case (EVRALIX.EFDC.Parameters)1755:
                case (EVRALIX.EFDC.Parameters)1756:
                case (EVRALIX.EFDC.Parameters)1757:
                case (EVRALIX.EFDC.Parameters)1758:
                case (EVRALIX.EFDC.Parameters)1759:
                case (EVRALIX.EFDC.Parameters)1760:
                case (EVRALIX.EFDC.Parameters)1761:
                case (EVRALIX.EFDC.Parameters)1762:
                case (EVRALIX.EFDC.Parameters)1763:
                case (EVRALIX.EFDC.Parameters)1764:
                case (EVRALIX.EFDC.Parameters)1765:
                case (EVRALIX.EFDC.Parameters)1830:
                case (EVRALIX.EFDC.Parameters)1850:
                    this.grpIndex.Enabled = false;
                    this.grpLayer.Enabled = true;
                    this.nudLayer.Maximum = m_model.Grid.KC;
                    break;

                // Ids 1802 to 1805 edit one float per cell, so neither group is enabled.
                case (EVRALIX.EFDC.Parameters)1802:
                case (EVRALIX.EFDC.Parameters)1803:
                case (EVRALIX.EFDC.Parameters)1804:
                case (EVRALIX.EFDC.Parameters)1805:
                    this.grpIndex.Enabled = false;
                    this.grpLayer.Enabled = false;
                    break;

                // These ids enable only the index group and replace the index list with three
                // numbered entries.
                case (EVRALIX.EFDC.Parameters)2201:
                case (EVRALIX.EFDC.Parameters)2205:
                case (EVRALIX.EFDC.Parameters)2209:
                case (EVRALIX.EFDC.Parameters)2234:
                case (EVRALIX.EFDC.Parameters)2235:
                case (EVRALIX.EFDC.Parameters)2236:
                    this.grpIndex.Enabled = true;
                    this.grpLayer.Enabled = false;
                    // These parameters use a fixed list of three positions; the order of items is
                    // the planIndex offset used in ApplyOperation.
                    cboIndex.Items.Clear();
                    // Entry text comes from a format string with the position number, 1 to 3.
                    for (int i = 0; i < 3; ++i)
                    {
                        cboIndex.Items.Add(string.Format(HiddenStrings.EEStrings.Get(-1888641184 >> 4 ^ -118345724), i + 1));
                    }
                    // The first position is preselected, so planIndex starts at 0.
                    cboIndex.SelectedIndex = 0;
                    break;

                // These ids enable only the layer group.
                case (EVRALIX.EFDC.Parameters)2213:
                case (EVRALIX.EFDC.Parameters)2216:
                case (EVRALIX.EFDC.Parameters)2219:
                case (EVRALIX.EFDC.Parameters)2222:
                case (EVRALIX.EFDC.Parameters)2225:
                    this.grpIndex.Enabled = false;
                    this.grpLayer.Enabled = true;
                    // Only two layers exist for these parameters, matching the two entries changed
                    // when all layers are chosen.
                    this.nudLayer.Maximum = 2;
                    break;

                // Id 2231 enables only the index group.
                case (EVRALIX.EFDC.Parameters)2231:
                    this.grpIndex.Enabled = true;
                    this.grpLayer.Enabled = false;
                    // Two fixed entries; the chosen position is again an offset from stratIndex.
                    cboIndex.Items.Clear();
                    // Both entries come from format strings given no arguments.
                    cboIndex.Items.Add(string.Format(HiddenStrings.EEStrings.Get(unchecked(-(-802676743)) ^ 802464525)));
                    cboIndex.Items.Add(string.Format(HiddenStrings.EEStrings.Get(~-1814783058 ^ 1814570827)));
                    cboIndex.SelectedIndex = 0;
                    break;

                // With both groups disabled, ApplyOperation edits only the entry at stratIndex for
                // these ids.
                case (EVRALIX.EFDC.Parameters)2229:
                case (EVRALIX.EFDC.Parameters)2230:
                case (EVRALIX.EFDC.Parameters)2237:
                case (EVRALIX.EFDC.Parameters)2238:
                case (EVRALIX.EFDC.Parameters)2239:
                case (EVRALIX.EFDC.Parameters)2240:
                case (EVRALIX.EFDC.Parameters)2241:
                case (EVRALIX.EFDC.Parameters)2242:
                    this.grpIndex.Enabled = false;
                    this.grpLayer.Enabled = false;
                    break;

                // Unlisted ids keep the enabled states left by the previous parameter, although
                // the default captions were already restored above.
                default:
                    return;
            }
        }

        /// <summary>
        /// Adds the typed value to the targeted values.
        /// </summary>
        private void btnAdd_Click(System.Object a, System.EventArgs c)
        {
            // Nothing happens without a chosen parameter entry or a selection, and no event is
            // raised.
            if (this.cboParameter.SelectedItem == null || this.m_selection == null) return;
            float outValue = 0.0f;
            // If the text does not parse, TryParse leaves 0, so Add changes nothing.
            float.TryParse(this.txtValue.Text, out outValue);
            // A factor of 1 keeps the old value, so the typed number is the offset added to it.
            this.ApplyOperation(1f, outValue);
            // Listeners are notified after every applied operation, with the clicked button as the
            // sender.
            if (this.OnDataUpdated != null)
            {
                // Listeners receive the button and its EventArgs unchanged.
                this.OnDataUpdated(a, c);
            }
        }

        /// <summary>
        /// Subtracts the typed value from the targeted values.
        /// </summary>
        private void btnSubtract_Click(System.Object a, System.EventArgs c)
        {
            if (this.cboParameter.SelectedItem == null || this.m_selection == null) return;
            float outValue = 0.0f;
            float.TryParse(this.txtValue.Text, out outValue);
            // Subtraction is addition of the negated value; text that does not parse gives -0, so
            // nothing changes.
            this.ApplyOperation(1f, -outValue);
            if (this.OnDataUpdated != null)
            {
                this.OnDataUpdated(a, c);
            }
        }

        /// <summary>
        /// Multiplies the targeted values by the typed value.
        /// </summary>
        private void btnMultiply_Click(System.Object a, System.EventArgs c)
        {
            if (this.cboParameter.SelectedItem == null || this.m_selection == null) return;
            float outValue = 1.0f;
            // TryParse writes 0 on failure, so the fallback restores 1 and an unparseable factor
            // leaves values unchanged instead of zeroing them.
            if (!float.TryParse(this.txtValue.Text, out outValue))
                outValue = 1.0f;
            // An offset of 0 makes this a pure scaling, e.g. 2.5 with factor 2 gives 5.
            this.ApplyOperation(outValue, 0f);
            if (this.OnDataUpdated != null)
            {
                this.OnDataUpdated(a, c);
            }
        }

        /// <summary>
        /// Divides the targeted values by the typed value.
        /// </summary>
        private void btnDivide_Click(System.Object a, System.EventArgs c)
        {
            if (this.cboParameter.SelectedItem == null || this.m_selection == null) return;
            float outValue = 1.0f;
            // Text that does not parse, or a value of 0, falls back to 1, so the factor 1/1 leaves
            // values unchanged instead of producing an infinite factor.
            if (!float.TryParse(this.txtValue.Text, out outValue) || outValue == 0f)
                outValue = 1.0f;
            // An input of 4 gives a factor of 0.25.
            this.ApplyOperation(1.0f / outValue, 0f);
            if (this.OnDataUpdated != null)
            {
                this.OnDataUpdated(a, c);
            }
        }

        /// <summary>
        /// Sets the targeted values to the typed value.
        /// </summary>
        private void btnAssign_Click(System.Object a, System.EventArgs c)
        {
            if (this.cboParameter.SelectedItem == null || this.m_selection == null) return;
            float outValue = 0.0f;
            // Unparseable text assigns 0, provided 0 passes the range check.
            float.TryParse(this.txtValue.Text, out outValue);
            // The check runs once on the typed value before anything is written; nothing changes
            // if it fails.
            if (!this.m_par.IsRangeValid(outValue, false)) return;
            // A factor of 0 discards the old value, so each target becomes the typed value; the
            // array helpers still pass it through ValueInRange.
            this.ApplyOperation(0f, outValue);
            if (this.OnDataUpdated != null)
            {
                this.OnDataUpdated(a, c);
            }
        }

        /// <summary>
        /// Expects SelectedItem to be a ComboboxItem holding a Parameters id, as BindParameterList
        /// adds; it calls IsRangeValid with true, while btnAssign_Click passes false.
        /// </summary>
        private bool IsValueValid(float a)
        {
            EVRALIX.EFDC.Parameters id = (EVRALIX.EFDC.Parameters)((EVRALIX.ComboboxItem)this.cboParameter.SelectedItem).Value;
            return this.m_model.GetParameter(id).IsRangeValid(a, true);
        }

        /// <summary>
        /// Applies new = old * a + c to the chosen parameter over every Cell in the selection;
        /// other selected objects are skipped. Add passes (1, v), Subtract (1, -v), Multiply (v,
        /// 0), Divide (1/v, 0) and Assign (0, v), so old 5 with v 2 gives 7, 3, 10, 2.5 and 2.
        /// </summary>
        private void ApplyOperation(float a, float c)
        {
            // Repeats the buttons' guard, so a call without a chosen parameter entry or a
            // selection writes nothing and skips the view refresh.
            if (cboParameter.SelectedItem == null || this.m_selection == null) return;
            EVRALIX.EFDC.Cell h;
            int indexK;
            // The layer spinner is 1-based and the arrays are 0-based, so spinner value 1 selects
            // layer index 0.
            int indexLay = Convert.ToInt32(nudLayer.Value) - 1;
            // Class or index position in cboIndex; it is used as the first array index in
            // put3DValues and as an offset from stratIndex below.
            int planIndex = cboIndex.SelectedIndex;
            // Read once up front; only the 1005 case uses it.
            EVRALIX.EFDC.SedimentModule sedMod = m_model.SedimentModule;
            // Assigned only in the SD cases; no other branch reads it.
            int stratIndex;

            // Branches on m_par.ID, which cboParameter_SelectedIndexChanged set; an id without a
            // case writes nothing but still triggers the redraw below.
            switch (m_par.ID)
            {
                // Cell fields in this and the next few cases are written directly, without
                // ValueInRange, unlike the array helpers.
                case (EVRALIX.EFDC.Parameters)1300:
                    foreach (object o in m_selection)
                    {
                        if (o is EVRALIX.EFDC.Cell)
                        {
                            h = (EVRALIX.EFDC.Cell)o;
                            // Only the bottom elevation changes; the current depth is passed
                            // through unchanged.
                            h.UpdateBottomDepth(h.BELV * a + c, h.Depth, m_model.HOFF);
                        }
                    }
                    break;

                // Per-cell integer KL, truncated after the arithmetic.
                case (EVRALIX.EFDC.Parameters)111:
                    foreach (object o in m_selection)
                    {
                        if (o is EVRALIX.EFDC.Cell)
                        {
                            h = (EVRALIX.EFDC.Cell)o;
                            // The result is truncated to int, so Multiply by 0.5 turns KL 5
                            // into 2, and Add 2.7 to KL 5 gives 7.
                            h.KL = (int)(h.KL * a + c);
                        }
                    }
                    break;

                // Per-cell float Rough, e.g. 0.02 multiplied by 2 becomes 0.04.
                case (EVRALIX.EFDC.Parameters)651:
                    foreach (object o in m_selection)
                    {
                        if (o is EVRALIX.EFDC.Cell)
                        {
                            h = (EVRALIX.EFDC.Cell)o;
                            h.Rough = h.Rough * a + c;
                        }
                    }
                    break;
                case (EVRALIX.EFDC.Parameters)301:
                    foreach (object o in m_selection)
                    {
                        if (o is EVRALIX.EFDC.Cell)
                        {
                            h = (EVRALIX.EFDC.Cell)o;
                            // The operation is applied to the surface elevation (bottom plus
                            // depth), and the bottom is then kept while depth takes the
                            // difference. With BELV 2, Depth 3 and Add 1, the surface goes from 5
                            // to 6 and the depth becomes 4.
                            float b = h.BELV + h.Depth;
                            b = b * a + c;
                            h.UpdateBottomDepth(h.BELV, b - h.BELV, m_model.HOFF);
                        }
                    }
                    break;

                case (EVRALIX.EFDC.Parameters)302:
                    foreach (object o in m_selection)
                    {
                        if (o is EVRALIX.EFDC.Cell)
                        {
                            h = (EVRALIX.EFDC.Cell)o;
                            // Depth is changed directly and the bottom is kept; UpdateBottomDepth
                            // then receives the new depth.
                            h.Depth = h.Depth * a + c;
                            h.UpdateBottomDepth(h.BELV, h.Depth, m_model.HOFF);
                        }
                    }
                    break;

                case (EVRALIX.EFDC.Parameters)502:
                    // The per-cell float array uses the same single-value path, one entry per
                    // cell.
                    WindSheltering(m_model.WindModule.Sheltering, a, c);
                    break;
                // Parameter 501 shows a message and changes no data.
                case (EVRALIX.EFDC.Parameters)501:
                    MessageBox.Show("Not supported.");
                    break;

                // Per-cell PShade array, edited through the single-value helper.
                case (EVRALIX.EFDC.Parameters)511:
                    WindSheltering(m_model.AtmModule.PShade, a, c);
                    break;
                // Parameter 510 shows a message and changes no data.
                case (EVRALIX.EFDC.Parameters)510:
                    MessageBox.Show("Not supported.");
                    break;
                case (EVRALIX.EFDC.Parameters)1510:
                    break;

                case (EVRALIX.EFDC.Parameters)652:
                    foreach (object o in m_selection)
                    {
                        if (o is EVRALIX.EFDC.Cell)
                        {
                            h = (EVRALIX.EFDC.Cell)o;
                            // The result is truncated to int, so 3 * 1.5 gives 4.
                            h.Veg = (int)(h.Veg * a + c);
                        }
                    }
                    break;

                case (EVRALIX.EFDC.Parameters)5002:
                    foreach (object o in m_selection)
                    {
                        if (o is EVRALIX.EFDC.Cell)
                        {
                            h = (EVRALIX.EFDC.Cell)o;
                            h.Rough = (int)(h.Rough * a + c);
                        }
                    }
                    break;

                case (EVRALIX.EFDC.Parameters)661:
                    // A non-negative global value means one value for the whole model, so only
                    // that scalar changes and the selection is ignored. A negative value means
                    // per-cell values in MapAHD, and those change only for selected cells where
                    // isHMD holds.
                    if (m_model.HydroModule.AHD >= 0)
                    {
                        m_model.HydroModule.AHD = m_model.HydroModule.AHD * a + c;
                    }
                    else
                    {
                        foreach (object o in m_selection)
                        {
                            if (o is EVRALIX.EFDC.Cell)
                            {
                                h = (EVRALIX.EFDC.Cell)o;
                                // isHMD is asked about the same 0-based slot that is written in
                                // MapAHD, so the check and the write refer to the same cell.
                                int index = h.ID - 1;
                                if (m_model.HydroModule.isHMD(index))
                                {
                                    m_model.HydroModule.MapAHD[index] = m_model.HydroModule.MapAHD[index] * a + c;
                                }
                            }
                        }
                    }
                    break;

                case (EVRALIX.EFDC.Parameters)660:
                    // Same rule as AHD: a scalar when it is non-negative, otherwise per-cell
                    // MapAHO entries for cells that pass isHMD.
                    if (m_model.HydroModule.AHO >= 0)
                    {
                        m_model.HydroModule.AHO = m_model.HydroModule.AHO * a + c;
                    }
                    else
                    {
                        foreach (object o in m_selection)
                        {
                            if (o is EVRALIX.EFDC.Cell)
                            {
                                h = (EVRALIX.EFDC.Cell)o;
                                // Same 0-based slot for isHMD and MapAHO.
                                int index = h.ID - 1;
                                if (m_model.HydroModule.isHMD(index))
                                {
                                    m_model.HydroModule.MapAHO[index] = m_model.HydroModule.MapAHO[index] * a + c;
                                }
                            }
                        }
                    }
                    break;

                case (EVRALIX.EFDC.Parameters)663:
                    // Same rule as AHD, applied to ABO and MapABO.
                    if (m_model.HydroModule.ABO >= 0)
                    {
                        m_model.HydroModule.ABO = m_model.HydroModule.ABO * a + c;
                    }
                    else
                    {
                        foreach (object o in m_selection)
                        {
                            if (o is EVRALIX.EFDC.Cell)
                            {
                                h = (EVRALIX.EFDC.Cell)o;
                                // Same 0-based slot for isHMD and MapABO.
                                int index = h.ID - 1;
                                if (m_model.HydroModule.isHMD(index))
                                {
                                    m_model.HydroModule.MapABO[index] = m_model.HydroModule.MapABO[index] * a + c;
                                }
                            }
                        }
                    }
                    break;

                case (EVRALIX.EFDC.Parameters)662:
                    // Same rule as AHD, applied to AVO and MapAVO.
                    if (m_model.HydroModule.AVO >= 0)
                    {
                        m_model.HydroModule.AVO = m_model.HydroModule.AVO * a + c;
                    }
                    else
                    {
                        foreach (object o in m_selection)
                        {
                            if (o is EVRALIX.EFDC.Cell)
                            {
                                h = (EVRALIX.EFDC.Cell)o;
                                // Same 0-based slot for isHMD and MapAVO.
                                int index = h.ID - 1;
                                if (m_model.HydroModule.isHMD(index))
                                {
                                    m_model.HydroModule.MapAVO[index] = m_model.HydroModule.MapAVO[index] * a + c;
                                }
                            }
                        }
                    }
                    break;

                case (EVRALIX.EFDC.Parameters)1001:
                    // Only the first class's initial condition array is edited; its layout is
                    // [cell][layer].
                    put2DValues(m_model.SaltModule.IC[0], m_model.Grid.KC, indexLay, a, c);
                    // The ISTOPT flag for this constituent is set to 1 after its initial
                    // conditions are edited by hand; sediment, water quality and toxics below set
                    // no flag.
                    m_model.ISTOPT[1] = 1;
                    break;

                case (EVRALIX.EFDC.Parameters)1002:
                    // Same as the 1001 case, but on TempModule.IC[0] and flag index 2.
                    put2DValues(m_model.TempModule.IC[0], m_model.Grid.KC, indexLay, a, c);
                    m_model.ISTOPT[2] = 1;
                    break;

                case (EVRALIX.EFDC.Parameters)1003:
                    // The dye initial conditions are laid out as [class][cell][layer], with NDYE
                    // classes.
                    put3DValues(m_model.DyeModule.IC, m_model.NDYE, m_model.Grid.KC, planIndex, indexLay, a, c);
                    // The dye edit sets flag index 3, after the selected class and layers are
                    // written.
                    m_model.ISTOPT[3] = 1;
                    break;

                case (EVRALIX.EFDC.Parameters)1004:
                    // Same pattern on SFLModule.IC[0] with flag index 4.
                    put2DValues(m_model.SFLModule.IC[0], m_model.Grid.KC, indexLay, a, c);
                    m_model.ISTOPT[4] = 1;
                    break;

                case (EVRALIX.EFDC.Parameters)1005:
                    // Sediment classes number NSXD, and planIndex picks the class when a single
                    // index is chosen.
                    put3DValues(sedMod.IC, m_model.NSXD, m_model.Grid.KC, planIndex, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1701:
                    // Ids 1701 to 1721 map in order to WQModule.IC[0] to IC[20], so 1705 edits
                    // IC[4]; each goes through the [cell][layer] helper with KC layers.
                    put2DValues(m_model.WQModule.IC[0], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1702:
                    put2DValues(m_model.WQModule.IC[1], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1703:
                    put2DValues(m_model.WQModule.IC[2], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1704:
                    put2DValues(m_model.WQModule.IC[3], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1705:
                    put2DValues(m_model.WQModule.IC[4], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1706:
                    put2DValues(m_model.WQModule.IC[5], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1707:
                    put2DValues(m_model.WQModule.IC[6], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1708:
                    put2DValues(m_model.WQModule.IC[7], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1709:
                    put2DValues(m_model.WQModule.IC[8], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1710:
                    put2DValues(m_model.WQModule.IC[9], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1711:
                    put2DValues(m_model.WQModule.IC[10], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1712:
                    put2DValues(m_model.WQModule.IC[11], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1713:
                    put2DValues(m_model.WQModule.IC[12], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1714:
                    put2DValues(m_model.WQModule.IC[13], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1715:
                    put2DValues(m_model.WQModule.IC[14], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1716:
                    put2DValues(m_model.WQModule.IC[15], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1717:
                    put2DValues(m_model.WQModule.IC[16], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1718:
                    put2DValues(m_model.WQModule.IC[17], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1719:
                    put2DValues(m_model.WQModule.IC[18], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1720:
                    put2DValues(m_model.WQModule.IC[19], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1721:
                    put2DValues(m_model.WQModule.IC[20], m_model.Grid.KC, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1802:
                    // Ids 1802 to 1805 each edit one per-cell RPEM float array through the
                    // single-value helper.
                    WindSheltering(m_model.WQModule.RPEM.RP_Shoot, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1803:
                    WindSheltering(m_model.WQModule.RPEM.RP_Root, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1804:
                    WindSheltering(m_model.WQModule.RPEM.RP_Epiphyte, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1805:
                    WindSheltering(m_model.WQModule.RPEM.RP_Detritus, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)2201:
                case (EVRALIX.EFDC.Parameters)2205:
                case (EVRALIX.EFDC.Parameters)2209:
                case (EVRALIX.EFDC.Parameters)2213:
                case (EVRALIX.EFDC.Parameters)2216:
                case (EVRALIX.EFDC.Parameters)2219:
                case (EVRALIX.EFDC.Parameters)2222:
                case (EVRALIX.EFDC.Parameters)2225:
                case (EVRALIX.EFDC.Parameters)2229:
                case (EVRALIX.EFDC.Parameters)2230:
                case (EVRALIX.EFDC.Parameters)2231:
                case (EVRALIX.EFDC.Parameters)2234:
                case (EVRALIX.EFDC.Parameters)2235:
                case (EVRALIX.EFDC.Parameters)2236:
                case (EVRALIX.EFDC.Parameters)2237:
                case (EVRALIX.EFDC.Parameters)2238:
                case (EVRALIX.EFDC.Parameters)2239:
                case (EVRALIX.EFDC.Parameters)2240:
                case (EVRALIX.EFDC.Parameters)2241:
                case (EVRALIX.EFDC.Parameters)2242:
                    // Parameters that are not SedimentDiagenesis start at entry 0.
                    stratIndex = 0;
                    // A SedimentDiagenesis parameter supplies its first SD entry through PosIC;
                    // PosIC 4 makes stratIndex 4.
                    if (m_par is EVRALIX.EFDC.Parameter.SedimentDiagenesis)
                    {
                        stratIndex = (m_par as EVRALIX.EFDC.Parameter.SedimentDiagenesis).PosIC;
                    }
                    // Every write in this loop targets the third index 0 of SD, so one value per
                    // entry and cell is changed.
                    foreach (object o in m_selection)
                    {
                        if (o is EVRALIX.EFDC.Cell)
                        {
                            // Cell IDs are 1-based while the per-cell arrays are 0-based, so a
                            // cell with ID 1 is slot 0.
                            indexK = ((EVRALIX.EFDC.Cell)o).ID - 1;

                            // Which SD entries change depends on which option groups
                            // cboParameter_SelectedIndexChanged enabled for this parameter, so
                            // that switch and this one must stay in step.
                            if (!grpLayer.Enabled && !grpIndex.Enabled)
                            {
                                // With both groups disabled, only entry stratIndex changes.
                                m_model.WQModule.SD.SD[stratIndex][indexK][0] = m_model.WQModule.SD.SD[stratIndex][indexK][0] * a + c;
                            }
                            // multiple layers, horizontally homogenous or a single layer
                            else if (grpLayer.Enabled && !grpIndex.Enabled)
                            {
                                // All layers here covers two consecutive entries, stratIndex and
                                // stratIndex + 1, which matches the layer maximum of 2 set for
                                // these parameters.
                                if (rdoAllLayers.Checked) //horizontally homogenous
                                {
                                    m_model.WQModule.SD.SD[stratIndex][indexK][0] = m_model.WQModule.SD.SD[stratIndex][indexK][0] * a + c;
                                    m_model.WQModule.SD.SD[stratIndex + 1][indexK][0] = m_model.WQModule.SD.SD[stratIndex + 1][indexK][0] * a + c;
                                }
                                else  //one layer
                                {
                                    // With PosIC 4 and spinner value 2, entry 4 + 1 = 5 is
                                    // changed.
                                    indexLay = Convert.ToInt32(nudLayer.Value) - 1;
                                    m_model.WQModule.SD.SD[stratIndex + indexLay][indexK][0] = m_model.WQModule.SD.SD[stratIndex + indexLay][indexK][0] * a + c;
                                }
                            }

                            else if (grpIndex.Enabled)
                            {
                                // All indices covers one consecutive entry for each item listed
                                // for these parameters.
                                if (rdoAllIndices.Checked) //both
                                {
                                    // Items.Count is 3 for the three-position ids and 2 for 2231,
                                    // so with PosIC 4 and three positions, entries 4, 5 and 6 all
                                    // change.
                                    for (int k = 0; k < cboIndex.Items.Count; ++k)
                                    {
                                        m_model.WQModule.SD.SD[stratIndex + k][indexK][0] = m_model.WQModule.SD.SD[stratIndex + k][indexK][0] * a + c;
                                    }
                                }
                                else  // one layer
                                {
                                    // With PosIC 4 and the second index picked (planIndex 1),
                                    // entry 5 is changed.
                                    m_model.WQModule.SD.SD[stratIndex + planIndex][indexK][0] = m_model.WQModule.SD.SD[stratIndex + planIndex][indexK][0] * a + c;
                                }
                            }
                        }
                    }
                    break;

                case (EVRALIX.EFDC.Parameters)2243:
                    // Integer per-cell WQSedZn values are truncated after ValueInRange.
                    putIntValues(this.m_model.WQModule.SD.WQSedZn, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1009:
                    // ToxWC is laid out [class][cell][layer] with NTOX classes and KC layers;
                    // planIndex picks the class.
                    put3DValues(this.m_model.ToxicModule.ToxWC, this.m_model.NTOX, this.m_model.Grid.KC, planIndex, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1317:
                    // Bed toxic initial conditions use KB layers instead of KC.
                    put3DValues(this.m_model.ToxicModule.BedToxicIC, this.m_model.NTOX, this.m_model.KB, planIndex, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1306:
                    // Integer per-cell TopLayerIC.
                    putIntValues(m_model.SedimentModule.TopLayerIC, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1305:
                    // ThicknessIC is [cell][layer] with KB layers.
                    put2DValues(m_model.SedimentModule.ThicknessIC, m_model.KB, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1303:
                    // PorosityIC, laid out the same way with KB layers.
                    put2DValues(m_model.SedimentModule.PorosityIC, m_model.KB, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1302:
                    // WetDensityIC, laid out the same way with KB layers.
                    put2DValues(m_model.SedimentModule.WetDensityIC, m_model.KB, indexLay, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1318:
                    // Integer per-cell BedMap.
                    putIntValues(m_model.SedimentBed.BedMap, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1327:
                    // Integer per-cell LCORENO.
                    putIntValues(m_model.SedZLJ.LCORENO, a, c);
                    break;

                case (EVRALIX.EFDC.Parameters)1209:
                    // Per-cell float TBedThk, edited through the single-value helper.
                    WindSheltering(m_model.AtmModule.TBedThk, a, c);
                    break;
            }
            // Runs after every branch, including the unsupported ones, so open views always
            // redraw.
            notifyFormChanged();
        }

        /// <summary>
        /// The array is laid out as a[class][cell][layer]; c is the class count, d the layer count,
        /// e the class and f the layer used when "all" is not checked. Every result passes through
        /// m_par.ValueInRange before it is stored.
        /// </summary>
        private void put3DValues(float[][][] a, int c, int d, int e, int f, float g, float h)
        {
            int i, j, k;
            float l;
            foreach (object o in m_selection)
            {
                if (o is EVRALIX.EFDC.Cell)
                {
                    // The cell's 0-based slot in the second dimension of the array.
                    i = ((EVRALIX.EFDC.Cell)o).ID - 1;
                    // Four combinations: all classes with all layers, all classes with one layer,
                    // one class with all layers, or one class with one layer.
                    if (rdoAllIndices.Checked)
                    {
                        if (rdoAllLayers.Checked)
                        {
                            // All classes and all layers: with 2 classes and 3 layers, six values
                            // change for each cell.
                            for (k = 0; k < c; ++k)
                            {
                                for (j = 0; j < d; ++j)
                                {
                                    l = a[k][i][j] * g + h;
                                    // The value returned by ValueInRange replaces the old one.
                                    a[k][i][j] = this.m_par.ValueInRange(l, false);
                                }
                            }
                        }
                        else
                        {
                            // All classes at the single layer f.
                            for (k = 0; k < c; ++k)
                            {
                                l = a[k][i][f] * g + h;
                                a[k][i][f] = this.m_par.ValueInRange(l, false);
                            }
                        }
                    }
                    else if (rdoAllLayers.Checked)
                    {
                        // Class e only, all d layers.
                        for (j = 0; j < d; ++j)
                        {
                            l = a[e][i][j] * g + h;
                            a[e][i][j] = this.m_par.ValueInRange(l, false);
                        }
                    }
                    else
                    {
                        // Only class e at layer f.
                        l = a[e][i][f] * g + h;
                        a[e][i][f] = this.m_par.ValueInRange(l, false);
                    }
                }
            }
        }

        /// <summary>
        /// The array is laid out as a[cell][layer]; c is the layer count used when all layers are
        /// checked, d the single layer otherwise.
        /// </summary>
        private void put2DValues(float[][] a, int c, int d, float e, float f)
        {
            int g, h;
            float i;
            foreach (object o in m_selection)
            {
                if (o is EVRALIX.EFDC.Cell)
                {
                    // The cell's 0-based slot, the first dimension of the array.
                    g = ((EVRALIX.EFDC.Cell)o).ID - 1;
                    if (rdoAllLayers.Checked)
                    {
                        // c is KC or KB from the caller, so layers 0 to c - 1 change.
                        for (h = 0; h < c; h++)
                        {
                            i = a[g][h] * e + f;
                            a[g][h] = this.m_par.ValueInRange(i, false);
                        }
                    }
                    else
                    {
                        // Single layer d; a spinner value of 3 reaches here as d = 2.
                        i = a[g][d] * e + f;
                        a[g][d] = this.m_par.ValueInRange(i, false);
                    }
                }
            }
        }

        /// <summary>
        /// Applies the linear operation to one float per cell and stores the value returned by
        /// ValueInRange.
        /// </summary>
        private void WindSheltering(float[] a, float c, float d)
        {
            int b;
            float e;
            foreach (object o in m_selection)
            {
                if (o is EVRALIX.EFDC.Cell)
                {
                    // One float per cell at slot ID - 1; every single-value float array in
                    // ApplyOperation goes through this helper, not only wind sheltering.
                    b = ((EVRALIX.EFDC.Cell)o).ID - 1;
                    e = a[b] * c + d;
                    a[b] = this.m_par.ValueInRange(e, false);
                }
            }
        }

        /// <summary>
        /// Integer per-cell values are computed in float and truncated on store, so 3 * 0.5 stores
        /// 1.
        /// </summary>
        private void putIntValues(int[] a, float c, float d)
        {
            int b;
            float e;
            foreach (object o in m_selection)
            {
                if (o is EVRALIX.EFDC.Cell)
                {
                    b = ((EVRALIX.EFDC.Cell)o).ID - 1;
                    // The int is widened to float for the arithmetic, and ValueInRange sees the
                    // value before truncation.
                    e = a[b] * c + d;
                    a[b] = (int)this.m_par.ValueInRange(e, false);
                }
            }
        }

        /// <summary>
        /// Makes each open 2D or 3D view redraw at the model's base date; it does nothing when the
        /// form was built without a main form.
        /// </summary>
        private void notifyFormChanged()
        {
            if (this.m_frmMain == null)
                return;
            // Only MDI children of the main window are visited.
            foreach (System.Windows.Forms.Form form in this.m_frmMain.MdiChildren)
            {
                // 2D and 3D views get the same UpdateTime call; any other child form is left
                // alone.
                if (form is frmView2D)
                    (form as frmView2D).UpdateTime(true, this.m_model.Timing.DateBase, false);
                else if (form is frmView3D)
                    (form as frmView3D).UpdateTime(true, this.m_model.Timing.DateBase, false);
            }
        }
        /// <summary>
        /// Only closes the form; the designer also gives this button the OK dialog result.
        /// </summary>
        private void btnOK_Click(System.Object a, System.EventArgs c)
        {
            Close();
        }

        private EVRALIX.EFDC.Group GetSelectedGroup()
        {
            // Unboxes the selected item as a KeyValuePair, which matches the dictionary binding;
            // callers check SelectedItem for null first, since unboxing null would throw.
            return ((KeyValuePair<EVRALIX.EFDC.Group, string>)this.cboGroup.SelectedItem).Key;
        }

        private void cboGroup_SelectedIndexChanged(System.Object a, System.EventArgs c)
        {
            if (this.cboGroup.SelectedItem != null)
            {
                // Wait cursor while the parameter list is rebuilt; it is restored at the end of
                // this branch.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                this.m_group = this.GetSelectedGroup();
                // This group lists output arrays instead of parameters; GetSelectedParameter then
                // returns the fixed parameter 9901.
                if (m_group == (EVRALIX.EFDC.Group)2800)
                {
                    // Group 2800 binds the output arrays, and no default selection is made here.
                    this.cboParameter.DataSource = this.m_model.Results.OutputArray.ListArray;
                }
                else if (m_group == (EVRALIX.EFDC.Group)1700)
                {
                    System.Collections.Generic.List<EVRALIX.EFDC.Parameter.Parameter> parameters;
                    // Quantities of the group in the 2DH view, with the last flag true as in the
                    // general branch below.
                    parameters = this.m_model.Parameters.GetQuatities(m_group, EVRALIX.EFDC.Parameter.Parameter.VIEW_2DH, false, false, true);
                    this.cboParameter.DataSource = parameters;
                    // Parameter 1719 is selected first when this group is opened; if it is absent,
                    // FindIndex gives -1 and nothing is selected.
                    this.cboParameter.SelectedIndex = parameters.FindIndex(delegate (EVRALIX.EFDC.Parameter.Parameter p) { return (int)p.ID == 1719; });
                }
                else
                {
                    System.Collections.Generic.List<EVRALIX.EFDC.Parameter.Parameter> parameters;
                    parameters = this.m_model.Parameters.GetQuatities(m_group, EVRALIX.EFDC.Parameter.Parameter.VIEW_2DH, false, false, true);
                    this.cboParameter.DataSource = parameters;
                    // Called directly so that the option groups are set up even when binding does
                    // not raise the event.
                    this.cboParameter_SelectedIndexChanged(a, c);
                }
                // A parameter passed to the constructor takes priority over the default pick on
                // every group change.
                if (m_parameter != null)
                    this.cboParameter.SelectedItem = this.m_model.GetParameter((EVRALIX.EFDC.Parameters)m_parameter);
                // m_par is read again after any preselection, so it matches the final selection.
                this.m_par = this.GetSelectedParameter();
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            else
            {
                // With no group chosen, the parameter list is unbound.
                this.cboParameter.DataSource = null;
            }
        }

        /// <summary>
        /// Returns null when nothing is selected; the index-change handler stops early in that
        /// case.
        /// </summary>
        private EVRALIX.EFDC.Parameter.Parameter GetSelectedParameter()
        {
            // Group 2800's list holds output arrays, not Parameter objects, so the selection
            // itself is not used.
            if (this.m_group == (EVRALIX.EFDC.Group)2800)
            {
                // The fixed parameter 9901 is returned whichever output array is chosen.
                return m_model.GetParameter((EVRALIX.EFDC.Parameters)9901);
            }
            else
            {
                // Cast valid for the Parameter lists bound by cboGroup_SelectedIndexChanged; a
                // null selection gives null.
                return (EVRALIX.EFDC.Parameter.Parameter)this.cboParameter.SelectedItem;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            // The base Form disposal runs in both cases.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectOpt));
            this.cboParameter = new System.Windows.Forms.ComboBox();
            this.lblParameter = new System.Windows.Forms.Label();
            this.grpIndex = new System.Windows.Forms.GroupBox();
            this.cboIndex = new System.Windows.Forms.ComboBox();
            this.rdoSingleIndex = new System.Windows.Forms.RadioButton();
            this.rdoAllIndices = new System.Windows.Forms.RadioButton();
            this.grpLayer = new System.Windows.Forms.GroupBox();
            this.nudLayer = new System.Windows.Forms.NumericUpDown();
            this.rdoSingleLayer = new System.Windows.Forms.RadioButton();
            this.rdoAllLayers = new System.Windows.Forms.RadioButton();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.lblValue = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAssign = new System.Windows.Forms.Button();
            this.btnDivide = new System.Windows.Forms.Button();
            this.btnMultiply = new System.Windows.Forms.Button();
            this.btnSubtract = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lblGroup = new System.Windows.Forms.Label();
            this.cboGroup = new System.Windows.Forms.ComboBox();
            this.grpIndex.SuspendLayout();
            this.grpLayer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLayer)).BeginInit();
            this.SuspendLayout();
            // 
            // cboParameter
            // 
            this.cboParameter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.cboParameter.FormattingEnabled = true;
            this.cboParameter.Location = new System.Drawing.Point(139, 36);
            this.cboParameter.Name = "cboParameter";
            this.cboParameter.Size = new System.Drawing.Size(402, 21);
            this.cboParameter.TabIndex = 2;
            this.cboParameter.SelectedIndexChanged += new System.EventHandler(this.cboParameter_SelectedIndexChanged);
            // 
            // lblParameter
            // 
            this.lblParameter.Location = new System.Drawing.Point(14, 38);
            this.lblParameter.Name = "lblParameter";
            this.lblParameter.Size = new System.Drawing.Size(123, 20);
            this.lblParameter.TabIndex = 1;
            this.lblParameter.Text = "Parameter:";
            this.lblParameter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpIndex
            // 
            this.grpIndex.Controls.Add(this.cboIndex);
            this.grpIndex.Controls.Add(this.rdoSingleIndex);
            this.grpIndex.Controls.Add(this.rdoAllIndices);
            this.grpIndex.Enabled = false;
            this.grpIndex.Location = new System.Drawing.Point(14, 69);
            this.grpIndex.Name = "grpIndex";
            this.grpIndex.Size = new System.Drawing.Size(300, 70);
            this.grpIndex.TabIndex = 3;
            this.grpIndex.TabStop = false;
            this.grpIndex.Text = "Option Flag";
            // 
            // cboIndex
            // 
            this.cboIndex.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.cboIndex.FormattingEnabled = true;
            this.cboIndex.Location = new System.Drawing.Point(117, 41);
            this.cboIndex.Name = "cboIndex";
            this.cboIndex.Size = new System.Drawing.Size(177, 21);
            this.cboIndex.TabIndex = 3;
            // 
            // rdoSingleIndex
            // 
            this.rdoSingleIndex.AutoSize = true;
            this.rdoSingleIndex.Location = new System.Drawing.Point(10, 41);
            this.rdoSingleIndex.Name = "rdoSingleIndex";
            this.rdoSingleIndex.Size = new System.Drawing.Size(94, 17);
            this.rdoSingleIndex.TabIndex = 2;
            this.rdoSingleIndex.Text = "Series Index";
            this.rdoSingleIndex.UseVisualStyleBackColor = true;
            // 
            // rdoAllIndices
            // 
            this.rdoAllIndices.AutoSize = true;
            this.rdoAllIndices.Checked = true;
            this.rdoAllIndices.Location = new System.Drawing.Point(10, 19);
            this.rdoAllIndices.Name = "rdoAllIndices";
            this.rdoAllIndices.Size = new System.Drawing.Size(75, 17);
            this.rdoAllIndices.TabIndex = 1;
            this.rdoAllIndices.TabStop = true;
            this.rdoAllIndices.Text = "Selected";
            this.rdoAllIndices.UseVisualStyleBackColor = true;
            // 
            // grpLayer
            // 
            this.grpLayer.Controls.Add(this.nudLayer);
            this.grpLayer.Controls.Add(this.rdoSingleLayer);
            this.grpLayer.Controls.Add(this.rdoAllLayers);
            this.grpLayer.Enabled = false;
            this.grpLayer.Location = new System.Drawing.Point(349, 69);
            this.grpLayer.Name = "grpLayer";
            this.grpLayer.Size = new System.Drawing.Size(190, 70);
            this.grpLayer.TabIndex = 4;
            this.grpLayer.TabStop = false;
            this.grpLayer.Text = "Change Option";
            // 
            // nudLayer
            // 
            this.nudLayer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.nudLayer.Location = new System.Drawing.Point(129, 40);
            this.nudLayer.Name = "nudLayer";
            this.nudLayer.Size = new System.Drawing.Size(55, 20);
            this.nudLayer.TabIndex = 6;
            this.nudLayer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nudLayer.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudLayer.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // rdoSingleLayer
            // 
            this.rdoSingleLayer.AutoSize = true;
            this.rdoSingleLayer.Location = new System.Drawing.Point(17, 41);
            this.rdoSingleLayer.Name = "rdoSingleLayer";
            this.rdoSingleLayer.Size = new System.Drawing.Size(95, 17);
            this.rdoSingleLayer.TabIndex = 5;
            this.rdoSingleLayer.Text = "Layer / Index:";
            this.rdoSingleLayer.UseVisualStyleBackColor = true;
            // 
            // rdoAllLayers
            // 
            this.rdoAllLayers.AutoSize = true;
            this.rdoAllLayers.Checked = true;
            this.rdoAllLayers.Location = new System.Drawing.Point(17, 19);
            this.rdoAllLayers.Name = "rdoAllLayers";
            this.rdoAllLayers.Size = new System.Drawing.Size(70, 17);
            this.rdoAllLayers.TabIndex = 4;
            this.rdoAllLayers.TabStop = true;
            this.rdoAllLayers.Text = "All Time";
            this.rdoAllLayers.UseVisualStyleBackColor = true;
            // 
            // txtValue
            // 
            this.txtValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtValue.Location = new System.Drawing.Point(116, 145);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(100, 20);
            this.txtValue.TabIndex = 6;
            this.txtValue.Text = "0";
            this.txtValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblValue
            // 
            this.lblValue.Location = new System.Drawing.Point(12, 144);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(102, 20);
            this.lblValue.TabIndex = 5;
            this.lblValue.Text = "Value:";
            this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(522, 179);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(98, 23);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAssign
            // 
            this.btnAssign.Image = global::EVRALIX.EE.Properties.Resources.math_assign;
            this.btnAssign.Location = new System.Drawing.Point(420, 179);
            this.btnAssign.Name = "btnAssign";
            this.btnAssign.Size = new System.Drawing.Size(98, 23);
            this.btnAssign.TabIndex = 11;
            this.btnAssign.Text = "Assign";
            this.btnAssign.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAssign.UseVisualStyleBackColor = true;
            this.btnAssign.Click += new System.EventHandler(this.btnAssign_Click);
            // 
            // btnDivide
            // 
            this.btnDivide.Image = global::EVRALIX.EE.Properties.Resources.math_divide;
            this.btnDivide.Location = new System.Drawing.Point(319, 179);
            this.btnDivide.Name = "btnDivide";
            this.btnDivide.Size = new System.Drawing.Size(98, 23);
            this.btnDivide.TabIndex = 10;
            this.btnDivide.Text = "Divide";
            this.btnDivide.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDivide.UseVisualStyleBackColor = true;
            this.btnDivide.Click += new System.EventHandler(this.btnDivide_Click);
            // 
            // btnMultiply
            // 
            this.btnMultiply.Image = global::EVRALIX.EE.Properties.Resources.math_multiply;
            this.btnMultiply.Location = new System.Drawing.Point(217, 179);
            this.btnMultiply.Name = "btnMultiply";
            this.btnMultiply.Size = new System.Drawing.Size(98, 23);
            this.btnMultiply.TabIndex = 9;
            this.btnMultiply.Text = " Multiply";
            this.btnMultiply.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnMultiply.UseVisualStyleBackColor = true;
            this.btnMultiply.Click += new System.EventHandler(this.btnMultiply_Click);
            // 
            // btnSubtract
            // 
            this.btnSubtract.Image = ((System.Drawing.Image)(resources.GetObject("btnSubtract.Image")));
            this.btnSubtract.Location = new System.Drawing.Point(115, 179);
            this.btnSubtract.Name = "btnSubtract";
            this.btnSubtract.Size = new System.Drawing.Size(98, 23);
            this.btnSubtract.TabIndex = 8;
            this.btnSubtract.Text = "Subtract";
            this.btnSubtract.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnSubtract.UseVisualStyleBackColor = true;
            this.btnSubtract.Click += new System.EventHandler(this.btnSubtract_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.Location = new System.Drawing.Point(14, 179);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(98, 23);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "Add";
            this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lblGroup
            // 
            this.lblGroup.Location = new System.Drawing.Point(14, 12);
            this.lblGroup.Name = "lblGroup";
            this.lblGroup.Size = new System.Drawing.Size(119, 20);
            this.lblGroup.TabIndex = 1;
            this.lblGroup.Text = "Choose Group:";
            this.lblGroup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboGroup
            // 
            this.cboGroup.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.cboGroup.FormattingEnabled = true;
            this.cboGroup.Location = new System.Drawing.Point(139, 9);
            this.cboGroup.Name = "cboGroup";
            this.cboGroup.Size = new System.Drawing.Size(402, 21);
            this.cboGroup.TabIndex = 2;
            this.cboGroup.SelectedIndexChanged += new System.EventHandler(this.cboGroup_SelectedIndexChanged);
            // 
            // frmSelectOpt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(623, 216);
            this.Controls.Add(this.cboGroup);
            this.Controls.Add(this.lblGroup);
            this.Controls.Add(this.cboParameter);
            this.Controls.Add(this.lblParameter);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.lblValue);
            this.Controls.Add(this.btnAssign);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnDivide);
            this.Controls.Add(this.btnMultiply);
            this.Controls.Add(this.btnSubtract);
            this.Controls.Add(this.grpLayer);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.grpIndex);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectOpt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " Change Value";
            this.Load += new System.EventHandler(this.frmSelectOpt_Load);
            this.grpIndex.ResumeLayout(false);
            this.grpIndex.PerformLayout();
            this.grpLayer.ResumeLayout(false);
            this.grpLayer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudLayer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion
    }
}
