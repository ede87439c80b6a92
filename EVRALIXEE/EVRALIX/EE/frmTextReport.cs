/*
 * Shows a report string in an editable rich text box that fills the window, with a toolbar that
 * copies the text to the clipboard or saves it to a text file. The string constructor runs the
 * parameterless one first, which builds the controls and sets the icon, and then fills the box.
 * Saving opens in the shared working folder and shows any exception in a message box instead of
 * passing it on.
 */
using EVRALIX;
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVRALIX.EE.Properties;

namespace EVRALIX.EE
{
    public class frmTextReport : Form
    {
        private IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_copy;
        private RichTextBox richTextBox_report;
        private ToolStripButton toolStripButton_save;

        public frmTextReport()
        {
            InitializeComponent();
            // The window takes the icon associated with the running executable, not one stored in
            // the form's resources.
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        /// <summary>
        /// The parameter hides Form.Text, so the caption is set through this.Text and the report
        /// body from the argument.
        /// </summary>
        public frmTextReport(string Text) : this()
        {
            this.Text = Resources.EFDC_EVRALIX___STL_Report;
            richTextBox_report.Text = Text;
        }
        
        private void FormReport_CopyToClipboard(object sender, EventArgs e)
        {
            // Copies whatever the box holds at click time, including any edits, because the box is
            // not read-only.
            EVRALIX.CommonLib.ClipboardSetText(richTextBox_report.Text);
        }

        private void FormReport_SaveReport(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = Resources.Text_Files___txt___txt_;
                saveFileDialog.InitialDirectory = EVRALIX.FolderSettings.GetWorkingFolder("");
                // Saving needs both OK and a non-empty file name; cancelling the dialog leaves the
                // file and the working folder untouched.
                if (saveFileDialog.ShowDialog() == DialogResult.OK && saveFileDialog.FileName != "")
                {
                    File.WriteAllText(saveFileDialog.FileName, richTextBox_report.Text);
                    // The folder is recorded only after the write succeeds, so a failed save keeps
                    // the previous working folder.
                    EVRALIX.FolderSettings.SetWorkingFolder(Path.GetDirectoryName(saveFileDialog.FileName));
                }
            }
            catch (Exception ex)
            {
                // A failure in the dialog, the write or the folder update all end here, and the
                // form stays open.
                MessageBox.Show(ex.Message, Resources.Save_File_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The text box is added before the tool strip, so the strip docks first at the top and the
        /// text box's Fill dock takes the remaining 465 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmTextReport));
            toolStrip1 = new ToolStrip();
            toolStripButton_copy = new ToolStripButton();
            toolStripButton_save = new ToolStripButton();
            richTextBox_report = new RichTextBox();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            toolStrip1.Items.AddRange(new ToolStripItem[]
            {
                toolStripButton_copy,
                toolStripButton_save
            });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(492, 25);
            toolStrip1.TabIndex = 1;
            toolStrip1.Text = "toolStrip1";
            toolStripButton_copy.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButton_copy.Image = (Image)resources.GetObject("toolStripButton_copy.Image");
            toolStripButton_copy.ImageTransparentColor = Color.Magenta;
            toolStripButton_copy.Name = "toolStripButton_copy";
            toolStripButton_copy.Size = new Size(23, 22);
            toolStripButton_copy.Text = "Copy ";
            toolStripButton_copy.Click += FormReport_CopyToClipboard;
            toolStripButton_save.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripButton_save.Image = (Image)resources.GetObject("toolStripButton_save.Image");
            toolStripButton_save.ImageTransparentColor = Color.Black;
            toolStripButton_save.Name = "toolStripButton_save";
            toolStripButton_save.Size = new Size(23, 22);
            toolStripButton_save.Text = "Save Text";
            toolStripButton_save.Click += FormReport_SaveReport;
            richTextBox_report.Dock = DockStyle.Fill;
            richTextBox_report.Location = new Point(0, 25);
            richTextBox_report.Name = "richTextBox_report";
            richTextBox_report.Size = new Size(492, 465);
            richTextBox_report.TabIndex = 2;
            richTextBox_report.Text = "";
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(492, 490);
            Controls.Add(richTextBox_report);
            Controls.Add(toolStrip1);
            Name = "frmTextReport";
            StartPosition = FormStartPosition.CenterParent;
            Text = "EVRALIX STL Text Report";
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
