/*
 * A WinForms log window that captures Console output through a ListBoxWriter into an owner-drawn
 * list box, where each entry is coloured by its text and prefixed with its timestamp. When hidden,
 * the form stores its location in Position, and Load and ShowForm put it back. The toolbar copies
 * every entry to the clipboard or clears the list. The Ini methods save and restore the form's
 * settings under its Name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    public class frmLogs : Form
    {
        /// <summary>
        /// Screen location kept while the form is hidden. It is (0,0) until the form is first
        /// hidden or Position is set from outside.
        /// </summary>
        public Point Position;

        ListBoxWriter listBoxWriter;

        private IContainer components = null;
        private ToolStrip toolStrip1;
        private ListBox ListBoxMessages;
        private ToolStripButton BtnOpenURL;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton BtnCopyMessages;
        private ToolStripButton BtnClearMessage;

        public frmLogs()
        {
            InitializeComponent();
            listBoxWriter = new ListBoxWriter(ListBoxMessages);
            // Redirection starts as soon as the form is built, so later Console.Write calls fill
            // the list even before the window is shown.
            Console.SetOut(listBoxWriter);
        }
        public void SetLogConsole()
        {
            // Points Console back at this form's writer after another Console.SetOut call has
            // replaced it.
            Console.SetOut(listBoxWriter);
        }

        private void ListBoxMessages_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                e.DrawBackground();  // Draw the background with default colors

                int index = e.Index;

                // If the index is beyond the valid range, return without drawing
                if (index < 0) return;

                // Every item must be a ComboboxItem whose Value is a DateTime. Any other item
                // throws, and the empty catch leaves only the background drawn.
                ComboboxItem item = (ComboboxItem)ListBoxMessages.Items[index];

                // Adjust the height based on item's font size
                ListBoxMessages.ItemHeight = e.Font.Height + 3;

                // The colour comes from the text without its timestamp, and the first match wins.
                // For example, "WARNING file SAVED" is orange, because the WARNING prefix is
                // tested before SAVED is searched for anywhere in the text.
                string t = item.Text;

                Color itemColor = Color.Gray; // Default color

                // Determine color based on content
                if (t.StartsWith(nameof(MessageType.ERROR)))
                    itemColor = Color.Red;
                else if (t.StartsWith(nameof(MessageType.SENTRY_ERROR)))
                    itemColor = Color.Red;
                else if (t.StartsWith(nameof(MessageType.WARNING)))
                    itemColor = Color.Orange;
                else if (t.Contains(nameof(MessageType.COPY)))
                    itemColor = Color.Blue;
                else if (t.Contains(nameof(MessageType.OPENED)))
                    itemColor = Color.Orange;
                else if (t.Contains(nameof(MessageType.SAVED)))
                    itemColor = Color.Green;

                // The timestamp is joined to the text with no separator. The text is drawn in the
                // form's Font, clipped to the height of e.Font.
                t = string.Format("{0:dd/MM/yyyy HH:mm:ss}", (DateTime)item.Value) + item.Text;

                // Draw the text with the determined color
                using (SolidBrush brush = new SolidBrush(itemColor))
                    e.Graphics.DrawString(t, Font, brush, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Font.Height));
            }
            catch { }
        }
        private void FrmLogs_FormClosing(object sender, FormClosingEventArgs e)
        {
            Position = Location;
            Visible = false;
            // Cancelling the close keeps the form and its ListBoxWriter alive, so Console output
            // still lands in the list while the window is hidden. Only user closes are cancelled.
            e.Cancel = e.CloseReason == CloseReason.UserClosing;
        }
        private void BtnClearMessage_Click(object sender, EventArgs e)
        {
            ListBoxMessages.Items.Clear();
        }
        private void BtnCopyMessages_Click(object sender, EventArgs e)
        {
            string s = "";
            foreach (ComboboxItem t in ListBoxMessages.Items)
                s += string.Format("{0:dd/MM/yyyy HH:mm:ss}", (DateTime)t.Value) + t.Text + "\r\n";

            // If the list is empty, the clipboard is left unchanged.
            if (s != "") CommonLib.ClipboardSetText(s);
        }
        private void BtnOpenURL_Click(object sender, EventArgs e)
        {
            // Hides the window in the same way as a user close, saving its location first.
            Position = Location;
            Visible = false;
        }
        public void ShowForm()
        {
            toolStrip1.Update();
            Location = Position;
            Visible = true;
        }
        public void WriteIniFile(StreamWriter fo, string Section)
        {
            // Because ls is empty, the section key is the form's Name alone.
            string ls = "";
            fo.WriteLine("[" + Section + "]");
            IniWriter.WriteControl(fo, ls + Name, this);
        }
        public void WriteIniFile(IniFile fi, string Section)
        {
            string ls = "";
            fi.WriteControl(Section, ls + Name, this);
        }

        public void ReadIniFile(IniFile fi, string Section)
        {
            string ls = "";
            fi.ReadControl(this, Section, ls + Name, true, true);
        }
        private void frmLogs_Load(object sender, EventArgs e)
        {
            Location = Position;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmLogs));
            toolStrip1 = new ToolStrip();
            BtnOpenURL = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            BtnCopyMessages = new ToolStripButton();
            BtnClearMessage = new ToolStripButton();
            ListBoxMessages = new ListBox();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // toolStrip1
            // 
            toolStrip1.ImageScalingSize = new Size(20, 20);
            toolStrip1.Items.AddRange(new ToolStripItem[] { BtnOpenURL, toolStripSeparator1, BtnCopyMessages, BtnClearMessage });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(410, 27);
            toolStrip1.TabIndex = 0;
            toolStrip1.Text = "toolStrip1";
            // 
            // BtnOpenURL
            // 
            BtnOpenURL.DisplayStyle = ToolStripItemDisplayStyle.Image;
            BtnOpenURL.Image = (Image)resources.GetObject("BtnOpenURL.Image");
            BtnOpenURL.ImageTransparentColor = Color.Magenta;
            BtnOpenURL.Name = "BtnOpenURL";
            BtnOpenURL.Size = new Size(24, 24);
            BtnOpenURL.Text = "Open URL";
            BtnOpenURL.Click += new EventHandler(BtnOpenURL_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 27);
            // 
            // BtnCopyMessages
            // 
            BtnCopyMessages.DisplayStyle = ToolStripItemDisplayStyle.Image;
            BtnCopyMessages.Image = (Image)resources.GetObject("BtnCopyMessages.Image");
            BtnCopyMessages.ImageTransparentColor = Color.Magenta;
            BtnCopyMessages.Name = "BtnCopyMessages";
            BtnCopyMessages.Size = new Size(24, 24);
            BtnCopyMessages.Text = "Copy Messages";
            BtnCopyMessages.Click += new EventHandler(BtnCopyMessages_Click);
            // 
            // BtnClearMessage
            // 
            BtnClearMessage.DisplayStyle = ToolStripItemDisplayStyle.Image;
            BtnClearMessage.Image = (Image)resources.GetObject("BtnClearMessage.Image");
            BtnClearMessage.ImageTransparentColor = Color.Magenta;
            BtnClearMessage.Name = "BtnClearMessage";
            BtnClearMessage.Size = new Size(24, 24);
            BtnClearMessage.Text = "Clear Messages";
            BtnClearMessage.Click += new EventHandler(BtnClearMessage_Click);
            // 
            // ListBoxMessages
            // 
            ListBoxMessages.Dock = DockStyle.Fill;
            ListBoxMessages.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            ListBoxMessages.FormattingEnabled = true;
            ListBoxMessages.Location = new Point(0, 27);
            ListBoxMessages.Name = "ListBoxMessages";
            ListBoxMessages.Size = new Size(410, 201);
            ListBoxMessages.TabIndex = 1;
            ListBoxMessages.DrawItem += new DrawItemEventHandler(ListBoxMessages_DrawItem);
            // 
            // frmLogs
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(410, 228);
            Controls.Add(ListBoxMessages);
            Controls.Add(toolStrip1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "frmLogs";
            Text = "Logs";
            FormClosing += new FormClosingEventHandler(FrmLogs_FormClosing);
            Load += new EventHandler(frmLogs_Load);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
