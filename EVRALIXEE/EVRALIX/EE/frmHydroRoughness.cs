/*
 * Edits a model's per-cell hydrodynamic roughness, its height reference choice (ICALTB) and its
 * roughness flag. On load the form averages a working roughness array taken from the grid and
 * fills both combo boxes from the model. The interpolation dialog can replace that array, and the
 * OK handler copies it into the grid cells, writes both combo indexes back, then calls the
 * optional refresh callback. The Settings button is enabled when the flag index is above zero, and
 * it edits a field object that is kept on the model.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;

using EVRALIX.EFDC;

namespace EVRALIX.EE
{
	/// <summary>
	/// Form to set the hydrodynamic roughness of the grid cells.
	/// </summary>
	public class frmHydroRoughness : Form
    {
        #region Fields
        private Model _model = null;
        /// <summary>
        /// Working roughness values matched to grid cells by index; interpolation swaps the whole
        /// array, and OK copies it into each cell.
        /// </summary>
        private float[] _values = null;

        /// <summary>
        /// Optional callback, raised after OK with the sender and null event data.
        /// </summary>
        private EventHandler _onRefresh = null;
        #endregion

        #region Constructors

        /// <summary>
        /// Create a new instance of the form to set the hydrodynamic
        /// roughness inputs. 
        /// </summary>
        public frmHydroRoughness(Model model, EventHandler onRefresh = null)
		{
			this._model = model;

			InitializeComponent();

			this._values = this._model.Grid.Roughness;
			
			this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            _onRefresh = onRefresh;
		}


		#endregion

		#region Event Handlers
		// ***********************************************************
		//
		// Event handers for the form events
		//
		// ***********************************************************

		void OnFormLoad(object sender, EventArgs e)
		{
			// Enumerable.Average throws on an empty array, so the grid must have at least one
			// roughness value here.
			this.tbAverage.Text = string.Format(ControlFormats.AverageValueFormat,
				this._values.Average());

            // The designer creates this combo hidden, so it is shown at load time.
            this.cboWhichHeights.Visible = true;

            // GVC models are fixed to index 2 ("Above Datum") and the user cannot change it; OK
            // still writes 2 back to ICALTB.
            if (this._model.IsEFDC_GVC)
            {
                cboWhichHeights.SelectedIndex = 2;
                cboWhichHeights.Enabled = false;
            }
            else
            {
                // The combo has three items, so an ICALTB outside 0..2 would make SelectedIndex
                // throw. For example, 5 becomes 0, and this write happens even if the form is
                // later cancelled.
                if (this._model.HydroModule.ICALTB < 0 || this._model.HydroModule.ICALTB > 2) this._model.HydroModule.ICALTB = 0;
                cboWhichHeights.SelectedIndex = this._model.HydroModule.ICALTB;
                cboWhichHeights.Enabled = true;
            }

            // Setting the index raises OnRoughTypeChanged, which enables the Settings button for
            // indexes 1 and 2.
            this.cboRoughnessFlag.SelectedIndex = this._model.RoughnessFlag;
		}

		void OnOKClick(object sender, EventArgs e)
		{
			// Cell i receives value i, so Cells must hold at least as many entries as the array.
			for (int i = 0, count = this._values.Length; i < count; i++)
			{
			  this._model.Grid.Cells[i].Rough = this._values[i];
            }

            this._model.HydroModule.ICALTB = this.cboWhichHeights.SelectedIndex;

            this._model.RoughnessFlag = this.cboRoughnessFlag.SelectedIndex;

            // EventArgs is passed as null, so the callback must not dereference it.
            if (_onRefresh != null) _onRefresh(sender, null);
        }       

        private void Interpolate(object sender, System.EventArgs e)
		{
			frmInterp2D rough = new frmInterp2D(this._model.Grid, this._values);
			rough.Text = string.Format("{0} - {1}", Constants.InterpolationFormTitle, "Roughness");
			EVRALIX.Utilities.SetControlCenter(this, rough);
			// The array and the average are replaced only when the dialog returns OK.
			if (rough.ShowDialog(this) == DialogResult.OK)
			{
              this._values = rough.Results;
					
              this.tbAverage.Text = string.Format(ControlFormats.AverageValueFormat, 
					this._values.Average());
			}
		}

		/// <summary>
		/// Display the help file for this form.
		/// </summary>
		void OnHelpButton(object sender, CancelEventArgs e)
		{
			EVRALIX.CommonLib.ShowHelp(this);
        }

		void OnFormHelpRequested(object sender, HelpEventArgs e)
		{
			Control c = (Control)sender;
			EVRALIX.CommonLib.ShowHelp(this);
			// Marking the event handled keeps it from bubbling to parent controls.
			e.Handled = true;
		}

        void OnRoughTypeChanged(object sender, EventArgs e)
        {
            box_SetFieldFile.Enabled = cboRoughnessFlag.SelectedIndex > 0;
        }
        
        void OnSetData(object sender, EventArgs e)
        {
            EVRALIX.EFDC.Fields.EfdcField field = this._model.Roughness;

            // With no stored field, a new one is built from the current flag; it reaches the model
            // only if the dialog returns OK.
            if (field == null)
                field = new EVRALIX.EFDC.Fields.EfdcField(this._model, EVRALIX.EFDC.Fields.FieldDataType.Roughness, this._model.RoughnessFlag, "");
           
            var _frmDataField = new frmDataField(this, this._model, field, EFDC.Fields.FieldDataType.Roughness);
            EVRALIX.Utilities.SetControlCenter(this, _frmDataField);
            if (_frmDataField.ShowDialog(this) == DialogResult.OK)
            {
                this._model.Roughness = field;
                // Syncing the combo to the field's flag also re-runs OnRoughTypeChanged.
                cboRoughnessFlag.SelectedIndex = field.FileFlag;
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Logs one tracking code per height choice; an index of -1 (no selection) logs
            // nothing.
            switch (cboWhichHeights.SelectedIndex)
            {
                case 0:
                    TrackLogs.InsertCode(56001, "");
                    break;
                case 1:
                    TrackLogs.InsertCode(56002, "");
                    break;
                case 2:
                    TrackLogs.InsertCode(56003, "");
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Properties

        #endregion

        #region Code to adjust layout on resize

        #endregion ////////////////////////////////////////////////

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            btnCancel = new System.Windows.Forms.Button();
            btnOK = new System.Windows.Forms.Button();
            gbMinThickness = new System.Windows.Forms.GroupBox();
            lblWetMinDepth = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            tbFlowMinDepth = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            gbRouughness = new System.Windows.Forms.GroupBox();
            lblControlData = new System.Windows.Forms.Label();
            cboWhichHeights = new System.Windows.Forms.ComboBox();
            btnInterpolateRoughness = new System.Windows.Forms.Button();
            tbAverage = new System.Windows.Forms.TextBox();
            lblAverage = new System.Windows.Forms.Label();
            groupBox1 = new System.Windows.Forms.GroupBox();
            cboRoughnessFlag = new System.Windows.Forms.ComboBox();
            label3 = new System.Windows.Forms.Label();
            box_SetFieldFile = new System.Windows.Forms.Button();
            gbMinThickness.SuspendLayout();
            gbRouughness.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(386, 273);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 36;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.Location = new System.Drawing.Point(305, 273);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(75, 23);
            btnOK.TabIndex = 35;
            btnOK.Text = "&OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += OnOKClick;
            // 
            // gbMinThickness
            // 
            gbMinThickness.Controls.Add(lblWetMinDepth);
            gbMinThickness.Controls.Add(label2);
            gbMinThickness.Controls.Add(tbFlowMinDepth);
            gbMinThickness.Controls.Add(label1);
            gbMinThickness.Location = new System.Drawing.Point(12, 180);
            gbMinThickness.Name = "gbMinThickness";
            gbMinThickness.Size = new System.Drawing.Size(449, 87);
            gbMinThickness.TabIndex = 11;
            gbMinThickness.TabStop = false;
            gbMinThickness.Text = "Minimum Thickness";
            // 
            // lblWetMinDepth
            // 
            lblWetMinDepth.Enabled = false;
            lblWetMinDepth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lblWetMinDepth.Location = new System.Drawing.Point(203, 49);
            lblWetMinDepth.Name = "lblWetMinDepth";
            lblWetMinDepth.Size = new System.Drawing.Size(75, 20);
            lblWetMinDepth.TabIndex = 15;
            lblWetMinDepth.Text = "0.05";
            lblWetMinDepth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            label2.Location = new System.Drawing.Point(6, 49);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(191, 20);
            label2.TabIndex = 14;
            label2.Text = "Wetting-Drying Threshold:";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbFlowMinDepth
            // 
            tbFlowMinDepth.Enabled = false;
            tbFlowMinDepth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            tbFlowMinDepth.Location = new System.Drawing.Point(203, 23);
            tbFlowMinDepth.Name = "tbFlowMinDepth";
            tbFlowMinDepth.Size = new System.Drawing.Size(75, 20);
            tbFlowMinDepth.TabIndex = 13;
            tbFlowMinDepth.Text = "0.5";
            tbFlowMinDepth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(6, 23);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(191, 20);
            label1.TabIndex = 12;
            label1.Text = "Minimum Depth for Flow:";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbRouughness
            // 
            gbRouughness.Controls.Add(lblControlData);
            gbRouughness.Controls.Add(cboWhichHeights);
            gbRouughness.Controls.Add(btnInterpolateRoughness);
            gbRouughness.Controls.Add(tbAverage);
            gbRouughness.Controls.Add(lblAverage);
            gbRouughness.Location = new System.Drawing.Point(12, 12);
            gbRouughness.Name = "gbRouughness";
            gbRouughness.Size = new System.Drawing.Size(449, 90);
            gbRouughness.TabIndex = 1;
            gbRouughness.TabStop = false;
            gbRouughness.Text = "Hydrodynamic Roughness";
            // 
            // lblControlData
            // 
            lblControlData.Location = new System.Drawing.Point(6, 25);
            lblControlData.Name = "lblControlData";
            lblControlData.Size = new System.Drawing.Size(191, 20);
            lblControlData.TabIndex = 2;
            lblControlData.Text = "Control File Data";
            lblControlData.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboWhichHeights
            // 
            cboWhichHeights.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboWhichHeights.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            cboWhichHeights.FormattingEnabled = true;
            cboWhichHeights.Items.AddRange(new object[] { "Below Mean Highest High Water", "Below Mean High Water", "Above Datum" });
            cboWhichHeights.Location = new System.Drawing.Point(203, 25);
            cboWhichHeights.Name = "cboWhichHeights";
            cboWhichHeights.Size = new System.Drawing.Size(206, 21);
            cboWhichHeights.TabIndex = 3;
            cboWhichHeights.Visible = false;
            cboWhichHeights.SelectedIndexChanged += comboBox1_SelectedIndexChanged;
            // 
            // btnInterpolateRoughness
            // 
            btnInterpolateRoughness.Location = new System.Drawing.Point(284, 53);
            btnInterpolateRoughness.Name = "btnInterpolateRoughness";
            btnInterpolateRoughness.Size = new System.Drawing.Size(75, 23);
            btnInterpolateRoughness.TabIndex = 6;
            btnInterpolateRoughness.Text = "Set Roughness";
            btnInterpolateRoughness.UseVisualStyleBackColor = true;
            btnInterpolateRoughness.Click += Interpolate;
            // 
            // tbAverage
            // 
            tbAverage.Enabled = false;
            tbAverage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            tbAverage.Location = new System.Drawing.Point(203, 55);
            tbAverage.Name = "tbAverage";
            tbAverage.Size = new System.Drawing.Size(75, 20);
            tbAverage.TabIndex = 5;
            tbAverage.Text = "n/a";
            tbAverage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblAverage
            // 
            lblAverage.Location = new System.Drawing.Point(6, 55);
            lblAverage.Name = "lblAverage";
            lblAverage.Size = new System.Drawing.Size(191, 20);
            lblAverage.TabIndex = 4;
            lblAverage.Text = "Average Roughness:";
            lblAverage.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(cboRoughnessFlag);
            groupBox1.Controls.Add(label3);
            groupBox1.Controls.Add(box_SetFieldFile);
            groupBox1.Location = new System.Drawing.Point(13, 107);
            groupBox1.Margin = new System.Windows.Forms.Padding(2);
            groupBox1.Name = "groupBox1";
            groupBox1.Padding = new System.Windows.Forms.Padding(8);
            groupBox1.Size = new System.Drawing.Size(448, 68);
            groupBox1.TabIndex = 7;
            groupBox1.TabStop = false;
            groupBox1.Text = "Roughness Flag";
            // 
            // cboRoughnessFlag
            // 
            cboRoughnessFlag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cboRoughnessFlag.FormattingEnabled = true;
            cboRoughnessFlag.Items.AddRange(new object[] { "Use Grid Height", "Use External File", "Use External File (Other)" });
            cboRoughnessFlag.Location = new System.Drawing.Point(202, 31);
            cboRoughnessFlag.Margin = new System.Windows.Forms.Padding(2);
            cboRoughnessFlag.Name = "cboRoughnessFlag";
            cboRoughnessFlag.Size = new System.Drawing.Size(156, 21);
            cboRoughnessFlag.TabIndex = 9;
            cboRoughnessFlag.SelectedIndexChanged += OnRoughTypeChanged;
            // 
            // label3
            // 
            label3.Location = new System.Drawing.Point(6, 31);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(191, 20);
            label3.TabIndex = 8;
            label3.Text = "Flag";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // box_SetFieldFile
            // 
            box_SetFieldFile.Enabled = false;
            box_SetFieldFile.Location = new System.Drawing.Point(363, 30);
            box_SetFieldFile.Name = "box_SetFieldFile";
            box_SetFieldFile.Size = new System.Drawing.Size(75, 23);
            box_SetFieldFile.TabIndex = 10;
            box_SetFieldFile.Tag = "VELSHORT";
            box_SetFieldFile.Text = "Settings";
            box_SetFieldFile.UseVisualStyleBackColor = true;
            box_SetFieldFile.Click += OnSetData;
            // 
            // frmHydroRoughness
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;
            ClientSize = new System.Drawing.Size(473, 308);
            Controls.Add(groupBox1);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(gbMinThickness);
            Controls.Add(gbRouughness);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            HelpButton = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmHydroRoughness";
            Tag = "VELSHORT";
            Text = "Roughness";
            HelpButtonClicked += OnHelpButton;
            Load += OnFormLoad;
            HelpRequested += OnFormHelpRequested;
            gbMinThickness.ResumeLayout(false);
            gbMinThickness.PerformLayout();
            gbRouughness.ResumeLayout(false);
            gbRouughness.PerformLayout();
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.GroupBox gbMinThickness;
		private System.Windows.Forms.GroupBox gbRouughness;
		private System.Windows.Forms.TextBox tbAverage;
		private System.Windows.Forms.Label lblAverage;
		private System.Windows.Forms.TextBox lblWetMinDepth;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox tbFlowMinDepth;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnInterpolateRoughness;
		private System.Windows.Forms.Label lblControlData;
		private System.Windows.Forms.ComboBox cboWhichHeights;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button box_SetFieldFile;
        private System.Windows.Forms.ComboBox cboRoughnessFlag;
        private System.Windows.Forms.Label label3;
        private System.ComponentModel.IContainer components;

    }
}
