/*
 * Dialog for editing a model's sediment initial concentrations one class at a time. SetControls
 * loads a working copy of the model's IC array and binds the class list. The Edit button sends
 * that copy to an interpolation form, takes back its results, shows the new average and updates
 * the interpolation, IC and restart flags. OK writes the copy back to the model and raises the
 * refresh callback, while Cancel leaves the model's array untouched. m_Conc holds the last average
 * shown and is compared with the edited one to decide whether hot start must be switched off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVRALIX.EFDC;
using System.ComponentModel;
using EVRALIX;

namespace EVRALIX.EE
{
    public class frmIC_SedWC : System.Windows.Forms.Form
    {
        /// <summary>
        /// Model read and written by every handler; null until SetControls gets a non-null model,
        /// and cmdEdit_Click uses it without a null check.
        /// </summary>
        private EVRALIX.EFDC.Model m_Model;
        /// <summary>
        /// Working IC array indexed first by sediment class, as in WCAverage(m_IC[i]).
        /// </summary>
        private float[][][] m_IC;
        /// <summary>
        /// Average set by SetControls and by a class change but not after an edit, so after Edit it
        /// still holds the value from before that edit.
        /// </summary>
        private float m_Conc;

        /// <summary>
        /// Callback raised after OK writes the array back; it may be null.
        /// </summary>
        private System.EventHandler m_OnRefreshEventHandler;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpVerticalConc;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkInclude;
        private System.Windows.Forms.ComboBox cboClass;
        private System.Windows.Forms.Button cmdEdit;
        private System.Windows.Forms.TextBox txtAverage;
        private System.Windows.Forms.Label lblAve;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button cmdOK;

        public frmIC_SedWC()
        {
            EVRALIXProfiler.Tracker.MethodEntry();
            InitializeComponent();
        }

        /// <summary>
        /// this() runs first, so the controls exist before SetControls binds data to them.
        /// </summary>
        public frmIC_SedWC(EVRALIX.EFDC.Model model, EventHandler OnRefreshEventHandler)
            : this()
        {
            EVRALIXProfiler.Tracker.MethodEntry();
            this.SetControls(model);
            m_OnRefreshEventHandler = OnRefreshEventHandler;
        }

        public void SetControls(EVRALIX.EFDC.Model model)
        {
            // A null model returns early and leaves any earlier state as it was.
            if (model == null) { return; }
            m_Model = model;

            // Clearing the DataSource first makes the combo rebind even when the same list object
            // is passed again.
            cboClass.DataSource = null;
            cboClass.DataSource = this.m_Model.SedimentModule.Classes;
            // Assumes at least one sediment class; with an empty list this index is out of range.
            cboClass.SelectedIndex = 0;

            int lc = this.m_Model.Grid.LC;
            int nsxd = this.m_Model.NSXD;
            int kc = this.m_Model.Grid.KC;
            // A deep copy keeps edits in this dialog away from the model until OK copies them
            // back.
            m_IC = DeepCopyByExpressionTrees.DeepClone(model.SedimentModule.IC);
            // The copy is then resized so m_IC is shaped NSXD x LC x KC.
            EVRALIX.ArrayResize.Resize3D(ref this.m_IC, nsxd, lc, kc);

            if (m_IC != null)
            {
                // Only class 0 is averaged here, matching SelectedIndex 0 set above.
                float[] mass = this.m_Model.SedimentModule.WCAverage(m_IC[0]);
                // Only the first element of the WCAverage result is shown as the class average.
                txtAverage.Text = string.Format("{0}", mass[0]);
                this.m_Conc = mass[0];
            }
        }

        /// <summary>
        /// Called only from the OK handler.
        /// </summary>
        public void GetControls()
        {
            if (null != this.m_Model)
            {
                // Hands over the array by reference; later edits in this dialog would also change
                // the model's IC.
                this.m_Model.SedimentModule.IC = m_IC;
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            GetControls();
            if (m_OnRefreshEventHandler != null)
            {
                // The callback gets null EventArgs.
                m_OnRefreshEventHandler(sender, null);
            }
        }

        private void cmdEdit_Click(object sender, System.EventArgs e)
        {
            // The same index chooses the class to interpolate and the slice averaged afterwards.
            int i = this.cboClass.SelectedIndex;
            // Pass internal array by reference - No Copy
            frmInterpClass<SedimentClass> form
                = new frmInterpClass<SedimentClass>(
                    this.m_Model.Grid,
                    this.m_IC, // by reference
                    this.m_Model.SedimentModule.Classes,
                    i,
                    6);
            form.Text = String.Format("{0}:      {1}", Constants.InterpolationFormTitle, "Sediment Concentration (kg/m3)");

            EVRALIX.Utilities.SetControlCenter(this, form);

            if (DialogResult.OK == form.ShowDialog(this))
            {
                EVRALIX.TrackLogs.InsertCode(94001);

                // The form's results replace the whole working array, not only class i.
                this.m_IC = form.Results;

                float[] mass = this.m_Model.SedimentModule.WCAverage(m_IC[i]);
                txtAverage.Text = string.Format("{0}", mass[0]);

                // Must run before m_Conc is refreshed, because the hot-start check compares the
                // new average against the one last shown for a class.
                this.ValidateICFClass(mass[0]);

                // Support transition from no interpolation to interpolation after initialization
                if (m_Model.SedORG.ISEDINT == 0)
                {
                    // For example, 0 becomes 1 and 2 becomes 3, while 1 and 3 stay as they are, so
                    // a second edit makes no further change.
                    m_Model.SedORG.ISEDINT = 1;
                }
                else if (m_Model.SedORG.ISEDINT == 2)
                {
                    m_Model.SedORG.ISEDINT = 3;
                }
            }
        }

        private void cboClass_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The Focused check skips the change events raised while the data source is being
            // bound, when m_IC may not be loaded yet.
            if (cboClass.Focused && this.m_IC != null)
            {
                float[] mass = this.m_Model.SedimentModule.WCAverage(this.m_IC[cboClass.SelectedIndex]);
                txtAverage.Text = string.Format("{0}", mass[0]);
                this.m_Conc = mass[0];
            }
        }

        /// <summary>
        /// Reads Classes[0] with no count check, so it needs at least one class; newConc is a
        /// double compared with the float m_Conc.
        /// </summary>
        private void ValidateICFClass(double newConc)
        {
            List<SedimentClass> sedClasses = this.m_Model.SedimentModule.Classes;

            // Only class 0 decides the new flag; the loop below copies it to every other class so
            // all classes share one ICFLAG.
            if (sedClasses[0].ICFLAG == 0)
            {
                sedClasses[0].ICFLAG = 1;
            }
            else if (sedClasses[0].ICFLAG == 2)
            {
                sedClasses[0].ICFLAG = 3;
            }
            // Starts at 1 because class 0 already holds the flag being copied.
            for (int i = 1; i < sedClasses.Count; i++)
            {
                sedClasses[i].ICFLAG = sedClasses[0].ICFLAG;
            }
            // Hot start is switched off only when restart is on, ISCI[6] is set and the average
            // moved by more than 0.0001, e.g. 0.05 to 0.0502 kg/m3.
            if (this.m_Model.Restart.ISRESTI > 0 && this.m_Model.Restart.ISCI[6] > 0 &&
                Math.Abs(newConc - this.m_Conc) > 0.0001)
            {
                System.Windows.Forms.MessageBox.Show(
                    "Hot start is turned off because you change the sediment IC.",
                    EE_Config.ApplicationName());
                // Both restart settings are cleared together.
                this.m_Model.Restart.ISRESTI = 0;
                this.m_Model.Restart.ICONTINUE = 0;
            }
        }

        private void frmIC_SedWC_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
        }

        private void frmIC_SedWC_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs e)
        {
            Control callingCtrl = sender as Control;
            CommonLib.ShowHelp(this);
            // Marking the event handled keeps the help request from going on to parent controls.
            e.Handled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout built in code: chkInclude is hidden and txtAverage is disabled, so the average is
        /// display only. cmdOK and button1 set DialogResult, which closes the form after their
        /// click handlers run; Cancel has no handler, so the working copy is dropped.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmIC_SedWC));
            this.grpVerticalConc = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkInclude = new System.Windows.Forms.CheckBox();
            this.cboClass = new System.Windows.Forms.ComboBox();
            this.cmdEdit = new System.Windows.Forms.Button();
            this.txtAverage = new System.Windows.Forms.TextBox();
            this.lblAve = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.grpVerticalConc.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpVerticalConc
            // 
            this.grpVerticalConc.Controls.Add(this.label1);
            this.grpVerticalConc.Controls.Add(this.chkInclude);
            this.grpVerticalConc.Controls.Add(this.cboClass);
            this.grpVerticalConc.Controls.Add(this.cmdEdit);
            this.grpVerticalConc.Controls.Add(this.txtAverage);
            this.grpVerticalConc.Controls.Add(this.lblAve);
            this.grpVerticalConc.Location = new System.Drawing.Point(12, 11);
            this.grpVerticalConc.Name = "grpVerticalConc";
            this.grpVerticalConc.Size = new System.Drawing.Size(370, 107);
            this.grpVerticalConc.TabIndex = 1;
            this.grpVerticalConc.TabStop = false;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(162, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Tracer Class:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // chkInclude
            // 
            this.chkInclude.AutoSize = true;
            this.chkInclude.Checked = true;
            this.chkInclude.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkInclude.Location = new System.Drawing.Point(6, 14);
            this.chkInclude.Name = "chkInclude";
            this.chkInclude.Size = new System.Drawing.Size(204, 17);
            this.chkInclude.TabIndex = 1;
            this.chkInclude.Text = "Include Vertical Concentration Profile";
            this.chkInclude.UseVisualStyleBackColor = true;
            this.chkInclude.Visible = false;
            // 
            // cboClass
            // 
            this.cboClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.cboClass.FormattingEnabled = true;
            this.cboClass.Location = new System.Drawing.Point(175, 37);
            this.cboClass.Name = "cboClass";
            this.cboClass.Size = new System.Drawing.Size(189, 22);
            this.cboClass.TabIndex = 3;
            this.cboClass.SelectedIndexChanged += new System.EventHandler(this.cboClass_SelectedIndexChanged);
            // 
            // cmdEdit
            // 
            this.cmdEdit.Location = new System.Drawing.Point(289, 65);
            this.cmdEdit.Name = "cmdEdit";
            this.cmdEdit.Size = new System.Drawing.Size(75, 23);
            this.cmdEdit.TabIndex = 6;
            this.cmdEdit.Text = "Edit...";
            this.cmdEdit.UseVisualStyleBackColor = true;
            this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
            // 
            // txtAverage
            // 
            this.txtAverage.Enabled = false;
            this.txtAverage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtAverage.Location = new System.Drawing.Point(175, 67);
            this.txtAverage.Name = "txtAverage";
            this.txtAverage.Size = new System.Drawing.Size(58, 20);
            this.txtAverage.TabIndex = 5;
            this.txtAverage.Text = "0.0";
            this.txtAverage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblAve
            // 
            this.lblAve.Location = new System.Drawing.Point(6, 67);
            this.lblAve.Name = "lblAve";
            this.lblAve.Size = new System.Drawing.Size(166, 20);
            this.lblAve.TabIndex = 4;
            this.lblAve.Text = "Average Concentration:";
            this.lblAve.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(307, 124);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 8;
            this.button1.Text = "Cancel";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(226, 124);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 7;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // frmIC_SedWC
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 158);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.grpVerticalConc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmIC_SedWC";
            this.Tag = "ICSedWC";
            this.Text = "Sediment Solids";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmIC_SedWC_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmIC_SedWC_HelpRequested);
            this.grpVerticalConc.ResumeLayout(false);
            this.grpVerticalConc.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
