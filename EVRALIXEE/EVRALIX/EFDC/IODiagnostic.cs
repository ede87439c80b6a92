/*
 * Reports progress and collects error messages while files are read or written. UpdateText builds
 * a percentage plus a step-count or time text, pushes it through the Text property to whichever
 * label was supplied, and advances the progress bar to the current index. Reset clears the error
 * tally and re-arms the bar, MoveForward advances the bar without passing its maximum, and Done
 * shows a finished message, hides the bar and pauses. AddError counts and appends messages, which
 * ErrorCount and Errors expose. The status strip, label and bar are all optional, and each call
 * checks for them before use.
 */
using System;
using EVRALIX.EFDC.Properties;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace EVRALIX.EFDC
{
    public class IODiagnostic
    {
        /// <summary>Codes of InputMaster.AddToErrorLog: a card with too few values, a value that does not convert.</summary>
        public enum detailTypes { INSUFFICIENT_ENTRIES = 1, DATACONVERSION = 2 }

        /// <summary>
        /// Number of messages added through AddError since the last Reset; it matches the number of
        /// lines appended to m_errmsg.
        /// </summary>
        protected int m_errcnt;
        protected StringBuilder m_errmsg;

        public string WorkPath;
        public string WorkingFile;

        public string Prefix;
        public bool CheckFileExist;
        public bool isWriteLog;
        /// <summary>
        /// Typed as object: only a ToolStrip here, and a ToolStripStatusLabel or Label in m_Label,
        /// are acted on, and any other type is ignored.
        /// </summary>
        protected object m_Status;
        protected object m_Label;
        protected ProgressBar m_ProgressBar;

        public int ErrorCount { get { return m_errcnt; } }

        public string Errors { get { return m_errmsg.ToString(); } }

        /// <summary>
        /// The bar is driven to the absolute index. For example, with NT 50000 and idx 3000, 3000 %
        /// 1000 is 0, so the text shows 6 percent and the bar moves to 3000.
        /// </summary>
        public void UpdateText(int NT, int idx, double time = -1, double endtime = -1, bool Isskip = true)
        {
            string s = "";
            // When skipping, text is updated only every 1000 steps for more than 10000 steps,
            // otherwise every 100.
            if (!Isskip || (Isskip && ((NT > 10000 && idx % 1000 == 0) || (NT <= 10000 && idx % 100 == 0))))
            {
                s = Prefix + string.Format(Resources.strIODiagnostic_String, ((float)idx / NT) * 100);
                // A time of -1 means no simulation time was given, so step counts with thousands
                // separators are shown instead.
                if (time == -1 || endtime == -1)
                {
                    s += String.Format(Resources.strIODiagnostic_String2, idx.ToString("#,#"), NT.ToString("#,#"));
                }
                else
                {
                    s += String.Format(Resources.strIODiagnostic_String3, time, endtime);
                }

                Text = s;
                // The delta idx - Value moves the bar to idx, so a bar at 2000 with idx 3000 moves
                // forward by 1000; without a bar, MoveForward returns at once.
                MoveForward(m_ProgressBar == null ? idx : idx - m_ProgressBar.Value);
            }
        }

        public string Text
        {
            get
            {
                if (m_Label is ToolStripStatusLabel)
                {
                    return ((ToolStripStatusLabel)m_Label).Text;
                }
                if (m_Label is System.Windows.Forms.Label)
                {
                    return ((System.Windows.Forms.Label)m_Label).Text;
                }
                return string.Empty;
            }
            set
            {
                if (m_Label is ToolStripStatusLabel)
                {
                    ((ToolStripStatusLabel)m_Label).Text = value;
                }
                if (m_Label is System.Windows.Forms.Label)
                {
                    ((System.Windows.Forms.Label)m_Label).Text = value;
                }

                // Refresh repaints the strip straight away, so the new text appears while the
                // calling thread is still busy reading.
                if (m_Status is ToolStrip)
                {
                    ((ToolStrip)m_Status).Refresh();
                }

                // The text is echoed to the console only when logging is on, and empty text is
                // skipped.
                if (!string.IsNullOrEmpty(value) && isWriteLog)
                    Console.WriteLine(value);
            }
        }


        /// <summary>
        /// No label, strip or bar is attached, so Text only echoes to the console, and Reset and
        /// MoveForward leave out the bar.
        /// </summary>
        public IODiagnostic()
        {
            m_errmsg = new StringBuilder();
            Prefix = "";
            CheckFileExist = true;

            isWriteLog = true;
        }

        public IODiagnostic(object status, object label, ProgressBar progressBar, string workpath = "")
        {
            m_errmsg = new StringBuilder();
            Prefix = "";
            CheckFileExist = true;
            isWriteLog = true;
            m_Status = status;
            m_Label = label;
            m_ProgressBar = progressBar;
            WorkPath = workpath;
        }

        public void Reset(int max = 0)
        {
            // Without a progress bar only the error count and messages are cleared.
            m_errcnt = 0;
            m_errmsg.Clear();
            if (m_ProgressBar == null) return;
            // Reset also makes the bar visible again after Done has hidden it; max becomes the
            // bar's upper bound.
            m_ProgressBar.Value = 0;
            m_ProgressBar.Maximum = max;
            m_ProgressBar.Visible = true;
        }

        public void AddError(string mesaage)
        {
            m_errcnt++;
            m_errmsg.AppendLine(mesaage);
        }

        /// <summary>
        /// The result is clamped at Maximum. For example, with Maximum 100, Value 95 and delta 10,
        /// the bar ends at 100.
        /// </summary>
        public void MoveForward(int delta = 1)
        {
            if (m_ProgressBar == null) return;
            int ret = m_ProgressBar.Value + delta;
            if (ret > m_ProgressBar.Maximum)
            {
                ret = m_ProgressBar.Maximum;
            }
            m_ProgressBar.Value = ret;
        }

        /// <summary>
        /// Writes the finished text straight to the label instead of through Text, so it is not
        /// echoed to the console. It then hides the bar and blocks the calling thread for 500 ms
        /// before repainting the strip.
        /// </summary>
        public void Done()
        {
            string s = Resources.strDone;
            if (m_Label is ToolStripStatusLabel)
            {
                ((ToolStripStatusLabel)m_Label).Text = s;
            }
            if (m_Label is System.Windows.Forms.Label)
            {
                ((System.Windows.Forms.Label)m_Label).Text = s;
            }

            if (m_ProgressBar != null)
                m_ProgressBar.Visible = false;

            Thread.Sleep(500);

            if (m_Status is ToolStrip)
            {
                ((ToolStrip)m_Status).Refresh();
            }
        }
    }
}
