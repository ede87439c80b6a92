/*
 * Edits the settings of one time-dependent model input field and keeps the dialog's controls in
 * step with it. The constructor binds the option lists and calls InitValues. InitValues fills the
 * controls from the field, or from the model's run period where data is missing, then lets
 * InitDataField choose the editable controls through numbered UI states. Save and Update both run
 * CheckTimeDomain, copy the controls into the field with UpdateEfdcFieldInstance, then write the
 * whole file or only its header. Browse, Interpolate and Convert change or replace m_field, the
 * state every handler shares, and then reload the controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

using EVRALIX;
using EVRALIX.EFDC;
using EVRALIX.EFDC.Fields;

namespace EVRALIX.EE
{
    /// @brief Class displays editor for individual data fields
    /// @sa EVRALIX.EFDC.Fields.FieldFileType
    /// @sa EVRALIX.EFDC.Fields.FieldDataType, EVRALIX.EFDC.Fields.FieldInterpolationType, EVRALIX.EFDC.Fields.FieldUpdateType
    /// @sa EVRALIX.Units
    public class frmDataField : Form
    {
        /// <summary>
        /// This is the number of minutes in one day. It converts day values into minutes per
        /// period.
        /// </summary>
        double m_minutes_per_period = 1440;

        /// <summary>
        /// Kept only to pass on as the parent argument of the interpolation dialog.
        /// </summary>
        protected Form m_parent;

        /// <summary>
        /// Supplies the run period (TBEGIN, TEND), the model base date and the working folder used
        /// by the file browser.
        /// </summary>
        protected Model m_model;
        /// <summary>
        /// The field being edited. Browse replaces it with a newly read field, so a handler must
        /// read it when it runs rather than keep an earlier reference.
        /// </summary>
        protected EfdcField m_field;
        /// <summary>
        /// The data type given by the caller stays fixed for the dialog. It decides the dimension
        /// labels, whether Distribution is enabled and the data type of any field read by Browse.
        /// </summary>
        protected FieldDataType m_type;

        private Color hoverColor = Color.FromArgb(100, 63, 191, 63);

        /// <summary>
        /// Holds designer components so that Dispose can release them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Labelled Save, it runs btnOK_Click to write the whole file. Its DialogResult is None, so
        /// a click closes the form only when the handler sets the result itself.
        /// </summary>
        private Button btnOk;
        private Button btnCancel;
        private Label lblDurationStart;
        private TextBox tbDurationStart;
        private TextBox tbDurationEnd;
        private Label lblDurationEnd;
        private TextBox tbMPP;
        private Label lblMPP;
        private TextBox tbDimT;
        private Label lblDimT;
        private TextBox tbDimC;
        private Label lblCells;
        private TextBox tbDimK;
        private Label lblDimK;
        private ComboBox interpolation;
        private Label lblInterpolation;
        private Label lblUpdateType;
        private ComboBox updateType;
        private Label lblFileSource;
        /// <summary>
        /// Its selected index is stored as FileFlag, and selecting index 1 or 2 also sets the
        /// field's file type.
        /// </summary>
        private ComboBox fileSource;
        private Label lblDistrib;
        /// <summary>
        /// Lists Uniform and Weighted, and its index is stored as IDIST. It is enabled only for the
        /// three data types named in InitDataField.
        /// </summary>
        private ComboBox cbDistrib;
        private Panel panelMain;
        private DataGridViewTextBoxColumn column1;
        private DataGridViewTextBoxColumn column2;
        private DataGridViewTextBoxColumn column3;
        private DataGridViewTextBoxColumn column4;
        private DataGridViewTextBoxColumn column5;
        private DataGridViewTextBoxColumn column6;
        private Button btnBrowse;
        /// <summary>
        /// The four scale and shift boxes start read-only in the designer. States 1 and 3 are what
        /// make them editable.
        /// </summary>
        private TextBox tbTimeShift;
        private TextBox tbTimeScale;
        private Label lblTimeShift;
        private Label lblTimeScale;
        private Button btnEdit;
        private TextBox tbBaseDate;
        private TextBox tbVShift;
        private TextBox tbVScale;
        private Label lblVShift;
        private Label lblBaseDate;
        private Label lblVScale;
        /// <summary>
        /// A Label in spite of its prefix. It shows the unit abbreviation for the current value
        /// scale.
        /// </summary>
        private Label tbUnit;
        private Label lblUnit;
        private Button btnConversion;
        private GroupBox gbDimensions;
        private Label lblDimC;
        /// <summary>
        /// Labelled Update, it rewrites only the file header through btnOK2_Click.
        /// </summary>
        private Button btnOk2;
        private CheckBox cbEnabled;
        /// <summary>
        /// Labelled OK, it closes the dialog with DialogResult.OK without copying the controls into
        /// the field or writing anything.
        /// </summary>
        private Button btnAccept;
        private Panel panelButtons;

        /// <summary>
        /// Reflects the Enabled check box, which the UI states set or clear.
        /// </summary>
        public bool isFieldEnabled
        {
            get => cbEnabled.Checked;
            set => cbEnabled.Checked = value;
        }

        /// <summary>
        /// Setting this does not refresh the controls. InitValues must run afterwards to show the
        /// new field.
        /// </summary>
        public EfdcField Field
        {
            get => m_field;
            set => m_field = value;
        }

        /// <summary>
        /// InitializeComponent must run first because every later step touches controls. The three
        /// stored values must be set before InitValues, which reads all of them.
        /// </summary>
        public frmDataField(Form parent, Model model, EfdcField field, FieldDataType type)
        {
            this.InitializeComponent();

            // The window icon is taken from the icon associated with the running executable.
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            m_parent = parent;

            m_model = model;
            m_field = field;
            m_type = type;

            // The combo data sources are set before InitValues because InitValues selects items in
            // them by index.
            fileSource.DataSource = EVRALIX.Utilities.GetDescriptionOfType(typeof(FieldFileType));
            // Each list is filled from the descriptions of its enum. The selected list position is
            // what gets stored back as FileFlag, ITOPT and IUPDATE.
            interpolation.DataSource = EVRALIX.Utilities.GetDescriptionOfType(typeof(FieldInterpolationType));
            updateType.DataSource = EVRALIX.Utilities.GetDescriptionOfType(typeof(FieldUpdateType));

            // InitValues also applies the UI state, so the controls are already enabled or locked
            // when the dialog first shows.
            this.InitValues();
            this.InitToolTips();

            cbEnabled.FlatAppearance.BorderSize = 1;
        }

        /// <summary>
        /// Applies one of the UI states by number. State 0 and any unknown number change nothing.
        /// Each state only sets the controls it lists, so the result depends on which states were
        /// applied before it.
        /// </summary>
        private void UIStateConfiguration(int uiState = 0)
        {
            // this method handles the UI state of the dataField 
            switch (uiState)
            {
                case 0:
                    return;
                // This state blocks conversion, header updates and the enabled flag. It still
                // makes the four scale and shift boxes and the interpolation list editable, which
                // the designer left read-only or disabled.
                case 1: // state: isFieldEnabled == false and no field selected 
                    isFieldEnabled = false;
                    cbEnabled.Enabled = false;
                    btnConversion.Enabled = false;
                    btnOk2.Enabled = false;
                    tbTimeScale.ReadOnly = false;
                    tbVScale.ReadOnly = false;
                    tbVShift.ReadOnly = false;
                    tbTimeShift.ReadOnly = false;
                    interpolation.Enabled = true;                    
                    fileSource.Enabled = false;
                    break;
                case 2: // state: field is selected
                    btnConversion.Enabled = true;
                    fileSource.Enabled = false;
                    // Save is switched off here, and state 4 is the only one that switches it back
                    // on.
                    btnOk.Enabled = false;
                    cbEnabled.Enabled = true;
                    break;
                // This is the only state that enables the update type list and the Update button.
                // InitDataField picks it only when an ASCII or binary file exists on disk.
                case 3: // dataField is populated
                    cbEnabled.Enabled = true;
                    btnConversion.Enabled = true;
                    tbTimeScale.ReadOnly = false;                    
                    tbVScale.ReadOnly = false;
                    tbVShift.ReadOnly = false;
                    tbTimeShift.ReadOnly = false;
                    interpolation.Enabled = true;
                    updateType.Enabled = true;
                    btnOk2.Enabled = true;
                    btnOk.Enabled = false;
                    fileSource.Enabled = false;
                    break;
                // This is the only state that touches the OK button. It disables OK, and no state
                // enables it again.
                case 4: // data present without a file
                    fileSource.Enabled = true;
                    btnAccept.Enabled = false;
                    btnOk.Enabled = true;
                    cbEnabled.Enabled = true;
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Called at the end of InitValues. It sets the Distribution list and the UI state from the
        /// data type, the file type, the data and whether the field's file exists.
        /// </summary>
        private void InitDataField()
        {
            // Distribution can only be chosen for air pressure, solar radiation and relative
            // humidity.
            if (m_type == FieldDataType.Pressure || m_type == FieldDataType.SolarRadiation || m_type == FieldDataType.RelativeHumidity)
            {
                cbDistrib.Enabled = true;
            }
            else
            {
                cbDistrib.Enabled = false;
            }

            // Field and m_field are the same object here. A field with no file type and no data
            // gets state 1. A field with data but no file path gets states 1 then 4. Any other
            // field keeps the states set by the designer or by earlier calls.
            if (Field.CurrentFileType == FieldFileType.NotUsed && this.m_field.Data == null)
            {
                // state 1
                this.UIStateConfiguration(1);
            }
            else if (this.m_field.Data != null && string.IsNullOrEmpty(this.m_field.CurrentFilePath))
            {
                // The order matters here. State 1 resets the edit controls and clears the enabled
                // flag, then state 4 re-enables the file source choice for data that has no file
                // yet.
                this.UIStateConfiguration(1);
                this.UIStateConfiguration(4);
            }

            // This runs after the branch above and can override it. State 3 applies only when the
            // file actually exists on disk.
            if (m_field.CurrentFileType == FieldFileType.Ascii && File.Exists(m_field.CurrentFilePath))
            {
                // state 3
                this.UIStateConfiguration(3);
            }

            // ASCII and binary are tested separately but lead to the same state. A field of either
            // type whose file exists ends in state 3, whatever the branch above chose.
            if (m_field.CurrentFileType == FieldFileType.Binary && File.Exists(m_field.CurrentFilePath))
            {
                // state 3
                this.UIStateConfiguration(3);
            }
        }

        /// <summary>
        /// Returns whether the scaled and shifted time range of the field covers the model run
        /// period. It reports the outcome to the user in every case except when no times are
        /// loaded.
        /// </summary>
        private bool CheckTimeDomain()
        {
            // get data
            double.TryParse(tbTimeScale.Text, out double scale);
            // Text that does not parse leaves its value at 0. A blank time scale therefore makes
            // both ends 0 days, which fails the end check whenever TEND is above 0.
            double.TryParse(tbTimeShift.Text, out double shift);

            // convert time variables to day
            scale /= 86400.0;

            //check the time domain and model duration
            if (m_field.Times == null)
                return true;

            // The file times are shifted first and then scaled into days. Dividing TSO by 86400
            // makes the default TSO of 86400 a factor of 1. For example, Times[0] = 2 with TSH = 1
            // and TSO = 43200 gives (2 + 1) * 0.5 = 1.5 days.
            double startTime = (m_field.Times[0] + shift) * scale;
            // Only the first and last entries of Times are tested.
            double endTime = (m_field.Times[m_field.Times.Length - 1] + shift) * scale;

            // The data must start at or before TBEGIN and end at or after TEND. Otherwise the
            // model period is not fully covered, and the caller aborts the save or update.
            if (startTime > m_model.Timing.TBEGIN)
            {
                // The start check comes first, so when both ends fall short only the TBEGIN
                // message is shown.
                MessageBox.Show("The time-dependent input TBEGIN in days is reporesnted "
                    + "in the timeseries after your specified time_scale and time shift. "
                    + "This does not overlap with the model runtime period.");
                return false;
            }
            else if (endTime < m_model.Timing.TEND)
            {
                MessageBox.Show("The time-dependent input TEND in days is reporesnted "
                    + "in the timeseries after your specified time_scale and time shift. "
                    + "This does not overlap with the model runtime period.");
                return false;
            }

            // This message appears on every passing check, so Save and Update always show it
            // before they go on.
            MessageBox.Show("Success: model period findable in the timeseries data"
                + "after your time_scale and time_shift changes");
            return true;
        }

        /// <summary>
        /// Every reload path calls this: the constructor, Browse, Interpolate, Update and Convert.
        /// It fills the controls from the field, falls back to model values, and ends by applying
        /// the UI state.
        /// </summary>
        private void InitValues()
        {
            // These model values are what the dialog shows when the field has no times.
            DateTime dateBase = m_model.Timing.DateBase;
            double timeTBEGIN = m_model.Timing.TBEGIN;
            double timeTEND = m_model.Timing.TEND;
            // This is the model duration in minutes (days * 1440). TBEGIN = 0 and TEND = 10 give
            // 14400 minutes, so the default nTimes is 14400 / 1440 + 1 = 11 daily records.
            double duration = (timeTEND - timeTBEGIN) * m_minutes_per_period;
            double mppFromData = 1440.0;
            // The cast truncates. A 10.5-day run gives 15120 / 1440 = 10.5, which becomes 10, plus
            // 1 = 11 records.
            int nTimes = (int)(duration / mppFromData) + 1;

            // One cell and one layer are used when no field is given.
            int nCells = 1, nLayers = 1;

            if (this.m_field != null)
            {
                // populate the UI with the field values
                dateBase = m_field.BaseDate;
                // The dimension boxes show the field's stored NT, NC and NK, not counts taken from
                // the data arrays.
                nTimes = m_field.NT;
                nCells = m_field.NC;
                nLayers = m_field.NK;

                // Setting the index here raises fileSource_SelectedIndexChanged. Loading a
                // FileFlag of 1 or 2 therefore also sets the field's CurrentFileType.
                fileSource.SelectedIndex = m_field.FileFlag;
                interpolation.SelectedIndex = m_field.ITOPT;
                updateType.SelectedIndex = m_field.IUPDATE;

                // The displayed start, end and spacing come from the data only when times are
                // present. Otherwise they show the model period.
                if (this.m_model != null && this.m_field.Times != null && this.m_field.Times.Length > 0)
                {
                    // Start and end are the raw first and last times, before any time shift or
                    // scale is applied.
                    timeTBEGIN = m_field.Times[0];
                    timeTEND = m_field.Times[m_field.Times.Length - 1];
                    duration = (timeTEND - timeTBEGIN) * m_minutes_per_period;
                    // This is the average spacing between records. A series from day 0 to day 1
                    // with NT = 25 gives 1440 / 24 = 60 minutes. With NT of 1 or less, the 1440
                    // default is kept, which avoids dividing by zero.
                    if (m_field.NT > 1) mppFromData = duration / (m_field.NT - 1);
                }

                // The boxes show the stored scale and shift values. They are read back as numbers
                // only in UpdateEfdcFieldInstance and CheckTimeDomain.
                tbTimeScale.Text = m_field.TScale.ToString();
                tbTimeShift.Text = m_field.TShift.ToString();
                tbVScale.Text = m_field.VScale.ToString();
                tbVShift.Text = m_field.VShift.ToString();
                // The unit depends on the field type, the value scale and the distribution type
                // together, so a different VScale can change the unit shown. A null result shows
                // no unit.
                EVRALIX.Units a_unit_type = EfdcField.GetUnits(m_field.Type, m_field.VScale, m_field.IDIST);
                tbUnit.Text = a_unit_type != null ? a_unit_type.Abbr : "";
            }

            tbDurationStart.Text = timeTBEGIN.ToString();
            tbDurationEnd.Text = timeTEND.ToString();
            // The spacing is shown with up to three decimals. For example, 1440 / 7 =
            // 205.714285... shows as 205.714, and 1440 shows as 1440.
            tbMPP.Text = string.Format("{0:0.###}", mppFromData);
            tbDimT.Text = nTimes.ToString();
            tbDimC.Text = nCells.ToString();
            tbDimK.Text = nLayers.ToString();
            // The base date uses the shared date format. UpdateEfdcFieldInstance requires the same
            // format when it parses the box back.
            tbBaseDate.Text = dateBase.ToString(StringConstants.FormatDate);
            // Only the group title and the cell-count label change with the data type. Types not
            // listed get the default wording.
            switch (m_type)
            {
                case FieldDataType.Roughness:
                    gbDimensions.Text = "Dimensions - Bottom Roughness";
                    lblDimC.Text = "nC (Cells)";
                    break;
                case FieldDataType.Discharge:
                    gbDimensions.Text = "Dimensions - Discharge";
                    lblDimC.Text = "nC (Cells)";
                    break;
                case FieldDataType.ElevationControl:
                    gbDimensions.Text = "Dimensions - Elevation Control";
                    lblDimC.Text = "nC (Cells)";
                    break;
                case FieldDataType.SurfaceElevation:
                    gbDimensions.Text = "Dimensions - Surface Elevation";
                    lblDimC.Text = "nC (Cells)";
                    break;
                case FieldDataType.Ice:
                    gbDimensions.Text = "Dimensions - Ice Concentration";
                    lblDimC.Text = "nC (Cells)";
                    break;
                case FieldDataType.Wind:
                    gbDimensions.Text = "Dimensions - Location and Velocity (XYUV)";
                    lblDimC.Text = "nC (See File)";
                    break;
                case FieldDataType.HydraulicStructure:
                    gbDimensions.Text = "Dimensions - Hydraulic Structure";
                    lblDimC.Text = "nC (Barriers)";
                    break;
                case FieldDataType.LateralInflow:
                    gbDimensions.Text = "Dimensions - Lateral Inflow";
                    lblDimC.Text = "nC (Cells)";
                    break;
                case FieldDataType.AfdcParameters:
                    gbDimensions.Text = "Dimensions - Advanced FDC";
                    lblDimC.Text = "nC (See File)";
                    break;
                case FieldDataType.Pressure:
                    gbDimensions.Text = "Dimensions - Air Pressure";
                    lblDimC.Text = "nC (Cells)";
                    break;
                case FieldDataType.RelativeHumidity:
                    gbDimensions.Text = "Dimensions - Relative Humidity";
                    lblDimC.Text = "nC (Cells)";
                    break;
                case FieldDataType.SolarRadiation:
                    gbDimensions.Text = "Dimensions - Solar Radiation";
                    lblDimC.Text = "nC (Cells)";
                    break;
                default:
                    gbDimensions.Text = "Dimensions - Default";
                    lblDimC.Text = "nC (Default)";
                    break;
            }

            // The name is added only once. The " - " check stops repeated calls from appending the
            // name again each time values are reloaded.
            if (m_field != null && this.Text.IndexOf(" - ") < 0)
            {
                // The title becomes "Data Setup - " plus the type name. An empty name leaves the
                // title unchanged, so a later reload tries again.
                string sName = EfdcField.GetName(m_field.Type);
                if (!String.IsNullOrEmpty(sName)) this.Text = "Data Setup - " + sName;
            }

            // cbDistrib lists only two entries, so only IDIST values 0 and 1 are selected. Any
            // other value leaves the current selection as it is.
            if (m_field.IDIST >= 0 && m_field.IDIST <= 1)
                cbDistrib.SelectedIndex = m_field.IDIST;

            // InitDataField runs last because it sets control states from the field and file
            // values loaded above.
            this.InitDataField();
        }

        /// <summary>
        /// Copies the dialog values into the field. It does nothing if no field is set. Nothing is
        /// written to disk here.
        /// </summary>
        private void UpdateEfdcFieldInstance()
        {
            if (m_field != null)
            {
                // update the field with the UI values
                m_field.ITOPT = interpolation.SelectedIndex;
                m_field.IUPDATE = updateType.SelectedIndex;
                m_field.IDIST = cbDistrib.SelectedIndex;
                m_field.TScale = EVRALIX.Utilities.ParseFlt(tbTimeScale.Text, m_field.TScale, "");
                m_field.TShift = EVRALIX.Utilities.ParseFlt(tbTimeShift.Text, m_field.TShift, "");
                m_field.VScale = EVRALIX.Utilities.ParseFlt(tbVScale.Text, m_field.VScale, "");
                m_field.VShift = EVRALIX.Utilities.ParseFlt(tbVShift.Text, m_field.VShift, "");

                // Index 0 is never stored as FileFlag. It is replaced by 2, and
                // fileSource_SelectedIndexChanged maps 2 to Binary.
                if (fileSource.SelectedIndex == 0)
                    fileSource.SelectedIndex = 2;

                m_field.FileFlag = fileSource.SelectedIndex;

                // update base date
                DateTime UpdateValue = m_model.Timing.DateBase;
                // The base date changes only when the text matches FormatDate exactly under the
                // invariant culture. Any other text leaves the field's date unchanged.
                if (DateTime.TryParseExact(tbBaseDate.Text, StringConstants.FormatDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out UpdateValue))
                    m_field.BaseDate = UpdateValue;
            }
        }

        /// <summary>
        /// The time check runs first so that no file is written for data that does not cover the
        /// model period. The UI values are copied into the field before writing so that the edits
        /// are saved.
        /// </summary>
        private async void btnOK_Click(object sender, EventArgs e)
        {
            if (!CheckTimeDomain()) return;

            this.UpdateEfdcFieldInstance();

            // The field is marked enabled only after the write has completed.
            await this.Field.WriteToFile();

            this.isFieldEnabled = true;
            this.Refresh();
            // Setting DialogResult closes a dialog opened with ShowDialog and returns OK to the
            // caller.
            this.DialogResult = DialogResult.OK;
        }

        private void frmDataField_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CommonLib.ShowHelp(this);
        }

        /// <summary>
        /// F1 help opens the same help as the title bar button.
        /// </summary>
        private void frmDataField_HelpRequested(object sender, HelpEventArgs e)
        {
            Control c = (Control)sender;
            CommonLib.ShowHelp(this);

            // Marking the event handled keeps it from being passed on to parent controls.
            e.Handled = true;
        }

        private void btnBrowseFiles(object sender, EventArgs e)
        {
            try
            {
                // The file dialog lists .dat files first and offers all files as a second choice.
                OpenFileDialog aFileDialog = new OpenFileDialog
                {
                    Filter = "Data (*.dat)|*.dat|All files (*.*)|*.*"
                };

                // Browsing starts in the model's working folder.
                aFileDialog.InitialDirectory = m_model.WorkPath;

                // If the field already has a file, propose its name as default
                if (!String.IsNullOrEmpty(m_field.FileName))
                {
                    aFileDialog.DefaultExt = "dat";
                    // The proposed default name is lower-cased and given the .dat extension.
                    aFileDialog.FileName = Path.GetFileNameWithoutExtension(m_field.FileName).ToLower() + "." + aFileDialog.DefaultExt;
                }

                // If the user cancels, nothing changes.
                if (aFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // user initiated action: bring up progress spinner
                    this.Cursor = Cursors.WaitCursor;

                    // Check selected file and update the UI
                    EfdcField aField = new EVRALIX.EFDC.Fields.EfdcField(m_model, m_type,
                        m_field.GetFieldTypeFromPath(aFileDialog.FileName));
                    // The new field is built for this dialog's data type, with a third argument
                    // taken from the chosen path through GetFieldTypeFromPath, and is then filled
                    // from the file.
                    aField.ReadFromFile(aFileDialog.FileName);
                    // The reader reports no error of its own: a file it could not read leaves no
                    // times, and the field shown is kept.
                    if (aField.Times == null)
                        throw new InvalidDataException("Field File not in right format " + Path.GetFileName(aFileDialog.FileName));
                    // The old field is replaced only after a successful read. From here on, every
                    // handler works on the new object.
                    m_field = aField;
                    // This reloads the whole UI, including the UI state, from the newly read file.
                    this.InitValues();

                    // user initiated action: remove progress spinner
                    this.Cursor = Cursors.Default;
                }
            }
            catch (Exception ae)
            {
                // The cursor is restored here too, so a read failure does not leave the wait
                // cursor showing.
                this.Cursor = Cursors.Default;
                // Errors from the file dialog, the read or the reload all end here with their
                // message. A failure before the swap above leaves the current field in place.
                MessageBox.Show(ae.Message, "Input/Output Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        private void btnInterpClick(object sender, EventArgs e)
        {
            // Open the frmFieldInterp form
            frmFieldInterp aFrmFieldInterp = new frmFieldInterp(this.m_parent, this.m_model, this.m_field, this.m_type);
            // The interpolation dialog gets the same parent, model, field and data type. This
            // dialog reacts only when it returns OK.
            DialogResult aDialogResult = aFrmFieldInterp.ShowDialog();
            if (aDialogResult == DialogResult.OK)
            {
                // After interpolation the data is treated as binary.
                fileSource.SelectedIndex = 2;
                Field.CurrentFileType = FieldFileType.Binary;

                // The order matters here. State 1 resets the edit controls, InitValues reapplies
                // the state that fits the file, and state 4 then re-enables the file source
                // choice.
                this.UIStateConfiguration(1);
                this.InitValues();
                this.UIStateConfiguration(4);

                // Considering fileflag has ben changed
                this.isFieldEnabled = true;
                this.Refresh();
            }
        }

        private void tbVScale_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && this.m_field != null)
            {
                // update taking the user input
                float vscale = 1.0f;
                // The unit label updates only when Enter is pressed and the text parses as a
                // number. The new scale is not stored until the field is updated.
                if (float.TryParse(tbVScale.Text, out vscale))
                {
                    // The unit is looked up with the typed scale and the field's stored
                    // distribution type. For example, typing 1000 and pressing Enter shows the
                    // unit GetUnits gives for a scale of 1000 and this field type.
                    EVRALIX.Units a_unit_type = EfdcField.GetUnits(m_field.Type, vscale, m_field.IDIST);
                    tbUnit.Text = a_unit_type != null ? a_unit_type.Abbr : "";
                }
            }
           
        }

        private void btnOK2_Click(object sender, EventArgs e)
        {
            if (!CheckTimeDomain()) return;

            // The wait cursor is set before the field update and header write, and put back after
            // the reload.
            Cursor.Current = Cursors.WaitCursor;
            this.UpdateEfdcFieldInstance();
            if (this.m_field != null)
            {
                // The header is rewritten only for the matching file type. For any other file
                // type, only the in-memory field changes.
                if (m_field.CurrentFileType == FieldFileType.Binary)
                    m_field.UpdateBinaryHeader();
                if (m_field.CurrentFileType == FieldFileType.Ascii)
                    m_field.UpdateAsciiHeader();
                // Reloading refreshes the displayed dimensions and range from the updated header.
                this.InitValues();
            }
            Cursor.Current = Cursors.Default;
        }

        private async void btnConversion_Click(object sender, EventArgs e)
        {
            // Unlike Save and Update, conversion runs without CheckTimeDomain and without first
            // copying the controls into the field.
            Cursor.Current = Cursors.WaitCursor;
            // The source type is captured before converting because the messages below report the
            // type read after ConvertFile returns.
            string opType = EnumHelper.GetDescription(Field.CurrentFileType);

            // ConvertFile reports success as a bool. Both outcomes are shown to the user, and the
            // controls are reloaded either way.
            if (await Field.ConvertFile())
                MessageBox.Show("Successfully converted " + opType + " to " + EnumHelper.GetDescription(Field.CurrentFileType), "Conversion");
            else
                MessageBox.Show("Failed to convert " + opType + " to " + EnumHelper.GetDescription(Field.CurrentFileType), "Conversion");
            // The cursor is reset before InitValues, so the reload runs under the normal cursor.
            Cursor.Current = Cursors.Default;

            // after converting the file, update the field values
            this.InitValues();
        }

        /// <summary>
        /// Setting Handled drops the key. For example, 12.5 can be typed, but a second '.' after it
        /// is dropped, and so is any letter.
        /// </summary>
        private void numericValidation(object sender, KeyPressEventArgs e)
        {
            // Only digits, control keys and '.' are accepted, so a minus sign cannot be typed into
            // a box that uses this handler.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == '.'
                && (sender as TextBox).Text.IndexOf('.') > -1)
            {
                e.Handled = true;
            }
        }

        // -----------
        // 
        // UI methods
        // 
        // -----------

        private void InitToolTips()
        {
            // A single ToolTip instance serves every control listed below.
            ToolTip toolTip = new ToolTip();

            // The format in this tip is advice only. The text parsed on save must match
            // StringConstants.FormatDate exactly.
            toolTip.SetToolTip(tbBaseDate, "base date for day=0, format: 'dd-mmm-yyyy'");
            toolTip.SetToolTip(tbDurationStart, "time (days) at 1st input time-series");
            toolTip.SetToolTip(tbDurationEnd, "time (days) at last input time-series");
            toolTip.SetToolTip(tbMPP, "approx. time interval (minutes per period (MPP), based on available data");
            toolTip.SetToolTip(tbDimT, "# of time-series or time-steps");
            toolTip.SetToolTip(tbDimC, "# of total cells or barriers defined in the time-series");
            toolTip.SetToolTip(tbDimK, "Vertical layers of time-series data");
            toolTip.SetToolTip(tbTimeScale, "multiplicative factor, t = t*TSO");
            toolTip.SetToolTip(tbTimeShift, "additive factor, t = t+TSH");
            toolTip.SetToolTip(tbVScale, "multiplicative factor, Q = Q*VSO");
            toolTip.SetToolTip(tbVShift, "additive factor, Q = Q+VSH");
            toolTip.SetToolTip(fileSource, "data type to use for variable");
            toolTip.SetToolTip(interpolation, "time-series interpolation method");
            toolTip.SetToolTip(updateType, "field update type: continuous, wavery or linear");
            toolTip.SetToolTip(cbDistrib, "values distribution type");
            toolTip.SetToolTip(btnBrowse, "browse Time-DepCondition.dat files");
            toolTip.SetToolTip(btnOk, "update and save the Time-DepCondition.dat file");
            toolTip.SetToolTip(btnEdit, "opens the interpolation method frame");
            toolTip.SetToolTip(btnConversion, "convert to the binary format and update the file");
            toolTip.SetToolTip(btnOk2, "update the Time-DepCondition.dat file");
            toolTip.SetToolTip(btnCancel, "Close Form");
        }

        /// <summary>
        /// Only indices 1 and 2 change the file type. Index 0 leaves it unchanged.
        /// </summary>
        private void fileSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This also fires when InitValues, UpdateEfdcFieldInstance or btnInterpClick set the
            // index in code. The file type therefore follows every change of the list, not only
            // the user's.
            if (fileSource.SelectedIndex == 2)
                Field.CurrentFileType = FieldFileType.Binary;

            if (fileSource.SelectedIndex == 1)
                Field.CurrentFileType = FieldFileType.Ascii;
        }

        /// <summary>
        /// Releases the designer components before the base form disposes its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the controls, wires the event handlers and sets their starting
        /// states. The scale and shift boxes start read-only, Update and Convert start disabled,
        /// the time scale starts at 86400, and the file source list holds ASCII and Binary until
        /// the constructor binds its data source.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblDurationStart = new System.Windows.Forms.Label();
            this.tbDurationStart = new System.Windows.Forms.TextBox();
            this.tbDurationEnd = new System.Windows.Forms.TextBox();
            this.lblDurationEnd = new System.Windows.Forms.Label();
            this.tbMPP = new System.Windows.Forms.TextBox();
            this.lblMPP = new System.Windows.Forms.Label();
            this.tbDimT = new System.Windows.Forms.TextBox();
            this.lblDimT = new System.Windows.Forms.Label();
            this.tbDimC = new System.Windows.Forms.TextBox();
            this.lblCells = new System.Windows.Forms.Label();
            this.tbDimK = new System.Windows.Forms.TextBox();
            this.lblDimK = new System.Windows.Forms.Label();
            this.interpolation = new System.Windows.Forms.ComboBox();
            this.lblInterpolation = new System.Windows.Forms.Label();
            this.lblUpdateType = new System.Windows.Forms.Label();
            this.updateType = new System.Windows.Forms.ComboBox();
            this.lblFileSource = new System.Windows.Forms.Label();
            this.fileSource = new System.Windows.Forms.ComboBox();
            this.lblDistrib = new System.Windows.Forms.Label();
            this.cbDistrib = new System.Windows.Forms.ComboBox();
            this.panelMain = new System.Windows.Forms.Panel();
            this.cbEnabled = new System.Windows.Forms.CheckBox();
            this.gbDimensions = new System.Windows.Forms.GroupBox();
            this.lblDimC = new System.Windows.Forms.Label();
            this.tbUnit = new System.Windows.Forms.Label();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnConversion = new System.Windows.Forms.Button();
            this.lblUnit = new System.Windows.Forms.Label();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.tbBaseDate = new System.Windows.Forms.TextBox();
            this.tbTimeShift = new System.Windows.Forms.TextBox();
            this.tbVShift = new System.Windows.Forms.TextBox();
            this.tbVScale = new System.Windows.Forms.TextBox();
            this.tbTimeScale = new System.Windows.Forms.TextBox();
            this.lblVShift = new System.Windows.Forms.Label();
            this.lblTimeShift = new System.Windows.Forms.Label();
            this.lblBaseDate = new System.Windows.Forms.Label();
            this.lblVScale = new System.Windows.Forms.Label();
            this.lblTimeScale = new System.Windows.Forms.Label();
            this.column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOk2 = new System.Windows.Forms.Button();
            this.btnAccept = new System.Windows.Forms.Button();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.panelMain.SuspendLayout();
            this.gbDimensions.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.Location = new System.Drawing.Point(153, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 21;
            this.btnOk.Text = "Save";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(548, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblDurationStart
            // 
            this.lblDurationStart.Location = new System.Drawing.Point(4, 102);
            this.lblDurationStart.Name = "lblDurationStart";
            this.lblDurationStart.Size = new System.Drawing.Size(98, 20);
            this.lblDurationStart.TabIndex = 1;
            this.lblDurationStart.Text = "Start (days)";
            this.lblDurationStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbDurationStart
            // 
            this.tbDurationStart.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbDurationStart.Location = new System.Drawing.Point(103, 102);
            this.tbDurationStart.Name = "tbDurationStart";
            this.tbDurationStart.ReadOnly = true;
            this.tbDurationStart.Size = new System.Drawing.Size(110, 20);
            this.tbDurationStart.TabIndex = 2;
            this.tbDurationStart.Text = "0";
            // 
            // tbDurationEnd
            // 
            this.tbDurationEnd.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbDurationEnd.Location = new System.Drawing.Point(103, 132);
            this.tbDurationEnd.Name = "tbDurationEnd";
            this.tbDurationEnd.ReadOnly = true;
            this.tbDurationEnd.Size = new System.Drawing.Size(110, 20);
            this.tbDurationEnd.TabIndex = 4;
            this.tbDurationEnd.Text = "0";
            // 
            // lblDurationEnd
            // 
            this.lblDurationEnd.Location = new System.Drawing.Point(1, 132);
            this.lblDurationEnd.Name = "lblDurationEnd";
            this.lblDurationEnd.Size = new System.Drawing.Size(101, 20);
            this.lblDurationEnd.TabIndex = 3;
            this.lblDurationEnd.Text = "End (days)";
            this.lblDurationEnd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbMPP
            // 
            this.tbMPP.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbMPP.Location = new System.Drawing.Point(341, 102);
            this.tbMPP.Name = "tbMPP";
            this.tbMPP.ReadOnly = true;
            this.tbMPP.Size = new System.Drawing.Size(76, 20);
            this.tbMPP.TabIndex = 6;
            this.tbMPP.Text = "1440";
            // 
            // lblMPP
            // 
            this.lblMPP.Location = new System.Drawing.Point(219, 102);
            this.lblMPP.Name = "lblMPP";
            this.lblMPP.Size = new System.Drawing.Size(118, 20);
            this.lblMPP.TabIndex = 5;
            this.lblMPP.Text = "Minutes per Period";
            this.lblMPP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbDimT
            // 
            this.tbDimT.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbDimT.Location = new System.Drawing.Point(341, 132);
            this.tbDimT.Name = "tbDimT";
            this.tbDimT.ReadOnly = true;
            this.tbDimT.Size = new System.Drawing.Size(76, 20);
            this.tbDimT.TabIndex = 8;
            this.tbDimT.Text = "0";
            // 
            // lblDimT
            // 
            this.lblDimT.Location = new System.Drawing.Point(219, 132);
            this.lblDimT.Name = "lblDimT";
            this.lblDimT.Size = new System.Drawing.Size(118, 20);
            this.lblDimT.TabIndex = 7;
            this.lblDimT.Text = "nT (Times)";
            this.lblDimT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbDimC
            // 
            this.tbDimC.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbDimC.Location = new System.Drawing.Point(341, 162);
            this.tbDimC.Name = "tbDimC";
            this.tbDimC.ReadOnly = true;
            this.tbDimC.Size = new System.Drawing.Size(76, 20);
            this.tbDimC.TabIndex = 10;
            this.tbDimC.Text = "1";
            // 
            // lblCells
            // 
            this.lblCells.Location = new System.Drawing.Point(222, 162);
            this.lblCells.Name = "lblCells";
            this.lblCells.Size = new System.Drawing.Size(115, 20);
            this.lblCells.TabIndex = 9;
            this.lblCells.Text = "nC (Cells)";
            this.lblCells.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbDimK
            // 
            this.tbDimK.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbDimK.Location = new System.Drawing.Point(341, 192);
            this.tbDimK.Name = "tbDimK";
            this.tbDimK.ReadOnly = true;
            this.tbDimK.Size = new System.Drawing.Size(76, 20);
            this.tbDimK.TabIndex = 12;
            this.tbDimK.Text = "1";
            // 
            // lblDimK
            // 
            this.lblDimK.Location = new System.Drawing.Point(222, 192);
            this.lblDimK.Name = "lblDimK";
            this.lblDimK.Size = new System.Drawing.Size(115, 20);
            this.lblDimK.TabIndex = 11;
            this.lblDimK.Text = "nK (Layers)";
            this.lblDimK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // interpolation
            // 
            this.interpolation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.interpolation.Enabled = false;
            this.interpolation.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.interpolation.FormattingEnabled = true;
            this.interpolation.Location = new System.Drawing.Point(106, 259);
            this.interpolation.Name = "interpolation";
            this.interpolation.Size = new System.Drawing.Size(203, 22);
            this.interpolation.TabIndex = 16;
            // 
            // lblInterpolation
            // 
            this.lblInterpolation.Location = new System.Drawing.Point(8, 259);
            this.lblInterpolation.Name = "lblInterpolation";
            this.lblInterpolation.Size = new System.Drawing.Size(94, 22);
            this.lblInterpolation.TabIndex = 15;
            this.lblInterpolation.Text = "Interpolation";
            this.lblInterpolation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUpdateType
            // 
            this.lblUpdateType.Location = new System.Drawing.Point(7, 293);
            this.lblUpdateType.Name = "lblUpdateType";
            this.lblUpdateType.Size = new System.Drawing.Size(95, 22);
            this.lblUpdateType.TabIndex = 17;
            this.lblUpdateType.Text = "Update Type";
            this.lblUpdateType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // updateType
            // 
            this.updateType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.updateType.Enabled = false;
            this.updateType.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.updateType.FormattingEnabled = true;
            this.updateType.Location = new System.Drawing.Point(106, 293);
            this.updateType.Name = "updateType";
            this.updateType.Size = new System.Drawing.Size(203, 22);
            this.updateType.TabIndex = 18;
            // 
            // lblFileSource
            // 
            this.lblFileSource.Location = new System.Drawing.Point(3, 52);
            this.lblFileSource.Name = "lblFileSource";
            this.lblFileSource.Size = new System.Drawing.Size(99, 22);
            this.lblFileSource.TabIndex = 13;
            this.lblFileSource.Text = "File Source";
            this.lblFileSource.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fileSource
            // 
            this.fileSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fileSource.Enabled = false;
            this.fileSource.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.fileSource.FormattingEnabled = true;
            this.fileSource.Items.AddRange(new object[] {
            "ASCII",
            "Binary"});
            this.fileSource.Location = new System.Drawing.Point(103, 52);
            this.fileSource.Name = "fileSource";
            this.fileSource.Size = new System.Drawing.Size(203, 22);
            this.fileSource.TabIndex = 14;
            this.fileSource.SelectedIndexChanged += new System.EventHandler(this.fileSource_SelectedIndexChanged);
            // 
            // lblDistrib
            // 
            this.lblDistrib.Location = new System.Drawing.Point(3, 326);
            this.lblDistrib.Name = "lblDistrib";
            this.lblDistrib.Size = new System.Drawing.Size(99, 22);
            this.lblDistrib.TabIndex = 19;
            this.lblDistrib.Text = "Distribution";
            this.lblDistrib.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbDistrib
            // 
            this.cbDistrib.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDistrib.Enabled = false;
            this.cbDistrib.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.cbDistrib.FormattingEnabled = true;
            this.cbDistrib.Items.AddRange(new object[] {
            "Uniform",
            "Weighted"});
            this.cbDistrib.Location = new System.Drawing.Point(106, 326);
            this.cbDistrib.Name = "cbDistrib";
            this.cbDistrib.Size = new System.Drawing.Size(203, 22);
            this.cbDistrib.TabIndex = 20;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.cbEnabled);
            this.panelMain.Controls.Add(this.gbDimensions);
            this.panelMain.Controls.Add(this.tbUnit);
            this.panelMain.Controls.Add(this.btnEdit);
            this.panelMain.Controls.Add(this.btnConversion);
            this.panelMain.Controls.Add(this.lblUnit);
            this.panelMain.Controls.Add(this.tbDurationStart);
            this.panelMain.Controls.Add(this.btnBrowse);
            this.panelMain.Controls.Add(this.fileSource);
            this.panelMain.Controls.Add(this.lblFileSource);
            this.panelMain.Controls.Add(this.tbBaseDate);
            this.panelMain.Controls.Add(this.tbDurationEnd);
            this.panelMain.Controls.Add(this.cbDistrib);
            this.panelMain.Controls.Add(this.tbTimeShift);
            this.panelMain.Controls.Add(this.tbVShift);
            this.panelMain.Controls.Add(this.tbVScale);
            this.panelMain.Controls.Add(this.tbTimeScale);
            this.panelMain.Controls.Add(this.tbMPP);
            this.panelMain.Controls.Add(this.lblDistrib);
            this.panelMain.Controls.Add(this.tbDimT);
            this.panelMain.Controls.Add(this.updateType);
            this.panelMain.Controls.Add(this.tbDimC);
            this.panelMain.Controls.Add(this.lblUpdateType);
            this.panelMain.Controls.Add(this.tbDimK);
            this.panelMain.Controls.Add(this.interpolation);
            this.panelMain.Controls.Add(this.lblDurationStart);
            this.panelMain.Controls.Add(this.lblInterpolation);
            this.panelMain.Controls.Add(this.lblVShift);
            this.panelMain.Controls.Add(this.lblTimeShift);
            this.panelMain.Controls.Add(this.lblBaseDate);
            this.panelMain.Controls.Add(this.lblVScale);
            this.panelMain.Controls.Add(this.lblDurationEnd);
            this.panelMain.Controls.Add(this.lblTimeScale);
            this.panelMain.Controls.Add(this.lblDimK);
            this.panelMain.Controls.Add(this.lblMPP);
            this.panelMain.Controls.Add(this.lblCells);
            this.panelMain.Controls.Add(this.lblDimT);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Margin = new System.Windows.Forms.Padding(2);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(646, 367);
            this.panelMain.TabIndex = 0;
            // 
            // cbEnabled
            // 
            this.cbEnabled.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.cbEnabled.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cbEnabled.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.cbEnabled.Location = new System.Drawing.Point(31, 24);
            this.cbEnabled.Name = "cbEnabled";
            this.cbEnabled.Size = new System.Drawing.Size(85, 20);
            this.cbEnabled.TabIndex = 26;
            this.cbEnabled.Text = "Enabled";
            this.cbEnabled.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbEnabled.UseVisualStyleBackColor = true;
            // 
            // gbDimensions
            // 
            this.gbDimensions.Controls.Add(this.lblDimC);
            this.gbDimensions.Location = new System.Drawing.Point(349, 259);
            this.gbDimensions.Margin = new System.Windows.Forms.Padding(2);
            this.gbDimensions.Name = "gbDimensions";
            this.gbDimensions.Padding = new System.Windows.Forms.Padding(2);
            this.gbDimensions.Size = new System.Drawing.Size(286, 106);
            this.gbDimensions.TabIndex = 25;
            this.gbDimensions.TabStop = false;
            this.gbDimensions.Text = "Dimensions - Default";
            // 
            // lblDimC
            // 
            this.lblDimC.AutoSize = true;
            this.lblDimC.Location = new System.Drawing.Point(12, 20);
            this.lblDimC.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDimC.Name = "lblDimC";
            this.lblDimC.Size = new System.Drawing.Size(59, 13);
            this.lblDimC.TabIndex = 0;
            this.lblDimC.Text = "Dimensions - Default";
            // 
            // tbUnit
            // 
            this.tbUnit.AutoSize = true;
            this.tbUnit.Location = new System.Drawing.Point(556, 225);
            this.tbUnit.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.tbUnit.Name = "tbUnit";
            this.tbUnit.Size = new System.Drawing.Size(53, 13);
            this.tbUnit.TabIndex = 24;
            this.tbUnit.Text = "";
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(319, 52);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(91, 23);
            this.btnEdit.TabIndex = 23;
            this.btnEdit.Text = "Interpolate...";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnInterpClick);
            // 
            // btnConversion
            // 
            this.btnConversion.Enabled = false;
            this.btnConversion.Location = new System.Drawing.Point(514, 52);
            this.btnConversion.Name = "btnConversion";
            this.btnConversion.Size = new System.Drawing.Size(91, 23);
            this.btnConversion.TabIndex = 23;
            this.btnConversion.Text = "Convert";
            this.btnConversion.UseVisualStyleBackColor = true;
            this.btnConversion.Click += new System.EventHandler(this.btnConversion_Click);
            // 
            // lblUnit
            // 
            this.lblUnit.Location = new System.Drawing.Point(462, 225);
            this.lblUnit.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(95, 13);
            this.lblUnit.TabIndex = 24;
            this.lblUnit.Text = "Units:";
            this.lblUnit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(416, 52);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(91, 23);
            this.btnBrowse.TabIndex = 5;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowseFiles);
            // 
            // tbBaseDate
            // 
            this.tbBaseDate.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbBaseDate.Location = new System.Drawing.Point(103, 162);
            this.tbBaseDate.Name = "tbBaseDate";
            this.tbBaseDate.ReadOnly = true;
            this.tbBaseDate.Size = new System.Drawing.Size(110, 20);
            this.tbBaseDate.TabIndex = 4;
            // 
            // tbTimeShift
            // 
            this.tbTimeShift.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbTimeShift.Location = new System.Drawing.Point(559, 132);
            this.tbTimeShift.Name = "tbTimeShift";
            this.tbTimeShift.ReadOnly = true;
            this.tbTimeShift.Size = new System.Drawing.Size(76, 20);
            this.tbTimeShift.TabIndex = 6;
            this.tbTimeShift.Text = "0";
            // 
            // tbVShift
            // 
            this.tbVShift.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbVShift.Location = new System.Drawing.Point(559, 192);
            this.tbVShift.Name = "tbVShift";
            this.tbVShift.ReadOnly = true;
            this.tbVShift.Size = new System.Drawing.Size(76, 20);
            this.tbVShift.TabIndex = 6;
            this.tbVShift.Text = "0";
            // 
            // tbVScale
            // 
            this.tbVScale.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbVScale.Location = new System.Drawing.Point(559, 162);
            this.tbVScale.Name = "tbVScale";
            this.tbVScale.ReadOnly = true;
            this.tbVScale.Size = new System.Drawing.Size(76, 20);
            this.tbVScale.TabIndex = 6;
            this.tbVScale.Text = "1";
            this.tbVScale.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbVScale_KeyDown);
            // 
            // tbTimeScale
            // 
            this.tbTimeScale.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.tbTimeScale.Location = new System.Drawing.Point(559, 102);
            this.tbTimeScale.Name = "tbTimeScale";
            this.tbTimeScale.ReadOnly = true;
            this.tbTimeScale.Size = new System.Drawing.Size(76, 20);
            this.tbTimeScale.TabIndex = 6;
            this.tbTimeScale.Text = "86400";
            // 
            // lblVShift
            // 
            this.lblVShift.Location = new System.Drawing.Point(423, 192);
            this.lblVShift.Name = "lblVShift";
            this.lblVShift.Size = new System.Drawing.Size(134, 20);
            this.lblVShift.TabIndex = 5;
            this.lblVShift.Text = "Value Shift (VSH)";
            this.lblVShift.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTimeShift
            // 
            this.lblTimeShift.Location = new System.Drawing.Point(423, 132);
            this.lblTimeShift.Name = "lblTimeShift";
            this.lblTimeShift.Size = new System.Drawing.Size(134, 20);
            this.lblTimeShift.TabIndex = 5;
            this.lblTimeShift.Text = "Time Shift (TSH)";
            this.lblTimeShift.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblBaseDate
            // 
            this.lblBaseDate.Location = new System.Drawing.Point(6, 162);
            this.lblBaseDate.Name = "lblBaseDate";
            this.lblBaseDate.Size = new System.Drawing.Size(96, 20);
            this.lblBaseDate.TabIndex = 3;
            this.lblBaseDate.Text = "Base Date";
            this.lblBaseDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblVScale
            // 
            this.lblVScale.Location = new System.Drawing.Point(423, 162);
            this.lblVScale.Name = "lblVScale";
            this.lblVScale.Size = new System.Drawing.Size(134, 20);
            this.lblVScale.TabIndex = 5;
            this.lblVScale.Text = "Value Scale (VSO)";
            this.lblVScale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTimeScale
            // 
            this.lblTimeScale.Location = new System.Drawing.Point(423, 102);
            this.lblTimeScale.Name = "lblTimeScale";
            this.lblTimeScale.Size = new System.Drawing.Size(134, 20);
            this.lblTimeScale.TabIndex = 5;
            this.lblTimeScale.Text = "Time Scale (TSO)";
            this.lblTimeScale.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // column1
            // 
            this.column1.HeaderText = "Column1";
            this.column1.Name = "column1";
            // 
            // column2
            // 
            this.column2.HeaderText = "Column2";
            this.column2.Name = "column2";
            // 
            // column3
            // 
            this.column3.HeaderText = "Column3";
            this.column3.Name = "column3";
            // 
            // column4
            // 
            this.column4.HeaderText = "Column4";
            this.column4.Name = "column4";
            // 
            // column5
            // 
            this.column5.HeaderText = "Column5";
            this.column5.Name = "column5";
            this.column5.Width = 300;
            // 
            // column6
            // 
            this.column6.HeaderText = "Column6";
            this.column6.Name = "column6";
            this.column6.Width = 300;
            // 
            // btnOk2
            // 
            this.btnOk2.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnOk2.Enabled = false;
            this.btnOk2.Location = new System.Drawing.Point(40, 3);
            this.btnOk2.Name = "btnOk2";
            this.btnOk2.Size = new System.Drawing.Size(107, 23);
            this.btnOk2.TabIndex = 23;
            this.btnOk2.Text = "Update";
            this.btnOk2.UseVisualStyleBackColor = true;
            this.btnOk2.Click += new System.EventHandler(this.btnOK2_Click);
            // 
            // btnAccept
            // 
            this.btnAccept.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAccept.Location = new System.Drawing.Point(467, 3);
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Size = new System.Drawing.Size(75, 23);
            this.btnAccept.TabIndex = 24;
            this.btnAccept.Text = "OK";
            this.btnAccept.UseVisualStyleBackColor = true;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.btnCancel);
            this.panelButtons.Controls.Add(this.btnAccept);
            this.panelButtons.Controls.Add(this.btnOk);
            this.panelButtons.Controls.Add(this.btnOk2);
            this.panelButtons.Location = new System.Drawing.Point(0, 372);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(634, 37);
            this.panelButtons.TabIndex = 26;
            // 
            // frmDataField
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(646, 406);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDataField";
            this.Tag = "Data Setup";
            this.Text = "Data Setup";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmDataField_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmDataField_HelpRequested);
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            this.gbDimensions.ResumeLayout(false);
            this.gbDimensions.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
