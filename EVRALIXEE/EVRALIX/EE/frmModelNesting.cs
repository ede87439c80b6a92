/*
 * Pairs a parent and a child model from the manager's list, checks that the parent's output is
 * ready, and generates the child's inputs from the parent's results over a date range. Picking a
 * parent fills the read-only allowed range, and picking a child fills the editable start and end.
 * Create checks the pair, the constituents and the dates, then sets the child's duration and runs
 * the nesting generator. While the dialog is open, Console output goes to its progress label;
 * closing or disposing it restores the earlier writer.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using EVRALIX;

namespace EVRALIX.EE
{
    /// <summary>
    /// Dialog that checks a parent model's finished results and then generates a child model's
    /// inputs from them over a chosen date range.
    /// </summary>
    public class frmModelNesting : Form
    {
        #region Declarations

        /// <summary>
        /// Lower bound of the allowed child period; together with dateMax it is the overlap worked
        /// out when a parent is selected, and Create clamps the child dates to it.
        /// </summary>
        private System.DateTime dateMin;
        private System.DateTime dateMax;
        /// <summary>
        /// The Console writer that was in place before the constructor redirected output;
        /// OnFormClosed and Dispose restore it.
        /// </summary>
        private System.IO.TextWriter previousOut;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox GroupBox1;
        /// <summary>
        /// Child end date as typed; Create parses it and overwrites it when it is clamped.
        /// </summary>
        private System.Windows.Forms.TextBox TextBoxW7;
        private System.Windows.Forms.TextBox TextBoxW5;
        private System.Windows.Forms.Label Label6;
        /// <summary>
        /// Parent model list; each change of selection recomputes dateMin and dateMax or blocks
        /// Create.
        /// </summary>
        private System.Windows.Forms.ComboBox ComboBoxW4;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.Label Label17;
        private System.Windows.Forms.GroupBox GroupBox2;
        /// <summary>
        /// Read-only display of the parent's allowed end; TextBoxW13 shows the allowed start.
        /// </summary>
        private System.Windows.Forms.TextBox TextBoxW59;
        private System.Windows.Forms.TextBox TextBoxW13;
        private System.Windows.Forms.Label Label3;
        private System.Windows.Forms.ComboBox ComboBoxW83;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.Label Label14;
        private System.Windows.Forms.GroupBox GroupBox5;
        private System.Windows.Forms.CheckBox CheckBoxW20;
        private System.Windows.Forms.CheckBox CheckBoxW63;
        private System.Windows.Forms.Button ButtonW8;
        /// <summary>
        /// Create button; Disable turns it off and a valid parent selection turns it back on.
        /// </summary>
        private System.Windows.Forms.Button ButtonW7;
        private System.Windows.Forms.CheckBox CheckBoxW2;
        private System.Windows.Forms.CheckBox CheckBoxW9;
        private System.Windows.Forms.GroupBox GroupBox3;
        /// <summary>
        /// Receives both Console output and the SetProgress text.
        /// </summary>
        private System.Windows.Forms.Label LabelW88;
        /// <summary>
        /// Passed to the nesting generator so it can advance the bar during the run.
        /// </summary>
        private System.Windows.Forms.ProgressBar ProgressW1;
        /// <summary>
        /// Red message line that Disable shows with the reason a parent was rejected.
        /// </summary>
        private System.Windows.Forms.Label Label11;
        #endregion

        #region Constructor, Dispose, Region: Program Win Generated Code
        public frmModelNesting(EFDC.ModelManager manager)
        {
            this.InitializeComponent();

            ComboBoxW4.DataSource = manager.Models;
            // The second combo gets its own BindingSource so its selection moves on its own; bound
            // to the same list directly, both combos would share one current item and parent and
            // child could not differ.
            ComboBoxW83.DataSource = new BindingSource(manager.Models, null);
            // From here on, anything written to Console appears in the progress label for as long
            // as this redirection stays in place.
            previousOut = Console.Out;
            Console.SetOut(new LabelWriter(LabelW88));
            // The error line stays hidden until Disable shows it.
            Label11.Visible = false;
            Label11.ForeColor = System.Drawing.Color.Red;
        }

        private void frmModelNesting_Load(object sender, System.EventArgs e)
        {
       
        }

        public void SetProgress(int value)
        {
            // The bar shows value + 1, so value must stay below ProgressW1.Maximum; with the
            // default range of 0 to 100, value 99 fills the bar and 100 throws.
            ProgressW1.Value = value + 1;
            LabelW88.Text = string.Format(Properties.Resources.String_String_Model_nested__0__of_1_, value + 1);
            // The window title mirrors the progress text, so progress shows even in the title bar.
            Text = LabelW88.Text;
            // Only the progress group is repainted so the label and bar update while the click
            // handler still holds the UI thread.
            GroupBox3.Refresh();
        }

        private void UpdateConstituents()
        {
            if (CheckBoxW63.Checked)
            {
                // Each checked constituent box logs its own code; this runs before any check
                // below, so a click that later fails validation has already logged.
                TrackLogs.InsertCode(121034, "");
            }
            if (CheckBoxW9.Checked)
            {
                TrackLogs.InsertCode(121036, "");
            }
            if (CheckBoxW20.Checked)
            {
                TrackLogs.InsertCode(121035, "");
            }
            if (CheckBoxW2.Checked)
            {
                TrackLogs.InsertCode(121037, "");
            }
        }

        /// <summary>
        /// Each failed check sets DialogResult to None so the OK button does not close the dialog
        /// and the user can correct the input.
        /// </summary>
        private void Button1_Click(System.Object sender, System.EventArgs e)
        {
            string captionMessage = Properties.Resources.String_Model_Bathymetry;

            EFDC.Model m1 = (EFDC.Model)ComboBoxW4.SelectedItem;
            EFDC.Model m2 = (EFDC.Model)ComboBoxW83.SelectedItem;
            UpdateConstituents();

            // A null selection reaches here when a list is empty or nothing is chosen.
            if (m1 == null)
            {
                MessageBox.Show(Properties.Resources.String_Please_specify_the_parent_model, captionMessage,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
                return;
            }

            if (m2 == null)
            {
                MessageBox.Show(Properties.Resources.String_Please_specify_the_child_model, captionMessage,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
                return;
            }

            // Both combos list the same model objects, so reference equality catches picking one
            // model twice.
            if (m1 == m2)
            {
                MessageBox.Show(Properties.Resources.String_Please_specify_another_child_model, captionMessage,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
                return;
            }

            bool isHydrodynamicsAgg = this.CheckBoxW63.Checked;
            bool isWaterQualityAgg = this.CheckBoxW20.Checked;
            bool isSedimentAgg = this.CheckBoxW9.Checked;

            // The dye box is disabled in the layout, so this stays at its designed unchecked
            // state.
            bool isDyeAgg = this.CheckBoxW2.Checked;
            if (!isHydrodynamicsAgg && !isSedimentAgg && !isWaterQualityAgg && !isDyeAgg)
            {
                MessageBox.Show(Properties.Resources.String_Please_select_at_least_one_constituent_for_aggregation, captionMessage,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
                return;
            }

            // Unparseable start text leaves DateTime.MinValue, which the check below raises to
            // dateMin; an unparseable end, or an end before the start, is rejected below.
            DateTime.TryParse(TextBoxW5.Text, out System.DateTime DateTimeMin);
            // Only the end date's parse result is kept; a failed start parse is handled by the
            // clamp below.
            bool isEndValid = DateTime.TryParse(TextBoxW7.Text, out System.DateTime DateTimeMax);

            // dateMin and dateMax are only set once a parent with ready results is selected; until
            // then they are default(DateTime) and these clamps do not constrain the range.
            if (DateTimeMin < dateMin)
            {
                MessageBox.Show(Properties.Resources.String_Error_setting_the_parent_model_start_date,
                    captionMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Example: if the allowed range is days 2 to 25 of the parent and the start text
                // reads day 0, the start becomes day 2 and the box shows it.
                DateTimeMin = dateMin;
                TextBoxW5.Text = DateTimeMin.ToString(StringConstants.FormatDateTime);
            }

            if (DateTimeMax > dateMax)
            {
                MessageBox.Show(Properties.Resources.String_Error_setting_the_parent_model_end_date,
                    captionMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DateTimeMax = dateMax;
                TextBoxW7.Text = DateTimeMax.ToString(StringConstants.FormatDateTime);
            }

            // An unparseable end stays at DateTime.MinValue, which never passes the upper clamp,
            // so it is caught only here through isEndValid.
            if (!isEndValid || DateTimeMax < DateTimeMin)
            {
                MessageBox.Show(Properties.Resources.String_Error_setting_the_parent_model_end_date,
                    captionMessage, MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogResult = DialogResult.None;
                return;
            }

            // Checked after the date clamps, so returning here leaves the clamped dates already
            // written back into the text boxes.
            if (m1.Results.Times == null || m1.Results.Times.Length == 0)
            {
                MessageBox.Show(Properties.Resources.String_Please_specify_the_parent_model_time_step,
                    captionMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = DialogResult.None;
                return;
            }

            // Timing starts only after every check has passed, so rejected clicks show no
            // duration.
            Stopwatch s1 = new Stopwatch();
            s1.Start();
            Cursor = Cursors.WaitCursor;

            // The child's duration is set before Generate runs.
            m2.Timing.SetDuration(DateTimeMin, DateTimeMax);

            // Generate runs on the UI thread; the wait cursor and the stopwatch span the whole
            // run, and the elapsed time shown afterwards covers only this step and the menu
            // update.
            EFDC.EFDC_Nesting.Generate(m1, m2, isHydrodynamicsAgg,
                 isSedimentAgg, isDyeAgg, isWaterQualityAgg, ProgressW1);
            ((frmModelControl)m2.Form)?.UpdateMenu();

            // The cursor and stopwatch are reset after the child's menu has been updated, so the
            // reported time includes that update.
            Cursor = Cursors.Default;
            s1.Stop();
            MessageBox.Show(string.Format(Properties.Resources.String_Process_completed_duration__0_, s1.Elapsed), EE_Config.ApplicationName());

            // Returning OK lets the Create button's DialogResult close the dialog.
            DialogResult = DialogResult.OK;
        }

        private void ComboBoxW4_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            EFDC.Model m = (EFDC.Model)ComboBoxW4.SelectedItem;
            // Leaves dateMin, dateMax and the Create button as the previous selection set them.
            if (m == null)
                return;

            // The parent is accepted only when water surface and velocity output exist,
            // water-column output exists if salinity, temperature, dye or sediment is on, and
            // water-quality output exists if water quality is on. && binds tighter than ||, so
            // each "is on" test pairs only with its own output check.
            if (!m.Results.IsOutputWSReady 
                || !m.Results.IsOutputVelReady 
                || (m.IsSalinityOn || m.IsTemperatureOn || m.IsDyeOn || m.IsSedimentOn)
                    && !m.Results.IsOutputWCReady
                || (m.IsWaterQualityOn && !m.Results.IsOutputWQReady))
            {
                // The earlier dateMin and dateMax are kept, but Create stays blocked until a valid
                // parent is chosen.
                Disable(Properties.Resources.String_Error_loading_the_parent_model_results);
                return;
            }
            dateMin = m.Timing.DateBegin;
            dateMax = m.Timing.DateEnd;

            // Results times are day offsets from DateBase; with TimeBegin = 1.5, b1 is DateBase
            // plus 36 hours.
            DateTime b1 = m.Timing.DateBase.AddDays(m.Results.TimeBegin);
            DateTime e1 = m.Timing.DateBase.AddDays(m.Results.TimeEnd);
            // The allowed range is the overlap of the parent's configured period and the span its
            // results cover.
            if (dateMin < b1)
                dateMin = b1;
            // Example: a configured period of days 0 to 30 with results spanning days 2 to 25
            // leaves days 2 to 25.
            if (dateMax > e1)
                dateMax = e1;
            Label11.Visible = false;
            ButtonW7.Enabled = true;
            // The read-only boxes show the clamping bounds that Create will apply.
            TextBoxW13.Text = dateMin.ToString(StringConstants.FormatDateTime);
            TextBoxW59.Text = dateMax.ToString(StringConstants.FormatDateTime);
        }

        /// <summary>
        /// Blocks Create and shows the reason in red; choosing a valid parent re-enables Create.
        /// </summary>
        private void Disable(string message)
        {
            ButtonW7.Enabled = false;
            Label11.Visible = true;
            Label11.Text = message;
        }

        private void ComboBoxW83_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the child's own configured period is copied in; clamping to the parent's range
            // happens later, on Create.
            EFDC.Model m = (EFDC.Model)ComboBoxW83.SelectedItem;
            if (m == null)
                return;

            TextBoxW5.Text = m.Timing.DateBegin.ToString(StringConstants.FormatDateTime);
            TextBoxW7.Text = m.Timing.DateEnd.ToString(StringConstants.FormatDateTime);
        }



        // The program's caller shows this dialog without disposing it, so closing it also puts the
        // console writer back.
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Restores Console output even when the caller never disposes the dialog.
            Console.SetOut(previousOut);
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            // previousOut is null only if construction stopped before it was captured;
            // Console.SetOut rejects null.
            if (disposing && previousOut != null)
                Console.SetOut(previousOut);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the two combo handlers and the Create click. The OK and
        /// Cancel DialogResult values on the buttons make either one close the dialog unless a
        /// handler resets DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(frmModelNesting));
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.TextBoxW59 = new System.Windows.Forms.TextBox();
            this.TextBoxW13 = new System.Windows.Forms.TextBox();
            this.Label17 = new System.Windows.Forms.Label();
            this.ComboBoxW4 = new System.Windows.Forms.ComboBox();
            this.Label11 = new System.Windows.Forms.Label();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.TextBoxW7 = new System.Windows.Forms.TextBox();
            this.TextBoxW5 = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.ComboBoxW83 = new System.Windows.Forms.ComboBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label14 = new System.Windows.Forms.Label();
            this.GroupBox5 = new System.Windows.Forms.GroupBox();
            this.CheckBoxW2 = new System.Windows.Forms.CheckBox();
            this.CheckBoxW9 = new System.Windows.Forms.CheckBox();
            this.CheckBoxW63 = new System.Windows.Forms.CheckBox();
            this.CheckBoxW20 = new System.Windows.Forms.CheckBox();
            this.ButtonW7 = new System.Windows.Forms.Button();
            this.ButtonW8 = new System.Windows.Forms.Button();
            this.GroupBox3 = new System.Windows.Forms.GroupBox();
            this.LabelW88 = new System.Windows.Forms.Label();
            this.ProgressW1 = new System.Windows.Forms.ProgressBar();
            this.GroupBox1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.GroupBox5.SuspendLayout();
            this.GroupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.TextBoxW59);
            this.GroupBox1.Controls.Add(this.TextBoxW13);
            this.GroupBox1.Controls.Add(this.Label17);
            this.GroupBox1.Controls.Add(this.ComboBoxW4);
            this.GroupBox1.Controls.Add(this.Label11);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.Controls.Add(this.Label6);
            this.GroupBox1.Location = new System.Drawing.Point(9, 10);
            this.GroupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.GroupBox1.Size = new System.Drawing.Size(411, 98);
            this.GroupBox1.TabIndex = 1;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Parent";
            // 
            // TextBoxW59
            // 
            this.TextBoxW59.Location = new System.Drawing.Point(292, 42);
            this.TextBoxW59.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxW59.Name = "TextBoxW59";
            this.TextBoxW59.ReadOnly = true;
            this.TextBoxW59.Size = new System.Drawing.Size(114, 20);
            this.TextBoxW59.TabIndex = 5;
            // 
            // TextBoxW13
            // 
            this.TextBoxW13.Location = new System.Drawing.Point(104, 43);
            this.TextBoxW13.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxW13.Name = "TextBoxW13";
            this.TextBoxW13.ReadOnly = true;
            this.TextBoxW13.Size = new System.Drawing.Size(114, 20);
            this.TextBoxW13.TabIndex = 3;
            // 
            // Label17
            // 
            this.Label17.Location = new System.Drawing.Point(219, 42);
            this.Label17.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label17.Name = "Label17";
            this.Label17.Size = new System.Drawing.Size(70, 20);
            this.Label17.TabIndex = 4;
            this.Label17.Text = "End date:";
            this.Label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ComboBoxW4
            // 
            this.ComboBoxW4.FormattingEnabled = true;
            this.ComboBoxW4.Location = new System.Drawing.Point(104, 17);
            this.ComboBoxW4.Margin = new System.Windows.Forms.Padding(2);
            this.ComboBoxW4.Name = "ComboBoxW4";
            this.ComboBoxW4.Size = new System.Drawing.Size(303, 21);
            this.ComboBoxW4.TabIndex = 1;
            this.ComboBoxW4.SelectedIndexChanged += new System.EventHandler(this.ComboBoxW4_SelectedIndexChanged);
            // 
            // Label11
            // 
            this.Label11.Location = new System.Drawing.Point(15, 72);
            this.Label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label11.Name = "Label11";
            this.Label11.Size = new System.Drawing.Size(382, 20);
            this.Label11.TabIndex = 2;
            this.Label11.Text = "Label4";
            this.Label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(3, 43);
            this.Label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(97, 20);
            this.Label1.TabIndex = 2;
            this.Label1.Text = "Start date:";
            this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Label6
            // 
            this.Label6.Location = new System.Drawing.Point(7, 17);
            this.Label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(93, 20);
            this.Label6.TabIndex = 0;
            this.Label6.Text = "Parent model:";
            this.Label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.TextBoxW7);
            this.GroupBox2.Controls.Add(this.TextBoxW5);
            this.GroupBox2.Controls.Add(this.Label3);
            this.GroupBox2.Controls.Add(this.ComboBoxW83);
            this.GroupBox2.Controls.Add(this.Label2);
            this.GroupBox2.Controls.Add(this.Label14);
            this.GroupBox2.Location = new System.Drawing.Point(8, 112);
            this.GroupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.GroupBox2.Size = new System.Drawing.Size(412, 102);
            this.GroupBox2.TabIndex = 2;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "Child";
            // 
            // TextBoxW7
            // 
            this.TextBoxW7.Location = new System.Drawing.Point(294, 45);
            this.TextBoxW7.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxW7.Name = "TextBoxW7";
            this.TextBoxW7.Size = new System.Drawing.Size(114, 20);
            this.TextBoxW7.TabIndex = 6;
            // 
            // TextBoxW5
            // 
            this.TextBoxW5.Location = new System.Drawing.Point(105, 45);
            this.TextBoxW5.Margin = new System.Windows.Forms.Padding(2);
            this.TextBoxW5.Name = "TextBoxW5";
            this.TextBoxW5.Size = new System.Drawing.Size(114, 20);
            this.TextBoxW5.TabIndex = 4;
            // 
            // Label3
            // 
            this.Label3.Location = new System.Drawing.Point(223, 45);
            this.Label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(69, 20);
            this.Label3.TabIndex = 5;
            this.Label3.Text = "End date:";
            this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ComboBoxW83
            // 
            this.ComboBoxW83.FormattingEnabled = true;
            this.ComboBoxW83.Location = new System.Drawing.Point(105, 20);
            this.ComboBoxW83.Margin = new System.Windows.Forms.Padding(2);
            this.ComboBoxW83.Name = "ComboBoxW83";
            this.ComboBoxW83.Size = new System.Drawing.Size(303, 21);
            this.ComboBoxW83.TabIndex = 2;
            this.ComboBoxW83.SelectedIndexChanged += new System.EventHandler(this.ComboBoxW83_SelectedIndexChanged);
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(19, 45);
            this.Label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(81, 20);
            this.Label2.TabIndex = 3;
            this.Label2.Text = "Start date:";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Label14
            // 
            this.Label14.Location = new System.Drawing.Point(1, 20);
            this.Label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label14.Name = "Label14";
            this.Label14.Size = new System.Drawing.Size(99, 20);
            this.Label14.TabIndex = 1;
            this.Label14.Text = "Child model:";
            this.Label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // GroupBox5
            // 
            this.GroupBox5.Controls.Add(this.CheckBoxW2);
            this.GroupBox5.Controls.Add(this.CheckBoxW9);
            this.GroupBox5.Controls.Add(this.CheckBoxW63);
            this.GroupBox5.Controls.Add(this.CheckBoxW20);
            this.GroupBox5.Location = new System.Drawing.Point(8, 219);
            this.GroupBox5.Margin = new System.Windows.Forms.Padding(2);
            this.GroupBox5.Name = "GroupBox5";
            this.GroupBox5.Padding = new System.Windows.Forms.Padding(2);
            this.GroupBox5.Size = new System.Drawing.Size(412, 97);
            this.GroupBox5.TabIndex = 3;
            this.GroupBox5.TabStop = false;
            this.GroupBox5.Text = "Constituents";
            // 
            // CheckBoxW2
            // 
            this.CheckBoxW2.AutoSize = true;
            this.CheckBoxW2.Enabled = false;
            this.CheckBoxW2.Location = new System.Drawing.Point(220, 47);
            this.CheckBoxW2.Margin = new System.Windows.Forms.Padding(2);
            this.CheckBoxW2.Name = "CheckBoxW2";
            this.CheckBoxW2.Size = new System.Drawing.Size(84, 17);
            this.CheckBoxW2.TabIndex = 4;
            this.CheckBoxW2.Text = "Dye (future)";
            this.CheckBoxW2.UseVisualStyleBackColor = true;
            // 
            // CheckBoxW9
            // 
            this.CheckBoxW9.AutoSize = true;
            this.CheckBoxW9.Checked = true;
            this.CheckBoxW9.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxW9.Location = new System.Drawing.Point(220, 25);
            this.CheckBoxW9.Margin = new System.Windows.Forms.Padding(2);
            this.CheckBoxW9.Name = "CheckBoxW9";
            this.CheckBoxW9.Size = new System.Drawing.Size(102, 17);
            this.CheckBoxW9.TabIndex = 2;
            this.CheckBoxW9.Text = "Sediment Trans";
            this.CheckBoxW9.UseVisualStyleBackColor = true;
            // 
            // CheckBoxW63
            // 
            this.CheckBoxW63.AutoSize = true;
            this.CheckBoxW63.Checked = true;
            this.CheckBoxW63.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxW63.Location = new System.Drawing.Point(14, 25);
            this.CheckBoxW63.Margin = new System.Windows.Forms.Padding(2);
            this.CheckBoxW63.Name = "CheckBoxW63";
            this.CheckBoxW63.Size = new System.Drawing.Size(106, 17);
            this.CheckBoxW63.TabIndex = 1;
            this.CheckBoxW63.Text = "Hydrodynamics";
            this.CheckBoxW63.UseVisualStyleBackColor = true;
            // 
            // CheckBoxW20
            // 
            this.CheckBoxW20.AutoSize = true;
            this.CheckBoxW20.Checked = true;
            this.CheckBoxW20.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxW20.Location = new System.Drawing.Point(14, 47);
            this.CheckBoxW20.Margin = new System.Windows.Forms.Padding(2);
            this.CheckBoxW20.Name = "CheckBoxW20";
            this.CheckBoxW20.Size = new System.Drawing.Size(123, 17);
            this.CheckBoxW20.TabIndex = 3;
            this.CheckBoxW20.Text = "Water Quality (future)";
            this.CheckBoxW20.UseVisualStyleBackColor = true;
            // 
            // ButtonW7
            // 
            this.ButtonW7.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonW7.Location = new System.Drawing.Point(217, 418);
            this.ButtonW7.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonW7.Name = "ButtonW7";
            this.ButtonW7.Size = new System.Drawing.Size(75, 23);
            this.ButtonW7.TabIndex = 5;
            this.ButtonW7.Text = "&Create";
            this.ButtonW7.UseVisualStyleBackColor = true;
            this.ButtonW7.Click += new System.EventHandler(this.Button1_Click);
            // 
            // ButtonW8
            // 
            this.ButtonW8.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonW8.Location = new System.Drawing.Point(335, 418);
            this.ButtonW8.Margin = new System.Windows.Forms.Padding(2);
            this.ButtonW8.Name = "ButtonW8";
            this.ButtonW8.Size = new System.Drawing.Size(75, 23);
            this.ButtonW8.TabIndex = 6;
            this.ButtonW8.Text = "Close";
            this.ButtonW8.UseVisualStyleBackColor = true;
            // 
            // GroupBox3
            // 
            this.GroupBox3.Controls.Add(this.LabelW88);
            this.GroupBox3.Controls.Add(this.ProgressW1);
            this.GroupBox3.Location = new System.Drawing.Point(9, 320);
            this.GroupBox3.Margin = new System.Windows.Forms.Padding(2);
            this.GroupBox3.Name = "GroupBox3";
            this.GroupBox3.Padding = new System.Windows.Forms.Padding(2);
            this.GroupBox3.Size = new System.Drawing.Size(411, 81);
            this.GroupBox3.TabIndex = 4;
            this.GroupBox3.TabStop = false;
            this.GroupBox3.Text = "Progress";
            // 
            // LabelW88
            // 
            this.LabelW88.AutoSize = true;
            this.LabelW88.Location = new System.Drawing.Point(4, 22);
            this.LabelW88.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.LabelW88.Name = "LabelW88";
            this.LabelW88.Size = new System.Drawing.Size(48, 13);
            this.LabelW88.TabIndex = 1;
            this.LabelW88.Text = "Label516";
            // 
            // ProcessBar1
            // 
            this.ProgressW1.Location = new System.Drawing.Point(7, 50);
            this.ProgressW1.Margin = new System.Windows.Forms.Padding(2);
            this.ProgressW1.Name = "ProcessBar1";
            this.ProgressW1.Size = new System.Drawing.Size(390, 19);
            this.ProgressW1.TabIndex = 2;
            // 
            // frmModelNesting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(422, 450);
            this.Controls.Add(this.GroupBox3);
            this.Controls.Add(this.ButtonW8);
            this.Controls.Add(this.ButtonW7);
            this.Controls.Add(this.GroupBox5);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.GroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmModelNesting";
            this.Text = "Aggregate Model";
            this.Load += new System.EventHandler(this.frmModelNesting_Load);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            this.GroupBox5.ResumeLayout(false);
            this.GroupBox5.PerformLayout();
            this.GroupBox3.ResumeLayout(false);
            this.GroupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
