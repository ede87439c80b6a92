/*
 * Edits the hydraulic structures kept in the model's HYDSTR list, one structure at a time. The
 * constructor binds the cross-section list and calls SetControls, which loads the current
 * structure, m_str, into the boxes. Changing the structure type runs
 * cboStructure_SelectedIndexChanged, which shows that type's fields and then runs the
 * cross-section handler to do the same for the shape fields. Add, Delete and the structure list
 * all switch m_str between entries of HYDSTR. OK runs ValidateData and then ValidateElevation, and
 * only then does GetControls write the boxes back into m_str, adding a new structure to the model
 * first when none is selected.
 */
namespace EVRALIX.EE
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using EVRALIX;
    using EVRALIX.EFDC;

    /// <summary>
    /// Dialog to add, edit and remove hydraulic structures.
    /// </summary>
    public class frmHydStr : System.Windows.Forms.Form
    {
        // ************************************************************
        // ************  Class Level Variables  ***********************
        // ************************************************************
        protected Model m_model;
        /// <summary>
        /// The structure shared by every handler. When null, the boxes show defaults, and
        /// GetControls or btnOK_Click create and add a new one on demand.
        /// </summary>
        protected HydraulicStructure m_str;
        /// <summary>
        /// Read only by StrType when it is called with isBoundaryGroup true. Any value other than
        /// BOUNDARY overrides the structure's own TYPE.
        /// </summary>
        FlowControlType mFlowControlType;
        string labelName = "";
        /// <summary>
        /// Set when the user types in the name box. AddHydStructureToModel reads it to keep the
        /// typed name instead of generating one, then clears it.
        /// </summary>
        bool bNeedNameUpdateOverwrite;
        /// <summary>
        /// Lower bound for the upstream elevation in ValidateElevation. It holds float.MinValue
        /// only until the constructor stores the passed bottom elevation.
        /// </summary>
        float upstreamElevDefault;
        float downstreamElevDefault;
        #region ======================= Windows Controls ===============
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpStructure;
        private System.Windows.Forms.PictureBox picture;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ImageList imageList3;
        private System.Windows.Forms.GroupBox grpCrossSection;
        private System.Windows.Forms.PictureBox picture2;
        private System.Windows.Forms.ComboBox cboXsType;
        private System.Windows.Forms.TextBox txtAngle;
        private System.Windows.Forms.Label lbl20;
        private System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.Label lbl14;
        private System.Windows.Forms.TextBox txtHeight;
        private System.Windows.Forms.Label lblXsType;
        private System.Windows.Forms.Label lbl17;
        private System.Windows.Forms.TextBox txtMann;
        private System.Windows.Forms.Label lbl9;
        private System.Windows.Forms.TextBox txtLength;
        private System.Windows.Forms.Label lbl19;
        private System.Windows.Forms.TextBox txtDSELEV;
        private System.Windows.Forms.Label lblDown;
        private System.Windows.Forms.TextBox txtCoef4;
        private System.Windows.Forms.Label lbl13;
        private System.Windows.Forms.TextBox txtCoef3;
        private System.Windows.Forms.Label lbl11;
        private System.Windows.Forms.TextBox txtCoef2;
        private System.Windows.Forms.Label lbl15;
        private System.Windows.Forms.TextBox txtCoef1;
        private System.Windows.Forms.Label lbl18;
        private System.Windows.Forms.TextBox txtUSELEV;
        private System.Windows.Forms.Label lblUSE;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.CheckBox chkReverse;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Label lblStructure;
        private System.Windows.Forms.ComboBox cboStructure;
        private System.Windows.Forms.Label lblXsDescription;
        private System.Windows.Forms.Label lblDataSeries;
        private System.Windows.Forms.ComboBox cboDataSeries;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.ToolTip toolTip;

        /// <summary>
        /// The structure the dialog last worked on. It is null when no structure is selected, for
        /// example after every structure was deleted.
        /// </summary>
        public HydraulicStructure Result
        {
            get
            {
                return m_str;
            }
        }
        #endregion
        // ***********************************************************
        // ************  Constructors ********************************
        // ***********************************************************
        public frmHydStr(Model model, FlowControlType flowControlType, string groupname, HydraulicStructure str, float UpstreamBottomElev, float DownstreamBottomElev)
        {
            // float.MinValue keeps ValidateElevation from rejecting any number until the
            // constructor has stored the real bottom elevations.
            this.upstreamElevDefault = float.MinValue;
            // Same as above for the downstream bound.
            this.downstreamElevDefault = float.MinValue;
            // Must run before anything below, because every later step reads or sets controls it
            // creates.
            InitializeComponent();
            //
            // Then we can add the information to the dialog
            //
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            // Kept for StrType, which BindToDataSeriesComboBox calls in boundary-group mode.
            this.mFlowControlType = flowControlType;
            m_str = str;
            m_model = model;
            labelName = groupname;

            // The cross-section list must be bound before SetControls, because SetControls sets
            // cboXsType.SelectedIndex and needs the items to exist.
            this.cboXsType.DataSource = Utilities.GetDescriptionOfType(typeof(CrossSectionType));

            // These bottom elevations are the lower limits ValidateElevation enforces on the
            // upstream and downstream elevations.
            this.downstreamElevDefault = DownstreamBottomElev;
            this.upstreamElevDefault = UpstreamBottomElev;

            // Fills the controls from the passed structure, or with defaults when it is null.
            SetControls();
        }

        /// <summary>
        /// Copies m_str into the controls, or writes default text when m_str is null. The structure
        /// type is selected first on purpose: changing it fires cboStructure_SelectedIndexChanged,
        /// which overwrites the coefficient boxes with per-type defaults. Setting the stored values
        /// after that keeps them from being replaced.
        /// </summary>
        public void SetControls()
        {
            // General
            this.cboStructure.SelectedIndex = m_str != null ? StrType(false, true) : -1;
            this.txtName.Text = m_str != null ? m_str.Name : string.Empty;
            // A REVERSE value above zero counts as reversed. Zero or a negative value leaves the
            // box unchecked.
            this.chkReverse.Checked = m_str != null ? m_str.REVERSE > 0 : false;
            // Common
            this.txtUSELEV.Text = m_str != null ? m_str.USELEV.ToString("0.##") : "-20";
            this.txtDSELEV.Text = m_str != null ? m_str.DSELEV.ToString("0.##") : "-20";
            this.txtLength.Text = m_str != null ? m_str.LENGTH.ToString("0.####") : "30";
            this.txtMann.Text = m_str != null ? m_str.MANN.ToString("0.###") : "0.02";
            this.txtCoef1.Text = m_str != null ? m_str.COEF1.ToString("0.####") : "1.16";
            this.txtCoef2.Text = m_str != null ? m_str.COEF2.ToString("0.####") : "-1.0";
            this.txtCoef3.Text = m_str != null ? m_str.COEF3.ToString("0.####") : "2.27";
            this.txtCoef4.Text = m_str != null ? m_str.COEF4.ToString("0.####") : "1.22";
            // Width and height show only one decimal, so 2.46 appears as "2.5" and is saved that
            // way if OK is pressed.
            this.txtWidth.Text = m_str != null ? m_str.WIDTH.ToString("0.#") : "10";
            this.txtHeight.Text = m_str != null ? m_str.HEIGHT.ToString("0.#") : "5";
            this.txtAngle.Text = m_str != null ? m_str.ANGLE.ToString("0.0") : "37";

            //
            // set the Cross Section type and ensure that it is set if a S6 or S7.
            //
            if (this.cboStructure.SelectedIndex == 4)
            {
                // S7 has a fixed cross-section, so index 4 is forced whatever XSTYPE is stored.
                this.cboXsType.SelectedIndex = 4;
            }
            else
            {
                // XSTYPE is stored 1-based and the combo is 0-based, so XSTYPE 1 selects index 0.
                // A zero or negative XSTYPE falls back to index 4.
                this.cboXsType.SelectedIndex = m_str != null && m_str.XSTYPE > 0 ? m_str.XSTYPE - 1 : 4;
            }
            // The cross-section choice is locked while S7 is selected, so the user cannot move it
            // off index 4.
            this.cboXsType.Enabled = !(this.cboStructure.SelectedIndex == 4);
        }

        #region ====================  Validation ==========================

        /// <summary>
        /// Each validator only checks the text when it is not blank, so an empty box passes. On
        /// failure it flags the box and moves focus to it. On success it clears that box's error.
        /// </summary>
        bool ValidateUseLevel()
        {
            // temp only receives the parsed value; the number itself is not kept.
            double temp = 0.0;

            if (txtUSELEV.Text.Trim() != string.Empty)
            {
                if (!double.TryParse(txtUSELEV.Text, out temp))
                {
                    // Because ValidateData combines validators with a single &, every one of them
                    // runs. The last failing box in evaluation order ends up with focus.
                    errorProvider.SetError(this.txtUSELEV, Constants.EL1UsIsNotValid);
                    this.txtUSELEV.Focus();
                    return false;
                }
                else
                {
                    // An empty message removes the error icon from this box.
                    errorProvider.SetError(this.txtUSELEV, "");
                }
            }

            return true;
        }

        bool ValidateDownLevel()
        {
            double temp = 0.0;

            if (txtDSELEV.Text.Trim() != string.Empty)
            {
                if (!double.TryParse(txtDSELEV.Text, out temp))
                {
                    errorProvider.SetError(this.txtDSELEV, Constants.EL2DsIsNotValid);
                    this.txtDSELEV.Focus();
                    return false;
                }
                else
                {
                    errorProvider.SetError(this.txtDSELEV, "");
                }
            }

            return true;
        }

        /// <summary>
        /// Length must parse and be strictly positive, so 0 is rejected the same as text that does
        /// not parse.
        /// </summary>
        bool ValidateLength()
        {
            double temp = 0.0;

            if (txtLength.Text.Trim() != string.Empty)
            {
                if (!double.TryParse(txtLength.Text, out temp) || temp <= 0)
                {
                    errorProvider.SetError(this.txtLength, Constants.LengthIsNotValid);
                    this.txtLength.Focus();
                    return false;
                }
                else
                {
                    errorProvider.SetError(this.txtLength, "");
                }
            }

            return true;
        }
        /// <summary>
        /// Manning's N must be strictly positive: "0" is rejected and "0.012" passes. S6/S7 set
        /// this box to "0.0", but ValidateData does not run this check for them.
        /// </summary>
        bool ValidateMann()
        {
            double temp = 0.0;

            if (txtMann.Text.Trim() != string.Empty)
            {
                if (!double.TryParse(txtMann.Text, out temp) || temp <= 0)
                {
                    errorProvider.SetError(this.txtMann, Constants.ManningsNIsNotValid);
                    this.txtMann.Focus();
                    return false;
                }
                else
                {
                    errorProvider.SetError(this.txtMann, "");
                }
            }

            return true;
        }

        /// <summary>
        /// COEF1 must be strictly positive. It is checked only for orifice and weir, so the "0.0"
        /// that S6/S7 put in this box never blocks OK.
        /// </summary>
        bool ValidateCoef1()
        {
            double temp = 0.0;

            if (txtCoef1.Text.Trim() != string.Empty)
            {
                if (!double.TryParse(txtCoef1.Text, out temp) || temp <= 0)
                {
                    errorProvider.SetError(this.txtCoef1, Constants.Coef1IsNotValid);
                    this.txtCoef1.Focus();
                    return false;
                }
                else
                {
                    errorProvider.SetError(this.txtCoef1, "");
                }
            }

            return true;
        }

        /// <summary>
        /// COEF2 may be zero or negative, such as the default "-1.0", so only the number format
        /// is checked.
        /// </summary>
        bool ValidateCoef2()
        {
            double temp = 0.0;

            if (txtCoef2.Text.Trim() != string.Empty)
            {
                if (!double.TryParse(txtCoef2.Text, out temp))
                {
                    errorProvider.SetError(this.txtCoef2, Constants.Coef2IsNotValid);
                    this.txtCoef2.Focus();
                    return false;
                }
                else
                {
                    errorProvider.SetError(this.txtCoef2, "");
                }
            }

            return true;
        }

        /// <summary>
        /// COEF3 must be strictly positive. Only the weir type runs this check.
        /// </summary>
        bool ValidateCoef3()
        {
            double temp = 0.0;

            if (txtCoef3.Text.Trim() != string.Empty)
            {
                if (!double.TryParse(txtCoef3.Text, out temp) || temp <= 0)
                {
                    errorProvider.SetError(this.txtCoef3, Constants.Coef3IsNotValid);
                    this.txtCoef3.Focus();
                    return false;
                }
                else
                {
                    errorProvider.SetError(this.txtCoef3, "");
                }
            }

            return true;
        }

        /// <summary>
        /// COEF4 must be strictly positive. Only the weir type runs this check.
        /// </summary>
        bool ValidateCoef4()
        {
            double temp = 0.0;

            if (txtCoef4.Text.Trim() != string.Empty)
            {
                if (!double.TryParse(txtCoef4.Text, out temp) || temp <= 0)
                {
                    errorProvider.SetError(this.txtCoef4, Constants.Coef4IsNotValid);
                    this.txtCoef4.Focus();
                    return false;
                }
                else
                {
                    errorProvider.SetError(this.txtCoef4, "");
                }
            }
            return true;
        }

        /// <summary>
        /// Width must parse and be greater than zero. The shape branches in ValidateData decide
        /// whether it is checked at all.
        /// </summary>
        bool ValidateXSWidth()
        {
            double temp = 0.0;

            if (txtWidth.Text.Trim() != string.Empty)
            {
                if (!double.TryParse(txtWidth.Text, out temp) || temp <= 0)
                {
                    errorProvider.SetError(this.txtWidth, Constants.CsWidthIsNotValid);
                    this.txtWidth.Focus();
                    return false;
                }
                else
                {
                    errorProvider.SetError(this.txtWidth, "");
                }
            }

            return true;
        }

        bool ValidateXSHeight()
        {
            double temp = 0.0;

            // Height is checked only while its box is visible, since some cross-section types hide
            // it.
            if (txtHeight.Visible && txtHeight.Text.Trim() != string.Empty)
            {
                if (!double.TryParse(txtHeight.Text, out temp) || temp <= 0)
                {
                    errorProvider.SetError(this.txtHeight, Constants.CsHeightIsNotValid);
                    this.txtHeight.Focus();
                    return false;
                }
                else
                {
                    errorProvider.SetError(this.txtHeight, "");
                }
            }

            return true;
        }

        /// <summary>
        /// For cross-section index 5, an angle of zero or less is also rejected.
        /// </summary>
        bool ValidateXSAngle()
        {
            double temp = 0.0;

            // A blank angle passes whatever cross-section type is selected.
            if (txtAngle.Text.Trim() != string.Empty)
            {
                if (!double.TryParse(txtAngle.Text, out temp))
                {
                    errorProvider.SetError(this.txtAngle, Constants.AngleIsNotValid);
                    this.txtAngle.Focus();
                    return false;
                }
                else if (this.cboXsType.SelectedIndex == 5)
                {
                    if (temp <= 0)
                    {
                        errorProvider.SetError(this.txtAngle, Constants.AngleIsNotValid);
                        this.txtAngle.Focus();
                        return false;
                    }
                }
                else
                {
                    errorProvider.SetError(this.txtAngle, "");
                }
            }

            return true;
        }

        /// <summary>
        /// Runs the checks for the selected structure type, then the checks for the selected
        /// cross-section. The result returned combines both.
        /// </summary>
        bool ValidateData()
        {
            // Starting at true means Custom (index 5), and an unselected index of -1, pass the
            // structure-type checks without running any validator.
            bool isValid = true;
            //
            // The checks also run when the model has no items yet.
            //

            switch (this.cboStructure.SelectedIndex)
            {
                case 0:     // Culvet
                    // A single & rather than && makes every validator run, so each bad box gets
                    // its error icon and not just the first one.
                    isValid = ValidateUseLevel() & ValidateDownLevel() & ValidateLength() & ValidateMann();
                    break;
                case 1:     // Orifice
                    // Orifice shows only USE, COEF1 and COEF2, so only those are checked.
                    isValid = ValidateUseLevel() & ValidateCoef1() & ValidateCoef2();
                    break;
                case 2:     // Weir
                    // Weir shows all four coefficients, and COEF2 alone may be zero or negative.
                    isValid = ValidateUseLevel() & ValidateCoef1() & ValidateCoef2() & ValidateCoef3() & ValidateCoef4();
                    break;
                case 3:     // S6
                case 4:     // S7
                    // S6/S7 show only USE and COEF2. The "0.0" defaults that the type change puts
                    // in the other boxes are therefore never validated.
                    isValid = ValidateUseLevel() & ValidateCoef2();
                    break;
                case 5:     // Custom
                    break;
            }

            //
            // Validate if the S6 or S7 do not have the correct Cross Section Type.
            //
            if (this.cboStructure.SelectedIndex == 3 || this.cboStructure.SelectedIndex == 4)
            {
                // Indices 0 to 3 are refused for S6 and S7. This returns at once without running
                // the cross-section checks. S7 is locked to index 4, so in practice this catches
                // S6 paired with a lower shape.
                if (this.cboXsType.SelectedIndex < 4)
                {
                    MessageBox.Show(Constants.S6S7CanOnlonlyBeUsedWithRectOrTriangular, EE_Config.ApplicationName(),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            // Each branch here combines its checks with the result of the structure-type switch
            // above.
            switch (this.cboXsType.SelectedIndex)
            {
                case 0:     // Rectangular
                    isValid &= ValidateXSWidth();
                    break;
                case 1:     // Triangular
                    isValid &= ValidateXSWidth();
                    break;
                case 2:     // Trapezoid
                    isValid &= ValidateXSWidth() & ValidateXSHeight();
                    break;
                case 3:     // Circular
                    isValid &= ValidateXSWidth() & ValidateXSHeight();
                    break;
                case 4:     // Ellipsoid
                    isValid &= ValidateXSWidth() & ValidateXSHeight();
                    break;
                case 5:     // Parobolic
                    isValid &= ValidateXSHeight() & ValidateXSAngle();
                    break;
                case 6:     // Exponential
                    isValid &= ValidateXSHeight() & ValidateXSWidth() & ValidateXSAngle();
                    break;
                case 7:     // amoeboid
                    isValid &= ValidateXSHeight() & ValidateXSWidth();
                    break;
            }

            // Any single failing validator makes this false, because every result is combined with
            // &.
            return isValid;
        }

        #endregion

        /// <summary>
        /// Writes the control values back into m_str. A new structure is created and added to the
        /// model first when none is selected.
        /// </summary>
        public void GetControls()
        {
            // After this call m_str refers to a structure that is already in HYDSTR, so the writes
            // below go straight into the model's list.
            if (this.m_str == null) AddHydStructureToModel();
            if (this.m_str != null)
            {
                // General
                m_str.Name = this.txtName.Text;
                // Stored as 1 or 0. SetControls treats any value above zero as checked.
                m_str.REVERSE = this.chkReverse.Checked ? 1 : 0;
                // COMMON
                double.TryParse(this.txtUSELEV.Text, out m_str.USELEV);
                double.TryParse(this.txtDSELEV.Text, out m_str.DSELEV);
                double.TryParse(this.txtLength.Text, out m_str.LENGTH);
                double.TryParse(this.txtMann.Text, out m_str.MANN);
                double.TryParse(this.txtCoef1.Text, out m_str.COEF1);
                double.TryParse(this.txtCoef2.Text, out m_str.COEF2);
                double.TryParse(this.txtCoef3.Text, out m_str.COEF3);
                double.TryParse(this.txtCoef4.Text, out m_str.COEF4);
                // WIDTH and HEIGHT are float fields, so they are parsed as float. The other
                // numbers are double.
                float.TryParse(this.txtWidth.Text, out m_str.WIDTH);
                float.TryParse(this.txtHeight.Text, out m_str.HEIGHT);
                double.TryParse(this.txtAngle.Text, out m_str.ANGLE);
                //
                // X-Section
                //
                // Do not include parabolic YPARB.  This field is never addressable by the user
                if (this.cboStructure.SelectedIndex == 4)
                {
                    // S7 is stored with the S7 cross-section type whatever the combo shows.
                    m_str.XSTYPE = (int)EFDC.CrossSectionType.S7;
                }
                else
                {
                    // Converts the 0-based combo index back to the 1-based XSTYPE that SetControls
                    // expects.
                    m_str.XSTYPE = (this.cboXsType.SelectedIndex + 1);
                }

                // TYPE
                m_str.TYPE = StrType(false, false);
            }
        }

        // ********************************************************************
        // ************   Private Methods    **********************************
        // ********************************************************************

        public void BindToDataSeriesComboBox<T>(List<T> DataSeriesTemp, T selectedDataSeries) where T : HydraulicStructure
        {
            // Rebuilds the list from scratch in HYDSTR order. The list index therefore equals the
            // HYDSTR index, which cboDataSeries_SelectedIndexChanged relies on.
            cboDataSeries.Items.Clear();

            foreach (T enumerableItem in DataSeriesTemp)
            {
                HydraulicStructure item = enumerableItem;
                ComboboxItem newComboBoxItem = new ComboboxItem();
                newComboBoxItem.Text = item.Name;
                // Text and Value both hold the name, so the list carries no ID.
                newComboBoxItem.Value = item.Name;
                cboDataSeries.Items.Add(newComboBoxItem);
            }

            if (!(selectedDataSeries == null))
            {
                // Setting Text selects the item whose text matches the name. If two structures
                // share a name, the match is by text and not by identity.
                this.cboDataSeries.Text = selectedDataSeries.Name;
            }
            //
            // Set the Structure Type
            //
            this.cboStructure.SelectedIndex = this.StrType(true, true);

            // A structure with XSTYPE 6 is shown as S6 (index 3), overriding the type chosen
            // above.
            if (this.m_str != null && this.m_str.XSTYPE == 6)
            {
                this.cboStructure.SelectedIndex = 3;    // default to S6  - Bug 1033
            }
        }

        /// <summary>
        /// With setvalue true, this maps a FlowControlType to a cboStructure index. With setvalue
        /// false, it maps the current index back to a FlowControlType. S6 and S7 share S6S7 and are
        /// told apart only by XSTYPE. A null m_str returns 0.
        /// </summary>
        public int StrType(bool isBoundaryGroup, bool setvalue = true)
        {
            // Without a structure both directions return 0, which is the Culvert index in setvalue
            // mode.
            if (this.m_str == null) return 0;
            // A boundary dialog type means the structure's own TYPE decides the mapping.
            int strType = (isBoundaryGroup && (this.mFlowControlType != FlowControlType.BOUNDARY) ? (int)this.mFlowControlType : m_str.TYPE);
            if (setvalue)
            {
                switch (strType)
                {
                    case (int)FlowControlType.Culvert:  // culvert
                        return 0;
                    case (int)FlowControlType.Orifice:  // orifice
                        return 1;
                    case (int)FlowControlType.Weir: // weir
                        return 2;
                    case (int)FlowControlType.S6S7: // S6/S7
                        // S6S7 becomes index 4 only when XSTYPE is the S7 cross-section type. Any
                        // other XSTYPE gives 3.
                        if (m_str.XSTYPE == (int)EFDC.CrossSectionType.S7)
                        {
                            return 4;
                        }
                        else
                        {
                            return 3;
                        }
                    case (int)FlowControlType.USER: // custom
                        return 5;
                }
            }
            else
            {
                // Reverse mapping for saving. Index -1 matches no case and falls through to 0 at
                // the end.
                switch (cboStructure.SelectedIndex)
                {
                    case 0:
                        return (int)FlowControlType.Culvert;
                    case 1:
                        return (int)FlowControlType.Orifice;
                    case 2:
                        return (int)FlowControlType.Weir;
                    case 3:
                        return (int)FlowControlType.S6S7;
                    case 4:
                        return (int)FlowControlType.S6S7;
                    case 5:
                        return (int)FlowControlType.USER;
                }
            }
            // Values that match no case end up as 0, which is the Culvert index in setvalue mode.
            return 0;    // any thing else
        }

        // ***************************************************************
        // ************  Event Methods ***********************************
        // ***************************************************************


        private void HydrolicStructure_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Hides every structure field, then shows only those the chosen type uses. It also resets
        /// the coefficient text to that type's defaults, so values typed earlier are lost when the
        /// type changes.
        /// </summary>
        private void cboStructure_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Structure Types
            errorProvider.Clear();

            // Set Common Inter-related items
            this.txtUSELEV.Visible = false;
            this.txtDSELEV.Visible = false;
            this.txtLength.Visible = false;
            this.txtMann.Visible = false;
            this.txtCoef1.Visible = false;
            this.txtCoef2.Visible = false;
            this.txtCoef3.Visible = false;
            this.txtCoef4.Visible = false;
            this.lbl15.Visible = false;
            this.lblUSE.Visible = false;
            this.lblDown.Visible = false;
            this.lbl19.Visible = false;
            this.lbl18.Visible = false;
            this.lbl9.Visible = false;
            this.lbl11.Visible = false;
            this.lbl13.Visible = false;

            // Index -1, which SetControls uses when m_str is null, matches no case below, so all
            // structure fields stay hidden and the picture is not changed.
            int strIndex = cboStructure.SelectedIndex;
            switch (strIndex)
            {
                case 0:                                            // Culvert
                    // imageList2 is ordered to match cboStructure (culvert, orifice, weir, s6,
                    // s7), so the combo index picks the picture directly.
                    picture.Image = this.imageList2.Images[strIndex];

                    this.txtUSELEV.Visible = true;
                    this.txtDSELEV.Visible = true;
                    this.txtLength.Visible = true;
                    this.txtMann.Visible = true;

                    this.lblUSE.Visible = true;
                    this.lblDown.Visible = true;
                    this.lbl9.Visible = true;
                    this.lbl19.Visible = true;
                    // The culvert labels use the Str-prefixed constants, while the other types use
                    // UpstreamWaterSurfaceElevation without a downstream label.
                    lblUSE.Text = "USE " + Constants.StrUpstreamWaterSurfaceElevation;
                    lblDown.Text = "DSE " + Constants.StrDownstreamWaterSurfaceElevation;
                    lbl19.Text = "Length (m)";
                    lbl9.Text = "Manning's N";
                    // Culvert uses 0.012 here, while orifice and the form defaults use 0.02.
                    txtMann.Text = "0.012";
                    txtCoef1.Text = "1.16";
                    txtCoef2.Text = "-1.0";
                    txtCoef3.Text = "2.27";
                    txtCoef4.Text = "1.22";

                    break;
                case 1:                                            // Orifice
                    picture.Image = this.imageList2.Images[strIndex];

                    this.txtUSELEV.Visible = true;
                    this.txtCoef1.Visible = true;
                    this.txtCoef2.Visible = true;

                    this.lblUSE.Visible = true;
                    this.lbl18.Visible = true;
                    this.lbl15.Visible = true;

                    this.lblUSE.Text = "USE " + Constants.UpstreamWaterSurfaceElevation;
                    this.lbl18.Text = "COEF1 =";
                    this.lbl15.Text = "COEF2 =";

                    // Orifice resets Manning's N even though that box is hidden for this type.
                    // Weir does not touch it, so the previous text stays.
                    this.txtMann.Text = "0.02";
                    this.txtCoef1.Text = "1.16";
                    this.txtCoef2.Text = "-1.0";
                    this.txtCoef3.Text = "2.27";
                    this.txtCoef4.Text = "1.22";
                    break;
                case 2:                                            // Weir
                    picture.Image = this.imageList2.Images[strIndex];

                    this.txtUSELEV.Visible = true;
                    this.txtCoef1.Visible = true;
                    this.txtCoef2.Visible = true;
                    this.txtCoef3.Visible = true;
                    this.txtCoef4.Visible = true;

                    this.lblUSE.Visible = true;
                    this.lbl15.Visible = true;
                    this.lbl18.Visible = true;
                    this.lbl11.Visible = true;
                    this.lbl13.Visible = true;

                    this.lblUSE.Text = "USE " + Constants.UpstreamWaterSurfaceElevation;
                    this.lbl18.Text = "<= COEF1";
                    this.lbl15.Text = "X <= COEF2";
                    this.lbl11.Text = "<= COEF3";
                    this.lbl13.Text = "<= COEF4";

                    this.txtCoef1.Text = "1.16";
                    this.txtCoef2.Text = "-1.0";
                    this.txtCoef3.Text = "2.27";
                    this.txtCoef4.Text = "1.22";

                    break;
                case 3:
                case 4:                                            // S6/S7
                    // Indices 3 and 4 pick the "s6" and "s7" pictures, so the two types share
                    // fields but not images.
                    picture.Image = this.imageList2.Images[strIndex];
                    this.txtUSELEV.Visible = true;
                    this.txtCoef2.Visible = true;

                    this.lblUSE.Visible = true;
                    this.lbl15.Visible = true;

                    this.lblUSE.Text = "USE " + Constants.UpstreamWaterSurfaceElevation;
                    this.lbl15.Text = "X <= COEF2";

                    // S6/S7 zero all coefficients, including COEF2.
                    this.txtMann.Text = "0.0";
                    this.txtCoef1.Text = "0.0";
                    this.txtCoef2.Text = "0.0";
                    this.txtCoef3.Text = "0.0";
                    this.txtCoef4.Text = "0.0";

                    break;
                case 5:                                             // Custom
                    break;
            }

            //
            // COMMON Items used by all types
            //
            this.cboXsType.Enabled = !(strIndex == 4);
            // Called directly so the cross-section fields are refreshed for the new structure type
            // even when cboXsType itself did not change.
            this.cboXsType_SelectedIndexChanged(sender, e);
        }

        /// <summary>
        /// Shows the width, height and angle boxes each shape needs and relabels them. The same
        /// boxes hold different quantities depending on the shape.
        /// </summary>
        private void cboXsType_SelectedIndexChanged(object sender, EventArgs e)
        {
            //
            //  Option Types (not mutually exclusive)
            //
            this.txtWidth.Visible = false;
            this.txtHeight.Visible = false;
            this.txtAngle.Visible = false;

            this.lbl14.Visible = false;
            this.lbl17.Visible = false;
            this.lbl20.Visible = false;

            int xType = this.cboXsType.SelectedIndex;
            // Read because shape index 4 is drawn differently for S6/S7 than for the other types.
            int strType = this.cboStructure.SelectedIndex;

            switch (xType)
            {
                case 0:     // Rectangular
                    // imageList3 indices 0 to 7 follow the cross-section order. Index 8 is the
                    // second ellipsoid picture.
                    this.picture2.Image = this.imageList3.Images[xType];

                    this.txtWidth.Visible = true;
                    this.lbl14.Visible = true;

                    this.lbl14.Text = "Width (m) >";
                    this.lblXsDescription.Text = "Rectangular cross section";
                    break;
                case 1:     // Triangular
                    this.picture2.Image = this.imageList3.Images[xType];

                    this.txtWidth.Visible = true;

                    this.lbl14.Visible = true;

                    this.lbl14.Text = "Width (m) =";
                    this.lblXsDescription.Text = "Triangular cross section";
                    break;
                case 2:     // Trapezoid
                    this.picture2.Image = this.imageList3.Images[xType];

                    this.txtWidth.Visible = true;
                    this.txtHeight.Visible = true;

                    this.lbl14.Visible = true;
                    this.lbl17.Visible = true;

                    this.lbl14.Text = "Width (m) >";
                    this.lbl17.Text = "Sideslope Angle (deg) =";
                    this.lblXsDescription.Text = "Trapezoidal cross section";
                    break;
                case 3:     // Circular
                    this.picture2.Image = this.imageList3.Images[xType];

                    this.txtWidth.Visible = true;
                    this.txtHeight.Visible = true;

                    this.lbl14.Visible = true;
                    this.lbl17.Visible = true;

                    this.lbl14.Text = "Diameter (m) =";
                    this.lbl17.Text = "Height (m) =";
                    this.lblXsDescription.Text = "Circular cross section";
                    break;
                case 4:     // Ellipsoid
                    // Culvert, orifice and weir (indices below 3) show index 4 as an ellipsoid
                    // with a height. S6/S7 show it as rectangular with width only.
                    if (strType < 3)
                    {
                        // Image 8 is the one keyed "ellipsoid2", kept apart from the
                        // rectangle-style image at index 4.
                        this.picture2.Image = this.imageList3.Images[8];
                        this.txtHeight.Visible = true;
                        this.lbl17.Visible = true;
                        this.lblXsDescription.Text = "Ellipsoid cross section";
                    }
                    else
                    {
                        this.picture2.Image = this.imageList3.Images[xType];
                        this.txtHeight.Visible = false;
                        this.lbl17.Visible = false;
                        this.lblXsDescription.Text = "Rectangular cross section";
                    }

                    this.txtWidth.Visible = true;
                    this.lbl14.Visible = true;

                    // The label text is set even when the box it labels is hidden, so it is
                    // already right if a later type change shows it.
                    this.lbl14.Text = "Diameter (m) =";
                    this.lbl17.Text = "Height (m) =";
                    break;
                case 5:     // Parobolic
                    this.picture2.Image = this.imageList3.Images[xType];

                    this.txtAngle.Visible = true;
                    this.txtHeight.Visible = true;

                    this.lbl20.Visible = true;
                    this.lbl17.Visible = true;

                    this.lbl20.Text = "Universal Parameter (m) =";
                    this.lbl17.Text = "Trans Depth (m) >";
                    this.lblXsDescription.Text = "Parabolic cross section";
                    break;
                case 6:     // Exponential
                    this.picture2.Image = this.imageList3.Images[xType];

                    this.txtWidth.Visible = true;
                    this.txtAngle.Visible = true;
                    this.txtHeight.Visible = true;

                    this.lbl14.Visible = true;
                    this.lbl20.Visible = true;
                    this.lbl17.Visible = true;

                    this.lbl17.Text = "Skew Position D Not =";
                    this.lbl20.Text = "Skew Position F Not =";
                    this.lbl14.Text = "Trans Depth (m) >";
                    this.lblXsDescription.Text = "Exponential cross section";
                    break;
                case 7:     // amoeboid
                    this.picture2.Image = this.imageList3.Images[xType];

                    this.txtWidth.Visible = true;
                    this.txtHeight.Visible = true;

                    this.lbl14.Visible = true;
                    this.lbl17.Visible = true;

                    this.lbl17.Text = "Skew Position D Not =";
                    this.lbl14.Text = "Trans Depth (m) >";
                    this.lblXsDescription.Text = "Amoeboid cross section";
                    break;
            }

            //
            // Illegal combinations.
            //
            if (this.cboXsType.Focused)
            {
                ValidateData();
            }
        }

        /// <summary>
        /// Sill Elevation should be equal or higher than waterbody minimum bathymetry level as defined in Bathymetry Dialog
        /// </summary>
        /// <returns></returns>
        private bool ValidateElevation()
        {
            // A blank box fails the parse and is compared as 0. Text that does not parse cannot
            // reach this point, because btnOK_Click runs ValidateData first.
            float newdownvalue = 0;
            float newupvalue = 0;

            float.TryParse(txtDSELEV.Text, out newdownvalue);
            float.TryParse(txtUSELEV.Text, out newupvalue);

            // Example: with an upstream bottom of -18, a typed USE of -20 is rejected because -20
            // < -18, while -18 or -15 pass. The downstream value is checked only for culverts.
            if (this.cboStructure.SelectedIndex == 0)   // Culvert
            {
                if (newupvalue < this.upstreamElevDefault)
                {
                    errorProvider.SetError(this.txtUSELEV, Constants.SillIsLowerThanBottomElevation);
                    this.txtUSELEV.Focus();
                    return false;
                }

                if (newdownvalue < this.downstreamElevDefault)
                {
                    errorProvider.SetError(this.txtDSELEV, Constants.SillIsLowerThanBottomElevation);
                    this.txtDSELEV.Focus();
                    return false;
                }
            }

            // S6 and S7 compare only the upstream value. Orifice, weir and custom skip the
            // elevation check entirely.
            if (this.cboStructure.SelectedIndex == 3 ||
                this.cboStructure.SelectedIndex == 4)   // S6/S7
            {
                if (newupvalue < this.upstreamElevDefault)
                {
                    errorProvider.SetError(this.txtUSELEV, Constants.SillIsLowerThanBottomElevation);
                    this.txtUSELEV.Focus();
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Order matters: the data checks, then the elevation check, and only then the model is
        /// changed. A failed check leaves the model untouched and the dialog open.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            if (!ValidateData())
            {
                return;
            }

            if (!ValidateElevation())
            {
                return;
            }

            //
            // create a new hydrostructure if there is no existing.
            //
            if (this.m_str == null) AddHydStructureToModel();


            this.GetControls();
            // Setting DialogResult closes the modal dialog with OK.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Removes every structure with the current ID, then selects the first one left. When none
        /// remain, it clears the list and leaves m_str null, so SetControls shows the defaults.
        /// </summary>
        private void btnDel_Click(object sender, System.EventArgs e)
        {
            // Removes by ID, so if several entries share the ID, all of them go.
            m_model.HYDSTR.RemoveAll(h => h.ID == this.m_str.ID);
            if (m_model.HYDSTR.Count > 0)
            {
                this.m_str = m_model.HYDSTR[0];
                if (m_model.HYDSTR.Count > 0)
                {
                    // Rebuilds the names list and selects the first remaining structure, which is
                    // also made current.
                    this.BindToDataSeriesComboBox(m_model.HYDSTR, m_model.HYDSTR[0]);
                    this.m_str = m_model.HYDSTR[0];
                }
                else
                {
                    this.cboDataSeries.DataSource = null;
                }
            }
            else
            {
                this.m_str = null;
                // With the list empty, both the selection and the items are cleared so no deleted
                // name is left showing.
                this.cboDataSeries.SelectedIndex = -1;
                this.cboDataSeries.Items.Clear();
            }

            this.SetControls();
        }

        /// <summary>
        /// Appends a new structure to HYDSTR and makes it current. Being last in the list, its
        /// index lines up with the last item that BindToDataSeriesComboBox adds.
        /// </summary>
        private void AddHydStructureToModel()
        {
            // The next ID is the highest existing ID plus one. For example, IDs 3 and 7 give 8. An
            // empty list gives 0 through DefaultIfEmpty, so the first ID is 1.
            int numstr = (from item in m_model.HYDSTR select item == null ? 0 : item.ID).DefaultIfEmpty().Max();
            this.m_str = new HydraulicStructure(numstr + 1);
            // A name the user typed is kept. Otherwise the name is generated, such as "HydStr_8".
            // The flag is then cleared so the next new structure is named automatically.
            this.m_str.Name = this.bNeedNameUpdateOverwrite ? this.txtName.Text : string.Format("{0}_{1}", "HydStr", (numstr + 1));
            this.bNeedNameUpdateOverwrite = false;
            // The structure goes into the model right away, before any validation or OK.
            m_model.HYDSTR.Add(m_str);
        }


        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            // Blank or whitespace-only names are refused before anything is added.
            if (this.txtName.Text.Trim() == string.Empty)
            {
                System.Windows.Forms.MessageBox.Show(Constants.HydrolicStrNameMustNotBeBlank, EE_Config.ApplicationName(),
                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // The non-blank check above does not decide the name; the typed text is used only if
            // the user actually typed it, otherwise "HydStr_" plus the new ID.
            this.AddHydStructureToModel();

            // The controls are filled from the new structure first, so the list below can select
            // it by name.
            this.SetControls();
            // Selects the new structure by name and sets the type index through StrType in
            // boundary-group mode.
            this.BindToDataSeriesComboBox(m_model.HYDSTR, m_str);
            // Called directly to re-apply the per-type field visibility and defaults for the new
            // structure.
            this.cboStructure_SelectedIndexChanged(sender, e);
            // Records the Add press under its tracking code.
            TrackLogs.InsertCode((int)TrackLogs.TrackingCodes.HSaddButton, "");
        }

        private void cboDataSeries_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Runs only when the user picks a structure, not when the list is rebuilt in code. The
            // current edits are saved into the old structure before switching.
            if (cboDataSeries.Focused)
            {
                if (this.m_str != null) this.GetControls();
                m_str = m_model.HYDSTR[cboDataSeries.SelectedIndex];
                // Guards against an index outside the list before reading the selected structure.
                if (m_model.HYDSTR.Count > 0 && cboDataSeries.SelectedIndex < m_model.HYDSTR.Count)
                    m_str = m_model.HYDSTR[cboDataSeries.SelectedIndex];

                // Rebinding the cross-section list resets its selection, and SetControls then
                // restores it from the new structure.
                this.cboXsType.DataSource = Utilities.GetDescriptionOfType(typeof(CrossSectionType));

                this.SetControls();
            }
        }


        /// <summary>
        /// The dialog closes through the button's DialogResult of Cancel. Structures added, deleted
        /// or edited by switching entries have already changed HYDSTR and stay changed.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        #region Help
        private void frmHydStr_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            // Both the title-bar help button and F1, handled below, open the same help.
            CommonLib.ShowHelp(this);
        }

        private void frmHydStr_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Control item = (Control)sender;
            CommonLib.ShowHelp(this);
            // Marks F1 as handled so the request is not passed on to parent controls.
            hlpevent.Handled = true;
        }
        #endregion

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            // Only typing by the user marks the name as chosen. Text set by SetControls leaves the
            // flag alone, so automatic naming still applies.
            if (this.txtName.Focused)
            {
                this.bNeedNameUpdateOverwrite = true;   // if user text changes, then update overlap if rename
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns the image lists, error provider and tooltip.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, places and wires the controls. cboStructure gets six items, imageList2 five
        /// images in structure order, and imageList3 nine images in shape order plus "ellipsoid2",
        /// matching the indices the handlers use. btnOK is the AcceptButton, so Enter runs
        /// btnOK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHydStr));
            this.grpStructure = new System.Windows.Forms.GroupBox();
            this.picture = new System.Windows.Forms.PictureBox();
            this.txtMann = new System.Windows.Forms.TextBox();
            this.lbl9 = new System.Windows.Forms.Label();
            this.txtLength = new System.Windows.Forms.TextBox();
            this.lbl19 = new System.Windows.Forms.Label();
            this.txtDSELEV = new System.Windows.Forms.TextBox();
            this.lblDown = new System.Windows.Forms.Label();
            this.txtCoef4 = new System.Windows.Forms.TextBox();
            this.lbl13 = new System.Windows.Forms.Label();
            this.txtCoef3 = new System.Windows.Forms.TextBox();
            this.lbl11 = new System.Windows.Forms.Label();
            this.txtCoef2 = new System.Windows.Forms.TextBox();
            this.lbl15 = new System.Windows.Forms.Label();
            this.txtCoef1 = new System.Windows.Forms.TextBox();
            this.txtUSELEV = new System.Windows.Forms.TextBox();
            this.lblUSE = new System.Windows.Forms.Label();
            this.lbl18 = new System.Windows.Forms.Label();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            this.grpCrossSection = new System.Windows.Forms.GroupBox();
            this.cboXsType = new System.Windows.Forms.ComboBox();
            this.txtAngle = new System.Windows.Forms.TextBox();
            this.picture2 = new System.Windows.Forms.PictureBox();
            this.lbl20 = new System.Windows.Forms.Label();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.lbl14 = new System.Windows.Forms.Label();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.lblXsType = new System.Windows.Forms.Label();
            this.lbl17 = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.chkReverse = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.lblStructure = new System.Windows.Forms.Label();
            this.cboStructure = new System.Windows.Forms.ComboBox();
            this.lblXsDescription = new System.Windows.Forms.Label();
            this.lblDataSeries = new System.Windows.Forms.Label();
            this.cboDataSeries = new System.Windows.Forms.ComboBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.grpStructure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture)).BeginInit();
            this.grpCrossSection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            //
            // grpStructure
            //
            this.grpStructure.Controls.Add(this.picture);
            this.grpStructure.Controls.Add(this.txtMann);
            this.grpStructure.Controls.Add(this.lbl9);
            this.grpStructure.Controls.Add(this.txtLength);
            this.grpStructure.Controls.Add(this.lbl19);
            this.grpStructure.Controls.Add(this.txtDSELEV);
            this.grpStructure.Controls.Add(this.lblDown);
            this.grpStructure.Controls.Add(this.txtCoef4);
            this.grpStructure.Controls.Add(this.lbl13);
            this.grpStructure.Controls.Add(this.txtCoef3);
            this.grpStructure.Controls.Add(this.lbl11);
            this.grpStructure.Controls.Add(this.txtCoef2);
            this.grpStructure.Controls.Add(this.lbl15);
            this.grpStructure.Controls.Add(this.txtCoef1);
            this.grpStructure.Controls.Add(this.txtUSELEV);
            this.grpStructure.Controls.Add(this.lblUSE);
            this.grpStructure.Controls.Add(this.lbl18);
            this.grpStructure.Location = new System.Drawing.Point(14, 85);
            this.grpStructure.Name = "grpStructure";
            this.grpStructure.Size = new System.Drawing.Size(457, 276);
            this.grpStructure.TabIndex = 11;
            this.grpStructure.TabStop = false;
            this.grpStructure.Text = "Structure Parameters";
            //
            // picture
            //
            this.picture.Location = new System.Drawing.Point(99, 123);
            this.picture.Name = "picture";
            this.picture.Size = new System.Drawing.Size(256, 134);
            this.picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picture.TabIndex = 1;
            this.picture.TabStop = false;
            //
            // txtMann
            //
            this.txtMann.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtMann.Location = new System.Drawing.Point(102, 96);
            this.txtMann.Name = "txtMann";
            this.txtMann.Size = new System.Drawing.Size(70, 20);
            this.txtMann.TabIndex = 15;
            this.txtMann.Text = "0.02";
            this.toolTip.SetToolTip(this.txtMann, "Manning's roughness coefficient");
            //
            // lbl9
            //
            this.lbl9.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lbl9.Location = new System.Drawing.Point(3, 96);
            this.lbl9.Name = "lbl9";
            this.lbl9.Size = new System.Drawing.Size(95, 20);
            this.lbl9.TabIndex = 14;
            this.lbl9.Text = "Manning's N";
            this.lbl9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtLength
            //
            this.txtLength.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtLength.Location = new System.Drawing.Point(102, 71);
            this.txtLength.Name = "txtLength";
            this.txtLength.Size = new System.Drawing.Size(70, 20);
            this.txtLength.TabIndex = 11;
            this.txtLength.Text = "30";
            this.toolTip.SetToolTip(this.txtLength, "Length of the structure");
            //
            // lbl19
            //
            this.lbl19.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lbl19.Location = new System.Drawing.Point(-3, 71);
            this.lbl19.Name = "lbl19";
            this.lbl19.Size = new System.Drawing.Size(101, 20);
            this.lbl19.TabIndex = 10;
            this.lbl19.Text = "Length (m)";
            this.lbl19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtDSELEV
            //
            this.txtDSELEV.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtDSELEV.Location = new System.Drawing.Point(102, 46);
            this.txtDSELEV.Name = "txtDSELEV";
            this.txtDSELEV.Size = new System.Drawing.Size(70, 20);
            this.txtDSELEV.TabIndex = 7;
            this.txtDSELEV.Text = "-20";
            this.toolTip.SetToolTip(this.txtDSELEV, "Downstream invert elevation");
            //
            // lblDown
            //
            this.lblDown.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblDown.Location = new System.Drawing.Point(0, 46);
            this.lblDown.Name = "lblDown";
            this.lblDown.Size = new System.Drawing.Size(98, 20);
            this.lblDown.TabIndex = 6;
            this.lblDown.Text = "DSE (m)";
            this.lblDown.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtCoef4
            //
            this.txtCoef4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtCoef4.Location = new System.Drawing.Point(368, 96);
            this.txtCoef4.Name = "txtCoef4";
            this.txtCoef4.Size = new System.Drawing.Size(70, 20);
            this.txtCoef4.TabIndex = 17;
            this.txtCoef4.Text = "1.22";
            this.toolTip.SetToolTip(this.txtCoef4, "Coefficient 4");
            //
            // lbl13
            //
            this.lbl13.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lbl13.Location = new System.Drawing.Point(180, 96);
            this.lbl13.Name = "lbl13";
            this.lbl13.Size = new System.Drawing.Size(184, 20);
            this.lbl13.TabIndex = 16;
            this.lbl13.Text = "COEF4 =";
            this.lbl13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtCoef3
            //
            this.txtCoef3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtCoef3.Location = new System.Drawing.Point(368, 71);
            this.txtCoef3.Name = "txtCoef3";
            this.txtCoef3.Size = new System.Drawing.Size(70, 20);
            this.txtCoef3.TabIndex = 13;
            this.txtCoef3.Text = "2.27";
            this.toolTip.SetToolTip(this.txtCoef3, "Coefficient 3");
            //
            // lbl11
            //
            this.lbl11.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lbl11.Location = new System.Drawing.Point(186, 71);
            this.lbl11.Name = "lbl11";
            this.lbl11.Size = new System.Drawing.Size(178, 20);
            this.lbl11.TabIndex = 12;
            this.lbl11.Text = "COEF3 =";
            this.lbl11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtCoef2
            //
            this.txtCoef2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtCoef2.Location = new System.Drawing.Point(368, 20);
            this.txtCoef2.Name = "txtCoef2";
            this.txtCoef2.Size = new System.Drawing.Size(70, 20);
            this.txtCoef2.TabIndex = 5;
            this.txtCoef2.Text = "-1.0";
            this.toolTip.SetToolTip(this.txtCoef2, "Coefficient 2");
            //
            // lbl15
            //
            this.lbl15.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lbl15.Location = new System.Drawing.Point(180, 20);
            this.lbl15.Name = "lbl15";
            this.lbl15.Size = new System.Drawing.Size(184, 20);
            this.lbl15.TabIndex = 4;
            this.lbl15.Text = "COEF2 =";
            this.lbl15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtCoef1
            //
            this.txtCoef1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtCoef1.Location = new System.Drawing.Point(368, 46);
            this.txtCoef1.Name = "txtCoef1";
            this.txtCoef1.Size = new System.Drawing.Size(70, 20);
            this.txtCoef1.TabIndex = 9;
            this.txtCoef1.Text = "1.16";
            this.toolTip.SetToolTip(this.txtCoef1, "Coefficient 1");
            //
            // txtUSELEV
            //
            this.txtUSELEV.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtUSELEV.Location = new System.Drawing.Point(102, 20);
            this.txtUSELEV.Name = "txtUSELEV";
            this.txtUSELEV.Size = new System.Drawing.Size(70, 20);
            this.txtUSELEV.TabIndex = 3;
            this.txtUSELEV.Text = "-20";
            this.toolTip.SetToolTip(this.txtUSELEV, "Upstream invert elevation");
            //
            // lblUSE
            //
            this.lblUSE.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblUSE.Location = new System.Drawing.Point(6, 20);
            this.lblUSE.Name = "lblUSE";
            this.lblUSE.Size = new System.Drawing.Size(92, 20);
            this.lblUSE.TabIndex = 2;
            this.lblUSE.Text = "USE (m)";
            this.lblUSE.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lbl18
            //
            this.lbl18.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lbl18.Location = new System.Drawing.Point(183, 46);
            this.lbl18.Name = "lbl18";
            this.lbl18.Size = new System.Drawing.Size(181, 20);
            this.lbl18.TabIndex = 8;
            this.lbl18.Text = "COEF1 =";
            this.lbl18.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // imageList2
            //
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "culvert");
            this.imageList2.Images.SetKeyName(1, "orifice");
            this.imageList2.Images.SetKeyName(2, "weir");
            this.imageList2.Images.SetKeyName(3, "s6");
            this.imageList2.Images.SetKeyName(4, "s7");
            //
            // imageList3
            //
            this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
            this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList3.Images.SetKeyName(0, "rectangular");
            this.imageList3.Images.SetKeyName(1, "triangular");
            this.imageList3.Images.SetKeyName(2, "trapezoid");
            this.imageList3.Images.SetKeyName(3, "circular");
            this.imageList3.Images.SetKeyName(4, "ellipsoid");
            this.imageList3.Images.SetKeyName(5, "parabolic");
            this.imageList3.Images.SetKeyName(6, "exponential");
            this.imageList3.Images.SetKeyName(7, "amoeboid");
            this.imageList3.Images.SetKeyName(8, "ellipsoid2");
            //
            // grpCrossSection
            //
            this.grpCrossSection.Controls.Add(this.cboXsType);
            this.grpCrossSection.Controls.Add(this.txtAngle);
            this.grpCrossSection.Controls.Add(this.picture2);
            this.grpCrossSection.Controls.Add(this.lbl20);
            this.grpCrossSection.Controls.Add(this.txtWidth);
            this.grpCrossSection.Controls.Add(this.lbl14);
            this.grpCrossSection.Controls.Add(this.txtHeight);
            this.grpCrossSection.Controls.Add(this.lblXsType);
            this.grpCrossSection.Controls.Add(this.lbl17);
            this.grpCrossSection.Location = new System.Drawing.Point(477, 85);
            this.grpCrossSection.Name = "grpCrossSection";
            this.grpCrossSection.Size = new System.Drawing.Size(226, 276);
            this.grpCrossSection.TabIndex = 12;
            this.grpCrossSection.TabStop = false;
            this.grpCrossSection.Text = "Cross Section";
            //
            // cboXsType
            //
            this.cboXsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboXsType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cboXsType.FormattingEnabled = true;
            this.cboXsType.Location = new System.Drawing.Point(105, 20);
            this.cboXsType.Name = "cboXsType";
            this.cboXsType.Size = new System.Drawing.Size(97, 21);
            this.cboXsType.TabIndex = 1;
            this.cboXsType.SelectedIndexChanged += new System.EventHandler(this.cboXsType_SelectedIndexChanged);
            //
            // txtAngle
            //
            this.txtAngle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtAngle.Location = new System.Drawing.Point(105, 96);
            this.txtAngle.Name = "txtAngle";
            this.txtAngle.Size = new System.Drawing.Size(97, 20);
            this.txtAngle.TabIndex = 8;
            this.txtAngle.Text = "37";
            this.toolTip.SetToolTip(this.txtAngle, "Cross section angle");
            //
            // picture2
            //
            this.picture2.Location = new System.Drawing.Point(51, 123);
            this.picture2.Name = "picture2";
            this.picture2.Size = new System.Drawing.Size(128, 134);
            this.picture2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picture2.TabIndex = 1;
            this.picture2.TabStop = false;
            //
            // lbl20
            //
            this.lbl20.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lbl20.Location = new System.Drawing.Point(6, 96);
            this.lbl20.Name = "lbl20";
            this.lbl20.Size = new System.Drawing.Size(98, 20);
            this.lbl20.TabIndex = 7;
            this.lbl20.Text = "Angle (deg) =";
            this.lbl20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtWidth
            //
            this.txtWidth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtWidth.Location = new System.Drawing.Point(105, 46);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(97, 20);
            this.txtWidth.TabIndex = 4;
            this.txtWidth.Text = "10";
            this.toolTip.SetToolTip(this.txtWidth, "Cross section width");
            //
            // lbl14
            //
            this.lbl14.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lbl14.Location = new System.Drawing.Point(6, 46);
            this.lbl14.Name = "lbl14";
            this.lbl14.Size = new System.Drawing.Size(98, 20);
            this.lbl14.TabIndex = 3;
            this.lbl14.Text = "Width (m) =";
            this.lbl14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtHeight
            //
            this.txtHeight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtHeight.Location = new System.Drawing.Point(105, 71);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(97, 20);
            this.txtHeight.TabIndex = 6;
            this.txtHeight.Text = "5";
            this.toolTip.SetToolTip(this.txtHeight, "Cross section height");
            //
            // lblXsType
            //
            this.lblXsType.Location = new System.Drawing.Point(16, 20);
            this.lblXsType.Name = "lblXsType";
            this.lblXsType.Size = new System.Drawing.Size(88, 20);
            this.lblXsType.TabIndex = 0;
            this.lblXsType.Text = "Type";
            this.lblXsType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lbl17
            //
            this.lbl17.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lbl17.Location = new System.Drawing.Point(9, 71);
            this.lbl17.Name = "lbl17";
            this.lbl17.Size = new System.Drawing.Size(95, 20);
            this.lbl17.TabIndex = 5;
            this.lbl17.Text = "Height (m) =";
            this.lbl17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // lblName
            //
            this.lblName.Location = new System.Drawing.Point(18, 30);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(90, 20);
            this.lblName.TabIndex = 2;
            this.lblName.Text = "Name";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // txtName
            //
            this.txtName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.txtName.Location = new System.Drawing.Point(111, 30);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(164, 20);
            this.txtName.TabIndex = 3;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            //
            // chkReverse
            //
            this.chkReverse.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkReverse.Location = new System.Drawing.Point(528, 56);
            this.chkReverse.Name = "chkReverse";
            this.chkReverse.Size = new System.Drawing.Size(172, 20);
            this.chkReverse.TabIndex = 10;
            this.chkReverse.Text = "Reverse Flow Direction";
            this.chkReverse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkReverse.UseVisualStyleBackColor = true;
            //
            // btnOK
            //
            this.btnOK.Location = new System.Drawing.Point(628, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            //
            // btnCancel
            //
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(628, 29);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            //
            // btnAdd
            //
            this.btnAdd.Location = new System.Drawing.Point(312, 29);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            //
            // btnDel
            //
            this.btnDel.Location = new System.Drawing.Point(394, 29);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 5;
            this.btnDel.Text = "Delete";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            //
            // lblStructure
            //
            this.lblStructure.Location = new System.Drawing.Point(5, 56);
            this.lblStructure.Name = "lblStructure";
            this.lblStructure.Size = new System.Drawing.Size(103, 20);
            this.lblStructure.TabIndex = 6;
            this.lblStructure.Text = "Structure Type";
            this.lblStructure.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // cboStructure
            //
            this.cboStructure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStructure.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cboStructure.FormattingEnabled = true;
            this.cboStructure.Items.AddRange(new object[] {
            "Culvert",
            "Orifice",
            "Weir",
            "S6",
            "S7",
            "Custom"});
            this.cboStructure.Location = new System.Drawing.Point(111, 56);
            this.cboStructure.Name = "cboStructure";
            this.cboStructure.Size = new System.Drawing.Size(358, 21);
            this.cboStructure.TabIndex = 7;
            this.cboStructure.SelectedIndexChanged += new System.EventHandler(this.cboStructure_SelectedIndexChanged);
            //
            // lblXsDescription
            //
            this.lblXsDescription.AutoSize = true;
            this.lblXsDescription.Location = new System.Drawing.Point(5, 373);
            this.lblXsDescription.Name = "lblXsDescription";
            this.lblXsDescription.Size = new System.Drawing.Size(26, 13);
            this.lblXsDescription.TabIndex = 99;
            this.lblXsDescription.Text = "Info";
            //
            // lblDataSeries
            //
            this.lblDataSeries.Location = new System.Drawing.Point(2, 5);
            this.lblDataSeries.Name = "lblDataSeries";
            this.lblDataSeries.Size = new System.Drawing.Size(106, 20);
            this.lblDataSeries.TabIndex = 0;
            this.lblDataSeries.Text = "Structures";
            this.lblDataSeries.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            //
            // cboDataSeries
            //
            this.cboDataSeries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDataSeries.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cboDataSeries.FormattingEnabled = true;
            this.cboDataSeries.Location = new System.Drawing.Point(111, 4);
            this.cboDataSeries.Name = "cboDataSeries";
            this.cboDataSeries.Size = new System.Drawing.Size(164, 22);
            this.cboDataSeries.TabIndex = 1;
            this.cboDataSeries.SelectedIndexChanged += new System.EventHandler(this.cboDataSeries_SelectedIndexChanged);
            //
            // errorProvider
            //
            this.errorProvider.ContainerControl = this;
            //
            // frmHydStr
            //
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(721, 410);
            this.Controls.Add(this.cboDataSeries);
            this.Controls.Add(this.lblXsDescription);
            this.Controls.Add(this.cboStructure);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkReverse);
            this.Controls.Add(this.grpCrossSection);
            this.Controls.Add(this.lblStructure);
            this.Controls.Add(this.grpStructure);
            this.Controls.Add(this.lblDataSeries);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHydStr";
            this.Tag = "HydraulicStructure";
            this.Text = "Hydraulic Structure";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmHydStr_HelpButtonClicked);
            this.Load += new System.EventHandler(this.HydrolicStructure_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmHydStr_HelpRequested);
            this.grpStructure.ResumeLayout(false);
            this.grpStructure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture)).EndInit();
            this.grpCrossSection.ResumeLayout(false);
            this.grpCrossSection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picture2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
