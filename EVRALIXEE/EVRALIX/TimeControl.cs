using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace EVRALIX
{
    public partial class TimeControl : ToolStrip
    {
        protected object m_parent;
        protected int m_skip = 1;
        protected TimeArray m_times;
        protected bool m_record = false;
        protected bool m_play = false;
        protected bool m_stop = false;
        protected bool m_movable;
        protected bool m_tofile;
        protected string m_filename = string.Empty;

        protected System.Windows.Forms.HScrollBar m_scroll = new HScrollBar();
        protected System.Windows.Forms.CheckBox m_savefile = new CheckBox();
        protected System.Windows.Forms.CheckBox m_global = new CheckBox();

        public event EventHandler TimeScroll;
        public event EventHandler GlobalChecked;
        public event EventHandler TimeSelelectedLayer;
        public event EventHandler OnOption;

       /// <summary>
       /// Play the animation
       /// </summary>
         public bool Play
        {
            get { return m_play; }
            set { m_play = value; }
        }

        /// <summary>
        /// Gets or sets the time base date for saving to shapefiles
        /// </summary>
        public System.DateTime BaseDate
        {
            get { return TimeArray.BaseDate; }
            set { TimeArray.BaseDate = value; }
        }

        /// <summary>
        /// Gets or sets the time label as a string
        /// </summary>
        public string Label
        {
            get
            {
                return txtTime.Text;
            }
            set
            {
                txtTime.Text = value;
            }
        }

        /// <summary>
        /// Get or Sets the file path
        /// </summary>
        public string FileName
        {
            get {return m_filename;}
            set { m_filename = value; }
        }

        /// <summary>
        /// if the time changes control can be moved back or forward
        /// </summary>
        public bool Movable
        {
            get { return m_movable; }
            set { m_movable = value;}
        }

        /// <summary>
        /// Gets the time value for the selected time array
        /// </summary>
        public DateTime Value
        {
            get
            {
                return m_times.Value;
            }
        }

        /// <summary>
        /// Gets or sets the times array for the time control
        /// </summary>
        public DateTime[] Times
        {
            get
            {
                return m_times.Times;
            }
            set
            {
                m_times.SetTimes(value);
                m_scroll.Minimum = 0;
                int idx = 0;
                if (m_times != null && m_times.Length > 0)
                {
                    m_scroll.Maximum = m_times.Length - 1;
                    m_scroll.Value = idx;
                    m_scroll.Enabled = true;
                    SetTimeIndex(idx);
                    txtTime.Enabled = true;
                    btnFirst.Enabled = idx > 0;
                    btnLast.Enabled = idx < m_scroll.Maximum;
                    btnPlay.Enabled = true;
                    btnStop.Enabled = false;
                }
                else
                {
                    m_scroll.Maximum = 0;
                    m_scroll.Value = idx;
                    m_scroll.Enabled = false;
                    txtTime.Text = string.Empty;
                    txtTime.Enabled = false;
                    btnFirst.Enabled = false;
                    btnLast.Enabled = false;
                    btnPlay.Enabled = false;
                    btnStop.Enabled = false;
                }
            }
        }

		/// <summary>
		/// Gets or sets the times array for the time control
		/// </summary>
		public int Index
        {
            get
            {
                if (m_times == null)
                    return 0;
                return m_times.Index;
            }
            set
            {
                if (m_scroll != null)
                {
                    if (value <= m_scroll.Maximum)
                    {
                        m_scroll.Value = value;
                        SetTimeIndex(value);
                    }
                    else
                        SetTimeIndex(0);
                }
            }
        }

        /// <summary>
        /// Gets or sets the global use of time control
        /// </summary>
        public bool UseGlobal
        {
            get
            {
                return m_global.Checked;
            }
            set
            {
                SetGlobal(value);
            }
        }

        /// <summary>
        /// Gets or sets the to file setting for the time control
        /// </summary>
        public bool ToFile
        {
            get { return m_tofile; }
            set
            {
                m_tofile = value;
                m_savefile.Checked = m_tofile;
            }
        }

        /// <summary>
        /// Gets or sets the display of the Use Global
        /// </summary>
        public bool ShowGlobal
        {
            get { return m_global.Visible; }
            set { m_global.Visible = value; }
        }

        /// <summary>
        /// Gets or sets the display of the Save File option
        /// </summary>
        public bool ShowSaveFile
        {
            get { return m_savefile.Visible; }
            set { m_savefile.Visible = value; }
        }

        public bool ShowReLoad
        {
            get { return btnReload.Visible; }
            set { btnReload.Visible = value; }
        }

        private void SetGlobal(bool bvalue)
        {
            if (m_global.Visible)
            {
                m_global.Text = "Use Global";
                m_global.Checked = bvalue;
                m_global.BackColor = System.Drawing.Color.Transparent;
            }
        }

        /// <summary>
        /// Time array for a group of times
        /// </summary>
        public TimeArray TimeArray
        {
            get { return m_times; }
        }

        /// <summary>
        /// create a new time control
        /// </summary>
        public TimeControl()
        {
            InitializeComponent();

            m_savefile.Visible = false;
            m_savefile.Text = "To File";
            m_savefile.Checked = m_tofile;

            txtTime.AutoSize = false;
            txtTime.Width = 140;
            // The box is held to the width of a time at least: a tool strip may lay a text box out at the
            // width of the text it had then (Mono does), which left the time unseen in a box 1 px wide.
            txtTime.TextBox.MinimumSize = new System.Drawing.Size(120, 0);
            // Inserted before the global checkbox so index 4 counts designer items only: label,
            // text box, separator, First, giving the scroll bar a place just after the First
            // button.
            m_scroll.Width = 120;

            var control = new ToolStripControlHost(m_scroll);
            control.Padding = new System.Windows.Forms.Padding(3);
            //insert TimeScroll to left for arrow button
            Items.Insert(4, control);
            // Index 2 places the global checkbox after the text box; by now the scroll bar has
            // moved to index 5.
            Items.Insert(2, new ToolStripControlHost(m_global));
            this.ImageList = imageList1;

            this.btnFirst.ImageIndex = 0;
            this.btnLast.ImageIndex = 1;

            this.btnPlay.ImageIndex = 2;

            this.btnStop.ImageIndex = 4;
            this.btnReload.ImageIndex = 7;
            this.btnOptions.ImageIndex = 6;

            // Starts with an empty array so Value, Index and Times have an object before
            // SetTimeArray is called; m_parent is still null here.
            m_times = new TimeArray(m_parent); // create a new empty time array
            m_scroll.Scroll += new ScrollEventHandler(ScrollHandler);
            m_savefile.CheckedChanged += new EventHandler(SaveFile_CheckedChanged);
            m_global.Click += new EventHandler(UseGlobal_Click);
            txtTime.KeyDown += new System.Windows.Forms.KeyEventHandler(txtTime_KeyDown);
            btnFirst.Click += new EventHandler(this.btnFirst_Click);
            btnLast.Click += new EventHandler(this.btnLast_Click);
            btnPlay.Click += new EventHandler(this.btnPlay_Click);
            btnStop.Click += new EventHandler(this.btnStop_Click);
            btnReload.Click += new EventHandler(this.btnReload_Click);
            btnOptions.Click += new EventHandler(this.btnOptions_Click);
            if (m_global.Visible)
                UpdateGlobal(m_global.Checked);

            btnReload.Visible = false;

            m_savefile.Visible = false;
        }


        /// <summary>
        /// Link the SParent process and time array ot this time control
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="times"></param>
        /// <param name="index"></param>
        public void SetTimeArray(object manager, TimeArray times, int index = 0)
        {
            m_parent = manager;
            if (m_times != null)
                m_times.OnTimeChanged -= TimeChangedHandler;
            if (times != null && times.Times != null)
                m_times = times;
            var bEnabled = false;
            m_scroll.Minimum = 0;
            m_scroll.Maximum = 0;
            this.txtTime.Text = "";
            if (m_times != null && m_times.Times != null && m_times.Times.Length > 0)
            {
                m_times.Control = this;
                m_scroll.Minimum = 0;
                m_scroll.Maximum = m_times.Times.Length - 1;
                SetTimeIndex(index);
                // The scroll bar takes the index when it is within its range, including the last
                // step.
                if ((index >= 0) && (index <= m_scroll.Maximum))
                    m_scroll.Value = index;

                bEnabled = true;
                if (this.m_global.Visible && this.m_global.Checked)
                {
                    btnFirst.Enabled = false;
                    btnLast.Enabled = false;
                }
                else
                {
                    btnFirst.Enabled = (m_times.Index > 0);
                    btnLast.Enabled = (m_times.Index < m_times.Times.Length - 1);
                }
            }
            // Past 100 steps a page click jumps 10 steps; at 100 or fewer it moves one step, like
            // the arrows.
            m_scroll.LargeChange = m_scroll.Maximum > 100 ? 10 : 1;

            txtTime.Enabled = bEnabled;
            m_scroll.Enabled = bEnabled;
            btnPlay.Enabled = bEnabled;
            btnStop.Enabled = bEnabled;
            if (m_global.Visible)
                m_global.Enabled = bEnabled;
            // Runs even when the array is empty, so a checked global box disables the controls
            // that were just enabled.
            UpdateGlobal(m_global.Checked);
            // The handler was removed from the previous array at the start of this call, so it
            // is attached once, to the current array only.
            m_times.OnTimeChanged += TimeChangedHandler;
        }

        /// <summary>
        /// Clone the time array
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="times"></param>
        /// <param name="index"></param>
        public void CloneTimeArray(object manager, TimeArray times, int index = 0)
        {
            DateTime[] values = times.Times;        //this is the selected outcome from openfile
            var clone = new TimeArray(manager, values);    //use the open file values for the new array
            clone.BaseDate = BaseDate;         //keep the same base date
            clone.Precision = times.Precision; //star with same precision as selected output
            // The constructor already received the values; setting them again after Precision is
            // copied lets the new precision apply to them.
            clone.SetTimes(values);
            SetTimeArray(manager, clone, index);
        }

        /// <summary>
        /// set the time control to specific time index
        /// </summary>
        /// <param name="index"></param>
        private void SetTimeIndex(int index)
        {
            try
            {
                // Does nothing on an empty array, so callers can pass any index without checking
                // the length.
                if (m_times == null || m_times.Length < 1) return;
                m_times.SetTimeIndex(index, this);
                if (txtTime != null && txtTime.GetCurrentParent() != null)
                {
                    // Compares the unformatted text but shows the formatted one; when they differ
                    // the buttons are refreshed and TimeScroll fires on every step.
                    string time = m_times.ToStringNoFormat();
                    if (txtTime.Text != time)
                    {
                        txtTime.Text = this.m_times.ToString();
                        if (this.m_global.Visible && this.m_global.Checked)
                        {
                            btnFirst.Enabled = false;
                            btnLast.Enabled = false;
                        }
                        else
                        {
                            btnFirst.Enabled = (m_times.Index > 0);
                            btnLast.Enabled = (m_times.Index < m_times.Length - 1);
                        }
                        // Raised with null sender and args; listeners read the new time from this
                        // control.
                        if (TimeScroll != null) TimeScroll(null, null);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// set the time control to a specific time
        /// </summary>
        /// <param name="time"></param>
        public void SetTime(DateTime time)
        {
            int index;
            if (m_times == null || m_times.Length == 0) return;
            
            // The array picks the index that matches the time; the scroll maximum grows if the
            // array holds more steps than the bar allows.
            index = m_times.SetTimeValue(time, this);
            if (m_scroll.Maximum < m_times.Length - 1) m_scroll.Maximum = m_times.Length - 1;
            m_scroll.Value = index;
            SetTimeIndex(index);
        }

        /// <summary>
        /// get the double value for the time
        /// </summary>
        /// <param name="basedate">DateTime: optional Base Date for the time value set to default base date</param>
        /// <returns></returns>
        public Double GetTime(DateTime basedate)
        {
            if (m_times == null || m_times.Length == 0) return 0;

            // Days as a fraction, for example 36 hours after basedate gives 1.5.
            return m_times.Value.Subtract(basedate).TotalDays;

        }

        /// <summary>
        /// get the double values for the selected times
        /// </summary>
        /// <param name="basedate">DateTime: optional Base Date for the time value set to default base date</param>
        /// <returns></returns>
        public double[] GetTimes(DateTime basedate)
        {
            if (m_times == null) return null;
            return m_times.GetTimes(basedate);

        }

        /// <summary>
        /// Update the controls based on the Global Property
        /// </summary>
        /// <param name="useGlobal"></param>
        public void UpdateGlobal(bool useGlobal)
        {
            txtTime.Enabled = !useGlobal;
            m_scroll.Enabled = !useGlobal;
            btnFirst.Enabled = !useGlobal;
            btnLast.Enabled = !useGlobal;
            btnPlay.Enabled = !useGlobal;
            btnStop.Enabled = !useGlobal;
            m_savefile.Enabled = !useGlobal;
            if (useGlobal)
            {
                btnStop.Visible = false;
            }
            SetGlobal(useGlobal);
        }

        /// <summary>
        /// Go to teh first time
        /// </summary>
        public void GoFirst()
        {
            m_scroll.Value = m_scroll.Minimum;
            SetTimeIndex(m_scroll.Minimum);
        }

        /// <summary>
        /// Go to the last time value
        /// </summary>
        public void GoLast()
        {
            m_scroll.Value = m_scroll.Maximum;
            SetTimeIndex(m_scroll.Maximum);
        }

        /// <summary>
        /// A time event that moved the time forward or backwards  -1 for back 1 for forward
        /// </summary>
        /// <param name="steps"></param>
        public void Go(int steps)
        {
            int idx = m_times.Index + steps;
            if (idx < m_scroll.Minimum)
                idx = m_scroll.Minimum;
            if (idx > m_scroll.Maximum)
                idx = m_scroll.Maximum;
            m_scroll.Value = idx;
            SetTimeIndex(idx);
        }

        /// <summary>
        /// Time changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeChangedHandler(object sender, EventArgs e)
        {

            // Changes raised by this control pass itself as sender and are ignored, so it does not
            // update itself twice.
            if (sender == this) return;
            if (m_times == null || m_times.Length < 1) return;
            try
            {
                int idx = m_times.Index;
                double date = Math.Round(m_times.Value.Subtract(BaseDate).TotalDays, 6);
                // The text box shows the new time, then the bar and buttons move.
                txtTime.Text = m_times.ToString();
                if (m_scroll.Maximum < m_times.Length - 1) m_scroll.Maximum = m_times.Length - 1;
                m_scroll.Value = idx;
                btnFirst.Enabled = idx > 0;
                btnLast.Enabled = idx < m_times.Length - 1;
            }
            catch (Exception) {}
        }

        private void UseGlobal_Click(object sender, EventArgs e)
        {
            // Listeners run before UpdateGlobal, while the checkbox already holds its new state.
            if (GlobalChecked != null)
                GlobalChecked(null, null);
            UpdateGlobal(m_global.Checked);
        }

        private void SaveFile_CheckedChanged(Object sender, EventArgs e)
        {
            m_tofile = m_savefile.Checked;
            if (m_tofile == true)
            {
                try
                {
                    SaveFileDialog SaveFileDialog = new SaveFileDialog();
                    SaveFileDialog.Filter = "AVI Files (*.avi)|*.avi|All Files (*.*)|*.*";
                    if (!String.IsNullOrEmpty(m_filename))
                    {
                        SaveFileDialog.InitialDirectory = Path.GetDirectoryName(m_filename);
                        SaveFileDialog.FileName = Path.GetFileName(m_filename);
                    }
                    if (SaveFileDialog.ShowDialog() == DialogResult.OK) 
                    {
                        m_filename = SaveFileDialog.FileName;
                        FolderSettings.SetWorkingFolder(Path.GetDirectoryName(SaveFileDialog.FileName));
                    }
                    SaveFileDialog.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }

        /// <summary>
        /// The text for the time was edited and enter was pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTime_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                try {
                    String timestring = this.txtTime.Text.Trim();

                    //a time-only entry such as 09:00 takes the date of the first time
                    if(timestring.Length <= 8 && timestring.IndexOf(":") > 0)
                    {
                        if (this.m_times.Times != null && this.m_times.Times.Length > 0)
                        {
                            timestring = string.Format("{0:d4}-{1:d2}-{2:d2} {3}", this.m_times.Times[0].Year,this.m_times.Times[0].Month,this.m_times.Times[0].Day,timestring);
                        }
                    }
                    // GetDateTime gives the base date for unreadable text; such text is refused.
                    if (double.IsNaN(Utilities.ParseDbl(timestring, double.NaN)) && Utilities.ParseTime(timestring, DateTime.MinValue) == DateTime.MinValue)
                        throw new FormatException("'" + timestring + "' is not a valid time.");
                    DateTime mentime = Utilities.GetDateTime(timestring, this.BaseDate);
                    string typed = this.txtTime.Text;
                    SetTime(mentime);
                    // Fires only when SetTimeIndex did not, so listeners get it once.
                    if (TimeScroll != null && typed == m_times.ToStringNoFormat()) TimeScroll(null, null);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

       /// <summary>
       /// Time changed
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void ScrollHandler(object sender, ScrollEventArgs e)
        {
            // The step is set once the user lets go of the thumb, not on each move during a drag.
            if (e.Type == ScrollEventType.EndScroll)
                SetTimeIndex(m_scroll.Value);
        }

        /// <summary>
        /// Go to first time in the sequence
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            GoFirst();
        }

        /// <summary>
        /// Go to the last time scroll
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLast_Click(object sender, EventArgs e)
        {
            GoLast();
        }

        /// <summary>
        /// Animate the time scroll
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPlay_Click(object sender, EventArgs e)
        {

            // The loop below runs on the UI thread; DoEvents lets Stop and Pause clicks set m_stop
            // or m_play between frames.
            m_stop = false;
            m_play = true;
            short frame = Convert.ToInt16(btnPlay.Tag);
            // FrameDelay is in seconds; 0.5 gives a 500 ms sleep per frame.
            int snapshoot = (int)(TimeArray.FrameDelay * 1000);
            if (btnPlay.ImageIndex == 2)
            {
                btnStop.Visible = true;
                btnPlay.ImageIndex = 3;
                btnPlay.Text = "Pause";
                int frames = 0;
                Utilities.isEscape = false;
                // Starts from the current step and moves SnapshotSkip steps a frame; a skip of 0
                // would never advance.
                for (int i = m_scroll.Value; i <= m_scroll.Maximum; i += TimeArray.SnapshotSkip)
                {
                    if(Utilities.AskToESC("Animation") || Utilities.isEscape)
                        break;
                    m_scroll.Value = i;
                    SetTimeIndex(i);
                    // Escape seen while showing step i steps back one, but not below the first
                    // step.
                    if (Utilities.isEscape)
                    {
                        //go back one
                        m_scroll.Value = Math.Max(i - 1, m_scroll.Minimum);
                        SetTimeIndex(Math.Max(i - 1, m_scroll.Minimum));
                        break;
                    }
                    System.Windows.Forms.Application.DoEvents();
                    Thread.Sleep(snapshoot);
                    frames += 1;
                    if (m_stop)
                    {
                        // Stop returns the bar to the first step; Pause keeps the step reached.
                        GoFirst();
                        break;
                    }
                    if (!m_play)
                        break;
                }
                Console.WriteLine("Animated " + frames.ToString() + " Frames");
                m_play = false;
                btnPlay.ImageIndex = 2;
                btnPlay.Text = "Animate";
            }
            else
            {
                // The second click while playing pauses: it clears m_play so the running loop
                // leaves after its current frame.
                btnStop.Visible = true;
                btnPlay.ImageIndex = 2;
                btnPlay.Text = "Animate";
                m_play = false;
            }
        }

        /// <summary>
        /// Stop the animation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStop_Click(object sender, EventArgs e)
        {
            m_stop = true;
            m_play = false;
            btnStop.Visible = false;
            btnPlay.ImageIndex = 2;
            btnPlay.Tag = 0;
        }

        /// <summary>
        /// Reload the same time array and select the current index as the time selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReload_Click(object sender, EventArgs e)
        {
            // The index is read before Reload so the same step can be chosen again if it still
            // exists.
            int idx = m_scroll.Value;
            m_times.Reload();
            if (m_times != null && m_times.Length > 0)
            {
                m_scroll.Minimum = 0;
                m_scroll.Maximum = m_times.Length - 1;
                SetTimeIndex(idx);
                if (idx <= m_scroll.Maximum)
                    m_scroll.Value = idx;
            }
        }


        /// <summary>
        /// Options dialog for time control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOptions_Click(object sender, EventArgs e)
        {
            bool ists = this.TimeArray.IsTimeWS;
            frmTimeOptions dlg = new frmTimeOptions(this.TimeArray, !m_global.Visible);
            dlg.StartPosition = FormStartPosition.CenterParent;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.txtTime.Text = this.ToString();

                // TimeSelelectedLayer is raised only when the global box is hidden and IsTimeWS
                // was changed by the dialog.
                if(!this.m_global.Visible && ists != this.TimeArray.IsTimeWS)
                {
                    if(this.TimeSelelectedLayer!= null)
                        this.TimeSelelectedLayer(null, null);
                }

                if (this.OnOption != null) this.OnOption(null, null);
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Updates the time array and the control for the selected time array
        /// </summary>
        /// <param name="timeArray"></param>
        public void UpdateTimeArray(TimeArray timeArray)
        {
            m_times.IsJulian = timeArray.IsJulian;
            m_times.Format = timeArray.Format;
            m_times.Precision = timeArray.Precision;
            // The settings are copied first so the new times are shown with the given format and
            // precision.
            m_times.Times = timeArray.Times;
            this.txtTime.Text = this.ToString();
        }

        /// <summary>
        /// Returns a string that describes the current time value
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            if (m_times != null)
                return m_times.ToString();
            return "";
        }

        /// <summary>
        /// Returns a string converted from the selected time value
        /// </summary>
        /// <param name="timeIdx"></param>
        /// <returns></returns>
        public string GetTimeString(int timeIdx)
        {
            return m_times.GetTimeString(timeIdx);
        }

    }
}
