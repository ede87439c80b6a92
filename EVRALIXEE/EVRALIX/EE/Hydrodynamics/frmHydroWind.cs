/*
 * Edits the model's wind forcing settings in a modal dialog: the wind stress coefficient
 * formulation, the wind field option, the shelter option and the wind time series. The constructor
 * copies the model's flags into private fields, and Load shows them in the combo boxes. The combo
 * change handlers then write each selection back into those fields, and only OK copies them into
 * the model. The Edit, Polygon and map-weighting buttons open sub-dialogs that act on the model
 * directly, not through the pending flags.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EFDC;
using EVRALIX.EFDC.Fields;

namespace EVRALIX.EE.Hydrodynamics
{
	public class frmHydroWind : Form
	{
		/// <summary>
		/// The model passed to the constructor. Load and every sub-dialog read it, and OK and the
		/// accepted sub-dialogs write to it.
		/// </summary>
		protected Model m_model;

		/// <summary>
		/// Pending copy of the model's shelter flag; the shelter combo handler updates it.
		/// </summary>
		private int m_windShelterFlag;

		/// <summary>
		/// Pending copy of the hydro module's IWDRAG value, which is also the selected index of
		/// cboWindStressCoef.
		/// </summary>
		private int m_iwdrag;

		/// <summary>
		/// Holds the count shown in txtSeriesCount. It starts as model.NWSER, but after a series
		/// edit it holds WSER.Count.
		/// </summary>
		private int m_windSeriesCount;

		private int m_windFieldFlag;

		/// <summary>
		/// Filled by the series editor's out parameter, so it reflects only the most recent call of
		/// btnEditSeries_Click.
		/// </summary>
		public bool isDataSeriesChanged;

		private IContainer components;

		private GroupBox grpWind;

		private Button btnEditShelter;

		private ComboBox cboShelterOption;

		private Button btnEditWindField;

		private Label lblShelterOption;

		private ComboBox cboWindOption;

		private Label lblWindOption;

		private Button btnCancel;

		private Button btnOK;

		private ToolTip toolTip;

		private ComboBox cboWindStressCoef;

		private Button btnMapWeighting;

		private Button btnPolygon;

		private Button btnEditSeries;

		private TextBox txtSeriesCount;

		private Label lblWindStressCoef;

		private Label lblSeriesCount;

		public int WindFieldFlag
		{
			set
			{
				m_windFieldFlag = value;
			}
			get
			{
				return m_windFieldFlag;
			}
		}

		public int WindShelterFlag
		{
			set
			{
				m_windShelterFlag = value;
			}
			get
			{
				return m_windShelterFlag;
			}
		}

		public int IWDRAG
		{
			set
			{
				m_iwdrag = value;
			}
			get
			{
				return m_iwdrag;
			}
		}

		public int WindSeriesCount
		{
			set
			{
				txtSeriesCount.Text = value.ToString();
				m_windSeriesCount = value;
			}
			get
			{
				return m_windSeriesCount;
			}
		}

		public frmHydroWind(Model model)
		{
			m_model = model;
			// The controls must exist before the property setters run, because WindSeriesCount
			// writes into txtSeriesCount.
			InitializeComponent();
			WindShelterFlag = model.WindShelterFlag;
			IWDRAG = model.HydroModule.IWDRAG;
			WindSeriesCount = model.NWSER;
			WindFieldFlag = model.WindFlag;
		}

		private void frmHydroWind_Load(object sender, EventArgs e)
		{
			// The coefficient row is only hidden for GVC models. Its index is still assigned
			// below, and OK still writes IWDRAG.
			lblWindStressCoef.Visible = !m_model.IsEFDC_GVC;
			cboWindStressCoef.Visible = !m_model.IsEFDC_GVC;
			// Each saved flag is used directly as a combo index, so it must lie within the item
			// count: 0 to 3 for IWDRAG and 0 to 2 for the shelter and wind options. Setting these
			// indexes raises the SelectedIndexChanged handlers, which write the flags back and
			// also set the Edit buttons' enabled state.
			cboWindStressCoef.SelectedIndex = IWDRAG;
			cboShelterOption.SelectedIndex = WindShelterFlag;
			cboWindOption.SelectedIndex = WindFieldFlag;
			btnEditWindField.Enabled = (WindFieldFlag > 0);
			btnEditShelter.Enabled = (WindShelterFlag > 0);
			txtSeriesCount.Text = WindSeriesCount.ToString();
			// Map weighting is only offered when more than one wind series exists; with zero or
			// one series the button stays disabled.
			btnMapWeighting.Enabled = (m_model.WindModule.WSER.Count > 1);
			// Uses the running executable's associated icon as the dialog icon.
			Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
		}

		private void cboWindStressCoef_SelectedIndexChanged(object sender, EventArgs e)
		{
			IWDRAG = cboWindStressCoef.SelectedIndex;
			// Any index outside 0 to 3, such as -1, leaves the previous tooltip in place.
			switch (cboWindStressCoef.SelectedIndex)
			{
			case 0:
				toolTip.SetToolTip(cboWindStressCoef, Constants.WindStressCoefFormulation_0);
				break;
			case 1:
				toolTip.SetToolTip(cboWindStressCoef, Constants.WindStressCoefFormulation_1);
				break;
			case 2:
				toolTip.SetToolTip(cboWindStressCoef, Constants.WindStressCoefFormulation_2);
				break;
			case 3:
				toolTip.SetToolTip(cboWindStressCoef, Constants.WindStressCoefFormulation_3);
				break;
			}
			// Logs code 52003 on every change, including the first index assignment made in Load.
			TrackLogs.InsertCode(52003, "");
		}

		private void btnEditSeries_Click(object sender, EventArgs e)
		{
			// The series list is passed by ref, so the editor may replace the model's list. The
			// count is read back afterwards for that reason.
			EE_BoundaryDataEdit.EditBoundaryDataSeriesSingle(this, m_model, ref m_model.WindModule.WSER, DataSeriesType.Wind, 0, out isDataSeriesChanged);
			WindSeriesCount = m_model.WindModule.WSER.Count;
			// Logs code 52002 after every series edit, whether or not the editor changed anything.
			TrackLogs.InsertCode(52002, "");
		}

		/// <summary>
		/// Only OK copies the edited flags into the model. Cancel leaves them untouched, but field,
		/// series and sheltering edits made through the sub-dialogs have already been written to
		/// the model.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// The button's DialogResult is OK, so the form closes after these three writes.
			m_model.WindFlag = WindFieldFlag;
			m_model.HydroModule.IWDRAG = IWDRAG;
			m_model.WindShelterFlag = WindShelterFlag;
		}

		private void btnEditWindField_Click(object sender, EventArgs e)
		{
			FieldDataType dataType = FieldDataType.Wind;
			// An existing wind field is reused; otherwise a new one is created from the model's
			// current flag. In both cases the dialog's pending flag then overrides its FileFlag.
			EfdcField field = m_model.Wind ?? new EfdcField(m_model, dataType, m_model.WindFlag, "");
			// A reused field is the same object as m_model.Wind. Its Type and FileFlag are
			// therefore changed in place even if the field dialog is then cancelled. A newly
			// created field is simply dropped on cancel.
			field.Type = dataType;
			field.FileFlag = WindFieldFlag;
			frmDataField frmField = new frmDataField(this, m_model, field, dataType);
			Utilities.SetControlCenter(this, frmField);
			if (frmField.ShowDialog(this) == DialogResult.OK)
			{
				// The field is attached to the model only when the field dialog returns OK. The
				// flag is then re-read from the model in case that dialog changed it.
				m_model.Wind = field;
				WindFieldFlag = m_model.WindFlag;
			}
		}

		private void btnEditShelter_Click(object sender, EventArgs e)
		{
			FieldDataType dataType = FieldDataType.WindShelter;
			// A missing shelter field starts with a file flag of 2. The pending shelter flag
			// replaces that value on the next line.
			EfdcField field = m_model.WindShelter ?? new EfdcField(m_model, dataType, 2, "");
			field.Type = dataType;
			field.FileFlag = WindShelterFlag;
			frmDataField frmField = new frmDataField(this, m_model, field, dataType);
			Utilities.SetControlCenter(this, frmField);
			if (frmField.ShowDialog(this) == DialogResult.OK)
			{
				m_model.WindShelter = field;
				// Re-reads the shelter flag from the model, as the wind branch does, so the combo
				// value and pending flag may differ until the next selection.
				WindShelterFlag = m_model.WindShelterFlag;
			}
		}

		private void btnPolygon_Click(object sender, EventArgs e)
		{
			// The interpolation dialog starts from the current sheltering values. Its Results
			// replace them only on OK.
			frmInterp2D frmInterp = new frmInterp2D(m_model.Grid, m_model.WindModule.Sheltering);
			// The title joins the interpolation title, a '-' character and the shadow label.
			frmInterp.Text = $"{Constants.InterpolationFormTitle}{'-'}{Constants.SolarScaleShadow}";
			Utilities.SetControlCenter(this, frmInterp);
			if (frmInterp.ShowDialog(this) == DialogResult.OK)
			{
				m_model.WindModule.Sheltering = frmInterp.Results;
				TrackLogs.InsertCode(52001, "");
			}
		}

		private void btnMapWeighting_Click(object sender, EventArgs e)
		{
			// The dialog's result is not checked. Whatever that dialog does to the model is not
			// reflected in this form.
			frmMapWeighting frmWeighting = new frmMapWeighting(m_model, 1);
			Utilities.SetControlCenter(this, frmWeighting);
			frmWeighting.ShowDialog(this);
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Closes without copying the pending flags, so the model keeps its earlier wind, drag
			// and shelter flags.
			Close();
		}

		private void cboWindOption_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 (uniform) needs no spatial field, so the Edit button is enabled only for
			// indexes above zero.
			WindFieldFlag = cboWindOption.SelectedIndex;
			btnEditWindField.Enabled = (WindFieldFlag > 0);
		}

		private void cboShelterOption_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The same rule applies here: index 0 disables the shelter field editor.
			WindShelterFlag = cboShelterOption.SelectedIndex;
			btnEditShelter.Enabled = (WindShelterFlag > 0);
		}

		private void Form_HelpButtonClicked(Object sender, CancelEventArgs e)
		{
			CommonLib.ShowHelp(this);
			// Cancelling stops the default help-cursor mode after help has been shown.
			e.Cancel = true;
		}

		private void Form_HelpRequested(object sender, HelpEventArgs e)
		{
			Control it = (Control)sender;
			CommonLib.ShowHelp(this);
			// Marking the event handled keeps the help request from reaching parent controls.
			e.Handled = true;
		}

		protected override void Dispose(bool disposing)
		{
			// The components container owns the tooltip, so disposing it also releases the
			// tooltip.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls. The order of each combo's items defines the flag values stored in
		/// the model. For example, wind option index 2 is "Custom Time-Spatial" and stress
		/// coefficient index 3 is the Geernaert formulation. Reordering items would therefore
		/// change what each saved flag means.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			grpWind = new GroupBox();
			btnEditShelter = new Button();
			cboShelterOption = new ComboBox();
			btnEditWindField = new Button();
			lblShelterOption = new Label();
			cboWindOption = new ComboBox();
			lblWindOption = new Label();
			btnCancel = new Button();
			btnOK = new Button();
			toolTip = new ToolTip(components);
			cboWindStressCoef = new ComboBox();
			btnMapWeighting = new Button();
			btnPolygon = new Button();
			btnEditSeries = new Button();
			txtSeriesCount = new TextBox();
			lblWindStressCoef = new Label();
			lblSeriesCount = new Label();
			grpWind.SuspendLayout();
			SuspendLayout();
			grpWind.Controls.Add(btnEditShelter);
			grpWind.Controls.Add(cboShelterOption);
			grpWind.Controls.Add(btnEditWindField);
			grpWind.Controls.Add(lblShelterOption);
			grpWind.Controls.Add(cboWindOption);
			grpWind.Controls.Add(lblWindOption);
			grpWind.Location = new Point(11, 100);
			grpWind.Margin = new Padding(2);
			grpWind.Name = "frmHydroWindVSFA";
			grpWind.Padding = new Padding(2);
			grpWind.Size = new Size(425, 94);
			grpWind.TabIndex = 5;
			grpWind.TabStop = false;
			grpWind.Text = "Wind Shelter";
			btnEditShelter.Enabled = false;
			btnEditShelter.Location = new Point(304, 57);
			btnEditShelter.Name = "frmHydroWindWSHCPB";
			btnEditShelter.Size = new Size(75, 23);
			btnEditShelter.TabIndex = 6;
			btnEditShelter.Tag = "[Shelter]";
			btnEditShelter.Text = "&Edit...";
			btnEditShelter.UseVisualStyleBackColor = true;
			btnEditShelter.Click += btnEditShelter_Click;
			cboShelterOption.DropDownStyle = ComboBoxStyle.DropDownList;
			cboShelterOption.FormattingEnabled = true;
			cboShelterOption.Items.AddRange(new Object[3]
			{
				"Uniform Sheltering",
				"Spatially Varying",
				"Open Area"
			});
			cboShelterOption.Location = new Point(142, 58);
			cboShelterOption.Margin = new Padding(0);
			cboShelterOption.Name = "frmHydroWindSHFCB";
			cboShelterOption.Size = new Size(156, 21);
			cboShelterOption.TabIndex = 5;
			cboShelterOption.SelectedIndexChanged += cboShelterOption_SelectedIndexChanged;
			btnEditWindField.Enabled = false;
			btnEditWindField.Location = new Point(304, 30);
			btnEditWindField.Name = "frmHydroWindCPB";
			btnEditWindField.Size = new Size(75, 23);
			btnEditWindField.TabIndex = 3;
			btnEditWindField.Tag = "[Tair]";
			btnEditWindField.Text = "&Edit...";
			btnEditWindField.UseVisualStyleBackColor = true;
			btnEditWindField.Click += btnEditWindField_Click;
			lblShelterOption.Location = new Point(6, 58);
			lblShelterOption.Name = "frmHydroWindShelterLbl";
			lblShelterOption.Size = new Size(131, 20);
			lblShelterOption.TabIndex = 4;
			lblShelterOption.Text = "Shelter Option";
			lblShelterOption.TextAlign = ContentAlignment.MiddleRight;
			cboWindOption.DropDownStyle = ComboBoxStyle.DropDownList;
			cboWindOption.FormattingEnabled = true;
			cboWindOption.Items.AddRange(new Object[3]
			{
				"Uniform",
				"Spatially Varying",
				"Custom Time-Spatial"
			});
			cboWindOption.Location = new Point(142, 31);
			cboWindOption.Margin = new Padding(2);
			cboWindOption.Name = "frmHydroWindCB";
			cboWindOption.Size = new Size(156, 21);
			cboWindOption.TabIndex = 2;
			cboWindOption.SelectedIndexChanged += cboWindOption_SelectedIndexChanged;
			lblWindOption.Location = new Point(8, 31);
			lblWindOption.Name = "frmHydroWindTempLbl";
			lblWindOption.Size = new Size(129, 20);
			lblWindOption.TabIndex = 1;
			lblWindOption.Text = "Wind Option";
			lblWindOption.TextAlign = ContentAlignment.MiddleRight;
			btnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.Location = new Point(400, 209);
			btnCancel.Name = "frmHydroWindCancelCPB";
			btnCancel.Size = new Size(75, 23);
			btnCancel.TabIndex = 101;
			btnCancel.Text = "&Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += btnCancel_Click;
			btnOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			btnOK.DialogResult = DialogResult.OK;
			btnOK.Location = new Point(315, 209);
			btnOK.Name = "frmHydroWindOKCPB";
			btnOK.Size = new Size(75, 23);
			btnOK.TabIndex = 100;
			btnOK.Text = "&OK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += btnOK_Click;
			cboWindStressCoef.DropDownStyle = ComboBoxStyle.DropDownList;
			cboWindStressCoef.FormattingEnabled = true;
			cboWindStressCoef.Items.AddRange(new Object[4]
			{
				"High-Order",
				"Low-Order Ceder (1988)",
				"Low-Order Wu (1982)",
				"Low-Order Geernaert (1990)"
			});
			cboWindStressCoef.Location = new Point(153, 59);
			cboWindStressCoef.Name = "IWDRAG";
			cboWindStressCoef.Size = new Size(156, 21);
			cboWindStressCoef.TabIndex = 108;
			cboWindStressCoef.SelectedIndexChanged += cboWindStressCoef_SelectedIndexChanged;
			btnMapWeighting.Location = new Point(400, 57);
			btnMapWeighting.Name = "frmHydroWindRemoveCPB";
			btnMapWeighting.Size = new Size(75, 23);
			btnMapWeighting.TabIndex = 106;
			btnMapWeighting.Text = "Remove";
			btnMapWeighting.UseVisualStyleBackColor = true;
			btnMapWeighting.Click += btnMapWeighting_Click;
			btnPolygon.Location = new Point(400, 29);
			btnPolygon.Name = "frmHydroWindPTCPB";
			btnPolygon.Size = new Size(75, 23);
			btnPolygon.TabIndex = 102;
			btnPolygon.Text = "&Polygon...";
			btnPolygon.UseVisualStyleBackColor = true;
			btnPolygon.Click += btnPolygon_Click;
			btnEditSeries.Location = new Point(315, 29);
			btnEditSeries.Name = "frmHydroWindWSCPB";
			btnEditSeries.Size = new Size(75, 23);
			btnEditSeries.TabIndex = 105;
			btnEditSeries.Text = "Edit...";
			btnEditSeries.UseVisualStyleBackColor = true;
			btnEditSeries.Click += btnEditSeries_Click;
			txtSeriesCount.Anchor = AnchorStyles.None;
			txtSeriesCount.Enabled = false;
			txtSeriesCount.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
			txtSeriesCount.Location = new Point(153, 31);
			txtSeriesCount.Name = "frmHydroWindSTTB";
			txtSeriesCount.ReadOnly = true;
			txtSeriesCount.Size = new Size(156, 20);
			txtSeriesCount.TabIndex = 104;
			txtSeriesCount.TextAlign = HorizontalAlignment.Center;
			lblWindStressCoef.Location = new Point(8, 59);
			lblWindStressCoef.Name = "IWDRAGLbl";
			lblWindStressCoef.Size = new Size(142, 20);
			lblWindStressCoef.TabIndex = 107;
			lblWindStressCoef.Text = "Wind Stress Coef.";
			lblWindStressCoef.TextAlign = ContentAlignment.MiddleRight;
			lblSeriesCount.Location = new Point(8, 31);
			lblSeriesCount.Name = "frmHydroWindSTLbl";
			lblSeriesCount.Size = new Size(142, 20);
			lblSeriesCount.TabIndex = 103;
			lblSeriesCount.Text = "Time-Series Series";
			lblSeriesCount.TextAlign = ContentAlignment.MiddleRight;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(484, 244);
			Controls.Add(cboWindStressCoef);
			Controls.Add(btnMapWeighting);
			Controls.Add(btnPolygon);
			Controls.Add(btnEditSeries);
			Controls.Add(txtSeriesCount);
			Controls.Add(lblWindStressCoef);
			Controls.Add(lblSeriesCount);
			Controls.Add(btnCancel);
			Controls.Add(btnOK);
			Controls.Add(grpWind);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			HelpButton = true;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmHydroWindVSFA";
			Tag = "232";
			Text = "Wind Forcing";
			HelpButtonClicked += Form_HelpButtonClicked;
			Load += frmHydroWind_Load;
			HelpRequested += Form_HelpRequested;
			grpWind.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
