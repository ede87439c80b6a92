/*
 * Edits a model's timing settings in a dialog. SetControls copies the model's Timing and
 * HydroModule values into text boxes, and the OK handler parses them back into the model. While
 * the user edits, leaving a date, start-time, period or count box (or pressing Return in it)
 * recomputes the related boxes from the text on screen; these handlers only read the model. The
 * reference period is shown in hours but stored in seconds, and the time step is shown in seconds
 * but stored as steps per period, so both are converted on the way in and out. A Compute button
 * fills the time step box with a stability estimate over the wet grid cells. When OK changes the
 * base date, the owning main form is told, and each wind, atmosphere and ice map that exists gets
 * the new timing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public class frmTime : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set only by SetControls with a non-null model. Apart from the OK handler, every handler
        /// that reads it does so without a null check, so a model must be supplied before the
        /// dialog is used.
        /// </summary>
        private EVRALIX.EFDC.Model m_model = null;
        /// <summary>
        /// This one format string is used both to write the date boxes and to parse them with
        /// TryParseExact in the Update methods. Typed dates must match it exactly, or those
        /// recalculations do nothing.
        /// </summary>
        private string m_dateFormat;

        /// <summary>
        /// Used only by the OK handler, which casts it to EVRALIX.EE.frmMain when the base date
        /// changes.
        /// </summary>
        protected System.Windows.Forms.Form m_frmMain;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTBEGIN;
        private System.Windows.Forms.TextBox txtTBEGIN;
        private System.Windows.Forms.Label lblNTC;
        private System.Windows.Forms.TextBox txtNTC;
        private System.Windows.Forms.Label lblTREF;
        private System.Windows.Forms.TextBox txtTREF;
        private System.Windows.Forms.Label lblNTSMMT;
        private System.Windows.Forms.TextBox txtNTSMMT;
        private System.Windows.Forms.GroupBox grpAdvanced;
        private System.Windows.Forms.Label lblDTSSDHDT;
        private System.Windows.Forms.TextBox txtDTSSDHDT;
        private System.Windows.Forms.Label lblRampUp;
        private System.Windows.Forms.TextBox txtRampUp;
        private System.Windows.Forms.Label lblDTSSFAC;
        private System.Windows.Forms.TextBox txtDTSSFAC;
        private System.Windows.Forms.Label lblBASEDATE;
        private System.Windows.Forms.TextBox txtBASEDATE;
        private System.Windows.Forms.Label lblSTARTDATE;
        private System.Windows.Forms.TextBox txtSTARTDATE;
        private System.Windows.Forms.Label lblENDDATE;
        private System.Windows.Forms.TextBox txtENDDATE;
        private System.Windows.Forms.Button btnGetStats;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblDTmax;
        private System.Windows.Forms.TextBox txtDTmax;
        private System.Windows.Forms.Label lblNUPSTEP;
        private System.Windows.Forms.TextBox txtNUPSTEP;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnGetCFL;

        public frmTime()
        {
            // The format is set before InitializeComponent, so it is ready before any text box
            // event can run.
            m_dateFormat = EVRALIX.StringConstants.FormatDateTime;
            InitializeComponent();
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        public frmTime(  System.Windows.Forms.Form frmMain, EVRALIX.EFDC.Model model)
            : this()
        {
            // SetControls runs before m_frmMain is assigned. That is fine because SetControls
            // never reads it.
            SetControls(model);
            this.m_frmMain = frmMain;
        }

        /// <summary>
        /// A null model is ignored, and any model set earlier is kept. BASETIME, when present, is
        /// joined to BASEDATE with a space so both parse as one date-time.
        /// </summary>
        public void SetControls(EVRALIX.EFDC.Model model)
        {
            if (model == null)
                return;
            else
                m_model = model;

            string basedate = m_model.Timing.BASEDATE;
            if (!string.IsNullOrWhiteSpace(m_model.Timing.BASETIME))
            {
                basedate += " " + m_model.Timing.BASETIME;
            }
            SetDates(basedate, m_model.Timing.TBEGIN, m_model.Timing.TREF, m_model.Timing.NTC);

            // The ramp-up and safety-factor fields can be edited only when IS2TIM is positive.
            txtRampUp.Enabled = (m_model.HydroModule.IS2TIM > 0);
            txtDTSSFAC.Enabled = (m_model.HydroModule.IS2TIM > 0);

            txtRampUp.Text = m_model.Timing.NRAMPUP.ToString();
            txtDTSSFAC.Text = m_model.Timing.DTSSFAC.ToString();

            txtDTSSDHDT.Text = m_model.Timing.DTSSDHDT.ToString();
            txtNUPSTEP.Text = m_model.Timing.NUPSTEP.ToString();
            txtDTmax.Text = m_model.Timing.DTMAX.ToString();
            
        }

        /// <summary>
        /// Fills the date and period fields from model values. tbegin is in days and tref in
        /// seconds, so the end date is start + ntc*tref/86400 days; for example ntc 24 with tref
        /// 3600 gives one day. The reference period is shown in hours.
        /// </summary>
        private void SetDates(string basedateText, double tbegin, double tref, int ntc)
        {

            // This method uses the lenient culture-based TryParse. The Update methods use
            // TryParseExact with m_dateFormat and the invariant culture.
            DateTime basedate;
            // A base date that does not parse falls back to 1 January of the current year.
            if (!DateTime.TryParse(basedateText, out basedate))
                basedate = new DateTime(DateTime.Now.Year, 1, 1);
            DateTime startdate = basedate.AddDays(tbegin);
            // ntc is promoted to double in ntc * tref, so a large count cannot overflow an int
            // here.
            DateTime enddate = startdate.AddDays((ntc * tref) / 86400.0);   

            txtBASEDATE.Text = basedate.ToString(m_dateFormat);
            txtSTARTDATE.Text = startdate.ToString(m_dateFormat);
            txtENDDATE.Text = enddate.ToString(m_dateFormat);

            txtTBEGIN.Text = tbegin.ToString();
            // At most three decimals are shown. For example, 1000 s appears as 0.278, and OK later
            // stores 0.278 * 3600 = 1000.8 s.
            txtTREF.Text = string.Format("{0:0.###}", tref / 3600.0);            
            txtNTC.Text = ntc.ToString();

            // A step count below 0.0001 is shown as it is, so tref is never divided by zero or
            // near zero.
            if (m_model.Timing.NTSPTC < 0.0001)
            {
                txtNTSMMT.Text = m_model.Timing.NTSPTC.ToString();
            }
            else
            {
                // The displayed time step is the reference period divided by steps per period, in
                // seconds; for example 3600 / 360 gives 10.
                double wtsmmt = tref / m_model.Timing.NTSPTC;
                txtNTSMMT.Text = string.Format("{0:0.####}", wtsmmt);
            }
        }

        /// <summary>
        /// Writes every field back into the model when OK is pressed. A field that fails to parse
        /// is stored as zero or the type default, because TryParse writes to the model field
        /// directly.
        /// </summary>
        private void btnHotstart_Click(object sender, System.EventArgs e)
        {
            // Without a model, OK changes nothing, but the button's DialogResult still closes the
            // dialog.
            if (m_model != null)
            {
                // The safety factor and ramp-up boxes are read back even when disabled, so they
                // store whatever SetControls put in them.
                double.TryParse(txtDTSSFAC.Text, out m_model.Timing.DTSSFAC);
                double.TryParse(txtDTSSDHDT.Text, out m_model.Timing.DTSSDHDT);
                int.TryParse(txtNUPSTEP.Text, out m_model.Timing.NUPSTEP);
                double.TryParse(txtDTmax.Text, out m_model.Timing.DTMAX);

                DateTime basedate;
                if (!DateTime.TryParse(txtBASEDATE.Text, out basedate))
                    basedate = new DateTime(DateTime.Now.Year, 1, 1);
                // The comparison uses DateBase before BASEDATE is overwritten below.
                bool datechanged = basedate != m_model.Timing.DateBase;
                // BASETIME is left untouched. The whole parsed value is written to BASEDATE in
                // m_dateFormat.
                m_model.Timing.BASEDATE = basedate.ToString(m_dateFormat);

                double.TryParse(txtTBEGIN.Text, out m_model.Timing.TBEGIN);
                double.TryParse(txtTREF.Text, out m_model.Timing.TREF);
                // The text box holds hours and the model holds seconds. This must run before
                // NTSPTC is computed from TREF.
                m_model.Timing.TREF *= 3600.0;

                int.TryParse(txtNTC.Text, out m_model.Timing.NTC);

                double ntsmmt = 0;
                // A parse failure leaves ntsmmt at zero, which selects the else branch below.
                double.TryParse(txtNTSMMT.Text, out ntsmmt);

                int.TryParse(txtRampUp.Text, out m_model.Timing.NRAMPUP);

                // The steps per period are rounded to the nearest integer; for example 3600 / 7
                // gives 514. A time step that is zero, negative or does not parse leaves NTSPTC
                // equal to TREF.
                if (ntsmmt > 0)
                {
                    // Convert.ToInt32 rounds halves to the even integer, so 2.5 becomes 2. A
                    // quotient outside the int range throws OverflowException.
                    m_model.Timing.NTSPTC = System.Convert.ToInt32(m_model.Timing.TREF / ntsmmt);
                }
                else
                {
                    m_model.Timing.NTSPTC = System.Convert.ToInt32(m_model.Timing.TREF);
                }

                // The cast requires m_frmMain to be a EVRALIX.EE.frmMain. The parameterless
                // constructor leaves it null.
                if (datechanged)
                {
                    ((EVRALIX.EE.frmMain)m_frmMain).ChangeBaseDate();
                }

                // Each map that exists is given the new timing, so its times follow the edited
                // dates.
                if (m_model.WindModule.WindMap != null)
                {
                    m_model.WindModule.WindMap.UpdateTimes(m_model.Timing);
                }
                if (m_model.AtmModule.AtmMap != null)
                {
                    m_model.AtmModule.AtmMap.UpdateTimes(m_model.Timing);
                }
                if (m_model.IceModule.IceMap != null)
                {
                    m_model.IceModule.IceMap.UpdateTimes(m_model.Timing);
                }
                
            }
        }
       
        /// <summary>
        /// The Stats button that raises this event is created with Enabled set to false.
        /// </summary>
        private void btnGetStats_Click(object sender, EventArgs e)
        {}

        /// <summary>
        /// Recomputes the start and end dates from the base date, start day, period and count. The
        /// text boxes hold the period in hours, so hours are added here rather than days. If any
        /// field fails to parse, the dates are left unchanged.
        /// </summary>
        private void UpdateFromBaseDate()
        {
            // The model values only seed the locals. Each TryParse overwrites its out variable,
            // and the boxes are written only when every parse succeeds.
            DateTime basedate = m_model.Timing.DateBase;
            double tbegin = m_model.Timing.TBEGIN;
            double ntc = m_model.Timing.NTC;
            double tref = m_model.Timing.TREF;

            // Text written by SetDates uses the same format string that this parse expects.
            if (DateTime.TryParseExact(txtBASEDATE.Text, m_dateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out basedate))
                if (double.TryParse(txtTBEGIN.Text, out tbegin) && double.TryParse(txtTREF.Text, out tref) && double.TryParse(txtNTC.Text, out ntc))
                {
                    DateTime start = basedate.AddDays(tbegin);
                    // ntc and tref both come from the boxes, with tref in hours. For example, 24
                    // periods of 1 hour put the end 24 hours after the start.
                    DateTime end = start.AddHours(ntc * tref);
                    txtSTARTDATE.Text = start.ToString(m_dateFormat);
                    txtENDDATE.Text = end.ToString(m_dateFormat);
                }
        }

        /// <summary>
        /// Leaving the start-time box is also wired to this handler, so editing TBEGIN recomputes
        /// both the start and end dates.
        /// </summary>
        private void txtBASEDATE_Leave(object sender, System.EventArgs e)
        {
            UpdateFromBaseDate();
        }

        private void txtBASEDATE_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                UpdateFromBaseDate();
        }

        /// <summary>
        /// Derives the start time in days from the base and start dates. It can be fractional or
        /// negative.
        /// </summary>
        private void UpdateTBegin()
        {
            // As in UpdateFromBaseDate, the model values are overwritten by the parses and are
            // used only if the parse calls are changed.
            DateTime basedate = m_model.Timing.DateBase;
            DateTime startdate = m_model.Timing.DateBegin;

            if (DateTime.TryParseExact(txtBASEDATE.Text, m_dateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out basedate))
                if (DateTime.TryParseExact(txtSTARTDATE.Text, m_dateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out startdate))
                {
                    // For example, base 1 January 00:00 and start 2 January 12:00 give 1.5. A
                    // start before the base gives a negative value.
                    double tbegin = startdate.Subtract(basedate).TotalDays;
                    txtTBEGIN.Text = tbegin.ToString();
                }
        }

        /// <summary>
        /// The start time is updated first, and the end date is then rebuilt from the new start.
        /// </summary>
        private void txtSTARTDATE_Leave(object sender, System.EventArgs e)
        {
            UpdateTBegin();
            UpdateEndDate();
        }

        /// <summary>
        /// Unlike leaving the box, Return updates only the start time and does not rebuild the end
        /// date.
        /// </summary>
        private void txtSTARTDATE_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                UpdateTBegin();
        }

        /// <summary>
        /// Derives the number of periods from the span between the start and end dates, rounded to
        /// a whole number; for example 48 hours / 6 hours gives 8.
        /// </summary>
        private void UpdateNTC()
        {
            // The model values are overwritten by the parses below. NTC is written only when both
            // dates and the period parse.
            DateTime startdate = m_model.Timing.DateBegin;
            DateTime enddate = m_model.Timing.DateEnd;
            double tref = m_model.Timing.TREF;

            if (DateTime.TryParseExact(txtSTARTDATE.Text, m_dateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out startdate))
                if (DateTime.TryParseExact(txtENDDATE.Text, m_dateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out enddate))
                    if (double.TryParse(txtTREF.Text, out tref))
                    {
                        // The span is in hours and the period box is in hours, so the quotient is
                        // a count of periods.
                        double hours = enddate.Subtract(startdate).TotalHours;
                        try { txtNTC.Text = string.Format("{0:0}", hours / tref); }
                        catch { }
                    }
        }

        /// <summary>
        /// Only the period count changes here. The end date stays exactly as typed.
        /// </summary>
        private void txtENDDATE_Leave(object sender, System.EventArgs e)
        {
            UpdateNTC(); 
        }

        private void txtENDDATE_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                UpdateNTC(); 
        }

        /// <summary>
        /// Start date = base date + TBEGIN days, both taken from the boxes. The end date is not
        /// rebuilt here.
        /// </summary>
        private void UpdateStartDate()
        {
            double tbegin = m_model.Timing.TBEGIN;
            DateTime basedate = m_model.Timing.DateBase;

            if (DateTime.TryParseExact(txtBASEDATE.Text, m_dateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out basedate))
                if (double.TryParse(txtTBEGIN.Text, out tbegin))
                {
                    DateTime start = basedate.AddDays(tbegin);
                    txtSTARTDATE.Text = start.ToString(m_dateFormat);
                }
        }

        /// <summary>
        /// Rebuilds all three dates from the model's stored base date, period count and period,
        /// using the start time typed in the text box. Stored TREF is in seconds, hence the
        /// division by 86400.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            // The base date comes from the model's stored BASEDATE and BASETIME, not from the base
            // date box, so typed base date edits are discarded.
            string basedate = m_model.Timing.BASEDATE;

            if (!string.IsNullOrWhiteSpace(m_model.Timing.BASETIME))
            {
                basedate += " " + m_model.Timing.BASETIME;
            }

            double tbegin;
            // A start time that fails to parse leaves tbegin at zero, which makes the start date
            // equal the base date.
            double.TryParse(txtTBEGIN.Text, out tbegin);

            DateTime start;
            if (!DateTime.TryParse(basedate, out start))
                start = new DateTime(DateTime.Now.Year, 1, 1);

            // Here start holds the base date, end the start date and final the end date.
            DateTime end = start.AddDays(tbegin);
            DateTime final = end.AddDays(m_model.Timing.NTC * m_model.Timing.TREF / 86400.0);

            txtBASEDATE.Text = start.ToString(m_dateFormat);
            txtSTARTDATE.Text = end.ToString(m_dateFormat);
            txtENDDATE.Text = final.ToString(m_dateFormat);

        }

        /// <summary>
        /// Return only rebuilds the start date. Leaving this box runs UpdateFromBaseDate instead,
        /// which rebuilds both dates.
        /// </summary>
        private void txtTBEGIN_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                UpdateStartDate();
        }

        /// <summary>
        /// End date = start + ntc * tref hours, using the values in the text boxes.
        /// </summary>
        private void UpdateEndDate()
        {
            // The model values are overwritten by the parses. The end date is written only when
            // the start date, period and count all parse.
            DateTime startdate = m_model.Timing.DateBegin;

            double ntc = m_model.Timing.NTC;
            double tref = m_model.Timing.TREF;

            if (DateTime.TryParseExact(txtSTARTDATE.Text, m_dateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out startdate))
                if (double.TryParse(txtTREF.Text, out tref))
                    if (double.TryParse(txtNTC.Text, out ntc))
                    {
                        // For example, a start of 1 March 00:00 with 8 periods of 6 hours gives 3
                        // March 00:00.
                        DateTime end = startdate.AddHours(ntc * tref);
                        txtENDDATE.Text = end.ToString(m_dateFormat);
                    }
        }

        /// <summary>
        /// Also wired to the period box's Leave event, so changing the period rebuilds the end date
        /// too.
        /// </summary>
        private void txtNTC_Leave(object sender, System.EventArgs e)
        {
            UpdateEndDate();            
        }

        /// <summary>
        /// Also wired to the period box's KeyDown event, so Return in either box rebuilds the end
        /// date.
        /// </summary>
        private void txtNTC_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                UpdateEndDate();            
        }

        private void frmTime_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            EVRALIX.CommonLib.ShowHelp(this);
        }

        private void frmTime_HelpRequested(object sender, HelpEventArgs e)
        {
            // The sender must be a Control, or this cast throws.
            Control ctrl = (Control)sender;
            EVRALIX.CommonLib.ShowHelp(this);
            // Marking the event handled stops the help request from being passed on to parent
            // controls.
            e.Handled = true;
        }
        
        /// <summary>
        /// The result is written into the time step field with two decimals. It is not written to
        /// the model until OK is pressed.
        /// </summary>
        private void btnGetCFL_Click(object sender, EventArgs e)
        {
            // OK later divides TREF by this value to get the steps per period.
            double maxtimestep = ComputeMaxTimeStep();
            // Two decimals are kept, so 3.5714 shows as 3.57.
            txtNTSMMT.Text = maxtimestep.ToString("0.00");
        }
        /// <summary>
        /// Estimates the largest stable step over the wet cells as 1/sqrt(1/DX^2 + 1/DY^2) /
        /// (2*sqrt(g*depth)), keeping the smallest value. For example, DX = DY = 100 and depth 10
        /// give 70.71 / 19.81, about 3.57 s. Cells that are null or have a depth of zero or less
        /// are skipped. If no cell qualifies, Double.MaxValue is returned.
        /// </summary>
        private double ComputeMaxTimeStep()
        {
            float g = 9.8071F; 
            double cdmin, delta;
            double maxtimestep = Double.MaxValue;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            // Indices 0 to LC-1 of Cells are visited, so Cells must hold at least LC entries.
            for (int i = 0; i < m_model.Grid.LC; i++)
            {
                EFDC.Cell cell = m_model.Grid.Cells[i];
                if (cell != null && cell.Depth > 0)
                {
                    // sqrt(g * depth) is the shallow-water wave speed, and it is doubled here.
                    // Deeper cells therefore allow smaller steps.
                    cdmin = 2 * Math.Sqrt(g * cell.Depth);
                    // A DX or DY of zero makes the sum infinite and delta zero, and that zero then
                    // becomes the minimum.
                    delta = 1 / Math.Sqrt((1 / Math.Pow(cell.DX, 2)) + (1 / Math.Pow(cell.DY, 2))) / cdmin;
                    maxtimestep = Math.Min(maxtimestep, delta);
                }


            }
            // The wait cursor is restored only when the loop completes without throwing.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            return maxtimestep;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components owns the tooltip, so disposing it releases the tooltip.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires their events. Leaving the start-time box calls
        /// txtBASEDATE_Leave, and the period box shares the count box's handlers. OK is both the
        /// AcceptButton and a DialogResult.OK button, so btnHotstart_Click runs before a modal
        /// dialog closes. Cancel closes without writing anything back.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTBEGIN = new System.Windows.Forms.Label();
            this.txtTBEGIN = new System.Windows.Forms.TextBox();
            this.lblNTC = new System.Windows.Forms.Label();
            this.txtNTC = new System.Windows.Forms.TextBox();
            this.lblTREF = new System.Windows.Forms.Label();
            this.txtTREF = new System.Windows.Forms.TextBox();
            this.lblNTSMMT = new System.Windows.Forms.Label();
            this.txtNTSMMT = new System.Windows.Forms.TextBox();
            this.grpAdvanced = new System.Windows.Forms.GroupBox();
            this.lblDTmax = new System.Windows.Forms.Label();
            this.txtDTmax = new System.Windows.Forms.TextBox();
            this.lblNUPSTEP = new System.Windows.Forms.Label();
            this.txtNUPSTEP = new System.Windows.Forms.TextBox();
            this.lblDTSSDHDT = new System.Windows.Forms.Label();
            this.txtDTSSDHDT = new System.Windows.Forms.TextBox();
            this.lblRampUp = new System.Windows.Forms.Label();
            this.txtRampUp = new System.Windows.Forms.TextBox();
            this.lblDTSSFAC = new System.Windows.Forms.Label();
            this.txtDTSSFAC = new System.Windows.Forms.TextBox();
            this.lblBASEDATE = new System.Windows.Forms.Label();
            this.txtBASEDATE = new System.Windows.Forms.TextBox();
            this.lblSTARTDATE = new System.Windows.Forms.Label();
            this.txtSTARTDATE = new System.Windows.Forms.TextBox();
            this.lblENDDATE = new System.Windows.Forms.Label();
            this.txtENDDATE = new System.Windows.Forms.TextBox();
            this.btnGetStats = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnGetCFL = new System.Windows.Forms.Button();
            this.grpAdvanced.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTBEGIN
            // 
            this.lblTBEGIN.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblTBEGIN.Location = new System.Drawing.Point(102, 96);
            this.lblTBEGIN.Name = "lblTBEGIN";
            this.lblTBEGIN.Size = new System.Drawing.Size(137, 17);
            this.lblTBEGIN.TabIndex = 7;
            this.lblTBEGIN.Text = "Start Time (days):";
            this.lblTBEGIN.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTBEGIN
            // 
            this.txtTBEGIN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtTBEGIN.Location = new System.Drawing.Point(246, 94);
            this.txtTBEGIN.Name = "txtTBEGIN";
            this.txtTBEGIN.Size = new System.Drawing.Size(54, 20);
            this.txtTBEGIN.TabIndex = 8;
            this.txtTBEGIN.Text = "0";
            this.txtTBEGIN.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTBEGIN.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTBEGIN_KeyDown);
            this.txtTBEGIN.Leave += new System.EventHandler(this.txtBASEDATE_Leave);
            // 
            // lblNTC
            // 
            this.lblNTC.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblNTC.Location = new System.Drawing.Point(8, 122);
            this.lblNTC.Name = "lblNTC";
            this.lblNTC.Size = new System.Drawing.Size(231, 17);
            this.lblNTC.TabIndex = 9;
            this.lblNTC.Text = "Number of Reference Periods:";
            this.lblNTC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNTC
            // 
            this.txtNTC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtNTC.Location = new System.Drawing.Point(246, 120);
            this.txtNTC.Name = "txtNTC";
            this.txtNTC.Size = new System.Drawing.Size(54, 20);
            this.txtNTC.TabIndex = 10;
            this.txtNTC.Text = "0";
            this.txtNTC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtNTC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNTC_KeyDown);
            this.txtNTC.Leave += new System.EventHandler(this.txtNTC_Leave);
            // 
            // lblTREF
            // 
            this.lblTREF.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblTREF.Location = new System.Drawing.Point(2, 149);
            this.lblTREF.Name = "lblTREF";
            this.lblTREF.Size = new System.Drawing.Size(237, 17);
            this.lblTREF.TabIndex = 11;
            this.lblTREF.Text = "Reference Period (hours):";
            this.lblTREF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtTREF
            // 
            this.txtTREF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtTREF.Location = new System.Drawing.Point(246, 147);
            this.txtTREF.Name = "txtTREF";
            this.txtTREF.Size = new System.Drawing.Size(54, 20);
            this.txtTREF.TabIndex = 12;
            this.txtTREF.Text = "0";
            this.txtTREF.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTREF.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNTC_KeyDown);
            this.txtTREF.Leave += new System.EventHandler(this.txtNTC_Leave);
            // 
            // lblNTSMMT
            // 
            this.lblNTSMMT.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblNTSMMT.Location = new System.Drawing.Point(96, 175);
            this.lblNTSMMT.Name = "lblNTSMMT";
            this.lblNTSMMT.Size = new System.Drawing.Size(143, 17);
            this.lblNTSMMT.TabIndex = 13;
            this.lblNTSMMT.Text = "Time Step (seconds):";
            this.lblNTSMMT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNTSMMT
            // 
            this.txtNTSMMT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtNTSMMT.Location = new System.Drawing.Point(246, 173);
            this.txtNTSMMT.Name = "txtNTSMMT";
            this.txtNTSMMT.Size = new System.Drawing.Size(54, 20);
            this.txtNTSMMT.TabIndex = 14;
            this.txtNTSMMT.Text = "0";
            this.txtNTSMMT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.txtNTSMMT, "Computational time step in seconds");
            // 
            // grpAdvanced
            // 
            this.grpAdvanced.Controls.Add(this.lblDTmax);
            this.grpAdvanced.Controls.Add(this.txtDTmax);
            this.grpAdvanced.Controls.Add(this.lblNUPSTEP);
            this.grpAdvanced.Controls.Add(this.txtNUPSTEP);
            this.grpAdvanced.Controls.Add(this.lblDTSSDHDT);
            this.grpAdvanced.Controls.Add(this.txtDTSSDHDT);
            this.grpAdvanced.Controls.Add(this.lblRampUp);
            this.grpAdvanced.Controls.Add(this.txtRampUp);
            this.grpAdvanced.Controls.Add(this.lblDTSSFAC);
            this.grpAdvanced.Controls.Add(this.txtDTSSFAC);
            this.grpAdvanced.Location = new System.Drawing.Point(18, 210);
            this.grpAdvanced.Name = "grpAdvanced";
            this.grpAdvanced.Size = new System.Drawing.Size(282, 154);
            this.grpAdvanced.TabIndex = 15;
            this.grpAdvanced.TabStop = false;
            this.grpAdvanced.Text = "Dynamic Time Stepping";
            // 
            // lblDTmax
            // 
            this.lblDTmax.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblDTmax.Location = new System.Drawing.Point(10, 125);
            this.lblDTmax.Name = "lblDTmax";
            this.lblDTmax.Size = new System.Drawing.Size(176, 17);
            this.lblDTmax.TabIndex = 24;
            this.lblDTmax.Text = "Maximum Time Step (s):";
            this.lblDTmax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDTmax
            // 
            this.txtDTmax.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtDTmax.Location = new System.Drawing.Point(189, 123);
            this.txtDTmax.Name = "txtDTmax";
            this.txtDTmax.Size = new System.Drawing.Size(54, 20);
            this.txtDTmax.TabIndex = 25;
            this.txtDTmax.Text = "0";
            this.txtDTmax.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.txtDTmax, "Maximum allowed time step in seconds");
            // 
            // lblNUPSTEP
            // 
            this.lblNUPSTEP.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblNUPSTEP.Location = new System.Drawing.Point(96, 99);
            this.lblNUPSTEP.Name = "lblNUPSTEP";
            this.lblNUPSTEP.Size = new System.Drawing.Size(90, 17);
            this.lblNUPSTEP.TabIndex = 22;
            this.lblNUPSTEP.Text = "Update Steps:";
            this.lblNUPSTEP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNUPSTEP
            // 
            this.txtNUPSTEP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtNUPSTEP.Location = new System.Drawing.Point(189, 97);
            this.txtNUPSTEP.Name = "txtNUPSTEP";
            this.txtNUPSTEP.Size = new System.Drawing.Size(54, 20);
            this.txtNUPSTEP.TabIndex = 23;
            this.txtNUPSTEP.Text = "0";
            this.txtNUPSTEP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.txtNUPSTEP, "Number of steps between time step updates");
            // 
            // lblDTSSDHDT
            // 
            this.lblDTSSDHDT.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblDTSSDHDT.Location = new System.Drawing.Point(27, 72);
            this.lblDTSSDHDT.Name = "lblDTSSDHDT";
            this.lblDTSSDHDT.Size = new System.Drawing.Size(159, 17);
            this.lblDTSSDHDT.TabIndex = 20;
            this.lblDTSSDHDT.Text = "Depth Change Limit:";
            this.lblDTSSDHDT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDTSSDHDT
            // 
            this.txtDTSSDHDT.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtDTSSDHDT.Location = new System.Drawing.Point(189, 70);
            this.txtDTSSDHDT.Name = "txtDTSSDHDT";
            this.txtDTSSDHDT.Size = new System.Drawing.Size(54, 20);
            this.txtDTSSDHDT.TabIndex = 21;
            this.txtDTSSDHDT.Text = "0";
            this.txtDTSSDHDT.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.txtDTSSDHDT, "Maximum depth change per time step");
            // 
            // lblRampUp
            // 
            this.lblRampUp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblRampUp.Location = new System.Drawing.Point(13, 46);
            this.lblRampUp.Name = "lblRampUp";
            this.lblRampUp.Size = new System.Drawing.Size(173, 17);
            this.lblRampUp.TabIndex = 18;
            this.lblRampUp.Text = "Ramp Up Steps:";
            this.lblRampUp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtRampUp
            // 
            this.txtRampUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtRampUp.Location = new System.Drawing.Point(189, 44);
            this.txtRampUp.Name = "txtRampUp";
            this.txtRampUp.Size = new System.Drawing.Size(54, 20);
            this.txtRampUp.TabIndex = 19;
            this.txtRampUp.Text = "0";
            this.txtRampUp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.txtRampUp, "Number of steps used to ramp up the time step");
            // 
            // lblDTSSFAC
            // 
            this.lblDTSSFAC.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblDTSSFAC.Location = new System.Drawing.Point(90, 20);
            this.lblDTSSFAC.Name = "lblDTSSFAC";
            this.lblDTSSFAC.Size = new System.Drawing.Size(96, 17);
            this.lblDTSSFAC.TabIndex = 16;
            this.lblDTSSFAC.Text = "Safety Factor:";
            this.lblDTSSFAC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtDTSSFAC
            // 
            this.txtDTSSFAC.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtDTSSFAC.Location = new System.Drawing.Point(189, 18);
            this.txtDTSSFAC.Name = "txtDTSSFAC";
            this.txtDTSSFAC.Size = new System.Drawing.Size(54, 20);
            this.txtDTSSFAC.TabIndex = 17;
            this.txtDTSSFAC.Text = "0";
            this.txtDTSSFAC.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.txtDTSSFAC, "Safety factor applied to the dynamic time step");
            // 
            // lblBASEDATE
            // 
            this.lblBASEDATE.Location = new System.Drawing.Point(5, 20);
            this.lblBASEDATE.Name = "lblBASEDATE";
            this.lblBASEDATE.Size = new System.Drawing.Size(147, 17);
            this.lblBASEDATE.TabIndex = 0;
            this.lblBASEDATE.Text = "Base Date:";
            this.lblBASEDATE.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBASEDATE
            // 
            this.txtBASEDATE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtBASEDATE.Location = new System.Drawing.Point(156, 18);
            this.txtBASEDATE.Name = "txtBASEDATE";
            this.txtBASEDATE.Size = new System.Drawing.Size(144, 20);
            this.txtBASEDATE.TabIndex = 1;
            this.txtBASEDATE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBASEDATE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBASEDATE_KeyDown);
            this.txtBASEDATE.Leave += new System.EventHandler(this.txtBASEDATE_Leave);
            // 
            // lblSTARTDATE
            // 
            this.lblSTARTDATE.Location = new System.Drawing.Point(41, 45);
            this.lblSTARTDATE.Name = "lblSTARTDATE";
            this.lblSTARTDATE.Size = new System.Drawing.Size(111, 17);
            this.lblSTARTDATE.TabIndex = 3;
            this.lblSTARTDATE.Text = "Start Date:";
            this.lblSTARTDATE.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtSTARTDATE
            // 
            this.txtSTARTDATE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtSTARTDATE.Location = new System.Drawing.Point(156, 43);
            this.txtSTARTDATE.Name = "txtSTARTDATE";
            this.txtSTARTDATE.Size = new System.Drawing.Size(144, 20);
            this.txtSTARTDATE.TabIndex = 4;
            this.txtSTARTDATE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtSTARTDATE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSTARTDATE_KeyDown);
            this.txtSTARTDATE.Leave += new System.EventHandler(this.txtSTARTDATE_Leave);
            // 
            // lblENDDATE
            // 
            this.lblENDDATE.Location = new System.Drawing.Point(46, 71);
            this.lblENDDATE.Name = "lblENDDATE";
            this.lblENDDATE.Size = new System.Drawing.Size(106, 17);
            this.lblENDDATE.TabIndex = 5;
            this.lblENDDATE.Text = "End Date:";
            this.lblENDDATE.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtENDDATE
            // 
            this.txtENDDATE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.txtENDDATE.Location = new System.Drawing.Point(156, 69);
            this.txtENDDATE.Name = "txtENDDATE";
            this.txtENDDATE.Size = new System.Drawing.Size(144, 20);
            this.txtENDDATE.TabIndex = 6;
            this.txtENDDATE.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtENDDATE.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtENDDATE_KeyDown);
            this.txtENDDATE.Leave += new System.EventHandler(this.txtENDDATE_Leave);
            // 
            // btnGetStats
            // 
            this.btnGetStats.Enabled = false;
            this.btnGetStats.Location = new System.Drawing.Point(306, 17);
            this.btnGetStats.Name = "btnGetStats";
            this.btnGetStats.Size = new System.Drawing.Size(75, 23);
            this.btnGetStats.TabIndex = 2;
            this.btnGetStats.Text = "Stats";
            this.btnGetStats.UseVisualStyleBackColor = true;
            this.btnGetStats.Click += new System.EventHandler(this.btnGetStats_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(306, 340);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 27;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(306, 290);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 26;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnHotstart_Click);
            // 
            // btnGetCFL
            // 
            this.btnGetCFL.Location = new System.Drawing.Point(306, 172);
            this.btnGetCFL.Name = "btnGetCFL";
            this.btnGetCFL.Size = new System.Drawing.Size(75, 23);
            this.btnGetCFL.TabIndex = 2;
            this.btnGetCFL.Text = "Compute";
            this.btnGetCFL.UseVisualStyleBackColor = true;
            this.btnGetCFL.Click += new System.EventHandler(this.btnGetCFL_Click);
            // 
            // frmTime
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(393, 373);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnGetCFL);
            this.Controls.Add(this.btnGetStats);
            this.Controls.Add(this.lblENDDATE);
            this.Controls.Add(this.txtENDDATE);
            this.Controls.Add(this.lblSTARTDATE);
            this.Controls.Add(this.txtSTARTDATE);
            this.Controls.Add(this.lblBASEDATE);
            this.Controls.Add(this.txtBASEDATE);
            this.Controls.Add(this.grpAdvanced);
            this.Controls.Add(this.lblNTSMMT);
            this.Controls.Add(this.txtNTSMMT);
            this.Controls.Add(this.lblTREF);
            this.Controls.Add(this.txtTREF);
            this.Controls.Add(this.lblNTC);
            this.Controls.Add(this.txtNTC);
            this.Controls.Add(this.lblTBEGIN);
            this.Controls.Add(this.txtTBEGIN);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTime";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Timing";
            this.Text = "Time Parameters";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmTime_HelpButtonClicked);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmTime_HelpRequested);
            this.grpAdvanced.ResumeLayout(false);
            this.grpAdvanced.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
