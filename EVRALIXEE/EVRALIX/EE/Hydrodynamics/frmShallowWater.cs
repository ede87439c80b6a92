/*
 * A dialog that shows and edits the wetting and drying settings of an EFDC model in place. The
 * constructor copies the drying code (ISDRY) into isDry and IS2TIM into isTwoTime. Load then
 * selects one of two combos from isDry, and that combo's handler writes isDry back and sets which
 * boxes are enabled. OK writes the text boxes, isDry, ITERHPM and HOFF straight into the model.
 * Cancel has no handler, so closing that way leaves the model unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EVRALIX;

using EVRALIX.EFDC;

namespace EVRALIX.EE.Hydrodynamics
{
    public class frmShallowWater : System.Windows.Forms.Form
    {
        /// <summary>
        /// The model being edited. OK writes into it directly, not into a copy.
        /// </summary>
        protected EVRALIX.EFDC.Model m_model;
        /// <summary>
        /// The working drying code, read only in Load and OK. The combo handlers set it to 0, 11,
        /// -11, 99 or -99.
        /// </summary>
        private int m_isDry;
        /// <summary>
        /// True only when IS2TIM is 1. Read only in LoadGvcOptions to decide whether the two WSEL
        /// items stay.
        /// </summary>
        private bool m_isTwoTime;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Load reads this value, so setting it after construction and before the form is shown
        /// changes which combo item gets selected.
        /// </summary>
        public int isDry
        {
            get { return m_isDry; }
            set { m_isDry = value; }
        }

        public bool isTwoTime
        {
            get { return m_isTwoTime; }
            set { m_isTwoTime = value; }
        }
        private System.Windows.Forms.GroupBox grpCriteria;
        private System.Windows.Forms.TextBox txtRewet;
        private System.Windows.Forms.Label lblRewet;
        private System.Windows.Forms.GroupBox grpWetDry;
        private System.Windows.Forms.TextBox txtDryInterval;
        private System.Windows.Forms.Label lblDryInterval;
        private System.Windows.Forms.TextBox txtDryCriterion;
        private System.Windows.Forms.Label lblWettingMode;
        private System.Windows.Forms.Label lblDryCriterion;
        private System.Windows.Forms.ComboBox cmbWettingMode;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ToolTip toolTip;

        private System.Windows.Forms.Label lblDryType;
        private System.Windows.Forms.ComboBox cmbDryType;
        private System.Windows.Forms.CheckBox chkDryHmp;

        public frmShallowWater(EVRALIX.EFDC.Model model)
        {
            m_model = model;

            isTwoTime = m_model.HydroModule.IS2TIM == 1;
            // The sign of ISDRY is kept for GVC models, whose type combo has signed codes.
            // Otherwise it is dropped, since the mode combo offers only 11 and 99.
            isDry = m_model.IsEFDC_GVC ? m_model.HydroModule.ISDRY : System.Math.Abs(m_model.HydroModule.ISDRY);

            #region --窗口初始化
            InitializeComponent();
            // The box starts disabled and is enabled only when drying is on and the model is not
            // GVC. The same rule is repeated in cmbWettingMode_SelectedIndexChanged.
            chkDryHmp.Enabled = false;
            // Any nonzero ITERHPM ticks the box, even while the box is disabled.
            if (m_model.HydroModule.ITERHPM != 0)
            {
                chkDryHmp.Checked = true;
            }
            // For standard models these enabled states are set again when Load picks a wetting
            // mode and its handler runs.
            if (isDry == 0)
            {
                txtDryCriterion.Enabled = false;
                txtDryInterval.Enabled = false;
             
            }
            else
            {
                txtDryCriterion.Enabled = true;
                txtDryInterval.Enabled = true;
                if (!m_model.IsEFDC_GVC)
                {
                    chkDryHmp.Enabled = true;
                }
            }

            // In GVC models the type combo, with signed codes, sets isDry. Otherwise the mode
            // combo does. Only the combo selected in Load gets an index, so the other one never
            // fires its handler.
            this.cmbDryType.Enabled = m_model.IsEFDC_GVC;
            #endregion

            // The form uses the icon of the running executable.
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
        }


        #region --控件事件--

        #region 按钮 -- btnOK_Click：确定
        private void btnOK_Click(object sender, System.EventArgs e) //确定
        {
            // A box whose text does not parse keeps the model's value instead of setting it to 0.
            m_model.HydroModule.HDRY = Utilities.ParseFlt(this.txtDryCriterion.Text, m_model.HydroModule.HDRY);
            m_model.HydroModule.HWET = Utilities.ParseFlt(this.txtRewet.Text, m_model.HydroModule.HWET);

            // The interval is kept in the model's timing settings, not in HydroModule.
            m_model.Timing.NDRYSTP = Utilities.ParseInt(txtDryInterval.Text, m_model.Timing.NDRYSTP);

            // ITERHPM changes only when drying is on and the model is not GVC. In every other case
            // the value loaded from the model is kept, whatever the box shows.
            if (isDry > 0 && !m_model.IsEFDC_GVC)
            {
                m_model.HydroModule.ITERHPM = 0;
                if (chkDryHmp.Checked)
                {
                    m_model.HydroModule.ITERHPM = 1;
                }
            }

            // ISDRY is written on every OK, even if nothing changed. On a standard model a stored
            // -11 loads as 11, selects Depth, and is saved here as 11.
            m_model.HydroModule.ISDRY = isDry;
            // HOFF follows HDRY only while wetting and drying is on, and is 0 otherwise. It must
            // run after HDRY and ISDRY are written above, or it picks up the old values.
            m_model.HOFF = m_model.HydroModule.ISDRY != 0 ? m_model.HydroModule.HDRY : 0;
        }
        #endregion

        /// <summary>
        /// This runs after the constructor, so setting a combo's SelectedIndex here fires its
        /// handler. The handler writes isDry back and updates which controls are enabled.
        /// </summary>
        private void frmShallowWater_Load(object sender, System.EventArgs e) //装载
        {
            if (m_model.IsEFDC_GVC)
            {
                // For GVC models only cmbDryType gets an index. For standard models only
                // cmbWettingMode does.
                LoadGvcOptions();
            }
            else
            {
                LoadStandardOptions();
            }

            // The text boxes are filled after the combo, so the handler's enabled states are
            // already set when the text appears.
            txtDryCriterion.Text = m_model.HydroModule.HDRY.ToString();
            txtRewet.Text = m_model.HydroModule.HWET.ToString();
            txtDryInterval.Text = m_model.Timing.NDRYSTP.ToString();
        }

        private void LoadStandardOptions()
        {
            // Only 11 and 99 have their own items. Any other value, including the absolute value
            // of a negative code, shows as Off, and pressing OK then saves 0.
            switch (isDry)
            {
                case 11:
                    cmbWettingMode.SelectedIndex = 1;
                    break;
                case 99:
                    cmbWettingMode.SelectedIndex = 2;
                    break;
                default:
                    cmbWettingMode.SelectedIndex = 0;
                    break;
            }

            toolTip.SetToolTip(cmbWettingMode, @"11 uses grid depths to test for flooding (faster), 99 uses water surface elevations (more accurate)");
            toolTip.SetToolTip(txtDryInterval, @"The interval of time steps in which the wetting and drying calculations are performed");
        }

        private void LoadGvcOptions()
        {
            if (!isTwoTime)
            {
                // Dropping the last two items leaves Off, Depth (11) and Depth (-11) when IS2TIM
                // is not 1. They are kept when the stored code is 99 or -99, so the switch below
                // can still select index 3 or 4.
                if (System.Math.Abs(isDry) != 99)
                {
                // The last item is removed twice, which takes off WSEL (-99) and then WSEL (99).
                // This runs once per form instance, from Load.
                cmbDryType.Items.RemoveAt(cmbDryType.Items.Count - 1);
                cmbDryType.Items.RemoveAt(cmbDryType.Items.Count - 1);
                }
            }

            // This is an open range, so any value from 2 to 98 selects Depth (11), not just 11.
            // The value 1 falls through to Off.
            if (isDry > 1 && isDry < 99)
            {
                // For example, a stored 50 selects index 1. The handler then sets isDry to 11, and
                // OK saves 11.
                cmbDryType.SelectedIndex = 1;
            }
            else if (isDry > -99 && isDry < -1)
            {
                cmbDryType.SelectedIndex = 2;
            }
            else if (isDry == 99)
            {
                cmbDryType.SelectedIndex = 3;
            }
            else if (isDry == -99)
            {
                cmbDryType.SelectedIndex = 4;
            }
            else
            {
                // A stored 0, 1, -1 or any value beyond ±99 ends up here, so OK saves 0.
                cmbDryType.SelectedIndex = 0;
            }

            toolTip.SetToolTip(cmbDryType, "");
            toolTip.SetToolTip(txtDryInterval, @"The interval of time steps in which the wetting and drying calculations are performed");
        }

        #region 组合框 -- cmbWettingMode_SelectedIndexChanged：选择项变换
        private void cmbWettingMode_SelectedIndexChanged(object sender, System.EventArgs e) //选择项变换
        {
            chkDryHmp.Enabled = false;

            switch (cmbWettingMode.SelectedIndex)
            {
                // The log codes match the ones used in cmbDryType_SelectedIndexChanged, so both
                // combos record the same event for the same mode.
                case 0: isDry = 0; TrackLogs.InsertCode(51001, ""); txtDryCriterion.Enabled = false; txtDryInterval.Enabled = false; break;
                case 1: isDry = 11; TrackLogs.InsertCode(51002, ""); txtDryCriterion.Enabled = true; txtDryInterval.Enabled = true; if (!m_model.IsEFDC_GVC) { chkDryHmp.Enabled = true; } break;
                case 2: isDry = 99; TrackLogs.InsertCode(51003, ""); txtDryCriterion.Enabled = true; txtDryInterval.Enabled = true; if (!m_model.IsEFDC_GVC) { chkDryHmp.Enabled = true; } break;
                // This is reached only when SelectedIndex is -1, since the list has three items.
                // No log code is written in that case.
                default: isDry = 0; txtDryCriterion.Enabled = false; txtDryInterval.Enabled = false; break;
            }
        }


        private void cmbDryType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            switch (cmbDryType.SelectedIndex)
            {
                case 0: isDry = 0; TrackLogs.InsertCode(51001, ""); break;
                case 1: isDry = 11; TrackLogs.InsertCode(51002, ""); break;
                // Indices 2, 3 and 4 all log 51003, so the log does not tell Depth (-11), WSEL
                // (99) and WSEL (-99) apart.
                case 2: isDry = -11; TrackLogs.InsertCode(51003, ""); break;
                case 3: isDry = 99; TrackLogs.InsertCode(51003, ""); break;
                case 4: isDry = -99; TrackLogs.InsertCode(51003, ""); break;
                default: isDry = 0; break;
            }
            // The hmp box is not touched here. This combo is enabled only for GVC models, where
            // the constructor leaves that box disabled.
            txtDryCriterion.Enabled = isDry != 0;
            txtDryInterval.Enabled = isDry != 0;
        }
        #endregion

        #region 帮助 -- frmShallowWater_HelpButtonClicked：帮助按钮弹出帮助 -- frmShallowWater_HelpRequested：F1键调出帮助
        private void frmShallowWater_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e) //帮助按钮弹出帮助
        {
            EVRALIX.CommonLib.ShowHelp(this);
            // Cancelling stops the form from entering its question-mark help cursor mode after the
            // help window opens.
            e.Cancel = true;
        }

        private void frmShallowWater_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e) //F1键调出帮助
        {
            EVRALIX.CommonLib.ShowHelp(this);
            // Marking the event handled stops F1 help from also being raised on parent controls.
            e.Handled = true;
        }
        #endregion

        #endregion

        // 析构 frmShallowWater
        protected override void Dispose(bool disposing)
        {
            // The container owns the tooltip, so disposing it also disposes the tooltip.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the event handlers, including Load, which therefore runs
        /// after the constructor. The item order in both combos must match the index switches in
        /// the handlers and in LoadGvcOptions. Both combos are drop-down lists, so values can only
        /// be chosen, not typed. Several control Name values differ from their field names.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpCriteria = new System.Windows.Forms.GroupBox();
            this.txtRewet = new System.Windows.Forms.TextBox();
            this.lblRewet = new System.Windows.Forms.Label();
            this.grpWetDry = new System.Windows.Forms.GroupBox();
            this.chkDryHmp = new System.Windows.Forms.CheckBox();
            this.cmbDryType = new System.Windows.Forms.ComboBox();
            this.lblDryType = new System.Windows.Forms.Label();
            this.txtDryInterval = new System.Windows.Forms.TextBox();
            this.lblDryInterval = new System.Windows.Forms.Label();
            this.txtDryCriterion = new System.Windows.Forms.TextBox();
            this.lblWettingMode = new System.Windows.Forms.Label();
            this.lblDryCriterion = new System.Windows.Forms.Label();
            this.cmbWettingMode = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.toolTip = new ToolTip(components);
            this.grpCriteria.SuspendLayout();
            this.grpWetDry.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpCriteria
            // 
            this.grpCriteria.Controls.Add(this.txtRewet);
            this.grpCriteria.Controls.Add(this.lblRewet);
            this.grpCriteria.Location = new System.Drawing.Point(13,166);
            this.grpCriteria.Name = "groupBox2";
            this.grpCriteria.Size = new System.Drawing.Size(534,65);
            this.grpCriteria.TabIndex = 4;
            this.grpCriteria.TabStop = false;
            this.grpCriteria.Text = "Wet/Dry Criteria";
            // 
            // txtRewet
            // 
            this.txtRewet.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.txtRewet.Location = new System.Drawing.Point(117,19);
            this.txtRewet.Name = "txt_ulim";
            this.txtRewet.Size = new System.Drawing.Size(76,20);
            this.txtRewet.TabIndex = 7;
            this.txtRewet.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblRewet
            // 
            this.lblRewet.Location = new System.Drawing.Point(1,19);
            this.lblRewet.Name = "label6";
            this.lblRewet.Size = new System.Drawing.Size(110,20);
            this.lblRewet.TabIndex = 5;
            this.lblRewet.Text = "Re-Wetting Criterion";
            this.lblRewet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpWetDry
            // 
            this.grpWetDry.Controls.Add(this.chkDryHmp);
            this.grpWetDry.Controls.Add(this.cmbDryType);
            this.grpWetDry.Controls.Add(this.lblDryType);
            this.grpWetDry.Controls.Add(this.txtDryInterval);
            this.grpWetDry.Controls.Add(this.lblDryInterval);
            this.grpWetDry.Controls.Add(this.txtDryCriterion);
            this.grpWetDry.Controls.Add(this.lblWettingMode);
            this.grpWetDry.Controls.Add(this.lblDryCriterion);
            this.grpWetDry.Controls.Add(this.cmbWettingMode);
            this.grpWetDry.Location = new System.Drawing.Point(13,12);
            this.grpWetDry.Name = "groupBox1";
            this.grpWetDry.Size = new System.Drawing.Size(534,148);
            this.grpWetDry.TabIndex = 3;
            this.grpWetDry.TabStop = false;
            this.grpWetDry.Text = "Wetting and Drying";
            // 
            // chkDryHmp
            // 
            this.chkDryHmp.AutoSize = true;
            this.chkDryHmp.Location = new System.Drawing.Point(116,116);
            this.chkDryHmp.Margin = new System.Windows.Forms.Padding(2);
            this.chkDryHmp.Name = "chkDryHmp";
            this.chkDryHmp.Size = new System.Drawing.Size(233,17);
            this.chkDryHmp.TabIndex = 9;
            this.chkDryHmp.Text = "Apply direct flood prohibit when dry (hmp)";
            this.toolTip.SetToolTip(this.chkDryHmp, "Apply Direct Flood Prohibition when CELL is dry.");
            this.chkDryHmp.UseVisualStyleBackColor = true;
            // 
            // cmbDryType
            // 
            this.cmbDryType.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.cmbDryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDryType.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.cmbDryType.FormattingEnabled = true;
            this.cmbDryType.Items.AddRange(new object[] {
            "Off",
            "Depth (11)",
            "Depth (-11)",
            "WSEL (99)",
            "WSEL (-99)"});
            this.cmbDryType.Location = new System.Drawing.Point(116,55);
            this.cmbDryType.Name = "cmbDryType";
            this.cmbDryType.Size = new System.Drawing.Size(412,21);
            this.cmbDryType.TabIndex = 8;
            this.cmbDryType.SelectedIndexChanged += new System.EventHandler(this.cmbDryType_SelectedIndexChanged);
            // 
            // lblDryType
            // 
            this.lblDryType.Location = new System.Drawing.Point(1,55);
            this.lblDryType.Name = "label14";
            this.lblDryType.Size = new System.Drawing.Size(110,20);
            this.lblDryType.TabIndex = 7;
            this.lblDryType.Text = "Criterion";
            this.lblDryType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDryInterval
            // 
            this.txtDryInterval.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.txtDryInterval.Location = new System.Drawing.Point(452,82);
            this.txtDryInterval.Name = "txt_stp";
            this.txtDryInterval.Size = new System.Drawing.Size(76,20);
            this.txtDryInterval.TabIndex = 6;
            this.txtDryInterval.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblDryInterval
            // 
            this.lblDryInterval.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.lblDryInterval.Location = new System.Drawing.Point(337,82);
            this.lblDryInterval.Name = "label12";
            this.lblDryInterval.Size = new System.Drawing.Size(109,20);
            this.lblDryInterval.TabIndex = 5;
            this.lblDryInterval.Text = "Dry-Solve Interval";
            this.lblDryInterval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDryCriterion
            // 
            this.txtDryCriterion.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.txtDryCriterion.Location = new System.Drawing.Point(116,82);
            this.txtDryCriterion.Name = "txt_hdye";
            this.txtDryCriterion.Size = new System.Drawing.Size(76,20);
            this.txtDryCriterion.TabIndex = 4;
            this.txtDryCriterion.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblWettingMode
            // 
            this.lblWettingMode.Location = new System.Drawing.Point(1,26);
            this.lblWettingMode.Name = "label3";
            this.lblWettingMode.Size = new System.Drawing.Size(110,20);
            this.lblWettingMode.TabIndex = 1;
            this.lblWettingMode.Text = "Wetting Mode";
            this.lblWettingMode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDryCriterion
            // 
            this.lblDryCriterion.Location = new System.Drawing.Point(1,82);
            this.lblDryCriterion.Name = "label1";
            this.lblDryCriterion.Size = new System.Drawing.Size(110,20);
            this.lblDryCriterion.TabIndex = 3;
            this.lblDryCriterion.Text = "Dry Cell Criterion";
            this.lblDryCriterion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbWettingMode
            // 
            this.cmbWettingMode.AccessibleRole = System.Windows.Forms.AccessibleRole.CheckButton;
            this.cmbWettingMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWettingMode.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Bold,System.Drawing.GraphicsUnit.Point,((byte)(0)));
            this.cmbWettingMode.FormattingEnabled = true;
            this.cmbWettingMode.Items.AddRange(new object[] {
            "Off",
            "Depth",
            "WSEL"});
            this.cmbWettingMode.Location = new System.Drawing.Point(116,26);
            this.cmbWettingMode.Name = "cmb_iwd";
            this.cmbWettingMode.Size = new System.Drawing.Size(412,21);
            this.cmbWettingMode.TabIndex = 2;
            this.cmbWettingMode.SelectedIndexChanged += new System.EventHandler(this.cmbWettingMode_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(472,238);
            this.btnCancel.Name = "button1";
            this.btnCancel.Size = new System.Drawing.Size(75,23);
            this.btnCancel.TabIndex = 101;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(386,238);
            this.btnOK.Name = "button2";
            this.btnOK.Size = new System.Drawing.Size(75,23);
            this.btnOK.TabIndex = 100;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmShallowWater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(559,273);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpCriteria);
            this.Controls.Add(this.grpWetDry);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmShallowWater";
            this.Tag = "HIDH_INIT_MOD_HYD_WET_DRY";
            this.Text = "Hydro - Wetting and Drying";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmShallowWater_HelpButtonClicked);
            this.Load += new System.EventHandler(this.frmShallowWater_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmShallowWater_HelpRequested);
            this.grpCriteria.ResumeLayout(false);
            this.grpCriteria.PerformLayout();
            this.grpWetDry.ResumeLayout(false);
            this.grpWetDry.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
