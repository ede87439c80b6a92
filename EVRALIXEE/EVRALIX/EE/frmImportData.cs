/*
 * Reads a delimited text file of time and value rows, previews it, and writes the parsed rows into
 * a hydro series (m_current) or a concentration series (m_c_current), both of which are public
 * fields of the form. Browse loads the file's non-empty lines into m_ascii and fills the preview.
 * The time-format, delimiter, first-row and column controls then drive ConvertToNumber and
 * splitLbAfile, which the import loops call for each line. OK runs ImportData, which validates the
 * input and checks the shared dateTimeFormat flag left by the last parse. It then dispatches by
 * series type and action to a time-series import, a concentration import or an interpolating
 * merge. The multi-column dialog switches m_importMode and supplies the column map in m_dict, and
 * Show Data runs the same import silently and plots the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// Modal import dialog. A caller builds it with the target series, shows it, and reads
    /// m_current or m_c_current back once DialogResult is OK.
    /// </summary>
    public class frmImportData : Form
    {
        /// <summary>
        /// SingleColumn is the enum's first member, so it is the default value of m_importMode, and
        /// every import stays single-column until the multi-column dialog returns OK.
        /// </summary>
        enum ImportMode
        {
            SingleColumn,
            MultiColumn
        }
        #region Members

        /// <summary>
        /// the EFDC model.
        /// </summary>
        protected EFDC.Model m_model;
        /// <summary>
        /// the series type.
        /// </summary>
        protected EFDC.DataSeriesType m_type;
        /// <summary>
        /// the data associated with the series.
        /// </summary>
        protected object m_data;
        /// <summary>
        /// all of the lines contained in the file.
        /// </summary>
        protected string[] m_ascii = null;
        /// <summary>
        /// the line to use for the delimiter sample.
        /// </summary>
        protected string m_sample = string.Empty;
        /// <summary>
        /// Current Time Series  
        /// </summary>
        public EFDC.EFDC_DataSeries m_current;
        /// <summary>
        /// Current TimeSeries Concentration
        /// </summary>
        public EFDC.ConcentrationDataSeries m_c_current;
        /// <summary>
        /// The amount of data to import;
        /// </summary>
        protected int m_rowcnt;
        /// <summary>
        /// the delimiter
        /// </summary>
        protected char m_delimiter = ' ';
        /// <summary>
        /// the column mapping chosen in the multi column dialog.
        /// </summary>
        protected Dictionary<int, int> m_dict = new Dictionary<int, int>();
        /// <summary>
        /// Index into the first dimension of a concentration series' Values array, read by the
        /// concentration import and the merge. Nothing in this form assigns it, so it is 0 unless
        /// it is set from outside.
        /// </summary>
        public int classId;
        /// <summary>
        /// First-dimension size handed to Resize3D by the concentration imports. Nothing in this
        /// form assigns it, so it must be set from outside before a concentration import runs.
        /// </summary>
        public int classCount;
        /// <summary>
        /// Picks between Import and Merge in ImportData. LoadingForm also uses it to show btnList,
        /// the multi-column button, only for Import.
        /// </summary>
        public EFDC.DataSeriesAction m_action;
        /// <summary>
        /// Set to MultiColumn only in This_Load after the multi-column dialog returns OK. No code
        /// here sets it back.
        /// </summary>
        private ImportMode m_importMode;
        /// <summary>
        /// Line count of the loaded file, written by UpdateRowInfo and used as the progress bar
        /// maximum by the import loops.
        /// </summary>
        private int rowMax;
        /// <summary>
        /// Holds the correct or the incorrect date-format marker. Every ConvertToNumber call passes
        /// this field as its out argument, so the last line parsed anywhere decides what ImportData
        /// sees.
        /// </summary>
        private string dateTimeFormat = EFDC.Constants.ImportSeriesCorrectDateFormat;

        /// <summary>
        /// Owns the ErrorProvider and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private GroupBox grpFile;
        private Button btnBrowse;
        private TextBox txtFileName;
        private GroupBox grpTimeFormat;
        private RadioButton rdoDateTime;
        private RadioButton rdoHourMinuteSecond;
        private GroupBox grpDelimiters;
        private GroupBox grpOptions;
        private Label lblFirstRow;
        private GroupBox grpSample;
        private Button btnCancel;
        private Button btnShowData;
        private Button btnOK;
        private Label lblColumn;
        private TextBox txtBaseDate;
        private Label lblBaseDate;
        private TextBox txtScaleFactor;
        private Label lblScaleFactor;
        private ErrorProvider errorProvider;
        /// <summary>
        /// One-based file column read in single-column mode and in the merge, so a value of 2 reads
        /// strs[1]. Its minimum is 1 and its start value is 2, and UpdateRowInfoShowValue caps its
        /// maximum at the sample line's field count.
        /// </summary>
        private NumericUpDown ucRowCol;
        private Button btnList;
        private CheckBox chkZero;
        private TextBox txtCustomDateFormat;
        private Label lblCustomDateFormat;
        private Label lblDateFormat;
        private ComboBox cboDateFormat;
        private GroupBox grpFileContents;
        private ListBox lbAFile;
        private DataGridView dgvInfo;
        /// <summary>
        /// First data row. Its value is also the m_ascii index of the line that
        /// UpdateRowInfoShowValue shows as the sample.
        /// </summary>
        private NumericUpDown nudRow;
        private CheckBox ckbList;
        /// <summary>
        /// rowInc, cellInc and ckbList feed UpdateDelimiter, which writes the split pattern into
        /// txtDelimiters.
        /// </summary>
        private CheckBox rowInc;
        private CheckBox cellInc;
        /// <summary>
        /// Its text is the regular expression used to split every line. It is disabled, so only
        /// UpdateDelimiter changes it.
        /// </summary>
        private TextBox txtDelimiters;
        private Label lblDelimiters;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel lblStatus;
        /// <summary>
        /// Progress bar stepped once per file line by the import loops, with rowMax as its maximum.
        /// </summary>
        private ToolStripProgressBar prbProgress;
        private ToolStripStatusLabel lblPercent;
        private ToolStripStatusLabel lblStatusInfo;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">the model.</param>
        /// <param name="type">the series type.</param>
        /// <param name="data">the data to load.</param>
        /// <param name="action">the action to take.</param>
        public frmImportData(EFDC.Model model, EFDC.DataSeriesType type, object data, EFDC.DataSeriesAction action)
            : base()
        {
            // InitializeComponent must run first, because every later line touches controls it
            // creates.
            InitializeComponent();
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            this.m_model = model;
            this.m_type = type;
            this.m_data = data;
            m_action = action;
            // The designer already checks all three boxes, so these assignments raise no
            // CheckedChanged event.
            rowInc.Checked = true;
            cellInc.Checked = true;
            ckbList.Checked = true;
            // Joins the model's base date and time into one string, for example the date followed
            // by a space and the time, so that ParseTime sees both.
            string text = m_model.Timing.BASEDATE;
            if(!String.IsNullOrWhiteSpace(m_model.Timing.BASETIME))
            {
                text += " " + m_model.Timing.BASETIME;
            }
            // If parsing fails, baseDate falls back to January 1 of the current year.
            DateTime baseDate = Utilities.ParseTime(text, new DateTime(DateTime.Now.Year, 1, 1));
            // Only the date part is shown. ConvertDateTimeToDouble re-parses this text, so the
            // base time of day is dropped from every conversion.
            txtBaseDate.Text = baseDate.ToShortDateString();
            // The dictionary's Key is the format pattern and its Value the display text.
            // SetDateTimeFormat casts SelectedItem back to a KeyValuePair to read the Key.
            cboDateFormat.DataSource = new BindingSource(GetDateFormats(), null);
            cboDateFormat.ValueMember = "Key";
            cboDateFormat.DisplayMember = "Value";
            // Fills txtDelimiters before any file is read, so the first preview already has a
            // split pattern.
            UpdateDelimiter();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">the model.</param>
        /// <param name="type">the series type.</param>
        /// <param name="data">the data to load.</param>
        /// <param name="current">the series to import into.</param>
        /// <param name="action">the action to take.</param>
        public frmImportData(EFDC.Model model, EFDC.DataSeriesType type, object data, EFDC.EFDC_DataSeries current, EFDC.DataSeriesAction action)
            : this(model, type, data, action)
        {
            // Hydro target series. The single-column and multi-column time-series imports clone it
            // and replace it, and the merge writes into it in place.
            m_current = current;
        }

        public frmImportData(EFDC.Model model, EFDC.DataSeriesType type, object data, EFDC.ConcentrationDataSeries current, EFDC.DataSeriesAction action)
            : this(model, type, data, action)
        {
            // Concentration target. When it is non-null the merge and Show Data use it instead of
            // m_current.
            m_c_current = current;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Show the first lines of the file and the sample row.
        /// </summary>
        private void UpdateRowInfo()
        {
            // Nothing is shown before a file has been read through Browse.
            if (m_ascii == null || m_ascii.Length == 0)
                return;

            // get the line number
            int lno = (int)nudRow.Value;
            int rowcnt = m_ascii.Length;
            rowMax = rowcnt;
            if (rowcnt > 40)
            {
                rowcnt = 40;
            }
            lbAFile.Items.Clear();
            for (int i = 0; i < rowcnt; i++)
            {
                lbAFile.Items.Add(m_ascii[i]);
            }
            int index = -1;
            do index++; while (
                m_ascii[index].StartsWith("@") ||
                m_ascii[index].StartsWith("!") ||
                m_ascii[index].StartsWith("#") ||
                m_ascii[index].Trim() == "");
            // When the value changes, this raises ValueChanged, and OnSample refreshes the grid
            // and ucRowCol.Maximum before the code below rebuilds the grid.
            nudRow.Value = ++index;
            // get the sample line
            m_sample = m_ascii[index];
            if (!string.IsNullOrEmpty(m_sample))
            {
                string str = string.Empty;
                // split the line by the delimiters
                string[] values = Regex.Split(m_sample, txtDelimiters.Text)
                    .Where(x => !string.IsNullOrEmpty(x))
                    .ToArray();
                if (values.Length > 0)
                {
                    // Parses the sample only to set the format flag. The numeric result is
                    // discarded.
                    // A sample whose time cannot be parsed leaves the format flag as correct.
                    try
                    {
                        ConvertToNumber(m_sample, out dateTimeFormat);
                    }
                    catch
                    { }
                    // When the sample's time does not match the custom format, the first cell
                    // shows the incorrect-format marker in place of the raw time text.
                    if (dateTimeFormat == EFDC.Constants.ImportSeriesIncorrectDateFormat)
                    {
                        values[0] = EFDC.Constants.ImportSeriesIncorrectDateFormat;
                    }
                    // One grid row with one column per field, headed #1, #2 and so on, so the user
                    // can match header numbers to ucRowCol and to the multi-column map.
                    dgvInfo.RowCount = 1;
                    dgvInfo.ColumnCount = values.Length;
                    for (int i = 0; i < values.Length; i++)
                    {
                        dgvInfo.Columns[i].HeaderCell.Value = String.Format("#{0}", (i + 1));
                        dgvInfo.Rows[0].Cells[i].Value = values[i];
                    }
                }
                else
                {
                    dgvInfo.RowCount = 0;
                }
            }
        }

        /// <summary>
        /// Re-reads the line at nudRow's value and shows its fields. Unlike UpdateRowInfo it
        /// neither skips comment lines nor touches the format flag, and it also caps
        /// ucRowCol.Maximum.
        /// </summary>
        private void UpdateRowInfoShowValue()
        {
            // Returns at once while no file is loaded, including the delimiter events raised
            // during construction.
            if (m_ascii == null || m_ascii.Length == 0)
                return;

            // get the line number
            int lno = (int)nudRow.Value;
            int rowcnt = m_ascii.Length;
            // nudRow's value is used directly as a zero-based m_ascii index.
            int index = (int)nudRow.Value;
            // get the sample line
            m_sample = m_ascii[index];
            if (!string.IsNullOrEmpty(m_sample))
            {
                string str = string.Empty;
                // split the line by the delimiters
                string[] values;
                // An invalid pattern in txtDelimiters makes Regex.Split throw. The catch turns
                // that into a null result, which clears the grid.
                try
                {
                    values = Regex.Split(m_sample, txtDelimiters.Text)
                    .Where(x => !string.IsNullOrEmpty(x))
                    .ToArray();
                }
                catch
                {
                    values = null;
                }
                if (values != null)
                {
                    dgvInfo.RowCount = 1;
                    dgvInfo.ColumnCount = values.Length;
                    // If ucRowCol.Value is above the new maximum, NumericUpDown lowers it to the
                    // maximum, so the chosen column always exists in the sample line.
                    ucRowCol.Maximum = values.Length;
                    for (int i = 0; i < values.Length; i++)
                    {
                        dgvInfo.Columns[i].HeaderCell.Value = String.Format("#{0}", (i + 1));
                        dgvInfo.Rows[0].Cells[i].Value = values[i];
                    }
                }
                else
                {
                    dgvInfo.RowCount = 0;
                }
            }
        }
        /// <summary>
        /// Open a file to read the data from.
        /// </summary>
        private void OnOpen(object sender, EventArgs e)
        {
            // The outer catch reports failures of the dialog itself; file read failures are
            // handled by the inner catch.
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Title = "Select the text file containing the data";
                dlg.Filter = "Text Files (*.txt;*.prn;*.dat;*.csv)|*.txt;*.prn;*.dat;*.csv|All Files (*.*)|*.*";
                // Starts in the remembered working folder, which is updated below only after a
                // successful read.
                dlg.InitialDirectory = FolderSettings.GetWorkingFolder("");
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    txtFileName.Text = dlg.FileName;
                    try
                    {
                        // FileShare.ReadWrite allows the file to be opened while another process
                        // still has it open for writing.
                        using (StreamReader reader = new StreamReader(new FileStream(dlg.FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                        {
                            string data = reader.ReadToEnd();
                            // Splitting on '\n' alone leaves a trailing '\r' on each line of a
                            // CRLF file. That carriage return then stays in the last field of the
                            // line.
                            m_ascii = data.Split('\n');
                            // Only zero-length entries are removed, such as the entry after a
                            // final newline. A line holding only '\r' stays in the array and
                            // UpdateRowInfo skips it as blank.
                            m_ascii = m_ascii.Where(x => !string.IsNullOrEmpty(x)).ToArray();
                            // Builds the preview and sets nudRow and rowMax. If it throws, the
                            // working folder is not updated and the read error is shown.
                            UpdateRowInfo();
                            FolderSettings.SetWorkingFolder(Path.GetDirectoryName(dlg.FileName));
                        }
                    }
                    catch (Exception except)
                    {
                        CommonLib.ShowReadWriteFileError(dlg.FileName, except, true);
                    }
                }
                dlg.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "File Selection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Validate the input, OK button is pressed.
        /// </summary>
        /// <returns>true if all of the information is present and valid, false otherwise.</returns>
        private bool OnOK()
        {
            // check the file
            if (txtFileName.Text.Trim().Equals(""))
            {
                MessageBox.Show("The data file name is required.", "Input Error");
                errorProvider.SetError(txtFileName, "Name is required.");
                txtFileName.Focus();
                return false;
            }
            // Checks the path text, which the user can edit after browsing.
            if (!File.Exists(txtFileName.Text))
            {
                MessageBox.Show("The data file does not exist.", "Input Error");
                errorProvider.SetError(txtFileName, "The file does not exist.");
                txtFileName.Focus();
                return false;
            }
            // m_ascii is filled only by Browse, so a typed path that was never browsed fails here.
            if (m_ascii == null)
            {
                MessageBox.Show("The data file has not been read. Use Browse to select it.", "Input Error");
                errorProvider.SetError(txtFileName, "Select the file with Browse.");
                txtFileName.Focus();
                return false;
            }
            // check the scale factor
            try
            {
                // Only a throw counts as failure. The parsed value is discarded, and the import
                // loops parse the text again with Single.TryParse.
                Utilities.ParseFlt(txtScaleFactor.Text, 0.0f, "");
            }
            catch
            {
                MessageBox.Show("The scale factor must be numeric.", "Input Error");
                errorProvider.SetError(txtScaleFactor, "Enter a number.");
                txtScaleFactor.Focus();
                return false;
            }
            // Passing validation does not check the date-format flag; ImportData does that next.
            return true;
        }
        /// <summary>
        /// Linear interpolation of y at x between (x1, y1) and (x2, y2). For x = 1.5 between (1,
        /// 10) and (2, 20) the slope is 0.5 and the result is 15. When x1 and x2 are within
        /// EPSILON6 the method returns y1, which avoids dividing by a near-zero span.
        /// </summary>
        double Interpolate(double x, double x1, double y1, double x2, double y2)
        {
            if (Math.Abs(x2 - x1) > EFDC.Constants.EPSILON6)
            {
                double Slope = (x - x1) / (x2 - x1);
                return y1 + (y2 - y1) * Slope;
            }
            else
            {
                return y1;
            }
        }
        /// <summary>
        /// Turns an OLE Automation date into days after the base date in txtBaseDate. With base
        /// 1/1/2020 (OA 43831), the time 1/3/2020 12:00 (OA 43833.5) gives 2.5. DateTime.Now is
        /// passed as the fallback when the text does not parse.
        /// </summary>
        double ConvertDateTimeToDouble(double value)
        {
            DateTime applyTime = Utilities.ParseTime(txtBaseDate.Text, DateTime.Now, "");
            // With chkZero checked, the base date is subtracted and then added back, so the result
            // is the OA value itself; in the example above that is 43833.5.
            if (chkZero.Checked)
            {
                return value - applyTime.ToOADate() + Utilities.ParseTime(txtBaseDate.Text, DateTime.Now, "").ToOADate();
            }
            return value - applyTime.ToOADate();

        }
        /// <summary>
        /// Turns one data line into a time value, in days relative to the base date when the line
        /// holds a date. The out parameter shares its name with the field, and every caller passes
        /// the field, so each call overwrites the form-wide format flag that ImportData checks
        /// later. Any exception passes to the caller. A custom format that does not match gives
        /// double.MinValue and sets the incorrect-format marker.
        /// </summary>
        private double ConvertToNumber(string sValue, out string dateTimeFormat)
        {
            // Reset at the start of every call, so a later good line clears an incorrect marker
            // left by an earlier line.
            dateTimeFormat = EFDC.Constants.ImportSeriesCorrectDateFormat;
            try
            {
                DateTime time;
                // Date-time mode: a first field that is already a number is returned unchanged, so
                // "0.25 3.1" gives 0.25. Otherwise the first field is parsed as a date and
                // converted to days after the base date. If neither works, control falls through
                // to parsing the whole line.
                if (rdoDateTime.Checked)
                {
                    double result = 0;
                    //first check if the value is still number
                    if (Double.TryParse(splitLbAfile(sValue)[0], out result))
                    {
                        return result;
                    }
                    //Then check if the value is the DateOnly
                    if (DateTime.TryParse(splitLbAfile(sValue)[0], out time))
                    {
                        return ConvertDateTimeToDouble(time.ToOADate());
                    }
                }
                else if (rdoHourMinuteSecond.Checked)
                {
                    // The custom-format text is set by SetDateTimeFormat to "General", "h:mm:ss"
                    // or the Key of the chosen combo entry, or cleared by DateTime_Changed.
                    switch (txtCustomDateFormat.Text)
                    {
                        case "General":
                            //Return the Number format value
                            return Utilities.ParseDbl(splitLbAfile(sValue)[0]);
                        // Only the first field is parsed as a time and then measured from the base
                        // date.
                        case "h:mm:ss":
                            //Return the Time format value
                            time = Utilities.ParseTime(splitLbAfile(sValue)[0], DateTime.Now, "");
                            return ConvertDateTimeToDouble(time.ToOADate());
                        // An empty custom format falls through to parsing the whole line as a
                        // number.
                        case "":
                            break;
                        // The line's first N characters are matched exactly, with N the length of
                        // the format string and the en-US culture. Format "MM-dd-yyyy" (10
                        // characters) on "03-15-2020 4.2" reads "03-15-2020". A line shorter than
                        // the format makes Substring throw, and that exception reaches the caller.
                        default:
                            // Custom subtring followed by the Date formats
                            if (DateTime.TryParseExact(sValue.Substring(0, txtCustomDateFormat.Text.ToString().Length), txtCustomDateFormat.Text.ToString(), new System.Globalization.CultureInfo("en-US"), System.Globalization.DateTimeStyles.None, out time))
                            {
                                return ConvertDateTimeToDouble(time.ToOADate());
                            }
                            else
                            {
                                dateTimeFormat = EFDC.Constants.ImportSeriesIncorrectDateFormat;
                                return double.MinValue;
                            }
                    }
                }
                // Parses the whole line. For a line with more than one field this depends on how
                // ParseDbl treats the extra text, and any exception reaches the import loop's
                // catch, which drops the line.
                return Utilities.ParseDbl(sValue);
            }
            catch (Exception e)
            {
                throw;
            }
        }
        /// <summary>
        /// Splits one line with the pattern in txtDelimiters, ignoring case, and drops empty
        /// fields, so index 0 is the time field and index k - 1 is one-based column k.
        /// </summary>
        string[] splitLbAfile(string value)
        {
            return Regex.Split(value, txtDelimiters.Text, RegexOptions.IgnoreCase)
                    .Where(x => !string.IsNullOrEmpty(x))
                    .ToArray();
        }
        /// <summary>
        /// Import action for hydro series. It reads lines from nudRow's value to the end, converts
        /// each to a time and value row, and replaces m_current with a filled clone. lyr reports
        /// the layer chosen in the layer dialog: 0 for every column, -1 for the spread handled
        /// below, or a one-based layer.
        /// </summary>
        private void ImportTimeSeriesData(out int lyr, bool msg = true)
        {
            // index runs up to m_ascii.Length, which equals rowMax once UpdateRowInfo has run, so
            // the bar ends at its maximum.
            prbProgress.Minimum = 0;
            prbProgress.Maximum = rowMax;
            lblPercent.Text = string.Empty;
            lyr = 0;
            try
            {
                if (m_importMode == ImportMode.SingleColumn)
                {
                    List<double> times = new List<double>();
                    List<float[]> values = new List<float[]>();
                    frmEnterVal dlg_val = new frmEnterVal();
                    // Without a target series nothing is imported and lyr stays 0. The catch's
                    // message box is not reached and the success message is skipped.
                    if (m_current == null)
                    {
                        MessageBox.Show("Import a series to one that does not exist.");
                        return;
                    }
                    dlg_val.type = m_current.Type;
                    dlg_val.lyr = m_current.ColCnt;
                    Utilities.SetControlCenter(this, dlg_val);
                    // These series types skip the layer dialog and use lyr 0, which fills every
                    // column with the same value.
                    if (m_current.Type == EFDC.DataSeriesType.HydDepth
                        || m_current.Type == EFDC.DataSeriesType.Level
                        || m_current.Type == EFDC.DataSeriesType.Wind
                        || m_current.Type == EFDC.DataSeriesType.Atmospheric
                        || m_current.Type == EFDC.DataSeriesType.HydAtmPressure
                        || m_current.Type == EFDC.DataSeriesType.HydShade)
                    {
                        lyr = 0;
                    }
                    else
                    {
                        // The dialog is given the column count and returns the layer choice.
                        // Cancel returns before any change to m_current.
                        if (dlg_val.ShowDialog(this) == DialogResult.OK)
                        {
                            lyr = dlg_val.lyr;
                            dlg_val.Dispose();
                        }
                        else
                        {
                            dlg_val.Dispose();
                            return;
                        }
                    }
                    string record = "";
                    // the dates are in the first column
                    int lno = Utilities.ParseInt(nudRow.Text, 0, "");
                    // clone the existing series
                    EFDC.EFDC_DataSeries series = Utilities.DeepClone(m_current);
                    int rowcnt = 0;
                    int value1 = 0;
                    float fFactor = 1.0f;
                    // Single.TryParse writes 0 to fFactor when the text does not parse, replacing
                    // the 1.0 start value.
                    Single.TryParse(txtScaleFactor.Text, out fFactor);
                    Cursor = Cursors.WaitCursor;
                    int index = lno;
                    if (index == 0)
                        record = m_ascii[index];
                    else
                        record = m_ascii[index - 1];
                    int perc;
                    float number;
                    // Name rules, in order. With a space after the first character, the text after
                    // the first space becomes the name, so "12 Inflow A" gives "Inflow A".
                    // Otherwise, if the first field is an integer, the second field is the name.
                    // Otherwise, if the last field is not a number, the rest of the line is used.
                    string[] valueSub = Regex.Split(record.Trim(), "\\s+");
                    if (valueSub.Length > 1)
                    {
                        var index_1 = record.IndexOf(" ");
                        if (index_1 > 0)
                        {
                            series.Name = record.Substring(index_1 + 1, record.Length - index_1 - 1).Trim();
                        }
                        else if (Int32.TryParse(valueSub[0], out value1))
                        {
                            series.Name = valueSub[1].Trim();
                        }
                        else if (!Single.TryParse(valueSub[valueSub.Length - 1], out number))
                        {
                            series.Name = record.Substring(valueSub.Length + 1).Trim();
                        }
                    }
                    // Every line from the first data line to the end is tried. Any exception in
                    // parsing, splitting or indexing drops that line, so no time and no value are
                    // added for it.
                    while (index < m_ascii.Length)
                    {
                        record = m_ascii[index];
                        string[] strs;
                        try
                        {
                            strs = splitLbAfile(record);
                            // Also overwrites the form-wide format flag for each line.
                            double value = ConvertToNumber(record, out dateTimeFormat);
                            // Layer -1: every column gets the chosen file column's value, scaled
                            // and then divided by m_model.Grid.KC. With value 6, factor 1 and KC
                            // 3, each column gets 2.
                            if (lyr == -1)
                            {
                                float[] flts = new float[m_current.ColCnt];
                                for (int i = 0; i < m_current.ColCnt; i++)
                                {
                                    float flt = Utilities.ParseFlt(strs[(int)ucRowCol.Value - 1].ToString());
                                    flts[i] = flt * fFactor / m_model.Grid.KC;
                                }
                                values.Add(flts);
                            }
                            else if (lyr != 0)
                            {
                                values.Add(new float[1] { Utilities.ParseFlt(strs[(int)ucRowCol.Value - 1].ToString()) * fFactor });
                            }
                            else
                            {
                                float[] flts = new float[m_current.ColCnt];
                                for (int i = 0; i < m_current.ColCnt; i++)
                                {
                                    float flt = Utilities.ParseFlt(strs[(int)ucRowCol.Value - 1].ToString());
                                    flts[i] = flt * fFactor;
                                }
                                values.Add(flts);
                            }
                            times.Add(value);
                            rowcnt++;
                        }
                        catch
                        { }
                        index++;
                        // Application.DoEvents lets the form repaint and process input while the
                        // loop runs. With index 50 of 200 the label shows 25%.
                        prbProgress.Value = index;
                        perc = (int)((prbProgress.Value / (double)prbProgress.Maximum) * 100);
                        lblPercent.Text = String.Format("{0}%", perc);
                        System.Windows.Forms.Application.DoEvents();
                    }
                    // Sizes the clone to the lines actually accepted, with rows equal to
                    // times.Count and columns equal to the series' ColCnt.
                    series.RowCnt = times.Count;
                    ArrayResize.Resize1D<double>(ref series.Times, times.Count);
                    ArrayResize.Resize2D<float>(ref series.Values, times.Count, m_current.ColCnt);
                    for (int i = 0; i < times.Count; i++)
                    {
                        series.Times[i] = times[i];
                        if (lyr == -1)
                        {
                            for (int j = 0; j < m_current.ColCnt; j++)
                            {
                                if (i < values.Count)
                                    series.Values[i, j] = values[i][0];
                            }
                        }
                        else if (lyr != 0)
                        {
                            // Writes only column lyr - 1; the other columns of that row are not
                            // assigned here.
                            series.Values[i, lyr - 1] = values[i][0];
                        }
                        else
                        {
                            for (int j = 0; j < m_current.ColCnt; j++)
                            {
                                if (i < values.Count)
                                    series.Values[i, j] = values[i][j];
                            }
                        }
                    }
                    // The clone replaces m_current only after every row has been copied, so an
                    // exception earlier leaves the caller's series as it was.
                    m_current = series;
                    Cursor = Cursors.Default;
                }
                else if (m_importMode == ImportMode.MultiColumn)
                {
                    // Multi-column import: each m_dict entry maps a zero-based series column (Key)
                    // to a one-based file column (Value), so the entry {0: 3} copies file field 3
                    // into series column 0.
                    string record = "";
                    int lno = Utilities.ParseInt(nudRow.Text, 0, "");
                    // clone the existing series
                    EFDC.EFDC_DataSeries series = Utilities.DeepClone(m_current);
                    int rowcnt = 0;
                    float fFactor = 1.0f;
                    Single.TryParse(txtScaleFactor.Text, out fFactor);
                    List<double> times = new List<double>();
                    // Collects values keyed by the row's time and the target column, so the copy
                    // loop can find each value again by formatting the same key.
                    Dictionary<string, double> mydict = new Dictionary<string, double>();
                    int index = lno;
                    Cursor = Cursors.WaitCursor;
                    while (index < m_ascii.Length)
                    {
                        record = m_ascii[index];
                        string[] strs;
                        try
                        {
                            strs = splitLbAfile(record);
                            double value = ConvertToNumber(record, out dateTimeFormat);

                            foreach (KeyValuePair<int, int> dic in m_dict)
                            {
                                double val = Utilities.ParseDbl(strs[dic.Value - 1].ToString()) * fFactor;
                                // The key joins the row time with the target column, for example
                                // "1.5-2". Two file rows with the same time and the same mapping
                                // make Add throw. The catch then drops that row, time included.
                                string key = string.Format("{0}-{1}", value, dic.Key);
                                mydict.Add(key, val);
                            }
                            times.Add(value);
                            rowcnt++;
                        }
                        catch
                        { }
                        index++;
                        prbProgress.Value = index;
                        int perc = (int)((prbProgress.Value / (double)prbProgress.Maximum) * 100);
                        lblPercent.Text = String.Format("{0}%", perc);
                        System.Windows.Forms.Application.DoEvents();
                    }

                    // Rows equal times.Count, and columns keep the series' ColCnt. A map Key at or
                    // beyond ColCnt makes the copy below throw, and the outer catch reports it.
                    series.RowCnt = times.Count;
                    ArrayResize.Resize2D<float>(ref series.Values, times.Count, m_current.ColCnt);
                    ArrayResize.Resize1D<double>(ref series.Times, times.Count);
                    for (int i = 0; i < times.Count; i++)
                    {
                        series.Times[i] = times[i];
                        foreach (KeyValuePair<int, int> dic in m_dict)
                        {
                            // Both keys come from the same double formatted the same way, so every
                            // time kept in the first loop has its entries here.
                            string key = string.Format("{0}-{1}", times[i], dic.Key);
                            series.Values[i, dic.Key] = (float)mydict[key];
                        }

                    }
                    m_current = series;
                    Cursor = Cursors.Default;
                }
                // ShowData passes false, so a preview import shows no success box.
                if (msg == true)
                    MessageBox.Show(EFDC.Constants.DataIsImportedSuccessfully, EE_Config.ApplicationName());
            }
            catch (Exception e)
            {
                // Any exception outside the per-line catch is shown here, and m_current keeps its
                // previous value.
                MessageBox.Show(e.Message, EE_Config.ApplicationName());
            }
        }

        /// <summary>
        /// Import action for concentration series. It mirrors the hydro import but writes into a
        /// three-dimensional Values array indexed by class, row and column, and it fills only class
        /// classId. There is no outer catch, so exceptions outside the per-line catch reach the
        /// caller of ImportData.
        /// </summary>
        private void ImportConcentrationSeries(out int lyr, bool msg = true)
        {
            lyr = 0;
            prbProgress.Minimum = 0;
            prbProgress.Maximum = rowMax;
            lblPercent.Text = string.Empty;
            if (m_importMode == ImportMode.SingleColumn)
            {
                frmEnterVal dlg_val = new frmEnterVal();
                // Unlike the hydro import, the layer dialog is always shown here, whatever the
                // series type.
                dlg_val.lyr = m_c_current.ColCnt;
                Utilities.SetControlCenter(this, dlg_val);
                if (dlg_val.ShowDialog(this) == DialogResult.OK)
                {
                    lyr = dlg_val.lyr;
                    dlg_val.Dispose();
                    string record = "";
                    // the dates are in the first column
                    int lno = Utilities.ParseInt(nudRow.Text, 0, "");
                    // clone the existing series
                    EFDC.ConcentrationDataSeries series = Utilities.DeepClone(m_c_current);
                    int rowcnt = 0;
                    float fFactor = 1.0f;
                    Single.TryParse(txtScaleFactor.Text, out fFactor);
                    List<double> times = new List<double>();
                    List<float[]> values = new List<float[]>();
                    int index = lno;
                    Cursor = Cursors.WaitCursor;
                    while (index < m_ascii.Length)
                    {
                        record = m_ascii[index];
                        string[] strs;
                        try
                        {
                            strs = splitLbAfile(record);
                            double value = ConvertToNumber(record, out dateTimeFormat);
                            // A non-zero layer keeps one value per row; layer 0 repeats the value
                            // in every column.
                            if (lyr != 0)
                                values.Add(new float[1] { Utilities.ParseFlt(strs[(int)ucRowCol.Value - 1].ToString()) * fFactor });
                            else
                            {
                                float[] flts = new float[m_c_current.ColCnt];
                                for (int i = 0; i < m_c_current.ColCnt; i++)
                                {
                                    float flt = Utilities.ParseFlt(strs[(int)ucRowCol.Value - 1].ToString());
                                    flts[i] = flt * fFactor;
                                }
                                values.Add(flts);
                            }
                            times.Add(value);
                            rowcnt++;
                        }
                        catch
                        { }
                        index++;
                        prbProgress.Value = index;
                        int perc = (int)((prbProgress.Value / (double)prbProgress.Maximum) * 100);
                        lblPercent.Text = String.Format("{0}%", perc);
                        System.Windows.Forms.Application.DoEvents();
                    }
                    // Forces the bar to full even when some lines were dropped.
                    prbProgress.Value = prbProgress.Maximum;
                    series.RowCnt = times.Count;
                    ArrayResize.Resize1D<double>(ref series.Times, times.Count);
                    // The first dimension is resized to classCount, so classId must lie below it
                    // for the writes below to succeed.
                    ArrayResize.Resize3D(ref series.Values, classCount, times.Count, m_c_current.ColCnt);
                    for (int i = 0; i < times.Count; i++)
                    {
                        series.Times[i] = times[i];
                        if (lyr != 0)
                        {
                            // Only class classId and column lyr - 1 are written for each row.
                            series.Values[classId, i, lyr - 1] = values[i][0];
                        }
                        else
                        {
                            for (int j = 0; j < m_c_current.ColCnt; j++)
                            {
                                series.Values[classId, i, j] = values[i][j];
                            }
                        }
                    }
                    m_c_current = series;
                    Cursor = Cursors.Default;
                }
                else
                {
                    dlg_val.Dispose();
                    return;
                }
            }
            else if (m_importMode == ImportMode.MultiColumn)
            {
                // the dates are in the first column
                string record = "";
                int lno = Utilities.ParseInt(nudRow.Text, 0, "");
                // clone the existing series
                EFDC.ConcentrationDataSeries series = Utilities.DeepClone(m_c_current);
                int rowcnt = 0;
                float fFactor = 1.0f;
                Single.TryParse(txtScaleFactor.Text, out fFactor);
                List<double> times = new List<double>();
                // Same time and column key scheme as the hydro multi-column import. A duplicate
                // time makes Add throw, and the per-line catch drops that row.
                Dictionary<string, double> mydict = new Dictionary<string, double>();
                Cursor = Cursors.WaitCursor;
                int index = lno;
                while (index < m_ascii.Length)
                {
                    record = m_ascii[index];
                    string[] strs;
                    try
                    {
                        strs = splitLbAfile(record);
                        double value = ConvertToNumber(record, out dateTimeFormat);

                        foreach (KeyValuePair<int, int> dic in m_dict)
                        {
                            double val = Utilities.ParseDbl(strs[dic.Value - 1].ToString()) * fFactor;
                            string key = string.Format("{0}-{1}", value, dic.Key);
                            mydict.Add(key, val);
                        }
                        times.Add(value);
                        rowcnt++;
                    }
                    catch
                    { }
                    index++;
                    prbProgress.Value = index;
                    int perc = (int)((prbProgress.Value / (double)prbProgress.Maximum) * 100);
                    lblPercent.Text = String.Format("{0}%", perc);
                    System.Windows.Forms.Application.DoEvents();
                }
                series.RowCnt = times.Count;
                // Resized with classCount classes and ColCnt columns, then filled only for class
                // classId.
                ArrayResize.Resize3D(ref series.Values, classCount, times.Count, m_c_current.ColCnt);
                ArrayResize.Resize1D<double>(ref series.Times, times.Count);
                for (int i = 0; i < times.Count; i++)
                {
                    series.Times[i] = times[i];
                    foreach (KeyValuePair<int, int> dic in m_dict)
                    {
                        string key = string.Format("{0}-{1}", times[i], dic.Key);
                        // The map Key is used directly as the column index in the last dimension.
                        series.Values[classId, i, dic.Key] = (float)mydict[key];
                    }
                }
                // The clone replaces the concentration target only when the whole copy succeeds.
                m_c_current = series;
                Cursor = Cursors.Default;
            }
            if (msg == true)
            {
                MessageBox.Show(EFDC.Constants.DataIsImportedSuccessfully, EE_Config.ApplicationName());
            }
        }

        /// <summary>
        /// Merge action. It reads file rows of time then value, interpolates a value at each time
        /// already in the target series, and writes it in place. Only single-column mode does
        /// anything; in multi-column mode lyr stays 0 and nothing changes.
        /// </summary>
        private void ImportConcProfileSeriesData(out int lyr)
        {
            lyr = 0;
            if (m_importMode == ImportMode.SingleColumn)
            {
                frmEnterVal dlg_val = new frmEnterVal();
                // A hydro series (flow, depth and the like) has no concentration series; its own
                // times and columns are used instead.
                EFDC.EFDC_DataSeries current = m_c_current != null ? m_c_current : m_current;
                // GetUpperBound(2) + 1 is the size of the third dimension of Values (the second for a
                // hydro series), the number of layer columns. It is passed to the layer dialog as
                // its upper choice.
                int cols = m_c_current != null ? m_c_current.Values.GetUpperBound(2) + 1 : m_current.Values.GetUpperBound(1) + 1;
                // The layer dialog gets the column count as its upper choice and returns 0 or a
                // one-based layer.
                dlg_val.lyr = cols;
                Utilities.SetControlCenter(this, dlg_val);
                if (dlg_val.ShowDialog(this) == DialogResult.OK)
                {
                    lyr = dlg_val.lyr;
                    dlg_val.Dispose();
                    // Starting line for both the bracket search and the lower limit of the time
                    // range.
                    int lno = Utilities.ParseInt(nudRow.Text, 0, "");
                    // move the index to the line with a value greater than the minimum of the next value
                    int index = lno;
                    // strs is the first data line and strs_end the last line of the file. Their
                    // first fields bound the range of series times that get a value.
                    string[] strs = Regex.Split(m_ascii[lno], txtDelimiters.Text)
                        .Where(x => !string.IsNullOrEmpty(x))
                        .ToArray();
                    string[] strs_end = Regex.Split(m_ascii[m_ascii.Length - 1], txtDelimiters.Text)
                        .Where(x => !string.IsNullOrEmpty(x))
                        .ToArray();
                    string[] strs_lo = null;
                    string[] strp = Regex.Split(m_ascii[index], txtDelimiters.Text)
                        .Where(x => !string.IsNullOrEmpty(x))
                        .ToArray();
                    // Insert mode: for each time already in the series, step forward through the
                    // file until a line's first field is at or past that time. The line before it
                    // is kept in strs_lo as the lower bracket. Results are written straight into
                    // the series, not into a clone.
                    for (int j = 0; j < current.Times.Length; j++)
                    {
                        bool gofor = true;
                        while ((Utilities.ParseDbl(strp[0]) < current.Times[j]))
                        {
                            if (index > 0 && index < m_ascii.Length)
                                strs_lo = Regex.Split(m_ascii[index - 1], txtDelimiters.Text).Where(x => !string.IsNullOrEmpty(x)).ToArray();
                            if (index < m_ascii.Length)
                                strp = Regex.Split(m_ascii[index], txtDelimiters.Text).Where(x => !string.IsNullOrEmpty(x)).ToArray();
                            ++index;
                            // Once the search runs past the last line, the merge stops and all
                            // later series times keep their values.
                            if (index > m_ascii.Length)
                            {
                                gofor = false;
                                break;
                            }
                        }
                        if (!gofor)
                        {
                            break;
                        }
                        // value must be between the min and max values
                        if (current.Times[j] > Utilities.ParseDbl(strs[0].ToString())
                            && current.Times[j] < Utilities.ParseDbl(strs_end[0].ToString()))
                        {
                            double value = Interpolate(current.Times[j],
                                Utilities.ParseDbl(strs_lo[0].ToString()),
                                Utilities.ParseDbl(strs_lo[(int)ucRowCol.Value - 1]),
                                Utilities.ParseDbl(strp[0].ToString()),
                                Utilities.ParseDbl(strp[(int)ucRowCol.Value - 1].ToString()));
                            // lyr comes from the layer dialog. 0 writes every layer column, and a
                            // 1-based layer otherwise gives the lyr - 1 index.
                            if (lyr == 0)
                            {
                                for (int k = 0; k < cols; k++)
                                    if (m_c_current != null)
                                        m_c_current.Values[classId, j, k] = (float)value;
                                    else
                                        m_current.Values[j, k] = (float)value;
                            }
                            else if (m_c_current != null)
                                m_c_current.Values[classId, j, lyr - 1] = (float)value;
                            else
                                m_current.Values[j, lyr - 1] = (float)value;
                        }
                    }
                    // Sets DialogResult itself, which closes the modal form even when the merge
                    // was started from Show Data.
                    this.DialogResult = DialogResult.OK;
                }
                else
                    dlg_val.Dispose();
            }
        }

        /// <summary>
        /// OK button handler. The layer output of ImportData is not used here.
        /// </summary>
        private void OkList(object sender, EventArgs e)
        {
            int a = 0;
            // Setting DialogResult closes the modal form once the input has passed validation.
            if (ImportData(out a, true))
                this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Import the data.
        /// </summary>
        /// <returns>false when the input fails validation or the date format is incorrect.</returns>
        private bool ImportData(out int lyr, bool msgShow = true)
        {
            lyr = 0;
            // Validation failures return false before any import is attempted.
            if (!OnOK())
                return false;

            // The flag comes from the last parse, either the preview in UpdateRowInfo or the last
            // line of an earlier import. A sample that does not match the custom format therefore
            // blocks the import until the format or the file changes.
            if (dateTimeFormat == EFDC.Constants.ImportSeriesIncorrectDateFormat)
            {
                MessageBox.Show(EFDC.Constants.DateTimeFormatIncorrect, EE_Config.ApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Any series type not listed reaches default: nothing is imported and the method still
            // returns true.
            switch (m_type)
            {
                case EFDC.DataSeriesType.Flow:
                case EFDC.DataSeriesType.HydDepth:
                case EFDC.DataSeriesType.HeatFlux:
                case EFDC.DataSeriesType.Temp:
                case EFDC.DataSeriesType.Atmospheric:
                case EFDC.DataSeriesType.Level:
                case EFDC.DataSeriesType.Wind:
                case EFDC.DataSeriesType.HydRainfall:
                    // An action other than Import or Merge imports nothing.
                    if (m_action == EFDC.DataSeriesAction.Import)
                        ImportTimeSeriesData(out lyr, msgShow);
                    else if (m_action == EFDC.DataSeriesAction.Merge)
                    {
                        ImportConcProfileSeriesData(out lyr);
                    }
                    break;
                case EFDC.DataSeriesType.Dye:
                case EFDC.DataSeriesType.Cohesive:
                case EFDC.DataSeriesType.ConcChlAFree:
                case EFDC.DataSeriesType.ConcNH4N:
                case EFDC.DataSeriesType.ConcNO3N:
                    if (m_action == EFDC.DataSeriesAction.Import)
                    {
                        ImportConcentrationSeries(out lyr, msgShow);
                    }
                    else if (m_action == EFDC.DataSeriesAction.Merge)
                    {
                        ImportConcProfileSeriesData(out lyr);
                    }
                    break;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Build the delimiter pattern from the checked options.
        /// </summary>
        private void UpdateDelimiter()
        {
            // Rebuilds the split pattern from the three delimiter boxes and writes it to
            // txtDelimiters, the only place that pattern is set.
            string pattern = "";
            pattern = rowInc.Checked ? pattern + "" : pattern;
            pattern = cellInc.Checked ? pattern + "" : pattern;
            pattern = ckbList.Checked ? pattern + "" : pattern;
            pattern += "";
            txtDelimiters.Text = pattern;
        }

        /// <summary>
        /// Runs the import without the success message and plots the target series in a new
        /// non-modal chart window. The return value of ImportData is ignored, so when validation
        /// fails the chart shows whatever the series already held.
        /// </summary>
        private void ShowData(object sender, EventArgs e)
        {
            string name = "";
            EVRALIX.Units[] units = null;
            int num = 0;
            ImportData(out num, false);

            EVRALIX.frmPlotTS dlg = new EVRALIX.frmPlotTS(null, m_model);
            EFDCChart chart = dlg.EFDC_Chart;
            // These are the concentration types handled by ImportData, so the plot reads
            // m_c_current.
            if (m_type == EFDC.DataSeriesType.ConcNH4N ||
                m_type == EFDC.DataSeriesType.ConcNO3N ||
                m_type == EFDC.DataSeriesType.Cohesive ||
                m_type == EFDC.DataSeriesType.ConcChlAFree ||
                m_type == EFDC.DataSeriesType.Dye)
            {
                int con_num = m_c_current.ColCnt;
                var quantity = EFDC.EFDC_DataSeries.SeriesQuantity(m_model, m_c_current.Type, out name, out units);
                name = quantity != null ? quantity.Name : name;
                // The typed label picks the class, the first index of Values, that is plotted.
                var dlgAdd = InputBox.Show("Enter the label at which to apply these values", "Input Label", "1");
                if (dlgAdd.ReturnCode == DialogResult.OK)
                {
                    int locs = Math.Max(1, Utilities.ParseInt(dlgAdd.Text, 1));
                    for (int i = 0; i < con_num; i++)
                    {

                        // Layer 0 plots every column; a chosen layer plots only column num - 1, so
                        // num 3 gives the single series "Data 3".
                        if (num == 0 || (num != 0 && i == num - 1))
                        {
                            EFDCSeries es = new EFDCSeries(chart);
                            es.XAxis = new EVRALIX.ChartAxis(chart, DockStyle.Bottom, true, "Time", new EVRALIX.Units[] { new EVRALIX.UnitTimeDay(), new EVRALIX.UnitTimeDay() });
                            if (m_c_current.Type == EFDC.DataSeriesType.ConcNH4N)
                            {
                                es.YAxis = new EVRALIX.ChartAxis(chart, DockStyle.Left, true, name, units);
                            }
                            else
                            {
                                es.YAxis = new EVRALIX.ChartAxis(chart, DockStyle.Left, true, name, units);
                            }
                            es.Title = "Data " + (i + 1).ToString();
                            for (int j = 0; j < m_c_current.RowCnt; j++)
                            {
                                // locs is the 1-based class label typed by the user. A non-numeric
                                // or non-positive entry falls back to 1.
                                es.Add(m_c_current.Times[j], m_c_current.Values[locs - 1, j, i]);
                            }
                            chart.Add(es);
                        }
                    }

                }
            }
            else
            {
                int con_num = m_current.ColCnt;
                var quantity = EFDC.EFDC_DataSeries.SeriesQuantity(m_model, m_current.Type, out name, out units);
                name = quantity != null ? quantity.Name : name;
                for (int i = 0; i < con_num; i++)
                {
                    // Here layer -1 also plots every column, matching the spread import that fills
                    // all columns.
                    if (num == 0 || num == -1 || (num != 0 && i == num - 1))
                    {
                        EFDCSeries es = new EFDCSeries(chart);
                        es.XAxis = new EVRALIX.ChartAxis(chart, DockStyle.Bottom, true, "Time", new EVRALIX.Units[] { new EVRALIX.UnitTimeDay(), new EVRALIX.UnitTimeDay() });
                        es.YAxis = new EVRALIX.ChartAxis(chart, DockStyle.Left, true, name, units);
                        es.Title = "Data " + (i + 1).ToString();
                        for (int j = 0; j < m_current.RowCnt; j++)
                        {
                            es.Add(m_current.Times[j], m_current.Values[j, i]);
                        }
                        chart.Add(es);
                    }
                }
            }
            // The axes are fitted to the added series before the window is shown.
            dlg.UpdateAxis(true);
            dlg.MainTitle = m_model.RunTitle;
            dlg.Show();

        }

        /// <summary>
        /// Close the dialog
        /// </summary>
        private void OnCancel(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Form Load handler. The multi-column button is offered only for the Import action, so
        /// Merge always runs in single-column mode.
        /// </summary>
        private void LoadingForm(object sender, EventArgs e)
        {
            if (m_action == EFDC.DataSeriesAction.Import)
            {
                btnList.Visible = true;
            }
            else
            {
                btnList.Visible = false;
            }
        }

        /// <summary>
        /// Raised when the hours-minutes-seconds option changes. chkZero is usable in date-time
        /// mode or when the first format, General, is selected.
        /// </summary>
        private void Dateformat_Changed(object sender, EventArgs e)
        {
            chkZero.Enabled = this.rdoDateTime.Checked || cboDateFormat.SelectedIndex == 0;
            cboDateFormat.Enabled = !this.rdoDateTime.Checked;
            txtCustomDateFormat.Enabled = !this.rdoDateTime.Checked;
        }

        /// <summary>
        /// Leaving date-time mode fills the custom-format box from the current combo choice.
        /// Entering it clears the box, which ConvertToNumber would treat as a plain number format
        /// if the other mode were chosen again.
        /// </summary>
        private void DateTime_Changed(object sender, EventArgs e)
        {
            cboDateFormat.Enabled = !rdoDateTime.Checked;
            txtCustomDateFormat.Enabled = !rdoDateTime.Checked;
            txtCustomDateFormat.Text = rdoDateTime.Checked ? "" : txtCustomDateFormat.Text;
            if (rdoDateTime.Checked)
            {
                txtCustomDateFormat.Text = "";
                return;
            }
            SetDateTimeFormat();
        }

        /// <summary>
        /// Click handler of btnList. It opens the multi-column map dialog on the current sample's
        /// fields; on OK it switches to multi-column mode and takes the dialog's map. Cancel, or
        /// any exception, leaves the mode and the map unchanged.
        /// </summary>
        private void This_Load(object sender, EventArgs e)
        {
            try
            {
                frmImportMultiCol dlg = new frmImportMultiCol(Regex.Split(m_sample, txtDelimiters.Text)
                    .Where(x => !string.IsNullOrEmpty(x))
                    .ToArray(), txtFileName.Text);
                if (m_type == EFDC.DataSeriesType.Dye || m_type == EFDC.DataSeriesType.Cohesive
                    || m_type == EFDC.DataSeriesType.ConcChlAFree || m_type == EFDC.DataSeriesType.ConcNH4N
                    || m_type == EFDC.DataSeriesType.ConcNO3N)
                {
                    // The dialog gets the series that the import will target: the concentration
                    // series for the concentration types, the hydro series otherwise.
                    dlg.m_series = m_c_current;
                }
                else
                    dlg.m_series = m_current;
                dlg.m_file = txtFileName.Text;
                dlg.ShowValue();
                Utilities.SetControlCenter(this, dlg);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    m_importMode = ImportMode.MultiColumn;
                    m_dict = dlg.dict;
                }
                dlg.Dispose();
            }
            catch (Exception except)
            {
                string str = except.Message;
            }
        }

        /// <summary>
        /// nudRow handler; shows the newly chosen row.
        /// </summary>
        private void OnSample(object sender, EventArgs e)
        {
            UpdateRowInfoShowValue();
        }

        /// <summary>
        /// Each delimiter box rebuilds the pattern and refreshes the sample with it.
        /// </summary>
        private void OnDelimiter(object sender, EventArgs e)
        {
            UpdateDelimiter();
            UpdateRowInfoShowValue();
        }

        private void ClickRow(object sender, EventArgs e)
        {
            UpdateDelimiter();
            UpdateRowInfoShowValue();
        }

        private void ClickItem(object sender, EventArgs e)
        {
            UpdateDelimiter();
            UpdateRowInfoShowValue();
        }
        /// <summary>
        /// Date format choices for the combo box. Keys are passed to DateTime.TryParseExact as
        /// format strings and values are the display text. SetDateTimeFormat relies on "General"
        /// and "h:mm:ss" being the first two entries. Keys must stay distinct, because Add throws
        /// on a duplicate; "M d" and "m d" differ only by case, which the default comparer keeps
        /// apart.
        /// </summary>
        public static Dictionary<string, string> GetDateFormats()
        {
            System.Collections.Generic.Dictionary<string, string> dateTimeFormats = new System.Collections.Generic.Dictionary<string, string>();
            dateTimeFormats.Add("General", "General");
            dateTimeFormats.Add("h:mm:ss", "");
            //d format specifier
            dateTimeFormats.Add("d", "DateTime (M/d/yyyy)");
            //t format specifier 
            dateTimeFormats.Add("t", "DateTime (h:mm tt)");
            //Time format specifier
            dateTimeFormats.Add("T", "Time (h:mm:ss tt)");
            //g format specifier
            dateTimeFormats.Add("g", "DateTime (M/yyyy h:mm tt)");
            //G format specifier
            dateTimeFormats.Add("G", "DateTime (M/d/yyyy h:mm:ss tt");
            //f format specifier
            dateTimeFormats.Add("f", "DateTime (dddd, d MMMM yyyy h:mm tt)");
            //F format specifier
            dateTimeFormats.Add("F", "DateTime (dddd, d MMMM yyyy h:mm:ss tt)");
            //D format specifier
            dateTimeFormats.Add("D", "DateTime (dddd, d MMMM yyyy)");
            //Y or y format specifier
            dateTimeFormats.Add("y yyyy", "DateTime (yyyy, MMMM)");
            //M or m format specifiers
            dateTimeFormats.Add("M d", "DateTime (MMMM d)"); //M/d
            //M or m format specifiers
            dateTimeFormats.Add("m d", "DateTime (MMMM d)"); //M/d
            //s format specifier
            dateTimeFormats.Add("s", "DateTime (yyyy-MM-ddTHH:mm:ss)");
            //sortable date/time, ISO 8601 pattern
            dateTimeFormats.Add("yyyy-MM-ddTHH:mm:ss", "DateTime (yyyy-MM-ddTHH:mm:ss)");
            //Round-Trip Format Specifier, Round-trip date/time pattern
            dateTimeFormats.Add("yyyy-MM-ddTHH:mm:ss.fffffffK", "DateTime (yyyy-MM-ddTHH:mm:ss.fffffffK)");
            //u format specifier,UniversalSortableDateTimePatternUniversal time with sortable format, based on ISO 8601 (using local time)date/time pattern
            dateTimeFormats.Add("yyyy-MM-dd HH:mm:ssZ", "DateTime (dddd, d MMMM yyyy H:mm:ssZ)");
            //U format specifier
            dateTimeFormats.Add("dddd, d MMMM yyyy H:mm:ss", "DateTime (dddd, d MMMM yyyy H:mm:ss)");
            // Month and Year Format
            dateTimeFormats.Add("MM/yyyy", "DateTime (MM/yyyy)");
            //Month Year like August 2012
            dateTimeFormats.Add("MMMM yyyy", "DateTime (MMMM yyyy)");

            //Year and Month Format
            dateTimeFormats.Add("yyyy/MM", "DateTime (yyyy/MM)");

            dateTimeFormats.Add("MM/dd", "DateTime (MM/dd)");

            dateTimeFormats.Add("MM/yyyy HH:mm:ss", "DateTime (MM/yyyy HH:mm:ss)");
            //MM/YYYYHH:mm:ss upper case TT or lower case tt
            dateTimeFormats.Add("MM/yyyy hh:mm:ss tt", "DateTime (MM/yyyy hh:mm:ss tt)");
            dateTimeFormats.Add("MM-dd-yyyy", "DateTime (MM-dd-yyyy)");
            return dateTimeFormats;
        }
        /// <summary>
        /// Copies the chosen format into the custom-format box. Entries 0 and 1 lock the box with
        /// their fixed text, and the others unlock it with the entry's Key so it can be edited.
        /// </summary>
        private void SetDateTimeFormat()
        {
            int selectedIndex = cboDateFormat.SelectedIndex;
            switch (selectedIndex)
            {
                case 0: //If user selected General formet
                    this.txtCustomDateFormat.Enabled = false;
                    this.txtCustomDateFormat.Text = "General";
                    return;
                case 1: // If user selected h:mm:ss formet
                    this.txtCustomDateFormat.Enabled = false;
                    this.txtCustomDateFormat.Text = "h:mm:ss";
                    return;
                default: // If user selected all other time format
                    this.txtCustomDateFormat.Enabled = true;
                    // The combo's data source is the dictionary from GetDateFormats, so each item
                    // is a KeyValuePair of pattern and display text.
                    System.Collections.Generic.KeyValuePair<string, string> dateTimeFormat = (System.Collections.Generic.KeyValuePair<string, string>)this.cboDateFormat.SelectedItem;
                    this.txtCustomDateFormat.Text = dateTimeFormat.Key;
                    return;
            }
        }

        /// <summary>
        /// Combo change handler. It applies the new format and then reruns UpdateRowInfo, which
        /// re-parses the sample and so refreshes the format flag. It also resets nudRow to the
        /// first data line.
        /// </summary>
        private void SetDefaultCustomDateFormat(object sender, EventArgs e)
        {
            SetDateTimeFormat();
            UpdateRowInfo();
        }

        //Validate the data gridview cell if it is string when it is numeric
        void OnDataGridView(object sender, DataGridViewDataErrorEventArgs anError)
        {
            // Cancelling the grid's data error suppresses the default error dialog for cell values
            // that do not match the column type.
            anError.Cancel = true; //To show the message just delete this line
        }

        /// <summary>
        /// Standard dispose pattern; the container releases the ErrorProvider.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer setup. It creates the controls and wires btnBrowse to OnOpen, btnList to
        /// This_Load, btnOK to OkList, btnShowData to ShowData, btnCancel to OnCancel, nudRow to
        /// OnSample, the date combo to SetDefaultCustomDateFormat, the delimiter boxes to their
        /// handlers and form Load to LoadingForm.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.grpFile = new System.Windows.Forms.GroupBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtFileName = new System.Windows.Forms.TextBox();
            this.grpTimeFormat = new System.Windows.Forms.GroupBox();
            this.txtCustomDateFormat = new System.Windows.Forms.TextBox();
            this.lblCustomDateFormat = new System.Windows.Forms.Label();
            this.lblDateFormat = new System.Windows.Forms.Label();
            this.cboDateFormat = new System.Windows.Forms.ComboBox();
            this.rdoHourMinuteSecond = new System.Windows.Forms.RadioButton();
            this.rdoDateTime = new System.Windows.Forms.RadioButton();
            this.grpDelimiters = new System.Windows.Forms.GroupBox();
            this.ckbList = new System.Windows.Forms.CheckBox();
            this.rowInc = new System.Windows.Forms.CheckBox();
            this.lblDelimiters = new System.Windows.Forms.Label();
            this.cellInc = new System.Windows.Forms.CheckBox();
            this.txtDelimiters = new System.Windows.Forms.TextBox();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.nudRow = new System.Windows.Forms.NumericUpDown();
            this.btnList = new System.Windows.Forms.Button();
            this.ucRowCol = new System.Windows.Forms.NumericUpDown();
            this.chkZero = new System.Windows.Forms.CheckBox();
            this.txtBaseDate = new System.Windows.Forms.TextBox();
            this.txtScaleFactor = new System.Windows.Forms.TextBox();
            this.lblBaseDate = new System.Windows.Forms.Label();
            this.lblScaleFactor = new System.Windows.Forms.Label();
            this.lblColumn = new System.Windows.Forms.Label();
            this.lblFirstRow = new System.Windows.Forms.Label();
            this.grpSample = new System.Windows.Forms.GroupBox();
            this.dgvInfo = new System.Windows.Forms.DataGridView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnShowData = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.grpFileContents = new System.Windows.Forms.GroupBox();
            this.lbAFile = new System.Windows.Forms.ListBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblPercent = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblStatusInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.prbProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.grpFile.SuspendLayout();
            this.grpTimeFormat.SuspendLayout();
            this.grpDelimiters.SuspendLayout();
            this.grpOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucRowCol)).BeginInit();
            this.grpSample.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.grpFileContents.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpFile
            // 
            this.grpFile.Controls.Add(this.btnBrowse);
            this.grpFile.Controls.Add(this.txtFileName);
            this.grpFile.Location = new System.Drawing.Point(12, 12);
            this.grpFile.Name = "grpFile";
            this.grpFile.Size = new System.Drawing.Size(694, 53);
            this.grpFile.TabIndex = 0;
            this.grpFile.TabStop = false;
            this.grpFile.Text = "";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(592, 15);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(93, 23);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.OnOpen);
            // 
            // txtFileName
            // 
            this.txtFileName.Location = new System.Drawing.Point(5, 18);
            this.txtFileName.Name = "txtFileName";
            this.txtFileName.Size = new System.Drawing.Size(582, 20);
            this.txtFileName.TabIndex = 0;
            // 
            // grpTimeFormat
            // 
            this.grpTimeFormat.Controls.Add(this.txtCustomDateFormat);
            this.grpTimeFormat.Controls.Add(this.lblCustomDateFormat);
            this.grpTimeFormat.Controls.Add(this.lblDateFormat);
            this.grpTimeFormat.Controls.Add(this.cboDateFormat);
            this.grpTimeFormat.Controls.Add(this.rdoHourMinuteSecond);
            this.grpTimeFormat.Controls.Add(this.rdoDateTime);
            this.grpTimeFormat.Location = new System.Drawing.Point(12, 71);
            this.grpTimeFormat.Name = "grpTimeFormat";
            this.grpTimeFormat.Size = new System.Drawing.Size(243, 120);
            this.grpTimeFormat.TabIndex = 1;
            this.grpTimeFormat.TabStop = false;
            this.grpTimeFormat.Text = "";
            // 
            // txtCustomDateFormat
            // 
            this.txtCustomDateFormat.Enabled = false;
            this.txtCustomDateFormat.Location = new System.Drawing.Point(84, 94);
            this.txtCustomDateFormat.Name = "txtCustomDateFormat";
            this.txtCustomDateFormat.Size = new System.Drawing.Size(152, 20);
            this.txtCustomDateFormat.TabIndex = 5;
            // 
            // lblCustomDateFormat
            // 
            this.lblCustomDateFormat.Location = new System.Drawing.Point(2, 94);
            this.lblCustomDateFormat.Name = "lblCustomDateFormat";
            this.lblCustomDateFormat.Size = new System.Drawing.Size(80, 20);
            this.lblCustomDateFormat.TabIndex = 4;
            this.lblCustomDateFormat.Text = "";
            this.lblCustomDateFormat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDateFormat
            // 
            this.lblDateFormat.Location = new System.Drawing.Point(0, 67);
            this.lblDateFormat.Name = "lblDateFormat";
            this.lblDateFormat.Size = new System.Drawing.Size(82, 21);
            this.lblDateFormat.TabIndex = 2;
            this.lblDateFormat.Text = "";
            this.lblDateFormat.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboDateFormat
            // 
            this.cboDateFormat.Enabled = false;
            this.cboDateFormat.FormattingEnabled = true;
            this.cboDateFormat.Items.AddRange(new object[] {
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            "",
            ""});
            this.cboDateFormat.Location = new System.Drawing.Point(84, 67);
            this.cboDateFormat.Name = "cboDateFormat";
            this.cboDateFormat.Size = new System.Drawing.Size(152, 21);
            this.cboDateFormat.TabIndex = 3;
            this.cboDateFormat.SelectedIndexChanged += new System.EventHandler(this.SetDefaultCustomDateFormat);
            // 
            // rdoHourMinuteSecond
            // 
            this.rdoHourMinuteSecond.AutoSize = true;
            this.rdoHourMinuteSecond.Location = new System.Drawing.Point(12, 41);
            this.rdoHourMinuteSecond.Name = "rdoHourMinuteSecond";
            this.rdoHourMinuteSecond.Size = new System.Drawing.Size(130, 17);
            this.rdoHourMinuteSecond.TabIndex = 1;
            this.rdoHourMinuteSecond.Text = "";
            this.rdoHourMinuteSecond.UseVisualStyleBackColor = true;
            this.rdoHourMinuteSecond.CheckedChanged += new System.EventHandler(this.Dateformat_Changed);
            // 
            // rdoDateTime
            // 
            this.rdoDateTime.AutoSize = true;
            this.rdoDateTime.Checked = true;
            this.rdoDateTime.Location = new System.Drawing.Point(12, 19);
            this.rdoDateTime.Name = "rdoDateTime";
            this.rdoDateTime.Size = new System.Drawing.Size(124, 17);
            this.rdoDateTime.TabIndex = 0;
            this.rdoDateTime.TabStop = true;
            this.rdoDateTime.Text = "";
            this.rdoDateTime.UseVisualStyleBackColor = true;
            this.rdoDateTime.CheckedChanged += new System.EventHandler(this.DateTime_Changed);
            // 
            // grpDelimiters
            // 
            this.grpDelimiters.Controls.Add(this.ckbList);
            this.grpDelimiters.Controls.Add(this.rowInc);
            this.grpDelimiters.Controls.Add(this.lblDelimiters);
            this.grpDelimiters.Controls.Add(this.cellInc);
            this.grpDelimiters.Controls.Add(this.txtDelimiters);
            this.grpDelimiters.Location = new System.Drawing.Point(261, 71);
            this.grpDelimiters.Name = "grpDelimiters";
            this.grpDelimiters.Size = new System.Drawing.Size(103, 120);
            this.grpDelimiters.TabIndex = 2;
            this.grpDelimiters.TabStop = false;
            this.grpDelimiters.Text = "";
            // 
            // ckbList
            // 
            this.ckbList.AutoSize = true;
            this.ckbList.Checked = true;
            this.ckbList.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbList.Location = new System.Drawing.Point(9, 58);
            this.ckbList.Name = "ckbList";
            this.ckbList.Size = new System.Drawing.Size(45, 17);
            this.ckbList.TabIndex = 3;
            this.ckbList.Text = "";
            this.ckbList.UseVisualStyleBackColor = true;
            this.ckbList.CheckedChanged += new System.EventHandler(this.ClickItem);
            // 
            // rowInc
            // 
            this.rowInc.AutoSize = true;
            this.rowInc.Checked = true;
            this.rowInc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rowInc.Location = new System.Drawing.Point(9, 15);
            this.rowInc.Name = "rowInc";
            this.rowInc.Size = new System.Drawing.Size(61, 17);
            this.rowInc.TabIndex = 1;
            this.rowInc.Text = "";
            this.rowInc.UseVisualStyleBackColor = true;
            this.rowInc.CheckedChanged += new System.EventHandler(this.OnDelimiter);
            // 
            // lblDelimiters
            // 
            this.lblDelimiters.AutoSize = true;
            this.lblDelimiters.Location = new System.Drawing.Point(7, 77);
            this.lblDelimiters.Name = "lblDelimiters";
            this.lblDelimiters.Size = new System.Drawing.Size(44, 13);
            this.lblDelimiters.TabIndex = 4;
            this.lblDelimiters.Text = "";
            // 
            // cellInc
            // 
            this.cellInc.AutoSize = true;
            this.cellInc.Checked = true;
            this.cellInc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cellInc.Location = new System.Drawing.Point(9, 37);
            this.cellInc.Name = "cellInc";
            this.cellInc.Size = new System.Drawing.Size(57, 17);
            this.cellInc.TabIndex = 2;
            this.cellInc.Text = "";
            this.cellInc.UseVisualStyleBackColor = true;
            this.cellInc.CheckedChanged += new System.EventHandler(this.ClickRow);
            // 
            // txtDelimiters
            // 
            this.txtDelimiters.Enabled = false;
            this.txtDelimiters.Location = new System.Drawing.Point(8, 94);
            this.txtDelimiters.Name = "txtDelimiters";
            this.txtDelimiters.Size = new System.Drawing.Size(87, 20);
            this.txtDelimiters.TabIndex = 5;
            this.txtDelimiters.Text = "";
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.nudRow);
            this.grpOptions.Controls.Add(this.btnList);
            this.grpOptions.Controls.Add(this.ucRowCol);
            this.grpOptions.Controls.Add(this.chkZero);
            this.grpOptions.Controls.Add(this.txtBaseDate);
            this.grpOptions.Controls.Add(this.txtScaleFactor);
            this.grpOptions.Controls.Add(this.lblBaseDate);
            this.grpOptions.Controls.Add(this.lblScaleFactor);
            this.grpOptions.Controls.Add(this.lblColumn);
            this.grpOptions.Controls.Add(this.lblFirstRow);
            this.grpOptions.Location = new System.Drawing.Point(370, 71);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(336, 120);
            this.grpOptions.TabIndex = 3;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "";
            // 
            // nudRow
            // 
            this.nudRow.Location = new System.Drawing.Point(132, 15);
            this.nudRow.Name = "nudRow";
            this.nudRow.Size = new System.Drawing.Size(87, 20);
            this.nudRow.TabIndex = 1;
            this.nudRow.ValueChanged += new System.EventHandler(this.OnSample);
            // 
            // btnList
            // 
            this.btnList.Location = new System.Drawing.Point(235, 64);
            this.btnList.Name = "btnList";
            this.btnList.Size = new System.Drawing.Size(93, 23);
            this.btnList.TabIndex = 7;
            this.btnList.Text = "";
            this.btnList.UseVisualStyleBackColor = true;
            this.btnList.Click += new System.EventHandler(this.This_Load);
            // 
            // ucRowCol
            // 
            this.ucRowCol.Location = new System.Drawing.Point(132, 67);
            this.ucRowCol.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ucRowCol.Name = "ucRowCol";
            this.ucRowCol.Size = new System.Drawing.Size(87, 20);
            this.ucRowCol.TabIndex = 6;
            this.ucRowCol.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // chkZero
            // 
            this.chkZero.AutoSize = true;
            this.chkZero.Location = new System.Drawing.Point(235, 41);
            this.chkZero.Name = "chkZero";
            this.chkZero.Size = new System.Drawing.Size(71, 17);
            this.chkZero.TabIndex = 4;
            this.chkZero.Text = "";
            this.chkZero.UseVisualStyleBackColor = true;
            // 
            // txtBaseDate
            // 
            this.txtBaseDate.Location = new System.Drawing.Point(132, 41);
            this.txtBaseDate.Name = "txtBaseDate";
            this.txtBaseDate.Size = new System.Drawing.Size(87, 20);
            this.txtBaseDate.TabIndex = 3;
            this.txtBaseDate.Text = "";
            // 
            // txtScaleFactor
            // 
            this.txtScaleFactor.Location = new System.Drawing.Point(132, 94);
            this.txtScaleFactor.Name = "txtScaleFactor";
            this.txtScaleFactor.Size = new System.Drawing.Size(87, 20);
            this.txtScaleFactor.TabIndex = 9;
            this.txtScaleFactor.Text = "";
            // 
            // lblBaseDate
            // 
            this.lblBaseDate.Location = new System.Drawing.Point(45, 41);
            this.lblBaseDate.Name = "lblBaseDate";
            this.lblBaseDate.Size = new System.Drawing.Size(86, 20);
            this.lblBaseDate.TabIndex = 2;
            this.lblBaseDate.Text = "";
            this.lblBaseDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblScaleFactor
            // 
            this.lblScaleFactor.Location = new System.Drawing.Point(35, 94);
            this.lblScaleFactor.Name = "lblScaleFactor";
            this.lblScaleFactor.Size = new System.Drawing.Size(96, 20);
            this.lblScaleFactor.TabIndex = 8;
            this.lblScaleFactor.Text = "";
            this.lblScaleFactor.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblColumn
            // 
            this.lblColumn.Location = new System.Drawing.Point(5, 67);
            this.lblColumn.Name = "lblColumn";
            this.lblColumn.Size = new System.Drawing.Size(126, 20);
            this.lblColumn.TabIndex = 5;
            this.lblColumn.Text = "";
            this.lblColumn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFirstRow
            // 
            this.lblFirstRow.Location = new System.Drawing.Point(20, 15);
            this.lblFirstRow.Name = "lblFirstRow";
            this.lblFirstRow.Size = new System.Drawing.Size(111, 20);
            this.lblFirstRow.TabIndex = 0;
            this.lblFirstRow.Text = "";
            this.lblFirstRow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpSample
            // 
            this.grpSample.Controls.Add(this.dgvInfo);
            this.grpSample.Location = new System.Drawing.Point(12, 309);
            this.grpSample.Name = "grpSample";
            this.grpSample.Size = new System.Drawing.Size(691, 86);
            this.grpSample.TabIndex = 5;
            this.grpSample.TabStop = false;
            this.grpSample.Text = "";
            // 
            // dgvInfo
            // 
            this.dgvInfo.AllowUserToAddRows = false;
            this.dgvInfo.AllowUserToDeleteRows = false;
            this.dgvInfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvInfo.Location = new System.Drawing.Point(3, 16);
            this.dgvInfo.Name = "dgvInfo";
            this.dgvInfo.Size = new System.Drawing.Size(685, 67);
            this.dgvInfo.TabIndex = 0;
            this.dgvInfo.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.OnDataGridView);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(626, 401);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // btnShowData
            // 
            this.btnShowData.Location = new System.Drawing.Point(17, 401);
            this.btnShowData.Name = "btnShowData";
            this.btnShowData.Size = new System.Drawing.Size(91, 23);
            this.btnShowData.TabIndex = 6;
            this.btnShowData.Text = "";
            this.btnShowData.UseVisualStyleBackColor = true;
            this.btnShowData.Click += new System.EventHandler(this.ShowData);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(537, 401);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OkList);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // grpFileContents
            // 
            this.grpFileContents.Controls.Add(this.lbAFile);
            this.grpFileContents.Location = new System.Drawing.Point(12, 197);
            this.grpFileContents.Name = "grpFileContents";
            this.grpFileContents.Size = new System.Drawing.Size(694, 106);
            this.grpFileContents.TabIndex = 4;
            this.grpFileContents.TabStop = false;
            this.grpFileContents.Text = "";
            // 
            // lbAFile
            // 
            this.lbAFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbAFile.FormattingEnabled = true;
            this.lbAFile.Location = new System.Drawing.Point(3, 16);
            this.lbAFile.Name = "lbAFile";
            this.lbAFile.Size = new System.Drawing.Size(688, 87);
            this.lbAFile.TabIndex = 0;
            // 
            // statusStrip
            // 
            this.statusStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus,
            this.lblPercent,
            this.lblStatusInfo,
            this.prbProgress});
            this.statusStrip.Location = new System.Drawing.Point(0, 460);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(749, 23);
            this.statusStrip.TabIndex = 9;
            this.statusStrip.Text = "";
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(39, 18);
            this.lblStatus.Text = "";
            // 
            // lblPercent
            // 
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(513, 18);
            this.lblPercent.Spring = true;
            this.lblPercent.Text = "";
            this.lblPercent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatusInfo
            // 
            this.lblStatusInfo.Name = "lblStatusInfo";
            this.lblStatusInfo.Size = new System.Drawing.Size(118, 18);
            this.lblStatusInfo.Text = "";
            this.lblStatusInfo.Visible = false;
            // 
            // prbProgress
            // 
            this.prbProgress.Name = "prbProgress";
            this.prbProgress.Size = new System.Drawing.Size(180, 17);
            // 
            // frmImportData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(749, 483);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.grpFileContents);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnShowData);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpSample);
            this.Controls.Add(this.grpOptions);
            this.Controls.Add(this.grpDelimiters);
            this.Controls.Add(this.grpTimeFormat);
            this.Controls.Add(this.grpFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.Load += new System.EventHandler(this.LoadingForm);
            this.grpFile.ResumeLayout(false);
            this.grpFile.PerformLayout();
            this.grpTimeFormat.ResumeLayout(false);
            this.grpTimeFormat.PerformLayout();
            this.grpDelimiters.ResumeLayout(false);
            this.grpDelimiters.PerformLayout();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucRowCol)).EndInit();
            this.grpSample.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.grpFileContents.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
